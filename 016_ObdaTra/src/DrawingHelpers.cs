using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObdaTra
{
    /// <summary>
    /// Drawing and text helpers shared by the controls.
    /// </summary>
    public static class DrawingHelpers
    {
        /// <summary>
        /// The lines of a text, split at "\r\n" and "\n".
        /// </summary>
        public static ArrayList SplitLines(string text)
        {
            return new ArrayList((text ?? string.Empty).Replace("\r\n", "\n").Split('\n'));
        }

        public static int GetBorderWidth(BorderStyleEx style)
        {
            if (style == BorderStyleEx.None)
                return 0;
            if (style == BorderStyleEx.FixedSingle)
                return 1;
            return SystemInformation.Border3DSize.Width;
        }

        public static void DrawBorder(PaintEventArgs pe, Rectangle bounds, BorderStyleEx style, BorderSide sides, Color lineColor)
        {
            if (style == BorderStyleEx.None)
                return;
            if (style == BorderStyleEx.FixedSingle)
            {
                using (Pen pen = new Pen(lineColor))
                {
                    int right = bounds.Right - 1, bottom = bounds.Bottom - 1;
                    if ((sides & BorderSide.Left) == BorderSide.Left) pe.Graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Left, bottom);
                    if ((sides & BorderSide.Top) == BorderSide.Top) pe.Graphics.DrawLine(pen, bounds.Left, bounds.Top, right, bounds.Top);
                    if ((sides & BorderSide.Right) == BorderSide.Right) pe.Graphics.DrawLine(pen, right, bounds.Top, right, bottom);
                    if ((sides & BorderSide.Bottom) == BorderSide.Bottom) pe.Graphics.DrawLine(pen, bounds.Left, bottom, right, bottom);
                }
                return;
            }
            ControlPaint.DrawBorder3D(pe.Graphics, bounds, (Border3DStyle)Enum.Parse(typeof(Border3DStyle), style.ToString().Substring(7)), (Border3DSide)sides);
        }

        public static void FillBackground(PaintEventArgs pe, Rectangle bounds, ColorStyle style, Color color1, Color color2)
        {
            if (bounds.Width < 1 || bounds.Height < 1)
                return;
            using (Brush brush = CreateStyleBrush(bounds, style, color1, color2))
                pe.Graphics.FillRectangle(brush, bounds);
        }

        /// <summary>
        /// A solid brush in color1, or a gradient from color1 to color2 across rect.
        /// </summary>
        public static Brush CreateStyleBrush(Rectangle rect, ColorStyle style, Color color1, Color color2)
        {
            if (style == ColorStyle.Solid || rect.Width < 1 || rect.Height < 1)
                return new SolidBrush(color1);
            return new LinearGradientBrush(rect, color1, color2, style == ColorStyle.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical);
        }

        public static void FillRectangleStyled(Graphics g, Rectangle rect, ColorStyle style)
        {
            using (Brush brush = CreateStyleBrush(rect, style, Color.Black, Color.White))
                g.FillRectangle(brush, rect);
        }

        public static DashStyle ToDashStyle(LineStyle style)
        {
            return (DashStyle)Enum.Parse(typeof(DashStyle), style.ToString());
        }

        /// <summary>
        /// Whether the mouse is over the control (a control or a popup form).
        /// </summary>
        public static bool IsMouseOverControl(Control control)
        {
            return control.RectangleToScreen(control.ClientRectangle).Contains(Control.MousePosition);
        }
    }
}
