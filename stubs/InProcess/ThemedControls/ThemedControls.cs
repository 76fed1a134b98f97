// Stand-in for the outside themed-controls library SteepValley.Windows.Forms.ThemedControls,
// which is not served. Only what the project uses: the ThemeStyle names (FrameTaskPage,
// FrameRegFolders) and the IThemed interface that FrameTaskPage sets on the side-panel
// controls (implemented by TaskBox).
namespace SteepValley.Windows.Forms.ThemedControls
{
    /// <summary>Colour schemes of the Windows XP / Office task panes.</summary>
    public enum ThemeStyle
    {
        XPStyle,
        OfficeXPLunaBlue,
        Office2003,
        HomeStead,
        Metallic
    }

    /// <summary>A control that takes a colour scheme.</summary>
    public interface IThemed
    {
        ThemeStyle Theme { get; set; }
    }
}
