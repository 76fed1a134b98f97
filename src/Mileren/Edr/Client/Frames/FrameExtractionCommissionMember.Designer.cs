namespace Mileren.Edr.Client.Frames
{
    partial class FrameExtractionCommissionMember
    {
        private System.ComponentModel.IContainer components = null;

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
            this.frameBlankExtractionCommissionMember1 = new FrameBlankExtractionCommissionMember();
            this.SuspendLayout();
            // 
            // frameBlankExtractionCommissionMember1
            // 
            this.frameBlankExtractionCommissionMember1.AllowEditAddress = false;
            this.frameBlankExtractionCommissionMember1.AllowEditCitizenship = false;
            this.frameBlankExtractionCommissionMember1.AllowEditPassport = true;
            this.frameBlankExtractionCommissionMember1.AllowEditPIB = true;
            this.frameBlankExtractionCommissionMember1.BackColor = System.Drawing.Color.AliceBlue;
            this.frameBlankExtractionCommissionMember1.BackgroundFrame = System.Drawing.Color.AliceBlue;
            this.frameBlankExtractionCommissionMember1.BorderColorFrame = System.Drawing.Color.SteelBlue;
            this.frameBlankExtractionCommissionMember1.CaptionATU = "Місце проживання";
            this.frameBlankExtractionCommissionMember1.CaptionFrame = "Член комісії з виділу";
            this.frameBlankExtractionCommissionMember1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankExtractionCommissionMember1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankExtractionCommissionMember1.IsAvailable = true;
            this.frameBlankExtractionCommissionMember1.IsReligion = false;
            this.frameBlankExtractionCommissionMember1.Location = new System.Drawing.Point(0, 0);
            this.frameBlankExtractionCommissionMember1.Name = "frameBlankExtractionCommissionMember1";
            this.frameBlankExtractionCommissionMember1.ShowAddress = false;
            this.frameBlankExtractionCommissionMember1.ShowCitizenship = false;
            this.frameBlankExtractionCommissionMember1.Size = new System.Drawing.Size(401, 166);
            this.frameBlankExtractionCommissionMember1.SubjRole = Mileren.Edr.Client.SubjectRole.ExtractionCommissionMember;
            this.frameBlankExtractionCommissionMember1.TabIndex = 0;
            this.frameBlankExtractionCommissionMember1.Tag = "SUBJECT_DATA";
            // 
            // FrameExtractionCommissionMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.frameBlankExtractionCommissionMember1);
            this.Name = "FrameExtractionCommissionMember";
            this.Size = new System.Drawing.Size(401, 166);
            this.ResumeLayout(false);

        }

        private FrameBlankExtractionCommissionMember frameBlankExtractionCommissionMember1;
    }
}
