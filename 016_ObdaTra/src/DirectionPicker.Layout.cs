using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
    /// <summary>
    /// DirectionPicker's key-up handler, hit test, button layout and painting.
    /// </summary>
    public partial class DirectionPicker
    {
        private void OnKeyUpHandler(object sender, KeyEventArgs e)
        {
            if (keyDown && GetZoneFromKey(e) != -1)
            {
                keyDown = false;
                Invalidate();
                OnButtonUp(EventArgs.Empty);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Whether a zone is shown: MajorDirectionsOnly hides the corners, and the centre may be
        /// hidden on its own.
        /// </summary>
        private bool ZoneVisible(int zone)
        {
            if (majorDirectionsOnly && zone % 2 == 1 && zone != 5)
                return false;
            return zone != 5 || centerButtonVisible;
        }

        /// <summary>
        /// The visible zone 1-9 under a point, or -1.
        /// </summary>
        private int HitTest(int x, int y)
        {
            for (int zone = minZone; zone <= maxZone; zone++)
                if (ZoneVisible(zone) && GetButtonRectangle(zone).Contains(x, y))
                    return zone;
            return -1;
        }

        /// <summary>
        /// The zones as a 3 x 3 grid over InnerRectangle, laid out as a numeric keypad: 7 8 9 on
        /// top, 1 2 3 at the bottom.
        /// </summary>
        private Rectangle GetButtonRectangle(int zone)
        {
            Rectangle inner = InnerRectangle;
            int column = (zone - 1) % 3;
            int row = 2 - (zone - 1) / 3;
            int left = inner.X + column * inner.Width / 3;
            int top = inner.Y + row * inner.Height / 3;
            return new Rectangle(left, top, inner.X + (column + 1) * inner.Width / 3 - left, inner.Y + (row + 1) * inner.Height / 3 - top);
        }

        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
            DrawingHelpers.DrawBorder(pe, ClientRectangle, borderStyle, borderSide, borderLineColor);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (arrowAutoSize)
            {
                Rectangle cell = GetButtonRectangle(5);
                arrowSize = Math.Max(2, Math.Min(cell.Width, cell.Height) / 6);
            }
            for (int zone = minZone; zone <= maxZone; zone++)
                DrawButton(pe, zone);
        }
    }
}
