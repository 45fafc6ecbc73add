/*
 * A text box that shows the on-screen keyboard popup itself and types the pressed keys into its
 * own text. In hover mode (AutoPopup true) the popup appears on mouse enter and hides when the
 * mouse leaves for anywhere but the popup. In click mode each click toggles it, and losing focus
 * hides it. The popup is created when first needed, with its keyboard's three events forwarded to
 * this box's own events. It is repositioned whenever the box or its parent moves.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObdaTra
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof (Win32Methods), "Resources.KeyboardTextBox.bmp")]
	public class KeyboardTextBox : TextBox
	{
		private KeyboardPopup appKeyboard = null;
		private bool autoPopup = false;

		public KeyboardTextBox() 
		{
			this.MouseEnter += new EventHandler(this.KeyboardTextBox_MouseEnter);
			this.MouseLeave += new EventHandler(this.KeyboardTextBox_MouseLeave);
			this.LocationChanged += new EventHandler(this.KeyboardTextBox_LocationChanged);
			this.LostFocus +=new EventHandler(this.KeyboardTextBox_LostFocus);
			this.ParentChanged +=new EventHandler(this.KeyboardTextBox_ParentChanged);
		}

		/// <summary>
		/// Only click mode toggles on a click, because in hover mode mouse enter has already shown
		/// the popup.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if (!autoPopup)
			{
				KeyboardTextBox_MouseEnter();
			}
			base.OnClick(e);
		}

		/// <summary>
		/// Hover mode: the popup is created once, then placed and shown on every entry.
		/// </summary>
		private void KeyboardTextBox_MouseEnter(object sender, EventArgs e) 
		{
			if (autoPopup)
			{
				if (appKeyboard == null) 
				{
					appKeyboard = new KeyboardPopup(this);
					appKeyboard.AutoPopup = autoPopup;
					appKeyboard.Keyboard.ButtonDown += new System.EventHandler(this.ApplicationKeyboard_ButtonDown);
					appKeyboard.Keyboard.ButtonPress += new System.EventHandler(this.ApplicationKeyboard_ButtonPress);
					appKeyboard.Keyboard.ButtonUp += new System.EventHandler(this.ApplicationKeyboard_ButtonUp);
				} 

				appKeyboard.PositionWindow();
				appKeyboard.Show();
			}
		}

		/// <summary>
		/// The mouse may leave the box by moving onto the popup, and the popup stays open in that
		/// case.
		/// </summary>
		private void KeyboardTextBox_MouseLeave(object sender, EventArgs e) 
		{
			if (autoPopup && appKeyboard != null && !DrawingHelpers.IsMouseOverControl(appKeyboard))
			{
				appKeyboard.Hide();
			}
		}

		/// <summary>
		/// Click-mode toggle. The first click creates and shows the popup. Later clicks toggle it
		/// only while nothing is selected, so a click that leaves text selected leaves the popup as
		/// it is.
		/// </summary>
		private new void KeyboardTextBox_MouseEnter() 
		{
			if (appKeyboard == null) 
			{
				appKeyboard = new KeyboardPopup(this);
				appKeyboard.AutoPopup = autoPopup;
				appKeyboard.Keyboard.ButtonDown += new System.EventHandler(this.ApplicationKeyboard_ButtonDown);
				appKeyboard.Keyboard.ButtonPress += new System.EventHandler(this.ApplicationKeyboard_ButtonPress);
				appKeyboard.Keyboard.ButtonUp += new System.EventHandler(this.ApplicationKeyboard_ButtonUp);
				appKeyboard.PositionWindow();
				appKeyboard.Show();
			}
			else
			{
				if (appKeyboard.Visible)
				{ 
					if (this.SelectionLength == 0)
					{
						appKeyboard.Hide();
					}
				}
				else
				{
					if (this.SelectionLength == 0)
					{
						appKeyboard.PositionWindow();
						appKeyboard.Show();
						return;
					}
				}
			}
		}

		private Control watchedParent = null;
		/// <summary>
		/// The old parent is unsubscribed and the new one watched, so moving the direct parent also
		/// moves a visible popup.
		/// </summary>
		private void KeyboardTextBox_ParentChanged(object sender, EventArgs e) 
		{
			if (watchedParent != null)
				watchedParent.LocationChanged -= new EventHandler(this.KeyboardTextBox_LocationChanged);
			watchedParent = this.Parent;
			if (this.Parent != null) 
			{
				this.Parent.LocationChanged += new EventHandler(this.KeyboardTextBox_LocationChanged);
			}
		}

		/// <summary>
		/// Shared by the box's and the parent's LocationChanged; only a visible popup is moved.
		/// </summary>
		private void KeyboardTextBox_LocationChanged(object sender, EventArgs e) 
		{
			if (appKeyboard != null && appKeyboard.Visible) 
			{
				appKeyboard.PositionWindow();
			}
		}

		/// <summary>
		/// Only click mode hides on focus loss, unless the focus went with a click on the box or the
		/// keyboard (showing the keyboard's window takes the focus); in hover mode only the mouse
		/// hides it.
		/// </summary>
		private void KeyboardTextBox_LostFocus(object sender, EventArgs e) 
		{
			if (!autoPopup && !DrawingHelpers.IsMouseOverControl(this) && !(appKeyboard != null && DrawingHelpers.IsMouseOverControl(appKeyboard)))
			{
				if (appKeyboard != null)
				{
					appKeyboard.Hide();
				}
			}
		}

		private void ApplicationKeyboard_ButtonDown(object sender, EventArgs e)
		{
			OnButtonDown(EventArgs.Empty);
		}

		private void ApplicationKeyboard_ButtonPress(object sender, EventArgs e)
		{
			OnButtonPress(EventArgs.Empty);
		}

		private void ApplicationKeyboard_ButtonUp(object sender, EventArgs e)
		{
			OnButtonUp (EventArgs.Empty);
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(100, 20);
			}
		}

		/// <summary>
		/// The value is copied into an existing popup, so its VisibleChanged hiding follows the
		/// current mode.
		/// </summary>
		[Category("Behavior"), DefaultValue(false), Description("Indicates whether the keyboard will be popped up automatically."), Browsable(true)]
		public bool AutoPopup
		{
			get 
			{
				return autoPopup;
			} 
			set 
			{
				if (autoPopup != value) 
				{
					autoPopup = value;
					if (appKeyboard != null) 
					{
						appKeyboard.AutoPopup = autoPopup;
					}
				}
			}
		}

		public Keyboard Keyboard
		{
			get
			{
				return appKeyboard != null ? appKeyboard.Keyboard : null;
			}
		}

		/// <summary>
		/// Reads the popup keyboard's current character, so it is meant for use from the keyboard's
		/// events, after the popup exists.
		/// </summary>
		public char CurrentChar 
		{
			get 
			{
				return appKeyboard.Keyboard.CurrentChar;
			}
		}



		[Category("Button"), Description("Event fired when a button is down.")]
		public event EventHandler ButtonDown;
				
		protected void OnButtonDown(EventArgs e)
		{
			if (ButtonDown != null) 
			{
				ButtonDown(this, e);
			}
		}

		[Category("Button"), Description("Event fired when a button is pressed.")]
		public event EventHandler ButtonPress;
				
		/// <summary>
		/// Subscribers see the event first, and then the key is typed with the same rules as in
		/// KeyboardButton. Example: in "abc" with the caret at 3 and no selection, Backspace
		/// selects "c" and removes it, leaving "ab".
		/// </summary>
		protected void OnButtonPress(EventArgs e)
		{
			if (ButtonPress != null) 
			{
				ButtonPress(this, e);
			}

			if (CurrentChar == 8) //backspace
			{
				if (SelectionLength > 0)
				{
					SelectedText = "";
				}
				else
				{
					int iPos = this.SelectionStart;
					if (iPos > 0) 
					{
						this.SelectionStart = (iPos - 1);
						this.SelectionLength = 1;
						this.SelectedText = "";
					}
				}
			}
			else if (CurrentChar == '\n')
			{
				SelectedText = "\r\n";
			}
			else
			{
				SelectedText = CurrentChar.ToString();
			}
			Focus();
		}

		[Category("Button"), Description("Event fired when a button is up.")]
		public event EventHandler ButtonUp;
				
		protected void OnButtonUp(EventArgs e)
		{
			if (ButtonUp != null) 
			{
				ButtonUp(this, e);
			}
		}
	}
}
