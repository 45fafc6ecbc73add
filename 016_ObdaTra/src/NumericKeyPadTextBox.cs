using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
	/// <summary>
	/// Represents a derived Windows <see cref="System.Windows.Forms.TextBox"/> that supports 
	/// input via a pop-up <see cref="NumericKeyPad"/> control.
	/// </summary>
	/// <remarks>
	/// Although it is similar to a standard Windows TextBox control, this control differs in that
	/// characters can be input in a variety of ways; in addition to standard keyboard input, the user
	/// can click characters on the supplied popup NumericKeyPad control.
	/// </remarks>
	[
	ToolboxItem(true),
	ToolboxBitmap(typeof(Win32Methods),"Resources.NumericKeyPadTextBox.bmp")
	]
	public class NumericKeyPadTextBox : TextBox
	{
		#region Private Member Variables
		private EventHandler mEventButtonDown = null;
		private EventHandler mEventButtonPress = null;
		private EventHandler mEventButtonUp = null;

		NumericKeyPadPopup mFormNumericKeypad = null;
		/// <summary>
		/// Defaults to true: hovering shows the keypad. When false, clicking shows it.
		/// </summary>
		bool mAutoPopup = true;
		#endregion
		#region Constructors

		/// <summary>
		/// Creates a new instance of a NumericKeyPadTextBox.
		/// </summary>
		public NumericKeyPadTextBox()
			: base()
		{
			this.MouseEnter += new EventHandler(NumericKeyPadTextBox_MouseEnter);
			this.MouseLeave += new EventHandler(NumericKeyPadTextBox_MouseLeave);
			this.LocationChanged +=new EventHandler(NumericKeyPadTextBox_LocationChanged);
			this.LostFocus+=new EventHandler(NumericKeyPadTextBox_LostFocus);
			this.ParentChanged+=new EventHandler(NumericKeyPadTextBox_ParentChanged);
		}

		#endregion
		#region Overridden Methods

		/// <summary>
		/// Raises the <see cref="Control.Click"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> containing the event data.</param>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			// In click mode each click toggles the keypad.
			if( !mAutoPopup )
				ToggleNumericKeyPad();
		}
		#endregion

		#region Event Handlers
		private void NumericKeyPadTextBox_MouseEnter(object sender, EventArgs e)
		{
			if( mAutoPopup )
				ToggleNumericKeyPad();
		}
		private void NumericKeyPadTextBox_MouseLeave(object sender, EventArgs e)
		{
			if( mAutoPopup )
			{
				if( mFormNumericKeypad != null )
				{
					// Leaving the text box onto the keypad itself must not hide it.
					if( !DrawingHelpers.IsMouseOverControl( mFormNumericKeypad ) )
						mFormNumericKeypad.Hide();
				}
			}
		}
		private void ToggleNumericKeyPad()
		{
			if( mFormNumericKeypad == null )
			{
				mFormNumericKeypad = new NumericKeyPadPopup(this);
				// The popup copies the mode at creation time. The AutoPopup setter keeps it in
				// step afterward.
				mFormNumericKeypad.AutoPopup = mAutoPopup;
				mFormNumericKeypad.NumericKeyPad.ButtonDown +=new EventHandler(NumericKeyPadTextBox_ButtonDown);
				mFormNumericKeypad.NumericKeyPad.ButtonPress +=new EventHandler(NumericKeyPadTextBox_ButtonPress);
				mFormNumericKeypad.NumericKeyPad.ButtonUp +=new EventHandler(NumericKeyPadTextBox_ButtonUp);
				mFormNumericKeypad.PositionOnScreen();		
				mFormNumericKeypad.Show();
			}
			else
			{
				if( mFormNumericKeypad.Visible )
				{
					// While text is selected the keypad is neither hidden nor shown. This keeps
					// drag-selecting from toggling it.
					if( this.SelectionLength == 0 )
						mFormNumericKeypad.Hide();
				}
				else
				{
					if( this.SelectionLength == 0 )
					{
						mFormNumericKeypad.PositionOnScreen();		
						mFormNumericKeypad.Show();
					}
				}
			}
		}
		private Control watchedParent = null;
		private void NumericKeyPadTextBox_ParentChanged(object sender, EventArgs e)
		{
			// The handler moves from the previous parent to the new one, as with the button.
			if( watchedParent != null )
				watchedParent.LocationChanged -= new EventHandler(NumericKeyPadTextBox_LocationChanged);
			watchedParent = this.Parent;
			if( this.Parent != null )
				this.Parent.LocationChanged += new EventHandler(NumericKeyPadTextBox_LocationChanged);
		}
		private void NumericKeyPadTextBox_LocationChanged(object sender, EventArgs e)
		{
			if( mFormNumericKeypad != null && mFormNumericKeypad.Visible )
			{
				mFormNumericKeypad.PositionOnScreen();		
			}
		}
		private void NumericKeyPadTextBox_LostFocus(object sender, EventArgs e)
		{
			// In auto mode, hiding is left to MouseLeave and the popup's own deactivate check.
			if( !mAutoPopup && mFormNumericKeypad != null )
				mFormNumericKeypad.Hide();
		}
		private void NumericKeyPadTextBox_ButtonDown(object sender, EventArgs e)
		{
			OnButtonDown(EventArgs.Empty);
		}
		private void NumericKeyPadTextBox_ButtonPress(object sender, EventArgs e)
		{
			OnButtonPress(EventArgs.Empty);
		}
		private void NumericKeyPadTextBox_ButtonUp(object sender, EventArgs e)
		{
			OnButtonUp(EventArgs.Empty);
		}
		#endregion

		#region Overridden Properties
		protected override Size DefaultSize
		{
			get { return new Size(100, 20); }
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="NumericKeyPad"/> will be popped up automatically.
		/// </summary>
		/// <remarks>
		/// When <b>true</b>, the keypad will be popped up by default when the associated textbox receives focus.
		/// When <b>false</b>, the keypad will only be shown when the 'pop' button is clicked.
		/// </remarks>
		[
		Description("Indicates whether the NumericKeyPad will be popped up automatically."),
		Category("Behavior"),
		DefaultValue(true),
		Browsable(true)
		]
		public bool AutoPopup
		{
			get{ return mAutoPopup;}
			set
			{ 
				if( mAutoPopup != value )
				{
					mAutoPopup = value; 
					if( mFormNumericKeypad != null )
						mFormNumericKeypad.AutoPopup  = mAutoPopup;
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="NumericKeyPad"/> displayed by this control.
		/// </summary>
		public NumericKeyPad NumericKeyPad
		{
			// Null until the keypad has been popped up once.
			get{ return mFormNumericKeypad != null ? mFormNumericKeypad.NumericKeyPad : null; }
		}

		/// <summary>
		/// Gets the character displayed in the last clicked button of the <see cref="NumericKeyPad"/>.
		/// </summary>
		public char CurrentChar
		{
			get { return mFormNumericKeypad.NumericKeyPad.CurrentChar; }
		}
		#endregion

		#region Events

		/// <summary>
		/// Fires when a button is down.
		/// </summary>
		[Category("Button"), Description("Event fired when a button is down.")]
		public event EventHandler ButtonDown
		{
			add { mEventButtonDown += value; }
			remove { mEventButtonDown -= value; }
		}

		/// <summary>
		/// Raises the <see cref="ButtonDown"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected void OnButtonDown( EventArgs e )
		{ 
			if ( mEventButtonDown != null )
				mEventButtonDown( this, e );
		}

		/// <summary>
		/// Fires when a button is pressed.
		/// </summary>
		[Category("Button"), Description("Event fired when a button is pressed.")]
		public event EventHandler ButtonPress
		{
			add { mEventButtonPress += value; }
			remove { mEventButtonPress -= value; }
		}

		/// <summary>
		/// Raises the <see cref="ButtonPress"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected void OnButtonPress( EventArgs e )
		{ 
			// Subscribers run first; after them the key is applied to this box's own text.
			if ( mEventButtonPress != null )
				mEventButtonPress( this, e );
			// Backspace removes the selection, otherwise the one character before the caret. It is
			// a no-op at the start of the text.
			if (this.CurrentChar == (char)Keys.Back )
			{
				if (this.SelectionLength > 0)
				{
					this.SelectedText = "";
				}
				else
				{
					int curpos = this.SelectionStart ;
					if (curpos > 0)
					{
						this.SelectionStart = curpos - 1 ;
						this.SelectionLength = 1 ;
						this.SelectedText = "" ;
					}
				}
			}
			else if( CurrentChar == '\n' )
			{
				// Newlines are inserted as CRLF to match TextBox line breaks.
				this.SelectedText = "\r\n";
			}
			else
			{
				this.SelectedText = this.CurrentChar.ToString();
			}
			// Focus returns here after a click on the popup keypad, the caret staying after the key
			// (Mono selects all of a box on its first focus, where .NET does not while a button is down).
			int caret = this.SelectionStart;
			this.Focus();
			this.Select(caret, 0);
		}

		/// <summary>
		/// Fires when a button is up.
		/// </summary>
		[Category("Button"), Description("Event fired when a button is up.")]
		public event EventHandler ButtonUp
		{
			add { mEventButtonUp += value; }
			remove { mEventButtonUp -= value; }
		}

		/// <summary>
		/// Raises the <see cref="ButtonUp"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected void OnButtonUp( EventArgs e )
		{ 
			if ( mEventButtonUp != null )
				mEventButtonUp( this, e );
		}
		#endregion
	}
}
