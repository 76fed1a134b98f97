namespace Mileren.Edr.Client.Frames {
    partial class FrameBlankExtrCommHead {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // editSubjATU
            // 
            this.editSubjATU.Location = new System.Drawing.Point(10, 155);
            this.editSubjATU.Size = new System.Drawing.Size(375, 82);
            // 
            // cbCitizenship
            // 
            this.cbCitizenship.VisibleCaption = false;
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.Caption = "Голова комісії з виділу";
            // 
            // FrameBlankExtrCommHead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CaptionFrame = "Голова комісії з виділу";
            this.Name = "FrameBlankExtrCommHead";
            this.ShowCitizenship = false;
            this.SubjRole = Mileren.Edr.Client.SubjectRole.ExtractionCommissionHead;
            this.Tag = "SUBJECT11";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
