/*
 * Applicant card for a legal subject under termination that adds an assignees tab to the base
 * card. The constructor registers the assignees blank as frame data and reorders the tabs, which
 * is skipped in design mode. After the base class loads data into the controls, ManageControls
 * locks the legal subject blank against editing.
 */
namespace Mileren.Edr.Client.Frames {
    using System.Windows.Forms;
    using Mileren.MELREZA.Common;
    /// <summary>
    /// Фрейм заявника для виконання дій осіб засновників при припиненні до ВА
    /// </summary>
    public class FrameInitLSubjectTerminateAS : FrameCardBaseLSubject {
        private System.ComponentModel.IContainer components;
        private TabPage tabPageAssignees;
        private FrameBlankAssignees frameBlankAssignees;

        /// <summary>
        /// Фрейм заявника для виконання дій осіб засновників при припиненні до ВА
        /// </summary>
        public FrameInitLSubjectTerminateAS() {
            InitializeComponent();
            // In the designer the constructor stops after InitializeComponent, so registering the
            // frame data and reordering the tabs happen only at run time.
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;
            AddFrameData( this.frameBlankAssignees);
            FormUtils.ReorderTabs(this.tabControl , this.tabPageLegalSubject, this.tabPageAssignees);
        }

        /// <summary>
        /// Метод завантаження інформації на фрейм
        /// </summary>
        public override void ApplyToControls() {
            base.ApplyToControls();
            // This runs after the base load, so the read-only setting is applied last.
            ManageControls();
        }

        /// <summary>
        /// Метод налаштування відображення контролів
        /// </summary>
        protected void ManageControls() {
            frameBlankLegalSubjectBase.AllowEdit = false;
        }

        /// <summary>
        /// Звільнення ресурсів
        /// </summary>
        /// <param name="disposing">чи звільняти керовані ресурси</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tabPageAssignees = new System.Windows.Forms.TabPage();
            this.frameBlankAssignees = new FrameBlankAssignees();
            this.tabPageLegalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageAssignees.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageLegalSubject
            // 
            this.tabPageLegalSubject.Size = new System.Drawing.Size(525, 399);
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.AllowEditFullName = false;
            this.frameBlankLegalSubjectBase.AllowEditOwnType = false;
            this.frameBlankLegalSubjectBase.Size = new System.Drawing.Size(519, 393);
            this.frameBlankLegalSubjectBase.VisibleShortName = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageAssignees);
            this.tabControl.Size = new System.Drawing.Size(533, 425);
            this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageAssignees, 0);
            // 
            // tabPageAssignees
            // 
            this.tabPageAssignees.Controls.Add(this.frameBlankAssignees);
            this.tabPageAssignees.Location = new System.Drawing.Point(4, 22);
            this.tabPageAssignees.Name = "tabPageAssignees";
            this.tabPageAssignees.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAssignees.Size = new System.Drawing.Size(481, 314);
            this.tabPageAssignees.TabIndex = 3;
            this.tabPageAssignees.Text = "Правонаступники ";
            this.tabPageAssignees.UseVisualStyleBackColor = true;
            // 
            // frameBlankAssignees
            // 
            this.frameBlankAssignees.BackColor = System.Drawing.Color.Azure;
            this.frameBlankAssignees.BackgroundFrame = System.Drawing.Color.Azure;
            this.frameBlankAssignees.BorderColorFrame = System.Drawing.Color.SlateGray;
            this.frameBlankAssignees.CaptionFrame = "Особи-правонаступники ";
            this.frameBlankAssignees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankAssignees.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankAssignees.Location = new System.Drawing.Point(3, 3);
            this.frameBlankAssignees.Name = "frameBlankAssignees";
            this.frameBlankAssignees.Size = new System.Drawing.Size(475, 308);
            this.frameBlankAssignees.SubjRole = SubjectRole.Assignee;
            this.frameBlankAssignees.TabIndex = 0;
            this.frameBlankAssignees.Tag = "MEMBERS";
            // 
            // FrameInitLSubjectTerminateAS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameInitLSubjectTerminateAS";
            this.Size = new System.Drawing.Size(533, 425);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageAssignees.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
