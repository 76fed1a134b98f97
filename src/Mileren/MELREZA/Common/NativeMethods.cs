using System;
using System.Runtime.InteropServices;

namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// Caret position in client coordinates, as GetCaretPos returns it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// user32 calls of RegularTextBox. They exist on Windows only: Mono's Windows Forms draws its
    /// own text boxes and has no user32, so RegularTextBox does not call them there.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCaretPos(out POINT lpPoint);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
