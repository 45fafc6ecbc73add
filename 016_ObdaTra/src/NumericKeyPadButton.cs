using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
	/// <summary>
	/// A control used to input characters.
	/// </summary>
	/// <remarks>
	/// NumericKeyPadButton is a Windows <see cref="System.Windows.Forms.Button"/> control that displays a 
	/// <see cref="NumericKeyPad"/> control when the user clicks on the button.
	/// </remarks>
	[
	ToolboxItem(true),
	ToolboxBitmap(typeof(Win32Methods),"Resources.NumericKeyPadButton.bmp")
	]
	public class NumericKeyPadButton : Button
	{
		#region Private Member Variables
		private EventHandler mEventButtonDown = null;
		private EventHandler mEventButtonPress = null;
		private EventHandler mEventButtonUp = null;

		NumericKeyPadPopup mFormNumericKeypad = null;
		TextBox mTextBox = null;
		bool mShowingPopup = false;
		Bitmap mBitmapButton = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of a NumericKeyPadButton.
		/// </summary>
		public NumericKeyPadButton()
			: base()
		{
			// The bitmap is read from an embedded resource located by the namespace of
			// Win32Methods; Teal pixels become transparent.
			mBitmapButton = new Bitmap(typeof(Win32Methods),"Resources.NumericKeyPadButton.bmp");					
			mBitmapButton.MakeTransparent( Color.Teal );
			this.Image = mBitmapButton;

			// Not selectable, so clicking the button does not pull focus away from the attached
			// text box.
			SetStyle( ControlStyles.Selectable, false );
			// Text always reads as empty and ignores writes, so this assignment has no effect.
			this.Text = "";

			this.MouseDown += new MouseEventHandler(NumericKeyPadButton_MouseDown);
			this.LocationChanged +=new EventHandler(NumericKeyPadButton_LocationChanged);
			this.GotFocus +=new EventHandler(NumericKeyPadButton_GotFocus);
			this.LostFocus +=new EventHandler(NumericKeyPadButton_LostFocus);
			this.ParentChanged+=new EventHandler(NumericKeyPadButton_ParentChanged);
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// The first press creates the popup and wires its keypad events; later presses toggle
		/// between hidden and shown.
		/// </summary>
		private void NumericKeyPadButton_MouseDown(object sender, MouseEventArgs e)
		{
			if( mFormNumericKeypad == null )
			{
				mFormNumericKeypad = new NumericKeyPadPopup( this );
				// The keypad's sender is dropped so that subscribers always see this button as the
				// sender.
				mFormNumericKeypad.NumericKeyPad.ButtonDown += delegate(object dnsender, EventArgs args ) { OnButtonDown( EventArgs.Empty ); };
				mFormNumericKeypad.NumericKeyPad.ButtonPress += delegate(object presssender, EventArgs args ) { OnButtonPress( EventArgs.Empty ); };
				mFormNumericKeypad.NumericKeyPad.ButtonUp += delegate(object upsender, EventArgs args ) { OnButtonUp( EventArgs.Empty ); };
				// The popup is positioned before it is shown, so it never appears at its default
				// location first.
				mFormNumericKeypad.PositionOnScreen();		
				mFormNumericKeypad.Show();
			}
			else
			{
				if( mFormNumericKeypad.Visible )
					mFormNumericKeypad.Hide();
				else
				{
					mFormNumericKeypad.PositionOnScreen();		
					mFormNumericKeypad.Show();
				}
			}
		}

		private Control watchedParent = null;
		private void NumericKeyPadButton_ParentChanged(object sender, EventArgs e)
		{
			// The handler moves from the previous parent to the new one on every parent change.
			if( watchedParent != null )
				watchedParent.LocationChanged -= new EventHandler(NumericKeyPadButton_LocationChanged);
			watchedParent = this.Parent;
			if( this.Parent != null )
				this.Parent.LocationChanged += new EventHandler(NumericKeyPadButton_LocationChanged);
		}

		private void NumericKeyPadButton_LocationChanged(object sender, EventArgs e)
		{
			if( mFormNumericKeypad != null && mFormNumericKeypad.Visible )
			{
				mFormNumericKeypad.PositionOnScreen();		
			}
		}

		/// <summary>
		/// If the button takes focus anyway, focus is passed back to the text box. mShowingPopup
		/// stays set during that hand-off so the button's own LostFocus does not hide the keypad.
		/// </summary>
		private void NumericKeyPadButton_GotFocus(object sender, EventArgs e)
		{
			if( mTextBox != null && !mTextBox.Focused )
			{			
				mShowingPopup = true;
				mTextBox.Focus();
				mShowingPopup = false;				
			}
		}

		/// <summary>
		/// Focus passing from the text box to this button, or going with a click on the button or
		/// the keypad (showing the keypad's window takes the focus), must keep the keypad open.
		/// </summary>
		private void mTextBox_LostFocus(object sender, EventArgs e)
		{
			if( this.Focused || DrawingHelpers.IsMouseOverControl( this ) || ( mFormNumericKeypad != null && DrawingHelpers.IsMouseOverControl( mFormNumericKeypad ) ) )
				return;

			if( mFormNumericKeypad != null && mFormNumericKeypad.Visible)
				mFormNumericKeypad.Hide();
		}

		private void NumericKeyPadButton_LostFocus(object sender, EventArgs e)
		{
			// Set only while GotFocus hands focus back to the text box.
			if( mShowingPopup )
				return;

			if( mTextBox != null )
			{		
				// With a text box attached, the keypad stays open while the text box keeps focus.
				if( !mTextBox.Focused && mFormNumericKeypad != null)
					mFormNumericKeypad.Hide();
			}
			else
			{
				if( mFormNumericKeypad != null && mFormNumericKeypad.Visible)
					mFormNumericKeypad.Hide();
			}
		}
		private void mNkp_ButtonDown(object sender, EventArgs e)
		{
			OnButtonDown(EventArgs.Empty);
		}
		private void mNkp_ButtonPress(object sender, EventArgs e)
		{
			OnButtonPress(EventArgs.Empty);
		}
		private void mNkp_ButtonUp(object sender, EventArgs e)
		{
			OnButtonUp(EventArgs.Empty);
		}
		#endregion

		#region Overridden Properties
		protected override Size DefaultSize
		{
			get { return new Size(24, 20); }
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Forms.TextBox"	/> to which the <see cref="NumericKeyPad"/> is attached.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public System.Windows.Forms.TextBox TextBox
		{
			get { return mTextBox; }
			set
			{
				if( mTextBox != value )
				{
					if( mTextBox != null )
					{
						mTextBox.LostFocus -= new EventHandler(mTextBox_LostFocus);
					}

					mTextBox = value;

					if( mTextBox != null )
					{
						mTextBox.LostFocus += new EventHandler(mTextBox_LostFocus);
					}
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="NumericKeyPad"/> displayed by this control.
		/// </summary>
		public NumericKeyPad NumericKeyPad
		{
			// Null until the button has been pressed once, because the popup is created lazily.
			get{ return mFormNumericKeypad != null ? mFormNumericKeypad.NumericKeyPad : null; }
		}

		/// <summary>
		/// Gets the character displayed in the last clicked button of the <see cref="NumericKeyPad"/>.
		/// </summary>
		public char CurrentChar
		{
			// Also needs the popup to exist; OnButtonPress reads it, and that can only run after
			// the popup is created.
			get { return mFormNumericKeypad.NumericKeyPad.CurrentChar; }
		}

		/// <summary>
		/// Gets or sets the text associated with this control.
		/// </summary>
		/// <value>A <see cref="System.String"/> containing the empty string.</value>
		/// <remarks>
		/// When setting the text, nothing will happen.  
		/// <para/>
		/// When getting the text, the Text property will return an empty string.
		/// </remarks>
		[
		Category("NumericKeyPadButton"),
		Description("The text in the control."),
		Browsable(false),
		DefaultValue("")
		]
		public override string Text
		{
			// Always empty, so the button shows only its image.
			get{ return "";}
			set{ }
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
			if ( mEventButtonPress != null )
				mEventButtonPress( this, e );

			// Subscribers are raised before the text box is edited, so they see the text as it was
			// before the key.
			if( mTextBox != null )
			{
				// The backspace key code is read as a character. It deletes the selection if there
				// is one, otherwise the character before the caret; at position 0 nothing changes.
				if (this.CurrentChar == (char)Keys.Back )
				{
					if (mTextBox.SelectionLength > 0)
					{
						mTextBox.SelectedText = "";
					}
					else
					{
						int curpos = mTextBox.SelectionStart ;
						if (curpos > 0)
						{
							mTextBox.SelectionStart = curpos - 1 ;
							mTextBox.SelectionLength = 1 ;
							mTextBox.SelectedText = "" ;
						}
					}
				}
				else if( CurrentChar == '\n' )
				{
					// A newline from the keypad is stored as a CRLF pair.
					mTextBox.SelectedText = "\r\n";
				}
				else
				{
					mTextBox.SelectedText = this.CurrentChar.ToString();
				}
				// Focus returns to the text box so typing can go on from the keyboard.
				mTextBox.Focus();
			}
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

	/// <summary>
	/// A borderless form outside the taskbar that holds one NumericKeyPad and is placed next to its
	/// owner control in screen coordinates.
	/// </summary>
	internal class NumericKeyPadPopup : Form
	{
		#region Dispose overridden
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Event Handlers
		private void mParent_LostFocus(object sender, EventArgs e)
		{
			// Hidden only in auto-popup mode, and only if the pointer is over neither the owner nor
			// the keypad, so moving from the owner onto the keypad keeps it open.
			if(mAutoPopup && mParent != null && !DrawingHelpers.IsMouseOverControl( mParent ) && !DrawingHelpers.IsMouseOverControl( this ) )
				this.Hide();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Places the popup under the owner, left-aligned, on the screen holding the owner's
		/// bottom-left corner. It shifts left when it would run past the right edge, and flips
		/// above when it would run past the bottom.
		/// </summary>
		internal void PositionOnScreen()
		{
			Point pt = new Point( 0, 0 );
			Rectangle rcParent = mParent.RectangleToScreen( mParent.ClientRectangle );
			Screen sn = Screen.FromPoint( new Point( rcParent.X, rcParent.Bottom ) );
			int minX = sn.Bounds.X;
 			int maxX = sn.Bounds.X + sn.Bounds.Width;
			int maxY = sn.Bounds.Y + sn.Bounds.Height;

			int mywidth = this.Width;
			int myheight = this.Height;

			// Example: screen 0..1920, owner X 1800, popup width 200. 2000 > 1920, so a later
			// branch is taken.
			if( rcParent.X + mywidth <= maxX)
			{
				// An owner partly off the left edge of the screen is clamped to that edge.
				if( rcParent.X < minX )
					pt.X = minX;
				else
					pt.X = rcParent.X;
			}
			else if( Screen.FromPoint( new Point( rcParent.X + rcParent.Width, rcParent.Bottom )).Equals( sn ) )
			{
				pt.X = rcParent.Right - mywidth;
			}
			else
			{
				// Otherwise the popup is pinned flush against the screen's right edge.
				pt.X = maxX - mywidth;
			}

			if( rcParent.Bottom + myheight <= maxY )
			{
				pt.Y = rcParent.Bottom;
			}
			else
			{
				// There is no room below, so the popup sits directly above the owner. Its top can
				// go off-screen if the owner is near the top.
				pt.Y = rcParent.Y - myheight;
			}

			this.Location = pt;
		}
		#endregion

		#region Private Member Variables
		NumericKeyPad mNumericKeyPad;
		Control mParent = null;
		bool mAutoPopup = false;
		private System.ComponentModel.Container components = null;
		#endregion

		internal NumericKeyPadPopup(Control parent)
			: base()
		{
			mParent = parent;

			mNumericKeyPad = new NumericKeyPad();
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			// The form is sized to the keypad's own default size before docking, so Fill does not
			// change the keypad's size.
			this.ClientSize = mNumericKeyPad.Size;
			mNumericKeyPad.Dock = DockStyle.Fill;
			this.Controls.Add( mNumericKeyPad );

			// The owner losing focus is treated like the popup being deactivated.
			mParent.LostFocus +=new EventHandler(mParent_LostFocus);
		}

		#region Public Properties

		/// <summary>
		/// Gets the <see cref="NumericKeyPad"/> shown in this popup.
		/// </summary>
		internal NumericKeyPad NumericKeyPad
		{
			get { return mNumericKeyPad; }
		}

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
		Browsable(true),
		DefaultValue(false)
		]
		internal bool AutoPopup
		{
			get{ return mAutoPopup;}
			set
			{ 
				if( mAutoPopup != value )
				{
					mAutoPopup = value; 
				}
			}
		}
		#endregion

	}

}
