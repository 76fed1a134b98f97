/*
 * Borderless message window that draws its own caption: the form's back colour, showing above and
 * around the content panel, switches between ActiveColor and InactiveColor as the form gains and
 * loses focus, and the paint handler draws the icon and Text on that strip. WndProc makes the
 * exposed surface drag the window, blocks maximizing and halves opacity while moving or sizing.
 * The corner handle resizes the form and Escape closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
	public class MessageBase : Form
	{
		const int WM_NCHITTEST = 0x84;
		const int HTCAPTION = 0x2;
		const int HTCLOSE = 20;

		const int WM_EXITSIZEMOVE = 0x0232;
		const int WM_ENTERSIZEMOVE = 0x0231;

		const int WM_SYSCOMMAND = 0x0112;
        const int SC_MAXIMIZE = 0xF030;

        private Color mActiveColor = SystemColors.GradientActiveCaption;
        private Color mInactiveColor = SystemColors.GradientInactiveCaption;
        public Color ActiveColor
        {
            get
            {
                return mActiveColor;
            }
            set
            {
                mActiveColor = value;
            }
        }
        public Color InactiveColor
        {
            get
            {
                return mInactiveColor;
            }
            set
            {
                mInactiveColor = value;
            }
        }
        private Rectangle frmRectangle;
        private int frmWidth, frmHeight;

        /// <summary>
        /// Static, so one body text is shared by all instances.
        /// </summary>
        private static string mBody = string.Empty;


        public static string MessageBody
        {
            get { return MessageBase.mBody; }
            set { MessageBase.mBody = value; }
        }

        private SolidBrush mCaptionBrush = new SolidBrush(SystemColors.ActiveCaptionText);
        private Font mCaptionFont = new Font("Tahoma", 8, FontStyle.Bold);
      

		public MessageBase()
		{
			InitializeComponent();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
			// KeyPreview is set, so Escape reaches here even when a child control has focus.
			if(e.KeyCode==Keys.Escape)
				this.Close();
		}

		private void MessageForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawIcon(this.Icon, new Rectangle(new Point(4,2), new Size(18, 18)));
			e.Graphics.DrawString(this.Text, this.mCaptionFont, this.mCaptionBrush, 28, 5);
		}

		private void MessageForm_Activated(object sender, System.EventArgs e)
		{
			this.BackColor = mActiveColor;
		}

		private void MessageForm_Deactivate(object sender, System.EventArgs e)
		{
            this.BackColor = mInactiveColor;
		}

		private void resizeHandle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			frmHeight = this.ClientRectangle.Height;
			frmWidth = this.ClientRectangle.Width;
    		frmRectangle.Location = new Point(this.Left, this.Top);
			frmRectangle.Size = new Size(frmWidth, frmHeight);
			

		}

		private void resizeHandle_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void resizeHandle_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// Size follows the cursor's offset from the form's top-left corner in screen
				// coordinates, e.g. a form at (100, 100) with the cursor at (520, 360) becomes 420
				// by 260.
				int x = Control.MousePosition.X - this.Location.X;
				int y = Control.MousePosition.Y - this.Location.Y;
				frmWidth = x;
				frmHeight = y;
				this.Width = frmWidth;
				this.Height = frmHeight;
				this.Refresh();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		[System.Security.Permissions.SecurityPermission(
			System.Security.Permissions.SecurityAction.LinkDemand, 
			Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case WM_EXITSIZEMOVE:
					this.Opacity = 0.99;
					break;
				case WM_ENTERSIZEMOVE:
					// Half-transparent while a move or resize is in progress; the value restored
					// on exit is the form's starting opacity.
					this.Opacity = 0.5;
					break;
				case WM_SYSCOMMAND:
					int wParam = (int)m.WParam;
					// Any system command whose code contains all SC_MAXIMIZE bits is swallowed, so
					// the borderless form cannot be maximized that way.
					if((wParam & SC_MAXIMIZE) == SC_MAXIMIZE)
						break;
					base.WndProc (ref m);
					break;
				case WM_NCHITTEST:
					base.WndProc (ref m);
					if((IntPtr)m.Result == (IntPtr)HTCLOSE)
						break;
					// Every other hit on the form's own surface is reported as caption, so
					// dragging the strip or edge moves the window; an HTCLOSE answer from base is
					// kept.
					m.Result = (IntPtr)HTCAPTION;
					break;
				default:
					base.WndProc (ref m);
					break;
			}
		}

		#region Windows Form Code

		protected System.Windows.Forms.Panel pnlContent;
		protected System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.PictureBox resizeHandle;
		private System.Windows.Forms.Panel pnlResizeHandleContainer;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBase));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlResizeHandleContainer = new System.Windows.Forms.Panel();
            this.resizeHandle = new System.Windows.Forms.PictureBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlResizeHandleContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resizeHandle)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.BackColor = System.Drawing.SystemColors.Window;
            this.pnlContent.Controls.Add(this.pnlResizeHandleContainer);
            this.pnlContent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pnlContent.Location = new System.Drawing.Point(1, 22);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(415, 228);
            this.pnlContent.TabIndex = 0;
            // 
            // pnlResizeHandleContainer
            // 
            this.pnlResizeHandleContainer.Controls.Add(this.resizeHandle);
            this.pnlResizeHandleContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlResizeHandleContainer.Location = new System.Drawing.Point(0, 221);
            this.pnlResizeHandleContainer.Name = "pnlResizeHandleContainer";
            this.pnlResizeHandleContainer.Size = new System.Drawing.Size(415, 7);
            this.pnlResizeHandleContainer.TabIndex = 1;
            // 
            // resizeHandle
            // 
            this.resizeHandle.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.resizeHandle.Dock = System.Windows.Forms.DockStyle.Right;
            this.resizeHandle.Location = new System.Drawing.Point(403, 0);
            this.resizeHandle.Name = "resizeHandle";
            this.resizeHandle.Size = new System.Drawing.Size(12, 7);
            this.resizeHandle.TabIndex = 0;
            this.resizeHandle.TabStop = false;
            this.resizeHandle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.resizeHandle_MouseDown);
            this.resizeHandle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.resizeHandle_MouseMove);
            this.resizeHandle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.resizeHandle_MouseUp);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Mail.png");
            this.imageList.Images.SetKeyName(1, "Card.png");
            // 
            // MessageBase
            // 
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(417, 252);
            this.ControlBox = false;
            this.Controls.Add(this.pnlContent);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MessageBase";
            this.Opacity = 0.99;
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Deactivate += new System.EventHandler(this.MessageForm_Deactivate);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MessageForm_Paint);
            this.Activated += new System.EventHandler(this.MessageForm_Activated);
            this.pnlContent.ResumeLayout(false);
            this.pnlResizeHandleContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resizeHandle)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
