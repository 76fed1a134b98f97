/*
 * Specialises EditDictionary for activity kinds: whatever Kind is set to, the picker is a
 * FrameActivitiesSelection. After OK, the choice comes from the "SELECTED_ACTIVITIES" entry that
 * frame writes into its ParamSet, and the text shows "code name".
 */
using System;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
  /// <summary>
  /// Представляет элемент выбора одного или нескольких объектов из справочника видов деятельности.
  /// </summary>
  public class EditDictionaryA : EditDictionary
  {
    private System.ComponentModel.IContainer components;

    #region Public Methods
    public EditDictionaryA()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Searches all activity kinds with Find(idx), keys the first match by idx itself and shows its
    /// code and name; unlike the base version it ignores Kind and raises no StateChanged.
    /// </summary>
    public override void AddItemById(string idx)
    {
      SelectedItems.Clear();
      IDataClassCollection dcl = DataAdapter.LoadActivityKinds(null);
      dcl = dcl.Find(idx);
      if (dcl.Count > 0)
      {
        SelectedItems.Add(idx, dcl[0].ToString());
        textBox.Text = dcl[0]["code"].ToString() + " " + dcl[0]["name"].ToString();
      }
      else
        textBox.Text = string.Empty;
    }
    #endregion Public Methods

    #region Private Methods

    protected override void CreateFrame(EventArgs e)
    {
      // Ignores e and Kind; every opening gets a new activities frame with AllowAllSelected turned
      // on.
      mFrame = new FrameActivitiesSelection();
      (mFrame as FrameActivitiesSelection).AllowAllSelected = true;
    }

    protected override void ShowForm()
    {
      // Nothing changes unless the frame's AreYouReady stored the chosen activity under this key
      // on OK; the key stored is the Id as a string.
      if (mForm.AttachFrame.ParamSet.Exists("SELECTED_ACTIVITIES"))
      {
        this.textBox.Text = "";
        SelectedItems.Clear();
        IDataClass dcl = mForm.AttachFrame.ParamSet["SELECTED_ACTIVITIES"].Value as IDataClass;
        textBox.Text = dcl["code"].ToString() + " " + dcl["name"].ToString();
        SelectedItems.Add(dcl["Id"].ToString(), textBox.Text);
      }
    }
    #endregion Private Methods

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // label
      // 
      this.label.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
      // 
      // EditDictionaryA
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Name = "EditDictionaryA";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion Component Designer generated code

    #region Disposing

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Disposing
  }
}
