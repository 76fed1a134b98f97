/*
 * Shows a collection of records in a read-only, full-row-select grid and reports which of them the
 * user picked. Both SelectedItems and OnCellFormatting rely on each row's index being that
 * record's position in DataSource. A double-click on a row or Enter asks the hosting dialog to
 * close with OK through OnWantClose.
 */
using System;
using System.Windows.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Grid for choosing items of a collection; the item column shows each record's text.
    /// Derived frames add columns and format them in OnCellFormatting.
    /// </summary>
    public class FrameItemSelection : FrameBase
    {
        private System.ComponentModel.IContainer components = null;
        protected DataGridView dataGridView;
        protected DataGridViewTextBoxColumn colItem;

        public FrameItemSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Several rows may be chosen at once; off, only one.
        /// </summary>
        public bool AllowMultiSelect
        {
            get { return dataGridView.MultiSelect; }
            set { dataGridView.MultiSelect = value; }
        }

        /// <summary>
        /// The items offered. The grid is bound to a bindable view sharing the same records, so
        /// row i shows item i.
        /// </summary>
        public IDataClassCollection DataSource
        {
            // Returns what the grid is bound to, cast; this is null when nothing is bound or the
            // bound object is not an IDataClassCollection.
            get { return dataGridView.DataSource as IDataClassCollection; }
            // Assigning null unbinds the grid, leaving it with no rows.
            set { dataGridView.DataSource = value == null ? null : DCFactory.CreateBindableDataClassCollection(value); }
        }

        /// <summary>
        /// The records of the selected rows, in the order of the rows.
        /// </summary>
        public IDataClassCollection SelectedItems
        {
            get
            {
                // A new collection is built on every read; with nothing bound it comes back empty.
                IDataClassCollection result = DCFactory.CreateDataClassCollection();
                IDataClassCollection source = DataSource;
                if (source == null)
                    return result;
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    // Rows are walked in grid order, so with rows 3 and 1 selected the result
                    // holds item 1, then item 3. The Count check skips any row past the end of the
                    // source.
                    if (row.Selected && row.Index < source.Count)
                        result.Add(source[row.Index]);
                }
                return result;
            }
        }

        /// <summary>
        /// The item column shows the record's text.
        /// </summary>
        protected virtual void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            IDataClassCollection source = DataSource;
            // The header row (RowIndex -1) and rows without a record keep the grid's own
            // formatting.
            if (source == null || e.RowIndex < 0 || e.RowIndex >= source.Count)
                return;
            // A null record also leaves the cell to the grid's default formatting.
            if (e.ColumnIndex == colItem.Index && source[e.RowIndex] != null)
            {
                e.Value = source[e.RowIndex].ToString();
                // FormattingApplied tells the grid not to format the value any further.
                e.FormattingApplied = true;
            }
        }

        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            OnCellFormatting(e);
        }

        /// <summary>
        /// RowIndex is -1 on the column header, so double-clicking the header closes nothing.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click on a row closes with OK.
            if (e.RowIndex >= 0)
                OnWantClose(DialogResult.OK);
        }

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the key code is compared, so Shift+Enter and Ctrl+Enter close the dialog too.
            if (e.KeyCode == Keys.Enter)
            {
                // Enter closes the dialog as OK instead of moving to the next row.
                e.Handled = true;
                OnWantClose(DialogResult.OK);
            }
        }

        #region Код, автоматически созданный конструктором компонентов

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, full-row select and single-select, with no row headers, no
        /// user-added rows and no generated columns. colItem fills the width and cannot be sorted.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.colItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colItem});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(385, 272);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // colItem
            // 
            this.colItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.HeaderText = "Елемент";
            this.colItem.Name = "colItem";
            this.colItem.ReadOnly = true;
            this.colItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FrameItemSelection
            // 
            this.Controls.Add(this.dataGridView);
            this.Name = "FrameItemSelection";
            this.Size = new System.Drawing.Size(385, 272);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Код, автоматически созданный конструктором компонентов
    }
}
