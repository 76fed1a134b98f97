/*
 * Shows a legal subject card as a single tab whose legal subject blank is kept read-only.
 */
namespace Mileren.Edr.Client.Frames
{
    using System.Drawing;
    using System.Windows.Forms;
    using Mileren.MELREZA.Common;
    using System.ComponentModel;

    public class FrameAnnualConfAddrFailure : FrameCardBaseLSubject
    {
        private IContainer components;

        public FrameAnnualConfAddrFailure()
        {
            this.InitializeComponent();
            FormUtils.ReorderTabs(this.tabControl, 
                new TabPage[] { this.tabPageLegalSubject });
        }

        public override void ApplyToControls()
        {
            base.ApplyToControls();
            // Set after the base call so the base pass cannot turn editing back on; it adds to the
            // AllowEdit flags the designer already turned off.
            this.frameBlankLegalSubjectBase.AllowEdit = false;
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
            this.tabPageLegalSubject.Size = new Size(481, 307);
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
            this.frameBlankLegalSubjectBase.AllowEditName = false;
            this.frameBlankLegalSubjectBase.AllowEditOwnType = false;
            this.frameBlankLegalSubjectBase.Size = new Size(475, 301);
            // 
            // tabControl
            // 
            this.tabControl.Size = new Size(489, 333);
            // 
            // FrameAnnualConfAddrFailure
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "FrameAnnualConfAddrFailure";
            this.Size = new Size(489, 333);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
