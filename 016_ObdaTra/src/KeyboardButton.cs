/*
 * A small image button that opens an on-screen keyboard popup for an associated text box and types
 * each pressed key into that box. The first mouse down creates a KeyboardPopup tied to the button
 * and forwards its keyboard's ButtonDown, ButtonPress and ButtonUp events to the button's own
 * events. Later mouse downs toggle the popup between hidden and shown. Focus handlers keep the
 * text box focused and hide the popup when focus leaves both the button and the target. Location
 * handlers on the button and its parent keep the popup placed beside the button.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObdaTra
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof (Win32Methods), "Resources.KeyboardButton.bmp")]
	[DefaultProperty("ForeColor")]
	[DefaultEvent("ButtonPress")]
	public class KeyboardButton : Button 
	{
		/// <summary>
		/// Created by the first mouse down that finds a target and kept for later toggles; null
		/// until then.
		/// </summary>
		private KeyboardPopup appKeyboard = null;
		/// <summary>
		/// Set only through the TextBox property, which also moves the LostFocus handler between
		/// boxes.
		/// </summary>
		private TextBox txtTarget = null;
		private bool fromButton = false;
		private Bitmap bitmap = null;
		
		public KeyboardButton()
		{
			// Teal pixels of the embedded bitmap become transparent so the button face shows
			// through.
			bitmap = new Bitmap(typeof(Win32Methods), "Resources.KeyboardButton.bmp");
			bitmap.MakeTransparent(Color.Teal);
			this.Image = bitmap;

			// With Selectable off, CanSelect is false, so Select and tab navigation pass the
			// button by; any focus it still gets is handed to the target by
			// KeyboardButton_GotFocus.
			this.SetStyle(ControlStyles.Selectable, false);

			Text = string.Empty;
			this.MouseDown += new MouseEventHandler(this.ButtonClicked);
			this.LocationChanged += new EventHandler(this.KeyboardButton_LocationChanged);
			this.GotFocus += new EventHandler(this.KeyboardButton_GotFocus);
			// txtTarget_LostFocus is attached to the target text box in the TextBox setter
			// instead.
			this.LostFocus += new EventHandler(this.KeyboardButton_LostFocus);
			this.ParentChanged += new EventHandler(this.KeyboardButton_ParentChanged);
		}

		/// <summary>
		/// Releases the bitmap loaded in the constructor before the base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && bitmap != null)
				bitmap.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs on MouseDown, not Click. With no popup yet, it focuses the target, builds the
		/// popup, wires its three keyboard events once, places it and shows it. With a popup, it
		/// hides a visible one, or re-focuses the target and shows a hidden one. Without a target
		/// it only shows a message, and in the toggle branch it also takes focus back to the
		/// button.
		/// </summary>
		void ButtonClicked(object sender, MouseEventArgs e) 
		{
			if (appKeyboard == null)
			{
				if (txtTarget != null)
				{
					if (!txtTarget.Focused)
					{
						// fromButton stays true only while focus moves to the target, so
						// KeyboardButton_LostFocus ignores that move and does not hide the
						// keyboard. It must be set before Focus and cleared after.
						fromButton = true;
						txtTarget.Focus();
						fromButton = false;
					}
					
					// The button is the associated control, so PositionWindow places the keyboard
					// next to the button, not next to the text box.
					appKeyboard =  new KeyboardPopup(this);
					appKeyboard.Keyboard.ButtonDown += ApplicationKeyboard_ButtonDown;
					appKeyboard.Keyboard.ButtonPress += ApplicationKeyboard_ButtonPress;
					appKeyboard.Keyboard.ButtonUp += ApplicationKeyboard_ButtonUp;
					appKeyboard.PositionWindow();
					appKeyboard.Show();
					
				}
				else
				{
					MessageBox.Show("Please add an associated TextBox to this KeyboardButton.");
					return;
				}
			}
			else
			{
				if (appKeyboard.Visible)
				{
					appKeyboard.Hide();
				}
				else
				{
					if (txtTarget != null)
					{
						if (!txtTarget.Focused)
						{
							fromButton = true;
							txtTarget.Focus();
							fromButton = false;
						}
						appKeyboard.PositionWindow();
						appKeyboard.Show();
						return;
					}
					else
					{
						MessageBox.Show("Please add an associated TextBox to this KeyboardButton.");
						this.Focus();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Moving the parent does not raise this control's LocationChanged, so the parent's event
		/// is watched as well, and the parent that is left no longer.
		/// </summary>
		private Control watchedParent = null;
		/// <summary>
		/// Unsubscribing from the old parent first stops it from moving the popup after the button
		/// has left it. Only the direct parent is watched.
		/// </summary>
		private void KeyboardButton_ParentChanged(object sender, EventArgs e) 
		{
			if (watchedParent != null)
				watchedParent.LocationChanged -= new EventHandler(this.KeyboardButton_LocationChanged);
			watchedParent = this.Parent;
			if (this.Parent != null) 
			{
				this.Parent.LocationChanged += new EventHandler(this.KeyboardButton_LocationChanged);
			}
		}

		/// <summary>
		/// Shared by the button's and the parent's LocationChanged. Only a visible popup is moved,
		/// because a hidden one is placed again before its next Show.
		/// </summary>
		private void KeyboardButton_LocationChanged(object sender, EventArgs e) 
		{
			if (appKeyboard != null && appKeyboard.Visible) 
			{
				appKeyboard.PositionWindow();
			}
		}

		/// <summary>
		/// Passes any focus the button gets on to the target, so keys keep going into the text box.
		/// </summary>
		private void KeyboardButton_GotFocus(object sender, EventArgs e) 
		{
			if (txtTarget != null)
			{
				if (!txtTarget.Focused)
				{
					fromButton = true;
					txtTarget.Focus();
					fromButton = false;
				}
			}
		}

		/// <summary>
		/// Runs when the target text box loses focus; it hides the keyboard unless the button
		/// itself holds focus, or the focus went with a click on the button or the keyboard
		/// (showing the keyboard's window takes the focus).
		/// </summary>
		private void txtTarget_LostFocus(object sender, EventArgs e) 
		{
			if (Focused || DrawingHelpers.IsMouseOverControl(this) || (appKeyboard != null && DrawingHelpers.IsMouseOverControl(appKeyboard))) { return; }
			if ((appKeyboard != null) && appKeyboard.Visible)
			{
				appKeyboard.Hide();
			}
		}

		/// <summary>
		/// Focus moves started by this button are skipped. With a target, the popup is hidden when
		/// focus went somewhere other than the target. With no target, only a visible popup is
		/// hidden.
		/// </summary>
		private void KeyboardButton_LostFocus(object sender, System.EventArgs e)
		{
			if (fromButton)
			{
				return;
			}
			if (txtTarget != null)
			{
				if (!txtTarget.Focused && appKeyboard != null)
				{
					appKeyboard.Hide();
				}
			}
			else
			{
				if (appKeyboard != null && appKeyboard.Visible)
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
				return new Size(24, 20);
			}
		}

		/// <summary>
		/// Hidden from the designer and from its serialization, so the target has to be assigned in
		/// code.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TextBox TextBox
		{
			get
			{
				return txtTarget;
			}
			set 
			{
				// Assigning the same box again changes nothing. Otherwise the handler is detached
				// from the old box and attached to the new one, so each box holds at most one
				// subscription; null only detaches.
				if (txtTarget != value)
				{
					if (txtTarget != null) 
					{
						txtTarget.LostFocus -= new System.EventHandler(this.txtTarget_LostFocus);
					}

					txtTarget = value;

					if (txtTarget != null) 
					{
						txtTarget.LostFocus += new System.EventHandler(this.txtTarget_LostFocus);
					}
				}
			}
		}

		/// <summary>
		/// Null until the first mouse down has created the popup.
		/// </summary>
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

		/// <summary>
		/// Overridden only to hide Text from the property grid and give it an empty default.
		/// </summary>
		[Browsable(false)]
		[Category("Appearance")]
		[Description("The text in the control.")]
		[DefaultValue("")]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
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
		/// Subscribers see the event before the key is typed. Backspace (char 8) deletes the
		/// selection, or else the one character before the caret, and does nothing at position 0.
		/// '\n' inserts CRLF, and any other character replaces the selection. Focus then returns to
		/// the target.
		/// </summary>
		protected void OnButtonPress(EventArgs e)
		{
			if (ButtonPress != null) 
			{
				ButtonPress(this, e);
			}
			
			if (txtTarget != null)
			{
				if (CurrentChar == 8) //backspace
				{
					if (txtTarget.SelectionLength > 0)
					{
						txtTarget.SelectedText = "";
					}
					else
					{
						int iPos = txtTarget.SelectionStart;
						if (iPos > 0) 
						{
							// With the caret at 5 and no selection, character 4 is selected and
							// replaced by empty text, leaving the caret at 4.
							txtTarget.SelectionStart = (iPos - 1);
							txtTarget.SelectionLength = 1;
							txtTarget.SelectedText = "";
						}
					}
				} 
				else if (CurrentChar == '\n')
				{
					txtTarget.SelectedText = "\r\n";
				}
				else
				{
					txtTarget.SelectedText = CurrentChar.ToString();
				}
				txtTarget.Focus();
			}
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
