using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Mileren.MELREZA.Common
{
  partial class MessageExceptionDev
  {
    /// <summary> 
    /// Требуется переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором форм Windows

    /// <summary> 
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageExceptionDev));
      this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tbExceptionMessage = new System.Windows.Forms.TextBox();
      this.lblExceptionType = new System.Windows.Forms.Label();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.tbExceptionStack = new System.Windows.Forms.TextBox();
      this.lblTargetSite = new System.Windows.Forms.Label();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.tbInnerException = new System.Windows.Forms.TextBox();
                  this.tabPage4 = new System.Windows.Forms.TabPage();
                  this.pgExceptionProperties = new System.Windows.Forms.PropertyGrid();
                  this.pnlContent.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
                  this.tabPage4.SuspendLayout();
                  this.SuspendLayout();
            // 
            // pnlContent
            // 
                  this.pnlContent.BackColor = System.Drawing.SystemColors.Control;
            this.pnlContent.Controls.Add(this.tabControl1);
            this.pnlContent.Controls.Add(this.linkLabel1);
                  this.pnlContent.Location = new System.Drawing.Point(1, 21);
                  this.pnlContent.Size = new System.Drawing.Size(490, 304);
            this.pnlContent.Controls.SetChildIndex(this.linkLabel1, 0);
            this.pnlContent.Controls.SetChildIndex(this.tabControl1, 0);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.Images.SetKeyName(0, "Mail.png");
            this.imageList.Images.SetKeyName(1, "Card.png");
            // 
            // linkLabel1
            // 
                  this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
                  this.linkLabel1.Location = new System.Drawing.Point(413, 283);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(61, 13);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Скасувати";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
                  this.tabControl1.Controls.Add(this.tabPage1);
                  this.tabControl1.Controls.Add(this.tabPage2);
                  this.tabControl1.Controls.Add(this.tabPage3);
                  this.tabControl1.Controls.Add(this.tabPage4);
                  this.tabControl1.Location = new System.Drawing.Point(12, 14);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
                  this.tabControl1.Size = new System.Drawing.Size(462, 266);
            this.tabControl1.TabIndex = 4;
            // 
                  // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tbExceptionMessage);
            this.tabPage1.Controls.Add(this.lblExceptionType);
                  this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
                  this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
                  this.tabPage1.Size = new System.Drawing.Size(454, 240);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Причина";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tbExceptionMessage
            // 
                  this.tbExceptionMessage.BackColor = System.Drawing.SystemColors.Window;
            this.tbExceptionMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbExceptionMessage.Location = new System.Drawing.Point(3, 51);
            this.tbExceptionMessage.Multiline = true;
            this.tbExceptionMessage.Name = "tbExceptionMessage";
            this.tbExceptionMessage.ReadOnly = true;
            this.tbExceptionMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                  this.tbExceptionMessage.Size = new System.Drawing.Size(448, 186);
            this.tbExceptionMessage.TabIndex = 0;
            this.tbExceptionMessage.Text = "Exception Message Goes Here";
            // 
            // lblExceptionType
            // 
            this.lblExceptionType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblExceptionType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblExceptionType.ForeColor = System.Drawing.SystemColors.GrayText;
                  this.lblExceptionType.Location = new System.Drawing.Point(3, 3);
            this.lblExceptionType.Name = "lblExceptionType";
                  this.lblExceptionType.Size = new System.Drawing.Size(448, 48);
            this.lblExceptionType.TabIndex = 1;
            this.lblExceptionType.Text = "Exception Type Goes Here";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tbExceptionStack);
            this.tabPage2.Controls.Add(this.lblTargetSite);
                  this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
                  this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
                  this.tabPage2.Size = new System.Drawing.Size(454, 240);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Стек";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tbExceptionStack
            // 
                  this.tbExceptionStack.BackColor = System.Drawing.SystemColors.Window;
            this.tbExceptionStack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbExceptionStack.Location = new System.Drawing.Point(3, 51);
            this.tbExceptionStack.Multiline = true;
            this.tbExceptionStack.Name = "tbExceptionStack";
            this.tbExceptionStack.ReadOnly = true;
            this.tbExceptionStack.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                  this.tbExceptionStack.Size = new System.Drawing.Size(448, 186);
            this.tbExceptionStack.TabIndex = 1;
            this.tbExceptionStack.Text = "Exception Stack Goes Here";
            // 
            // lblTargetSite
            // 
            this.lblTargetSite.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTargetSite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTargetSite.ForeColor = System.Drawing.SystemColors.GrayText;
                  this.lblTargetSite.Location = new System.Drawing.Point(3, 3);
            this.lblTargetSite.Name = "lblTargetSite";
                  this.lblTargetSite.Size = new System.Drawing.Size(448, 48);
            this.lblTargetSite.TabIndex = 2;
            this.lblTargetSite.Text = "TargetSite Property Goes Here";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tbInnerException);
                  this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
                  this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
                  this.tabPage3.Size = new System.Drawing.Size(454, 240);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "InnerException";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tbInnerException
            // 
                  this.tbInnerException.BackColor = System.Drawing.SystemColors.Window;
            this.tbInnerException.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbInnerException.Location = new System.Drawing.Point(3, 3);
            this.tbInnerException.Multiline = true;
            this.tbInnerException.Name = "tbInnerException";
            this.tbInnerException.ReadOnly = true;
            this.tbInnerException.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                  this.tbInnerException.Size = new System.Drawing.Size(448, 234);
            this.tbInnerException.TabIndex = 2;
            this.tbInnerException.Text = "Inner Exception Data Goes Here";
            // 
                  // tabPage4
            // 
                  this.tabPage4.Controls.Add(this.pgExceptionProperties);
                  this.tabPage4.Location = new System.Drawing.Point(4, 22);
                  this.tabPage4.Name = "tabPage4";
                  this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
                  this.tabPage4.Size = new System.Drawing.Size(454, 240);
                  this.tabPage4.TabIndex = 3;
                  this.tabPage4.Text = "Свойства";
                  this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pgExceptionProperties
            // 
                  this.pgExceptionProperties.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.pgExceptionProperties.Location = new System.Drawing.Point(3, 3);
                  this.pgExceptionProperties.Name = "pgExceptionProperties";
                  this.pgExceptionProperties.Size = new System.Drawing.Size(448, 234);
            this.pgExceptionProperties.TabIndex = 0;
            // 
            // MessageExceptionDev
            // 
            this.ClientSize = new System.Drawing.Size(492, 326);
                  this.Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204))); 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MessageExceptionDev";
                  this.Load += new EventHandler(ExceptionMessageForm_Load);
                  this.KeyPress += new KeyPressEventHandler(ExceptionMessageForm_KeyPress);
                  this.pnlContent.ResumeLayout(false);
                  this.pnlContent.PerformLayout();
                  this.tabControl1.ResumeLayout(false);
                  this.tabPage1.ResumeLayout(false);
                  this.tabPage1.PerformLayout();
                  this.tabPage2.ResumeLayout(false);
                  this.tabPage2.PerformLayout();
                  this.tabPage3.ResumeLayout(false);
                  this.tabPage3.PerformLayout();
                  this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    private LinkLabel linkLabel1;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private TabPage tabPage2;
    private TextBox tbExceptionMessage;
    private TextBox tbExceptionStack;
    private Label lblExceptionType;
    private Label lblTargetSite;
          private TabPage tabPage3;
          private TextBox tbInnerException;
          private TabPage tabPage4;
          private PropertyGrid pgExceptionProperties;
  }
}
