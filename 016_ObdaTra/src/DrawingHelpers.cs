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
        /// An arrow around (centerX, centerY) pointing the way of a keypad zone (8 up, 2 down,
        /// 4 left, 6 right, 7 9 1 3 the diagonals), with a tail when tailVisible, filled when
        /// fillSolid and outlined in border; zone 5 gets a round centre mark.
        /// </summary>
        public static void DrawDirectionMarker(Graphics g, Color fill, Color border, int borderWidth, int centerX, int centerY, int size, int zone, bool fillSolid, bool tailVisible, bool centerButtonVisible)
        {
            PointF[] shape;
            if (zone == 5)
            {
                shape = new PointF[16];
                for (int i = 0; i < shape.Length; i++)
                    shape[i] = new PointF(centerX + size * (float)Math.Cos(i * Math.PI / 8), centerY + size * (float)Math.Sin(i * Math.PI / 8));
            }
            else
            {
                float dx = (zone - 1) % 3 - 1, dy = 1 - (zone - 1) / 3;
                float length = (float)Math.Sqrt(dx * dx + dy * dy);
                dx /= length; dy /= length;
                // Along the arrow (a) and across it (c), from the centre.
                Func<float, float, PointF> at = (a, c) => new PointF(centerX + dx * a - dy * c, centerY + dy * a + dx * c);
                float head = tailVisible ? 0 : -size * 0.75f;
                if (tailVisible)
                    shape = new[] { at(size * 1.5f, 0), at(head, size * 1.2f), at(head, size * 0.45f), at(-size * 1.5f, size * 0.45f), at(-size * 1.5f, -size * 0.45f), at(head, -size * 0.45f), at(head, -size * 1.2f) };
                else
                    shape = new[] { at(size * 0.75f, 0), at(head, size * 1.2f), at(head, -size * 1.2f) };
            }
            if (fillSolid)
                using (Brush brush = new SolidBrush(fill))
                    g.FillPolygon(brush, shape);
            using (Pen pen = new Pen(border, borderWidth))
                g.DrawPolygon(pen, shape);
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
