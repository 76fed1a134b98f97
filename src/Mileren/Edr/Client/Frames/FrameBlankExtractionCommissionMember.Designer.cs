namespace Mileren.Edr.Client.Frames
{
    partial class FrameBlankExtractionCommissionMember
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
                if( disposing && (components != null) )
            {
                components.Dispose();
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
            this.SuspendLayout();
            // 
            // editSubjATU
            // 
            this.editSubjATU.Location = new System.Drawing.Point(138, 229);
            this.editSubjATU.Size = new System.Drawing.Size(0, 0);
            this.editSubjATU.Visible = false;
            // 
            // cbCitizenship
            // 
            this.cbCitizenship.Location = new System.Drawing.Point(150, 181);
            this.cbCitizenship.Size = new System.Drawing.Size(0, 21);
            this.cbCitizenship.Visible = false;
            // 
            // editName
            // 
            this.editName.Size = new System.Drawing.Size(377, 21);
            // 
            // editSurname
            // 
            this.editSurname.Size = new System.Drawing.Size(377, 21);
            // 
            // checkBoxRelig
            // 
            this.checkBoxRelig.AutoSize = false;
            this.checkBoxRelig.Size = new System.Drawing.Size(317, 17);
            // 
            // chkInclude
            // 
            this.chkInclude.Location = new System.Drawing.Point(311, 12);
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.Caption = "Член комісії з виділу";
            this.shapeRectCaption.Size = new System.Drawing.Size(402, 165);
            // 
            // FrameBlankExtractionCommissionMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameBlankExtractionCommissionMember";
            this.Size = new System.Drawing.Size(402, 165);
            this.SubjRole = Mileren.Edr.Client.SubjectRole.ExtractionCommissionMember;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
