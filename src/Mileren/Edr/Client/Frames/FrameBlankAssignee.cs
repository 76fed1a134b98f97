/*
 * Shows a legal-entity subject frame whose role is fixed to SubjectRole.Assignee and whose full
 * name, dictSubjOlf and subject name editors are read-only. The frame writes that role into
 * subject data on two paths: data loaded directly through LoadFromDataClass, and a subject picked
 * through a find. Setting AllowEdit goes to the base's CoreSetAllowEdit, while SetAllowEdit also
 * keeps btnFindOld's Enabled state in step with editSubjCode.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    public class FrameBlankAssignee : FrameBlankLegalSubject
    {
        private System.Windows.Forms.Button btnFindOld;
        private System.Windows.Forms.ContextMenuStrip MenuSubjectsOld;
        private System.ComponentModel.IContainer components;

        public FrameBlankAssignee()
        {
            InitializeComponent();          // обязательный вызов
            this.editFullName.AllowEdit = false;
            this.dictSubjOlf.AllowEdit = false;
            this.editSubjName.AllowEdit = false;
        }

        public void PressButtonFind()
        {
            btnFindOld.PerformClick();
        }

        /// <summary>
        /// True only when InternalData exists and holds a non-null "name" entry, so a data object
        /// without a name still counts as unset.
        /// </summary>
        public bool isSetSubject()
        {
            return InternalData != null && InternalData["name"] != null;
        }

        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            // Goes to CoreSetAllowEdit rather than base.AllowEdit, so assigning this property
            // skips the btnFindOld syncing that SetAllowEdit performs.
            set
            {
                base.CoreSetAllowEdit(value);
            }
        }

        protected override void OnSubjectSelectedByFind(IDataClass selectedSubject)
        {
            // The role is written before the base runs, so whatever the base does with the subject
            // already carries the Assignee role.
            selectedSubject["Sbj_role"] = SubjectRole.Assignee;
            base.OnSubjectSelectedByFind(selectedSubject);
        }

        public override void LoadFromDataClass(IDataClass subj_data)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                // Outside design mode this overwrites any role the caller supplied, storing it as
                // a number: an enum value of 2 becomes 2.0.
                subj_data["Sbj_role"] = (double)(int)this.SubjRole;
            }
            base.LoadFromDataClass(subj_data);
        }

        protected void SetAllowEdit(bool value)
        {
            // Set first so that btnFindOld copies editSubjCode's Enabled state as it is after the
            // change.
            base.AllowEdit = value;
            btnFindOld.Enabled = this.editSubjCode.Enabled;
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
            this.components = new System.ComponentModel.Container();
            this.btnFindOld = new System.Windows.Forms.Button();
            this.MenuSubjectsOld = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.Caption = "Юридична особа-правонаступник";
            this.shapeRectCaption.Size = new System.Drawing.Size(394, 195);
            // 
            // btnFindOld
            // 
            this.btnFindOld.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnFindOld.Location = new System.Drawing.Point(366, 3);
            this.btnFindOld.Name = "btnFindOld";
            this.btnFindOld.Size = new System.Drawing.Size(24, 23);
            this.btnFindOld.TabIndex = 4;
            this.btnFindOld.Text = "?";
            this.btnFindOld.UseVisualStyleBackColor = true;
            this.btnFindOld.Visible = false;
            // 
            // MenuSubjectsOld
            // 
            this.MenuSubjectsOld.Name = "MenuSubjects";
            this.MenuSubjectsOld.Size = new System.Drawing.Size(61, 4);
            // 
            // FrameBlankAssignee
            // 
            this.AllowEditAddress = false;
            this.AllowEditFullName = false;
            this.AllowEditOwnType = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CaptionFrame = "Юридична особа-правонаступник";
            this.Controls.Add(this.btnFindOld);
            this.Name = "FrameBlankAssignee";
            this.Size = new System.Drawing.Size(394, 195);
            this.SubjRole = SubjectRole.Assignee;
            this.Tag = "SUBJECT_DATA";
            this.VisibleAddress = false;
            this.VisibleButtonFind = true;
            this.VisibleShortName = false;
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.btnFindOld, 0);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
