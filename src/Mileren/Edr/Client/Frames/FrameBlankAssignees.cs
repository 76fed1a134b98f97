/*
 * Shows the successor companies in a ListAssignees control whose Tag "MEMBERS" names the record
 * collection it is bound to. On load, the frame's role is stamped on the incoming record. The
 * FrameListSubjectsData handlers then fill the list from that collection and merge the list back
 * into it on save. The list's documents can also be read or replaced directly, and its edit
 * permission follows the frame's after every change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Panel for the list of successor companies, bound to the "MEMBERS" collection.
    /// </summary>
    public class FrameBlankAssignees : FrameListSubjectsData
    {
        private Mileren.Edr.Client.Controls.ListAssignees listAssignees;
        private System.ComponentModel.IContainer components;

        public FrameBlankAssignees()
        {
            InitializeComponent();
            // These texts are set after InitializeComponent, which assigns null to all three, so
            // moving them earlier would leave the detail dialog without its header and captions.
            listAssignees.DetailDialogHeader = "Правонаступник";
            listAssignees.DetailDialogCaption = "Правонаступник";
            listAssignees.DetailDialogDescription = "Правонаступник юридичної особи";
            this.SubjRole = SubjectRole.Assignee;
        }
        public override void LoadFromDataClass(IDataClass subj_data)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                // The role is stamped on the record before the base load, so the role-scoped merge
                // in FrameListSubjectsData can identify this list's entries.
                subj_data["Sbj_role"] = (double)(int)this.SubjRole;
            }
            base.LoadFromDataClass(subj_data);
        }

        /// <summary>
        /// Returns the list's own collection; when the record holds nothing under MEMBERS, the base
        /// save puts this same object into the record.
        /// </summary>
        public Mileren.MELREZA.Common.IDataClassCollection GetDocuments()
        {
            return listAssignees.GetDocuments();
        }

        /// <summary>
        /// Replaces the list's content directly, bypassing the record and the role stamp added in
        /// LoadFromDataClass.
        /// </summary>
        public void SetDocuments(Mileren.MELREZA.Common.IDataClassCollection coll)
        {
            listAssignees.SetDocuments(coll);
        }

        protected override void OnAllowEditChanged(EventArgs e)
        {
            base.OnAllowEditChanged(e);
            // The base change runs first, and then the list copies the frame's final AllowEdit
            // value so its buttons follow the frame.
            listAssignees.AllowEdit = ((FrameData)this).AllowEdit;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listAssignees = new Mileren.Edr.Client.Controls.ListAssignees();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Azure;
            this.shapeRectCaption.Background = System.Drawing.Color.Azure;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.SlateGray;
            this.shapeRectCaption.Caption = "Особи-правонаступники ";
            this.shapeRectCaption.Size = new System.Drawing.Size(456, 299);
            // 
            // listAssignees
            // 
            this.listAssignees.AllowedActions = ((Mileren.Edr.Client.AllowedActions)((Mileren.Edr.Client.AllowedActions.Add | Mileren.Edr.Client.AllowedActions.Edit | Mileren.Edr.Client.AllowedActions.Remove)));
            this.listAssignees.AllowEdit = true;
            this.listAssignees.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listAssignees.BackColor = System.Drawing.Color.Transparent;
            this.listAssignees.ChangeFilter = Mileren.Edr.Client.ChangeTypes.NoChange;
            this.listAssignees.ConstraintTag = null;
            this.listAssignees.DetailDialogCaption = null;
            this.listAssignees.DetailDialogDescription = null;
            this.listAssignees.DetailDialogHeader = null;
            this.listAssignees.Location = new System.Drawing.Point(12, 45);
            this.listAssignees.Name = "listAssignees";
            this.listAssignees.ShowButtons = true;
            this.listAssignees.Size = new System.Drawing.Size(432, 251);
            this.listAssignees.TabIndex = 34;
            this.listAssignees.Tag = "MEMBERS";
            // 
            // FrameBlankAssignees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Azure;
            this.BackgroundFrame = System.Drawing.Color.Azure;
            this.BorderColorFrame = System.Drawing.Color.SlateGray;
            this.CaptionFrame = "Особи-правонаступники ";
            this.Controls.Add(this.listAssignees);
            this.Name = "FrameBlankAssignees";
            this.Size = new System.Drawing.Size(456, 299);
            this.SubjRole = Mileren.Edr.Client.SubjectRole.Assignee;
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.listAssignees, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
