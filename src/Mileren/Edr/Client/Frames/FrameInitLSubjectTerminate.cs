/*
 * A Windows Forms panel built on the legal-subject card base that adds a separation-commission
 * head frame and a commission-members frame, each on its own tab, and registers both for data
 * handling. On every apply, the base fills the controls, then the legal-entity block is locked and
 * both commission tabs are removed.
 */
namespace Mileren.Edr.Client.Frames {
    /// <summary>
    /// Фрейм заявника для виконання дій осіб засновників при припиненні до ВА
    /// </summary>
    public class FrameInitLSubjectTerminate : FrameCardBaseLSubject {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPageExtrCommHead;
        private System.Windows.Forms.TabPage tabPageExtrComm;
        private FrameBlankExtrComm frameBlankExtrComm1;
        private FrameBlankExtrCommHead frameBlankExtrCommHead1;
        /// <summary>
        /// Фрейм заявника для виконання дій осіб засновників при припиненні до ВА
        /// </summary>
        public FrameInitLSubjectTerminate() {
            InitializeComponent();
            // Registering both commission frames makes them take part in loading and saving even
            // though their tabs are later removed.
            AddFrameData(this.frameBlankExtrComm1);
            // These fields are only assigned by InitializeComponent, so it must run before this
            // registration.
            AddFrameData(this.frameBlankExtrCommHead1);
        }
        /// <summary>
        /// Метод завантаження інформації на фрейм
        /// </summary>
        public override void ApplyToControls() {
            base.ApplyToControls();
            // Called after the base apply, so each load ends with the legal-entity block read-only
            // and both commission tabs hidden.
            ManageControls();
        }

        /// <summary>
        /// Метод налаштування відображення контролів
        /// </summary>
        protected void ManageControls() {
            // The applicant's own legal-entity data is shown read-only on this panel.
            frameBlankLegalSubjectBase.AllowEdit = false;

            // The separation-commission tabs are removed on every apply, after the base has filled
            // the controls; removing an absent page leaves the collection unchanged.
            tabControl.TabPages.Remove(tabPageExtrComm);
            tabControl.TabPages.Remove(tabPageExtrCommHead);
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
            this.tabPageExtrCommHead = new System.Windows.Forms.TabPage();
            this.frameBlankExtrCommHead1 = new FrameBlankExtrCommHead();
            this.tabPageExtrComm = new System.Windows.Forms.TabPage();
            this.frameBlankExtrComm1 = new FrameBlankExtrComm();
            this.tabPageLegalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageExtrCommHead.SuspendLayout();
            this.tabPageExtrComm.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageExtrCommHead);
            this.tabControl.Controls.Add(this.tabPageExtrComm);
            this.tabControl.Size = new System.Drawing.Size(565, 340);
            this.tabControl.Controls.SetChildIndex(this.tabPageExtrComm, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageExtrCommHead, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
            // 
            // tabPageExtrCommHead
            // 
            this.tabPageExtrCommHead.Controls.Add(this.frameBlankExtrCommHead1);
            this.tabPageExtrCommHead.Location = new System.Drawing.Point(4, 22);
            this.tabPageExtrCommHead.Name = "tabPageExtrCommHead";
            this.tabPageExtrCommHead.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExtrCommHead.Size = new System.Drawing.Size(481, 314);
            this.tabPageExtrCommHead.TabIndex = 2;
            this.tabPageExtrCommHead.Text = "Голова комісії з виділу";
            this.tabPageExtrCommHead.UseVisualStyleBackColor = true;
            // 
            // frameBlankExtrCommHead1
            // 
            this.frameBlankExtrCommHead1.AllowEditAddress = true;
            this.frameBlankExtrCommHead1.AllowEditCitizenship = false;
            this.frameBlankExtrCommHead1.AllowEditPassport = true;
            this.frameBlankExtrCommHead1.AllowEditPIB = true;
            this.frameBlankExtrCommHead1.BackColor = System.Drawing.Color.AliceBlue;
            this.frameBlankExtrCommHead1.BackgroundFrame = System.Drawing.Color.AliceBlue;
            this.frameBlankExtrCommHead1.BorderColorFrame = System.Drawing.Color.SteelBlue;
            this.frameBlankExtrCommHead1.CaptionATU = "Місце проживання";
            this.frameBlankExtrCommHead1.CaptionFrame = "Голова комісії з виділу";
            this.frameBlankExtrCommHead1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankExtrCommHead1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankExtrCommHead1.IsAvailable = true;
            this.frameBlankExtrCommHead1.IsReligion = false;
            this.frameBlankExtrCommHead1.Location = new System.Drawing.Point(3, 3);
            this.frameBlankExtrCommHead1.Name = "frameBlankExtrCommHead1";
            this.frameBlankExtrCommHead1.ShowAddress = true;
            this.frameBlankExtrCommHead1.ShowCitizenship = false;
            this.frameBlankExtrCommHead1.Size = new System.Drawing.Size(475, 308);
            ((FrameSubjectData)this.frameBlankExtrCommHead1).SubjRole = SubjectRole.ExtractionCommissionHead;
            this.frameBlankExtrCommHead1.TabIndex = 0;
            this.frameBlankExtrCommHead1.Tag = "SUBJECT11";
            // 
            // tabPageExtrComm
            // 
            this.tabPageExtrComm.Controls.Add(this.frameBlankExtrComm1);
            this.tabPageExtrComm.Location = new System.Drawing.Point(4, 22);
            this.tabPageExtrComm.Name = "tabPageExtrComm";
            this.tabPageExtrComm.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExtrComm.Size = new System.Drawing.Size(481, 314);
            this.tabPageExtrComm.TabIndex = 3;
            this.tabPageExtrComm.Text = "Комісія з виділу";
            this.tabPageExtrComm.UseVisualStyleBackColor = true;
            // 
            // frameBlankExtrComm1
            // 
            this.frameBlankExtrComm1.AllowedActions = AllowedActions.Add | AllowedActions.Edit | AllowedActions.Remove;
            this.frameBlankExtrComm1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.frameBlankExtrComm1.BackgroundFrame = System.Drawing.SystemColors.ButtonFace;
            this.frameBlankExtrComm1.BorderColorFrame = System.Drawing.SystemColors.ControlText;
            this.frameBlankExtrComm1.CaptionFrame = "Комісія з виділу";
            this.frameBlankExtrComm1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankExtrComm1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankExtrComm1.Location = new System.Drawing.Point(3, 3);
            this.frameBlankExtrComm1.Name = "frameBlankExtrComm1";
            this.frameBlankExtrComm1.Size = new System.Drawing.Size(475, 308);
            this.frameBlankExtrComm1.SubjRole = SubjectRole.None;
            this.frameBlankExtrComm1.TabIndex = 0;
            this.frameBlankExtrComm1.Tag = "MEMBERS";
            // 
            // FrameInitLSubjectTerminate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameInitLSubjectTerminate";
            this.Size = new System.Drawing.Size(565, 340);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageExtrCommHead.ResumeLayout(false);
            this.tabPageExtrComm.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
