/*
 * Draws a horizontal bar inside a sunken 3D border, filled in proportion to where Value sits
 * between Minimum and Maximum. The three range setters together keep Minimum <= Value <= Maximum:
 * moving a bound drags the other values along, Value refuses anything outside the range, and
 * PerformStep clamps before it assigns. OnPaint redraws the bar from BarRectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
    /// <summary>
    /// A progress bar that fills from Minimum to Maximum inside a sunken border.
    /// </summary>
    [ToolboxItem(true)]
    public class ProgressBarPro : Control
    {
        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;
        private int step = 10;

        public ProgressBarPro()
        {
            // All painting happens in OnPaint into an off-screen buffer. Resizing repaints the
            // whole control because the bar width depends on the client size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        protected override Size DefaultSize
        {
            get { return new Size(150, 20); }
        }

        [Category("Behavior")]
        [DefaultValue(0)]
        public int Minimum
        {
            get { return this.minimum; }
            // Raising the minimum also pushes Maximum and Value up to it, so the range cannot
            // invert and Value stays inside it.
            set { this.minimum = value; if (this.maximum < value) this.maximum = value; if (this.value < value) this.value = value; Invalidate(); }
        }

        [Category("Behavior")]
        [DefaultValue(100)]
        public int Maximum
        {
            get { return this.maximum; }
            // This mirrors Minimum: lowering the maximum pulls Minimum and Value down to it.
            set { this.maximum = value; if (this.minimum > value) this.minimum = value; if (this.value > value) this.value = value; Invalidate(); }
        }

        /// <summary>
        /// The position of the bar; a value outside Minimum..Maximum is refused.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(0)]
        public int Value
        {
            get { return this.value; }
            set
            {
                if (value < this.minimum || value > this.maximum)
                    throw new ArgumentOutOfRangeException("Value", value, "Value must lie between Minimum and Maximum.");
                if (this.value != value) { this.value = value; Invalidate(); }
            }
        }

        [Category("Behavior")]
        [DefaultValue(10)]
        public int Step
        {
            get { return this.step; }
            set { this.step = value; }
        }

        /// <summary>
        /// Advances Value by Step, stopping at Maximum (or at Minimum for a negative step).
        /// </summary>
        public void PerformStep()
        {
            // The new value is clamped first so the Value setter does not throw at either end.
            // With a range of 0..100, Step 10 and Value 95, the sum 105 becomes 100.
            Value = Math.Max(this.minimum, Math.Min(this.maximum, this.value + this.step));
        }

        /// <summary>
        /// The filled part of the bar inside the border.
        /// </summary>
        internal Rectangle BarRectangle
        {
            get
            {
                Rectangle rect = ClientRectangle;
                int width = DrawingHelpers.GetBorderWidth(BorderStyleEx.Fixed3DSunken);
                rect.Inflate(-width, -width);
                int range = this.maximum - this.minimum;
                // For an inner width of 140 and Value 25 in 0..100, the bar is 140 * 25 / 100 = 35
                // pixels wide. The product is widened to long so it cannot overflow int. A zero or
                // inverted range gives an empty bar.
                rect.Width = range <= 0 ? 0 : (int)((long)rect.Width * (this.value - this.minimum) / range);
                return rect;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // The border spans the whole client area, and the bar, inset by the border width, is
            // filled inside it.
            DrawingHelpers.DrawBorder(pe, ClientRectangle, BorderStyleEx.Fixed3DSunken, BorderSide.All, Color.Black);
            pe.Graphics.FillRectangle(SystemBrushes.Highlight, BarRectangle);
        }
    }
}
