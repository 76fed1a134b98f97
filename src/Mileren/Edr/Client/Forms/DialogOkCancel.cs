using System;
using System.Windows.Forms;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Forms
{
    /// <summary>
    /// Dialog with OK and Cancel buttons, docked right in pnlBottom: [OK] [Cancel]. OK is the
    /// accept button (Enter), Cancel the cancel button (Escape). In single-button mode only Cancel
    /// is shown.
    /// </summary>
    public class DialogOkCancel : DialogBase
    {
        private const int BTN_SHIFT = 20;
        private const int BTN_MIN_WIDTH = 75;

        private bool mOnlyOneButton = false;

        public DialogOkCancel()
        {
            InitializeComponent();
        }

        public DialogOkCancel(string aCaption, string aDescription) : this()
        {
            this.Caption = aCaption;
            this.Description = aDescription;
        }

        public DialogOkCancel(string aHeader, string aCaption, string aDescription) : this(aCaption, aDescription)
        {
            this.Text = aHeader;
        }

        #region Buttons

        /// <summary>
        /// Only Cancel stays visible (a dialog for viewing); derived dialogs hide their extra
        /// buttons too. The mode is applied again when the dialog loads, so buttons that derived
        /// designers create after this constructor follow it as well.
        /// </summary>
        public bool OnlyOneButton
        {
            get { return mOnlyOneButton; }
            set { SetOnlyOneButton(value); }
        }

        protected virtual void SetOnlyOneButton(bool value)
        {
            mOnlyOneButton = value;
            btnOK.Visible = !value;
            // A hidden OK must not take Enter from the frame's own fields.
            if (value && AcceptButton == btnOK)
                AcceptButton = null;
        }

        public void SetOkText(string text)
        {
            SetButtonText(btnOK, text);
        }

        public void SetCancelText(string text)
        {
            SetButtonText(btnCancel, text);
        }

        /// <summary>
        /// None makes OK close nothing by itself; the caller's Click handler then sets the
        /// dialog's DialogResult.
        /// </summary>
        public void SetOkDialogResult(DialogResult result)
        {
            btnOK.DialogResult = result;
        }

        /// <summary>
        /// Hides the whole button panel; the dialog then closes by its close box or Escape.
        /// </summary>
        public void PanelBtnHide()
        {
            pnlBottom.Visible = false;
        }

        /// <summary>
        /// The button gets the text's measured width plus 20 px, never less than 75.
        /// </summary>
        protected static void SetButtonText(Button button, string text)
        {
            button.Text = text;
            button.Width = Math.Max(BTN_MIN_WIDTH, TextRenderer.MeasureText(text ?? string.Empty, button.Font).Width + BTN_SHIFT);
        }

        /// <summary>
        /// A close request of the frame is routed through a click on the button with that result,
        /// so it is refused while the button is hidden or disabled.
        /// </summary>
        protected override void FrameWantClose(object sender, EventArgs e)
        {
            WantCloseEventArgs args = e as WantCloseEventArgs;
            if (args == null || args.Result == DialogResult.None)
                return;
            if (args.Result == btnOK.DialogResult)
                btnOK.PerformClick();
            else if (args.Result == btnCancel.DialogResult)
                btnCancel.PerformClick();
        }

        protected override void FrameWantChangeButton(object sender, EventArgs e)
        {
            WantChangeButtonEventArgs args = e as WantChangeButtonEventArgs;
            if (args == null)
                return;
            if (args.Result == btnOK.DialogResult)
                btnOK.Enabled = args.Enabled;
            if (args.Result == btnCancel.DialogResult)
                btnCancel.Enabled = args.Enabled;
        }

        protected override void OnLoad(EventArgs e)
        {
            SetOnlyOneButton(mOnlyOneButton);
            base.OnLoad(e);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlSpaceOk = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.pnlSpaceOk);
            this.pnlBottom.Controls.Add(this.btnCancel);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(312, 16);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // pnlSpaceOk
            // 
            this.pnlSpaceOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSpaceOk.Location = new System.Drawing.Point(387, 16);
            this.pnlSpaceOk.Name = "pnlSpaceOk";
            this.pnlSpaceOk.Size = new System.Drawing.Size(8, 23);
            this.pnlSpaceOk.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(395, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Скасувати";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DialogOkCancel
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Name = "DialogOkCancel";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Designer part variables

        public System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlSpaceOk;

        #endregion
    }
}
