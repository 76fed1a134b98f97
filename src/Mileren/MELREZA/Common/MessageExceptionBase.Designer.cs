using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
  partial class MessageExceptionBase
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageExceptionBase));
      this.llSendMail = new System.Windows.Forms.LinkLabel();
      this.llShowMessage = new System.Windows.Forms.LinkLabel();
      this.tbMessageBody = new System.Windows.Forms.TextBox();
      this.lblMessageTitle = new System.Windows.Forms.Label();
      this.lblMessageBody = new System.Windows.Forms.Label();
      this.btnClose = new System.Windows.Forms.Button();
      this.hlContextHelp = new Mileren.Edr.Client.Controls.HelpLabel();
      this.pnlContent.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlContent
      // 
      this.pnlContent.Controls.Add(this.hlContextHelp);
      this.pnlContent.Controls.Add(this.btnClose);
      this.pnlContent.Controls.Add(this.lblMessageTitle);
      this.pnlContent.Controls.Add(this.lblMessageBody);
      this.pnlContent.Controls.Add(this.tbMessageBody);
      this.pnlContent.Controls.Add(this.llSendMail);
      this.pnlContent.Controls.Add(this.llShowMessage);
      this.pnlContent.Size = new System.Drawing.Size(420, 263);
      this.pnlContent.Controls.SetChildIndex(this.llShowMessage, 0);
      this.pnlContent.Controls.SetChildIndex(this.llSendMail, 0);
      this.pnlContent.Controls.SetChildIndex(this.tbMessageBody, 0);
      this.pnlContent.Controls.SetChildIndex(this.lblMessageBody, 0);
      this.pnlContent.Controls.SetChildIndex(this.lblMessageTitle, 0);
      this.pnlContent.Controls.SetChildIndex(this.btnClose, 0);
      this.pnlContent.Controls.SetChildIndex(this.hlContextHelp, 0);
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.Images.SetKeyName(0, "Mail.png");
      this.imageList.Images.SetKeyName(1, "Card.png");
      // 
      // hlContextHelp
      // 
      this.hlContextHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.hlContextHelp.BackColor = System.Drawing.SystemColors.Window;
      this.hlContextHelp.HelpFile = "edrClient.chm";
      this.hlContextHelp.HelpTopic = "1103";
      this.hlContextHelp.Image = ((System.Drawing.Image)(resources.GetObject("hlContextHelp.Image")));
      this.hlContextHelp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
      this.hlContextHelp.Location = new System.Drawing.Point(16, 190);
      this.hlContextHelp.Name = "hlContextHelp";
      this.hlContextHelp.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
      this.hlContextHelp.Size = new System.Drawing.Size(208, 18);
      this.hlContextHelp.TabIndex = 4;
      this.hlContextHelp.TabStop = true;
      this.hlContextHelp.Text = "Пояснення щодо повідомлення";
      this.hlContextHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.hlContextHelp.Visible = false;
      // 
      // llSendMail
      // 
      this.llSendMail.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
      this.llSendMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.llSendMail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.llSendMail.ImageIndex = 0;
      this.llSendMail.ImageList = this.imageList;
      this.llSendMail.LinkColor = System.Drawing.SystemColors.HotTrack;
      this.llSendMail.Location = new System.Drawing.Point(16, 226);
      this.llSendMail.Margin = new System.Windows.Forms.Padding(0);
      this.llSendMail.Name = "llSendMail";
      this.llSendMail.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
      this.llSendMail.Size = new System.Drawing.Size(208, 18);
      this.llSendMail.TabIndex = 9;
      this.llSendMail.TabStop = true;
      this.llSendMail.Text = "Надіслати листа адміністратору";
      this.llSendMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.llSendMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSendMail_LinkClicked);
      // 
      // llShowMessage
      // 
      this.llShowMessage.ActiveLinkColor = System.Drawing.SystemColors.HotTrack;
      this.llShowMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.llShowMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.llShowMessage.ImageKey = "Card.png";
      this.llShowMessage.ImageList = this.imageList;
      this.llShowMessage.LinkColor = System.Drawing.SystemColors.HotTrack;
      this.llShowMessage.Location = new System.Drawing.Point(16, 208);
      this.llShowMessage.Name = "llShowMessage";
      this.llShowMessage.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
      this.llShowMessage.Size = new System.Drawing.Size(208, 18);
      this.llShowMessage.TabIndex = 8;
      this.llShowMessage.TabStop = true;
      this.llShowMessage.Text = "Переглянути повідомлення";
      this.llShowMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.llShowMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llShowMessage_LinkClicked);
      // 
      // lblMessageTitle
      // 
      this.lblMessageTitle.AutoSize = true;
      this.lblMessageTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblMessageTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lblMessageTitle.ForeColor = System.Drawing.Color.SteelBlue;
      this.lblMessageTitle.Location = new System.Drawing.Point(16, 12);
      this.lblMessageTitle.Name = "lblMessageTitle";
      this.lblMessageTitle.Size = new System.Drawing.Size(216, 13);
      this.lblMessageTitle.TabIndex = 12;
      this.lblMessageTitle.Text = "Шановний користувач!";
      // 
      // lblMessageBody
      // 
      this.lblMessageBody.AutoSize = true;
      this.lblMessageBody.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblMessageBody.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lblMessageBody.ForeColor = System.Drawing.Color.SteelBlue;
      this.lblMessageBody.Location = new System.Drawing.Point(16, 35);
      this.lblMessageBody.Name = "lblMessageBody";
      this.lblMessageBody.Size = new System.Drawing.Size(282, 13);
      this.lblMessageBody.TabIndex = 11;
      this.lblMessageBody.Text = "В роботі АРМ виникла неочікувана особлива ситуація.";
      // 
      // tbMessageBody
      // 
      this.tbMessageBody.AcceptsReturn = true;
      this.tbMessageBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbMessageBody.BackColor = System.Drawing.SystemColors.Window;
      this.tbMessageBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbMessageBody.ForeColor = System.Drawing.Color.Black;
      this.tbMessageBody.Location = new System.Drawing.Point(19, 92);
      this.tbMessageBody.Multiline = true;
      this.tbMessageBody.Name = "tbMessageBody";
      this.tbMessageBody.ReadOnly = true;
      this.tbMessageBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.tbMessageBody.Size = new System.Drawing.Size(385, 80);
      this.tbMessageBody.TabIndex = 10;
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnClose.Location = new System.Drawing.Point(329, 221);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 13;
      this.btnClose.Text = "Скасувати";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // MessageExceptionBase
      // 
      this.ClientSize = new System.Drawing.Size(422, 287);
      this.Name = "MessageExceptionBase";
      this.pnlContent.ResumeLayout(false);
      this.pnlContent.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private LinkLabel llSendMail;
    private LinkLabel llShowMessage;
          private Mileren.Edr.Client.Controls.HelpLabel hlContextHelp;
          private TextBox tbMessageBody;
          private Label lblMessageTitle;
          private Label lblMessageBody;
          private Button btnClose;
  }
}
