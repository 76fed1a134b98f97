/*
 * Holds the look of a task box as plain settable properties, which ExpandableObjectConverter lets
 * a property grid unfold. The constructor sets Tahoma fonts and then the default blue colours.
 * LoadScheme replaces only the colours, always through SetColors, so the border is white in every
 * scheme. The chevron bitmaps are never set here and stay null until a caller assigns them.
 */
using System.ComponentModel;
using System.Drawing;
using SteepValley.Windows.Forms.ThemedControls;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Colours, fonts and fold images of a TaskBox. LoadScheme sets the colours of a theme; the
    /// fonts and images stay as set.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TaskBoxThemeFormat
    {
        public Color BodyColor { get; set; }
        public Font BodyFont { get; set; }
        public Color BodyTextColor { get; set; }
        public Color BorderColor { get; set; }
        public Bitmap ChevronDown { get; set; }
        public Bitmap ChevronDownHighlight { get; set; }
        public Bitmap ChevronUp { get; set; }
        public Bitmap ChevronUpHighlight { get; set; }
        public Font HeaderFont { get; set; }
        public Color HeaderTextColor { get; set; }
        public Color HeaderTextHighlightColor { get; set; }
        public Color LeftHeaderColor { get; set; }
        public Color RightHeaderColor { get; set; }

        public TaskBoxThemeFormat()
        {
            // Fonts are created only here; LoadScheme never touches them, so fonts a caller sets
            // survive a scheme change.
            BodyFont = new Font("Tahoma", 8F);
            HeaderFont = new Font("Tahoma", 8F, FontStyle.Bold);
            // Loading a scheme last fills all seven colour properties, so none is left as
            // Color.Empty after construction.
            LoadScheme(ThemeStyle.OfficeXPLunaBlue);
        }

        /// <summary>
        /// XP and Office 2003 share the blue pane colours; HomeStead is olive and Metallic silver.
        /// </summary>
        public void LoadScheme(ThemeStyle theme)
        {
            switch (theme)
            {
                case ThemeStyle.HomeStead:
                    SetColors(Color.FromArgb(246, 246, 236), Color.FromArgb(86, 102, 45), Color.FromArgb(224, 231, 184),
                        Color.FromArgb(114, 146, 29), Color.FromArgb(255, 252, 236), Color.FromArgb(224, 231, 184));
                    break;
                case ThemeStyle.Metallic:
                    SetColors(Color.FromArgb(240, 241, 245), Color.FromArgb(63, 61, 61), Color.FromArgb(196, 200, 212),
                        Color.FromArgb(126, 124, 124), Color.White, Color.FromArgb(214, 215, 224));
                    break;
                // Every style not listed above, OfficeXPLunaBlue among them, gets the blue
                // colours.
                default:
                    SetColors(Color.FromArgb(197, 210, 240), Color.FromArgb(33, 93, 198), Color.FromArgb(66, 142, 255),
                        Color.FromArgb(33, 93, 198), Color.White, Color.FromArgb(197, 210, 240));
                    break;
            }
        }

        /// <summary>
        /// Argument order matters: the second argument is the header text colour and the fourth is
        /// the body text colour. For example, HomeStead passes (86, 102, 45) as header text and
        /// (114, 146, 29) as body text.
        /// </summary>
        void SetColors(Color body, Color text, Color highlight, Color bodyText, Color left, Color right)
        {
            BodyColor = body;
            BorderColor = Color.White;
            HeaderTextColor = text;
            HeaderTextHighlightColor = highlight;
            BodyTextColor = bodyText;
            LeftHeaderColor = left;
            RightHeaderColor = right;
        }
    }
}
