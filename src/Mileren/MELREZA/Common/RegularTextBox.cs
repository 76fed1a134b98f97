/*
 * Keeps a TextBox's text matching Pattern, and also AdditionalPattern when that is set. It saves
 * the last matching text with its caret index and restores both when an edit breaks the match. On
 * Windows, WndProc runs CheckText on each reflected command message; under Mono, OnTextChanged
 * runs it, guarded against re-entry. CheckText raises the change notification itself after it
 * accepts or clears text.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;

namespace Mileren.MELREZA.Common
{
    public class RegularTextBox : TextBox
    {
        private const int OCM_COMMAND = 0x2111;
        private const int EM_CHARFROMPOS = 0x00D7;

        /// <summary>
        /// Last text that passed IsTextGood, or the not-initialized marker until the first check;
        /// this is what gets restored over failing text.
        /// </summary>
        private string bufferText = "";
        private const string niText = "<NOT INITIALIZED TEXT>";
        /// <summary>
        /// Caret character index saved together with bufferText and restored with it; a negative
        /// value puts the caret at 0 instead.
        /// </summary>
        private int bufferIndex;
        private string additionalPattern = string.Empty;
        private bool allowEdit;
        private System.ComponentModel.IContainer components;

        private string mPattern = @"^.*$";

        #region add props

        public string AdditionalPattern
        {
            get { return additionalPattern; }
            set { additionalPattern = value; }
        }

        public string Pattern
        {
            get { return mPattern; }
            set { mPattern = value; }
        }

        #endregion

        /// <summary>
        /// Text must match mPattern, and also additionalPattern when that is non-empty; e.g.
        /// Pattern ^\d*$ with AdditionalPattern ^.{0,3}$ accepts "12" but rejects "12a" and "1234".
        /// </summary>
        private bool IsTextGood(string text)
        {
			if (string.IsNullOrEmpty(additionalPattern))
			{
	            return Regex.IsMatch(text, mPattern);
			}
			else
			{
	            return Regex.IsMatch(text, additionalPattern) && Regex.IsMatch(text, mPattern);
			}
        }

        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // Every reflected command notification goes to CheckText in place of the base
            // handling, so base.WndProc never processes it.
            if (m.Msg == OCM_COMMAND)
            {
                CheckText();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Mono's Windows Forms draws its own text box: it sends no reflected WM_COMMAND and has no
        /// user32, so there the text is checked when it changes and the caret index is read from
        /// SelectionStart.
        /// </summary>
        private static readonly bool noReflectedCommand = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Set while CheckText runs from OnTextChanged, so the change events CheckText itself
        /// causes go straight to the base handler instead of re-checking.
        /// </summary>
        private bool checking;

        protected override void OnTextChanged(EventArgs e)
        {
            // Like the reflected message, only a created text box checks its text.
            if (noReflectedCommand && !checking && IsHandleCreated)
            {
                checking = true;
                try
                {
                    CheckText();
                }
                finally
                {
                    checking = false;
                }
                return;
            }
            base.OnTextChanged(e);
        }

        private void CheckText()
        {
                if (Text.Length > 0)
                {
                    if (IsTextGood(Text))
                    {
                        bufferText = Text;

                        if (noReflectedCommand)
                        {
                            bufferIndex = SelectionStart;
                        }
                        else
                        {
                            // On Windows, the caret's client-area position from GetCaretPos is
                            // packed into an lParam, and EM_CHARFROMPOS turns it into a character
                            // index.
                            POINT p;
                            NativeMethods.GetCaretPos(out p);
                            bufferIndex = (int)NativeMethods.SendMessage(Handle, EM_CHARFROMPOS,
                                IntPtr.Zero, Common.MakeLParam(p.x, p.y));
                        }
                        OnTextChanged(EventArgs.Empty);
                    }
                    else
                    {
                        // While no text has been accepted yet, failing text is not reverted; it
                        // becomes the buffer and stays on screen.
                        if (bufferText == niText)
                        {
                            bufferText = Text;
                        }
                        else
                        {
                            // Reverts only when the saved text still matches; if Pattern changed
                            // so that it no longer does, the failing text is left as it is.
                            if (IsTextGood(bufferText))
                            {
                                // After the text is restored, the caret goes back to where it was
                                // when that text was accepted.
                                Text = bufferText;
                                if (bufferIndex > -1)
                                {
                                    SelectionStart = bufferIndex;
                                }
                                else
                                {
                                    SelectionStart = 0;
                                }
                            }
                        }
                    }
                }
                else
                {
                    bufferText = "";
                    bufferIndex = 0;
                    OnTextChanged(EventArgs.Empty);
                }
        }

        public RegularTextBox()
        {
            // The marker tells CheckText to adopt the first failing text instead of reverting it.
            bufferText = niText;
            AllowEdit = true;
        }

        [Browsable(true)]
        public bool AllowEdit
        {
            get { return allowEdit; }
            set
            {
                allowEdit = value;
                ReadOnly = !value;
                // A non-editable box takes its parent's back color, or the system control color
                // when it has no parent.
                if (value)
                {
                    // set normal colors for a editable textbax
                    BackColor = Color.FromKnownColor(KnownColor.Window);
                }
                else
                {
                    // set gray shaded colors for a non-editable textbox
                    ControlBase.SetBackColorSilent(this, Parent != null ? Parent.BackColor : SystemColors.Control);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
