/*
 * Hosts a task page split into a left panel holding a menu strip, which is merged into the parent
 * form's main menu, and a right panel with a toolbar and a read-only, single-row-select grid.
 * Changing Enabled merges or unmerges that menu, entering a grid row restarts a 500 ms timer, and
 * on load the left panel is colored and themed from the Windows theme settings in the registry.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SteepValley.Windows.Forms.ThemedControls;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.Controls;


namespace Mileren.Edr.Client.Frames
{
    public class FrameTaskPage : FrameBase
    {
        private ImageList imageList;

        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.SplitContainer SplitContainer;
        protected EdrToolStrip ToolStripGrid;
        protected System.Windows.Forms.Timer TimerRefresh;
        protected EdrMenuStrip MenuStripToMerge;
        protected System.Windows.Forms.ContextMenuStrip ContextMenuReg;
        protected DataGridViewEx GridView;

        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }

        #region Methods
        
        /// <summary>
        /// The counter starts at 1. The first attach takes it to 2, clamps it back to 1 and merges.
        /// After one DetachMenu (0), the next attach reaches 1 and merges. After two detaches (-1),
        /// an attach only reaches 0 and does not merge.
        /// </summary>
        public void AttachMenu()
		{
			attachCount++;
			if (attachCount > 0)
			{
			    attachCount = 1;
			    MenuStrip parentMenu = GetParentFormMenu();
			    if (parentMenu != null)
			    {
			        ToolStripManager.Merge(this.MenuStripToMerge, parentMenu);
			    }
			}
		}

		/// <summary>
		/// Reverts the merge made by AttachMenu; nothing is reverted while the frame is not yet on
		/// a form.
		/// </summary>
		public void DetachMenu()
		{
			attachCount--;
			MenuStrip parentMenu = GetParentFormMenu();
			if (parentMenu != null)
			{
			    ToolStripManager.RevertMerge(parentMenu, this.MenuStripToMerge);
			}
		}

		private int attachCount = 1;
        #endregion
		
		#region Properties
		bool oldEnabled;
		/// <summary>
		/// Merging runs only on a false-to-true change and reverting only on true-to-false, tracked
		/// through oldEnabled, so repeating a value never merges twice. The strip itself is hidden
		/// on every set.
		/// </summary>
		public virtual new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				base.Enabled = value;
				this.MenuStripToMerge.Visible  = false;

				if (value == true && oldEnabled == false)
				{
					AttachMenu();
				}

				if (value == false && oldEnabled == true)
				{
					DetachMenu();
				}

				oldEnabled = value;
			}
		}
        #endregion

		public FrameTaskPage()
		{
			InitializeComponent();
			this.oldEnabled = this.Enabled;
		}

		/// <summary>
		/// Stop then Start restarts the 500 ms interval, so moving quickly through rows delays the
		/// tick until the selection stays on one row that long.
		/// </summary>
		private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
            TimerRefresh.Stop();
            TimerRefresh.Start();
		}

		private System.Windows.Forms.MenuStrip GetParentFormMenu()
		{
			if (this.ParentForm != null)
			{
				return ParentForm.MainMenuStrip;
			}
			return null;
		}
        /// <summary>
        /// Only when ThemeActive is "1" is ColorName matched, case-insensitively, to a style; any
        /// other case, including a missing key, gives XPStyle.
        /// </summary>
        private static ThemeStyle CurrentTheme()
        {
            var regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                @"Software\Microsoft\Windows\CurrentVersion\ThemeManager");
            if (regKey != null)
            {
                if ("1" == (string)regKey.GetValue("ThemeActive"))
                {
                    string colorName = (string)regKey.GetValue("ColorName");
                    if (colorName != null)
                    {
                        if (string.Compare(colorName, "NormalColor", true) == 0) return ThemeStyle.Office2003;
                        if (string.Compare(colorName, "HomeStead", true) == 0) return ThemeStyle.HomeStead;
                        if (string.Compare(colorName, "Metallic", true) == 0) return ThemeStyle.Metallic;
                    }
                }
            }

            return ThemeStyle.XPStyle;
        }

        /// <summary>
        /// Only direct children of the left panel that implement IThemed receive the theme; nested
        /// controls are not reached.
        /// </summary>
        private void FrameTaskPage_Load(object sender, EventArgs e)
        {
            GridView.AutoGenerateColumns = false;

            var theme = CurrentTheme();

            SplitContainer.Panel1.BackColor = theme != ThemeStyle.XPStyle ? SystemColors.GradientInactiveCaption : SystemColors.Control;

            foreach (Control control in SplitContainer.Panel1.Controls)
            {
                var themedControl = control as IThemed;
                if (themedControl != null)
                {
                    themedControl.Theme = theme;
                }
            }
        }

        /// <summary>
        /// Shrinks the control so its bottom edge sits at panelHeight and never enlarges it: Top
        /// 20, Height 100 and panelHeight 90 give an overflow of 30 and a new Height of 70.
        /// </summary>
        protected static void FitControlToPanel(Control control, int panelHeight)
        {
            if (control != null)
                if (control.Top + control.Height > panelHeight)
                    control.Height -= control.Top + control.Height - panelHeight;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.SplitContainer = new System.Windows.Forms.SplitContainer();
            this.MenuStripToMerge = new EdrMenuStrip();
            this.GridView = new DataGridViewEx();
            this.ContextMenuReg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripGrid = new EdrToolStrip();
            this.TimerRefresh = new System.Windows.Forms.Timer(this.components);
            this.SplitContainer.Panel1.SuspendLayout();
            this.SplitContainer.Panel2.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitContainer
            // 
            this.SplitContainer.CausesValidation = false;
            this.SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainer.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer.Name = "splitContainer";
            this.SplitContainer.Panel1.AutoScroll = true;
            this.SplitContainer.Panel1.Controls.Add(this.MenuStripToMerge);
            this.SplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(8);
            this.SplitContainer.Panel1MinSize = 250;
            this.SplitContainer.Panel2.AccessibleName = "";
            this.SplitContainer.Panel2.Controls.Add(this.GridView);
            this.SplitContainer.Panel2.Controls.Add(this.ToolStripGrid);
            this.SplitContainer.Panel2MinSize = 100;
            this.SplitContainer.Size = new System.Drawing.Size(918, 433);
            this.SplitContainer.SplitterDistance = 430;
            this.SplitContainer.SplitterIncrement = 5;
            this.SplitContainer.SplitterWidth = 6;
            this.SplitContainer.TabIndex = 5;
            // 
            // MenuStripToMerge
            // 
            this.MenuStripToMerge.Location = new System.Drawing.Point(8, 8);
            this.MenuStripToMerge.Name = "mMenuStripToMerge";
            this.MenuStripToMerge.Size = new System.Drawing.Size(414, 24);
            this.MenuStripToMerge.TabIndex = 0;
            this.MenuStripToMerge.Text = "menuStrip1";
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            this.GridView.AllowUserToOrderColumns = true;
            this.GridView.AllowUserToResizeRows = false;
            this.GridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView.ContextMenuStrip = this.ContextMenuReg;
            this.GridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView.GridColor = System.Drawing.SystemColors.Control;
            this.GridView.Location = new System.Drawing.Point(0, 25);
            this.GridView.MultiSelect = false;
            this.GridView.Name = "GridView";
            this.GridView.ReadOnly = true;
            this.GridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.GridView.RowHeadersVisible = false;
            this.GridView.RowHeadersWidth = 20;
            this.GridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridView.Size = new System.Drawing.Size(482, 408);
            this.GridView.TabIndex = 5;
            this.GridView.Tag = "";
            this.GridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_RowEnter);
            // 
            // ContextMenuReg
            // 
            this.ContextMenuReg.Name = "contextMenuStrip1";
            this.ContextMenuReg.Size = new System.Drawing.Size(61, 4);
            // 
            // ToolStripGrid
            // 
            this.ToolStripGrid.AccessibleName = "";
            this.ToolStripGrid.Location = new System.Drawing.Point(0, 0);
            this.ToolStripGrid.Name = "mToolStripGrid";
            this.ToolStripGrid.Size = new System.Drawing.Size(482, 25);
            this.ToolStripGrid.TabIndex = 6;
            // 
            // TimerRefresh
            // 
            this.TimerRefresh.Interval = 500;
            // 
            // FrameTaskPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.SplitContainer);
            this.Name = "FrameTaskPage";
            this.Size = new System.Drawing.Size(918, 433);
            this.Load += new System.EventHandler(this.FrameTaskPage_Load);
            this.SplitContainer.Panel1.ResumeLayout(false);
            this.SplitContainer.Panel1.PerformLayout();
            this.SplitContainer.Panel2.ResumeLayout(false);
            this.SplitContainer.Panel2.PerformLayout();
            this.SplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
