/*
 * Hosts one liquidator data blank inside a container frame. InitializeComponent creates and lays
 * out the blank. At runtime the constructor registers it with the container, the Load handler
 * calls LoadData, and closing the dialog with OK writes edits back through ApplyToParameters. Each
 * runtime step is skipped in the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Frames
{
    public class FrameLiquidator : FrameEdrContainer
    {
        private System.ComponentModel.IContainer components = null;
        private FrameBlankLiquidator frameBlankLiquidator;

        public FrameLiquidator()
        {
            InitializeComponent();

            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                // Registration must come after InitializeComponent, because that is where the
                // blank is created; before it the field is still null.
                this.AddFrameData(frameBlankLiquidator);
                frameBlankLiquidator.IsAvailable = true;
            }
        }

        #region FrameContainer overrides
        public override bool AreYouReady(DialogResult dr)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                // Only OK commits edits, so any other result leaves the parameters untouched
                // before the base check runs.
                if (dr == DialogResult.OK)
                {
                    this.ApplyToParameters();
                }
            }

            return base.AreYouReady(dr);
        }
        #endregion

        /// <summary>
        /// InitializeComponent wires this to Load, so LoadData runs after the constructor has
        /// already registered the blank.
        /// </summary>
        private void FrameLiquidator_Load(object sender, EventArgs e)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
                LoadData();
        }

        /// <summary>
        /// Обязательная Dispose
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Требуемый метод для поддержки конструктора, не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.frameBlankLiquidator = new Mileren.Edr.Client.Frames.FrameBlankLiquidator();
            this.SuspendLayout();
            // 
            // frameBlankLiquidator
            // 
            this.frameBlankLiquidator.AllowEditAddress = false;
            this.frameBlankLiquidator.AllowEditCitizenship = false;
            this.frameBlankLiquidator.AllowEditPassport = true;
            this.frameBlankLiquidator.AllowEditPIB = true;
            this.frameBlankLiquidator.BackColor = System.Drawing.Color.Gainsboro;
            this.frameBlankLiquidator.BackgroundFrame = System.Drawing.Color.Gainsboro;
            this.frameBlankLiquidator.BorderColorFrame = System.Drawing.Color.DimGray;
            this.frameBlankLiquidator.CaptionATU = "Місцезнаходження";
            this.frameBlankLiquidator.CaptionFrame = "Член ліквідаційной комісії";
            this.frameBlankLiquidator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankLiquidator.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankLiquidator.IsAvailable = true;
            this.frameBlankLiquidator.IsReligion = false;
            this.frameBlankLiquidator.Location = new System.Drawing.Point(0, 0);
            this.frameBlankLiquidator.Name = "frameBlankLiquidator";
            this.frameBlankLiquidator.ShowAddress = false;
            this.frameBlankLiquidator.ShowCitizenship = false;
            this.frameBlankLiquidator.Size = new System.Drawing.Size(422, 159);
            this.frameBlankLiquidator.SubjRole = Mileren.Edr.Client.SubjectRole.Liquidator;
            this.frameBlankLiquidator.TabIndex = 0;
            this.frameBlankLiquidator.Tag = "SUBJECT_DATA";
            // 
            // FrameLiquidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.frameBlankLiquidator);
            this.Name = "FrameLiquidator";
            this.Size = new System.Drawing.Size(422, 159);
            this.Load += new System.EventHandler(this.FrameLiquidator_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
