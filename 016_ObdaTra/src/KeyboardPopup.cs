/*
 * A borderless form, kept out of the taskbar, that hosts one Keyboard filling its client area and
 * places itself next to an associated control. The owner creates it, calls PositionWindow and then
 * Show. With AutoPopup set, it also hides when the associated control's visibility changes while
 * the mouse is not over that control.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObdaTra
{
	internal partial class KeyboardPopup : System.Windows.Forms.Form
	{
		private ObdaTra.Keyboard appKeyboard;
		private System.Windows.Forms.Control associatedControl;
		private bool autoPopup;
		
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A borderless popup sized to its Keyboard. The Keyboard's TextBox stays unset: the
		/// button or text box that owns the popup types each key itself.
		/// </summary>
		internal KeyboardPopup(Control associated)
		{
			associatedControl = associated;
			appKeyboard = new ObdaTra.Keyboard();
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			// Manual start position lets the Location set by PositionWindow take effect.
			this.StartPosition = FormStartPosition.Manual;
			// The client area takes the keyboard's size before docking makes the keyboard fill it.
			this.ClientSize = appKeyboard.Size;
			appKeyboard.Dock = DockStyle.Fill;
			this.Controls.Add(appKeyboard);
			associatedControl.VisibleChanged += new EventHandler(associatedControl_VisibleChanged);
		}

		internal ObdaTra.Keyboard Keyboard
		{
			get { return appKeyboard; }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void associatedControl_VisibleChanged(object sender, System.EventArgs e)
		{
			if (autoPopup && associatedControl != null && !DrawingHelpers.IsMouseOverControl(associatedControl))
			{
				this.Hide();
			}
		}

		/// <summary>
		/// Works in the screen under the control's bottom-left corner. Horizontally the popup
		/// starts at the control's left edge, clamped to the screen's left edge. If it would pass
		/// the right edge, it is right-aligned with the control when the control's bottom-right
		/// corner lies on the same screen, and with the screen's right edge otherwise. Vertically
		/// it sits below the control, or above it when it would run past the bottom. Example:
		/// screen 0 to 1920, control from 1800 to 1900, width 400: 2200 exceeds 1920, so X = 1900 -
		/// 400 = 1500.
		/// </summary>
		internal void PositionWindow()
		{
			Point location = new Point(0, 0);
			Rectangle associateControlRect = associatedControl.RectangleToScreen(associatedControl.ClientRectangle);
			Screen cs = Screen.FromPoint(new Point(associateControlRect.X, associateControlRect.Bottom));
			int minX = cs.Bounds.X;
			int minY = cs.Bounds.Y;
			int maxX = cs.Bounds.X + cs.Bounds.Width;
			int maxY = cs.Bounds.Y + cs.Bounds.Height;
			int w = this.Width;
			int h = this.Height;
			if ((associateControlRect.X + w) <= maxX) 
			{
				if (associateControlRect.X  < minX)
				{
					location.X = minX;
				}
				else 
				{
					location.X = associateControlRect.X ;
				}
			} 
			else 
			{
				Screen ns = Screen.FromPoint(new Point(associateControlRect.X + associateControlRect.Width, associateControlRect.Bottom));
				if (ns.Equals(cs)) 
				{
					location.X = associateControlRect.Right - w;
				} 
				else 
				{
					location.X = maxX - w;
				}
			}
			if ((associateControlRect.Bottom + h) <= maxY) 
			{
				location.Y = associateControlRect.Bottom;
			} 
			else 
			{
				location.Y = associateControlRect.Y - h;
			}
			this.Location = location;
		}
						
		/// <summary>
		/// Set by KeyboardTextBox and read only by the VisibleChanged handler.
		/// </summary>
		[Category("Behavior"), DefaultValue(false), Description("Indicates whether the keyboard will be popped up automatically."), Browsable(true)]
		internal bool AutoPopup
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
				}
			}
		}
	}
}
