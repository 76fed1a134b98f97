using System.Drawing;
using System.Windows.Forms;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// TabControl that can draw its tab headers in the page colours: with UserStyle on, each
    /// header is filled with its page's BackColor and written in the control's ForeColor.
    /// </summary>
    public class TabControlEx : TabControl
    {
        bool userStyle;

        public bool UserStyle
        {
            get { return userStyle; }
            set
            {
                userStyle = value;
                DrawMode = value ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (userStyle && e.Index >= 0 && e.Index < TabPages.Count)
            {
                TabPage page = TabPages[e.Index];
                using (Brush back = new SolidBrush(page.BackColor))
                    e.Graphics.FillRectangle(back, e.Bounds);
                // The selected header is written in bold so it stands out from the others.
                using (Font font = new Font(Font, e.Index == SelectedIndex ? FontStyle.Bold : FontStyle.Regular))
                    TextRenderer.DrawText(e.Graphics, page.Text, font, e.Bounds, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            base.OnDrawItem(e);
        }
    }
}
