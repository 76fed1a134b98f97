namespace Mileren.Edr.Client.Frames {

    partial class FrameBlankDocuments {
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
            this.frameDocuments = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Linen;
            this.shapeRectCaption.Background = System.Drawing.Color.Linen;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.DarkRed;
            this.shapeRectCaption.Caption = "Перелік відомостей, що підтверджуєтся щорічно";
            this.shapeRectCaption.Size = new System.Drawing.Size(454, 235);
            // 
            // frameDocuments
            // 
            this.frameDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.frameDocuments.BackColor = System.Drawing.Color.White;
            this.frameDocuments.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameDocuments.HorizontalScrollbar = true;
            this.frameDocuments.Location = new System.Drawing.Point(12, 45);
            this.frameDocuments.Name = "frameDocuments";
            this.frameDocuments.Size = new System.Drawing.Size(431, 180);
            this.frameDocuments.TabIndex = 1000000;
            // 
            // FrameBlankDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundFrame = System.Drawing.Color.Linen;
            this.BorderColorFrame = System.Drawing.Color.DarkRed;
            this.CaptionFrame = "Перелік відомостей, що підтверджуєтся щорічно";
            this.Controls.Add(this.frameDocuments);
            this.Name = "FrameBlankDocuments";
            this.Size = new System.Drawing.Size(454, 235);
            this.Tag = "DOCUMENTS";
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.frameDocuments, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox frameDocuments;
    }
}
