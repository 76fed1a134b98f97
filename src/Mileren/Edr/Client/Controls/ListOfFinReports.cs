/*
 * Shows the financial parameters of one sub-report in a grid, picks the source item by a report
 * type, styles each row by its style value and lets the host rewrite typed amounts. SetDocuments
 * keeps the items whose type matches ReportType and binds the grid only when exactly one item
 * matches, then applies the column order that Bank last selected. The Bank setter switches between
 * two column orders and the visibility of the notes column, and ReorderColumns applies the current
 * order. After binding, DataBindingComplete formats the rows, CellBeginEdit blocks edits in
 * hidden-code rows, and CellParsing passes amount edits through OnEditValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
    public partial class ListOfFinReports : ControlBaseDict
    {
        private bool bank = false;
        /// <summary>
        /// Bold 8-point font in the grid's default font family, built in the constructor. In design
        /// mode it stays null.
        /// </summary>
        private Font groupCellFont;
        /// <summary>
        /// The filtered subset from the last non-null SetDocuments call. GetDocuments only checks
        /// whether it is null.
        /// </summary>
        private IDataClassCollection mColl;
        private FinSubReportTypes finReportTypes;
        /// <summary>
        /// Both orders are built the first time they are needed. columnOrder points at one of them
        /// and is the array the public ReorderColumns walks.
        /// </summary>
        DataGridViewColumn[] defaultColumnOrder = null;
        DataGridViewColumn[] bankColumnOrder = null;
        DataGridViewColumn[] columnOrder = null;
        /// <summary>
        /// Each set, even to the same value, moves only name and code at once. Every other column
        /// keeps its position until ReorderColumns runs.
        /// </summary>
        public bool Bank
        {
            get { return bank; }
            set
            {
                bank = value;
                if (bank)
                    SetBankProperties();
                else
                    SetDefaultProperties();
            }
        }

        /// <summary>
        /// Puts code before name and shows the notes column.
        /// </summary>
        private void SetBankProperties()
        {
            colCode.DisplayIndex = 0;
            colName.DisplayIndex = 1;
            if (bankColumnOrder == null)
                this.bankColumnOrder = new DataGridViewColumn[] {
                    this.colCode,
                    this.colName,
                    this.colNotes,
                    this.colFValue1,
                    this.colFValue2,
                    this.colFrpId,
                    this.colValue1,
                    this.colValue2,
                    this.colFormat1,
                    this.colFormat2
                };
            columnOrder = bankColumnOrder;
            ColNotesVisible = true;
        }

        /// <summary>
        /// Puts name before code and hides notes. The constructor calls this, so columnOrder is not
        /// null once the control exists.
        /// </summary>
        private void SetDefaultProperties()
        {
            colName.DisplayIndex = 0;
            colCode.DisplayIndex = 1;
            if (defaultColumnOrder == null)
                this.defaultColumnOrder = new DataGridViewColumn[] {
                    this.colName,
                    this.colCode,
                    this.colNotes,
                    this.colFValue1,
                    this.colFValue2,
                    this.colFrpId,
                    this.colValue1,
                    this.colValue2,
                    this.colFormat1,
                    this.colFormat2
                };
            columnOrder = defaultColumnOrder;
            ColNotesVisible = false;
        }

        // this funtion can be called after setting the bank or/ and the columnOrder properties
        public void ReorderColumns()
        {
            // Sets each column's display index to its array position. Moving a column shifts only
            // the columns between its old and new slots, and those slots are never below i. So
            // filling 0, 1, 2… in order leaves every column at its array index; for the bank order
            // that gives code 0, name 1, notes 2.
            for (int i = 0; i < columnOrder.Length; i++)
            {
                DataGridViewColumn curCol;
                curCol = this.gridView.Columns[columnOrder[i].Name];
                if (curCol != null)
                {
                    curCol.DisplayIndex = i;
                }
            }
        }
        public ListOfFinReports()
        {
            InitializeComponent();
            SetDefaultProperties();
            // The designer gets no group font, so groupCellFont stays null there.
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;           
            groupCellFont = new Font(this.gridView.DefaultCellStyle.Font.FontFamily, 8, FontStyle.Bold);
        }

        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            set
            {
                // Besides the base flag, this switches the whole grid between read-only and
                // editable.
                base.AllowEdit = value;
                this.gridView.ReadOnly = !value;
            }
        }

        /// <summary>
        /// The getter reads the column object directly. The setter goes through the grid by name
        /// and does nothing if the column is not in the grid.
        /// </summary>
        bool ColNotesVisible
        {
            get
            {
                return this.colNotes.Visible;
            }
            set
            {          
                if (this.gridView.Columns[this.colNotes.Name] != null)
                    this.gridView.Columns[this.colNotes.Name].Visible = value;
            }
        }

        /// <summary>
        /// Like the other HeaderOf setters, this renames only a column found in the grid by name.
        /// HeaderOfColValue1/2 map to the FValue columns and HeaderOfColComment maps to notes.
        /// </summary>
        public string HeaderOfColName
        {
            get
            {
                return this.colName.HeaderText;
            }
            set
            {
                if (this.gridView.Columns[this.colName.Name] != null)
                    this.gridView.Columns[this.colName.Name].HeaderText = value;
            }
        }

        public string HeaderOfColCode
        {
            get
            {
                return this.colCode.HeaderText;
            }
            set
            {
                if (this.gridView.Columns[this.colCode.Name] != null)
                    this.gridView.Columns[this.colCode.Name].HeaderText = value;
            }
        }
        public string HeaderOfColValue1
        {
            get
            {
                return this.colFValue1.HeaderText;
            }
            set
            {
                if (this.gridView.Columns[this.colFValue1.Name] != null) 
                    this.gridView.Columns[this.colFValue1.Name].HeaderText = value;
            }
        }

        public string HeaderOfColValue2
        {
            get
            {
                return this.colFValue2.HeaderText;
            }
            set
            {
                if (this.gridView.Columns[this.colFValue2.Name] != null) 
                    this.gridView.Columns[this.colFValue2.Name].HeaderText = value;
            }
        }

        public string HeaderOfColComment
        {
            get
            {
                return this.colNotes.HeaderText;
            }
            set
            {
                if (this.gridView.Columns[this.colNotes.Name] != null) 
                    this.gridView.Columns[this.colNotes.Name].HeaderText = value;
            }
        }

        /// <summary>
        /// Read only by SetDocuments, so changing it after binding does not filter the rows again.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public FinSubReportTypes ReportType
        {
            get
            {
                return finReportTypes;
            }
            set
            {
                finReportTypes = value;
            }
        }

        /// <summary>
        /// Needs exactly one entry per grid column, otherwise it throws with the parent's name. It
        /// then assigns each column the position where its name appears in the array.
        /// </summary>
        private void ReorderColumns(DataGridViewColumn[] names)
        {
            DataGridViewColumnCollection cols = this.gridView.Columns;
            if (cols.Count != names.Length)
            {
                string mess = "кількість полів не співпадає\ngridView.Parent: '{0}'";
                throw new BaseSystemException(mess, gridView.Parent.Name);
            }

            foreach (DataGridViewColumn col in cols)
            {
                for (int i = 0; i < names.Length; i++)
                {
                    if (col != null && col.Name == names[i].Name)
                    {
                        col.DisplayIndex = i;
                    }
                }
            }
        }

        public void SetDocuments(IDataClassCollection coll)
        {
            // A null collection leaves the binding and mColl unchanged.
            if (coll == null) return;
            mColl = DCFactory.CreateDataClassCollection();
            foreach (IDataClass doc in coll)
            {
                // если у данного Соучредителя тип рассчитанного параметра соответсвует данному типу показать его
                if (doc["Type_Id"] != null && Convert.ToInt16(doc["Type_Id"]) == (int)ReportType) 
                    mColl.Add(doc);
            }
            // When no item or several items match, the grid keeps whatever it was bound to before.
            if (mColl.Count == 1)
            {
                // The single match is cast to FIN_SUBREPORTS. Its FinParams, wrapped in a bindable
                // collection, become the grid rows.
                this.gridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(((FIN_SUBREPORTS)mColl[0]).FinParams);
                ReorderColumns();  
            }
        }

        public IDataClassCollection GetDocuments()
        {
            // Returns the grid's source when it is an IDataClassCollection. Otherwise it returns
            // null if SetDocuments never received a collection, or a new empty collection if it
            // did.
            IDataClassCollection coll = gridView.DataSource as IDataClassCollection;

            if (coll == null)
            {
                if (mColl == null) return null;
                coll = DCFactory.CreateDataClassCollection();
            }

            return coll;
        }

        private void gridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Guards against header or out-of-range row indexes. Counting with None counts every
            // row.
            if (e.RowIndex < 0 || e.RowIndex >= gridView.Rows.GetRowCount(DataGridViewElementStates.None)) return;
            FIN_REPORTS_DATA rep = gridView.Rows[e.RowIndex].DataBoundItem as FIN_REPORTS_DATA;
            if (rep != null && rep.Style != null)
            {
                // Rows styled with a hidden code cannot have any of their cells edited.
                switch ((FinReportStyle)(int)rep.Style.Value)
                {
                    case FinReportStyle.SubsectionHiddenCode:
                    case FinReportStyle.SectionHiddenCode:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void gridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after every binding. Rows with no style value keep the column defaults.
            foreach (DataGridViewRow row in gridView.Rows)
            {
                FIN_REPORTS_DATA rep = row.DataBoundItem as FIN_REPORTS_DATA;
                if (rep != null && rep.Style.HasValue)
                {
                    FinReportStyle style = (FinReportStyle)(int)rep.Style.Value;
                    DataGridViewCell cellName = row.Cells[colName.Name];
                    DataGridViewCell cellCode = row.Cells[colCode.Name];
                    switch (style)
                    {
                        // Subsection rows are left-aligned and bold. Section rows are centered and
                        // bold, and Element and All rows are left-aligned in the default font.
                        case FinReportStyle.Subsection:
                            cellName.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            cellName.Style.Font = groupCellFont;
                            break;
                        case FinReportStyle.Element:
                            cellName.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            cellName.Style.Font = gridView.DefaultCellStyle.Font;
                            break;
                        case FinReportStyle.Section:
                            cellName.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            cellName.Style.Font = groupCellFont;
                            break;
                        case FinReportStyle.SectionHiddenCode:
                            cellName.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            cellName.Style.Font = groupCellFont;
                            // A transparent text colour hides the code, even when the row is
                            // selected, but the cell still holds its value.
                            cellCode.Style.ForeColor = Color.Transparent;
                            cellCode.Style.SelectionForeColor = Color.Transparent;
                            break;
                        case FinReportStyle.All:
                            cellName.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            cellName.Style.Font = gridView.DefaultCellStyle.Font;
                            break;
                        case FinReportStyle.SubsectionHiddenCode:
                            cellName.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            cellName.Style.Font = gridView.DefaultCellStyle.Font;

                            cellCode.Style.ForeColor = Color.Transparent;
                            cellCode.Style.SelectionForeColor = Color.Transparent;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites a value typed into the row with the given code before it is stored.
        /// </summary>
        public delegate void ValueEditEventHandler(string code, ref string value);

        /// <summary>
        /// Raised for every value typed into a value column.
        /// </summary>
        public event ValueEditEventHandler OnEditValue;

        /// <summary>
        /// Puts a value in parentheses (an amount that is subtracted); an empty value stays empty.
        /// </summary>
        public static void Embrace(ref string value)
        {
            // Strips every leading and trailing parenthesis before wrapping once. For example,
            // "12", "(12" and "((12))" all become "(12)". Spaces are not trimmed.
            if (!String.IsNullOrEmpty(value))
                value = "(" + value.Trim('(', ')') + ")";
        }

        private void gridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Leaves parsing to the grid when nobody subscribes, for header rows, and for every
            // column except the two amount columns.
            if (OnEditValue == null || e.RowIndex < 0 || (e.ColumnIndex != colFValue1.Index && e.ColumnIndex != colFValue2.Index))
                return;
            // The cell's own parsing runs first, so the handler gets the value as it would be stored.
            DataGridViewRow row = gridView.Rows[e.RowIndex];
            string value = Convert.ToString(row.Cells[e.ColumnIndex].ParseFormattedValue(e.Value, e.InheritedCellStyle, null, null));
            // The handler receives the row's code as text, with a null code becoming an empty
            // string.
            OnEditValue(Convert.ToString(row.Cells[colCode.Name].Value), ref value);
            e.Value = value;
            // Marks the value as final, so the grid stores the handler's string without parsing it
            // again.
            e.ParsingApplied = true;
        }

        private void gridView_KeyUp(object sender, KeyEventArgs e)
        {

            // After a Tab into the code or name column, this selects the row's first amount cell.
            // Comparing display indexes works in both orders. Setting Selected adds a selection
            // but does not move CurrentCell.
            if (e.KeyCode == Keys.Tab && gridView.CurrentRow != null)
            {
                if (gridView.CurrentCell.OwningColumn.DisplayIndex == colCode.DisplayIndex || gridView.CurrentCell.OwningColumn.DisplayIndex == colName.DisplayIndex)
                {
                    gridView.CurrentRow.Cells[colFValue1.Name].Selected = true;
                }
            }
        }

    }
}
