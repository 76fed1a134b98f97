/*
 * A fixed tool-window dialog for editing an ErrorMessengerParams: the SMTP host, the service
 * address and the list of admin addresses. Setting the ErrorMessengerParams property copies the
 * given object into an internal instance. Load shows that instance's values, and OK writes the
 * fields back, replacing the whole address list, before closing. Cancel closes without writing,
 * and callers read the result from the same property. Neither button sets a DialogResult, so a
 * modal ShowDialog returns Cancel either way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataObjectLibrary.Editors
{
	public class ErrorMessengerParamsEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnlButtons;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblSmtpHost;
		private System.Windows.Forms.TextBox tbxSmtpHost;
		private System.Windows.Forms.Label lblXchgEMail;
		private System.Windows.Forms.TextBox tbxXchgEMail;
		private System.Windows.Forms.Label lblAdminsEMails;
		private System.Windows.Forms.Label lblNewEMail;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.ListBox lbxEMails;
		private System.Windows.Forms.TextBox tbxNewEMail;
		private ErrorMessengerParams errorParams;

		public ErrorMessengerParamsEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Created here so the property setter can copy into it before the form loads.
			errorParams = new ErrorMessengerParams();

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ErrorMessengerParamsEditor));
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblSmtpHost = new System.Windows.Forms.Label();
			this.tbxSmtpHost = new System.Windows.Forms.TextBox();
			this.lblXchgEMail = new System.Windows.Forms.Label();
			this.tbxXchgEMail = new System.Windows.Forms.TextBox();
			this.lblAdminsEMails = new System.Windows.Forms.Label();
			this.lbxEMails = new System.Windows.Forms.ListBox();
			this.lblNewEMail = new System.Windows.Forms.Label();
			this.tbxNewEMail = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlButtons.Controls.Add(this.btnOk);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.DockPadding.All = 6;
			this.pnlButtons.Location = new System.Drawing.Point(0, 224);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(354, 40);
			this.pnlButtons.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(269, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOk.Location = new System.Drawing.Point(194, 6);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblSmtpHost
			// 
			this.lblSmtpHost.Location = new System.Drawing.Point(8, 8);
			this.lblSmtpHost.Name = "lblSmtpHost";
			this.lblSmtpHost.Size = new System.Drawing.Size(72, 16);
			this.lblSmtpHost.TabIndex = 1;
			this.lblSmtpHost.Text = "SMTP-Хост:";
			// 
			// tbxSmtpHost
			// 
			this.tbxSmtpHost.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbxSmtpHost.Location = new System.Drawing.Point(8, 24);
			this.tbxSmtpHost.Name = "tbxSmtpHost";
			this.tbxSmtpHost.Size = new System.Drawing.Size(168, 20);
			this.tbxSmtpHost.TabIndex = 2;
			this.tbxSmtpHost.Text = "";
			// 
			// lblXchgEMail
			// 
			this.lblXchgEMail.Location = new System.Drawing.Point(8, 48);
			this.lblXchgEMail.Name = "lblXchgEMail";
			this.lblXchgEMail.Size = new System.Drawing.Size(104, 16);
			this.lblXchgEMail.TabIndex = 3;
			this.lblXchgEMail.Text = "E-Mail службы:";
			// 
			// tbxXchgEMail
			// 
			this.tbxXchgEMail.Location = new System.Drawing.Point(8, 64);
			this.tbxXchgEMail.Name = "tbxXchgEMail";
			this.tbxXchgEMail.Size = new System.Drawing.Size(168, 20);
			this.tbxXchgEMail.TabIndex = 4;
			this.tbxXchgEMail.Text = "";
			// 
			// lblAdminsEMails
			// 
			this.lblAdminsEMails.Location = new System.Drawing.Point(184, 8);
			this.lblAdminsEMails.Name = "lblAdminsEMails";
			this.lblAdminsEMails.Size = new System.Drawing.Size(112, 16);
			this.lblAdminsEMails.TabIndex = 5;
			this.lblAdminsEMails.Text = "E-Mail админов:";
			// 
			// lbxEMails
			// 
			this.lbxEMails.Location = new System.Drawing.Point(184, 24);
			this.lbxEMails.Name = "lbxEMails";
			this.lbxEMails.Size = new System.Drawing.Size(160, 186);
			this.lbxEMails.TabIndex = 6;
			// 
			// lblNewEMail
			// 
			this.lblNewEMail.Location = new System.Drawing.Point(8, 128);
			this.lblNewEMail.Name = "lblNewEMail";
			this.lblNewEMail.Size = new System.Drawing.Size(100, 16);
			this.lblNewEMail.TabIndex = 7;
			this.lblNewEMail.Text = "Новый E-Mail:";
			// 
			// tbxNewEMail
			// 
			this.tbxNewEMail.Location = new System.Drawing.Point(8, 144);
			this.tbxNewEMail.Name = "tbxNewEMail";
			this.tbxNewEMail.Size = new System.Drawing.Size(168, 20);
			this.tbxNewEMail.TabIndex = 8;
			this.tbxNewEMail.Text = "";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(104, 168);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 9;
			this.btnAdd.Text = "Добавить";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(104, 192);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.TabIndex = 10;
			this.btnRemove.Text = "Удалить";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// ErrorMessengerParamsEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(354, 264);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.tbxNewEMail);
			this.Controls.Add(this.lblNewEMail);
			this.Controls.Add(this.lbxEMails);
			this.Controls.Add(this.lblAdminsEMails);
			this.Controls.Add(this.tbxXchgEMail);
			this.Controls.Add(this.lblXchgEMail);
			this.Controls.Add(this.tbxSmtpHost);
			this.Controls.Add(this.lblSmtpHost);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ErrorMessengerParamsEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Параметри сповіщення про помилку";
			this.Load += new System.EventHandler(this.ErrorMessengerParamsEditor_Load);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			errorParams.SmtpServerHost	= tbxSmtpHost.Text;
			errorParams.XCHGEMail		= tbxXchgEMail.Text;
			errorParams.ClearMailList();
			foreach(string s in lbxEMails.Items)
			{
				errorParams.AddMail(s);
			}
			this.Close();
		}

		public ErrorMessengerParams ErrorMessengerParams
		{
			get 
			{
				return errorParams; 
			}
			set 
			{
				// Copies into the internal instance instead of keeping the caller's object, so OK
				// never alters the object that was passed in.
				errorParams.Assign(value);
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Rejects text with no @ or with @ in first place. For example, "a@b" gives index 1
			// and passes, while "@b" gives 0 and fails. Duplicates are not checked.
			if(tbxNewEMail.Text.IndexOf("@") < 1)
			{
				MessageBox.Show("Вы не можете добавить некорректное мыло", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			lbxEMails.Items.Add(tbxNewEMail.Text);
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Removes the entry whose text equals the list's current text, which is the selected
			// item. If no entry matches, nothing happens.
			lbxEMails.Items.Remove(lbxEMails.Text);
		}

		private void ErrorMessengerParamsEditor_Load(object sender, System.EventArgs e)
		{
			tbxSmtpHost.Text = errorParams.SmtpServerHost;
			tbxXchgEMail.Text= errorParams.XCHGEMail;
			lbxEMails.Items.Clear();
			foreach(string s in errorParams.AdminEMails)
			{
				lbxEMails.Items.Add(s);
			}		
		}
	}
}
