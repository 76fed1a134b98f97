/*
 * Extends the three-button dialog with a fourth button using the same pattern: one-button mode
 * hides it, and frame close and enable requests whose result matches its DialogResult click or
 * enable it. Each override calls the base first, so a request matching both buttons' results acts
 * on the third button and then on the fourth.
 */
using System;
using System.Windows.Forms;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Forms
{
    /// <summary>
    /// Three-button dialog with a fourth button at the right: [OK] [Cancel] [Some] [Some2]. The
    /// fourth button returns No.
    /// </summary>
    public class Dialog4Buttons : Dialog3Buttons
    {
        public Dialog4Buttons()
        {
            InitializeComponent();
        }

        protected override void SetOnlyOneButton(bool value)
        {
            base.SetOnlyOneButton(value);
            // The base has already updated OnlyOneButton and the third button before this line
            // runs.
            btnSome2.Visible = !base.OnlyOneButton;
        }

        public void SetSome2Text(string text)
        {
            SetButtonText(btnSome2, text);
        }

        protected override void FrameWantClose(object sender, EventArgs e)
        {
            base.FrameWantClose(sender, e);
            WantCloseEventArgs args = e as WantCloseEventArgs;
            // No is the fourth button's result unless the public field is changed, so a frame
            // asking to close with No clicks it.
            if (args != null && args.Result != DialogResult.None && args.Result == btnSome2.DialogResult)
                btnSome2.PerformClick();
        }

        protected override void FrameWantChangeButton(object sender, EventArgs e)
        {
            base.FrameWantChangeButton(sender, e);
            WantChangeButtonEventArgs args = e as WantChangeButtonEventArgs;
            // The Enabled value from the request is applied as given, so a later request with the
            // same result can enable the button again.
            if (args != null && args.Result == btnSome2.DialogResult)
                btnSome2.Enabled = args.Enabled;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlSpaceSome2 = new System.Windows.Forms.Panel();
            this.btnSome2 = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlSpaceSome2);
            this.pnlBottom.Controls.Add(this.btnSome2);
            // 
            // pnlSpaceSome2
            // 
            this.pnlSpaceSome2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSpaceSome2.Location = new System.Drawing.Point(387, 16);
            this.pnlSpaceSome2.Name = "pnlSpaceSome2";
            this.pnlSpaceSome2.Size = new System.Drawing.Size(8, 23);
            this.pnlSpaceSome2.TabIndex = 5;
            // 
            // btnSome2
            // 
            this.btnSome2.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnSome2.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSome2.Location = new System.Drawing.Point(395, 16);
            this.btnSome2.Name = "btnSome2";
            this.btnSome2.Size = new System.Drawing.Size(75, 23);
            this.btnSome2.TabIndex = 6;
            this.btnSome2.Text = "&Ні";
            this.btnSome2.UseVisualStyleBackColor = true;
            // 
            // Dialog4Buttons
            // 
            this.Name = "Dialog4Buttons";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Designer part variables

        public System.Windows.Forms.Button btnSome2;
        private System.Windows.Forms.Panel pnlSpaceSome2;

        #endregion
    }
}
