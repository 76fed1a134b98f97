/*
 * Hosts a filter box above an ActivitiesList inside a dialog. Keys typed on the list are echoed
 * into the filter box, and every change of that text filters the list again. Enter or the list's
 * Selected event closes the dialog with OK, and Escape closes it with Cancel. On OK, AreYouReady
 * copies the chosen activity into ParamSet; on load, a "SelectedId" already in ParamSet preselects
 * that entry.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Controls
{
  public class FrameActivitiesSelection : Mileren.MELREZA.Common.FrameBase
  {
    #region Public Properties

    public bool AllowAllSelected
    {
      get { return activitiesList.AllowAllSelected; }
      set { activitiesList.AllowAllSelected = value; }
    }

    #endregion Public Properties

    #region Construction

    public FrameActivitiesSelection()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Routes keystrokes from the grid to the filter box, so typing while the list has focus
      // still filters it.
      activitiesList.GridKeyPress += new KeyPressEventHandler(activitiesList_GridKeyPress);
    }

    public FrameActivitiesSelection(System.Nullable<System.DateTime> actualityDate)
      : this()
    {
      // The date goes to both the frame and its list.
      this.ActualityDate = actualityDate;
      this.activitiesList.ActualityDate = actualityDate;
    }

    #endregion Construction

    #region Component Designer generated code

    private void activitiesList_GridKeyPress(object sender, KeyPressEventArgs e)
    {
      // Backspace trims one character and does nothing when the filter is empty; any key other
      // than Enter and Escape is appended, e.g. typing "0" then "1" gives "01" and two filter
      // passes.
      if (e.KeyChar == 8)
      {
        if (editActivity.Text.Length > 0)
        {
          editActivity.Text = editActivity.Text.Substring(0, editActivity.Text.Length - 1);
        }
      }
      else if (e.KeyChar == (char)Keys.Enter)
      {
        this.OnWantClose(DialogResult.OK);
      }
      else if (e.KeyChar == (char)Keys.Escape)
      {
        this.OnWantClose(DialogResult.Cancel);
      }
      else
      {
        editActivity.Text += e.KeyChar;
      }
    }

    #endregion Component Designer generated code

    #region Overridden Methods
    
    public override bool AreYouReady(DialogResult dr)
    {
      if (dr == DialogResult.OK)
      {
        // OK is refused while nothing is selected; other results are left to the base class.
        if (activitiesList.SelectedItem == null)
        {
          return false;
        }
        else
        {
          if (ParamSet == null)
          {
            // Creates ParamSet when none was assigned, so toParams has somewhere to write.
            ParamSet = new ParamCollection();
          }
          toParams(activitiesList.SelectedItem);
          return true;
        }
      }
      else
      {
        return base.AreYouReady(dr);
      }
    }

    #endregion Overridden Methods

    #region Private Methods

    private void toParams(IDataClass dc)
    {
      // Writes the code, name, Id and the whole item, replacing earlier values; "SelectedId"
      // carries the code, which Load later reads to preselect.
      ParamSet.Add(new Param("SelectedId", dc["Code"]), true);
      ParamSet.Add(new Param("SelectedText", dc["Name"]), true);
      ParamSet.Add(new Param("SelectedNum", dc["Id"]), true);
      ParamSet.Add(new Param("SELECTED_ACTIVITIES", dc), true);
    }

    #endregion Private Methods

    #region Event Handlers

    private void FrameActivitiesSelection_Load(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Cursor cr = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        this.editActivity.Text = string.Empty;
        string activityId = string.Empty;

        if (ParamSet != null && ParamSet.Exists("SelectedId"))
          activityId = ParamSet["SelectedId"].Value as string;

        if (string.IsNullOrEmpty(activityId) == false)
          activitiesList.SelectById(activityId);
      }
      finally
      {

        // The previous cursor is restored even if preselection throws.
        Cursor.Current = cr;
      }
    }

    private void textBox_TextChanged(object sender, System.EventArgs e)
    {
      // Each edit applies the whole current filter text again.
      activitiesList.ApplyFilter(editActivity.Text);
    }

    /// <summary>
    /// Обработчик выбора одного из значений списка
    /// </summary>
    private void activitiesList_Selected(object sender, System.EventArgs e)
    {
      this.OnWantClose(DialogResult.OK);
    }

    /// <summary>
    /// Обработчик отпускания клавиши в текстовом поле
    /// </summary>
    private void textBox_KeyUp(object sender, KeyEventArgs e)
    {
      activitiesList.ControlKeys(e);
    }
    #endregion



    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private ActivitiesList activitiesList;
    private System.Windows.Forms.TextBox editActivity;
    private System.Windows.Forms.Panel panel1;

    #endregion

    #region Disposing

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Disposing

    #region Component Designer generated code

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    private void InitializeComponent()
    {
      this.editActivity = new System.Windows.Forms.TextBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.activitiesList = new Mileren.Edr.Client.Controls.ActivitiesList();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // editActivity
      // 
      this.editActivity.Dock = System.Windows.Forms.DockStyle.Top;
      this.editActivity.Location = new System.Drawing.Point(0, 0);
      this.editActivity.Name = "editActivity";
      this.editActivity.Size = new System.Drawing.Size(700, 21);
      this.editActivity.TabIndex = 1;
      this.editActivity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
      this.editActivity.TextChanged += new System.EventHandler(this.textBox_TextChanged);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.editActivity);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(700, 25);
      this.panel1.TabIndex = 2;
      // 
      // activitiesList
      // 
      this.activitiesList.ActualityDate = null;
      this.activitiesList.AllowEdit = true;
      this.activitiesList.ConstraintTag = null;
      this.activitiesList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.activitiesList.Location = new System.Drawing.Point(0, 25);
      this.activitiesList.Name = "activitiesList";
      this.activitiesList.SelectedItem = null;
      this.activitiesList.Size = new System.Drawing.Size(700, 375);
      this.activitiesList.TabIndex = 0;
      this.activitiesList.Selected += new System.EventHandler(this.activitiesList_Selected);
      // 
      // FrameActivitiesSelection
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.activitiesList);
      this.Controls.Add(this.panel1);
      this.Name = "FrameActivitiesSelection";
      this.Size = new System.Drawing.Size(700, 400);
      this.Load += new System.EventHandler(this.FrameActivitiesSelection_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
