/*
 * Implements a clickable on-screen keyboard control with 54 keys, numbered 0 to 53. Each number
 * indexes four parallel label tables and four character tables, and the capsLock and shift flags
 * pick which table of each kind is read. A left mouse click or a mapped physical key resolves to a
 * button index and sets Button. For ordinary keys it then raises ButtonDown, which raises
 * ButtonPress; ButtonPress edits the attached TextBox and restarts a 200 ms timer. The timer
 * repeats the press while the control is focused or the mouse is held, and releases a
 * keyboard-driven press. The flags useMouse and useFocus keep the two input sources apart and
 * decide when the current key is drawn pushed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Timers;

namespace ObdaTra {

	#region ObdaTra.Keyboard

	// The designer attributes put the control in the toolbox and make ButtonPress the event the
	// designer wires up when the control is double-clicked.
	[ToolboxItem(true)]
	#region ToolboxBitmapAttribute
	[ToolboxBitmap(typeof(Win32Methods), "Resources.Keyboard.bmp")]
	#endregion
	#region DefaultPropertyAttribute
	[DefaultProperty("ForeColor")]
	#endregion
	#region DefaultEventAttribute
	[DefaultEvent("ButtonPress")]
	#endregion
	public partial class Keyboard : Control {

		// variables ...
		private TextBox tb = null;
		/// <summary>
		/// Index of the current key. -1 means no key; any other value is 0 to 53 and indexes every
		/// key table.
		/// </summary>
		private int button = -1;
		private int buttonGap = 2;
		private bool buttonFlat = false;
		private bool fontAutoSize = true;
		private bool fontNeedResize = false;
		/// <summary>
		/// True from a left mouse down until the matching mouse up. While set, both keyboard and
		/// further mouse presses are ignored, and the current key is drawn pushed.
		/// </summary>
		private bool useMouse = false;
		/// <summary>
		/// True while a physical key press is active. It is cleared on KeyUp or by the timer.
		/// </summary>
		private bool useFocus = false;
		/// <summary>
		/// Auto-repeat timer. It is started by OnButtonDown and stopped by OnButtonUp, so it runs
		/// only between a press and its release.
		/// </summary>
		private System.Timers.Timer tmr = new System.Timers.Timer();
		private bool acceptsTab = false;
		private bool acceptsReturn = false;
		//
		private int ButtonFirst = 0;
		/// <summary>
		/// Every key table holds 54 entries, so the valid indices are ButtonFirst (0) through this
		/// value.
		/// </summary>
		private int ButtonLast = 53; 
		//
		private bool capsLock = false;
		/// <summary>
		/// Set by the physical Shift key only while it is held. A mouse click on Shift toggles it
		/// instead.
		/// </summary>
		private bool shift = false;
		//
		// ColorStyle
		//
		private ColorStyle buttonColorStyle = ColorStyle.Solid;
		private Color buttonColor1 = SystemColors.Control;
		private Color buttonColor2 = SystemColors.Control;
		private BorderStyleEx borderStyleEx = BorderStyleEx.Fixed3DSunken;
		private BorderSide borderSide = BorderSide.All;
		//
		private Rectangle tmpClientRect = Rectangle.Empty;
		private Color borderLineColor = Color.Black;
		//

		#region Native Keys
		//
		// names of keys ...
		//
		private static string[] KeysNames = {"`", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-", "=", "Back", "Tab",
		"q", "w", "e", "r", "t", "y", "u", "i", "o", "p", "[", "]", @"\", "Caps", "a", "s", "d", "f", "g", "h", "j", "k", "l", ";", "'", "Enter", "Shift", "z", "x", "c", "v", "b", "n", "m", ",", ".", "/", "Shift", "Space"};
		//
		private static string[] KeysNames_UpCase = {"`", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-", "=", "Back", "Tab",
		"Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "[", "]", @"\", "Caps", "A", "S", "D", "F", "G", "H", "J", "K", "L", ";", "'", "Enter", "Shift", "Z", "X", "C", "V", "B", "N", "M", ",", ".", "/", "Shift", "Space"};
		//
		private static string[] KeysNames_Shift = {"~", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "_", "+", "Back", "Tab",
		"Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "{", "}", @"|", "Caps", "A", "S", "D", "F", "G", "H", "J", "K", "L", ":", "\"", "Enter", "Shift", "Z", "X", "C", "V", "B", "N", "M", "<", ">", "?", "Shift", "Space"};
		//
		private static string[] KeysNames_UpCaseShift = {"~", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "_", "+", "Back", "Tab",
		"q", "w", "e", "r", "t", "y", "u", "i", "o", "p", "{", "}", @"|", "Caps", "a", "s", "d", "f", "g", "h", "j", "k", "l", ":", "\"", "Enter", "Shift", "z", "x", "c", "v", "b", "n", "m", "<", ">", "?", "Shift", "Space"};
		//
		private static char[] KeysChars = {'`', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0', '-', '=', '\b', '\t',
		'q', 'w', 'e', 'r', 't', 'y', 'u', 'i', 'o', 'p', '[', ']', '\\', '\x0', 'a', 's', 'd', 'f', 'g', 'h', 'j', 'k', 'l', ';', '\'', '\n', '\x0', 'z', 'x', 'c', 'v', 'b', 'n', 'm', ',', '.', '/', '\x0', ' '};
		//
		private static char[] KeysChars_UpCase = {'`', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0', '-', '=', '\b', '\t',
		'Q', 'W', 'E', 'R', 'T', 'Y', 'U', 'I', 'O', 'P', '[', ']', '\\', '\x0', 'A', 'S', 'D', 'F', 'G', 'H', 'J', 'K', 'L', ';', '\'', '\n', '\x0', 'Z', 'X', 'C', 'V', 'B', 'N', 'M', ',', '.', '/', '\x0', ' '};
		//
		private static char[] KeysChars_Shift = {'~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '_', '+', '\b', '\t',
		'Q', 'W', 'E', 'R', 'T', 'Y', 'U', 'I', 'O', 'P', '{', '}', '|', '\x0', 'A', 'S', 'D', 'F', 'G', 'H', 'J', 'K', 'L', ':', '\"', '\n', '\x0', 'Z', 'X', 'C', 'V', 'B', 'N', 'M', '<', '>', '?', '\x0', ' '};
		//
		private static char[] KeysChars_UpCaseShift = {'~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '_', '+', '\b', '\t',
		'q', 'w', 'e', 'r', 't', 'y', 'u', 'i', 'o', 'p', '{', '}', '|', '\x0', 'a', 's', 'd', 'f', 'g', 'h', 'j', 'k', 'l', ':', '\"', '\n', '\x0', 'z', 'x', 'c', 'v', 'b', 'n', 'm', '<', '>', '?', '\x0', ' '};
		#endregion

		public Keyboard(){
			// Selectable lets the control take focus and receive key events. UserPaint with
			// OptimizedDoubleBuffer paints without flicker, and ResizeRedraw repaints all keys
			// when the size changes.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.tmr.Interval = 200;
			// With the control as SynchronizingObject, Elapsed is marshalled onto the UI thread.
			// This lets tmr_Elapsed touch the control and the TextBox directly.
			this.tmr.SynchronizingObject = this;
			this.tmr.Elapsed += new ElapsedEventHandler(tmr_Elapsed);
			// Focus changes only trigger a repaint, so DrawButton can add or drop the focus
			// rectangle.
			this.GotFocus += new EventHandler(Control_Validate);
			this.LostFocus += new EventHandler(Control_Invalidate);
			this.SizeChanged += new EventHandler(Control_Resized);
			this.KeyDown += new KeyEventHandler(Keyboard_KeyDown);
			this.KeyUp += new KeyEventHandler(Keyboard_KeyUp);
			this.MouseDown += new MouseEventHandler(Keyboard_MouseDown);
			this.MouseMove += new MouseEventHandler(Keyboard_MouseOver);
			this.MouseUp += new MouseEventHandler(Keyboard_MouseUp);
		} // Keyboard()


		#region ToString
		public override string ToString(){
			return "ObdaTra.Keyboard, Current Char: " + CurrentChar.ToString();
		} // ToString()
		#endregion


		protected override void Dispose(bool disposing) {
			// The timer is disposed with the control so Elapsed no longer fires into a disposed
			// control.
			if (disposing && (this.tmr != null)){
				this.tmr.Dispose();
			} // if
			base.Dispose(disposing);
		} // Dispose(bool disposing)

		#region Design
		protected override Size DefaultSize{
			get{return new Size(272, 112);}
		} // DefaultSize
		#endregion


		#region textbox
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TextBox TextBox {
			get {
				return tb;
			}
			set {
				if (tb != value) {
					tb = value;
				}
			}
		}
		//
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text {
			get {
				return base.Text;
			}
			set {
				base.Text = value;
			}
		}
		#endregion


		#region button
		private int Button {
			get	{
				return button;
			} // get
			set {
				// Values outside -1 and 0..53 are ignored and the old key stays current. A repaint
				// is requested in every case.
				if (value == -1 || value >= ButtonFirst && value <= ButtonLast) {
					if (button != value) {
						button = value;
					} // if
				} // if
				Invalidate();
			} // set
		} // Button

		[Description("The current value of character.")]
		[DefaultValue('\0')]
		[Category("Behavior")]
		[Browsable(false)]
		public char CurrentChar {
			get {
				// The character depends on the current capsLock and shift state. It is '\0' when
				// no key is current and for Caps and both Shift keys.
				return GetChar(this.button);
			}
			set {
				bool sft = false;
				// Setting a character moves the highlight to its key and sets shift to match. For
				// example, with Caps Lock off, assigning '!' selects key 1 with shift on. An
				// unknown character clears the highlight.
				Button = (GetChar(value, ref sft));
				shift = sft;
			}
		}

		[Browsable(false)]
		public bool Shift {
			get {
				return shift;
			}
		}

		[Browsable(false)]
		public bool CapsLock {
			get {
				return capsLock;
			}
		}

		[Description("The gap between buttons in pixels.")]
		[Category("Appearance")]
		[DefaultValue(2)]
		public int ButtonGap {
			get	{
				return buttonGap;
			} // get
			set {
				if (buttonGap != value) {
					buttonGap = value;
					Invalidate();
				} // if
			} // set
		} // ButtonGap

		[Description("Determines whether to draw flat buttons.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		public bool ButtonFlat {
			get	{
				return buttonFlat;
			} // get
			set {
				if (buttonFlat != value) {
					buttonFlat = value;
					Invalidate();
				} // if
			} // set
		} // ButtonFlat

		[Description("Determines whether to adjust the font size automatically.")]
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool FontAutoSize {
			get	{
				return fontAutoSize;
			} // get
			set {
				if (fontAutoSize != value) {
					fontAutoSize = value;
					if (fontAutoSize) {
						fontNeedResize = false;
					} // if
					Invalidate();
				} // if
			} // set
		} // FontAutoSize

		[Description("Determines whether to accept the Tab key.")]
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool AcceptsTab {
			get	{
				return acceptsTab;
			} // get
			set	{
				if (acceptsTab != value)	{
					acceptsTab = value;
				} // if
			} // set
		} // AcceptsTab

		[Description("Determines whether to accept the Return key.")]
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool AcceptsReturn {
			get	{
				return acceptsReturn;
			} // get
			set	{
				if (acceptsReturn != value)	{
					acceptsReturn = value;
				} // if
			} // set
		} // AcceptsReturn
		#endregion


		#region ButtonDown
		private event EventHandler onButtonDown;
		//
		[Description("Event fired when a button is down.")]
		[Category("Button")]
		public event EventHandler ButtonDown {
			add {
				this.onButtonDown += value;
			} // add
			remove{
				this.onButtonDown -= value;
			} // remove
		} // ButtonDown event

		/// <summary>
		/// Order of work: ButtonDown handlers run first, then ButtonPress handlers, then the text
		/// edit, and finally the timer restarts.
		/// </summary>
		protected void OnButtonDown(EventArgs e)	{
			if (onButtonDown != null) {
				onButtonDown(this, e);
			}
			OnButtonPress(e);
			// Stop followed by Start resets the interval. The next repeat therefore comes a full
			// 200 ms after this press, whether the press came from input or from the timer.
			tmr.Stop();	
			tmr.Start();
		} // OnButtonDown(EventArgs e)


		#endregion ButtonDown


		#region ButtonPress
		private event EventHandler onButtonPress;
		//
		[Description("Event fired when a button is pressed.")]
		[Category("Button")]
		public event EventHandler ButtonPress {
			add {
				this.onButtonPress += value;
			} // add
			remove {
				this.onButtonPress -= value;
			} // remove
		} // ButtonPress event

		protected void OnButtonPress(EventArgs e) {
			if (onButtonPress != null) {
				onButtonPress(this, e);
			}
			if (tb != null) {
				// Backspace with a selection deletes the selection. Otherwise it selects the one
				// character before the caret and deletes it. With the caret at 5, characters 4 to
				// 5 are selected and removed; at position 0 nothing happens.
				if (CurrentChar == '\b') {
					if (tb.SelectionLength > 0) {
						tb.SelectedText = "";
					}
					else {
						int st = tb.SelectionStart;
						if (st > 0) {
							tb.SelectionStart = st - 1;
							tb.SelectionLength = 1;
							tb.SelectedText = "";
						}
					}
				}
				else if (CurrentChar == '\n') {
					// A TextBox line break is a carriage return plus line feed, so the Enter
					// character '\n' is inserted as that pair.
					tb.SelectedText = "\r\n";
				}
				else {
					// Any other character replaces the current selection, or is inserted at the
					// caret when nothing is selected.
					tb.SelectedText = CurrentChar.ToString();
				}
				// Focus moves to the TextBox after each press. The keyboard then loses focus,
				// which is why tmr_Elapsed uses its useMouse and useFocus branches.
				tb.Focus();
			}
		}//OnButtonPress(EventArgs e)

		#endregion ButtonPress


		#region ButtonUp
		private event EventHandler onButtonUp;
		//
		[Description("Event fired when a button is up.")]
		[Category("Button")]
		public event EventHandler ButtonUp {
			add	{
				this.onButtonUp += value;
			} // add
			remove {
				this.onButtonUp -= value;
			} // remove
		} // ButtonUp event

		protected void OnButtonUp(EventArgs e)	{
			if (onButtonUp != null) {
				onButtonUp(this, e);
			}
			// Stopping the timer ends auto-repeat for both mouse and keyboard presses.
			tmr.Stop();		
		} // OnButtonUp(EventArgs e)
		#endregion ButtonUp


		#region Paint event OnPaintBackground
		protected override void OnPaintBackground(PaintEventArgs pe) {
			base.OnPaintBackground(pe);
			// The border is drawn over the whole client area after the base background. The keys
			// are laid out inside it.
			DrawingHelpers.DrawBorder(pe, ClientRectangle, borderStyleEx, borderSide, borderLineColor);
		}//OnPaintBackground(PaintEventArgs pe)
		#endregion Paint event OnPaintBackground


		#region ColorStyle
		[Description("The background color style of the control.")]
		[Browsable(true)]
		[Category("Appearance")]
		[DefaultValue(ColorStyle.Solid)]
		public ColorStyle ButtonColorStyle {
			get {
				return buttonColorStyle;
			}
			set {
				if (buttonColorStyle != value)	{
					buttonColorStyle = value;
					Invalidate();
				} // if
			} // set
		} // ButtonColorStyle


		[Description("The foreground color used to display stacks in the control.")]
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Control")]
		[Browsable(true)]
		public Color ButtonColor1	{
			get {
				return buttonColor1;
			} // get
			set {
				if (buttonColor1 != value) {
					buttonColor1 = value;
					Invalidate();
				} // if
			} // set
		} // ButtonColor1


		[Description("The second color for foreground painting.")]
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Control")]
		[Browsable(true)]
		public Color ButtonColor2 {
			get {
				return buttonColor2;
			} // get
			set {
				if (buttonColor2 != value) {
					buttonColor2 = value;
					Invalidate();
				} // if
			} // set
		} // ButtonColor2

		[Description("The color of the border line.")]
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Black")]
		[Browsable(true)]
		public Color BorderLineColor {
			get {
				return borderLineColor;
			} // get
			set {
				if (borderLineColor != value)	{
					borderLineColor = value;
					Invalidate();
				} // if
			} // set
		} // BorderLineColor


		[Description("The border style of the control.")]
		[Category("Appearance")]
		[DefaultValue(BorderStyleEx.Fixed3DSunken)]
		public BorderStyleEx BorderStyle {
			get {
				return borderStyleEx;
			} // get
			set {
				if (borderStyleEx != value) {
					borderStyleEx = value;
					Invalidate();
				} // if
			} // set
		} // BorderStyle


		[Description("The border sides of the control.")]
		[Category("Appearance")]
		[DefaultValue(BorderSide.All)]
		public BorderSide BorderSide {
			get {
				return borderSide;
			} // get
			set {
				if (borderSide != value) {
					borderSide = value;
					Invalidate();
				} // if
			} // set
		} // BorderSide


		#region Internal Properties
		/// <summary>
		/// Gives the client area with one border width removed from each side that BorderSide
		/// includes. Rectangle is a struct, so callers receive a copy of the reused field.
		/// </summary>
		private Rectangle DisplayRectangle {
			get {
				//
				// get width of one border ...
				//
				int width = DrawingHelpers.GetBorderWidth(borderStyleEx);
				//
				// calculate ...
				//
				tmpClientRect.X = ClientRectangle.X;
				tmpClientRect.Y = ClientRectangle.Y;
				tmpClientRect.Width = ClientRectangle.Width;
				tmpClientRect.Height = ClientRectangle.Height;
				//
				if ((borderSide & BorderSide.Left) == BorderSide.Left) {
					tmpClientRect.X += width;
					tmpClientRect.Width -= width; 
				} // if
				//
				if ((borderSide & BorderSide.Top) == BorderSide.Top) {
					tmpClientRect.Y += width;
					tmpClientRect.Height -= width; 
				} // if
				//
				if ((borderSide & BorderSide.Right) == BorderSide.Right) {
					tmpClientRect.Width -= width; 
				} // if
				//
				if ((borderSide & BorderSide.Bottom) == BorderSide.Bottom) {
					tmpClientRect.Height -= width; 
				} // if
				//
				return tmpClientRect;
			}
		}//DisplayRectangle
		#endregion Internal Properties
		#endregion ColorStyle


		#region hides some Properties
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool AllowDrop {
			get {
				return base.AllowDrop;
			}
			set {
				base.AllowDrop = value;
			}
		}
		//
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage {
			get {
				return base.BackgroundImage;
			}
			set {
				base.BackgroundImage = value;
			}
		}
		//
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool CausesValidation{
			get {
				return base.CausesValidation;
			}
			set {
				base.CausesValidation = value;
			}
		}
		//
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override RightToLeft RightToLeft {
			get {
				return base.RightToLeft;
			}
			set {
				base.RightToLeft = value;
			}
		}
		//
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler CausesValidationChanged{
			add {
				base.CausesValidationChanged += value;
			}
			remove {
				base.CausesValidationChanged -= value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler RightToLeftChanged{
			add {
				base.RightToLeftChanged += value;
			}
			remove {
				base.RightToLeftChanged -= value;
			}
		}
		#endregion


		#region Methods
		private void Control_Invalidate(object sender, EventArgs e) {
			Invalidate();
		} // Control_Invalidate

		private void Control_Validate(object sender, EventArgs e) {
			Invalidate();
		} // Control_Validate

		private void Control_Resized(object sender, EventArgs e) {
			fontNeedResize = false;
		} // Control_Resized()

		protected override bool IsInputKey(Keys keyData) {
			// Return and Tab reach the control only when accepted. Otherwise the form uses them
			// for dialog keys or focus navigation, and GetButton(KeyEventArgs) maps them to -1
			// anyway.
			if (keyData == Keys.Return) {
				return this.acceptsReturn;
			} // if
			if (keyData == Keys.Tab) {
				return this.acceptsTab;
			} // if
			return base.IsInputKey(keyData);
		} // IsInputKey()

		private void Keyboard_KeyDown(object sender, KeyEventArgs e) {
			// While a key is held, OS auto-repeat KeyDowns are dropped here, so repetition comes
			// from the timer alone. A key press is also ignored during a mouse press.
			if (useMouse || useFocus)
				return;
			int tmpButton = GetButton(e);
			Button = tmpButton;
			if (tmpButton != -1) {
				if (tmpButton == 28) {
					// Caps toggles on each press and clears shift. It never raises ButtonDown, so
					// it does not type or start the timer.
					capsLock = !capsLock;
					shift = false;
					useFocus = false;
				}//if
				else if (tmpButton == 41 || tmpButton == 52) {
					shift = true;
					useFocus = false;
				}//else if
				else {
					// Ordinary keys mark the press as keyboard-driven. DrawButton shows the key as
					// pushed and tmr_Elapsed can release it. The keypad's * and + are shifted keys.
					if (e.KeyCode == Keys.Multiply || e.KeyCode == Keys.Add)
						shift = true;
					useFocus = true;
					OnButtonDown(EventArgs.Empty);
				}//else
				// Only mapped keys are marked handled. Unmapped keys keep their normal processing.
				e.Handled = true;
			}//if
			Invalidate();
		} // Keyboard_KeyDown()

		private void Keyboard_KeyUp(object sender, KeyEventArgs e) {
			int tmpButton = GetButton(e);
			// This handler has no guard, so any key release ends the keyboard-driven pushed state.
			useFocus = false;
			if (tmpButton != -1) {
				if (tmpButton == 28) {
					shift = false;
					Invalidate();
				}//if
				else if (tmpButton == 41 || tmpButton == 52) {
					shift = false;
					Invalidate();
				}//else if
				else {
					// Undoes the implicit shift that KeyDown set for the keypad's * and +.
					if (e.KeyCode == Keys.Multiply || e.KeyCode == Keys.Add)
						shift = false;
					Invalidate();
					// This stops the repeat timer. Caps and Shift releases skip it because they
					// never started the timer.
					OnButtonUp(EventArgs.Empty);
				}//else
				e.Handled = true;
			}//if
		} // Keyboard_KeyUp()

		private void Keyboard_MouseDown(object sender, MouseEventArgs e) {
			if (useMouse || useFocus)
				return;
			// Focus is taken before the press so the control can receive keys. OnButtonPress may
			// pass focus on to the TextBox.
			Focus();
			if (e.Button == MouseButtons.Left) {
				useMouse = true;
				// Capturing the mouse makes MouseUp arrive here even when the pointer is released
				// outside the control, so useMouse is always cleared.
				Capture = true;
				int tmpButton = GetButton(e.X, e.Y);
				Button = tmpButton;
				if (tmpButton != -1) {
					if (tmpButton == 28) {
						shift = false;
						capsLock = !capsLock;
					}//if
					else if (tmpButton == 41 || tmpButton == 52) {
						// Mouse clicks latch shift: one click turns it on, the next turns it off.
						shift = !shift;
					}//else if
					else {
						// A latched shift stays on while the key repeats and is cleared when the
						// mouse is released, so it applies to exactly one key.
						OnButtonDown(EventArgs.Empty);
					}//else
				}
				Invalidate();
			}//if
		} // Keyboard_MouseDown()

		private void Keyboard_MouseUp(object sender, MouseEventArgs e) {
			Capture = false;
			if (useMouse) {
				useMouse = false;
				// The check uses the key pressed at mouse down, before the re-hit-test below.
				// Releasing an ordinary key drops the latched shift, while releasing Caps or Shift
				// keeps it.
				if (button != 28 && button != 41 && button != 52) {
					shift = false;
				}//if
				// Releasing outside every key sets Button to -1, and that removes the highlight.
				int tmpButton = GetButton(e.X, e.Y);
				Button = tmpButton;
				OnButtonUp(EventArgs.Empty);
			}//if
		} // Keyboard_MouseUp()

		private void tmr_Elapsed(object sender, ElapsedEventArgs e) {
			// This branch runs while the keyboard itself is focused. Each tick types the current
			// key again.
			if (Focused) {
				OnButtonDown(EventArgs.Empty);
			}//if
			else if (useMouse) {
				OnButtonDown(EventArgs.Empty);
			}//if
			else if (useFocus) {
				useFocus = false;
				Invalidate();
				OnButtonUp(EventArgs.Empty);
			}//if
		} // tmr_Elapsed()

		private void DrawButton(PaintEventArgs pe, int but) {
			Rectangle rect = GetButtonRectangle(but);
			// Keys whose rectangle is empty, for example because the control is too small, are not
			// drawn.
			if (rect.Width < 1 || rect.Height < 1) {
				return;
			}//if
			Brush brush = DrawingHelpers.CreateStyleBrush(rect, buttonColorStyle, buttonColor1, buttonColor2);
			// The current key has three looks: pushed while a mouse or keyboard press is active,
			// pushed while it is an engaged Caps or Shift, and raised otherwise.
			if (button == but) {
				if (useMouse || useFocus) {
					if (buttonFlat) {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed | ButtonState.Flat);
					}//if
					else {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed);
					}//else
					// Shrinking by 2 pixels keeps the bevel that ControlPaint drew visible around
					// the style fill.
					rect.Inflate(-2, -2);
					pe.Graphics.FillRectangle(brush, rect);
					// Pushed keys draw their label 1 pixel right and down so the text appears to
					// sink with the key.
					DrawText(pe.Graphics, rect.X + rect.Width / 2 + 1, rect.Y + rect.Height / 2 + 1, but);
				}//if
				else if (but == 28 && capsLock || ((but == 41 || but == 52) && shift)) {
					if (buttonFlat) {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed | ButtonState.Flat);
					}//if
					else {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed);
					}//else
					rect.Inflate(-2, -2);
					pe.Graphics.FillRectangle(brush, rect);
					DrawText(pe.Graphics, rect.X + rect.Width / 2 + 1, rect.Y + rect.Height / 2 + 1, but);
				}//else if
				else {
					if (buttonFlat) {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Flat);
					}//if
					else {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal);
					}//else
					rect.Inflate(-2, -2);
					pe.Graphics.FillRectangle(brush, rect);
					DrawText(pe.Graphics, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, but);
				}//else
				// The focus rectangle goes only on the current key, 3 pixels inside the fill. Caps
				// and both Shift keys never get it.
				if (Focused && ((but != 28) && (but != 41) && (but != 52))) {
					Rectangle r = Rectangle.Inflate(rect, -3, -3);
					ControlPaint.DrawFocusRectangle(pe.Graphics, r);
				}//if
			}//if
			else {
				// Other keys show pushed only when they are an engaged Caps or Shift key.
				if (but == 28 && capsLock || ((but == 41 || but == 52) && shift)) {
					if (buttonFlat) {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed | ButtonState.Flat);
					} else {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Pushed);
					}//else
					rect.Inflate(-2, -2);
					pe.Graphics.FillRectangle(brush, rect);
					DrawText(pe.Graphics, rect.X + rect.Width / 2 + 1, rect.Y + rect.Height / 2 + 1, but);
				}//if
				else {
					if (buttonFlat) {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Flat);
					} else {
						ControlPaint.DrawButton(pe.Graphics, rect, ButtonState.Normal);
					}//else
					rect.Inflate(-2, -2);
					pe.Graphics.FillRectangle(brush, rect);
					DrawText(pe.Graphics, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, but);
				}//else
			}//else
			brush.Dispose();
		} // DrawButton()


		private void DrawText(Graphics g, int x, int y, int but)
		{
			string text = GetButtonsText(but);
			SolidBrush brush = new SolidBrush(ForeColor);
			// The label is measured with typographic format and a 1000-pixel width limit, so its
			// size is the bare glyph extent used for centring.
			SizeF size = g.MeasureString(text, Font, 1000, StringFormat.GenericTypographic);
			// Half the measured size is subtracted to centre the text. A label 10 wide centred at
			// x=50 starts at 45.
			g.DrawString(text, Font, brush, (int)(x - (size.Width / 2)), (int)(y - (size.Height / 2)), StringFormat.GenericTypographic);
			brush.Dispose();
		} // DrawText()


		private string GetButtonsText(int but) {
			string s = string.Empty;
			if (but >= ButtonFirst && but <= ButtonLast) {
				// Caps plus shift reads the table with lowercase letters and shifted symbols,
				// mirroring a physical keyboard.
				if (capsLock && shift) {
					s = KeysNames_UpCaseShift[but];
				}//if
				else if (capsLock) {
					s = KeysNames_UpCase[but];
				}//else if
				else if (shift) {
					s = KeysNames_Shift[but];
				}//else if
				else {
					s = KeysNames[but];
				}//else
			}//if
			return s;
		} // GetButtonsText()

		private int GetButton(int x, int y) {
			// A point outside the control is rejected before any key rectangle is tested.
			if (!this.ClientRectangle.Contains(x, y)) {
				return -1;
			}//if
			int i;
			// Keys are tested in index order and the first rectangle that contains the point wins.
			for (i = ButtonFirst; i <= ButtonLast; i++) {
				if (GetButtonRectangle(i).Contains(x, y)) {
					return i;
				}//if
			}//for
			return -1;
		} // GetButton()

		private int GetButton(KeyEventArgs e) {
			// Returns the index of the button matching the pressed key
			int ret = -1;
			switch (e.KeyCode) {
				case Keys.Oemtilde:
					ret = 0;
					break;
				case Keys.D1:
				// Number-row digits and keypad digits map to the same key.
				case Keys.NumPad1:
					ret = 1;
					break;
				case Keys.D2:
				case Keys.NumPad2:
					ret = 2;
					break;
				case Keys.D3:
				case Keys.NumPad3:
					ret = 3;
					break;
				case Keys.D4:
				case Keys.NumPad4:
					ret = 4;
					break;
				case Keys.D5:
				case Keys.NumPad5:
					ret = 5;
					break;
				case Keys.D6:
				case Keys.NumPad6:
					ret = 6;
					break;
				case Keys.D7:
				case Keys.NumPad7:
					ret = 7;
					break;
				case Keys.D8:
				case Keys.NumPad8:
				// The numeric keypad '*' maps to the 8 key, whose shifted character is '*'; Add
				// maps to '=' / '+' in the same way. Keyboard_KeyDown shifts both.
				case Keys.Multiply:
					ret = 8;
					break;
				case Keys.D9:
				case Keys.NumPad9:
					ret = 9;
					break;
				case Keys.D0:
				case Keys.NumPad0:
					ret = 10;
					break;
				case Keys.OemMinus:
				case Keys.Subtract:
					ret = 11;
					break;
				case Keys.Add:
				case Keys.Oemplus:
					ret = 12;
					break;
				case Keys.Back:
					ret = 13;
					break;
				case Keys.Tab:
					// Tab maps to key 14 only when accepted. Otherwise it yields -1 and is left
					// unhandled.
					if (acceptsTab)
						ret = 14;
					break;
				case Keys.Q:
					ret = 15;
					break;
				case Keys.W:
					ret = 16;
					break;
				case Keys.E:
					ret = 17;
					break;
				case Keys.R:
					ret = 18;
					break;
				case Keys.T:
					ret = 19;
					break;
				case Keys.Y:
					ret = 20;
					break;
				case Keys.U:
					ret = 21;
					break;
				case Keys.I:
					ret = 22;
					break;
				case Keys.O:
					ret = 23;
					break;
				case Keys.P:
					ret = 24;
					break;
				case Keys.OemOpenBrackets:
					ret = 25;
					break;
				case Keys.OemCloseBrackets:
					ret = 26;
					break;
				case Keys.OemPipe:
					ret = 27;
					break;
				case Keys.Capital:
					ret = 28;
					break;
				case Keys.A:
					ret = 29;
					break;
				case Keys.S:
					ret = 30;
					break;
				case Keys.D:
					ret = 31;
					break;
				case Keys.F:
					ret = 32;
					break;
				case Keys.G:
					ret = 33;
					break;
				case Keys.H:
					ret = 34;
					break;
				case Keys.J:
					ret = 35;
					break;
				case Keys.K:
					ret = 36;
					break;
				case Keys.L:
					ret = 37;
					break;
				case Keys.OemSemicolon:
					ret = 38;
					break;
				case Keys.OemQuotes:
					ret = 39;
					break;
				case Keys.Enter:
					// Enter maps to key 40 only when accepted, the same way as Tab.
					if (acceptsReturn)
						ret = 40;
					break;
				// ShiftKey covers both physical Shift keys and always gives index 41.
				case Keys.ShiftKey:
					ret = 41;
					break;
				case Keys.Z:
					ret = 42;
					break;
				case Keys.X:
					ret = 43;
					break;
				case Keys.C:
					ret = 44;
					break;
				case Keys.V:
					ret = 45;
					break;
				case Keys.B:
					ret = 46;
					break;
				case Keys.N:
					ret = 47;
					break;
				case Keys.M:
					ret = 48;
					break;
				case Keys.Oemcomma:
					ret = 49;
					break;
				case Keys.Decimal:
				case Keys.OemPeriod:
					ret = 50;
					break;
				case Keys.Divide:
				case Keys.OemQuestion:
					ret = 51;
					break;
				case Keys.Space:
					ret = 53;
					break;
			} // switch
			return ret;
		} // GetButton()

		/// <summary>
		/// Maps a character back to its button index and reports whether shift is needed to type
		/// it. Both tables are scanned to the end, so the last match wins and a match in the
		/// shifted table overrides one in the plain table. Characters in both tables, such as '\b',
		/// '\t', '\n' and ' ', come back with shift set. With Caps Lock off, 'q' gives 15 with no
		/// shift, 'Q' gives 15 with shift, and an unknown character gives -1.
		/// </summary>
		private int GetChar(char ch, ref bool shift) {
			int ret = -1;
			// The flag is cleared first so that a character found only in the plain table, or not
			// found at all, reports no shift.
			shift = false;
			int i = 0;
			// With Caps Lock on, the characters come from the tables that GetChar(int) reads then.
			char[] plain = capsLock ? KeysChars_UpCase : KeysChars;
			char[] shifted = capsLock ? KeysChars_UpCaseShift : KeysChars_Shift;
			for (i = 0; i < plain.Length; i++) {
				if (plain[i] == ch) {
					ret = i;
				}//if
			}//for
			for (i = 0; i < shifted.Length; i++) {
				if (shifted[i] == ch) {
					shift = true;
					ret = i;
				}//if
			}//for
			return ret;
		} // GetChar(char ch, ref bool shift)

		private char GetChar(int but) {
			char c = '\0';
			// Indices outside 0..53, including -1, return '\0'. Caps and both Shift keys also
			// return '\0' in every table.
			if (but >= ButtonFirst && but <= ButtonLast) {
				if (capsLock && shift) {
					c = KeysChars_UpCaseShift[but];
				}//if
				else if (capsLock) {
					c = KeysChars_UpCase[but];
				}//if
				else if (shift) {
					c = KeysChars_Shift[but];
				}//if
				else {
					c = KeysChars[but];
				}//if
			}//if
			return c;
		} // GetChar(int but)


		#endregion Methods

	} // class Keyboard

	#endregion ObdaTra.Keyboard

} //Namespace ObdaTra
