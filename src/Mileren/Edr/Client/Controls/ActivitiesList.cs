/*
 * Shows activity kinds for the control's ActualityDate in a read-only two-column grid of code and
 * name, and lets the caller filter the list, select an item and react when one is picked. Every
 * full refresh goes through reload, which fetches a cloned list, removes the kinds named by an
 * EXCLUDE_ITEMS parameter taken from the nearest FrameBase ancestor, and rebinds the grid.
 * ApplyFilter keeps the last filter text in lastFilter, so text that extends it filters the rows
 * already bound instead of reloading. The number of dot-separated parts in each code drives row
 * styling in the paint and format handlers. Unless AllowAllSelected is set, that part count also
 * decides which rows SelectedItem returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Mileren.Edr.Client;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Controls
{
    public partial class ActivitiesList : ControlBaseDict
    {
        /// <summary>
        /// Describes how ApplyFilter compares one item attribute with the filter text: the
        /// attribute key, the match mode and whether case counts.
        /// </summary>
        private struct searchAttribute
        {
            internal string attrName;
            internal searchMode sMode;
            internal bool caseSensitive;

            internal searchAttribute(string attrName, searchMode sMode, bool caseSensitive)
            {
                this.attrName = attrName;
                this.sMode = sMode;
                this.caseSensitive = caseSensitive;
            }
        }

        private enum searchMode { 
            Exact, 
            Starts, 
            Contains
        }

        /// <summary>
        /// ApplyFilter tries these attributes in order and keeps an item as soon as one matches, so
        /// an item matching both is added only once. Code must start with the text exactly as
        /// typed, and Name must contain it, ignoring case.
        /// </summary>
        private static searchAttribute[] searchAttributes = 
        { 
            new searchAttribute("Code", searchMode.Starts, true),
            new searchAttribute("Name", searchMode.Contains, false),

        };


        public ActivitiesList() {
            InitializeComponent();

            // In the designer the constructor stops here, so the runtime-only grid settings below
            // are never applied there.
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;

            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.ShowEditingIcon = false;
            // Replaces the fixed 198-pixel width set by the designer, so the name column takes
            // whatever width the code column leaves.
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        // перегрузка даных 
        private void reload() {
            // !!!  Не можливо працювати з кешем даних, для кожного шаблону  в дереві назв операцій  окрема назва операції
            IDataClassCollection actKinds = DataAdapter.LoadActivityKinds(ActualityDate).Clone() as IDataClassCollection;

            ParamCollection recordParams = null;
            // Walks up the parent chain and uses the parameter set of the nearest FrameBase
            // ancestor only; frames farther up are not looked at.
            for (Control tmp = this.Parent; tmp != null; tmp = tmp.Parent) {
                FrameBase recordFrame = tmp as FrameBase;
                if (recordFrame != null) {
                    recordParams = recordFrame.ParamSet;
                    break;
                }
            }

            // Copies the ancestor's EXCLUDE_ITEMS into this control's own ParamSet, so the check
            // below reads one place whether the list came from the frame or was set on this
            // control.
            if (recordParams != null && recordParams.Exists("EXCLUDE_ITEMS")) {
                ParamSet.Add("EXCLUDE_ITEMS", recordParams["EXCLUDE_ITEMS"].Value, false, true);
            }

            if (ParamSet.Exists("EXCLUDE_ITEMS")) {
                IDataClassCollection excludedActKind = ParamSet["EXCLUDE_ITEMS"].Value as IDataClassCollection;
                if (excludedActKind != null && excludedActKind.Count > 0) {
                    IDataClassCollection foundcoll;
                    // Each excluded item is matched by its Activity_type value against the Id of
                    // the loaded kinds. Only the first kind found is removed, and excluded items
                    // with no match are ignored.
                    foreach (IDataClass dc in excludedActKind) {
                        foundcoll = actKinds.Find("Id", dc["Activity_type"]);
                        if (foundcoll.Count > 0)
                            actKinds.Remove(foundcoll[0]);
                    }
                }

            }
            // The grid is bound to a bindable wrapper around the reduced collection, replacing any
            // earlier binding, including a filtered one.
            dataGridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(actKinds);
        }

        /// <summary>
        /// A new actuality date rebuilds the whole list, so any filter shown before disappears from
        /// view while lastFilter keeps its text.
        /// </summary>
        protected override void ActualityDateChanged() {
            reload();
        }

        private void ActivitiesList_Load(object sender, EventArgs e) {
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;

            // Loading uses the same design-mode guard as the constructor, so the designer never
            // calls the data adapter.
            reload();
        }

        public bool AllowAllSelected {
            get {
                return allowAllSelected;
            }
            set {
                allowAllSelected = value;
            }
        }

        /// <summary>
        /// Returns the first selected row whose bound item has a Code; with MultiSelect off there
        /// is at most one such row. Unless AllowAllSelected is set, codes with fewer than three
        /// dot-separated parts are skipped. For example, "01" (1 part) and "01.1" (2 parts) give
        /// null, while "01.1.1" (3 parts) is returned.
        /// </summary>
        public IDataClass SelectedItem {
            get {
                foreach (DataGridViewRow row in this.dataGridView.SelectedRows) {
                    IDataClass dc = row.DataBoundItem as IDataClass;
                    if (dc != null && dc["Code"] != null) {
                        if (!AllowAllSelected) {
                            if (dc["Code"].ToString().Split(new char[] { '.' }).Length < 3)
                                continue;
                        }
                        return dc;
                    }
                }
                return null;
            }
            // Setting selects by the item's Id as a string; a null item or a null Id leaves the
            // selection as it is.
            set {
                if (value == null || value["Id"] == null) return;

                string id = value["Id"].ToString();

                SelectById(id);
            }
        }

        /// <summary>
        /// Scans the bound rows in order and selects the first whose Id, as a string, compares
        /// equal to id. A null or empty id, or one that is not found, changes nothing.
        /// </summary>
        public void SelectById(string id) {
            if (string.IsNullOrEmpty(id)) return;

            foreach (DataGridViewRow row in this.dataGridView.Rows) {
                IDataClass dc = row.DataBoundItem as IDataClass;
                if (dc["Id"] != null) {
                    if (id.CompareTo((((IDataClass)row.DataBoundItem)["Id"]).ToString()) == 0) {
                        row.Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Moves focus into the grid when Down, Up, Page Down (Next) or Page Up (Prior) is pressed,
        /// so a caller's key handler can hand list navigation to the grid. The key itself is not
        /// marked handled or forwarded here.
        /// </summary>
        public void ControlKeys(KeyEventArgs e) {
            foreach (Keys keys in new Keys[] { Keys.Down, Keys.Up, Keys.Next, Keys.Prior }) {
                if (e.KeyCode == keys) {
                    this.dataGridView.Select();
                    break;
                }
            }
        }

        public void ApplyFilter(string what) {

            // An empty text drops the filter, reloads the list less EXCLUDE_ITEMS and clears the
            // stored prefix, so the next filter starts from that list.
            if (string.IsNullOrEmpty(what)) {
                this.RemoveFilter();
                lastFilter = string.Empty;
                return;
            }

            // если текст для поиска начинается как и предыдущий
            // то данные извлекаются из грида, иначе извлекаются заново
            IDataClassCollection source;
            // A longer text that starts with the previous one can only narrow the result, so it is
            // filtered from the rows already shown; any other text reloads the list less
            // EXCLUDE_ITEMS. Example:
            // "01.1" after "01" filters the "01" result, while "02" reloads.
            if (!string.IsNullOrEmpty(lastFilter) && what.StartsWith(lastFilter))
                source = dataGridView.DataSource as IDataClassCollection;
            else {
                reload();
                source = dataGridView.DataSource as IDataClassCollection;
            }

            // Stored only after the source is chosen, so the prefix test above compares against
            // the previous text.
            lastFilter = what;

            IDataClassCollection foundClasses = DCFactory.CreateDataClassCollection();

            foreach (IDataClass it in source) {
                for (int j = 0; j < searchAttributes.Length; ++j) {

                    searchAttribute sA = searchAttributes[j];

                    string tmp;
                    // The filter text is upper-cased only for case-insensitive attributes, and the
                    // attribute value below is upper-cased the same way, so both sides match.
                    if (sA.caseSensitive)
                        tmp = what;
                    else
                        tmp = what.ToUpper();

                    // An item without this attribute is tested against the next attribute instead
                    // of being dropped.
                    if (it[sA.attrName] == null)
                        continue;

                    string tmp1;
                    if (sA.caseSensitive)
                        tmp1 = it[sA.attrName].ToString();
                    else
                        tmp1 = it[sA.attrName].ToString().ToUpper();

                    // Example with the text "01.1": Codes "01.11" and "01.1.2" pass the Starts
                    // test. Code "02.1" fails it, and that item is kept only if its Name contains
                    // "01.1", ignoring case.
                    bool success = false;
                    switch (sA.sMode) {
                        case searchMode.Contains:
                            success = tmp1.Contains(tmp);
                            break;
                        case searchMode.Exact:
                            success = tmp1.CompareTo(tmp) == 0;
                            break;
                        case searchMode.Starts:
                            success = tmp1.StartsWith(tmp);
                            break;
                    }
                    if (success) {
                        foundClasses.Add(it);
                        break;
                    }
                }
            }

            // The found items are bound as a new collection, so a later, narrower filter reads
            // them back from the grid.
            dataGridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(foundClasses);
            
        }

        /// <summary>
        /// Removing a filter is just a full reload. lastFilter is left unchanged here, while
        /// ApplyFilter clears it itself when given empty text.
        /// </summary>
        public void RemoveFilter() {
            reload();
        }

        /// <summary>
        /// Raised by a double-click only when SelectedItem returns an item, so with
        /// AllowAllSelected off, double-clicking a one- or two-part code does nothing. The sender
        /// passed is the grid, not this control.
        /// </summary>
        public event EventHandler Selected {
            add {
                selected = (EventHandler)Delegate.Combine(selected, value);
            }
            remove {
                selected = (EventHandler)Delegate.Remove(selected, value);
            }
        }

        EventHandler selected;
        bool allowAllSelected;
        string lastFilter;
        /// <summary>
        /// One shared instance that carries the Enter character and is passed to GridKeyPress
        /// whenever the grid reports Enter.
        /// </summary>
        static readonly KeyPressEventArgs enterKeyArgs = new KeyPressEventArgs((char)Keys.Enter);

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (selected == null)
                return;

            IDataClass dc = SelectedItem;

            if (dc != null) {
                selected(this.dataGridView, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Forwards the grid's KeyPress events, and also its EnterPressed event as a KeyPress with
        /// Enter, so subscribers handle typed keys and Enter in one handler.
        /// </summary>
        public event KeyPressEventHandler GridKeyPress {
            add {
                gridKeyPress = (KeyPressEventHandler)Delegate.Combine(gridKeyPress, value);
            }
            remove {
                gridKeyPress = (KeyPressEventHandler)Delegate.Remove(gridKeyPress, value);
            }
        }

        KeyPressEventHandler gridKeyPress;

        private void dataGridView_KeyPress(object sender, KeyPressEventArgs e) {
            if (gridKeyPress != null) {
                gridKeyPress(sender, e);
            }
        }

        private void dataGridView_EnterPressed(object sender, EventArgs e) {
            if (gridKeyPress != null) {
                gridKeyPress(this.dataGridView, enterKeyArgs);
            }
        }

        /// <summary>
        /// Styles rows by the number of dot-separated parts in the code column: "01" and "01.1" get
        /// dark blue text, "01.1.1" gets bold text, and deeper codes keep the default style. Header
        /// cells and rows with an empty code are left alone, because GetItemCode returns an empty
        /// string for them.
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            DataGridView dg = sender as DataGridView;
            if (dg == null)
                return;

            string cellValue = GetItemCode(dg, e.RowIndex);
            if (cellValue.Length == 0)
                return;

            int dotCount = cellValue.Split(new char[] { '.' }).Length;

            // Only first level
            if (dotCount == 1) {
                e.CellStyle.ForeColor = Color.DarkBlue;
            }
            if (dotCount == 2) {
                e.CellStyle.ForeColor = Color.DarkBlue;
            }
            // Node
            if (dotCount == 3) {
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Reads the row's first cell, the code column, which keeps index 0 even when the user
        /// reorders columns on screen. An out-of-range row index, such as -1 for the header, or a
        /// null cell value gives an empty string.
        /// </summary>
        private static string GetItemCode(DataGridView gr, int RowIndex) {
            if (RowIndex < 0 || RowIndex >= gr.Rows.Count)
                return "";

            if (gr.Rows[RowIndex].Cells[0] == null)
                return "";

            if (gr.Rows[RowIndex].Cells[0].Value == null)
                return "";

            return gr.Rows[RowIndex].Cells[0].Value.ToString();
        }

        /// <summary>
        /// Rows whose code has exactly three parts show the text of every column in lower case; for
        /// example, a name "Repairs" is shown as "repairs". FormattingApplied stops any further
        /// formatting of that value.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            DataGridView dg = sender as DataGridView;
            if (dg == null) return;

            string cellValue = GetItemCode(dg, e.RowIndex);
            if (cellValue.Length == 0)
                return;

            int dotCount = cellValue.Split(new char[] { '.' }).Length;
            if (dotCount == 3)
            {
                e.Value = e.Value.ToString().ToLower();
                e.FormattingApplied = true;
            }
        }

    }
} 
