using System.Drawing;

namespace Mileren.MELREZA.Common.Properties
{
    /// <summary>
    /// Images of the common library.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 32×32 "information" picture of the question box: the system's own information icon.
        /// </summary>
        internal static Bitmap info
        {
            get { return SystemIcons.Information.ToBitmap(); }
        }
    }
}
