using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
    /// <summary>
    /// A progress bar that fills from Minimum to Maximum, drawn in the house style: a BorderStyleEx
    /// border and ColorStyle fills for the bar and the background.
    /// </summary>
    [ToolboxItem(true)]
    public class ProgressBarPro : Control
    {
        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;
        private int step = 10;
        private BorderStyleEx borderStyle = BorderStyleEx.Fixed3DSunken;
        private BorderSide borderSide = BorderSide.All;
        private Color borderLineColor = Color.Black;
        private ColorStyle barColorStyle = ColorStyle.Solid;
        private Color barColor1 = SystemColors.Highlight;
        private Color barColor2 = SystemColors.HighlightText;
        private ColorStyle backColorStyle = ColorStyle.Solid;
        private Color backColor2 = SystemColors.Control;

        public ProgressBarPro()
        {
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
            set { this.minimum = value; if (this.maximum < value) this.maximum = value; if (this.value < value) this.value = value; Invalidate(); }
        }

        [Category("Behavior")]
        [DefaultValue(100)]
        public int Maximum
        {
            get { return this.maximum; }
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
            Value = Math.Max(this.minimum, Math.Min(this.maximum, this.value + this.step));
        }

        [Category("Appearance")]
        [DefaultValue(BorderStyleEx.Fixed3DSunken)]
        public BorderStyleEx BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(BorderSide.All)]
        public BorderSide BorderSide
        {
            get { return this.borderSide; }
            set { this.borderSide = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Black")]
        public Color BorderLineColor
        {
            get { return this.borderLineColor; }
            set { this.borderLineColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(ColorStyle.Solid)]
        public ColorStyle BarColorStyle
        {
            get { return this.barColorStyle; }
            set { this.barColorStyle = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Highlight")]
        public Color BarColor1
        {
            get { return this.barColor1; }
            set { this.barColor1 = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "HighlightText")]
        public Color BarColor2
        {
            get { return this.barColor2; }
            set { this.barColor2 = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(ColorStyle.Solid)]
        public ColorStyle BackColorStyle
        {
            get { return this.backColorStyle; }
            set { this.backColorStyle = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Control")]
        public Color BackColor2
        {
            get { return this.backColor2; }
            set { this.backColor2 = value; Invalidate(); }
        }

        /// <summary>
        /// The filled part of the bar inside the border.
        /// </summary>
        internal Rectangle BarRectangle
        {
            get
            {
                Rectangle rect = ClientRectangle;
                int width = DrawingHelpers.GetBorderWidth(this.borderStyle);
                rect.Inflate(-width, -width);
                int range = this.maximum - this.minimum;
                rect.Width = range <= 0 ? 0 : (int)((long)rect.Width * (this.value - this.minimum) / range);
                return rect;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
            if (this.BackgroundImage == null)
                DrawingHelpers.FillBackground(pe, ClientRectangle, this.backColorStyle, BackColor, this.backColor2);
            DrawingHelpers.DrawBorder(pe, ClientRectangle, this.borderStyle, this.borderSide, this.borderLineColor);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Rectangle bar = BarRectangle;
            if (bar.Width < 1 || bar.Height < 1)
                return;
            using (Brush brush = DrawingHelpers.CreateStyleBrush(bar, this.barColorStyle, this.barColor1, this.barColor2))
                pe.Graphics.FillRectangle(brush, bar);
        }
    }
}
