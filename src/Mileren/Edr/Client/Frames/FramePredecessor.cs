/*
 * Hosts a predecessor data blank in a container frame and passes its button-state requests on to
 * the container. At runtime the constructor subscribes to the blank's WantChangeButton event and
 * then registers the blank. When that event carries WantChangeButtonEventArgs, its Result and
 * Enabled values go on through OnWantChangeButton. Closing the dialog with OK writes the edits
 * back through ApplyToParameters before the base readiness check.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;


namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Description for FramePredecessor.
    /// </summary>
    public class FramePredecessor : FrameEdrContainer
    {
        private System.ComponentModel.IContainer components = null;
        private FrameBlankPredecessor frameBlankPredecessor;

        public FramePredecessor()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // In the designer this early return leaves only the laid-out control, with no
            // subscription or registration.
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;

            frameBlankPredecessor.WantChangeButton += new EventHandler(frameBlankPredecessor_WantChangeButton);

            this.AddFrameData(frameBlankPredecessor);
        }

        private void frameBlankPredecessor_WantChangeButton(object sender, EventArgs e)
        {
            // An event raised with plain EventArgs or any other type fails this cast and is
            // dropped rather than forwarded.
            WantChangeButtonEventArgs wcb = e as WantChangeButtonEventArgs;
            if (wcb != null)
                this.OnWantChangeButton(wcb.Result, wcb.Enabled);
        }

        public override bool AreYouReady(DialogResult dr)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                // Edits are applied only on OK; any other result reaches the base check with the
                // parameters unchanged.
                if (dr == DialogResult.OK)
                {
                    this.ApplyToParameters();
                }
            }

            return base.AreYouReady( dr );
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.frameBlankPredecessor = new Mileren.Edr.Client.Frames.FrameBlankPredecessor();
            this.SuspendLayout();
            // 
            // frameBlankPredecessor
            // 
            this.frameBlankPredecessor.AllowEditAddress = true;
            this.frameBlankPredecessor.AllowEditEDRPOU = true;
            this.frameBlankPredecessor.AllowEditFullName = false;
            this.frameBlankPredecessor.AllowEditName = true;
            this.frameBlankPredecessor.AllowEditOlf = true;
            this.frameBlankPredecessor.AllowEditOwnType = false;
            this.frameBlankPredecessor.AllowEditShortName = true;
            this.frameBlankPredecessor.AllowForeignAddress = true;
            this.frameBlankPredecessor.AutoScroll = true;
            this.frameBlankPredecessor.BackColor = System.Drawing.Color.Beige;
            this.frameBlankPredecessor.BackgroundFrame = System.Drawing.Color.Beige;
            this.frameBlankPredecessor.BorderColorFrame = System.Drawing.Color.DarkKhaki;
            this.frameBlankPredecessor.CaptionFrame = "Попередник";
            this.frameBlankPredecessor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankPredecessor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankPredecessor.Location = new System.Drawing.Point(0, 0);
            this.frameBlankPredecessor.Name = "frameBlankPredecessor";
            this.frameBlankPredecessor.Size = new System.Drawing.Size(336, 312);
            this.frameBlankPredecessor.SubjRole = Mileren.Edr.Client.SubjectRole.Predecessor;
            this.frameBlankPredecessor.TabIndex = 0;
            this.frameBlankPredecessor.Tag = "SUBJECT_DATA";
            // 
            // FramePredecessor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.frameBlankPredecessor);
            this.Name = "FramePredecessor";
            this.Size = new System.Drawing.Size(336, 312);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
