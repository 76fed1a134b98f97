using System;
using System.Collections;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Контрол с данными из словаря для выбора одного элемента.
    /// Словарь и выбранный ранее элемент передаются через ссылки
    /// в объекте ParameterSet
    /// </summary>
    public class FrameDictionaryList : FrameBase
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox listBox;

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
                Cursor.Current = Cursors.WaitCursor;
                listBox.BeginUpdate();
                IDataClassCollection dataSet = DataAdapter.LoadDomainDictionary(mDictionary, base.ActualityDate);
                dataSet.Sort("Name", DataClassCollectionSortMode.Ascending);
                listBox.Items.Clear();
                Hashtable selected = null;
                if (ParamSet.Exists("SelectedItems"))
                {
                    // Keys are boxed int ids, as EditDictionary stores them in Simple mode.
                    selected = ParamSet["SelectedItems"].Value as Hashtable;
                }

                for (int i = 0; i < dataSet.Count; i++)
                {
                    int index = listBox.Items.Add(dataSet[i]);
                    if (selected != null && selected.ContainsKey(int.Parse(dataSet[i][@"Id"].ToString())))
                    {
                        listBox.SelectedIndex = index;
                    }
                }
                listBox.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }
        private string mDictionary = "";

        #region Конструкторы
        public FrameDictionaryList()
        {
            InitializeComponent();
        }

        public FrameDictionaryList(DateTime? actualityDate) : this()
        {
            ActualityDate = actualityDate;
        }
        #endregion Конструкторы

        private void FrameDictionaryList_Load(object sender, EventArgs e)
        {
            if (ParamSet.Exists("Dictionary"))
            {
                Dictionary = ParamSet["Dictionary"].Value.ToString();
            }
            if (ParamSet.Exists("ListBox"))
            {
                // The caller reads the selected item from this list box after the dialog closes.
                ParamSet.Remove("ListBox");
            }
            ParamSet.Add("ListBox", this.listBox, true);
            listBox.Select();
        }

        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-click closes with OK only when an item is selected.
            if (listBox.SelectedItem != null)
                OnWantClose(DialogResult.OK);
        }

        private void listBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter closes the dialog as OK.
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

        private void InitializeComponent()
        {
            this.listBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.FormattingEnabled = true;
            this.listBox.IntegralHeight = false;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(312, 272);
            this.listBox.TabIndex = 0;
            this.listBox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
            this.listBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBox_KeyPress);
            // 
            // FrameDictionaryList
            // 
            this.Controls.Add(this.listBox);
            this.Name = "FrameDictionaryList";
            this.Size = new System.Drawing.Size(312, 272);
            this.Load += new System.EventHandler(this.FrameDictionaryList_Load);
            this.ResumeLayout(false);
        }
        #endregion Код, автоматически созданный конструктором компонентов
    }
}
