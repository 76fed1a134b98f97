namespace Mileren.Edr.Client.Controls
{
    partial class EditCertificate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ButtonRefresh = new System.Windows.Forms.Button();
            this.ButtonLoad = new System.Windows.Forms.Button();
            this.FilePath = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ButtonRefresh
            // 
            this.ButtonRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonRefresh.Location = new System.Drawing.Point(152, 0);
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonRefresh.Size = new System.Drawing.Size(24, 20);
            this.ButtonRefresh.TabIndex = 3;
            this.ButtonRefresh.UseVisualStyleBackColor = true;
            this.ButtonRefresh.Click += new System.EventHandler(this.ButtonRefresh_Click);
            // 
            // ButtonLoad
            // 
            this.ButtonLoad.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonLoad.Location = new System.Drawing.Point(128, 0);
            this.ButtonLoad.Name = "ButtonLoad";
            this.ButtonLoad.Size = new System.Drawing.Size(24, 20);
            this.ButtonLoad.TabIndex = 2;
            this.ButtonLoad.UseVisualStyleBackColor = true;
            this.ButtonLoad.Click += new System.EventHandler(this.ButtonLoad_Click);
            // 
            // FilePath
            // 
            this.FilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilePath.Location = new System.Drawing.Point(0, 0);
            this.FilePath.Name = "FilePath";
            this.FilePath.ReadOnly = true;
            this.FilePath.Size = new System.Drawing.Size(128, 20);
            this.FilePath.TabIndex = 1;
            this.FilePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilePath_KeyDown);
            this.FilePath.Enter += new System.EventHandler(this.FilePath_Enter);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ShowAlways = true;
            // 
            // EditCertificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FilePath);
            this.Controls.Add(this.ButtonLoad);
            this.Controls.Add(this.ButtonRefresh);
            this.Name = "EditCertificate";
            this.Size = new System.Drawing.Size(176, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox FilePath;
        public System.Windows.Forms.Button ButtonLoad;
        public System.Windows.Forms.Button ButtonRefresh;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
