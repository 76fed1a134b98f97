/*
 * A WinForms control that lists a subject's activity kinds in a grid and lets the user pick the
 * primary one in a combo box. Each row carries a Change_type (NoChange, Insert, Change, Delete)
 * that records the edits made here. SetDocuments loads a collection and keeps a clone.
 * refreshFilter binds the grid, showMainActivity fills the combo and updateButtons applies edit
 * rights. getDocumentsInt rebuilds the working set by merging the grid's rows with mColl, and most
 * handlers call it first. While code rebinds the combo, a lock counter keeps its change event from
 * rewriting the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using System.Windows.Forms;
using System.Windows.Forms.Design;

using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
   public class ListOfSubjectActivities : ControlBaseDict
   {
      /// <summary>
      /// Built once by the form property and reused for every Add click.
      /// </summary>
      private DialogOkCancel _form;
      private bool allowEdit;
      private bool showAll;
      private AllowedActions allowedActions;

      /// <summary>
      /// Working collection; refreshFilter and the click handlers overwrite it with the merged
      /// result of getDocumentsInt.
      /// </summary>
      private IDataClassCollection mColl;
      /// <summary>
      /// Clone taken in SetDocuments and returned unchanged by GetDocuments while editing is off.
      /// </summary>
      private IDataClassCollection original;
      /// <summary>
      /// Counter, not a flag, so lock and unlock pairs can nest; above zero means the combo is
      /// being changed by code.
      /// </summary>
      private int comboEnterLock = 0;

      /// <summary>
      /// False selects the single-activity layout, where buttonAdd_Click refuses a second row.
      /// </summary>
      private bool commonStyle = true;
      public ListOfSubjectActivities()
      {
         this.InitializeComponent();
         // Sets the field directly, so refreshFilter does not run before any data is loaded.
         this.showAll = true;
         // In the designer, the code returns here, before the resource and grid setup below.
         if (DesignerDetector.IsComponentInDesignMode(this))
         {
            return;
         }

         colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         clRemove.Image = ResourceFactory.Instance.GetImage("MEMBER_DELETE");
         gridView.AutoGenerateColumns = false;
         // Edit is left out here, although the property's DefaultValue attribute lists it.
         allowedActions = AllowedActions.Add | AllowedActions.Remove;
      }
      /// <summary>
      /// Creates the dialog and its selection frame on first use. Every access pushes the current
      /// ActualityDate into the frame's ActualityDate property by name, so a reused dialog sees the
      /// latest date.
      /// </summary>
      private DialogOkCancel form
      {
         get
         {
            if (null == _form)
            {
               _form = new DialogOkCancel(
                  "Види діяльності",
                  string.Empty,
                  "Оберіть один елемент зі списку");
               _form.FormBorderStyle = FormBorderStyle.Sizable;
               _form.AttachFrame = new FrameActivitiesSelection(this.ActualityDate);
            }
            ConversionUtils.SetProperty(_form.AttachFrame, "ActualityDate", this.ActualityDate);
            return _form;
         }
      }
      /// <summary>
      /// The getter reports the combo's visibility, not the stored field. false hides the combo and
      /// the remove button and relabels the caption. updateButtons later sets buttonRemove.Visible
      /// from its Enabled state, so a later call can show the button again.
      /// </summary>
      [DefaultValue(true)]
      public bool SetCommonStyle
      {
         get
         {
            return cbGeneral.ComboBox.Visible;
         }
         set
         {
            if (!value)
            {
               cbGeneral.Label.Text = "Види діяльності";
               cbGeneral.Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            else
            {
               cbGeneral.Label.Text = "Основний вид діяльності";
               cbGeneral.Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            }
            this.commonStyle = value;
            this.cbGeneral.ComboBox.Visible = value;
            this.buttonRemove.Visible = value;
         }
      }
      /// <summary>
      /// Each set reapplies the button, combo and remove-column state through updateButtons.
      /// </summary>
      public override bool AllowEdit
      {
         get
         {
            return this.allowEdit;
         }
         set
         {
            this.allowEdit = value;
            this.updateButtons();
         }
      }

      /// <summary>
      /// true shows every row; false shows only rows whose Change_type is set and is not NoChange.
      /// The grid is re-bound only when the value actually changes.
      /// </summary>
      public bool ShowAll
      {
         get
         {
            return this.showAll;
         }
         set
         {
            if (this.showAll != value)
            {
               this.showAll = value;
               refreshFilter();
            }
         }
      }

      [DefaultValue(AllowedActions.Add | AllowedActions.Remove | AllowedActions.Edit)]
      public AllowedActions AllowedActions
      {
         get
         {
            return this.allowedActions;
         }
         set
         {
            if (this.allowedActions != value)
            {
               this.allowedActions = value;
               this.updateButtons();
            }
         }
      }

      /// <summary>
      /// Rebinds the grid from the merged set, which becomes the new mColl. In filtered mode, a row
      /// with a null Change_type is dropped along with the NoChange rows. A null merge result
      /// leaves the grid as it is.
      /// </summary>
      private void refreshFilter()
      {
         if (DesignerDetector.IsComponentInDesignMode(this))
         {
            return;
         }
         mColl = this.getDocumentsInt();
         if (null == mColl)
         {
            return;
         }
         if (showAll)
         {
            gridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(mColl);
         }
         else
         {
            IDataClassCollection coll = DCFactory.CreateDataClassCollection();
            foreach (IDataClass dc in mColl)
            {
               if (null != dc["Change_type"]
                  && (int)dc["Change_type"] != (int)ChangeTypes.NoChange)
               {
                  coll.Add(dc);
               }
            }
            gridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(coll);
         }
      }

      /// <summary>
      /// Add and Remove each need both allowEdit and their own flag. The remove button's visibility
      /// follows its enabled state. The per-row remove column is shown only while editing, and the
      /// Columns.Count check keeps the index lookup in range.
      /// </summary>
      private void updateButtons()
      {
         this.buttonAdd.Enabled = this.allowEdit && (this.allowedActions & AllowedActions.Add) == AllowedActions.Add;
         this.buttonRemove.Enabled = this.allowEdit && (this.allowedActions & AllowedActions.Remove) == AllowedActions.Remove;
         this.buttonRemove.Visible = this.buttonRemove.Enabled;
         this.cbGeneral.Enabled = this.allowEdit;
         if (gridView.Columns.Count > clRemove.Index)
         {
            gridView.Columns[clRemove.Index].Visible = this.AllowEdit;
         }
      }

      private void buttonAdd_Click(object sender, EventArgs e)
      {
         IDataClassCollection coll = this.getDocumentsInt();
         // In single-activity mode, any existing row in mColl blocks the add. The check uses
         // mColl, not the freshly merged coll.
         if (!this.commonStyle && (null != this.mColl && this.mColl.Count > 0))
         {
            MessageOk message = new MessageOk("Повинен бути лише один вид діяльності.");
            message.ShowDialog(this.FindForm());
            return;
         }

         if (null == coll)
         {
            coll = DCFactory.CreateDataClassCollection();
         }

         if (this.ActualityDate != null)
         {
            form.AttachFrame.ParamSet.Add("ACTUALITY_DATE", this.ActualityDate, false, true);
         }
         // Rows already in the list are passed as EXCLUDE_ITEMS, so the dialog can leave them out;
         // each click replaces the values of the last one.
         this.ParamSet.Add("EXCLUDE_ITEMS", coll, false, true);
         form.AttachFrame.ParamSet = this.ParamSet;
         if (form.ShowDialog() == DialogResult.OK)
         {
            // coll now holds only the new Insert row. Earlier rows come back through
            // getDocumentsInt's merge with mColl when showMainActivity and refreshFilter run.
            coll.Clear();
            if (form.AttachFrame.ParamSet.Exists("SELECTED_ACTIVITIES"))
            {
               IDataClass item = form.AttachFrame.ParamSet["SELECTED_ACTIVITIES"].Value as IDataClass;
               IDataClass newItem = DataClassFactory.CreateActivityKind();
               newItem["activity_type"] = item["Id"];
               newItem["Change_type"] = (int)ChangeTypes.Insert;
               coll.Add(newItem);

               gridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(coll);
               this.showMainActivity();

               // The combo gets a default selection only when nothing is selected yet and it has
               // items.
               if (this.cbGeneral.ComboBox.SelectedIndex == -1 && this.cbGeneral.ComboBox.Items.Count != 0)
               {
                  this.cbGeneral.ComboBox.SelectedIndex = 0;
               }
            }
            this.FireStateChanged();
            this.refreshFilter();
         }
         this.updateButtons();
      }

      /// <summary>
      /// A null argument becomes an empty collection. Rows without a Change_type are marked
      /// NoChange, so later handlers can parse the value. The filter, combo and buttons are then
      /// refreshed in that order.
      /// </summary>
      public void SetDocuments(IDataClassCollection coll)
      {
         original = null == coll ? null : coll.Clone() as IDataClassCollection;
         if (null == coll)
         {
            mColl = DCFactory.CreateDataClassCollection();
         }
         else
         {
            mColl = coll;
         }
         foreach (IDataClass dc in mColl)
         {
            if (null == dc["Change_type"])
            {
               dc["Change_type"] = (int)ChangeTypes.NoChange;
            }
         }
         refreshFilter();
         showMainActivity();
         updateButtons();
      }

      /// <summary>
      /// While read-only, the caller gets the untouched clone and not the live rows.
      /// </summary>
      public IDataClassCollection GetDocuments()
      {
         if (!this.allowEdit)
         {
            return this.original;
         }
         return getDocumentsInt();
      }
      
      /// <summary>
      /// Copies the grid's rows into a new collection, then appends each mColl item that is neither
      /// in it nor matched by Activity_type. Example: the grid shows {B (Insert)} and mColl holds
      /// {A, B}, so the result is {B, A}. Returns null only when the grid has no collection bound
      /// and mColl is null.
      /// </summary>
      public IDataClassCollection getDocumentsInt()
      {
         IDataClassCollection dcoll = this.gridView.DataSource as IDataClassCollection;
         if (null == dcoll)
         {
            if (null == mColl)
            {
               return null;
            }
            dcoll = DCFactory.CreateDataClassCollection();
         }
         else
         {
            dcoll = DCFactory.CreateDataClassCollection();
            foreach (IDataClass dc in (this.gridView.DataSource as IDataClassCollection))
            {
               dcoll.Add(dc);
            }
         }
         foreach (IDataClass item in mColl)
         {
            if (!dcoll.Contains(item))
            {
               IDataClassCollection items = dcoll.Find("Activity_type", item["Activity_type"]);
               if (items.Count == 0)
               {
                  dcoll.Add(item);
               }
            }
         }
         return dcoll;
      }

      private void buttonRemove_Click(object sender, EventArgs e)
      {
         mColl = this.getDocumentsInt();
         // Only rows found with the Insert code, passed as text, are offered for removal. With
         // none, the handler returns before updateButtons.
         IDataClassCollection removeItems = mColl.Find("Change_type", ((int)ChangeTypes.Insert).ToString());
         if (removeItems.Count == 0)
         {
            return;
         }
         string caption = string.Empty;
         string status = "Виберіть один елемент зі списку";
         DialogOkCancel dialog = new DialogOkCancel(caption, caption, status);
         dialog.VisibleLeftPanel = false;
         FrameSubjectActivitiesItemSelection frame = new FrameSubjectActivitiesItemSelection();
         frame.AllowMultiSelect = false;
         frame.DataSource = removeItems;
         dialog.AttachFrame = frame;
         if (DialogResult.OK == dialog.ShowDialog())
         {
            // Rows picked in the dialog are marked Delete but stay in the collection.
            // showMainActivity then keeps them out of the combo.
            foreach (IDataClass item in frame.SelectedItems)
            {
               item["change_type"] = (int)ChangeTypes.Delete;
            }
            this.showMainActivity();
            this.refreshFilter();
         }
         updateButtons();
      }

      /// <summary>
      /// Rebinds the combo to every row whose Change_type is set and is not Delete, and selects the
      /// row with Primary_activity equal to 1, else index -1. The lock keeps these assignments from
      /// reaching cbGeneral_StateChanged. An empty or null set returns early and leaves the combo
      /// unbound, and the finally block still unlocks.
      /// </summary>
      private void showMainActivity()
      {
         this.lockEvents();
         try
         {
            this.cbGeneral.ComboBox.DataSource = null;
            IDataClassCollection coll = this.getDocumentsInt();
            if (coll == null || coll.Count == 0)
            {
               return;
            }
            IDataClassCollection bindColl = DCFactory.CreateDataClassCollection();
            foreach (IDataClass dc in coll)
            {
               if (null != dc["Change_type"] &&
                  (int)dc["Change_type"] != (int)ChangeTypes.Delete)
               {
                  bindColl.Add(dc);
               }
            }
            // coll is reused here to hold the primary-activity match; bindColl keeps the rows for
            // the combo.
            coll = coll.Find("Primary_activity", 1);
            IList list = bindColl.List;
            this.cbGeneral.ComboBox.DataSource = list;
            int index = -1;
            if (coll.Count > 0)
            {
               index = list.IndexOf(coll[0]);
            }
            this.cbGeneral.ComboBox.SelectedIndex = index;
         }
         finally
         {
            this.unlockEvents();
         }
      }
      
      /// <summary>
      /// Every lockEvents call is paired with unlockEvents in a finally block, so an exception
      /// cannot leave the combo's event muted.
      /// </summary>
      private void lockEvents()
      {
         System.Threading.Interlocked.Increment(ref this.comboEnterLock);
      }

      private void unlockEvents()
      {
         System.Threading.Interlocked.Decrement(ref comboEnterLock);
      }

      /// <summary>
      /// On a user selection, every row's primary_activity is cleared and any Change row reverts to
      /// NoChange. The chosen Activity_type then gets Primary_activity 1, and NoChange becomes
      /// Change. Example: A is primary and marked Change, B is NoChange; selecting B gives A
      /// primary 0/NoChange and B primary 1/Change. Insert rows keep Insert.
      /// </summary>
      private void cbGeneral_StateChanged(object sender, EventArgs e)
      {
         if (this.comboEnterLock > 0)
         {
            return;
         }
         this.lockEvents();
         try
         {
            IDataClassCollection coll = this.getDocumentsInt();
            foreach (IDataClass item in coll)
            {
               item["primary_activity"] = 0;
               if (null == item["Change_type"])
               {
                  item["Change_type"] = (int)ChangeTypes.NoChange;
               }
               ChangeTypes type = (ChangeTypes)int.Parse(item["Change_type"].ToString());
               if (type == ChangeTypes.Change)
               {
                  item["Change_type"] = (int)ChangeTypes.NoChange;
               }
            }
            IDataClass item1 = cbGeneral.ComboBox.SelectedItem as IDataClass;
            if (null != item1)
            {
               coll = coll.Find("Activity_type", item1["Activity_type"]);
               if (coll.Count > 0)
               {
                  coll[0]["Primary_activity"] = 1;
                  ChangeTypes type = (ChangeTypes)int.Parse(coll[0]["Change_type"].ToString());
                  if (type == ChangeTypes.NoChange)
                  {
                     coll[0]["Change_type"] = ChangeTypes.Change;
                     this.refreshFilter();
                  }
               }
            }
         }
         finally
         {
            this.unlockEvents();
         }
         // Runs after the unlock; showMainActivity takes its own lock while it rebinds the combo.
         this.showMainActivity();
      }

      private void gridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
      {
         // Guards against header clicks (-1) and indices past the row count (Rows.Count: Mono's
         // GetRowCount(None) counts no rows).
         if (e.RowIndex < 0 || e.RowIndex >= gridView.Rows.Count)
         {
            return;
         }
         // Code and Name are not read from the bound row. They come from the related object under
         // the "EXTENDED", "activity_type" key, and a null value leaves the default formatting.
         if (e.ColumnIndex == colCode.Index ||
            e.ColumnIndex == colName.Index)
         {
            IDataClass item = gridView.Rows[e.RowIndex].DataBoundItem as IDataClass;
            if (null != item)
            {
               item = item["EXTENDED", "activity_type"] as IDataClass;
               if (null != item)
               {
                  string paramName;
                  if (e.ColumnIndex == colCode.Index)
                  {
                     paramName = "Code";
                  }
                  else
                  {
                     paramName = "Name";
                  }
                  object val = item[paramName];
                  if (null != val)
                  {
                     e.Value = val.ToString();
                     e.FormattingApplied = true;
                  }
               }
            }
         }
         else if (e.ColumnIndex == cState.Index)
         {
            IDataClass item = gridView.Rows[e.RowIndex].DataBoundItem as IDataClass;
            if (null != item)
            {
               ChangeTypes type;
               if (null == item["Change_type"])
               {
                  type = ChangeTypes.NoChange;
               }
               else
               {
                  type = (ChangeTypes)int.Parse(item["Change_type"].ToString());
               }

               // A NoChange or missing Change_type shows an empty image; any other type picks the
               // icon at its enum value from "ChangeTypeIcons".
               if (type == ChangeTypes.NoChange ||
                   type ==ChangeTypes.NoChange ||
                   type == ChangeTypes.NoChange)
               {
                  e.Value = ResourceFactory.Instance.GetEmptyImage();
               }
               else
               {
                  e.Value = ResourceFactory.Instance.GetImage("ChangeTypeIcons", (int)type);
               }
               e.FormattingApplied = true;
            }
         }
      }

      /// <summary>
      /// Handles clicks in the remove column only. It drops the first row with the clicked
      /// Activity_type from both the merged mColl and the grid's bound collection. The return on
      /// NoChange still runs the finally block but skips updateButtons.
      /// </summary>
      private void gridView_CellClick(object sender, DataGridViewCellEventArgs e)
      {
         if (e.ColumnIndex != clRemove.Index ||
            e.RowIndex < 0 ||
            e.RowIndex >= gridView.Rows.Count)
         {
            return;
         }

         IDataClass item = gridView.Rows[e.RowIndex].DataBoundItem as IDataClass;
         try
         {
            ChangeTypes type = ChangeTypes.NoChange;
            if (e.ColumnIndex == clRemove.Index)
            {
               mColl = getDocumentsInt();
               IDataClassCollection collToRemove = mColl.Find("Activity_type", item["Activity_type"]);
               if (collToRemove.Count > 0)
               {
                  mColl.Remove(collToRemove[0]);
               }
               IDataClassCollection coll = this.gridView.DataSource as IDataClassCollection;
               if (null != coll && coll.Count > 0)
               {
                  IDataClassCollection col = coll.Find("Activity_type", item["Activity_type"]);
                  if (col.Count > 0)
                  {
                     coll.Remove(col[0]);
                  }
               }
            }
            if (null != item["Change_type"])
            {
               type = (ChangeTypes)int.Parse(item["Change_type"].ToString());
            }
            if (type == ChangeTypes.NoChange)
            {
               return;
            }
            // Reached only for rows whose Change_type is not NoChange; the row has already been
            // taken out of both collections above.
            item["Change_type"] = (int)ChangeTypes.NoChange;
         }
         finally
         {
            this.showMainActivity();
            this.refreshFilter();
         }
         updateButtons();
      }

      /// <summary>
      /// Every cell, headers included, is painted bold, with a new Font built on each paint.
      /// </summary>
      private void gridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
      {
         e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);

      }

      #region “≠¥™Æ© ¢˚£•§•­®ˇ.
      /// <summary>
      /// Releases the components container, if one exists, before the base control is disposed.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      #region Designer ¢˚£•§•­®ˇ.
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.buttonAdd = new System.Windows.Forms.Button();
         this.gridView = new System.Windows.Forms.DataGridView();
         this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.clRemove = new Mileren.Edr.Client.Controls.DataGridViewImageButtonColumn();
         this.cState = new System.Windows.Forms.DataGridViewImageColumn();
         this.buttonRemove = new System.Windows.Forms.Button();
         this.cbGeneral = new Mileren.MELREZA.Common.ComboBoxLabel();
         this.panel1 = new System.Windows.Forms.Panel();
         ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
         this.panel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // buttonAdd
         // 
         this.buttonAdd.Location = new System.Drawing.Point(0, 8);
         this.buttonAdd.Name = "buttonAdd";
         this.buttonAdd.Size = new System.Drawing.Size(75, 23);
         this.buttonAdd.TabIndex = 0;
         this.buttonAdd.Text = "Додати";
         this.buttonAdd.UseVisualStyleBackColor = true;
         this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
         // 
         // gridView
         // 
         this.gridView.AllowUserToAddRows = false;
         this.gridView.AllowUserToDeleteRows = false;
         this.gridView.AllowUserToResizeRows = false;
         this.gridView.BackgroundColor = System.Drawing.SystemColors.Window;
         this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.gridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
         this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCode,
            this.colName,
            this.clRemove,
            this.cState});
         this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
         this.gridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
         this.gridView.GridColor = System.Drawing.SystemColors.ButtonFace;
         this.gridView.Location = new System.Drawing.Point(0, 29);
         this.gridView.Name = "gridView";
         this.gridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
         this.gridView.RowHeadersVisible = false;
         this.gridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.gridView.Size = new System.Drawing.Size(635, 191);
         this.gridView.TabIndex = 4;
         this.gridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellClick);
         this.gridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gridView_CellPainting);
         this.gridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridView_CellFormatting);
         // 
         // colCode
         // 
         this.colCode.DataPropertyName = "Code";
         this.colCode.HeaderText = "Код";
         this.colCode.Name = "colCode";
         this.colCode.ReadOnly = true;
         // 
         // colName
         // 
         this.colName.DataPropertyName = "Name";
         this.colName.HeaderText = "Назва";
         this.colName.Name = "colName";
         this.colName.ReadOnly = true;
         // 
         // clRemove
         // 
         this.clRemove.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.clRemove.HeaderText = "";
         this.clRemove.Image = null;
         this.clRemove.Name = "clRemove";
         this.clRemove.Width = 5;
         // 
         // cState
         // 
         this.cState.HeaderText = "";
         this.cState.Name = "cState";
         this.cState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
         this.cState.Width = 22;
         // 
         // buttonRemove
         // 
         this.buttonRemove.Location = new System.Drawing.Point(81, 8);
         this.buttonRemove.Name = "buttonRemove";
         this.buttonRemove.Size = new System.Drawing.Size(75, 23);
         this.buttonRemove.TabIndex = 1;
         this.buttonRemove.Text = "Вилучити";
         this.buttonRemove.UseVisualStyleBackColor = true;
         this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
         // 
         // cbGeneral
         // 
         this.cbGeneral.AllowEdit = true;
         this.cbGeneral.AutoComplete = System.Windows.Forms.AutoCompleteMode.Suggest;
         this.cbGeneral.Caption = "Основний вид діяльності";
         this.cbGeneral.ConstraintTag = null;
         this.cbGeneral.Dock = System.Windows.Forms.DockStyle.Top;
         this.cbGeneral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbGeneral.LabelWidth = 150;
         this.cbGeneral.Location = new System.Drawing.Point(0, 0);
         this.cbGeneral.Name = "cbGeneral";
         this.cbGeneral.Size = new System.Drawing.Size(635, 29);
         this.cbGeneral.TabIndex = 6;
         this.cbGeneral.StateChanged += new System.EventHandler(this.cbGeneral_StateChanged);
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.buttonRemove);
         this.panel1.Controls.Add(this.buttonAdd);
         this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panel1.Location = new System.Drawing.Point(0, 220);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(635, 39);
         this.panel1.TabIndex = 5;
         // 
         // ListOfSubjectActivities
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.gridView);
         this.Controls.Add(this.cbGeneral);
         this.Controls.Add(this.panel1);
         this.Name = "ListOfSubjectActivities";
         this.Size = new System.Drawing.Size(635, 259);
         ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
         this.panel1.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      private Button buttonAdd;
      private DataGridView gridView;
      private Button buttonRemove;
      /// <summary>
      /// Label-plus-combo control; its StateChanged event drives the primary-activity selection.
      /// </summary>
      private ComboBoxLabel cbGeneral;
      private DataGridViewTextBoxColumn colCode;
      private DataGridViewTextBoxColumn colName;
      /// <summary>
      /// Image-button column; a click in it removes that row through gridView_CellClick.
      /// </summary>
      private DataGridViewImageButtonColumn clRemove;
      private DataGridViewImageColumn cState;
      private Panel panel1;
      private System.ComponentModel.IContainer components;
   }
}
