/*
 * Adds the legal-entity tab to the tabbed card. The constructor creates the page and the entity
 * block, registers the block as a data frame, turns off denormalized and foreign address entry,
 * and moves the page to the front. Most of the block's edit flags are cleared in
 * InitializeComponent, and subclasses build on the page and the block after this constructor
 * returns.
 */
namespace Mileren.Edr.Client.Frames
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Mileren.Edr.Client.Controls;
    using Mileren.MELREZA.Common;

	/// <summary>
	/// Base card with the legal-entity tab; the entity block is shown mostly read-only.
	/// </summary>
	public class FrameCardBaseLSubject : FrameCardBase
	{
        #region Datamembers

        private IContainer components;
        protected TabPage tabPageLegalSubject;
		public FrameBlankLegalSubject frameBlankLegalSubjectBase;

		#endregion

        /// <summary>
        /// base() runs FrameCardBase's constructor first, so tabControl exists and OperationType is
        /// 0 before the page is added.
        /// </summary>
        public FrameCardBaseLSubject() : base()
        {
            this.InitializeComponent();
            // In the designer the frame is not registered and tabs are not reordered.
            if (DesignerDetector.IsComponentInDesignMode(this))
            {
                return;
            }

            // Registers the entity block so it takes part in the card's data exchange.
            this.AddFrameData(this.frameBlankLegalSubjectBase);

            // Заборонена редагування адреси і полів адреси
            this.frameBlankLegalSubjectBase.EnableDenormalizedAddres = false;
            this.frameBlankLegalSubjectBase.AllowForeignAddress = false;

            // Puts the legal-entity page first in the tab control.
            FormUtils.ReorderTabs(tabControl, new TabPage[] {tabPageLegalSubject});
        }

        public override void ApplyToControls()
        {
            base.ApplyToControls();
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
        /// Appends the page to the tab control that FrameCardBase created and enlarges the card to
        /// 489 by 340.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageLegalSubject = new TabPage();
            this.frameBlankLegalSubjectBase = new FrameBlankLegalSubject();
            this.tabControl.SuspendLayout();
            this.tabPageLegalSubject.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageLegalSubject);
            this.tabControl.Size = new Size(489, 340);
            // 
            // tabPageLegalSubject
            // 
            this.tabPageLegalSubject.Controls.Add(this.frameBlankLegalSubjectBase);
            this.tabPageLegalSubject.Location = new Point(4, 22);
            this.tabPageLegalSubject.Name = "tabPageLegalSubject";
            this.tabPageLegalSubject.Padding = new Padding(3);
            this.tabPageLegalSubject.Size = new Size(481, 314);
            this.tabPageLegalSubject.TabIndex = 1;
            this.tabPageLegalSubject.Text = "Відомості про юридичну особу";
            this.tabPageLegalSubject.UseVisualStyleBackColor = true;
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.AllowEditAddress = false;
            this.frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
            this.frameBlankLegalSubjectBase.AllowEditFullName = false;
            this.frameBlankLegalSubjectBase.AllowEditName = false;
            this.frameBlankLegalSubjectBase.AllowEditOlf = false;
            this.frameBlankLegalSubjectBase.AllowEditOwnType = false;
            this.frameBlankLegalSubjectBase.AutoScroll = true;
            this.frameBlankLegalSubjectBase.BackColor = Color.AliceBlue;
            this.frameBlankLegalSubjectBase.BackgroundFrame = Color.AliceBlue;
            this.frameBlankLegalSubjectBase.BorderColorFrame = Color.SteelBlue;
            this.frameBlankLegalSubjectBase.CaptionFrame = "Юридична особа";
            this.frameBlankLegalSubjectBase.Dock = DockStyle.Fill;
            this.frameBlankLegalSubjectBase.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankLegalSubjectBase.Location = new Point(3, 3);
            this.frameBlankLegalSubjectBase.Name = "frameBlankLegalSubjectBase";
            this.frameBlankLegalSubjectBase.Size = new Size(475, 308);
            this.frameBlankLegalSubjectBase.SubjRole = SubjectRole.Spd;
            this.frameBlankLegalSubjectBase.TabIndex = 4;
            this.frameBlankLegalSubjectBase.Tag = "SUBJECT";
            this.frameBlankLegalSubjectBase.VisibleShortName = false;
            // 
            // FrameCardBaseLSubject
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "FrameCardBaseLSubject";
            this.Size = new Size(489, 340);
            this.tabControl.ResumeLayout(false);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
