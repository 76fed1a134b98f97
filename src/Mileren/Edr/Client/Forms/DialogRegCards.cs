/*
 * A four-button dialog that adds a left-docked "Перевірити" check button to the bottom panel and
 * keeps it in step with the frame's events. The button is hidden in one-button mode. It is clicked
 * when the frame asks to close with the button's DialogResult, and enabled or disabled when a
 * change request carries that same result. The result starts as Ignore and can be replaced with
 * SetCheckDialogResult.
 */
namespace Mileren.Edr.Client.Forms
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data.SqlClient;

    using Mileren.MELREZA.Common;

    public class DialogRegCards : Dialog4Buttons
    {
        public DialogRegCards(string aHeader, string aCaption, string aDescription) : this(aCaption, aDescription)
        {
            this.Text = aHeader;
        }
        public DialogRegCards(string aCaption, string aDescription)
        {
            InitializeComponent();
            this.Description = aDescription;
            this.Caption = aCaption;
        }
        public DialogRegCards() : this("captionString", "descriptionString")
        {
        }

        protected override void SetOnlyOneButton(bool value)
        {
            base.SetOnlyOneButton(value);
            btnCheck.Visible = !base.OnlyOneButton;
        }
        public void SetCheckDialogResult(DialogResult res)
        {
            // Changing the result also changes which close and change-button requests this button
            // answers.
            btnCheck.DialogResult = res;
        }

        protected override void FrameWantClose(object sender, EventArgs e)
        {
            base.FrameWantClose(sender, e);
            if ((e as WantCloseEventArgs).Result == btnCheck.DialogResult) btnCheck.PerformClick();
        }
        protected override void FrameWantChangeButton(object sender, EventArgs e)
        {
            base.FrameWantChangeButton(sender, e);
            if (e != null)
            {
                WantChangeButtonEventArgs args = e as WantChangeButtonEventArgs;
                // Only requests whose Result matches the check button's DialogResult toggle its
                // Enabled state; requests for other buttons are left to the base class.
                if (btnCheck.DialogResult == args.Result)
                    btnCheck.Enabled = args.Enabled;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;

        /// <summary>
        /// Layout: panel2 and panel5 are 8-pixel spacers, panel2 to the left of the check button
        /// and panel5 docked right, and the check button starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCheck = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(221, 16);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(138, 16);
            this.btnOK.Text = "&Прийняти";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCheck);
            this.pnlBottom.Controls.Add(this.panel2);
            this.pnlBottom.Controls.Add(this.panel5);
            this.pnlBottom.Location = new System.Drawing.Point(56, 321);
            this.pnlBottom.Size = new System.Drawing.Size(470, 47);
            this.pnlBottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.panel5, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlBottom.Controls.SetChildIndex(this.panel2, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnCheck, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(470, 263);
            // 
            // btnCheck
            // 
            this.btnCheck.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCheck.Location = new System.Drawing.Point(8, 16);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(85, 23);
            this.btnCheck.TabIndex = 13;
            this.btnCheck.Text = "Перевірити";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(8, 23);
            this.panel2.TabIndex = 14;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(213, 16);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(8, 23);
            this.panel5.TabIndex = 0;
            // 
            // DialogRegCards
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 368);
            this.MinimumSize = new System.Drawing.Size(540, 40);
            this.Name = "DialogRegCards";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
