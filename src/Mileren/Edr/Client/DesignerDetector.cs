using System.ComponentModel;

namespace Mileren.Edr.Client
{
    /// <summary>
    /// Tells whether code runs inside the forms designer, where no data, files or server are
    /// available.
    /// </summary>
    public static class DesignerDetector
    {
        /// <summary>
        /// True in the designer: the license manager's usage mode is Designtime (set while the
        /// designer constructs components), or the component is sited in design mode. With a
        /// null component only the usage mode is asked.
        /// </summary>
        public static bool IsComponentInDesignMode(IComponent component)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;
            return component != null && component.Site != null && component.Site.DesignMode;
        }
    }
}
