/*
 * Wraps a single commission-member sub-frame in an edit container and registers it so that the
 * container loads and stores its data.
 */
using System;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    public partial class FrameExtractionCommissionMember : FrameEdrContainer
    {
        public FrameExtractionCommissionMember()
        {
            InitializeComponent();
            AddFrameData(this.frameBlankExtractionCommissionMember1);
            this.frameBlankExtractionCommissionMember1.IsAvailable = true;
        }



        /// <summary>
        /// When the dialog closes with OK at run time, control values are written back to
        /// parameters before the base check runs.
        /// </summary>
        public override bool AreYouReady(System.Windows.Forms.DialogResult dr)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
                if (dr == System.Windows.Forms.DialogResult.OK)
                    this.ApplyToParameters();

            return base.AreYouReady(dr);
        }

        /// <summary>
        /// Loads data only at run time, not in the designer.
        /// </summary>
        private void FrameLiquidator_Load(object sender, EventArgs e)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
                this.LoadData();

        }
    }
}
