/*
 * Lists a dictionary in a two-column list view with a search box above it, for picking a single
 * entry. On load it takes the dictionary name, key column and prior selection from ParamSet and
 * fills the list. It then publishes the list view under "ListView" so the caller can read the
 * selection after the dialog closes. Typing on the list edits the search text, and each change
 * selects the first row whose text begins with it.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Controls
{
	/// <summary>
	/// Summary description for FrameDictionaryListEx.
	/// </summary>
	public class FrameDictionaryListEx : FrameBase
	{
    private string mDictionary = "";
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListView listView;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TextBox textSelectedItem;



    public string Dictionary 
    {
      get{ return mDictionary;}
      set
      {
        // Needs ParamSet to be set. The first column shows the property named by "KeyName" (Id by
        // default), and the display text and the Id follow as sub-items.
        mDictionary = value;
        Cursor.Current = Cursors.WaitCursor;
        listView.BeginUpdate();
        string keyproperty = string.Empty;
        if( ParamSet.Exists("KeyName") )
          keyproperty =  ParamSet["KeyName"].Value.ToString();
        else
          keyproperty = "Id";
        IDataClassCollection cl = DataAdapter.LoadDomainDictionary(mDictionary, base.ActualityDate);
        // Rows appear in ascending Name order.
        cl.Sort("Name", DataClassCollectionSortMode.Ascending);
        // Clearing also removes the blank placeholder row the designer adds.
        listView.Items.Clear();
        Hashtable sitems = null;
        // Rows are marked as selected only when a Hashtable is stored under "SelectedItems".
        if(ParamSet.Exists("SelectedItems"))
          sitems = ParamSet["SelectedItems"].Value as Hashtable;
        for(int i = 0 ; i < cl.Count; i++)
        {
          // Id must parse as an int, or this throws; it is compared as a string afterwards, e.g.
          // Id "042" becomes "42", so only string keys in SelectedItems mark a row.
          int id = int.Parse(cl[i]["Id"].ToString());
          ListViewItem lvitem = listView.Items.Add(cl[i][keyproperty].ToString());
          lvitem.SubItems.Add(cl[i].ToString());
          lvitem.SubItems.Add(id.ToString());
          if(sitems != null && sitems.ContainsKey(id.ToString()))
          {
            lvitem.Selected = true;
          }
        }
        listView.EndUpdate();
        Cursor.Current = Cursors.Default;
      }
    }
		public FrameDictionaryListEx()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

    public FrameDictionaryListEx(string searchString)
    {
      InitializeComponent();
      // Seeds the search text; Load runs the search once the list is filled.
      textSelectedItem.Text = searchString;
    }


    /// <summary>
    /// Инструкции по инициализации:
    /// Получение справочника 
    /// Установка для справочника IDataClass
    /// Заполнение выбранных ранее
    /// Дефолтный контрол дать параметры
    /// </summary>
    private void FrameDictionaryListEx_Load(object sender, EventArgs e)
    {
      // Dictionary is assigned before the list view is published, so the caller gets a filled
      // list.
      if( ParamSet.Exists("Dictionary") )
        Dictionary = ParamSet["Dictionary"].Value.ToString();
      if(ParamSet.Exists("ListView"))
        ParamSet.Remove("ListView");
      ParamSet.Add("ListView", listView, true);
      this.listView.Select();
       
      if(!String.IsNullOrEmpty(textSelectedItem.Text))
        doSearch();
    }

    private void listView_DoubleClick(object sender, EventArgs e)
    {
      this.listView.Select();
      // Closes with OK only when a row is selected.
      if(listView.SelectedItems.Count > 0)
        this.OnWantClose(DialogResult.OK);
    }

    //Дополнительные функции

    //Поиск
    private void doSearch()
    {
      this.listView.Select();
      // Finds the first item, from index 0 and including sub-items, whose text begins with the
      // search string; with no match the selection is left unchanged.
      ListViewItem lw =listView.FindItemWithText(textSelectedItem.Text, true,0);
      if (lw != null)
      {
        lw.Selected = true;
        lw.Focused = true;
        listView.EnsureVisible(lw.Index); 
      }
    }

    private void textBox_TextChanged(object sender, System.EventArgs e)
    {
      this.doSearch();
    }

    private void listView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (e.KeyChar == 8)
      {
        if(textSelectedItem.Text.Length > 0)
        {
          textSelectedItem.Text = textSelectedItem.Text.Remove(textSelectedItem.Text.Length - 1);
        }
      }
      else
      {
        textSelectedItem.Text += e.KeyChar;
      }
      // Marked handled so the list view does not also process the key itself.
      e.Handled = true;
    }

    private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
    {
    
    }
    #region Disposing

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

		#region Component Designer generated code

    private void InitializeComponent()
    {
      System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
      ""}, -1);
      this.listView = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.panel1 = new System.Windows.Forms.Panel();
      this.textSelectedItem = new System.Windows.Forms.TextBox();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // listView
      // 
      this.listView.Alignment = System.Windows.Forms.ListViewAlignment.Default;
      this.listView.AllowColumnReorder = true;
      this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
      this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listView.FullRowSelect = true;
      this.listView.HideSelection = false;
      this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
      this.listView.Location = new System.Drawing.Point(0, 27);
      this.listView.MultiSelect = false;
      this.listView.Name = "listView";
      this.listView.ShowGroups = false;
      this.listView.ShowItemToolTips = true;
      this.listView.Size = new System.Drawing.Size(385, 265);
      this.listView.TabIndex = 1;
      this.listView.UseCompatibleStateImageBehavior = false;
      this.listView.View = System.Windows.Forms.View.Details;
      this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
      this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
      this.listView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView_KeyPress);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Код";
      this.columnHeader1.Width = 68;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Назва";
      this.columnHeader2.Width = 308;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.textSelectedItem);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(385, 27);
      this.panel1.TabIndex = 1;
      // 
      // textSelectedItem
      // 
      this.textSelectedItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textSelectedItem.Location = new System.Drawing.Point(0, 3);
      this.textSelectedItem.Name = "textSelectedItem";
      this.textSelectedItem.Size = new System.Drawing.Size(385, 21);
      this.textSelectedItem.TabIndex = 0;
      this.textSelectedItem.TabStop = false;
      this.textSelectedItem.TextChanged += new System.EventHandler(this.textBox_TextChanged);
      // 
      // FrameDictionaryListEx
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.listView);
      this.Controls.Add(this.panel1);
      this.Name = "FrameDictionaryListEx";
      this.Size = new System.Drawing.Size(385, 292);
      this.Load += new System.EventHandler(this.FrameDictionaryListEx_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

  }
}
