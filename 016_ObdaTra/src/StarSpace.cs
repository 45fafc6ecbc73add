using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Timers;
using System.ComponentModel;

namespace ObdaTra
{
	/// <summary>
	/// The star space animation control.
	/// </summary>
	[DefaultProperty("Text"), ToolboxItem(true), System.Drawing.ToolboxBitmap(typeof(Win32Methods), "Resources.StarSpace.bmp")]
	public partial class StarSpace : System.Windows.Forms.Control
	{

		#region theStars

        /// <summary>
        /// One entry per star; rebuilt by InitializeStars whenever the size or the star count
        /// changes.
        /// </summary>
        private PaintRegion[] stars;
        /// <summary>
        /// Holds the Text split into lines, replaced on every Text change; GetLine indexes into it
        /// directly.
        /// </summary>
        private ArrayList textLines = new ArrayList();
        /// <summary>
        /// Widths for character codes 0 to 255 only, filled by MeasureCharWidths with the current
        /// font.
        /// </summary>
        private float[] charWidths = new float[256];
        /// <summary>
        /// Cleared when the font changes so that the widths are measured again before they are next
        /// used.
        /// </summary>
        private bool charWidthsMeasured = false;
        private int numberOfStars = 50;
        private int position = 0;
        private int backHorizontalSpeed = 0;
        private int backVerticalSpeed = 0;
        private int widthPercentBegin = 250;
        private int widthPercentEnd = 50;
        private int heightPercentBegin = 0;
        private int heightPercentEnd = 75;
        private bool freezeUnderMouse = false;
        private bool frozen = false;
        /// <summary>
        /// A System.Timers.Timer with the control as its SynchronizingObject, so TimerElapsed runs
        /// on the UI thread.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        private ColorStyle foreColorStyle = ColorStyle.Solid;
        private Color foreColor2 = System.Drawing.Color.White;
        private BorderStyleEx borderStyle = BorderStyleEx.Fixed3DSunken;
        private BorderSide borderSide = BorderSide.All;
        private Rectangle contentRectangle = Rectangle.Empty;
        private Color borderLineColor = Color.Black;

        /// <summary>
        /// Initializes a new instance of the <see cref="StarSpace"/> class
        /// </summary>
        public StarSpace()
            : base()
        {
            // DoubleBuffer together with AllPaintingInWmPaint keeps the per-tick repaint from
            // flickering; ResizeRedraw repaints the whole control on resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // The control is display-only and never takes keyboard focus.
            base.SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            this.ForeColor = System.Drawing.Color.White;
            this.MouseEnter += new EventHandler(ControlMouseEnter);
            this.MouseLeave += new EventHandler(ControlMouseLeave);
            this.SizeChanged += new EventHandler(ControlSizeChanged);
            this.FontChanged += new System.EventHandler(ControlFontChanged);
            // Ten ticks per second by default; UpdateTimeInterval changes this value.
            this.timer.Interval = 100;
            // With the control as SynchronizingObject, ticks run on the UI thread once the handle
            // exists, so TextRefresh handlers may change the control.
            this.timer.SynchronizingObject = this;
            this.timer.Elapsed += new ElapsedEventHandler(TimerElapsed);
            // The animation runs from construction onward, even in the designer, until Stop is
            // called.
            this.timer.Start();
            // Runs after the timer is started, so the first tick can come before the stars exist.
            this.InitializeStars();
        }

        /// <summary>
        /// Returns the <see cref="System.String"/> that represents the control.
        /// </summary>
        public override string ToString()
        {
            return "ObdaTra.StarSpace, Text: " + this.Text;
        }

        /// <summary>
        /// Measures every 8-bit character once per font, so drawing can sum the widths instead of
        /// measuring each string.
        /// </summary>
        internal void MeasureCharWidths(System.Drawing.Graphics g)
        {
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat
    (System.Drawing.StringFormat.GenericTypographic);
            // Without this flag MeasureString gives a trailing space no width, and a lone space
            // would measure as zero.
            stringFormat.FormatFlags = stringFormat.FormatFlags | StringFormatFlags.MeasureTrailingSpaces;
            PointF pt = new PointF(0, 0);

            for (int i = 0; i < 256; i++)
            {
                this.charWidths[i] = g.MeasureString(((char)i).ToString(), this.Font, pt, stringFormat).Width;
            }
            stringFormat.Dispose();
            charWidthsMeasured = true;
        }

        /// <summary>
        /// Starts the animation.
        /// </summary>
        public void Start()
        {
            timer.Start();
        }


        /// <summary>
        /// Stops the animation.
        /// </summary>
        public void Stop()
        {
            timer.Stop();
        }

