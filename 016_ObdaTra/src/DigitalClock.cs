/*
 * A Windows Forms control that draws the current time as seven-segment LED digits and repaints
 * itself once a second. The constructor turns on double-buffered user painting and starts a timer
 * whose only job is to invalidate the control. OnPaintBackground fills the background and draws
 * the border through DrawingHelpers. OnPaint then formats DisplayTime with DateTimeFormat, shrinks
 * the area inside the border with ClientRect, measures and centres the string, and paints each
 * character as segments, dots or a blank gap. Every appearance setter stores its value and
 * invalidates, and many inherited members are hidden from the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ObdaTra;
using System.Timers;

namespace ObdaTra
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Win32Methods), "Resources.DigitalClock.bmp")]
    public class DigitalClock : Control
    {
        /// <summary>
        /// Pixels added after every character cell, separators included, both when measuring and
        /// when advancing x.
        /// </summary>
        private int digitGap = 3;
        private int segmentWidth = 3;
        private int segmentGap = 1;
        /// <summary>
        /// -100 is a marker meaning no fixed offset, so DisplayTime shows local time; any other
        /// value is an hour offset from UTC.
        /// </summary>
        private int timeZoneHour = -100;
        /// <summary>
        /// -100 here is read as zero minutes.
        /// </summary>
        private int timeZoneMinute = -100;
        private string dateTimeFormat = "HH:mm:ss";
        private System.Timers.Timer timer = new System.Timers.Timer();

        private BorderStyleEx borderStyle = BorderStyleEx.Fixed3DSunken;
        private BorderSide borderSide = BorderSide.All;
        /// <summary>
        /// Reused by ClientRect on every paint; Rectangle is a struct, so callers get a copy that
        /// later calls don't change.
        /// </summary>
        private Rectangle cRect = Rectangle.Empty;
        private Color borderLineColor = Color.Black;
        /// <summary>
        /// Padding between the border and the digits, applied only on the sides flagged in
        /// BorderSide.
        /// </summary>
        private int borderSpaceL = 2;
        private int borderSpaceR = 2;
        private int borderSpaceT = 2;
        private int borderSpaceB = 2;

        private ColorStyle foreStyle = ColorStyle.Solid;
        private Color foreColor2 = Color.Lime;
        private ColorStyle backStyle = ColorStyle.Solid;
        private Color backColor2 = Color.Black;
        /// <summary>
        /// Alpha (0 to 255) of ForeColor used for unlit segments; 32 leaves faint ghost digits
        /// behind the lit ones.
        /// </summary>
        private int digitBackVisibility = 32;

        /// <summary>
        /// Created lazily by the ToolTipText setter and disposed with the control.
        /// </summary>
        ToolTip toolTip = null;
        private string toolTipText = string.Empty;

        public DigitalClock()
        {
            // Double buffering avoids flicker on the once-a-second repaint, and ResizeRedraw is
            // needed because digit size follows the control height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.Selectable, false);
            // One tick a second, so formats with fractions of a second still change only once a
            // second.
            this.timer.Interval = 1000D;
            // The tick touches the control, so it is raised on the UI thread; the handler only
            // invalidates and does no drawing itself.
            this.timer.SynchronizingObject = this;
            this.timer.Elapsed += (sender, e) => Invalidate();
            this.timer.Start();
            // These set the base colours directly; ForeColor1 and BackColor1 are aliases for them.
            this.ForeColor = Color.Lime;
            this.BackColor = Color.Black;
        }

        /// <summary>
        /// On the finalizer path (disposing false) neither the timer nor the tooltip is touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timer and the tooltip are disposed only on the explicit dispose path, which
            // stops the ticks once the control is gone.
            if (disposing && this.timer != null)
            {
                this.timer.Dispose();
            }
            if (disposing && this.toolTip != null)
            {
                this.toolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Passed to DateTime.ToString on every paint, so an invalid format throws while painting;
        /// only digits, space, ':', '.' and '-' are drawn, and any other character leaves a blank
        /// separator-sized slot.
        /// </summary>
        [DefaultValue("HH:mm:ss")]
        [Category("Behavior")]
        [Description("Determines the format of displayed date and time.")]
        public string DateTimeFormat
        {
            get { return this.dateTimeFormat; }
            set { if (this.dateTimeFormat != value) { this.dateTimeFormat = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [DefaultValue(3)]
        [Browsable(true)]
        [Description("The gap between digits in pixels.")]
        public int DigitGap
        {
            get { return this.digitGap; }
            set { if (this.digitGap != value) { this.digitGap = value; Invalidate(); } }
        }

        [DefaultValue(3)]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("The width of the LED line segments.")]
        public int LEDSegmentWidth
        {
            get { return this.segmentWidth; }
            // Zero or negative values are ignored and the old width stays.
            set { if (value > 0 && this.segmentWidth != value) { this.segmentWidth = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [DefaultValue(1)]
        [Browsable(true)]
        [Description("The gap between LED line segments.")]
        public int LEDSegmentGap
        {
            get { return this.segmentGap; }
            // Zero or negative values are ignored, so segments always keep at least a one-pixel
            // gap.
            set { if (value > 0 && this.segmentGap != value) { this.segmentGap = value; Invalidate(); } }
        }

        [DefaultValue(-100)]
        [Browsable(true)]
        [Category("Behavior")]
        [Description("The time zone hour of the clock.")]
        public int TimeZoneHour
        {
            get { return this.timeZoneHour; }
            set { if (this.timeZoneHour != value) { this.timeZoneHour = value; Invalidate(); } }
        }

        [DefaultValue(-100)]
        [Browsable(true)]
        [Category("Behavior")]
        [Description("The time zone minute of the clock.")]
        public int TimeZoneMinute
        {
            get { return this.timeZoneMinute; }
            set { if (this.timeZoneMinute != value) { this.timeZoneMinute = value; Invalidate(); } }
        }

        protected override Size DefaultSize
        {
            get { return new Size(120, 31); }
        }

        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The color of the border line.")]
        public Color BorderLineColor
        {
            get { return this.borderLineColor; }
            set { if (this.borderLineColor != value) { this.borderLineColor = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [DefaultValue(BorderStyleEx.Fixed3DSunken)]
        [Description("The border style of the control.")]
        public BorderStyleEx BorderStyle
        {
            get { return this.borderStyle; }
            set { if (this.borderStyle != value) { this.borderStyle = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [DefaultValue(BorderSide.All)]
        [Description("The border sides of the control.")]
        public BorderSide BorderSide
        {
            get { return this.borderSide; }
            set { if (this.borderSide != value) { this.borderSide = value; Invalidate(); } }
        }

        /// <summary>
        /// Starts from ClientRectangle and removes border width plus padding on each flagged side;
        /// left and top move the origin and shrink the size, right and bottom only shrink it. If
        /// GetBorderWidth returns 2, a 120x31 control with all sides gives a 112x23 area at (4,4).
        /// Width or height can drop below 1 on small controls, which OnPaint checks.
        /// </summary>
        private Rectangle ClientRect()
        {
            int borderSize = DrawingHelpers.GetBorderWidth(this.borderStyle);
            this.cRect.X = ClientRectangle.X;
            this.cRect.Y = ClientRectangle.Y;
            this.cRect.Width = ClientRectangle.Width;
            this.cRect.Height = ClientRectangle.Height;

            if ((this.BorderSide & BorderSide.Left) == BorderSide.Left)
            {
                this.cRect.X += borderSize + this.borderSpaceL;
                this.cRect.Width -= borderSize + this.borderSpaceL;
            }

            if ((this.BorderSide & BorderSide.Top) == BorderSide.Top)
            {
                this.cRect.Y += borderSize + this.borderSpaceT;
                this.cRect.Height -= borderSize + this.borderSpaceT;
            }

            if ((this.BorderSide & BorderSide.Right) == BorderSide.Right)
            {
                this.cRect.Width -= borderSize + this.borderSpaceR;
            }

            if ((this.BorderSide & BorderSide.Bottom) == BorderSide.Bottom)
            {
                this.cRect.Height -= borderSize + this.borderSpaceB;
            }

            return this.cRect;
        }

        /// <summary>
        /// The segments lit for each digit, as bits a (top), b (upper right), c (lower right),
        /// d (bottom), e (lower left), f (upper left) and g (middle) from bit 0 up.
        /// </summary>
        internal static readonly int[] DigitSegments = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F };

        /// <summary>
        /// The time shown: local time, or UTC moved by TimeZoneHour and TimeZoneMinute when the
        /// hour is not -100.
        /// </summary>
        internal DateTime DisplayTime(DateTime utcNow)
        {
            // Only the hour marker selects local time; the minute marker alone does not.
            if (this.timeZoneHour == -100)
                return utcNow.ToLocalTime();
            int minute = this.timeZoneMinute == -100 ? 0 : this.timeZoneMinute;
            // At hour 0 the minutes are always added, since only a negative hour flips their sign.
            return utcNow.AddHours(this.timeZoneHour).AddMinutes(this.timeZoneHour < 0 ? -minute : minute);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // The time is read at paint time, not in the tick, so any repaint shows the current
            // time.
            string text = DisplayTime(DateTime.UtcNow).ToString(this.dateTimeFormat);
            Rectangle rect = ClientRect();
            // Nothing but the background and border is drawn when the inner area is empty.
            if (rect.Width < 1 || rect.Height < 1 || text.Length == 0)
                return;
            // A digit cell is half as wide as it is high; separators take one segment width.
            int digitWidth = rect.Height / 2;
            // Sums each cell plus its trailing digitGap; digits and spaces take digitWidth,
            // everything else one segment width.
            int width = 0;
            foreach (char c in text)
                width += (char.IsDigit(c) || c == ' ' ? digitWidth : this.segmentWidth) + this.digitGap;
            // Adding digitGap back drops the trailing gap so only the drawn cells are centred.
            // Example: height 23 gives digitWidth 11; "HH:mm:ss" measures 6*(11+3)+2*(3+3)=96, and
            // in a 112-wide area x = rect.X + (112-96+3)/2 = rect.X+9. Text wider than the area
            // starts at the left edge and is clipped on the right.
            float x = rect.X + Math.Max(0, (rect.Width - width + this.digitGap) / 2);
            // Unlit segments always use plain ForeColor with this alpha, not the second colour or
            // the colour style.
            Color unlit = Color.FromArgb(Math.Max(0, Math.Min(255, this.digitBackVisibility)), ForeColor);
            // The lit brush spans the whole inner area, so a gradient style runs across all digits
            // rather than per digit.
            using (Brush on = DrawingHelpers.CreateStyleBrush(rect, this.foreStyle, ForeColor, this.foreColor2))
            using (Brush off = new SolidBrush(unlit))
            {
                foreach (char c in text)
                {
                    if (char.IsDigit(c) || c == ' ')
                    {
                        // A space lights no segment but still draws all seven unlit, keeping its
                        // cell's ghost digit.
                        int lit = c == ' ' ? 0 : DigitSegments[c - '0'];
                        for (int segment = 0; segment < 7; segment++)
                            pe.Graphics.FillRectangle((lit & (1 << segment)) != 0 ? on : off, SegmentRectangle(segment, x, rect.Y, digitWidth, rect.Height));
                        x += digitWidth + this.digitGap;
                    }
                    else
                    {
                        if (c == ':' || c == '.')
                        {
                            // A colon draws squares centred at one quarter and three quarters of
                            // the height; a period starts at dot 3 and draws only the lower one.
                            for (int dot = c == ':' ? 1 : 3; dot <= 3; dot += 2)
                                pe.Graphics.FillRectangle(on, x, rect.Y + rect.Height * dot / 4 - this.segmentWidth / 2f, this.segmentWidth, this.segmentWidth);
                        }
                        else if (c == '-')
                        {
                            // A minus is a single segment-width square at mid-height, not a full
                            // bar.
                            pe.Graphics.FillRectangle(on, x, rect.Y + (rect.Height - this.segmentWidth) / 2f, this.segmentWidth, this.segmentWidth);
                        }
                        // Unknown characters still advance x, leaving an empty gap.
                        x += this.segmentWidth + this.digitGap;
                    }
                }
            }
        }

        /// <summary>
        /// Segment a..g of a digit cell, segmentGap away from its neighbours.
        /// </summary>
        private RectangleF SegmentRectangle(int segment, float x, float y, float width, float height)
        {
            // half is the top of the middle bar, since it is (height - w) / 2 down from y.
            float w = this.segmentWidth, gap = this.segmentGap, half = (height - w) / 2;
            switch (segment)
            {
                // Horizontal bars are inset by w+gap on each side so they do not touch the
                // vertical ones.
                case 0: return new RectangleF(x + w + gap, y, width - 2 * (w + gap), w);
                // Each vertical runs from gap below its outer bar to gap short of the middle bar's
                // centre line. Example: height 23, width 11, w 3, gap 1 gives half 10; the upper
                // right bar starts at y+4 and is 6.5 long, ending at y+10.5, just above the middle
                // bar's centre at y+11.5.
                case 1: return new RectangleF(x + width - w, y + w + gap, w, half - w - 2 * gap + w / 2);
                case 2: return new RectangleF(x + width - w, y + half + w / 2 + gap, w, half - w - 2 * gap + w / 2);
                case 3: return new RectangleF(x + w + gap, y + height - w, width - 2 * (w + gap), w);
                case 4: return new RectangleF(x, y + half + w / 2 + gap, w, half - w - 2 * gap + w / 2);
                case 5: return new RectangleF(x, y + w + gap, w, half - w - 2 * gap + w / 2);
                // Segment 6 (g) and any larger index fall through to the middle bar.
                default: return new RectangleF(x + w + gap, y + half, width - 2 * (w + gap), w);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            // The border is drawn here, under the digits, and OnPaint keeps inside it through
            // ClientRect.
            base.OnPaintBackground(pe);

            // A BackgroundImage set by the base call replaces the colour fill, but the border is
            // still drawn over it.
            if (this.BackgroundImage == null)
                DrawingHelpers.FillBackground(pe, ClientRectangle, this.backStyle, this.BackColor1, this.backColor2);

            DrawingHelpers.DrawBorder(pe, ClientRectangle, this.borderStyle, this.borderSide, this.borderLineColor);
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(ColorStyle.Solid)]
        [Description("The foreground color style of the control.")]
        public ColorStyle ForeColorStyle
        {
            get { return this.foreStyle; }
            set { if (this.foreStyle != value) { this.foreStyle = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Lime")]
        [Description("The first foreground color of the control.")]
        public Color ForeColor1
        {
            // Alias for ForeColor, which is hidden from the designer below.
            get { return this.ForeColor; }
            set { if (this.ForeColor != value) { this.ForeColor = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Lime")]
        [Description("The second foreground color of the control.")]
        public Color ForeColor2
        {
            // Second colour passed to CreateStyleBrush for the lit segments; unlit segments never
            // use it.
            get { return this.foreColor2; }
            set { if (this.foreColor2 != value) { this.foreColor2 = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(ColorStyle.Solid)]
        [Description("The background color style of the control.")]
        public ColorStyle BackColorStyle
        {
            get { return this.backStyle; }
            set { if (this.backStyle != value) { this.backStyle = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The first background color of the control.")]
        public Color BackColor1
        {
            // Alias for BackColor, the first colour passed to FillBackground.
            get { return this.BackColor; }
            set { if (this.BackColor != value) { this.BackColor = value; Invalidate(); } }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The second background color of the control.")]
        public Color BackColor2
        {
            get { return this.backColor2; }
            set { if (this.backColor2 != value) { this.backColor2 = value; Invalidate(); } }
        }

        /// <summary>
        /// Hidden from the designer in favour of ForeColor1, but still readable and writable from
        /// code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }


        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(32)]
        [Description("The background color style of digits.")]
        public int DigitBackVisibility
        {
            get { return this.digitBackVisibility; }
            set
            {
                // Values outside 0 to 255 are clamped: 0 hides unlit segments, 255 makes them look
                // the same as lit ones.
                if (this.digitBackVisibility != value)
                {
                    if (value < 0) this.digitBackVisibility = 0;
                    else if (value > 255) this.digitBackVisibility = 255;
                    else this.digitBackVisibility = value;
                    Invalidate();
                }
            }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("The tooltip text that is shown when the mouse pointer hovers over this control.")]
        public string ToolTipText
        {
            get { return this.toolTipText; }
            set
            {
                // The tooltip is created on the first set, even when the first value is empty.
                if (this.toolTip == null)
                {
                    this.toolTip = new ToolTip();
                    // Zero delay shows the tip at once, it stays up for 30 seconds, and ShowAlways
                    // shows it even when the form is inactive.
                    this.toolTip.AutomaticDelay = 0;
                    this.toolTip.AutoPopDelay = 30000;
                    this.toolTip.ShowAlways = true;
                }

                this.toolTip.Active = true;

                // SetToolTip and the empty-text check run only when the text actually changes.
                if (this.toolTipText != value)
                {
                    this.toolTipText = value;
                    this.toolTip.SetToolTip(this, this.toolTipText);

                    if (this.toolTipText == null || this.toolTipText == string.Empty)
                    {
                        this.toolTip.Active = false;
                    }
                }
            }
        }

        /// <summary>
        /// From here on, inherited members are hidden from the designer and IntelliSense but still
        /// forward to the base control, so code that uses them keeps working.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event EventHandler CausesValidationChanged
        {
            add { base.CausesValidationChanged += value; }
            remove { base.CausesValidationChanged -= value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event KeyEventHandler KeyUp
        {
            add { base.KeyUp += value; }
            remove { base.KeyUp -= value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event KeyEventHandler KeyDown
        {
            add { base.KeyDown += value; }
            remove { base.KeyDown -= value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event KeyPressEventHandler KeyPress
        {
            add { base.KeyPress += value; }
            remove { base.KeyPress -= value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set { base.RightToLeft = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event EventHandler RightToLeftChanged
        {
            add { base.RightToLeftChanged += value; }
            remove { base.RightToLeftChanged -= value; }
        }

        /// <summary>
        /// Defaults to false, matching the Selectable style turned off in the constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DefaultValue(false)]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event EventHandler TabStopChanged
        {
            add { base.TabStopChanged += value; }
            remove { base.TabStopChanged -= value; }
        }
    }
}
