/*
 * Adds a third button to the OK/Cancel dialog and keeps it in step with the base. It hides with
 * the others in one-button mode, and the hosted frame's close and enable requests reach it when
 * they carry its DialogResult. Dialog4Buttons builds on this class by overriding the same hooks.
 */
using System;
using System.Windows.Forms;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Forms
{
    /// <summary>
    /// OK/Cancel dialog with a third button right of Cancel: [OK] [Cancel] [Some]. The third
    /// button returns Yes unless changed, and can be made the accept button.
    /// </summary>
    public class Dialog3Buttons : DialogOkCancel
    {
        public Dialog3Buttons()
        {
            InitializeComponent();
        }

        protected override void SetOnlyOneButton(bool value)
        {
            base.SetOnlyOneButton(value);
            // OnlyOneButton is read after the base call, so it already holds the new value.
            btnSome.Visible = !base.OnlyOneButton;
        }

        public void SetSomeText(string text)
        {
            SetButtonText(btnSome, text);
        }

        /// <summary>
        /// Changing the result also changes which frame close and enable requests this button
        /// answers.
        /// </summary>
        public void SetSomeDialogResult(DialogResult result)
        {
            btnSome.DialogResult = result;
        }

        /// <summary>
        /// Enter presses the third button instead of OK.
        /// </summary>
        public void SetSomeButtonDefault()
        {
            this.AcceptButton = btnSome;
        }

        protected override void FrameWantClose(object sender, EventArgs e)
        {
            base.FrameWantClose(sender, e);
            WantCloseEventArgs args = e as WantCloseEventArgs;
            // A None result is excluded, so a request without a result never clicks the button,
            // even when the button's own result is None.
            if (args != null && args.Result != DialogResult.None && args.Result == btnSome.DialogResult)
                btnSome.PerformClick();
        }

        protected override void FrameWantChangeButton(object sender, EventArgs e)
        {
            base.FrameWantChangeButton(sender, e);
            WantChangeButtonEventArgs args = e as WantChangeButtonEventArgs;
            // Unlike closing, None is not excluded here, so an enable request for None reaches the
            // button if its result is None.
            if (args != null && args.Result == btnSome.DialogResult)
                btnSome.Enabled = args.Enabled;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The spacer and the button are added to the base dialog's pnlBottom, both docked to the
        /// right.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSpaceSome = new System.Windows.Forms.Panel();
            this.btnSome = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlSpaceSome);
            this.pnlBottom.Controls.Add(this.btnSome);
            // 
            // pnlSpaceSome
            // 
            this.pnlSpaceSome.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSpaceSome.Location = new System.Drawing.Point(304, 16);
            this.pnlSpaceSome.Name = "pnlSpaceSome";
            this.pnlSpaceSome.Size = new System.Drawing.Size(8, 23);
            this.pnlSpaceSome.TabIndex = 3;
            // 
            // btnSome
            // 
            this.btnSome.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnSome.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSome.Location = new System.Drawing.Point(395, 16);
            this.btnSome.Name = "btnSome";
            this.btnSome.Size = new System.Drawing.Size(75, 23);
            this.btnSome.TabIndex = 4;
            this.btnSome.Text = "&Так";
            this.btnSome.UseVisualStyleBackColor = true;
            // 
            // Dialog3Buttons
            // 
            this.Name = "Dialog3Buttons";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Designer part variables

        public System.Windows.Forms.Button btnSome;
        private System.Windows.Forms.Panel pnlSpaceSome;

        #endregion
    }
}
