/*
 * An on-screen numeric keypad control with seventeen buttons: digits, a decimal point, Enter, four
 * arithmetic operators and a blank key. A left mouse press or a mapped keyboard key selects a
 * button through the Index overloads, marks a press as active and calls OnButtonDown. OnButtonDown
 * raises ButtonPress and ButtonDown, writes the button's character into the linked TextBox, and
 * restarts a 200 ms timer. Each timer tick repeats the press, releases a keyboard press once focus
 * has left the pad, or does nothing; a mouse release ends its press directly and raises ButtonUp.
 * Per-button data lives in parallel arrays indexed from buttonFirst to buttonLast, and each visual
 * property change repaints through Invalidate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{   
    [DefaultEvent("ButtonPress")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Win32Methods), "Resources.NumericKeyPad.bmp")]
    [DefaultProperty("ForeColor")]
    public partial class NumericKeyPad : Control
    {
        /// <summary>
        /// Button labels come in four parallel tables, each with one entry per button index 0 to
        /// 16, and IconString picks one by NumberInSymbol and OperatorInSymbol. This one pairs
        /// digit characters with operator symbols, so index 12 shows "+".
        /// </summary>
        private static readonly string[] iconStringsNSOS = {"0", "1", "2", "3", "4", "5", "6", "7", "8", "9", ".", "Enter", "+", " ", "/", "*", "-" };
        /// <summary>
        /// Digit characters with worded operators, so index 12 shows "Add".
        /// </summary>
        private static readonly string[] iconStringsNSOWS = {"0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "Dot", "Enter", "Add", " ", "Div", "Mul", "Sub" };
        /// <summary>
        /// Worded digits with operator symbols, so index 0 shows "Zero" and index 12 shows "+".
        /// </summary>
        private static readonly string[] iconStringsWSOS = {"Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", ".", "Enter", "+", " ", "/", "*", "-"};
        /// <summary>
        /// Words for both digits and operators.
        /// </summary>
        private static readonly string[] iconStringsWSOWS = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Dot", "Enter", "Add", " ", "Div", "Mul", "Sub" };
        /// <summary>
        /// Character each button produces, at the same index as its label: index 11 gives '\n',
        /// which OnButtonPress turns into a CRLF pair, and index 13 gives a space.
        /// </summary>
        private static readonly char[] buttonChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', '\n', '+', ' ', '/', '*', '-' };

        /// <summary>
        /// Optional target that receives the typed characters; while it is null, presses only raise
        /// events.
        /// </summary>
        private TextBox textBox = null;
        /// <summary>
        /// Index of the selected button, or -1 when none; the selected button is the one drawn
        /// pushed or with the focus rectangle.
        /// </summary>
        private int currentIndex = -1;
        private int buttonGap = 2;
        private bool buttonFlat = false;
        private bool fontAutoSize = true;
        /// <summary>
        /// Cleared on every resize and whenever FontAutoSize is switched on.
        /// </summary>
        private bool fontAutoSizeReset = false;        
        private bool numberInSymbol = true;
        private bool operatorInSymbol = true;
        private bool acceptsReturn = true;
        /// <summary>
        /// mouseDown marks a press by the left mouse button and mouseDownFake a press made from the
        /// keyboard; while either is set, new mouse and key presses are ignored.
        /// </summary>
        private bool mouseDown = false, mouseDownFake = false;
        /// <summary>
        /// Drives autorepeat: OnButtonDown starts it, each tick may press again, and OnButtonUp
        /// stops it.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Inclusive bounds of valid button indices, matching the 17 entries of every table above.
        /// </summary>
        private int buttonFirst = 0, buttonLast = 16;

        private ColorStyle backColorStyle = ColorStyle.Solid;
        private Color backColor1 = SystemColors.Control;
        private Color backColor2 = SystemColors.Control;
        private BorderStyleEx borderStyle = BorderStyleEx.Fixed3DSunken;
        private BorderSide borderSide = BorderSide.All;
        /// <summary>
        /// Scratch storage for InnerRectangle, rebuilt on every read.
        /// </summary>
        private Rectangle innerRect = Rectangle.Empty;
        private Color borderLineColor = Color.Black;

        public NumericKeyPad()
        {
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer paints the buttons off-screen
            // in one pass to avoid flicker, and ResizeRedraw repaints the whole pad when its size
            // changes.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            timer.Interval = 200;
            // SynchronizingObject makes Elapsed run on the control's UI thread, so the handler can
            // touch the control and the TextBox directly.
            timer.SynchronizingObject = this;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);

            GotFocus += new EventHandler(Control_FocusChanged);
            LostFocus += new EventHandler(Control_FocusChanged);
            SizeChanged += new EventHandler(Control_SizeChanged);
            KeyDown += new KeyEventHandler(NumericKeyPad_KeyDown);
            KeyUp += new KeyEventHandler(NumericKeyPad_KeyUp);
            MouseDown += new MouseEventHandler(NumericKeyPad_MouseDown);           
            MouseMove += new MouseEventHandler(NumericKeyPad_MouseMove);
            MouseUp += new MouseEventHandler(NumericKeyPad_MouseUp);
        }
        
        public override string ToString() => "ObdaTra.NumericKeyPad, Current Char: " + CurrentChar;

        #region Misc
        protected override void Dispose(bool disposing)
        {
            // The timer is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && timer != null) timer.Dispose();
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Repaints so the focus rectangle on the current button appears or disappears.
        /// </summary>
        private void Control_FocusChanged(object sender, EventArgs e) => Invalidate();
        
        private void Control_SizeChanged(object sender, EventArgs e) => fontAutoSizeReset = false;
        #endregion


        #region Mouse, Key
        /// <summary>
        /// Without this, WinForms treats Enter as a dialog key, for example for a form's accept
        /// button, and KeyDown never sees it; with AcceptsReturn off, Enter keeps that default
        /// handling.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
                return acceptsReturn;
            return base.IsInputKey(keyData);
        }
        
        /// <summary>
        /// A recognised key starts a keyboard press: the matching button is selected and
        /// OnButtonDown types its character and starts the repeat timer, whose tick can later
        /// release the press.
        /// </summary>
        private void NumericKeyPad_KeyDown(object sender, KeyEventArgs e)
        {
            // One press at a time: keys arriving during a mouse or keyboard press are dropped.
            if (mouseDown || mouseDownFake) return;
            int buttonIdx = Index(e);

            if (buttonIdx != -1)
            {
                // Marks the key as handled so it goes no further in default key processing.
                e.Handled = true;
                mouseDownFake = true;
                CurrentIndex = buttonIdx;
                OnButtonDown(EventArgs.Empty);
            }

            Invalidate();
        }

        private void NumericKeyPad_MouseDown(object sender, MouseEventArgs e)
        {
            if (mouseDown || mouseDownFake) return;
            // Taking the focus first lets later key presses and the focus rectangle apply to this
            // pad.
            Focus();
            // A press on a gap or the border hits no button and is ignored.
            if (e.Button == MouseButtons.Left && Index(e.X, e.Y) != -1)
            {
                mouseDown = true;
                // Capture keeps mouse events coming to the pad while the pointer is outside it, so
                // the release still reaches MouseUp.
                Capture = true;
                CurrentIndex = Index(e.X, e.Y);
                OnButtonDown(EventArgs.Empty);
                Invalidate();                
            }
        }

        /// <summary>
        /// Dragging while pressed moves the selection to the button under the pointer; gaps and the
        /// area outside keep the last button. The new button is typed only when the timer next
        /// repeats the press.
        /// </summary>
        private void NumericKeyPad_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                int buttonIdx = Index(e.X, e.Y);
                if (buttonIdx == -1) return;

                if (currentIndex != buttonIdx)  
                    CurrentIndex = buttonIdx;
            }            
        }

        /// <summary>
        /// Clearing mouseDown before Invalidate makes the repaint draw the button raised, and
        /// OnButtonUp stops the repeat timer.
        /// </summary>
        private void NumericKeyPad_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                mouseDown = false;
                Capture = false;
                Invalidate();
                OnButtonUp(EventArgs.Empty);
            }
        }
        #endregion

        

        /// <summary>
        /// Runs 200 ms after the last OnButtonDown. The focus check comes first, so while the pad
        /// keeps the focus every tick repeats the current button. Once focus has moved, for
        /// instance to the TextBox that OnButtonPress focuses, a held mouse button keeps repeating
        /// and a keyboard press is released with ButtonUp, which stops the timer.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Focused)
            {
                OnButtonDown(EventArgs.Empty);
                return;
            }

            if (mouseDown)
            {
                OnButtonDown(EventArgs.Empty);
                return;
            }

            if (mouseDownFake)
            {
                mouseDownFake = false;
                Invalidate();
                OnButtonUp(EventArgs.Empty);
            }
        }

        #region Drawing

        /// <summary>
        /// Draws one button: a 3D or flat frame from ControlPaint, a fill with the style brush two
        /// pixels inside it, and the centred label. The current button is drawn pushed while a
        /// press is active, and gets the focus rectangle when the pad has focus.
        /// </summary>
        private void DrawButton(PaintEventArgs pe, int index)
        {
            Rectangle rect = ButtonRectangle(index);

            // A rectangle with no area is skipped before any brush is created for it.
            if (rect.Width < 1 || rect.Height < 1)
                return;

            Brush bg = DrawingHelpers.CreateStyleBrush(rect, backColorStyle, backColor1, backColor2);

            if (currentIndex == index)
            {
                if (mouseDown || mouseDownFake)
                {
                    if (buttonFlat)
                        ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed | ButtonState.Flat);
                    else
                        ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed);

                    // Shrinking by 2 keeps the frame edges visible around the fill.
                    rect.Inflate(-2, -2);
                    pe.Graphics.FillRectangle(bg, rect);
                    // The label moves one pixel right and down so the pushed button looks sunk.
                    DrawButtonText(pe.Graphics, rect.X + rect.Width / 2 + 1, rect.Y + rect.Height / 2 + 1, index);
                }
                else
                {
                    if (buttonFlat)
                        ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal | ButtonState.Flat);  
                    else
                        ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal);                    

                    rect.Inflate(-2, -2);
                    pe.Graphics.FillRectangle(bg, rect);
                    DrawButtonText(pe.Graphics, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, index);
                }

                if (Focused)
                {
                    // Inset 3 more pixels inside the fill, so with the earlier 2 the focus
                    // rectangle sits 5 pixels inside the button.
                    Rectangle rect2 = Rectangle.Inflate(rect, -3, -3);
                    ControlPaint.DrawFocusRectangle(pe.Graphics, rect2);
                }
            }
            else  
            {
                if (buttonFlat)
                    ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal | ButtonState.Flat);
                else
                    ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal);

                rect.Inflate(-2, -2);
                pe.Graphics.FillRectangle(bg, rect);
                DrawButtonText(pe.Graphics, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, index);
            }
            // Each call creates a new brush, so it is released here.
            bg.Dispose();
        }

        /// <summary>
        /// Centres the label on (x, y) from its measured size: a label 10 wide and 14 tall centred
        /// at (40, 30) is drawn from (35, 23). GenericTypographic drops the default padding so the
        /// measured box matches the drawn glyphs.
        /// </summary>
        private void DrawButtonText(Graphics g, int x, int y, int index)
        {
            string buttonString = IconString(index);

            SolidBrush br = new SolidBrush(ForeColor);
            SizeF size = g.MeasureString(buttonString, Font, 1000, StringFormat.GenericTypographic);

            g.DrawString(buttonString, Font, br, (int)(x - size.Width / 2),
                (int)(y - (size.Height / 2)), StringFormat.GenericTypographic);
            br.Dispose();
        }

        /// <summary>
        /// The four branches cover every combination of the two flags; an index outside buttonFirst
        /// to buttonLast, including -1, yields an empty label.
        /// </summary>
        private string IconString(int i)
        {
            string str = string.Empty;

            if (i >= buttonFirst && i <= buttonLast)
                if (numberInSymbol && operatorInSymbol)
                    str = iconStringsNSOS[i];
                else if (!numberInSymbol && operatorInSymbol)
                    str = iconStringsWSOS[i];
                else if (numberInSymbol && !operatorInSymbol)
                    str = iconStringsNSOWS[i];
                else if (!numberInSymbol && !operatorInSymbol)
                    str = iconStringsWSOWS[i];

            return str;
        }
        #endregion


        #region Utilities
        /// <summary>
        /// Hit test returning the first button whose rectangle contains the point, or -1 for points
        /// outside the client area or between buttons.
        /// </summary>
        private int Index(int x, int y)
        {
            if (!ClientRectangle.Contains(x, y)) return -1;

            for (int i = buttonFirst; i <= buttonLast; i++)
                if (ButtonRectangle(i).Contains(x, y)) return i;

            return -1;
        }
        
        /// <summary>
        /// Maps a key to a button index; top-row digits and numeric-pad digits both work, and
        /// unmapped keys give -1.
        /// </summary>
        private int Index(KeyEventArgs e)
        {
            int index = -1;

            switch (e.KeyCode)
            {
                case Keys.D0:
                case Keys.NumPad0:
                    index = 0;
                    break;
                case Keys.D1:
                case Keys.NumPad1:
                    index = 1;
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    index = 2;
                    break;
                case Keys.D3:
                case Keys.NumPad3:
                    index = 3;
                    break;
                case Keys.D4:
                case Keys.NumPad4:
                    index = 4;
                    break;
                case Keys.D5:
                case Keys.NumPad5:
                    index = 5;
                    break;
                case Keys.D6:
                case Keys.NumPad6:
                    index = 6;
                    break;
                case Keys.D7:
                case Keys.NumPad7:
                    index = 7;
                    break;
                case Keys.D8:
                    // Shift+8 is the asterisk on a US layout, so it selects '*' at index 15.
                    if(e.Shift)
                        index = 15;
                    else
                        index = 8;
                    break;
                case Keys.NumPad8:
                    index = 8;
                    break;
                case Keys.D9:
                case Keys.NumPad9:
                    index = 9;
                    break;
                case Keys.Decimal:
                case Keys.OemPeriod:
                    index = 10;
                    break;
                case Keys.Enter:
                    // With AcceptsReturn off, Enter stays at -1 and presses nothing.
                    if (acceptsReturn)
                        index = 11;
                    break;
                case Keys.Add:
                // Oemplus is the =/+ key; it maps to '+' whether or not Shift is held.
                case Keys.Oemplus:
                    index = 12;
                    break;
                // NumLock selects the blank button at index 13, which types a space.
                case Keys.NumLock:
                    index = 13;
                    break;
                case Keys.Divide:
                // OemQuestion is the key that carries '/'.
                case Keys.OemQuestion:
                    index = 14;
                    break;
                case Keys.Multiply:
                    index = 15;
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    index = 16;
                    break;

            }

            return index;
        }
        
        /// <summary>
        /// Reverse lookup from a character to its index, -1 if absent; the characters in
        /// buttonChars are all distinct, so the last match is the only one.
        /// </summary>
        private int Index(char ch)
        {
            int index = -1;
            int i = 0;

            for (i = 0; i < buttonChars.Length; i++)
                if (buttonChars[i] == ch)
                    index = i;

            return index;
        }

        /// <summary>
        /// '\0' stands for no button, matching the DefaultValue of CurrentChar.
        /// </summary>
        private char GetChar(int index)
        {
            if (index >= buttonFirst && index <= buttonLast)
                return buttonChars[index];
            return '\0';
        }
        #endregion

        #region Properties
        /// <summary>
        /// Size a new pad gets when created, such as when it is dropped on a form.
        /// </summary>
        protected override Size DefaultSize => new Size(128, 108);
        
        /// <summary>
        /// Hidden and not serialized by the designer, so the link is set in code at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public TextBox TextBox
        {
            get => textBox;
            set
            {
                if (textBox != value)
                    textBox = value;
            }
        }
       
        /// <summary>
        /// Hidden from the designer; the labels come from the tables above.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DefaultValue("")]
        public override string Text { get => base.Text; set => base.Text = value; }
        
        private int CurrentIndex
        {
            get => currentIndex;

            set
            {
                // Values outside the button range are ignored, except -1, which clears the
                // selection.
                if (value != -1 && (value < buttonFirst || value > buttonLast)) return;

                if (currentIndex != value)
                {
                    currentIndex = value;
                    Invalidate();
                }
            }
        }

        
        [DefaultValue((char)0), Browsable(false), Category("Behavior"), Description("The current value of character.")]
        public char CurrentChar
        {
            get => GetChar(currentIndex);
            // Setting a character with no button, such as 'x', clears the selection because Index
            // returns -1.
            set => CurrentIndex = Index(value);
        }

        
        [Category("Appearance"), DefaultValue(2), Description("The gap between buttons in pixels.")]
        public int ButtonGap
        {
            get => buttonGap;
            // No range check: any integer is stored.
            set
            {
                if (buttonGap != value)
                {
                    buttonGap = value;
                    Invalidate();
                }
            }
        }
        
       
        [Category("Appearance"), Description("Determines whether to draw flat buttons."), DefaultValue(false)]
        public bool ButtonFlat
        {
            get => buttonFlat;
            set
            {
                if (buttonFlat != value)
                {
                    buttonFlat = value;
                    Invalidate();
                }
            }
        }

        
        [DefaultValue(true), Description("Determines whether to adjust the font size automatically."),
        Category("Behavior")]
        public bool FontAutoSize
        {
            get => fontAutoSize;
            set
            {
                if (fontAutoSize != value)
                {
                    fontAutoSize = value;
                    // Switching auto-size back on clears fontAutoSizeReset, as a resize does.
                    if (fontAutoSize) fontAutoSizeReset = false;
                    Invalidate();
                }
            }
        }
        
        [Category("Behavior"), DefaultValue(true), Description("Determines whether numbers are drawn in symbols.")]
        public bool NumberInSymbol
        {
            get => numberInSymbol;
            set
            {
                if (numberInSymbol != value)
                {
                    numberInSymbol = value;
                    Invalidate();
                }
            }
        }
       
       
        [DefaultValue(true), Category("Behavior"),
        Description("Determines whether operators are drawn in symbols.")]
        public bool OperatorInSymbol
        {
            set
            {
                if (operatorInSymbol != value)
                {
                    operatorInSymbol = value;
                    Invalidate();
                }
            }
            get => operatorInSymbol;
        }

        [DefaultValue(true), Category("Behavior"), Description("Determines whether to accept the Return key.")]
        public bool AcceptsReturn
        {
            // No repaint needed: the flag only affects IsInputKey and how Index maps Enter on
            // later key presses.
            set
            {
                if (acceptsReturn != value)
                {
                    acceptsReturn = value;
                }
            }
            get => acceptsReturn;
        }
        #endregion

        #region Events
        /// <summary>
        /// Handlers are kept in private delegates behind explicit add and remove accessors.
        /// </summary>
        private EventHandler fireButtonDown;
        [Description("Event fired when a button is down."), Category("Button")]
        public event EventHandler ButtonDown
        {
            add => fireButtonDown += value;
            remove => fireButtonDown -= value;
        }

        /// <summary>
        /// Raises ButtonPress, which types the character, before ButtonDown, then restarts the
        /// timer; Stop before Start resets the countdown so the next repeat comes a full 200 ms
        /// after this press.
        /// </summary>
        protected void OnButtonDown(EventArgs e)
        {
            OnButtonPress(e);
            fireButtonDown?.Invoke(this, e);

            timer.Stop();
            timer.Start();
        }
        
        private EventHandler fireButtonPress;
        [Description("Event fired when a button is pressed."), Category("Button")]
        public event EventHandler ButtonPress
        {
            add => fireButtonPress += value;
            remove => fireButtonPress -= value;
        }

        /// <summary>
        /// Handlers run before the TextBox edit. A typed character replaces the TextBox selection,
        /// Enter inserts a CRLF pair, and afterwards the focus moves to the TextBox.
        /// </summary>
        protected void OnButtonPress(EventArgs e)
        {
            fireButtonPress?.Invoke(this, e);

            if (textBox != null)
            {
                // Backspace branch: deletes the selection, or else the one character before the
                // caret; at position 0 nothing changes.
                if (CurrentChar == '\b')
                {
                    if (textBox.SelectionLength > 0)
                    {
                        textBox.SelectedText = "";
                    }
                    else
                    {
                        int start = textBox.SelectionStart;

                        if (start > 0)
                        {
                            // Selecting the previous character and replacing it with an empty
                            // string deletes it; with the caret at 5, this removes the character
                            // at index 4.
                            textBox.SelectionStart = start - 1;
                            textBox.SelectionLength = 1;
                            textBox.SelectedText = "";
                        }
                    }
                }
                else if (CurrentChar == '\n')
                {
                    textBox.SelectedText = "\r\n";
                }
                else
                {
                    textBox.SelectedText = CurrentChar.ToString();
                }

                textBox.Focus();
            }
        }
        
        private EventHandler fireButtonUp;
        [Description("Event fired when a button is up."), Category("Button")]
        public event EventHandler ButtonUp
        {
            add => fireButtonUp += value;
            remove => fireButtonUp -= value;
        }

        /// <summary>
        /// Stopping the timer ends autorepeat for the press.
        /// </summary>
        protected void OnButtonUp(EventArgs e)
        {
            fireButtonUp?.Invoke(this, e);
            timer.Stop();
        }
        #endregion

        #region Appearance
        
        /// <summary>
        /// The border is drawn over the standard background every time the background is painted.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
            DrawingHelpers.DrawBorder(pe, ClientRectangle, borderStyle, borderSide, borderLineColor);
        }
        
        [Browsable(true), Category("Appearance"), DefaultValue(typeof(ColorStyle), "Solid"),
        Description("The background color style of the control.")]
        public ColorStyle ButtonColorStyle
        {
            get => backColorStyle;
            set
            {
                if (backColorStyle != value)
                {
                    backColorStyle = value;
                    Invalidate();
                }
            }
        }
       
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "Control"),
        Description("The foreground color used to display stacks in the control.")]
        public Color ButtonColor1
        {
            get => backColor1;
            set
            {
                if (backColor1 != value)
                {
                    backColor1 = value;
                    Invalidate();
                }
            }
        }
       
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "Control"),
        Description("The second color for foreground painting.")]
        public Color ButtonColor2
        {
            get => backColor2;
            set
            {
                if (backColor2 != value)
                {
                    backColor2 = value;
                    Invalidate();
                }
            }
        }

        
        [Category("Appearance"), DefaultValue(typeof(Color), "Black")]
        [Description("The color of the border line.")]
        [Browsable(true)]
        public Color BorderLineColor
        {
            get => borderLineColor; 
            set 
            { 
                if (borderLineColor != value) 
                { 
                    borderLineColor = value; 
                    Invalidate(); 
                } 
            } 
        }

        
        [Category("Appearance"), DefaultValue(BorderStyleEx.Fixed3DSunken),
        Description("The border style of the control.")]
        public BorderStyleEx BorderStyle
        {
            get => borderStyle; 
            set { if (borderStyle != value) { borderStyle = value; Invalidate(); } }
        }
       
        [Category("Appearance"), DefaultValue(BorderSide.All), Description("The border sides of the control.")]
        public BorderSide BorderSide
        {
            get => borderSide; 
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
        /// Client area minus the border on each side named in borderSide. With a 128x108 client, a
        /// border width of 2 and all sides, the result is (2, 2, 124, 104); with only Left and Top
        /// it is (2, 2, 126, 106).
        /// </summary>
        private Rectangle InnerRectangle
        {
            get
            {
                int width = DrawingHelpers.GetBorderWidth(borderStyle);
                innerRect.X = ClientRectangle.X;
                innerRect.Y = ClientRectangle.Y;
                innerRect.Width = ClientRectangle.Width;
                innerRect.Height = ClientRectangle.Height;

                if ((borderSide & BorderSide.Left) == BorderSide.Left)
                {
                    innerRect.X += width;
                    innerRect.Width -= width;
                }
                if ((borderSide & BorderSide.Top) == BorderSide.Top)
                {
                    innerRect.Y += width;
                    innerRect.Height -= width;
                }
                if ((borderSide & BorderSide.Right) == BorderSide.Right)
                    innerRect.Width -= width;
                if ((borderSide & BorderSide.Bottom) == BorderSide.Bottom)
                    innerRect.Height -= width;

                return innerRect;
            }
        }

        /// <summary>
        /// These inherited members are hidden from the property grid and from IntelliSense, but
        /// still pass straight through to the base control.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AllowDrop
        {
            get => base.AllowDrop;
            set => base.AllowDrop = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get => base.BackgroundImage;
            set => base.BackgroundImage = value;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public new bool CausesValidation { get => base.CausesValidation;            set => base.CausesValidation = value; }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override RightToLeft RightToLeft { get => base.RightToLeft;        set => base.RightToLeft = value; }

        /// <summary>
        /// The matching change events are hidden the same way and forward to the base events.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public new event EventHandler CausesValidationChanged { add => base.CausesValidationChanged += value; remove => base.CausesValidationChanged -= value; }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] public new event EventHandler RightToLeftChanged { add => base.RightToLeftChanged += value; remove => base.RightToLeftChanged -= value; }
        #endregion
    }
}
