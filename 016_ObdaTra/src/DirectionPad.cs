using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ObdaTra
{
    /// <summary>
    /// Represents a direction controller allowing a user to select a compass 
    /// direction.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Win32Methods), "Resources.DirectionPad.bmp")]
    [DefaultEvent("ButtonPress")]
    [DefaultProperty("ForeColor")]
    public partial class DirectionPad : Control
    {
        /// <summary>
        /// Cell numbers follow the numeric keypad layout: 7-8-9 on the top row, 4-5-6 in the middle
        /// and 1-2-3 on the bottom, so 5 is the centre and 8 is up.
        /// </summary>
        private DirectionType direction;
        private int arrowSize;
        private bool arrowFillUsingFilledColor;
        private bool arrowTailVisible;
        private bool arrowAutoSize;
        private Color arrowBorderColor;
        private int arrowBorderWidth;
        private bool majorDirectionsOnly;
        private bool centerButtonVisible;
        /// <summary>
        /// Holds a cell number from 1 to 9, or -1 when no cell is active; it starts at -1.
        /// </summary>
        private int activeButton;
        private bool mouseDown;
        private bool keyDown;
        /// <summary>
        /// Together with endButton this bounds the cell numbers ActiveButton accepts, 1 through 9
        /// inclusive.
        /// </summary>
        private int startButton;
        private int endButton;

        /// <summary>
        /// This is a System.Timers.Timer, so Elapsed is raised on a thread-pool thread and not on
        /// the UI thread; every handler reached from OnTimerElapsed runs off the UI thread.
        /// </summary>
        private System.Timers.Timer timer;

        private EventHandler buttonDownEvent;
        private EventHandler buttonPressEvent;
        private EventHandler buttonUpEvent;

        private BorderStyleEx borderStyle;
        private BorderSide borderSides;
        private Rectangle drawRect;

        private Color borderLineColor;

        private ToolTip toolTip;
        private string toolText;

        /// <summary>
        /// Initializes a new instance of the DirectionPad class.
        /// </summary>
        public DirectionPad()
		{
            this.direction = DirectionType.None;
            this.arrowSize = 4;
            this.arrowFillUsingFilledColor = true;
            this.arrowTailVisible = true;
            this.arrowAutoSize = true;
            this.arrowBorderColor = Color.Black;
            this.arrowBorderWidth = 1;
            this.majorDirectionsOnly = false;
            this.centerButtonVisible = true;
            this.activeButton = -1;
            this.mouseDown = false;
            this.keyDown = false;
            this.startButton = 1;
            this.endButton = 9;

            // Created here and released in Dispose; it runs only between a button-down and the
            // matching button-up.
            this.timer = new System.Timers.Timer();


            this.borderStyle = BorderStyleEx.None;
            this.borderSides = BorderSide.All;
            this.drawRect = Rectangle.Empty;

            this.borderLineColor = Color.Black;

            this.toolTip = null;
            this.toolText = string.Empty;

            //
            // style settings
            //
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            //
            // timer settings
            //
            this.timer.Interval = 200.0;
            // The repeat touches the control and the button handlers, so it runs on the UI thread.
            this.timer.SynchronizingObject = this;
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimerElapsed);

            // Both the gain and the loss of focus repaint the control, because the focus rectangle
            // on the active cell depends on Focused.
            this.GotFocus += new System.EventHandler(this.OnSelectionChanged);
            this.LostFocus += new System.EventHandler(this.OnDirectionPad_LostFocus);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDirectionPad_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnDirectionPad_KeyUp);

            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDirectionPad_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnDirectionPad_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnDirectionPad_MouseUp);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "ObdaTra.DirectionPad, Current Direction: " + this.Direction.ToString();
        }
        /// <summary>
        /// Called by the .NET Framework to dispose of this control's resources.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; false if only 
        /// unmanaged resources should be released.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The timer and the tooltip need explicit disposal; once the timer is disposed,
            // OnButtonDown can no longer restart it.
            if (disposing)
            {
                if (this.timer != null)
                    this.timer.Dispose();
                if (this.toolTip != null)
                    this.toolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Determines whether the control should handle the char key or pass 
        /// it on to the parent control.
        /// </summary>
        /// <param name="keyData">One of the Keys values.</param>
        /// <returns>
        /// true if the char key should be handled by the control; otherwise, 
        /// false.
        /// </returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // The modifier bits are masked off, so Shift+Left is accepted as an input key just
            // like Left. PageUp and PageDown are missing from this list, yet
            // CellNumberFromKeyEventArgs maps them to cells 9 and 3.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Clear:
                case Keys.Home:
                case Keys.End:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Insert:
                case Keys.Delete:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        private void OnDirectionPad_LostFocus(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        private void OnDirectionPad_KeyDown(object sender, KeyEventArgs e)
        {
            // While a press is still in progress from either the mouse or the keyboard, a second
            // one is ignored, so only one cell is active at a time.
            if (this.mouseDown || this.keyDown)
                return;

            // Determine which button was pressed
            int btnIndex = this.CellNumberFromKeyEventArgs(e);

            // If a valid button was pressed...
            if (btnIndex != -1)
            {
                this.ActiveButton = btnIndex;

                this.OnButtonDown(EventArgs.Empty);
                e.Handled = true;
                // keyDown is set after OnButtonDown has run; the key-up, or the first tick
                // without focus, releases the key press.
                this.keyDown = true;
            }
        }
        private void OnDirectionPad_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.keyDown && this.CellNumberFromKeyEventArgs(e) != -1)
            {
                this.keyDown = false;
                this.Invalidate();
                this.OnButtonUp(EventArgs.Empty);
                e.Handled = true;
            }
        }
        private void OnDirectionPad_MouseDown(object sender, MouseEventArgs e)
        {
            // If the mouse is already down, just return
            if (this.mouseDown  || this.keyDown)
                return;

            // Make sure the control has the focus
            this.Focus();

            // Only respond to left mouse button presses
            if (e.Button == MouseButtons.Left)
            {
                this.mouseDown = true;
                // Capture keeps MouseMove and MouseUp coming even after the pointer leaves the
                // control.
                this.Capture = true;

                // Determine the button that was clicked
                this.ActiveButton = this.CellNumberFromClientXY(e.X, e.Y);

                // Fire buttondown event
                this.OnButtonDown(EventArgs.Empty);
            }
        }
        private void OnDirectionPad_MouseMove(object sender, MouseEventArgs e)
        {
            // Only capture the mouse move when the mouse is down
            if (this.mouseDown == true)
            {
                // Get the button from the mouse location
                int btnVal = this.CellNumberFromClientXY(e.X, e.Y);

                // Ignore positions that are not over a button
                if (btnVal == -1)
                    return;

                // See if the button the user clicked on is a different button
                // than the previous button
                if (this.activeButton != btnVal)
                {
                    // Sliding onto a different cell raises a fresh ButtonDown and restarts the
                    // repeat interval.
                    this.ActiveButton = btnVal;

                    // fire button down events
                    this.OnButtonDown(EventArgs.Empty);
                }
            }
        }
        private void OnDirectionPad_MouseUp(object sender, MouseEventArgs e)
        {
            // If left mouse button released while the mouse is down...
            if (this.mouseDown == true)
            {
                this.mouseDown = false;
                this.Capture = false;
                // The repaint draws the active cell in its raised state again, because mouseDown
                // is now false.
                this.Invalidate();

                // Fire buttonup event
                this.OnButtonUp(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs on the UI thread. The order of the checks matters: while the control has focus it
        /// keeps repeating until the key or the mouse button is released.
        /// </summary>
        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.Focused == true)
            {
                this.OnButtonDown(EventArgs.Empty);
                return;
            }

            if (this.mouseDown == true)
            {
                this.OnButtonDown(EventArgs.Empty);
                return;
            }

            // A key press behaves like a single tap: once one tick passes without focus or the
            // mouse, the press ends with ButtonUp and the timer stops.
            if (this.keyDown == true)
            {
                this.keyDown = false;
                this.Invalidate();

                this.OnButtonUp(EventArgs.Empty);
            }
        }
        /// <summary>
        /// i is a cell number from 1 to 9.
        /// </summary>
        private void DrawButton(PaintEventArgs pe, int i)
        {
            if (this.majorDirectionsOnly == true)
            {
                // In major-only mode only the four edge cells and the centre are drawn, so the
                // diagonal cells 1, 3, 7 and 9 are left blank.
                if (i != 2 && i != 4 && i != 6 && i != 8 && i != 5)
                    return;
            }

            // This check comes after the major filter, so it also hides the centre when major-only
            // mode is on.
            if (this.centerButtonVisible == false && i == 5)
                return;

            Rectangle rect = this.GetButtonRectangle(i);

            // The active cell gets special drawing only when it is visible.
            if (this.activeButton == i)
            {
                if (this.mouseDown == true || this.keyDown == true)
                {
                    ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed);
                    // The arrow moves 1 pixel down and to the right while the button is pushed,
                    // matching the sunken 3D face.
                    DrawingHelper.DrawArrow(pe.Graphics, this.ForeColor, 
                        this.arrowBorderColor, this.arrowBorderWidth, 
                        rect.X + rect.Width / 2 + 1, rect.Y + rect.Height / 2 + 1, this.arrowSize,
                        i, this.arrowFillUsingFilledColor, this.arrowTailVisible,
                        this.centerButtonVisible);
                }
                else
                {
                    ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal);
                    DrawingHelper.DrawArrow(pe.Graphics, this.ForeColor,
                        this.arrowBorderColor, this.arrowBorderWidth,
                        rect.X + rect.Width / 2, rect.Y + rect.Height / 2, this.arrowSize,
                        i, this.arrowFillUsingFilledColor, this.arrowTailVisible,
                        this.centerButtonVisible);
                }

                if (this.Focused == true)
                {
                    // The focus rectangle is inset 4 pixels on each side so it sits inside the
                    // bevel of the button; for a 26-pixel cell it comes out at 18 pixels.
                    Rectangle focusRect = Rectangle.Inflate(rect, -4, -4);
                    ControlPaint.DrawFocusRectangle(pe.Graphics, focusRect);
                }
            }
            else
            {
                ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal);
                DrawingHelper.DrawArrow(pe.Graphics, this.ForeColor,
                        this.arrowBorderColor, this.arrowBorderWidth,
                        rect.X + rect.Width / 2, rect.Y + rect.Height / 2, this.arrowSize,
                        i, this.arrowFillUsingFilledColor, this.arrowTailVisible,
                        this.centerButtonVisible);
            }
        }

        /// <summary>
        /// Returns -1 for any key that has no entry in the map, so the caller ignores it.
        /// </summary>
        private int CellNumberFromKeyEventArgs(KeyEventArgs e)
        {
            int cell = -1;

            // e.KeyCode already has the modifiers stripped, so Shift+Home still selects cell 7.
            switch (e.KeyCode)
            {
                // button -7-
                case Keys.Home:
                case Keys.NumPad7:
                    cell = 7;
                    break;
                // button -1-
                case Keys.End:
                case Keys.NumPad1:
                    cell = 1;
                    break;
                // button -9-
                case Keys.PageUp:
                case Keys.NumPad9:
                    cell = 9;
                    break;
                // button -3-
                case Keys.PageDown:
                case Keys.NumPad3:
                    cell = 3;
                    break;
                // button -8-
                case Keys.Up:
                case Keys.NumPad8:
                    cell = 8;
                    break;
                // button -2-
                case Keys.Down:
                case Keys.NumPad2:
                    cell = 2;
                    break;
                // button -4-
                case Keys.Left:
                case Keys.NumPad4:
                    cell = 4;
                    break;
                // button -6-
                case Keys.Right:
                case Keys.NumPad6:
                    cell = 6;
                    break;
                // button -5-
                case Keys.Clear:
                case Keys.NumPad5:
                    cell = 5;
                    break;
            }

            return cell;
        }
        /// <summary>
        /// Any value outside 1 to 9, including -1, maps to DirectionType.None.
        /// </summary>
        private DirectionType DirectionFromCell(int cell)
        {
            DirectionType current = DirectionType.None;

            // Map cell value to a direction and set the current direction
            switch (cell)
            {
                case 1:
                    current = DirectionType.DownLeft;
                    break;
                case 2:
                    current = DirectionType.Down;
                    break;
                case 3:
                    current = DirectionType.DownRight;
                    break;
                case 4:
                    current = DirectionType.Left;
                    break;
                case 5:
                    current = DirectionType.Center;
                    break;
                case 6:
                    current = DirectionType.Right;
                    break;
                case 7:
                    current = DirectionType.UpLeft;
                    break;
                case 8:
                    current = DirectionType.Up;
                    break;
                case 9:
                    current = DirectionType.UpRight;
                    break;
            }

            return current;
        }

        #region Properties
        /// <summary>
        /// Gets the recommended size for the DirectionPad control.
        /// </summary>
        /// <value>
        /// A size representing 80, 80.
        /// </value>
        protected override Size DefaultSize
        {
            // 80 by 80 divides into cells of about 26 pixels each.
            get { return new Size(80, 80); }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        /// <value>
        /// An empty string ("").
        /// </value>
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Accepts only -1 or a value from startButton to endButton; any other value is ignored. It
        /// repaints in every case, even when nothing changed.
        /// </summary>
        private int ActiveButton
        {
            get { return this.activeButton; }
            set
            {
                if (value == -1 || (value >= this.startButton && value <= this.endButton))
                {
                    if (this.activeButton != value)
                    {
                        this.activeButton = value;
                        // Direction is set only from here: a change of cell changes Direction, but
                        // setting Direction does not move activeButton.
                        this.Direction = DirectionFromCell(this.activeButton);
                    }
                }

                this.Invalidate();
            }
        }
        #endregion

        #region Custom Properties and Events
        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        [Category("Behavior")]
        [Browsable(false)]
        [DefaultValue(DirectionType.None)]
        [Description("The value of the direction.")]
        [Editor(typeof(DirectionPadValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DirectionType Direction
        {
            get { return this.direction; }
            // Setting Direction from outside only repaints. activeButton, and with it the
            // highlighted cell, does not follow.
            set
            {
                if (this.direction != value)
                {
                    this.direction = value;

                    this.Invalidate();
                }
            }
        }


        /// <summary>
        /// Gets or sets the size of arrows.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(4)]
        [Description("The size of arrows.")]
        public int ArrowSize
        {
            get { return this.arrowSize; }
            set
            {
                // ArrowAutoSize has no setter and starts out true, so this setter never changes
                // arrowSize and the value stays 4.
                if (value > 0 && this.arrowAutoSize == false)
                {
                    if (this.arrowSize != value)
                    {
                        this.arrowSize = value;

                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether arrows are drawn solid.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Indicates whether to draw solid arrows.")]
        public bool ArrowFillSolid
        {
            get { return this.arrowFillUsingFilledColor; }
            set
            {
                if (this.arrowFillUsingFilledColor != value)
                {
                    this.arrowFillUsingFilledColor = value;

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the triangle tail is drawn.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Indicates whether to draw arrow tails.")]
        public bool ArrowTailVisible
        {
            get { return this.arrowTailVisible; }
            set
            {
                if (this.arrowTailVisible != value)
                {
                    this.arrowTailVisible = value;

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the arrow size should be 
        /// auto adjusted to fit the size of the control.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Indicates whether to adjust the size of arrows automatically.")]
        public bool ArrowAutoSize
        {
            get { return this.arrowAutoSize; }
            set
            {
                if (this.arrowAutoSize != value)
                {
                    this.arrowAutoSize = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border color of the arrow or triangle.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The border color of arrows.")]
        public Color ArrowBorderColor
        {
            get { return this.arrowBorderColor; }
            set
            {
                if (this.arrowBorderColor != value)
                {
                    this.arrowBorderColor = value;

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the width in pixels of the border of the arrow or 
        /// triangle.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(1)]
        [Description("The border width of arrows.")]
        public int ArrowBorderWidth
        {
            get { return this.arrowBorderWidth; }
            set
            {
                // Values of zero and below are ignored silently, so the width is always at least
                // 1.
                if (value > 0 && this.arrowBorderWidth != value)
                {
                    this.arrowBorderWidth = value;

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show only major 
        /// directions.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Indicates whether only the major directions are displayed.")]
        public bool MajorDirectionsOnly
        {
            get { return this.majorDirectionsOnly; }
            set
            {
                if (this.majorDirectionsOnly != value)
                {
                    this.majorDirectionsOnly = value;

                    if (this.majorDirectionsOnly == true)
                    {
                        // The centre cell 5 stays, since DrawButton still draws it in major-only
                        // mode.
                        if ((this.activeButton != 2 && this.activeButton != 4) &&
                            (this.activeButton != 6 && this.activeButton != 8) && this.activeButton != 5)
                        {
                            // The assignment goes through ActiveButton so that Direction falls
                            // back to None along with the selection.
                            this.ActiveButton = -1;
                        }
                    }

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the center button is 
        /// visible.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Indicates whether to show the center button.")]
        public bool CenterButtonVisible
        {
            get { return this.centerButtonVisible; }
            set
            {
                if (this.centerButtonVisible != value)
                {
                    this.centerButtonVisible = value;

                    this.Invalidate();
                }
            }
        }


        /// <summary>
        /// Occurs when a button is down.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is down.")]
        public event EventHandler ButtonDown
        {
            // Synchronized locks the instance while the handler list changes; raising the event
            // reads the field without that lock.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { this.buttonDownEvent += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { this.buttonDownEvent -= value; }
        }

        /// <summary>
        /// Raises the ButtonPress and ButtonDown events.
        /// </summary>
        /// <param name="e">
        /// An EventArgs that contains the event data.
        /// </param>
        protected void OnButtonDown(EventArgs e)
        {
            // ButtonPress is raised before ButtonDown, both on every initial press and on every
            // timer repeat.
            this.OnButtonPress(e);

            if (this.buttonDownEvent != null)
                this.buttonDownEvent(this, e);

            // Restart the repeat timer
            this.timer.Stop();
            // Starting the timer here and stopping it in OnButtonUp means the timer runs only
            // while a press is in progress.
            this.timer.Start();
        }


        /// <summary>
        /// Occurs when a button is pressed.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is pressed.")]
        public event EventHandler ButtonPress
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { this.buttonPressEvent += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { this.buttonPressEvent -= value; }
        }

        /// <summary>
        /// Raises the ButtonPress event.
        /// </summary>
        /// <param name="e">
        /// An EventArgs that contains the event data.
        /// </param>
        protected void OnButtonPress(EventArgs e)
        {
            if (this.buttonPressEvent != null)
                this.buttonPressEvent(this, e);
        }


        /// <summary>
        /// Occurs when a button is up.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is up.")]
        public event EventHandler ButtonUp
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { this.buttonUpEvent += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { this.buttonUpEvent -= value; }
        }

        /// <summary>
        /// Raises the ButtonUp event.
        /// </summary>
        /// <param name="e">
        /// An EventArgs that contains the event data.
        /// </param>
        protected void OnButtonUp(EventArgs e)
        {
            if (this.buttonUpEvent != null)
                this.buttonUpEvent(this, e);

            // Stop the timer as soon as the button goes up
            this.timer.Stop();
        }


        /// <summary>
        /// Gets or sets the color of the border of the control.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The color of the border line.")]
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
        /// Gets or sets the border style of the control.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(BorderStyleEx.None)]
        [Description("The border style of the control.")]
        public BorderStyleEx BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                if (this.borderStyle != value)
                {
                    this.borderStyle = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border sides of the control.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(BorderSide.All)]
        [Description("The border sides of the control.")]
        public BorderSide BorderSide
        {
            get { return this.borderSides; }
            set
            {
                if (this.borderSides != value)
                {
                    this.borderSides = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// This reuses the drawRect field, so every read overwrites the last result; it does not
        /// allocate a new value.
        /// </summary>
        private Rectangle ClientRectangleBorderFix
        {
            get
            {
                // Each selected side gives up size pixels. With a 2-pixel border on all sides, an
                // 80x80 client area becomes a 76x76 rectangle at (2,2).
                int size = DrawingHelper.BorderSize(this.borderStyle);
                this.drawRect.X = this.ClientRectangle.X;
                this.drawRect.Y = this.ClientRectangle.Y;
                this.drawRect.Width = this.ClientRectangle.Width;
                this.drawRect.Height = this.ClientRectangle.Height;

                if ((this.borderSides & BorderSide.Left) == BorderSide.Left)
                {
                    this.drawRect.X += size;
                    this.drawRect.Width -= size;
                }
                if ((this.borderSides & BorderSide.Top) == BorderSide.Top)
                {
                    this.drawRect.Y += size;
                    this.drawRect.Height -= size;
                }
                if ((this.borderSides & BorderSide.Right) == BorderSide.Right)
                {
                    // Right and Bottom only shrink the rectangle, because the origin stays put.
                    this.drawRect.Width -= size;
                }
                if ((this.borderSides & BorderSide.Bottom) == BorderSide.Bottom)
                {
                    this.drawRect.Height -= size;
                }

                return this.drawRect;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text for the control.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("The tooltip text that is shown when the mouse pointer hovers over this control.")]
        public string ToolTipText
        {
            get { return this.toolText; }
            set
            {
                // The ToolTip is created the first time the setter runs, even when the new value
                // is empty.
                if (this.toolTip == null)
                {
                    this.toolTip = new ToolTip();
                    // A delay of 0 shows the tip at once, and the tip stays up for up to 30
                    // seconds.
                    this.toolTip.AutomaticDelay = 0;
                    this.toolTip.AutoPopDelay = 30000;
                    this.toolTip.ShowAlways = true;
                }

                // The tip is switched on again on every set, but setting the same text again skips
                // the empty-text check below. An empty value can therefore leave the tip active.
                this.toolTip.Active = true;
                if (this.toolText != value)
                {
                    this.toolText = value;
                    this.toolTip.SetToolTip(this, this.toolText);

                    // Empty or null text turns the tooltip off instead of showing an empty
                    // balloon.
                    if (this.toolText == null || this.toolText == string.Empty)
                    {
                        this.toolTip.Active = false;
                    }
                }
            }
        }
        #endregion

        #region Hidden inherited properties
        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        /// <value>
        /// An System.Windows.Forms.ImeMode representing 
        /// System.Windows.Forms.ImeMode.Disable
        /// </value>
        protected override ImeMode DefaultImeMode
        {
            // Turning the IME off keeps composition windows away; the control takes only
            // navigation keys.
            get { return ImeMode.Disable; }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set { base.RightToLeft = value; }
        }
        #endregion

        #region Hidden inherited events
        /// <summary>
        /// This event is not relevant for this class.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new event EventHandler CausesValidationChanged
        {
            add { base.CausesValidationChanged += value; }
            remove { base.CausesValidationChanged -= value; }
        }

        /// <summary>
        /// This event is not relevant for this class.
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
