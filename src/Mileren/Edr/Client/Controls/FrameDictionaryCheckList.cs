/*
 * Shows a named reference dictionary as a checked list and pre-checks the items whose ids are keys
 * of the "SelectedItems" hashtable in ParamSet. On Load the frame reads the dictionary name from
 * the "Dictionary" parameter, and setting that name loads the list. It then stores its own
 * CheckedListBox in ParamSet under "CheckedListBox", so the caller can read the checked items
 * afterwards. Toolbar buttons check or uncheck every item, and Enter in the list asks to close
 * with OK. The actuality date, which the second constructor can supply, is passed to the
 * dictionary loader.
 */
using System;
using System.Drawing;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.DataObjects;
using System.Collections;
using Mileren.MELREZA.Common.Parameters;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
	/// Контрол с данными из словаря, которые помечены изначально.
    /// Словарь и данные выбраны, передаются через ссылки
    /// в объекте ParameterSet
	/// </summary>
    public class FrameDictionaryCheckList : FrameBase
	{
        private System.ComponentModel.IContainer components;
        private CheckedListBox checkedListBox;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnSelectAll;
        private ToolStripButton btnClearAll;

        /// <summary>
        /// Наименование словаря
        /// </summary>
        public string Dictionary
        {
            get
            {
                return mDictionary;
            }
            set
            {
                // Setting the name reloads the list at once, so "SelectedItems" must already be in
                // ParamSet. Load sets the name from the "Dictionary" parameter.
                mDictionary = value;
                // Заполнение списка
                Cursor.Current = Cursors.WaitCursor;
                // Redraw is suspended while items are added and resumed by EndUpdate at the end of
                // the setter.
                checkedListBox.BeginUpdate();
                IDataClassCollection dataSet = DataAdapter.LoadDomainDictionary(mDictionary, base.ActualityDate);
                // Items are listed by Name, ascending.
                dataSet.Sort("Name", DataClassCollectionSortMode.Ascending);
                // The list is cleared on every load, so assigning the name again replaces the
                // items instead of appending to them.
                checkedListBox.Items.Clear();
                Hashtable selectedItems = null;
                if (ParamSet.Exists("SelectedItems"))
                {
                    // Only key presence matters. Keys must be boxed int ids: a string "5" or a
                    // long 5 does not match the int 5.
                    selectedItems = ParamSet["SelectedItems"].Value as Hashtable;
                }

                for (int i = 0; i < dataSet.Count; i++)
                {
                    // A non-numeric Id throws FormatException.
                    int key = int.Parse(dataSet[i][@"Id"].ToString());
                    // When the parameter is missing or its value is not a Hashtable, selectedItems
                    // is null and every item is added unchecked.
                    bool isChecked = (selectedItems != null) && selectedItems.ContainsKey(key);

                    // The data object itself is added, so the list shows its ToString and
                    // CheckedItems yields the data objects.
                    checkedListBox.Items.Add(dataSet[i], isChecked);
                }
                checkedListBox.EndUpdate();
                Cursor.Current = Cursors.Default;
            }

        }
        /// <summary>
        /// Stays empty until the Dictionary setter runs.
        /// </summary>
        private string mDictionary = "";

        #region Конструкторы
        public FrameDictionaryCheckList()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The date has to be set before Load, because the load started there passes ActualityDate
        /// to the dictionary loader.
        /// </summary>
        public FrameDictionaryCheckList(DateTime? actualityDate) : this()
        {
            ActualityDate = actualityDate;
        }
        #endregion Конструкторы

        private void DictionaryCheckListFrame_Load(object sender, EventArgs e)
        {
            // Without a "Dictionary" parameter nothing is loaded and the list stays empty.
            if (ParamSet.Exists("Dictionary"))
            {
                Dictionary = ParamSet["Dictionary"].Value.ToString();
            }
            if (ParamSet.Exists("CheckedListBox"))
            {
                // Removed first, so the key refers only to this frame's list box. The caller reads
                // the checked items from it after the dialog closes.
                ParamSet.Remove("CheckedListBox");
            }
            ParamSet.Add("CheckedListBox", this.checkedListBox, true);
            // Focus goes to the list, so Space and Enter work immediately.
            checkedListBox.Select();
        }

        #region Выбор
        #region Выбрать все
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Both buttons walk all items by index, so they act on the whole list whatever is
            // currently selected.
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                checkedListBox.SetItemChecked(i, true);
            } // for (int i...)
        }
        #endregion Выбрать все

        #region Очистить все
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                checkedListBox.SetItemChecked(i, false);
            } // for (int i...)
        }
        #endregion Очистить все
        #endregion Выбор


        private void checkedListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Other keys keep the list's default handling, so Space still toggles the current
            // item's check.
            if (e.KeyChar == '\r')
            {
                // Enter closes the dialog as OK.
                OnWantClose(DialogResult.OK);
            }
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// The designer's components are disposed first, then the base class releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameDictionaryCheckList));
            this.checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnClearAll = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkedListBox
            // 
            this.checkedListBox.CheckOnClick = true;
            this.checkedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox.FormattingEnabled = true;
            this.checkedListBox.Location = new System.Drawing.Point(0, 25);
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.Size = new System.Drawing.Size(312, 244);
            this.checkedListBox.TabIndex = 0;
            this.checkedListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkedListBox_KeyPress);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectAll,
            this.toolStripSeparator1,
            this.btnClearAll});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStrip1.Size = new System.Drawing.Size(312, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
            this.btnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 22);
            this.btnSelectAll.Text = "Выбрать все";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnClearAll
            // 
            this.btnClearAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClearAll.Image = ((System.Drawing.Image)(resources.GetObject("btnClearAll.Image")));
            this.btnClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(80, 22);
            this.btnClearAll.Text = "Очистить все";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // FrameDictionaryCheckList
            // 
            this.Controls.Add(this.checkedListBox);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FrameDictionaryCheckList";
            this.Size = new System.Drawing.Size(312, 272);
            this.Load += new System.EventHandler(this.DictionaryCheckListFrame_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion Код, автоматически созданный конструктором компонентов
	}
}
