using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// A group of links inside a TaskBox: a header line with the group's text that folds and
    /// unfolds the links below it. Tag holds the group id, as the callers compare it.
    /// </summary>
    public class TaskBoxGroupPanel : Panel
    {
        internal const int HeaderHeight = 20;

        readonly string groupId;
        string groupText;
        bool collapsed;

        public event EventHandler CollapseChanged;

        public TaskBoxGroupPanel(string groupId, string groupText)
        {
            this.groupId = groupId;
            this.groupText = groupText;
            Tag = groupId;
            Dock = DockStyle.Top;
            BackColor = Color.Transparent;
            Padding = new Padding(8, HeaderHeight, 0, 2);
            Cursor = Cursors.Default;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string GroupId
        {
            get { return groupId; }
        }

        public string GroupText
        {
            get { return groupText; }
        }

        /// <summary>
        /// Folded groups show only their header.
        /// </summary>
        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                if (collapsed == value)
                    return;
                collapsed = value;
                foreach (Control c in Controls)
                    c.Visible = !collapsed && !hidden.Contains(c);
                UpdateHeight();
                Invalidate();
                if (CollapseChanged != null)
                    CollapseChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Links that were added hidden stay hidden when the group unfolds.
        /// </summary>
        readonly System.Collections.Generic.List<Control> hidden = new System.Collections.Generic.List<Control>();

        internal void AddLink(LinkLabel link)
        {
            if (!link.Visible)
                hidden.Add(link);
            else if (collapsed)
                link.Visible = false;
            Controls.Add(link);
            // Dock.Top puts a later child above the earlier ones; moving it to the front of the
            // collection keeps the links in the order they were added.
            Controls.SetChildIndex(link, 0);
            UpdateHeight();
        }

        internal void UpdateHeight()
        {
            int h = Padding.Vertical;
            if (!collapsed)
                foreach (Control c in Controls)
                    if (!hidden.Contains(c))
                        h += c.Height;
            Height = h;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TaskBox box = Parent == null ? null : Parent.Parent as TaskBox;
            TaskBoxThemeFormat f = box == null ? new TaskBoxThemeFormat() : box.ThemeFormat;
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            using (Font font = new Font(f.BodyFont, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, groupText, font, new Rectangle(2, 0, Width - 20, HeaderHeight),
                    f.BodyTextColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            TaskBox.DrawChevron(e.Graphics, new Rectangle(Width - 16, 4, 12, 12), !collapsed, f.BodyTextColor);
            using (Pen pen = new Pen(f.BorderColor))
                e.Graphics.DrawLine(pen, 2, HeaderHeight - 1, Width - 2, HeaderHeight - 1);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Y < HeaderHeight)
                Collapsed = !Collapsed;
        }
    }
}
