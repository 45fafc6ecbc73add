using System;
using System.Runtime.InteropServices;

namespace ObdaTra
{
    /// <summary>
    /// The Windows entries the library imports; also the anchor type of its embedded bitmaps.
    /// </summary>
    public class Win32Methods
    {
        public const int WM_THEMECHANGED = 0x031A;

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("uxtheme.dll")]
        public static extern int CloseThemeData(IntPtr hTheme);
    }

    /// <summary>
    /// The callback of EnumFontFamiliesEx.
    /// </summary>
    public delegate bool CallBack(IntPtr lpelfe, IntPtr lpntme, int fontType, int lParam);
}
