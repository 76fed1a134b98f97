/*
 * Hosts a single assignee blank that fills the frame, and makes confirmation depend on a subject
 * being chosen. Outside the designer the blank is registered with the container at construction
 * and fills itself through LoadData when it loads. Each time controls are applied, ManageControls
 * resets its edit and visibility flags.
 */
namespace Mileren.Edr.Client.Frames
{
    using System.Drawing;
    using System.Windows.Forms;
    using Mileren.Edr.Client.Controls;
    using Mileren.MELREZA.Common;
    using System;
    using System.ComponentModel;

    public class FrameAssignee : FrameEdrContainer
    {
        private IContainer components;
        private FrameBlankAssignee frameBlankAssignee;

        public FrameAssignee()
        {
            this.InitializeComponent();
            if(DesignerDetector.IsComponentInDesignMode(this)) return;

            this.AddFrameData(this.frameBlankAssignee);
        }

        public override bool AreYouReady(DialogResult dr)
        {
            if(!DesignerDetector.IsComponentInDesignMode(this) && dr == DialogResult.OK)
            {
                // OK without a chosen subject triggers the find button and returns false instead
                // of confirming; with a subject, parameters are written before the base check
                // runs.
                if(!this.frameBlankAssignee.isSetSubject())
                {
                    this.frameBlankAssignee.PressButtonFind();
                    return false;
                }
                else
                    ApplyToParameters();
            }
            return base.AreYouReady(dr);
        }

        /// <summary>
        /// Loads data only at run time, once the blank's Load event fires.
        /// </summary>
        private void frameBlankAssignee_Load(object sender, System.EventArgs e)
        {
            if(!DesignerDetector.IsComponentInDesignMode(this))
                LoadData();
        }

        public override void ApplyToControls()
        {
            base.ApplyToControls();
            this.ManageControls();
        }

        /// <summary>
        /// Overrides the designer's settings, notably turning address editing on where
        /// InitializeComponent left it off, while full-name editing stays off.
        /// </summary>
        protected void ManageControls()
        {
            this.frameBlankAssignee.AllowEdit = true;
            this.frameBlankAssignee.AllowEditAddress = true;
            this.frameBlankAssignee.AllowEditEDRPOU = true;
            this.frameBlankAssignee.AllowEditName = true;
            this.frameBlankAssignee.AllowEditShortName = true;
            this.frameBlankAssignee.AllowEditOlf = true;

            this.frameBlankAssignee.VisibleAddress = true;
            this.frameBlankAssignee.VisibleButtonFind = false;
            this.frameBlankAssignee.VisibleShortName = true;
            this.frameBlankAssignee.AllowEditFullName = false;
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
            this.frameBlankAssignee = new FrameBlankAssignee();
            this.SuspendLayout();
            // 
            // frameBlankAssignee
            // 
            this.frameBlankAssignee.AllowEditAddress = false;
            this.frameBlankAssignee.AllowEditEDRPOU = true;
            this.frameBlankAssignee.AllowEditFullName = false;
            this.frameBlankAssignee.AllowEditName = true;
            this.frameBlankAssignee.AllowEditOlf = true;
            this.frameBlankAssignee.AllowEditOwnType = false;
            this.frameBlankAssignee.AllowEditShortName = true;
            this.frameBlankAssignee.AutoScroll = true;
            this.frameBlankAssignee.BackColor = Color.AliceBlue;
            this.frameBlankAssignee.BackgroundFrame = Color.AliceBlue;
            this.frameBlankAssignee.BorderColorFrame = Color.SteelBlue;
            this.frameBlankAssignee.CaptionFrame = "Юридична особа-правонаступник";
            this.frameBlankAssignee.Dock = DockStyle.Fill;
            this.frameBlankAssignee.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankAssignee.Location = new Point(0, 0);
            this.frameBlankAssignee.Name = "frameBlankAssignee";
            this.frameBlankAssignee.Size = new Size(482, 300);
            this.frameBlankAssignee.SubjRole = SubjectRole.None;
            this.frameBlankAssignee.TabIndex = 0;
            this.frameBlankAssignee.Tag = "SUBJECT_DATA";
            this.frameBlankAssignee.Load += new EventHandler(this.frameBlankAssignee_Load);
            // 
            // FrameAssignee
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.frameBlankAssignee);
            this.Name = "FrameAssignee";
            this.Size = new Size(482, 300);
            this.ResumeLayout(false);
        }
    }
}