        /// <summary>
        /// Resets the animation.
        /// </summary>
        public void Reset()
        {
            // Only the scroll position is reset; the stars and the timer keep their state.
            position = 0;
        }


        private void ControlSizeChanged(object sender, System.EventArgs e)
        {
            this.InitializeStars();
        }

        private void ControlFontChanged(object sender, System.EventArgs e)
        {
            charWidthsMeasured = false;
        }


        /// <summary>
        /// Returns the four corners of the trapezoid the text scrolls on: pt1 and pt2 are the far
        /// edge, pt3 and pt4 the near edge.
        /// </summary>
        private PointF[] GetPerspectivePoints()
        {
            PointF pt1, pt2, pt3, pt4;
            // Integer arithmetic: with a width of 256 and widthPercentEnd 50, the half-width is
            // 256*50/200 = 64, so the far edge runs from x 64 to 192.
            pt1 = new PointF(((ClientRectangle.X + ClientRectangle.Width / 2) - ClientRectangle.Width * widthPercentEnd / 200), ClientRectangle.Bottom - ClientRectangle.Height * heightPercentEnd / 100);
            pt2 = new PointF(((ClientRectangle.X + ClientRectangle.Width / 2) + ClientRectangle.Width * widthPercentEnd / 200), ClientRectangle.Bottom - ClientRectangle.Height * heightPercentEnd / 100);
            // The default widthPercentBegin of 250 makes the near edge 2.5 times the client width,
            // so it extends past both sides of the control.
            pt3 = new PointF(((ClientRectangle.X + ClientRectangle.Width / 2) - ClientRectangle.Width * widthPercentBegin / 200), ClientRectangle.Bottom - ClientRectangle.Height * heightPercentBegin / 100);
            pt4 = new PointF(((ClientRectangle.X + ClientRectangle.Width / 2) + ClientRectangle.Width * widthPercentBegin / 200), ClientRectangle.Bottom - ClientRectangle.Height * heightPercentBegin / 100);

            return new PointF[] { pt1, pt2, pt3, pt4 };
        }

        /// <summary>
        /// The index must lie in the range of textLines; nothing here checks the bounds.
        /// </summary>
        private string GetLine(int position)
        {
            return (string)this.textLines[position];
        }

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            if (freezeUnderMouse)
            {
                frozen = true;
            }
        }

        private void ControlMouseLeave(object sender, EventArgs e)
        {
            if (freezeUnderMouse)
            {
                frozen = false;
            }
        }

		#endregion

		#region Overrides

