/*
 * A Button that keeps a theme handle, closing it when the button is disposed and when Windows
 * reports a theme change, then repainting.
 */
using System;
using System.Windows.Forms;

namespace ObdaTra {
    class ThemedButton : System.Windows.Forms.Button
    {
        bool mouseDown;
        bool mouseOver;

        // For theming
        private IntPtr hTheme;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (hTheme != IntPtr.Zero))
            {
                Win32Methods.CloseThemeData(hTheme);
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Drawing is left entirely to Button.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void WndProc(ref System.Windows.Forms.Message c)
        {
            base.WndProc(ref c);
            switch (c.Msg)
            {
                case Win32Methods.WM_THEMECHANGED :
                    // Setting the handle to zero after closing it keeps Dispose from closing it a
                    // second time, and Invalidate redraws the button in the new theme.
                    if (hTheme != IntPtr.Zero) 
                    {
                        Win32Methods.CloseThemeData(hTheme);
                        hTheme = IntPtr.Zero;
                    }
                    this.Invalidate();
                    break;
            }
        }
    }
}
