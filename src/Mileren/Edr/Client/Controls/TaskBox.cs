using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SteepValley.Windows.Forms.ThemedControls;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Task pane of the side panel: a header with the pane's text that folds and unfolds the
    /// body, and a body of link labels, either loose or in foldable groups (TaskBoxGroupPanel).
    /// Colours and fonts come from ThemeFormat; setting Theme loads the colours of that scheme.
    /// </summary>
    public class TaskBox : UserControl, IThemed
    {
        const int HeaderHeight = 25;

        readonly Panel body;
        readonly List<LinkLabel> links = new List<LinkLabel>();
        readonly List<TaskBoxGroupPanel> groups = new List<TaskBoxGroupPanel>();
        readonly List<Control> hidden = new List<Control>();
        readonly TaskBoxThemeFormat themeFormat = new TaskBoxThemeFormat();
        ThemeStyle theme = ThemeStyle.OfficeXPLunaBlue;
        string headerText = string.Empty;
        ImageList imageList;
        int defaultBulletImageIndex = -1;
        bool autoHeight = true;
        bool collapsed;
        bool headerHot;
        int updateCount;
        bool arranging;

        public TaskBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            body = new Panel();
            body.BackColor = Color.Transparent;
            body.Padding = new Padding(10, 6, 6, 6);
            Controls.Add(body);
            Size = new Size(200, 60);
        }

        #region Properties

        public string HeaderText
        {
            get { return headerText; }
            set
            {
                headerText = value == null ? string.Empty : value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TaskBoxThemeFormat ThemeFormat
        {
            get { return themeFormat; }
        }

        public ThemeStyle Theme
        {
            get { return theme; }
            set
            {
                theme = value;
                themeFormat.LoadScheme(value);
                ArrangeLinks();
                Invalidate(true);
            }
        }

        /// <summary>
        /// Images for the link bullets; a link without its own image gets DefaultBulletImageIndex.
        /// </summary>
        public ImageList ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                foreach (LinkLabel link in links)
                    SetBullet(link);
                ArrangeLinks();
            }
        }

        public int DefaultBulletImageIndex
        {
            get { return defaultBulletImageIndex; }
            set { defaultBulletImageIndex = value; }
        }

        /// <summary>
        /// The height follows the content whenever the links change.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoHeight
        {
            get { return autoHeight; }
            set
            {
                autoHeight = value;
                ArrangeLinks();
            }
        }

        /// <summary>
        /// All links in the order they were added, loose and grouped. Setting replaces them all
        /// with loose links.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LinkLabel[] LinkLabels
        {
            get { return links.ToArray(); }
            set
            {
                BeginUpdate();
                try
                {
                    RemoveAllLinks();
                    if (value != null)
                        foreach (LinkLabel link in value)
                            AddLink(link, null, null);
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// The link groups, each tagged with its group id.
        /// </summary>
        [Browsable(false)]
        public TaskBoxGroupPanel[] LinkGroup
        {
            get { return groups.ToArray(); }
        }

        #endregion

        #region Links and groups

        public void BeginUpdate()
        {
            if (updateCount++ == 0)
                SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                ResumeLayout(false);
                ArrangeLinks();
            }
        }

        /// <summary>
        /// Removes every link and every group.
        /// </summary>
        public void RemoveAllLinks()
        {
            body.SuspendLayout();
            Control[] all = new Control[body.Controls.Count];
            body.Controls.CopyTo(all, 0);
            foreach (Control c in all)
            {
                body.Controls.Remove(c);
                c.Dispose();
            }
            links.Clear();
            groups.Clear();
            hidden.Clear();
            body.ResumeLayout(false);
            ArrangeLinks();
        }

        /// <summary>
        /// Returns the group with this id, adding it after the existing ones if there is none.
        /// </summary>
        public TaskBoxGroupPanel AddGroup(string id, string text)
        {
            TaskBoxGroupPanel group = FindGroup(id);
            if (group != null)
                return group;
            group = new TaskBoxGroupPanel(id, text);
            group.CollapseChanged += group_CollapseChanged;
            groups.Add(group);
            AddToBody(group);
            return group;
        }

        TaskBoxGroupPanel FindGroup(string id)
        {
            foreach (TaskBoxGroupPanel g in groups)
                if (g.GroupId == id)
                    return g;
            return null;
        }

        /// <summary>
        /// Adds a link to the group groupId (made with groupText when missing), or loose below
        /// the groups when groupId is null.
        /// </summary>
        public void AddLink(LinkLabel link, string groupId, string groupText)
        {
            if (link == null)
                return;
            links.Add(link);
            link.Dock = DockStyle.Top;
            // Long captions wrap over several lines, so the box sets each link's height itself.
            link.AutoSize = false;
            link.Font = themeFormat.BodyFont;
            SetBullet(link);
            if (groupId == null)
            {
                // A link added hidden (such as "Друк") takes no room.
                if (!link.Visible)
                    hidden.Add(link);
                AddToBody(link);
            }
            else
                AddGroup(groupId, groupText).AddLink(link);
            ArrangeLinks();
        }

        void AddToBody(Control c)
        {
            body.Controls.Add(c);
            // Dock.Top puts a later child above the earlier ones; moving it to the front of the
            // collection keeps the content in the order it was added.
            body.Controls.SetChildIndex(c, 0);
        }

        void SetBullet(LinkLabel link)
        {
            if (imageList == null || link.Image != null || defaultBulletImageIndex < 0 || defaultBulletImageIndex >= imageList.Images.Count)
                return;
            link.ImageList = imageList;
            link.ImageIndex = defaultBulletImageIndex;
            link.ImageAlign = ContentAlignment.MiddleLeft;
            link.TextAlign = ContentAlignment.MiddleLeft;
            link.Padding = new Padding(imageList.ImageSize.Width + 3, link.Padding.Top, link.Padding.Right, link.Padding.Bottom);
        }

        void group_CollapseChanged(object sender, EventArgs e)
        {
            ArrangeLinks();
        }

        #endregion

        #region Layout

        int ContentHeight()
        {
            int h = body.Padding.Vertical;
            foreach (Control c in body.Controls)
            {
                TaskBoxGroupPanel g = c as TaskBoxGroupPanel;
                if (g != null)
                    g.UpdateHeight();
                if (!hidden.Contains(c))
                    h += c.Height;
            }
            return h;
        }

        int PreferredBoxHeight()
        {
            return HeaderHeight + (collapsed ? 0 : ContentHeight() + 1);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Width, PreferredBoxHeight());
        }

        /// <summary>
        /// Places the body under the header and, with AutoHeight, fits the height to it.
        /// </summary>
        void ArrangeLinks()
        {
            if (updateCount > 0 || arranging)
                return;
            arranging = true;
            try
            {
                FitLinkHeights();
                int h = PreferredBoxHeight();
                if (autoHeight && !AutoSize)
                    Height = h;
                else if (AutoSize && Parent != null)
                    Parent.PerformLayout(this, "Bounds");
                body.SetBounds(1, HeaderHeight, Math.Max(0, Width - 2), Math.Max(0, Height - HeaderHeight - 1));
                body.Visible = !collapsed;
                body.Font = themeFormat.BodyFont;
            }
            finally
            {
                arranging = false;
            }
            Invalidate();
        }

        /// <summary>
        /// Each link gets the height of its caption wrapped to the width it has in the body or
        /// in its group.
        /// </summary>
        void FitLinkHeights()
        {
            int bodyWidth = Width - 2 - body.Padding.Horizontal;
            foreach (LinkLabel link in links)
            {
                int w = bodyWidth - link.Padding.Horizontal;
                TaskBoxGroupPanel group = link.Parent as TaskBoxGroupPanel;
                if (group != null)
                    w -= group.Padding.Horizontal;
                if (w <= 0)
                    continue;
                Size text = TextRenderer.MeasureText(link.Text, link.Font, new Size(w, int.MaxValue), TextFormatFlags.WordBreak);
                link.Height = text.Height + link.Padding.Vertical + 2;
            }
        }

        int lastWidth;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A new width wraps the captions differently.
            if (Width != lastWidth)
            {
                lastWidth = Width;
                ArrangeLinks();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // A box moved by the boxes above it folding keeps the height of its own content. The
            // height is set once the parent's layout is over, or that layout would undo it.
            if (autoHeight && !AutoSize && IsHandleCreated)
                BeginInvoke(new MethodInvoker(ArrangeLinks));
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            body.SetBounds(1, HeaderHeight, Math.Max(0, Width - 2), Math.Max(0, Height - HeaderHeight - 1));
        }

        #endregion

        #region Painting and header

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TaskBoxThemeFormat f = themeFormat;
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            if (Width > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(header, f.LeftHeaderColor, f.RightHeaderColor, LinearGradientMode.Horizontal))
                    e.Graphics.FillRectangle(brush, header);
            }
            TextRenderer.DrawText(e.Graphics, headerText, f.HeaderFont, new Rectangle(8, 0, Width - 34, HeaderHeight),
                headerHot ? f.HeaderTextHighlightColor : f.HeaderTextColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);

            Rectangle chevron = new Rectangle(Width - 23, (HeaderHeight - 18) / 2, 18, 18);
            Image image = collapsed ? (headerHot ? f.ChevronDownHighlight : f.ChevronDown)
                                    : (headerHot ? f.ChevronUpHighlight : f.ChevronUp);
            if (image != null)
                e.Graphics.DrawImage(image, Width - 5 - image.Width, (HeaderHeight - image.Height) / 2, image.Width, image.Height);
            else
                DrawChevron(e.Graphics, chevron, !collapsed, headerHot ? f.HeaderTextHighlightColor : f.HeaderTextColor);

            if (!collapsed && Height > HeaderHeight)
            {
                Rectangle rbody = new Rectangle(0, HeaderHeight, Width - 1, Height - HeaderHeight - 1);
                using (Brush brush = new SolidBrush(f.BodyColor))
                    e.Graphics.FillRectangle(brush, rbody);
                using (Pen pen = new Pen(f.BorderColor))
                    e.Graphics.DrawRectangle(pen, rbody);
            }
        }

        /// <summary>
        /// Double arrow of a fold button: pointing up when the content can fold, down otherwise.
        /// </summary>
        internal static void DrawChevron(Graphics g, Rectangle r, bool up, Color color)
        {
            using (Pen pen = new Pen(color, 2))
            {
                int cx = r.X + r.Width / 2;
                for (int i = 0; i < 2; i++)
                {
                    int y = r.Y + r.Height / 2 - 3 + i * 4;
                    if (up)
                        g.DrawLines(pen, new Point[] { new Point(cx - 4, y + 3), new Point(cx, y - 1), new Point(cx + 4, y + 3) });
                    else
                        g.DrawLines(pen, new Point[] { new Point(cx - 4, y - 1), new Point(cx, y + 3), new Point(cx + 4, y - 1) });
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetHeaderHot(e.Y < HeaderHeight);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHeaderHot(false);
        }

        void SetHeaderHot(bool hot)
        {
            if (headerHot == hot)
                return;
            headerHot = hot;
            Cursor = hot ? Cursors.Hand : Cursors.Default;
            Invalidate(new Rectangle(0, 0, Width, HeaderHeight));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Y < HeaderHeight)
            {
                collapsed = !collapsed;
                ArrangeLinks();
                Invalidate();
            }
        }

        #endregion
    }
}
