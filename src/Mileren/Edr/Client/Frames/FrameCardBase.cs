/*
 * Base for tabbed card frames: a docked tab control holds the pages, dialog results become data
 * events, and parameters set the operation type and read-only mode. ApplyToControls needs op_type
 * or REQUEST unless SHOW_DENY_TAB is present and false. It then runs the base pass and, when
 * VIEW_ONLY is true, locks every registered frame. Loading selects the first tab page, and
 * switching tabs moves focus to the page's first control.
 */
namespace Mileren.Edr.Client.Frames
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Mileren.MELREZA.Common;

	public class FrameCardBase : FrameEdrContainer
	{
        private IContainer components;
        protected TabControl tabControl;

		public FrameCardBase()
		{
            // This call is required by the Windows 
            // Form Designer.
            InitializeComponent();

            // Starts with operation type 0; ApplyToControls stores REQUEST's op_type when no
            // op_type parameter is given.
            OperationType = 0;
        }

        private void frameBlankDenyReasons_StateChanged(object sender, EventArgs e)
        {
        }

        private void FrameCardBase_Load(object sender, EventArgs e)
        {
            if (tabControl.TabPages.Count > 0)
                tabControl.TabPages[0].Select();
        }

        public override void ApplyToControls()
        {
			// A missing SHOW_DENY_TAB counts as true; when present, its value must be a bool or
			// the cast throws.
			if (!ParamSet.Exists("SHOW_DENY_TAB") ||
                (bool)ParamSet["SHOW_DENY_TAB"].Value)
            {
                if (ParamSet.Exists("op_type"))
                {
                    double d = Double.Parse(ParamSet["op_type"].Value.ToString());
                }
                else if (ParamSet.Exists("REQUEST"))
                {
                    IDataClass request = ParamSet["REQUEST"].Value as IDataClass;
                    // The value is parsed as a double and then truncated by the int cast, so "2"
                    // gives 2 and "2.9" gives 2; Double.Parse uses the current culture.
                    double d = Double.Parse(request["op_type"].ToString());
                    OperationType = (int)d;
                }
                else
                    throw new MissingParamException("op_type");
            }

            base.ApplyToControls();

            // Checked after base.ApplyToControls so the lock wins over any edit flags the base
            // pass sets.
            if (ParamSet.Exists("VIEW_ONLY") && (bool)ParamSet["VIEW_ONLY"].Value)
            {
                // A true VIEW_ONLY parameter makes every registered frame read-only.
                foreach (FrameData frame in ListFrames)
                    frame.AllowEdit = false;
            }
        }

        public override bool AreYouReady(DialogResult dr)
        {
            switch (dr)
            {
                case DialogResult.OK:
                    return OnDataEvent(DataEventKind.Save);
                case DialogResult.Cancel:
                    return OnDataEvent(DataEventKind.Cancel);
                case DialogResult.Yes:
                    return OnDataEvent(DataEventKind.Accept);
                case DialogResult.No:
                    return OnDataEvent(DataEventKind.Reject);
                // For Check and LPPrn, false is returned whatever the event handler reports.
                case DialogResult.Ignore:
                    OnDataEvent(DataEventKind.Check);
                    return false;
                case DialogResult.Retry:
				    OnDataEvent(DataEventKind.LPPrn);
                    return false;
                default:
                    return base.AreYouReady(dr);
            }
        }

        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // SelectedIndex is -1 when no page is selected, and indexing with it would throw.
            if (tabControl.SelectedIndex != -1)
                SelectFirstControlOnPage(tabControl.TabPages[tabControl.SelectedIndex]);
        }

        private void SelectFirstControlOnPage(TabPage tabPage)
        {
            // Focuses Controls[0], the first control in collection order, which need not have the
            // lowest TabIndex.
            if (tabPage.Controls.Count > 0)
                tabPage.Controls[0].Select();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(472, 279);
            this.tabControl.TabIndex = 0;
            this.tabControl.Selected += new TabControlEventHandler(this.tabControl_Selected);
            // 
            // FrameCardBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.tabControl);
            this.Name = "FrameCardBase";
            this.Size = new Size(472, 279);
            this.Load += new EventHandler(this.FrameCardBase_Load);
            this.ResumeLayout(false);
        }
    }
}
