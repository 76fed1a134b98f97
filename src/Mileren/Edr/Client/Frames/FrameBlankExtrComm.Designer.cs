namespace Mileren.Edr.Client.Frames {
    partial class FrameBlankExtrComm {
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
            this.listExtrComm1 = new Mileren.Edr.Client.Controls.ListExtrComm();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.Caption = "Комісія з виділу";
            this.shapeRectCaption.Size = new System.Drawing.Size(471, 224);
            // 
            // listExtrComm1
            // 
            this.listExtrComm1.AllowedActions = ((Mileren.Edr.Client.AllowedActions)((Mileren.Edr.Client.AllowedActions.None | Mileren.Edr.Client.AllowedActions.Edit)));
            this.listExtrComm1.AllowEdit = true;
            this.listExtrComm1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listExtrComm1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listExtrComm1.ChangeFilter = ((Mileren.Edr.Client.ChangeTypes)(((Mileren.Edr.Client.ChangeTypes.Insert | Mileren.Edr.Client.ChangeTypes.Delete) 
            | Mileren.Edr.Client.ChangeTypes.Change)));
            this.listExtrComm1.ConstraintTag = null;
            this.listExtrComm1.DetailDialogCaption = null;
            this.listExtrComm1.DetailDialogDescription = null;
            this.listExtrComm1.DetailDialogHeader = null;
            this.listExtrComm1.Location = new System.Drawing.Point(12, 38);
            this.listExtrComm1.Name = "listExtrComm1";
            this.listExtrComm1.ShowButtons = true;
            this.listExtrComm1.Size = new System.Drawing.Size(448, 170);
            this.listExtrComm1.TabIndex = 1000000;
            this.listExtrComm1.Tag = "MEMBERS";
            // 
            // FrameBlankExtrComm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listExtrComm1);
            this.Name = "FrameBlankExtrComm";
            this.Size = new System.Drawing.Size(471, 224);
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.listExtrComm1, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private Mileren.Edr.Client.Controls.ListExtrComm listExtrComm1;
    }
}
