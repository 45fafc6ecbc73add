/*
 * Renders a usage meter as rows of rectangles or as concentric arcs, lit from the bottom or the
 * centre in proportion to where Value sits between Minimum and Maximum, together with a caption.
 * Value is clamped on every write, and changing either bound reapplies that clamp through the
 * Value setter. OnPaint calls GetStacks, which lays out layers inside MeterRectangle (the content
 * area minus the measured caption) and uses LitLayers to turn Value into a count of lit layers.
 * The caption is then drawn over ContentRectangle using the same TextAlign. A WinForms timer can
 * drive a random walk of Value as a demo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
    /// <summary>
    /// The shape of a usage indicator's stacks.
    /// </summary>
    public enum UsageIndicatorStackStyle
    {
        /// <summary>Upright columns of layers side by side.</summary>
        Bar,
        /// <summary>A circle cut into sectors, its layers rings from the centre out.</summary>
        Pie,
        /// <summary>Columns whose layers are broken into cells.</summary>
        Broken,
        /// <summary>Columns rising in steps from left to right.</summary>
        Step
    }

    /// <summary>
    /// A usage meter: layers LayerThickness thick and StackGap apart, lit up to Value in
    /// StackColor, in StackCount stacks shaped as StackStyle says, with Text as a caption in which
    /// {Value}, {Minimum} and {Maximum} stand for those values.
    /// </summary>
    [ToolboxItem(true)]
    public class UsageIndicator : Control
    {
        private int value = 0;
        private int minimum = 0;
        private int maximum = 100;
        private Color stackColor = Color.Lime;
        private int stackCount = 2;
        private UsageIndicatorStackStyle stackStyle = UsageIndicatorStackStyle.Bar;
        private int stackGap = 2;
        private int layerThickness = 2;
        private ContentAlignment textAlign = ContentAlignment.BottomCenter;
        /// <summary>
        /// The timer is created by the first StartDemo call and disposed together with the control.
        /// </summary>
        private Timer demoTimer = null;
        private Random random = new Random();

        public UsageIndicator()
        {
            // Every pixel is painted in OnPaint into a buffer, and the layout is recomputed from
            // the client size on each resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            BackColor = Color.Black;
            ForeColor = Color.Lime;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.demoTimer != null)
                this.demoTimer.Dispose();
            base.Dispose(disposing);
        }

        [Category("Behavior")]
        [DefaultValue(0)]
        public int Value
        {
            get { return this.value; }
            // Out-of-range values are clamped rather than refused. If Minimum exceeds Maximum, the
            // outer Math.Max makes Minimum win.
            set { this.value = Math.Max(this.minimum, Math.Min(this.maximum, value)); Invalidate(); }
        }

        [Category("Behavior")]
        [DefaultValue(0)]
        public int Minimum
        {
            get { return this.minimum; }
            // Reassigning Value clamps the current value to the new bound and repaints. Maximum is
            // left as it is.
            set { this.minimum = value; Value = this.value; }
        }

        [Category("Behavior")]
        [DefaultValue(100)]
        public int Maximum
        {
            get { return this.maximum; }
            // Reassigning Value clamps the current value to the new bound and repaints; Minimum is
            // left as it is.
            set { this.maximum = value; Value = this.value; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Lime")]
        public Color StackColor
        {
            get { return this.stackColor; }
            set { this.stackColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(2)]
        public int StackCount
        {
            get { return this.stackCount; }
            // This sets the number of columns, or of sectors in Pie style. Column widths and
            // sector angles are both divided by it.
            set { this.stackCount = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(UsageIndicatorStackStyle.Bar)]
        public UsageIndicatorStackStyle StackStyle
        {
            get { return this.stackStyle; }
            set { this.stackStyle = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(2)]
        public int StackGap
        {
            get { return this.stackGap; }
            // Pixels between layers and between columns. In Pie style the same number is also the
            // degrees trimmed from each side of a sector.
            set { this.stackGap = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(2)]
        public int LayerThickness
        {
            get { return this.layerThickness; }
            // The height of a layer in pixels, which is also the pen width for Pie rings.
            set { this.layerThickness = value; Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(ContentAlignment.BottomCenter)]
        public ContentAlignment TextAlign
        {
            get { return this.textAlign; }
            // Decides both where the caption is drawn and which edge band MeterRectangle takes
            // away from the meter.
            set { this.textAlign = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The caption is built from Text, so a new text can change both the drawn string and
            // the size of the meter area.
            Invalidate();
        }

        /// <summary>
        /// Sets the gauge moving by itself through usage-like values, twice a second.
        /// </summary>
        public void StartDemo()
        {
            // The timer is built only once; later calls just restart it.
            if (this.demoTimer == null)
            {
                this.demoTimer = new Timer();
                this.demoTimer.Interval = 500;
                this.demoTimer.Tick += (sender, e) => DemoStep();
                // Random.Next excludes its upper bound, so the +1 lets the starting value fall
                // anywhere in Minimum..Maximum inclusive.
                Value = this.random.Next(this.minimum, this.maximum + 1);
            }
            this.demoTimer.Start();
        }

        internal void DemoStep()
        {
            int range = this.maximum - this.minimum;
            // Moves by up to a quarter of the range in either direction, and the Value setter
            // clamps the result. With 0..100 the step lies in -25..25; a zero range gives a step
            // of 0.
            Value = this.value + this.random.Next(-range / 4, range / 4 + 1);
        }

        /// <summary>
        /// The caption: Text with {Value}, {Minimum} and {Maximum} replaced.
        /// </summary>
        internal string Caption
        {
            get
            {
                // A null Text counts as empty, which gives an empty caption and leaves the whole
                // content rectangle to the meter.
                return (Text ?? string.Empty).Replace("{Value}", this.value.ToString())
                    .Replace("{Minimum}", this.minimum.ToString()).Replace("{Maximum}", this.maximum.ToString());
            }
        }

        internal Rectangle ContentRectangle
        {
            get
            {
                Rectangle rect = ClientRectangle;
                // Leaves a fixed 2-pixel margin on every side.
                rect.Inflate(-2, -2);
                return rect;
            }
        }

        /// <summary>
        /// The part of the content rectangle left to the meter beside the caption.
        /// </summary>
        internal Rectangle MeterRectangle
        {
            get
            {
                Rectangle rect = ContentRectangle;
                Size text = TextRenderer.MeasureText(Caption, Font);
                // The alignment's enum name is matched by prefix and suffix. Top* and Bottom* cut
                // a band of text height off that edge, MiddleLeft and MiddleRight cut a strip of
                // text width, and MiddleCenter leaves the caption over the meter.
                string align = this.textAlign.ToString();
                if (Caption.Length == 0)
                    return rect;
                if (align.StartsWith("Top"))
                    return new Rectangle(rect.X, rect.Y + text.Height, rect.Width, rect.Height - text.Height);
                if (align.StartsWith("Bottom"))
                    return new Rectangle(rect.X, rect.Y, rect.Width, rect.Height - text.Height);
                if (align.EndsWith("Left"))
                    return new Rectangle(rect.X + text.Width, rect.Y, rect.Width - text.Width, rect.Height);
                if (align.EndsWith("Right"))
                    return new Rectangle(rect.X, rect.Y, rect.Width - text.Width, rect.Height);
                return rect;
            }
        }

        /// <summary>
        /// The number of layers lit out of count for the current value.
        /// </summary>
        internal int LitLayers(int count)
        {
            int range = this.maximum - this.minimum;
            // Rounds to the nearest layer: 10 layers with Value 37 in 0..100 gives 3.7, so 4 are
            // lit. Math.Round sends halves to even, so 2.5 gives 2. A zero or inverted range
            // lights no layers.
            return range <= 0 ? 0 : (int)Math.Round((double)count * (this.value - this.minimum) / range);
        }

        /// <summary>
        /// The layers of each stack, from the bottom (or the centre) out, and how many of them are
        /// lit: rectangles for columns, the bounds of the rings for Pie.
        /// </summary>
        internal List<Rectangle>[] GetStacks(out int[] lit)
        {
            Rectangle meter = MeterRectangle;
            // Each layer takes its thickness plus one gap. The layer counts below add one gap to
            // the available space because the last layer needs no gap after it.
            int step = this.layerThickness + this.stackGap;
            List<Rectangle>[] stacks = new List<Rectangle>[this.stackCount];
            lit = new int[this.stackCount];
            if (this.stackStyle == UsageIndicatorStackStyle.Pie)
            {
                int radius = Math.Min(meter.Width, meter.Height) / 2;
                // With radius 40, thickness 2 and gap 2: step is 4, rings = 42 / 4 = 10, and the
                // outer radii run 2, 6, ..., 38.
                int rings = Math.Max(0, (radius + this.stackGap) / step);
                Point center = new Point(meter.X + meter.Width / 2, meter.Y + meter.Height / 2);
                for (int s = 0; s < this.stackCount; s++)
                {
                    stacks[s] = new List<Rectangle>();
                    for (int r = 1; r <= rings; r++)
                    {
                        int outer = r * step - this.stackGap;
                        stacks[s].Add(new Rectangle(center.X - outer, center.Y - outer, outer * 2, outer * 2));
                    }
                    // Every sector gets the same rings and the same number of lit rings.
                    lit[s] = LitLayers(rings);
                }
                return stacks;
            }
            // Columns share the width left after the gaps. For a 100-pixel meter, 2 stacks and gap
            // 2, each column is (100 - 2) / 2 = 49 wide, starting at offsets 0 and 51.
            int width = Math.Max(0, (meter.Width - this.stackGap * (this.stackCount - 1)) / this.stackCount);
            int fullLayers = Math.Max(0, (meter.Height + this.stackGap) / step);
            // A single lit level, computed from the full height, applies to every stack.
            int level = LitLayers(fullLayers);
            for (int s = 0; s < this.stackCount; s++)
            {
                stacks[s] = new List<Rectangle>();
                int x = meter.X + s * (width + this.stackGap);
                // Step columns grow with their index: with 15 layers and 2 stacks the heights are
                // 7 and 15. The lit level stays absolute, so a short column lights at most its own
                // layers.
                int layers = this.stackStyle == UsageIndicatorStackStyle.Step ? fullLayers * (s + 1) / this.stackCount : fullLayers;
                for (int l = 0; l < layers; l++)
                {
                    // Layers are stacked upward from the meter's bottom. With step 4 and gap 2,
                    // layer 0 covers the last two pixel rows.
                    int y = meter.Bottom - (l + 1) * step + this.stackGap;
                    if (this.stackStyle == UsageIndicatorStackStyle.Broken)
                    {
                        // Cells are twice as wide as they are thick. A width of 49 with thickness
                        // 2 and gap 2 gives (49 + 2) / 6 = 8 cells.
                        int cells = Math.Max(1, (width + this.stackGap) / (this.layerThickness * 2 + this.stackGap));
                        for (int c = 0; c < cells; c++)
                            stacks[s].Add(new Rectangle(x + c * (this.layerThickness * 2 + this.stackGap), y, this.layerThickness * 2, this.layerThickness));
                    }
                    else
                    {
                        stacks[s].Add(new Rectangle(x, y, width, this.layerThickness));
                    }
                }
                // Rectangles were added one layer at a time from the bottom, so the first lit[s]
                // entries form whole bottom layers. perLayer converts a layer count into a
                // rectangle count for Broken.
                int perLayer = layers == 0 ? 1 : stacks[s].Count / layers;
                lit[s] = Math.Min(layers, level) * perLayer;
            }
            return stacks;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            int[] lit;
            List<Rectangle>[] stacks = GetStacks(out lit);
            // Unlit layers use the stack colour at alpha 48, a faint version of the lit ones.
            Color unlit = Color.FromArgb(48, this.stackColor);
            using (Brush on = new SolidBrush(this.stackColor))
            using (Brush off = new SolidBrush(unlit))
            using (Pen onPen = new Pen(this.stackColor, this.layerThickness))
            using (Pen offPen = new Pen(unlit, this.layerThickness))
            {
                float sweep = 360f / this.stackCount;
                for (int s = 0; s < stacks.Length; s++)
                {
                    for (int l = 0; l < stacks[s].Count; l++)
                    {
                        Rectangle r = stacks[s][l];
                        if (this.stackStyle == UsageIndicatorStackStyle.Pie)
                        {
                            int half = this.layerThickness / 2;
                            // A pen stroke is centred on its path, so shrinking the bounds by half
                            // the thickness keeps the ring's outer edge at the layer's outer
                            // radius.
                            r.Inflate(-half, -half);
                            // Sectors start at -90 degrees (the top) and go clockwise, each
                            // trimmed by StackGap degrees at both ends. Two stacks with gap 2 draw
                            // from -88 and 92 degrees, each sweeping 176. Inner rings come first,
                            // so lit rings fill from the centre outward.
                            if (r.Width > 0)
                                g.DrawArc(l < lit[s] ? onPen : offPen, r, -90 + s * sweep + this.stackGap, sweep - 2 * this.stackGap);
                        }
                        else
                        {
                            g.FillRectangle(l < lit[s] ? on : off, r);
                        }
                    }
                }
            }
            using (StringFormat format = new StringFormat())
            using (Brush text = new SolidBrush(ForeColor))
            {
                string align = this.textAlign.ToString();
                // Uses the same name matching as MeterRectangle, so the caption lands in the band
                // left free for it; with MiddleCenter it is drawn over the meter.
                format.LineAlignment = align.StartsWith("Top") ? StringAlignment.Near : align.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Center;
                format.Alignment = align.EndsWith("Left") ? StringAlignment.Near : align.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Center;
                g.DrawString(Caption, Font, text, ContentRectangle, format);
            }
        }
    }
}
