using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Forms
{
    /// <summary>
    /// Modal dialog that hosts a frame in pnlMain. Above it a header shows the caption and the
    /// description (BeautyStyle), on the left a gutter (VisibleLeftPanel), at the bottom pnlBottom
    /// holds the buttons of derived dialogs. Whatever closes the dialog (a button with a
    /// DialogResult, the frame's WantClose, the window's close box), the attached frame is asked
    /// first through AreYouReady, and a refusal keeps the dialog open.
    /// </summary>
    public class DialogBase : FormBase
    {
        private const int HEADER_MIN_HEIGHT = 58;
        private const int HEADER_MARGIN = 8;

        private FrameBase mFrame = null;
        private string mCaption = string.Empty;
        private string mDescription = string.Empty;
        private bool mBeautyStyle = true;
        private bool mVisibleLeftPanel = true;
        private bool mVisibleBottomPanel = true;

        public DialogBase()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The frame fills pnlMain. The dialog grows or shrinks so that pnlMain gets the frame's
        /// own size; callers take the size after attaching as the minimum. The frame's WantClose
        /// and WantChangeButton reach FrameWantClose and FrameWantChangeButton.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override FrameBase AttachFrame
        {
            get { return mFrame; }
            set
            {
                if (mFrame == value)
                    return;
                if (mFrame != null)
                {
                    mFrame.WantClose -= new EventHandler(FrameWantClose);
                    mFrame.WantChangeButton -= new EventHandler(FrameWantChangeButton);
                    pnlMain.Controls.Remove(mFrame);
                }
                mFrame = value;
                if (mFrame != null)
                {
                    PerformLayout();
                    ClientSize += mFrame.Size - pnlMain.ClientSize;
                    mFrame.Dock = DockStyle.Fill;
                    pnlMain.Controls.Add(mFrame);
                    mFrame.WantClose += new EventHandler(FrameWantClose);
                    mFrame.WantChangeButton += new EventHandler(FrameWantChangeButton);
                }
            }
        }

        /// <summary>
        /// Заголовок у верхній частині діалогу (жирним шрифтом)
        /// </summary>
        [Category("_EDR")]
        public string Caption
        {
            get { return mCaption; }
            set
            {
                mCaption = value ?? string.Empty;
                layoutHeader();
            }
        }

        /// <summary>
        /// Пояснення під заголовком
        /// </summary>
        [Category("_EDR")]
        public string Description
        {
            get { return mDescription; }
            set
            {
                mDescription = value ?? string.Empty;
                layoutHeader();
            }
        }

        /// <summary>
        /// Shows the header with the caption and the description. Off, the frame starts right
        /// under the title bar.
        /// </summary>
        [Category("_EDR"), DefaultValue(true)]
        public bool BeautyStyle
        {
            get { return mBeautyStyle; }
            set
            {
                mBeautyStyle = value;
                pnlTop.Visible = value;
            }
        }

        /// <summary>
        /// Декоративна смуга зліва
        /// </summary>
        [Category("_EDR"), DefaultValue(true)]
        public bool VisibleLeftPanel
        {
            get { return mVisibleLeftPanel; }
            set
            {
                mVisibleLeftPanel = value;
                pnlLeft.Visible = value;
            }
        }

        /// <summary>
        /// The etched line that separates the buttons from the frame. It is drawn in the top
        /// padding of pnlBottom, so switching it changes no size; the buttons stay.
        /// </summary>
        [Category("_EDR"), DefaultValue(true)]
        public bool VisibleBottomPanel
        {
            get { return mVisibleBottomPanel; }
            set
            {
                mVisibleBottomPanel = value;
                pnlBottom.Invalidate();
            }
        }

        #endregion

        #region Frame requests

        /// <summary>
        /// A dialog without buttons closes with the requested result; OnFormClosing still asks the
        /// frame. Dialogs with buttons route the request to the button of that result instead.
        /// </summary>
        protected virtual void FrameWantClose(object sender, EventArgs e)
        {
            WantCloseEventArgs args = e as WantCloseEventArgs;
            if (args != null && args.Result != DialogResult.None)
                DialogResult = args.Result;
        }

        /// <summary>
        /// No buttons here; derived dialogs enable or disable the button of the requested result.
        /// </summary>
        protected virtual void FrameWantChangeButton(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The frame decides whether the dialog may close with the current DialogResult. A close
        /// without a result (the close box, Close()) is a Cancel. A refusal cancels the close and
        /// the result returns to None.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            DialogResult result = DialogResult == DialogResult.None ? DialogResult.Cancel : DialogResult;
            if (!e.Cancel && mFrame != null && !mFrame.AreYouReady(result))
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Dialogs are kept and shown again (SubjectActivity, ListOfSubjectActivities); each
        /// showing starts without the result of the previous one.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
                DialogResult = DialogResult.None;
            base.OnVisibleChanged(e);
        }

        #endregion

        #region Drawing

        /// <summary>
        /// The header grows with the text: caption and description are wrapped to its width, and
        /// it never gets lower than the designed 58 px.
        /// </summary>
        private void layoutHeader()
        {
            Rectangle caption, description;
            measureHeader(out caption, out description);
            pnlTop.Height = Math.Max(HEADER_MIN_HEIGHT, description.Bottom + HEADER_MARGIN);
            pnlTop.Invalidate();
        }

        private void measureHeader(out Rectangle caption, out Rectangle description)
        {
            int width = Math.Max(1, pnlTop.ClientSize.Width - 3 * HEADER_MARGIN);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                Size cs = TextRenderer.MeasureText(mCaption, bold, new Size(width, 0), TextFormatFlags.WordBreak);
                caption = new Rectangle(HEADER_MARGIN, HEADER_MARGIN, width, cs.Height);
            }
            Size ds = TextRenderer.MeasureText(mDescription, Font, new Size(width - HEADER_MARGIN, 0), TextFormatFlags.WordBreak);
            description = new Rectangle(2 * HEADER_MARGIN, caption.Bottom + HEADER_MARGIN / 2, width - HEADER_MARGIN, ds.Height);
        }

        private void pnlTop_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = pnlTop.ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(r, SystemColors.Window, SystemColors.GradientInactiveCaption, LinearGradientMode.Horizontal))
                e.Graphics.FillRectangle(brush, r);

            Rectangle caption, description;
            measureHeader(out caption, out description);
            using (Font bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, mCaption, bold, caption, SystemColors.ControlText, TextFormatFlags.WordBreak);
            TextRenderer.DrawText(e.Graphics, mDescription, Font, description, SystemColors.ControlText, TextFormatFlags.WordBreak);
            ControlPaint.DrawBorder3D(e.Graphics, 0, r.Height - 2, r.Width, 2, Border3DStyle.Etched, Border3DSide.Top);
        }

        private void pnlTop_Resize(object sender, EventArgs e)
        {
            layoutHeader();
        }

        private void pnlLeft_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = pnlLeft.ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(r, SystemColors.GradientActiveCaption, BackColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, r);
            if (Icon != null)
                e.Graphics.DrawIcon(Icon, new Rectangle(HEADER_MARGIN, HEADER_MARGIN, 32, 32));
        }

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {
            if (mVisibleBottomPanel)
                ControlPaint.DrawBorder3D(e.Graphics, 0, HEADER_MARGIN - 1, pnlBottom.ClientSize.Width, 2, Border3DStyle.Etched, Border3DSide.Top);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlLeftMargin = new System.Windows.Forms.Panel();
            this.pnlRightMargin = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(534, 58);
            this.pnlTop.TabIndex = 4;
            this.pnlTop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTop_Paint);
            this.pnlTop.Resize += new System.EventHandler(this.pnlTop_Resize);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 58);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(48, 310);
            this.pnlLeft.TabIndex = 3;
            this.pnlLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLeft_Paint);
            // 
            // pnlLeftMargin
            // 
            this.pnlLeftMargin.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftMargin.Location = new System.Drawing.Point(48, 58);
            this.pnlLeftMargin.Name = "pnlLeftMargin";
            this.pnlLeftMargin.Size = new System.Drawing.Size(8, 310);
            this.pnlLeftMargin.TabIndex = 2;
            // 
            // pnlRightMargin
            // 
            this.pnlRightMargin.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightMargin.Location = new System.Drawing.Point(526, 58);
            this.pnlRightMargin.Name = "pnlRightMargin";
            this.pnlRightMargin.Size = new System.Drawing.Size(8, 310);
            this.pnlRightMargin.TabIndex = 5;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(56, 321);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(0, 16, 0, 8);
            this.pnlBottom.Size = new System.Drawing.Size(470, 47);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(56, 58);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(470, 263);
            this.pnlMain.TabIndex = 0;
            // 
            // DialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 368);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlRightMargin);
            this.Controls.Add(this.pnlLeftMargin);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
        }

        #endregion

        #region Designer part variables

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlLeftMargin;
        private System.Windows.Forms.Panel pnlRightMargin;
        protected System.Windows.Forms.Panel pnlBottom;
        protected System.Windows.Forms.Panel pnlMain;

        #endregion
    }
}
