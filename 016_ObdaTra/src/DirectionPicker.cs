using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;
using System.Timers;
using System.Runtime.CompilerServices;
using ObdaTra;
using System.ComponentModel.Design;

#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
namespace ObdaTra
{
    /// <summary>
    /// Represents a directional picker pad.
    /// </summary>
    [ToolboxBitmap(typeof(Win32Methods), "Resources.DirectionPicker.bmp")]
    [ToolboxItem(true)]
    [DefaultProperty("ForeColor")]
    [DefaultEvent("ButtonPress")]
    public partial class DirectionPicker : Control
    {

        #region Constructor
        public DirectionPicker()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker when the control
            // repaints on every press and release.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);

            // A held button repeats its down event every 200 ms until OnButtonUp stops the timer.
            repeatTimer.Interval = 200;
            // ButtonPress handlers touch controls, so the repeat is raised on the UI thread.
            repeatTimer.SynchronizingObject = this;
            repeatTimer.Elapsed += OnTimerElapsed;

            // Hook up focus/blur event handlers to invalidate
            this.GotFocus += OnGotFocusHandler;
            this.LostFocus += OnLostFocusHandler;

            // Handle keyboard events
            this.KeyDown += OnKeyDownHandler;
            this.KeyUp += OnKeyUpHandler;

            // Handle mouse events
            this.MouseDown += OnMouseDownHandler;
            this.MouseMove += OnMouseMoveHandler;
            this.MouseUp += OnMouseUpHandler;
        }
        #endregion

        #region Member Variables
        // Direction directive
        private DirectionType direction = DirectionType.None;	// The control's direction value

        // Control behavior
        private int arrowSize = 4;		// Size of the arrows
        private bool arrowFillSolid = true;		// Dictates whether to fill the arrows
        private bool arrowTailVisible = true;		// Dictates whether to draw the arrow tails
        private bool arrowAutoSize = true;		// Dictates whether to automatically adjust arrow size when control is resized
        private Color arrowBorderColor = Color.Black;	// The border color of the arrows
        private int arrowBorderWidth = 1;		// The border width of the arrows

        // Control Appearance
        private bool majorDirectionsOnly = false;	// Indicates whether only the major direction buttons are displayed.
        private bool centerButtonVisible = true;	// Indicates whether the center button is displayed.

        // Hit test
        private int activeZone = -1;		// The button zone the mouse cursor is over.
        private bool mouseDown = false;	// Indicates whether mouse button is down.
        private bool keyDown = false;	// Indicates whether a key is down.

        private int minZone = 1;		// Lower bound for a valid button zone
        private int maxZone = 9;		// Upper bound for a valid button zone

        // Button down events
        private System.Timers.Timer repeatTimer = new System.Timers.Timer();
        private EventHandler buttonDown;

        // Button press events
        private EventHandler buttonPress;

        // Button up events
        private EventHandler buttonUp;

        // Border
        private BorderStyleEx borderStyle = BorderStyleEx.None;
        private BorderSide borderSide = BorderSide.All;
        private Rectangle innerRectangle = Rectangle.Empty;
        private Color borderLineColor = Color.Black;

        // Tooltip Info
        private ToolTip toolTip = null;	// Tool tip control
        private string toolTipText = string.Empty;	// Tool tip text
        #endregion

        #region Public Methods
        public override string ToString()
        {
            return $"{nameof(ObdaTra)}.{nameof(DirectionPicker)}, Current Direction: {Direction}";
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timer and the tooltip are components and must be disposed explicitly. The
            // control's own disposal does not stop them.
            if (disposing && repeatTimer != null)
                repeatTimer.Dispose();
            if (disposing && toolTip != null)
                toolTip.Dispose();
            base.Dispose(disposing);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // The modifier bits are masked off, so Shift or Ctrl with these keys is still treated
            // as input.
            switch (keyData & Keys.KeyCode)
            {
                // Without this, Windows Forms would use the arrow and navigation keys to move
                // focus, and KeyDown would never see them.
                case Keys.Clear:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Insert:
                case Keys.Delete:
                    // We always process the arrow keys and the navigation keys.
                    return true;
            }
            return base.IsInputKey(keyData);
        }


