/*
 * Same single-tab, read-only legal subject card as the address variant, differing only in its
 * sizes, each ten pixels shorter (323 instead of 333).
 */
namespace Mileren.Edr.Client.Frames
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Mileren.MELREZA.Common;

    public class FrameAnnualConfFailure : FrameCardBaseLSubject
    {
        private IContainer components;

        public FrameAnnualConfFailure()
        {
            this.InitializeComponent();
            FormUtils.ReorderTabs(this.tabControl, 
                new TabPage[] { this.tabPageLegalSubject });
        }

        public override void ApplyToControls()
        {
            base.ApplyToControls();
            // Runs after base.ApplyToControls so the base pass cannot overwrite this lock.
            frameBlankLegalSubjectBase.AllowEdit = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabPageLegalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageLegalSubject
            // 
            this.tabPageLegalSubject.Size = new Size(481, 297);
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
            this.frameBlankLegalSubjectBase.AllowEditName = false;
            this.frameBlankLegalSubjectBase.AllowEditOwnType = false;
            this.frameBlankLegalSubjectBase.Size = new Size(475, 291);
            // 
            // tabControl
            // 
            this.tabControl.Size = new Size(489, 323);
            // 
            // FrameAnnualConfFailure
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "FrameAnnualConfFailure";
            this.Size = new Size(489, 323);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
