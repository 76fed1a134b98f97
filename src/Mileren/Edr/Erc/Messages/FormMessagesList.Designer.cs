namespace Mileren.Edr.Erc.Messages
{
    partial class FormMessagesList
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridMessages = new Mileren.Edr.Client.Controls.DataGridViewEx();
            this.clmnIsRead = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmnTextTopic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceMessages = new System.Windows.Forms.BindingSource(this.components);
            this.rtxtMessageText = new System.Windows.Forms.RichTextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Location = new System.Drawing.Point(8, 529);
            this.pnlBottom.Size = new System.Drawing.Size(746, 47);
            this.pnlBottom.Controls.SetChildIndex(this.btnClose, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer1);
            this.pnlMain.Location = new System.Drawing.Point(8, 58);
            this.pnlMain.Size = new System.Drawing.Size(746, 471);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gridMessages);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.rtxtMessageText);
            this.splitContainer1.Size = new System.Drawing.Size(746, 471);
            this.splitContainer1.SplitterDistance = 194;
            this.splitContainer1.TabIndex = 0;
            // 
            // gridMessages
            // 
            this.gridMessages.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.gridMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnIsRead,
            this.clmnTextTopic});
            this.gridMessages.DataSource = this.bindingSourceMessages;
            this.gridMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMessages.Location = new System.Drawing.Point(0, 0);
            this.gridMessages.Name = "gridMessages";
            this.gridMessages.RowHeadersVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightCyan;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.gridMessages.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridMessages.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMessages.Size = new System.Drawing.Size(746, 194);
            this.gridMessages.TabIndex = 0;
            // 
            // clmnIsRead
            // 
            this.clmnIsRead.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnIsRead.DataPropertyName = "IsRead";
            this.clmnIsRead.HeaderText = "Прочитано";
            this.clmnIsRead.Name = "clmnIsRead";
            this.clmnIsRead.Width = 68;
            // 
            // clmnTextTopic
            // 
            this.clmnTextTopic.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmnTextTopic.DataPropertyName = "TextTopic";
            this.clmnTextTopic.HeaderText = "Повідомлення";
            this.clmnTextTopic.Name = "clmnTextTopic";
            this.clmnTextTopic.ReadOnly = true;
            // 
            // rtxtMessageText
            // 
            this.rtxtMessageText.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtxtMessageText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtMessageText.Location = new System.Drawing.Point(0, 0);
            this.rtxtMessageText.Name = "rtxtMessageText";
            this.rtxtMessageText.ReadOnly = true;
            this.rtxtMessageText.Size = new System.Drawing.Size(746, 273);
            this.rtxtMessageText.TabIndex = 0;
            this.rtxtMessageText.Text = "";
            this.rtxtMessageText.WordWrap = false;
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(674, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Закрити";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormMessagesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Caption = "";
            this.ClientSize = new System.Drawing.Size(762, 576);
            this.Description = "";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormMessagesList";
            this.Text = "Повідомлення";
            this.VisibleLeftPanel = false;
            this.Load += new System.EventHandler(this.FormMessagesList_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMessages)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Mileren.Edr.Client.Controls.DataGridViewEx gridMessages;
        private System.Windows.Forms.RichTextBox rtxtMessageText;
        private System.Windows.Forms.BindingSource bindingSourceMessages;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmnIsRead;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnTextTopic;
        private System.Windows.Forms.Button btnClose;
    }
}
