/*
 * Builds the annual-confirmation card on top of the legal-entity card by adding a contact-info tab
 * and a documents tab, registering their frames as data frames and ordering the three tabs. Base
 * constructors run first, so tabControl, tabPageLegalSubject and the entity block already exist
 * when this class's InitializeComponent adjusts them. When data is applied, FrameCardBase may lock
 * every registered frame for VIEW_ONLY, and this class then sets its own edit flags.
 */
namespace Mileren.Edr.Client.Frames
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Mileren.MELREZA.Common;

    /// <summary>
    /// Annual confirmation card: read-only entity data, editable contact info and document list.
    /// </summary>
    public class FrameAnnualConfirmation : FrameCardBaseLSubject
    {
        #region Datamembers

        private IContainer components;
        protected TabPage tabPageLSubjectContactInfo;
        protected TabPage tabPageDocuments;
        protected FrameBlankContactInfo frameBlankContactInfo;
        protected FrameBlankDocuments frameBlankDocuments;

        #endregion

        public FrameAnnualConfirmation()
        {
            this.InitializeComponent();

            // In the designer the child frames are not registered and tabs keep their design
            // order.
            if(DesignerDetector.IsComponentInDesignMode(this)) return;

            this.AddFrameData(this.frameBlankContactInfo);
            this.AddFrameData(this.frameBlankDocuments);

            // Tab order: entity, contact info, documents.
            FormUtils.ReorderTabs(this.tabControl, 
                new TabPage[] { this.tabPageLegalSubject, this.tabPageLSubjectContactInfo,
                                  this.tabPageDocuments});
        }

        public override void ApplyToControls()
        {
            base.ApplyToControls();
            // Entity block is locked after the base apply; contact info and documents are editable
            // even when VIEW_ONLY is set.
            this.frameBlankLegalSubjectBase.AllowEdit = false;


            // These assignments must stay after base.ApplyToControls, or the VIEW_ONLY loop in
            // FrameCardBase would set them back to false.
            this.frameBlankContactInfo.AllowEdit = true;
            this.frameBlankDocuments.AllowEdit = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three SetChildIndex calls to index 0 run from the last page to the first, which
        /// leaves the pages in the order entity, contact info, documents.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageLSubjectContactInfo = new TabPage();
            this.frameBlankContactInfo = new FrameBlankContactInfo();
            this.frameBlankDocuments = new FrameBlankDocuments();
            this.tabPageDocuments = new TabPage();
            this.tabPageLegalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageLSubjectContactInfo.SuspendLayout();
            this.tabPageDocuments.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageLegalSubject
            // 
            this.tabPageLegalSubject.Size = new Size(481, 310);
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.AllowEditFullName = false;
            this.frameBlankLegalSubjectBase.AllowEditOwnType = false;
            this.frameBlankLegalSubjectBase.Size = new Size(475, 304);
            this.frameBlankLegalSubjectBase.VisibleIncludeOLF = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageLSubjectContactInfo);
            this.tabControl.Controls.Add(this.tabPageDocuments);
            this.tabControl.Size = new Size(489, 336);
            this.tabControl.Controls.SetChildIndex(this.tabPageDocuments, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageLSubjectContactInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
            // 
            // tabPageLSubjectContactInfo
            // 
            this.tabPageLSubjectContactInfo.Controls.Add(this.frameBlankContactInfo);
            this.tabPageLSubjectContactInfo.Location = new Point(4, 22);
            this.tabPageLSubjectContactInfo.Name = "tabPageLSubjectContactInfo";
            this.tabPageLSubjectContactInfo.Size = new Size(481, 310);
            this.tabPageLSubjectContactInfo.TabIndex = 2;
            this.tabPageLSubjectContactInfo.Text = "Інформація про зв'язок";
            this.tabPageLSubjectContactInfo.UseVisualStyleBackColor = true;
            // 
            // frameBlankContactInfo
            // 
            this.frameBlankContactInfo.BackColor = Color.LightYellow;
            this.frameBlankContactInfo.BackgroundFrame = Color.LightYellow;
            this.frameBlankContactInfo.BorderColorFrame = Color.DarkGoldenrod;
            this.frameBlankContactInfo.CaptionFrame = "Інформація про зв'язок";
            this.frameBlankContactInfo.Dock = DockStyle.Fill;
            this.frameBlankContactInfo.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankContactInfo.Location = new Point(0, 0);
            this.frameBlankContactInfo.Name = "frameBlankContactInfo";
            this.frameBlankContactInfo.Size = new Size(481, 310);
            this.frameBlankContactInfo.SubjRole = SubjectRole.Spd;
            this.frameBlankContactInfo.TabIndex = 0;
            this.frameBlankContactInfo.Tag = "SUBJECT";
            // 
            // frameBlankDocuments
            // 
            this.frameBlankDocuments.BackgroundFrame = Color.Linen;
            this.frameBlankDocuments.BorderColorFrame = Color.DarkRed;
            this.frameBlankDocuments.CaptionFrame = "Перелік відомостей, що підтверджуєтся щорічно";
            this.frameBlankDocuments.Dictionary = "DOC_TYPE";
            this.frameBlankDocuments.Dock = DockStyle.Fill;
            this.frameBlankDocuments.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankDocuments.Location = new Point(0, 0);
            this.frameBlankDocuments.Name = "frameBlankDocuments";
            this.frameBlankDocuments.Size = new Size(481, 310);
            this.frameBlankDocuments.SubjRole = SubjectRole.None;
            this.frameBlankDocuments.TabIndex = 0;
            this.frameBlankDocuments.Tag = "SUBJECT";
            // 
            // tabPageDocuments
            // 
            this.tabPageDocuments.Controls.Add(this.frameBlankDocuments);
            this.tabPageDocuments.Location = new Point(4, 22);
            this.tabPageDocuments.Name = "tabPageDocuments";
            this.tabPageDocuments.Size = new Size(481, 310);
            this.tabPageDocuments.TabIndex = 3;
            this.tabPageDocuments.Text = "Перелік відомостей";
            this.tabPageDocuments.UseVisualStyleBackColor = true;
            // 
            // FrameAnnualConfirmation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "FrameAnnualConfirmation";
            this.Size = new Size(489, 336);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageLSubjectContactInfo.ResumeLayout(false);
            this.tabPageDocuments.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
