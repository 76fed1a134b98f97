namespace Mileren.Edr.Client.Frames
{
    partial class FrameBlankContactInfo
    {
		/// <summary> 
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void 	Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором компонентов

		/// <summary> 
		/// Обязательный метод для поддержки конструктора - не изменяйте 
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void 	InitializeComponent()
		{
			this.editOtherInfo = new Mileren.MELREZA.Common.EditLabel();
			this.editWebPage = new Mileren.MELREZA.Common.EditLabel();
			this.editEMail = new Mileren.MELREZA.Common.EditLabel();
			this.editPhone1 = new Mileren.MELREZA.Common.EditLabel();
			this.editFax = new Mileren.MELREZA.Common.EditLabel();
			this.editPhone2 = new Mileren.MELREZA.Common.EditLabel();
			this.SuspendLayout();
			// 
			// shapeRectCaption
			// 
			this.shapeRectCaption.BackColor = System.Drawing.Color.LightYellow;
			this.shapeRectCaption.Background = System.Drawing.Color.LightYellow;
			this.shapeRectCaption.BorderColor = System.Drawing.Color.DarkGoldenrod;
			this.shapeRectCaption.Caption = "Інформація про зв\'язок";
			this.shapeRectCaption.Size = new System.Drawing.Size(415,274);
			// 
			// editOtherInfo
			// 
			this.editOtherInfo.AllowContent = "";
			this.editOtherInfo.AllowEdit = true;
			this.editOtherInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
							| System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.editOtherInfo.BackColor = System.Drawing.Color.LightYellow;
			this.editOtherInfo.Caption = "Інші відомості";
			this.editOtherInfo.ConstraintTag = null;
			this.editOtherInfo.EditColor = System.Drawing.SystemColors.Window;
			this.editOtherInfo.Font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,204);
			this.editOtherInfo.IsPassword = false;
			this.editOtherInfo.LabelWidth = 65;
			this.editOtherInfo.Location = new System.Drawing.Point(26,182);
			this.editOtherInfo.MaxLength = null;
			this.editOtherInfo.MinLength = null;
			this.editOtherInfo.MultiLine = true;
			this.editOtherInfo.Name = "editOtherInfo";
			this.editOtherInfo.ReadOnly = false;
			this.editOtherInfo.Size = new System.Drawing.Size(375,80);
			this.editOtherInfo.TabIndex = 5;
			this.editOtherInfo.Tag = "additional";
			this.editOtherInfo.Value = "";
			// 
			// editWebPage
			// 
			this.editWebPage.AllowContent = "";
			this.editWebPage.AllowEdit = true;
			this.editWebPage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.editWebPage.BackColor = System.Drawing.Color.LightYellow;
			this.editWebPage.Caption = "Веб сторінка";
			this.editWebPage.ConstraintTag = null;
			this.editWebPage.EditColor = System.Drawing.SystemColors.Window;
			this.editWebPage.Font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,204);
			this.editWebPage.IsPassword = false;
			this.editWebPage.LabelWidth = 160;
			this.editWebPage.Location = new System.Drawing.Point(3,155);
			this.editWebPage.MaxLength = null;
			this.editWebPage.MinLength = null;
			this.editWebPage.MultiLine = false;
			this.editWebPage.Name = "editWebPage";
			this.editWebPage.ReadOnly = false;
			this.editWebPage.Size = new System.Drawing.Size(398,21);
			this.editWebPage.TabIndex = 4;
			this.editWebPage.Tag = "web_page";
			this.editWebPage.Value = "";
			// 
			// editEMail
			// 
			this.editEMail.AllowContent = "";
			this.editEMail.AllowEdit = true;
			this.editEMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.editEMail.BackColor = System.Drawing.Color.LightYellow;
			this.editEMail.Caption = "Адреса електронної пошти";
			this.editEMail.ConstraintTag = null;
			this.editEMail.EditColor = System.Drawing.SystemColors.Window;
			this.editEMail.Font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,204);
			this.editEMail.IsPassword = false;
			this.editEMail.LabelWidth = 160;
			this.editEMail.Location = new System.Drawing.Point(3,128);
			this.editEMail.MaxLength = null;
			this.editEMail.MinLength = null;
			this.editEMail.MultiLine = false;
			this.editEMail.Name = "editEMail";
			this.editEMail.ReadOnly = false;
			this.editEMail.Size = new System.Drawing.Size(398,21);
			this.editEMail.TabIndex = 3;
			this.editEMail.Tag = "e_mail";
			this.editEMail.Value = "";
			// 
			// editPhone1
			// 
			this.editPhone1.AllowContent = "";
			this.editPhone1.AllowEdit = true;
			this.editPhone1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.editPhone1.BackColor = System.Drawing.Color.LightYellow;
			this.editPhone1.Caption = "Телефон 1";
			this.editPhone1.ConstraintTag = null;
			this.editPhone1.EditColor = System.Drawing.SystemColors.Window;
			this.editPhone1.Font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,204);
			this.editPhone1.IsPassword = false;
			this.editPhone1.LabelWidth = 65;
			this.editPhone1.Location = new System.Drawing.Point(26,47);
			this.editPhone1.MaxLength = null;
			this.editPhone1.MinLength = null;
			this.editPhone1.MultiLine = false;
			this.editPhone1.Name = "editPhone1";
			this.editPhone1.ReadOnly = false;
			this.editPhone1.Size = new System.Drawing.Size(375,21);
			this.editPhone1.TabIndex = 0;
			this.editPhone1.Tag = "phone_num1";
			this.editPhone1.Value = "";
			// 
			// editFax
			// 
			this.editFax.AllowContent = "";
			this.editFax.AllowEdit = true;
			this.editFax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.editFax.BackColor = System.Drawing.Color.LightYellow;
			this.editFax.Caption = "Факс";
			this.editFax.ConstraintTag = null;
			this.editFax.EditColor = System.Drawing.SystemColors.Window;
			this.editFax.Font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,204);
			this.editFax.IsPassword = false;
			this.editFax.LabelWidth = 65;
			this.editFax.Location = new System.Drawing.Point(26,101);
			this.editFax.MaxLength = null;
			this.editFax.MinLength = null;
			this.editFax.MultiLine = false;
			this.editFax.Name = "editFax";
			this.editFax.ReadOnly = false;
			this.editFax.Size = new System.Drawing.Size(375,21);
			this.editFax.TabIndex = 2;
			this.editFax.Tag = "fax_num";
			this.editFax.Value = "";
			// 
			// editPhone2
			// 
			this.editPhone2.AllowContent = "";
			this.editPhone2.AllowEdit = true;
			this.editPhone2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.editPhone2.BackColor = System.Drawing.Color.LightYellow;
			this.editPhone2.Caption = "Телефон 2";
			this.editPhone2.ConstraintTag = null;
			this.editPhone2.EditColor = System.Drawing.SystemColors.Window;
			this.editPhone2.Font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,204);
			this.editPhone2.IsPassword = false;
			this.editPhone2.LabelWidth = 65;
			this.editPhone2.Location = new System.Drawing.Point(26,74);
			this.editPhone2.MaxLength = null;
			this.editPhone2.MinLength = null;
			this.editPhone2.MultiLine = false;
			this.editPhone2.Name = "editPhone2";
			this.editPhone2.ReadOnly = false;
			this.editPhone2.Size = new System.Drawing.Size(375,21);
			this.editPhone2.TabIndex = 1;
			this.editPhone2.Tag = "phone_num2";
			this.editPhone2.Value = "";
			// 
			// FrameBlankContactInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightYellow;
			this.BackgroundFrame = System.Drawing.Color.LightYellow;
			this.BorderColorFrame = System.Drawing.Color.DarkGoldenrod;
			this.CaptionFrame = "Інформація про зв\'язок";
			this.Controls.Add(this.editOtherInfo);
			this.Controls.Add(this.editWebPage);
			this.Controls.Add(this.editEMail);
			this.Controls.Add(this.editPhone1);
			this.Controls.Add(this.editFax);
			this.Controls.Add(this.editPhone2);
			this.hlpProvFrames.SetHelpKeyword(this, "1074");
			this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
			this.Name = "FrameBlankContactInfo";
			this.hlpProvFrames.SetShowHelp(this, true);
			this.Size = new System.Drawing.Size(415,274);
			this.Controls.SetChildIndex(this.shapeRectCaption,0);
			this.Controls.SetChildIndex(this.editPhone2,0);
			this.Controls.SetChildIndex(this.editFax,0);
			this.Controls.SetChildIndex(this.editPhone1,0);
			this.Controls.SetChildIndex(this.editEMail,0);
			this.Controls.SetChildIndex(this.editWebPage,0);
			this.Controls.SetChildIndex(this.editOtherInfo,0);
			this.ResumeLayout(false);
		}

		#endregion

        private Mileren.MELREZA.Common.EditLabel editPhone2;
        private Mileren.MELREZA.Common.EditLabel editFax;
        private Mileren.MELREZA.Common.EditLabel editPhone1;
        private Mileren.MELREZA.Common.EditLabel editWebPage;
        private Mileren.MELREZA.Common.EditLabel editEMail;
        private Mileren.MELREZA.Common.EditLabel editOtherInfo;
    }
}
