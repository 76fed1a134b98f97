using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// Draws a one-pixel frame, a divider at y=30 inset 10 pixels from each side, and a bold
    /// caption at (10,10), all in the border color. Setting Caption, Background or BorderColor
    /// repaints at once, and ResizeRedraw repaints on resize.
    /// </summary>
    public class ShapeRectCaption : UserControl
    {
        private string mCaption = string.Empty;

        #region Props

        public string Caption
        {
            get { return mCaption; }
            // Repaints only when the caption actually changes.
            set { if (mCaption != value) { mCaption = value; Refresh(); } }
        }

        public Color Background
        {
            get
            {
                return BackColor;
            }
            set
            {
                BackColor = value;
                Refresh();
            }
        }

        public Color BorderColor
        {
            get
            {
                return mPen.Color;
            }
            set
            {
                mPen.Color = value;
                // The brush follows the pen so the caption stays in the border color.
                mBrush.Color = value;
                Refresh();
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {

            // Width-1 and Height-1 keep the right and bottom edges visible: a 316 by 268 control
            // gets its frame at x 0..315 and y 0..267.
            e.Graphics.DrawRectangle(mPen, 0, 0, Width - 1, Height - 1);
            e.Graphics.DrawLine(mPen, 10, 30, Width - 10, 30);
            e.Graphics.DrawString(mCaption, mFont, mBrush, 10, 10);

            base.OnPaint(e);
        }

        Pen mPen;
        Font mFont;
        SolidBrush mBrush;

        public ShapeRectCaption()
        {
            mPen = new Pen(SystemColors.ControlText, 1);
            mFont = new Font("Tahoma", 12f, FontStyle.Bold);
            mBrush = new SolidBrush(mPen.Color);

            InitializeComponent();
            // The frame and divider depend on Width and Height, so the whole control must repaint
            // on every resize.
            ResizeRedraw = true;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.SuspendLayout();
            // 
            // ShapeRectCaption
            // 
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.DoubleBuffered = true;
            this.Name = "ShapeRectCaption";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(316, 268);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