        /// <summary>
        /// Indicates the size of the control.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(256, 192);
            }
        }


        #region Public Properties
        /// <summary>
        /// The background text of the control representing the animation.
        /// </summary>
        /// <seealso cref="TextEditor"/>
        [EditorAttribute(typeof(TextEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (base.Text != value)
                {
                    base.Text = value;
                    // The line list is rebuilt only when the text really changes, so setting the
                    // same text again keeps the cached lines.
                    textLines = DrawingHelpers.SplitLines(value);
                }
            }
        }
        /// <summary>
        /// Indicates whether the motion in the control should be frozen when mouse is over.
        /// </summary>
        [Category("Behavior"), DefaultValue(false), Description("Indicates whether the motion in the control should be frozen when mouse is over.")]
        public bool FreezeUnderMouse
        {
            get { return freezeUnderMouse; }
            set
            {
                if (freezeUnderMouse != value) { freezeUnderMouse = value; }
            }
        }

        /// <summary>
        /// Determines moving speed of the background in the X direction.
        /// </summary>
        [Category("Behavior"), Description("Determines moving speed of the background in the X direction."), DefaultValue(0)]
        public int BackHorizontalSpeed
        {
            get { return backHorizontalSpeed; }
            set
            {
                if (backHorizontalSpeed != value) { backHorizontalSpeed = value; }
            }
        }
        /// <summary>
        /// Determines moving speed of the background in the Y direction.
        /// </summary>
        [Category("Behavior"), Description("Determines moving speed of the background in the Y direction."), DefaultValue(0)]
        public int BackVerticalSpeed
        {
            get { return backVerticalSpeed; }
            set
            {
                if (backVerticalSpeed != value) { backVerticalSpeed = value; }
            }
        }
        /// <summary>
        /// Determines the starting width in percentage of the client rectangle width.
        /// </summary>
        /// <value>The width in percentage.</value>
        [Category("Behavior"), Description("Determines the starting width in percentage of the client rectangle width."), DefaultValue(250)]
        public int WidthPercentBegin
        {
            get { return widthPercentBegin; }
            set
            {
                // Negative percentages are ignored silently and the old value is kept.
                if (value >= 0 && widthPercentBegin != value)
                {
                    if (widthPercentBegin != value)
                    {
                        widthPercentBegin = value;
                        this.Invalidate();
                    }
                }
            }
        }
        /// <summary>
        /// Determines the ending width in percentage of the client rectangle width.
        /// </summary>
        /// <value>The width in percentage.</value>
        [Category("Behavior"), Description("Determines the ending width in percentage of the client rectangle width."), DefaultValue(50)]
        public int WidthPercentEnd
        {
            get { return widthPercentEnd; }
            set
            {
                if (value >= 0 && widthPercentEnd != value)
                {
                    widthPercentEnd = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Determines the starting height in percentage of the client rectangle height.
        /// </summary>
        /// <value>The height in percentage.</value>
        [Category("Behavior"), Description("Determines the starting height in percentage of the client rectangle height."), DefaultValue(0)]
        public int HeightPercentBegin
        {
            get { return heightPercentBegin; }
            set
            {
                if (heightPercentBegin != value)
                {
                    heightPercentBegin = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Determines the ending height in percentage of the client rectangle height .
        /// </summary>
        /// <value>The height in percentage.</value>
        [Category("Behavior"), Description("Determines the ending height in percentage of the client rectangle height."), DefaultValue(75)]
        public int HeightPercentEnd
        {
            get { return heightPercentEnd; }
            set
            {
                if (heightPercentEnd != value)
                {
                    heightPercentEnd = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Determines the number of stars.
        /// </summary>
        /// <value>The number of stars.</value>
        [Category("Appearance"), Description("Determines the number of stars."), DefaultValue(50)]
        public int NumberOfStars
        {
            get { return numberOfStars; }
            set
            {
                if (numberOfStars != value)
                {
                    numberOfStars = value;
                    // Dropping the array makes InitializeStars build a new one of the new size
                    // instead of reusing the old.
                    if (stars != null)
                    {
                        stars = null;
                    }
                    this.InitializeStars();
                }
            }
        }
        /// <summary>
        /// The updating time interval in milliseconds.
        /// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(100), Description("The updating time interval in milliseconds.")]
        public int UpdateTimeInterval
        {
            // Timer.Interval is a double in milliseconds; the cast drops any fractional part.
            get { return (int)timer.Interval; }
            set
            {
                // Timer.Interval throws for values of zero or less, so the setter fails on those.
                if (timer.Interval != value)
                {
                    timer.Interval = value;
                }
            }
        }

        /// <summary>
        /// Occurs when the text will be refreshed.
        /// </summary>
        [Category("Behavior"), Browsable(true), Description("Occurs when the text will be refreshed.")]
        public event System.EventHandler TextRefresh;
        /// <summary>
        /// Occurs when the text will be refreshed.
        /// </summary>
        protected void OnTextRefresh(System.EventArgs e)
        {
            if (TextRefresh != null) { TextRefresh(this, e); }
        }

        /// <summary>
        /// The background color style of the control.
        /// </summary>
        /// <value>The color style.</value>
        [Category("Appearance"), Browsable(true), Description("The background color style of the control."), DefaultValue(ColorStyle.Solid)]
        public ColorStyle ForeColorStyle
        {
            get { return foreColorStyle; }
            set
            {
                if (foreColorStyle != value)
                {
                    foreColorStyle = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The first foreground color of the control.
        /// </summary>
        [Category("Appearance"), Browsable(true), Description("The first foreground color of the control."), DefaultValue(typeof(Color), "White")]
        public Color ForeColor1
        {
            // Forwards to the inherited ForeColor, which is hidden from the designer so that it
            // shows only as ForeColor1.
            get { return this.ForeColor; }
            set
            {
                if (this.ForeColor != value)
                {
                    this.ForeColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The second color for foreground painting.
        /// </summary>
        [Category("Appearance"), Browsable(true), Description("The second color for foreground painting."), DefaultValue(typeof(Color), "White")]
        public Color ForeColor2
        {
            get { return foreColor2; }
            set
            {
                if (foreColor2 != value)
                {
                    foreColor2 = value;
                    this.Invalidate();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// The color of the border line.
        /// </summary>
        [Category("Appearance"), Browsable(true), Description("The color of the border line."), DefaultValue(typeof(Color), "Black")]
        public Color BorderLineColor
        {
            get { return this.borderLineColor; }
            set
            {
                if (this.borderLineColor != value)
                {
                    this.borderLineColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// The border style of the control.
        /// </summary>
        /// <value>The color style.</value>
        [Category("Appearance"), Description("The border style of the control."), DefaultValue(BorderStyleEx.Fixed3DSunken)]
        public BorderStyleEx BorderStyle
        {
            get { return borderStyle; }
            set
            {
                if (borderStyle != value)
                {
                    borderStyle = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// The border sides of the control.
        /// </summary>
        [Category("Appearance"), Description("The border sides of the control."), DefaultValue(BorderSide.All)]
        public BorderSide BorderSide
        {
            get { return borderSide; }
            set
            {
                if (borderSide != value)
                {
                    borderSide = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The client area less the border width on each side named in borderSide; the same field
        /// is reused on each call instead of a new rectangle.
        /// </summary>
        private Rectangle ContentRectangle
        {
            get
            {
                // Example: a border width of 2 on all sides turns a 256 by 192 client area into X
                // 2, Y 2, 252 by 188.
                int borderWidth = DrawingHelpers.GetBorderWidth(borderStyle);
                contentRectangle.X = this.ClientRectangle.X;
                contentRectangle.Y = this.ClientRectangle.Y;
                contentRectangle.Width = this.ClientRectangle.Width;
                contentRectangle.Height = this.ClientRectangle.Height;
                if ((borderSide & BorderSide.Left) == BorderSide.Left)
                {
                    contentRectangle.X += borderWidth;
                    contentRectangle.Width -= borderWidth;
                }
                if ((borderSide & BorderSide.Top) == BorderSide.Top)
                {
                    contentRectangle.Y += borderWidth;
                    contentRectangle.Height -= borderWidth;
                }
                if ((borderSide & BorderSide.Right) == BorderSide.Right)
                {
                    contentRectangle.Width -= borderWidth;
                }
                if ((borderSide & BorderSide.Bottom) == BorderSide.Bottom)
                {
                    contentRectangle.Height -= borderWidth;
                }
                return contentRectangle;
            }
        }
        #endregion

		#region Old Properties
        /// <summary>
        /// Hide inherited member <see cref="System.Windows.Forms.Control.AllowDrop">AllowDrop</see> from <see cref="System.Windows.Forms.Control">Control</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }



        /// <summary>
        /// Hide inherited member <see cref="System.Windows.Forms.Control.BackColor">BackColor</see> from <see cref="System.Windows.Forms.Control">Control</see>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }




        /// <summary>
        /// Hide inherited member <see cref="System.Windows.Forms.Control.CausesValidation">CausesValidation</see> from <see cref="System.Windows.Forms.Control">Control</see>
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		new public bool CausesValidation
		{
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
		}

        /// <summary>
        /// Hide inherited member <see cref="System.Windows.Forms.Control.ImeMode">ImeMode</see> from <see cref="System.Windows.Forms.Control">Control</see>.
        /// </summary>
        protected override ImeMode DefaultImeMode
        {
            get
            {
                return ImeMode.Disable;
            }
        }

        /// <summary>
        /// Hide inherited member <see cref="System.Windows.Forms.Control.ImeMode">ImeMode</see> from <see cref="System.Windows.Forms.Control">Control</see>.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		new public ImeMode ImeMode
		{
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }


        /// <summary>
        /// Hide inherited member <see cref="System.Windows.Forms.Control.RightToLeft">RightToLeft</see> from <see cref="System.Windows.Forms.Control">Control</see>.
        /// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override RightToLeft RightToLeft
		{
            get
            {
                return base.RightToLeft;
            }
            set
            {
                base.RightToLeft = value;
            }
		}


        /// <summary>
        /// Hide inherited member <see cref="System.Windows.Forms.Control.TabStop">TabStop</see> from <see cref="System.Windows.Forms.Control">Control</see>.
        /// </summary>
        [Category("Behavior"), DefaultValue(false), Browsable(false), Description("Indicates whether the user can use the TAB key to give focus to the control.")]
        new public bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

		#endregion

        #region Old Events
        /// <summary>
        /// Hide event <see cref="System.Windows.Forms.Control.CausesValidationChanged">CausesValidationChanged</see> from <see cref="System.Windows.Forms.Control">Control</see>.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler CausesValidationChanged
        {
            add { base.CausesValidationChanged += value; }
            remove { base.CausesValidationChanged -= value; }
        }
        /// <summary>
        /// Hide event <see cref="System.Windows.Forms.Control.RightToLeftChanged">RightToLeftChanged</see> from <see cref="System.Windows.Forms.Control">Control</see>.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler RightToLeftChanged
        {
            add { base.RightToLeftChanged += value; }
            remove { base.RightToLeftChanged -= value; }
        }
        /// <summary>
        /// Hide event <see cref="System.Windows.Forms.Control.TabStopChanged">TabStopChanged</see> from <see cref="System.Windows.Forms.Control">Control</see>.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler TabStopChanged
        {
            add { base.TabStopChanged += value; }
            remove { base.TabStopChanged -= value; }
        }
        #endregion
		#endregion

	}
}
