using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
    /// <summary>
    /// NumericKeyPad's key-up handler, key layout and painting.
    /// </summary>
    public partial class NumericKeyPad
    {
        /// <summary>
        /// Column, row, column span and row span of each key in the 4 x 5 pad: NumLock / * - on
        /// top; 7 8 9 and a tall +; 4 5 6; 1 2 3 and a tall Enter; a wide 0 and the dot.
        /// </summary>
        private static readonly int[,] keyCells = {
            { 0, 4, 2, 1 }, { 0, 3, 1, 1 }, { 1, 3, 1, 1 }, { 2, 3, 1, 1 }, { 0, 2, 1, 1 }, { 1, 2, 1, 1 },
            { 2, 2, 1, 1 }, { 0, 1, 1, 1 }, { 1, 1, 1, 1 }, { 2, 1, 1, 1 }, { 2, 4, 1, 1 }, { 3, 3, 1, 2 },
            { 3, 1, 1, 2 }, { 0, 0, 1, 1 }, { 1, 0, 1, 1 }, { 2, 0, 1, 1 }, { 3, 0, 1, 1 } };

        private void NumericKeyPad_KeyUp(object sender, KeyEventArgs e)
        {
            if (mouseDownFake)
            {
                mouseDownFake = false;
                e.Handled = true;
                Invalidate();
                OnButtonUp(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The rectangle of a key inside InnerRectangle, ButtonGap apart from its neighbours and
        /// from the border.
        /// </summary>
        private Rectangle ButtonRectangle(int index)
        {
            if (index < buttonFirst || index > buttonLast)
                return Rectangle.Empty;
            Rectangle inner = InnerRectangle;
            inner.Inflate(-buttonGap, -buttonGap);
            int left = inner.X + keyCells[index, 0] * (inner.Width + buttonGap) / 4;
            int right = inner.X + (keyCells[index, 0] + keyCells[index, 2]) * (inner.Width + buttonGap) / 4 - buttonGap;
            int top = inner.Y + keyCells[index, 1] * (inner.Height + buttonGap) / 5;
            int bottom = inner.Y + (keyCells[index, 1] + keyCells[index, 3]) * (inner.Height + buttonGap) / 5 - buttonGap;
            return new Rectangle(left, top, right - left, bottom - top);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (fontAutoSize && !fontAutoSizeReset)
            {
                fontAutoSizeReset = true;
                ResizeFont(pe.Graphics);
            }
            for (int i = buttonFirst; i <= buttonLast; i++)
                DrawButton(pe, i);
        }

        /// <summary>
        /// Sizes the font so that every label fits inside its key.
        /// </summary>
        private void ResizeFont(Graphics g)
        {
            Rectangle cell = ButtonRectangle(1);
            float size = Math.Max(1f, (cell.Height - 4) * 0.5f * 72f / g.DpiY);
            using (Font probe = new Font(Font.FontFamily, size, Font.Style))
            {
                for (int i = buttonFirst; i <= buttonLast; i++)
                {
                    SizeF text = g.MeasureString(IconString(i), probe, 1000, StringFormat.GenericTypographic);
                    Rectangle rect = ButtonRectangle(i);
                    if (text.Width > rect.Width - 6)
                        size = Math.Min(size, Math.Max(1f, size * (rect.Width - 6) / text.Width));
                }
            }
            Font = new Font(Font.FontFamily, size, Font.Style);
        }
    }
}
