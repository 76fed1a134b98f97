/*
 * Shows a message with a single OK button on top of MessageBase. The constructor runs the designer
 * setup, puts the text in the label, and enlarges the form and label when the text has many line
 * breaks or is long. OK, and Enter through AcceptButton, close the form. Ctrl+C or Ctrl+Insert
 * copies the caption, message and button text as plain text. The help link stays hidden until
 * SetHelpContext is called with both a file and a topic, so that call belongs after construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;

namespace Mileren.MELREZA.Common
{

    public class MessageOk : MessageBase
    {
        private System.ComponentModel.IContainer components;

        #region Designer part variables

        /// <summary>
        /// Set as the form's AcceptButton, so Enter also triggers its Click handler and closes the
        /// form.
        /// </summary>
        private Button buttonOK;
        private Label Infolabel;
        /// <summary>
        /// The designer creates it hidden with a default file and topic; SetHelpContext replaces
        /// both and shows it.
        /// </summary>
        private HelpLabel hlContextHelp;

        #endregion

        #region Constructors

        /// <summary>
        /// Grows the dialog for long text. The counter is the number of "\r" found from index 1 on,
        /// plus one, plus Length/50 − 5 truncated toward zero. Example: 300 chars with two "\r"
        /// give 3 + 1 = 4, so the form grows 48 px. messageText must not be null.
        /// </summary>
        public MessageOk(string messageText)
        {
            // Must come first, because Infolabel and the sizes adjusted below exist only after the
            // designer setup.
            InitializeComponent();
            Infolabel.Text = messageText;
            int rval = 0;
            int indx = 0;
            while (indx >= 0)
            {
                indx = messageText.IndexOf("\r", indx + 1);
                rval++;
            }
            // Short text subtracts here: 120 characters with no "\r" give 1 from the loop plus
            // (int)(2.4 − 5) = −2, so rval is −1 and nothing grows.
            rval += (int)((float)Infolabel.Text.Length / 50d - 5d);
            if (rval > 0)
            {
                int add = rval * 12;
                Height += add;
                // Pins the grown size as the minimum so the user cannot shrink the dialog below
                // the text.
                MinimumSize = new Size(Size.Width, Size.Height);
                // The label grows by the same amount so it still fills the enlarged area.
                Infolabel.Height += add;

            }
        }

        public MessageOk(string messageText, string headerText)
            : this(messageText)
        {
            // Runs after the sizing in the chained constructor, so the caption has no effect on
            // the dialog's height.
            Text = headerText;
        }

        #endregion

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region clipboard support

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call runs first, so KeyDown subscribers see the key before the clipboard
            // copy happens.
            base.OnKeyDown(e);
            // Both Ctrl+C and Ctrl+Insert copy the dialog as plain text.
            if (e.Control && (e.KeyCode == Keys.Insert || e.KeyCode == Keys.C))
            {
                SetClipboardText();
            }
        }

        /// <summary>
        /// Layout is caption, message and button text, each framed by lines of 30 dashes.
        /// </summary>
        protected virtual void SetClipboardText()
        {
            string newLine = Environment.NewLine;
            string dash = new string('-', 30);
            System.Text.StringBuilder buff = new System.Text.StringBuilder();
            buff.Append(dash);           buff.Append(newLine);
            buff.Append(this.Text);      buff.Append(newLine);
            buff.Append(dash);           buff.Append(newLine);
            buff.Append(Infolabel.Text); buff.Append(newLine);
            buff.Append(dash);           buff.Append(newLine);
            buff.Append(buttonOK.Text);  buff.Append(newLine);
            buff.Append(dash);
            // The dash lines keep the string non-empty, which Clipboard.SetText requires.
            Clipboard.SetText(buff.ToString());
        }

        #endregion

        public void SetHelpContext(string helpFile, string helpTopic)
        {
            // If either value is empty, the designer defaults stay and the help label stays
            // hidden.
            if (string.IsNullOrEmpty(helpFile) || string.IsNullOrEmpty(helpTopic))
            {
                return;
            }
            hlContextHelp.HelpFile = helpFile;
            hlContextHelp.HelpTopic = helpTopic;
            hlContextHelp.Visible = true;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mileren.MELREZA.Common.MessageOk));
            this.buttonOK = new System.Windows.Forms.Button();
            this.Infolabel = new System.Windows.Forms.Label();
            this.hlContextHelp = new Mileren.Edr.Client.Controls.HelpLabel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.hlContextHelp);
            this.pnlContent.Controls.Add(this.Infolabel);
            this.pnlContent.Controls.Add(this.buttonOK);
            this.pnlContent.Location = new System.Drawing.Point(3, 22);
            this.pnlContent.MaximumSize = new System.Drawing.Size(800, 600);
            this.pnlContent.MinimumSize = new System.Drawing.Size(369, 134);
            this.pnlContent.Size = new System.Drawing.Size(369, 134);
            this.pnlContent.Controls.SetChildIndex(this.buttonOK, 0);
            this.pnlContent.Controls.SetChildIndex(this.Infolabel, 0);
            this.pnlContent.Controls.SetChildIndex(this.hlContextHelp, 0);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.Images.SetKeyName(0, "Mail.png");
            this.imageList.Images.SetKeyName(1, "Card.png");
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(271, 97);
            this.buttonOK.MaximumSize = new System.Drawing.Size(84, 25);
            this.buttonOK.MinimumSize = new System.Drawing.Size(84, 25);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(84, 25);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // Infolabel
            // 
            this.Infolabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Infolabel.Location = new System.Drawing.Point(12, 11);
            this.Infolabel.Name = "Infolabel";
            this.Infolabel.Size = new System.Drawing.Size(343, 71);
            this.Infolabel.TabIndex = 3;
            this.Infolabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hlContextHelp
            //
            this.hlContextHelp.BackColor = System.Drawing.SystemColors.Window;
            this.hlContextHelp.HelpFile = "edrClient.chm";
            this.hlContextHelp.HelpTopic = "1103";
            this.hlContextHelp.Image = ((System.Drawing.Image)(resources.GetObject("hlContextHelp.Image")));
            this.hlContextHelp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.hlContextHelp.Location = new System.Drawing.Point(12, 97);
            this.hlContextHelp.Name = "hlContextHelp";
            this.hlContextHelp.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.hlContextHelp.Size = new System.Drawing.Size(208, 18);
            this.hlContextHelp.TabIndex = 5;
            ((System.Windows.Forms.Label)this.hlContextHelp).TabStop = true;
            this.hlContextHelp.Text = "Пояснення щодо повідомлення";
            this.hlContextHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.hlContextHelp.Visible = false;
            // 
            // MessageOk
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(376, 160);
            this.InactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(376, 160);
            this.Name = "MessageOk";
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