        // Force paint method to redraw buttons' UI when the control gets focus
        private void OnGotFocusHandler(object sender, EventArgs e)
        {
            Invalidate();
        }

        // Force paint method to redraw buttons' UI when the control loses focus
        private void OnLostFocusHandler(object sender, EventArgs e)
        {
            Invalidate();
        }

        // Keyboard mode(Only func when control is focused)
        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            // Only one input source may drive the pad at a time. A key-down while the mouse is
            // held, or auto-repeated key-downs while a key is held, are ignored.
            if (mouseDown || keyDown)
            {
                return;
            }
            int zone = GetZoneFromKey(e);
            if (zone != -1)
            {
                ActiveZone = zone;
                OnButtonDown(EventArgs.Empty);
                e.Handled = true;
                // Key-up handling clears this flag. Until then, further key-downs are ignored.
                keyDown = true;
            }
        }

        // Hit test method
        private void OnMouseDownHandler(object sender, MouseEventArgs e)
        {
            // A click while a key is held, or a second button while the mouse is down, does not
            // start a new press.
            if (mouseDown || keyDown)
            {
                return;
            }
            // Focus is taken even for non-left buttons, so the pad shows its focus rectangle and
            // receives keys afterwards.
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                mouseDown = true;
                // Capture keeps mouse moves and the release coming to this control even when the
                // cursor leaves it. Without it, the button could stay pushed.
                Capture = true;
                ActiveZone = HitTest(e.X, e.Y);
                OnButtonDown(EventArgs.Empty);
            }
        }

        private void OnMouseMoveHandler(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                int zone = HitTest(e.X, e.Y);
                // Points outside every button keep the last active zone, so dragging off the pad
                // does not end the press.
                if (zone == -1)
                {
                    return;
                }

                // Moving onto a different button counts as a new down and restarts the repeat
                // interval. Moving within the same button does nothing.
                if (activeZone != zone)
                {
                    ActiveZone = zone;
                    OnButtonDown(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only a release that follows a press handled here raises ButtonUp. Stray releases are
        /// ignored.
        /// </summary>
        private void OnMouseUpHandler(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                mouseDown = false;
                this.Capture = false;
                Invalidate();
                OnButtonUp(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs on every repeat-timer tick. While focused, a held button fires another down event.
        /// When unfocused, only a held mouse keeps repeating. A key still marked as down is
        /// released here, because without focus its key-up may never arrive.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (Focused)
            {
                OnButtonDown(EventArgs.Empty);
            }
            else
            {
                if (mouseDown)
                {
                    OnButtonDown(EventArgs.Empty);
                }
                else
                {
                    if (keyDown)
                    {
                        keyDown = false;
                        this.Invalidate();
                        OnButtonUp(EventArgs.Empty);
                    }
                }
            }
        }

        //Draw button one by one
        private void DrawButton(PaintEventArgs pe, int zone)
        {
            // With only the major directions shown, the corner zones 1, 3, 7 and 9 are not drawn.
            // The centre 5 remains unless hidden separately.
            if (majorDirectionsOnly && zone != 2 && zone != 4 && zone != 6 && zone != 8 && zone != 5)
            {
                return;
            }
            if (!centerButtonVisible && zone == 5)
            {
                return;
            }
            Rectangle rect = GetButtonRectangle(zone);
            if (activeZone == zone)
            {
                // A pushed button's arrow is drawn one pixel right and down, so it appears pressed
                // in.
                if (mouseDown || keyDown)
                {
                    ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed);
                    DrawingHelpers.DrawDirectionMarker(pe.Graphics, ForeColor, arrowBorderColor, arrowBorderWidth, rect.X + rect.Width / 2 + 1, rect.Y + rect.Height / 2 + 1, arrowSize, zone, arrowFillSolid, arrowTailVisible, centerButtonVisible);
                }
                else
                {
                    ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal);
                    DrawingHelpers.DrawDirectionMarker(pe.Graphics, ForeColor, arrowBorderColor, arrowBorderWidth, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, arrowSize, zone, arrowFillSolid, arrowTailVisible, centerButtonVisible);
                }
                // The focus rectangle is drawn only on the active button, 4 pixels inside its
                // edge.
                if (Focused)
                {
                    Rectangle focusRect = Rectangle.Inflate(rect, -4, -4);
                    ControlPaint.DrawFocusRectangle(pe.Graphics, focusRect);
                    return;
                }
            }
            else
            {
                ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal);
                DrawingHelpers.DrawDirectionMarker(pe.Graphics, ForeColor, arrowBorderColor, arrowBorderWidth, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, arrowSize, zone, arrowFillSolid, arrowTailVisible, centerButtonVisible);
            }
        }

        /// <summary>
        /// Keys map to zones laid out like the numeric keypad: 7 8 9 on top, 4 5 6 in the middle, 1
        /// 2 3 at the bottom. The navigation keys sit where NumLock-off keypad keys would be. Any
        /// other key gives -1.
        /// </summary>
        private int GetZoneFromKey(KeyEventArgs e)
        {
            int zone = -1;

            switch (e.KeyCode)
            {
                case Keys.Home:
                case Keys.NumPad7:
                    zone = 7;
                    break;

                case Keys.End:
                case Keys.NumPad1:
                    zone = 1;
                    break;

                case Keys.Prior:
                case Keys.NumPad9:
                    zone = 9;
                    break;

                case Keys.PageDown:
                case Keys.NumPad3:
                    zone = 3;
                    break;

                case Keys.Up:
                case Keys.NumPad8:
                    zone = 8;
                    break;

                case Keys.Down:
                case Keys.NumPad2:
                    zone = 2;
                    break;

                case Keys.Left:
                case Keys.NumPad4:
                    zone = 4;
                    break;

                case Keys.Right:
                case Keys.NumPad6:
                    zone = 6;
                    break;

                case Keys.Clear:
                case Keys.NumPad5:
                    zone = 5;
                    break;
            }
            return zone;
        }

        // Synchronize direction
        private DirectionType GetDirectionFromZone(int zone)
        {
            DirectionType direction = DirectionType.None;
            switch (zone)
            {
                case 1:
                    direction = DirectionType.DownLeft;
                    break;

                case 2:
                    direction = DirectionType.Down;
                    break;

                case 3:
                    direction = DirectionType.DownRight;
                    break;

                case 4:
                    direction = DirectionType.Left;
                    break;

                case 5:
                    direction = DirectionType.Center;
                    break;

                case 6:
                    direction = DirectionType.Right;
                    break;

                case 7:
                    direction = DirectionType.UpLeft;
                    break;

                case 8:
                    direction = DirectionType.Up;
                    break;

                case 9:
                    direction = DirectionType.UpRight;
                    break;
            }
            return direction;
        }

        #region Overridden Members
        /// <summary>
        /// Overrides <see cref="Control.DefaultSize"/>.
        /// </summary>
        protected override Size DefaultSize
        {
            get { return new Size(80, 80); }
        }
        #endregion

        /// <summary>
        /// Not used.
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Current button zone the mouse cursor is over.
        /// </summary>
        private int ActiveZone
        {
            get { return activeZone; }
            set
            {
                // Only -1, meaning no zone, or a zone from 1 to 9 is stored. Other values are
                // dropped, but the control still repaints.
                if (value == -1 || (value >= minZone && value <= maxZone))
                {
                    if (activeZone != value)
                    {
                        activeZone = value;
                        // Direction always follows the active zone. Clearing the zone to -1 sets
                        // Direction to None.
                        Direction = GetDirectionFromZone(activeZone);
                    }
                }
                Invalidate();
            }
        }

        /// <summary>
        /// The value of the direction.
        /// </summary>
        [Editor(typeof(DirectionPickerValueEditor), typeof(UITypeEditor))]
        [Category("Behavior")]
        [DefaultValue(DirectionType.None)]
        [Description("The value of the direction.")]
        [Browsable(false)]
        public DirectionType Direction
        {
            get { return direction; }
            set
            {
                if (direction != value)
                {
                    direction = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The size of arrows.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(4)]
        [Description("The size of arrows.")]
        [Browsable(true)]
        public int ArrowSize
        {
            get { return arrowSize; }
            set
            {
                // The value must be positive. It is accepted only while ArrowAutoSize is false.
                if (value > 0 && !arrowAutoSize && arrowSize != value)
                {
                    arrowSize = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether to draw solid arrows.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Indicates whether to draw solid arrows.")]
        [Browsable(true)]
        public bool ArrowFillSolid
        {
            get { return arrowFillSolid; }
            set
            {
                if (arrowFillSolid != value)
                {
                    arrowFillSolid = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether to draw arrow tails.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Indicates whether to draw arrow tails.")]
        [Browsable(true)]
        public bool ArrowTailVisible
        {
            get { return arrowTailVisible; }
            set
            {
                if (arrowTailVisible != value)
                {
                    arrowTailVisible = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether to adjust the size of arrows automatically.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Indicates whether to adjust the size of arrows automatically.")]
        [Browsable(true)]
        public bool ArrowAutoSize
        {
            get { return arrowAutoSize; }
            set
            {
                if (arrowAutoSize != value)
                {
                    arrowAutoSize = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The border color of arrows.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The border color of arrows.")]
        public Color ArrowBorderColor
        {
            get { return arrowBorderColor; }
            set
            {
                if (arrowBorderColor != value)
                {
                    arrowBorderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The border width of arrows.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(1)]
        [Description("The border width of arrows.")]
        public int ArrowBorderWidth
        {
            get { return arrowBorderWidth; }
            set
            {
                // Widths of zero or less are ignored, so the arrow border always has at least one
                // pixel.
                if (value > 0 && arrowBorderWidth != value)
                {
                    arrowBorderWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether only the major directions are displayed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Indicates whether only the major directions are displayed.")]
        [Browsable(true)]
        public bool MajorDirectionsOnly
        {
            get { return majorDirectionsOnly; }
            set
            {
                if (majorDirectionsOnly != value)
                {
                    majorDirectionsOnly = value;
                    // When switching to major directions only, a selected corner zone would have no
                    // visible button, so the selection is cleared; the centre stays.
                    if (majorDirectionsOnly && activeZone != 2 && activeZone != 4 && activeZone != 6 && activeZone != 8 && activeZone != 5)
                    {
                        ActiveZone = -1;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Indicates whether to show the center button.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Indicates whether to show the center button.")]
        [Browsable(true)]
        public bool CenterButtonVisible
        {
            get { return centerButtonVisible; }
            set
            {
                if (centerButtonVisible != value)
                {
                    centerButtonVisible = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Event fired when a button is down.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is down.")]
        public event EventHandler ButtonDown
        {
            // The add and remove accessors lock the instance, so subscribing from other threads
            // does not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { buttonDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { buttonDown -= value; }
        }

        /// <summary>
        /// Throws a <see cref="ButtonDown"/> event.
        /// </summary>
        protected void OnButtonDown(EventArgs e)
        {
            // Each down also counts as a press: ButtonPress fires first, then ButtonDown.
            // Restarting the timer makes the next repeat come a full interval after the latest
            // down, so moving to a new zone or repeating never gives a short first interval.
            OnButtonPress(e);
            buttonDown?.Invoke(this, e);

            repeatTimer.Stop();
            repeatTimer.Start();
        }

        /// <summary>
        /// Event fired when a button is pressed.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is pressed.")]
        public event EventHandler ButtonPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { buttonPress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { buttonPress -= value; }
        }

        /// <summary>
        /// Throws a <see cref="ButtonPress"/> event.
        /// </summary>
        protected void OnButtonPress(EventArgs e)
        {
            buttonPress?.Invoke(this, e);
        }



        /// <summary>
        /// Event fired when a button is up.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is up.")]
        public event EventHandler ButtonUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { buttonUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { buttonUp -= value; }
        }

        /// <summary>
        /// Throws a <see cref="ButtonUp"/> event.
        /// </summary>
        protected void OnButtonUp(EventArgs e)
        {
            buttonUp?.Invoke(this, e);
            // Stopping the timer here is what ends repeating. Every release path must come through
            // this method.
            repeatTimer.Stop();
        }

        /// <summary>
        /// The border color of the control.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The color of the border line.")]
        public Color BorderLineColor
        {
            get { return borderLineColor; }
            set
            {
                if (borderLineColor != value)
                {
                    borderLineColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The border style of the control.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(BorderStyleEx.None)]
        [Description("The border style of the control.")]
        public BorderStyleEx BorderStyle
        {
            get { return borderStyle; }
            set
            {
                if (borderStyle != value)
                {
                    borderStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The border sides of the control.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(BorderSide.All)]
        [Description("The border sides of the control.")]
        public BorderSide BorderSide
        {
            get { return borderSide; }
            set
            {
                if (borderSide != value)
                {
                    borderSide = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns the rectangle of the control, less any area used by borders and padding.
        /// </summary>
        private Rectangle InnerRectangle
        {
            // The border width is taken off each side named in BorderSide. For example, an 80x80
            // client area with all sides and a 2-pixel border gives a rectangle at (2,2) sized
            // 76x76.
            get
            {
                int borderWidth = DrawingHelpers.GetBorderWidth(borderStyle);
                innerRectangle.X = base.ClientRectangle.X;
                innerRectangle.Y = base.ClientRectangle.Y;
                innerRectangle.Width = base.ClientRectangle.Width;
                innerRectangle.Height = base.ClientRectangle.Height;

                if ((borderSide & BorderSide.Left) == BorderSide.Left)
                {
                    innerRectangle.X += borderWidth;
                    innerRectangle.Width -= borderWidth;
                }
                if ((borderSide & BorderSide.Top) == BorderSide.Top)
                {
                    innerRectangle.Y += borderWidth;
                    innerRectangle.Height -= borderWidth;
                }
                if ((borderSide & BorderSide.Right) == BorderSide.Right)
                {
                    // The right and bottom sides only shrink the size, because the origin is
                    // already past the left and top borders.
                    innerRectangle.Width -= borderWidth;
                }
                if ((borderSide & BorderSide.Bottom) == BorderSide.Bottom)
                {
                    innerRectangle.Height -= borderWidth;
                }

                return innerRectangle;
            }
        }

        /// <summary>
        /// Gets or sets the ToolTip text for this button.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("The tooltip text that is shown when the mouse pointer hovers over this control.")]
        public string ToolTipText
        {
            get { return toolTipText; }
            // The ToolTip is created lazily on the first assignment and reused afterwards.
            set
            {
                // Create the tooltip if it doesn't exist
                if (toolTip == null)
                {
                    toolTip = new ToolTip();

                    // Give them the quick tips
                    toolTip.AutomaticDelay = 0;

                    // Display tooltip for 30 seconds.
                    toolTip.AutoPopDelay = 30000;

                    // Do not required the button to be active
                    toolTip.ShowAlways = true;
                }

                // Always activate the new tooltip
                toolTip.Active = true;

                // Is the btton already showing this tooltip text?
                if (toolTipText != value)
                {
                    toolTipText = value;

                    // Associate the Tooltip with this control.
                    toolTip.SetToolTip(this, toolTipText);

                    // If empty text, deactivate the ToolTip control
                    if (toolTipText == null || toolTipText == string.Empty)
                    {
                        toolTip.Active = false;
                    }
                }
            }
        }

        #region Hidden Base Members
        /// <summary>
        /// Hides <see cref="Control.AllowDrop"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }

        /// <summary>
        /// Hides <see cref="Control.BackColor"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Hides <see cref="Control.BackgroundImage"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// Hides <see cref="Control.CausesValidation"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }
        /// <summary>
        /// Hides <see cref="Control.CausesValidationChanged"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler CausesValidationChanged
        {
            add { base.CausesValidationChanged += value; }
            remove { base.CausesValidationChanged -= value; }
        }

        /// <summary>
        /// Hides <see cref="Control.Font"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        /// <summary>
        /// Gets the default Input Method Editor (IME) mode supported by the control.
        /// </summary>
        protected override ImeMode DefaultImeMode
        {
            get { return ImeMode.Disable; }
        }

        /// <summary>
        /// Hides <see cref="Control.ImeMode"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }
        /// <summary>
        /// Hides <see cref="Control.RightToLeft"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set { base.RightToLeft = value; }
        }
        /// <summary>
        /// Hides <see cref="Control.RightToLeftChanged"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler RightToLeftChanged
        {
            add { base.RightToLeftChanged += value; }
            remove { base.RightToLeftChanged -= value; }
        }
        #endregion
    }
}
#pragma warning restore CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
