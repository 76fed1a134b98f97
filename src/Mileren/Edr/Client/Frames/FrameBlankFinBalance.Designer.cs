namespace Mileren.Edr.Client.Frames
{
    partial class FrameBlankFinBalance
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FinDate = new Mileren.MELREZA.Common.EditDate();
            this.chbEmpty = new System.Windows.Forms.CheckBox();
            this.tabControl = new Mileren.Edr.Client.TabControlEx();
            this.tabPageActive = new System.Windows.Forms.TabPage();
            this.listOfFinActiveReports = new Mileren.Edr.Client.Controls.ListOfFinReports();
            this.tabPagePassive = new System.Windows.Forms.TabPage();
            this.listOfFinPassiveReports = new Mileren.Edr.Client.Controls.ListOfFinReports();
            this.tabControl.SuspendLayout();
            this.tabPageActive.SuspendLayout();
            this.tabPagePassive.SuspendLayout();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Honeydew;
            this.shapeRectCaption.Background = System.Drawing.Color.Honeydew;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.SeaGreen;
            this.shapeRectCaption.Caption = "Баланс";
            this.shapeRectCaption.Size = new System.Drawing.Size(700, 500);

            // 
            // FinDate
            // 
            this.FinDate.AllowEdit = true;
            this.FinDate.BackColor = System.Drawing.Color.Honeydew;
            this.FinDate.Background = System.Drawing.Color.Honeydew;
            this.FinDate.Caption = "Баланс на ";
            this.FinDate.ConstraintTag = null;
            this.FinDate.Date = null;
            this.FinDate.DefaultDate = new System.DateTime(2007, 6, 5, 15, 6, 27, 661);
            this.FinDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FinDate.LabelWidth = 70;
            this.FinDate.Location = new System.Drawing.Point(75, 40);
            this.FinDate.Name = "FinDate";
            this.FinDate.Size = new System.Drawing.Size(185, 24);
            this.FinDate.TabIndex = 0;
            this.FinDate.Tag = "FIN_DATE";
            this.FinDate.Value = null;
            // 
            // chbEmpty
            // 
            this.chbEmpty.AutoSize = true;
            this.chbEmpty.BackColor = System.Drawing.Color.Honeydew;
            this.chbEmpty.Location = new System.Drawing.Point(14, 45);
            this.chbEmpty.Name = "chbEmpty";
            this.chbEmpty.Size = new System.Drawing.Size(62, 17);
            this.chbEmpty.TabIndex = 1000004;
            this.chbEmpty.Tag = "IS_EMPTY";
            this.chbEmpty.Text = "Пустий";
            this.chbEmpty.UseVisualStyleBackColor = false;
            this.chbEmpty.CheckStateChanged += new System.EventHandler(this.chbEmpty_CheckStateChanged);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.Color.Honeydew;
            this.tabControl.Controls.Add(this.tabPageActive);
            this.tabControl.Controls.Add(this.tabPagePassive);
            this.tabControl.ForeColor = System.Drawing.Color.Honeydew;
            this.tabControl.Location = new System.Drawing.Point(14, 75);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(672, 412);
            this.tabControl.TabIndex = 1;
            this.tabControl.Tag = "";
            this.tabControl.UserStyle = false;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageActive
            // 
            this.tabPageActive.BackColor = System.Drawing.Color.Transparent;
            this.tabPageActive.Controls.Add(this.listOfFinActiveReports);
            this.tabPageActive.Location = new System.Drawing.Point(4, 22);
            this.tabPageActive.Name = "tabPageActive";
            this.tabPageActive.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActive.Size = new System.Drawing.Size(664, 386);
            this.tabPageActive.TabIndex = 0;
            this.tabPageActive.Tag = "ACTIVE";
            this.tabPageActive.Text = "Актив";
            this.tabPageActive.UseVisualStyleBackColor = true;
            // 
            // listOfFinActiveReports
            // 
            this.listOfFinActiveReports.ActualityDate = null;
            this.listOfFinActiveReports.AllowEdit = true;
            this.listOfFinActiveReports.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listOfFinActiveReports.Bank = false;
            this.listOfFinActiveReports.ConstraintTag = null;
            this.listOfFinActiveReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfFinActiveReports.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfFinActiveReports.HeaderOfColCode = "Код рядка";
            this.listOfFinActiveReports.HeaderOfColComment = "Примітки";
            this.listOfFinActiveReports.HeaderOfColName = "Актив";
            this.listOfFinActiveReports.HeaderOfColValue1 = "На початок звітнього періоду";
            this.listOfFinActiveReports.HeaderOfColValue2 = "На кінець звітнього періоду";
            this.listOfFinActiveReports.Location = new System.Drawing.Point(3, 3);
            this.listOfFinActiveReports.Name = "listOfFinActiveReports";
            this.listOfFinActiveReports.ReportType = Mileren.Edr.Client.FinSubReportTypes.Active;
            this.listOfFinActiveReports.Size = new System.Drawing.Size(658, 380);
            this.listOfFinActiveReports.TabIndex = 0;
            this.listOfFinActiveReports.Tag = "FIN_SUBREPORTS";
            // 
            // tabPagePassive
            // 
            this.tabPagePassive.Controls.Add(this.listOfFinPassiveReports);
            this.tabPagePassive.Location = new System.Drawing.Point(4, 22);
            this.tabPagePassive.Name = "tabPagePassive";
            this.tabPagePassive.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePassive.Size = new System.Drawing.Size(664, 386);
            this.tabPagePassive.TabIndex = 1;
            this.tabPagePassive.Tag = "PASSIVE";
            this.tabPagePassive.Text = "Пасив";
            this.tabPagePassive.UseVisualStyleBackColor = true;
            // 
            // listOfFinPassiveReports
            // 
            this.listOfFinPassiveReports.ActualityDate = null;
            this.listOfFinPassiveReports.AllowEdit = true;
            this.listOfFinPassiveReports.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listOfFinPassiveReports.Bank = false;
            this.listOfFinPassiveReports.ConstraintTag = null;
            this.listOfFinPassiveReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listOfFinPassiveReports.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listOfFinPassiveReports.HeaderOfColCode = "Код рядка";
            this.listOfFinPassiveReports.HeaderOfColComment = "Примітки";
            this.listOfFinPassiveReports.HeaderOfColName = "Пасив";
            this.listOfFinPassiveReports.HeaderOfColValue1 = "На початок звітнього періоду";
            this.listOfFinPassiveReports.HeaderOfColValue2 = "На кінець звітнього періоду";
            this.listOfFinPassiveReports.Location = new System.Drawing.Point(3, 3);
            this.listOfFinPassiveReports.Name = "listOfFinPassiveReports";
            this.listOfFinPassiveReports.ReportType = Mileren.Edr.Client.FinSubReportTypes.Passive;
            this.listOfFinPassiveReports.Size = new System.Drawing.Size(658, 380);
            this.listOfFinPassiveReports.TabIndex = 0;
            this.listOfFinPassiveReports.Tag = "FIN_SUBREPORTS";
            // 
            // FrameBlankFinBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.CaptionFrame = "Баланс";
            this.Controls.Add(this.chbEmpty);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.FinDate);
            this.Name = "FrameBlankFinBalance";
            this.Size = new System.Drawing.Size(700, 500);
            this.Tag = "";
            this.VisibleChanged += new System.EventHandler(this.FrameBlankFinBalance_VisibleChanged);
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.FinDate, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.chbEmpty, 0);
            this.tabControl.ResumeLayout(false);
            this.tabPageActive.ResumeLayout(false);
            this.tabPagePassive.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected TabControlEx tabControl;
        private System.Windows.Forms.TabPage tabPageActive;
        private System.Windows.Forms.TabPage tabPagePassive;
        public Mileren.Edr.Client.Controls.ListOfFinReports listOfFinActiveReports;
        public Mileren.Edr.Client.Controls.ListOfFinReports listOfFinPassiveReports;
        private System.Windows.Forms.CheckBox chbEmpty;
        public Mileren.MELREZA.Common.EditDate FinDate;

    }
}
