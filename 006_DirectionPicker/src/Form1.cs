/*
 * A demo window places six direction pickers beside a white panel that draws a bitmap. All six
 * pickers send ButtonPress to one handler, which shifts a shared x/y offset by one pixel per
 * press, or resets it on Center, and then invalidates the panel. The panel's Paint handler redraws
 * the bitmap centred in its client area, moved by that offset. The property setters move the event
 * subscription from the old control to the new one, so the assignments in InitializeComponent are
 * what wire up the events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObdaTra;

namespace DirectionPicker
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// smiley is created in the constructor and disposed with the form.
		/// </summary>
		private Bitmap smiley;
		/// <summary>
		/// Pixel offset of the bitmap from the panel's centre, in screen coordinates, so a positive
		/// y moves it down; both are reset to 0 by Center.
		/// </summary>
		private int x;
		private int y;

		private ObdaTra.DirectionPicker _directionPicker6;
		private ToolTip _toolTip1;
		private ObdaTra.DirectionPicker _directionPicker4;
		private ObdaTra.DirectionPicker _directionPicker5;
		private Panel _panel1;
		private ObdaTra.DirectionPicker _directionPicker2;
		private ObdaTra.DirectionPicker _directionPicker1;
		private ObdaTra.DirectionPicker _directionPicker3;
		private System.ComponentModel.IContainer components;

		internal virtual ObdaTra.DirectionPicker directionPicker5
		{
			get
			{
				return _directionPicker5;
			}
			// The handler is removed from the old picker before the field is replaced, so a
			// swapped-out picker stops moving the bitmap; assigning null leaves no subscription at
			// all.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_directionPicker5 != null)
				{
					_directionPicker5.ButtonPress -= this.directionPicker1_ButtonPress;
				}
				_directionPicker5 = value;
				if (_directionPicker5 != null)
				{
					_directionPicker5.ButtonPress += this.directionPicker1_ButtonPress;
				}
			}
		}

		internal virtual ToolTip toolTip1
		{
			get
			{
				return _toolTip1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_toolTip1 = value;
			}
		}

		internal virtual ObdaTra.DirectionPicker directionPicker1
		{
			get
			{
				return _directionPicker1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_directionPicker1 != null)
				{
					_directionPicker1.ButtonPress -= this.directionPicker1_ButtonPress;
				}
				_directionPicker1 = value;
				if (_directionPicker1 != null)
				{
					_directionPicker1.ButtonPress += this.directionPicker1_ButtonPress;
				}
			}
		}

		internal virtual ObdaTra.DirectionPicker directionPicker2
		{
			get
			{
				return _directionPicker2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_directionPicker2 != null)
				{
					_directionPicker2.ButtonPress -= this.directionPicker1_ButtonPress;
				}
				_directionPicker2 = value;
				if (_directionPicker2 != null)
				{
					_directionPicker2.ButtonPress += this.directionPicker1_ButtonPress;
				}
			}
		}


		[STAThread]
		public static void Main() 
		{
			Application.Run(new Form1());
		}

		internal virtual Panel panel1
		{
			get
			{
				return _panel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Paint is the only event wired here; without it the panel would show only its
				// background image.
				if (_panel1 != null)
				{
					_panel1.Paint -= this.panel1_Paint;
				}
				_panel1 = value;
				if (_panel1 != null)
				{
					_panel1.Paint += this.panel1_Paint;
				}
			}
		}

		internal virtual ObdaTra.DirectionPicker directionPicker4
		{
			get
			{
				return _directionPicker4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_directionPicker4 != null)
				{
					_directionPicker4.ButtonPress -= this.directionPicker1_ButtonPress;
				}
				_directionPicker4 = value;
				if (_directionPicker4 != null)
				{
					_directionPicker4.ButtonPress += this.directionPicker1_ButtonPress;
				}
			}
		}

		internal virtual ObdaTra.DirectionPicker directionPicker3
		{
			get
			{
				return _directionPicker3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_directionPicker3 != null)
				{
					_directionPicker3.ButtonPress -= this.directionPicker1_ButtonPress;
				}
				_directionPicker3 = value;
				if (_directionPicker3 != null)
				{
					_directionPicker3.ButtonPress += this.directionPicker1_ButtonPress;
				}
			}
		}

		internal virtual ObdaTra.DirectionPicker directionPicker6
		{
			get
			{
				return _directionPicker6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_directionPicker6 != null)
				{
					_directionPicker6.ButtonPress -= this.directionPicker1_ButtonPress;
				}
				_directionPicker6 = value;
				if (_directionPicker6 != null)
				{
					_directionPicker6.ButtonPress += this.directionPicker1_ButtonPress;
				}
			}
		}

		public Form1()
		{
			this.smiley = null;
			x = 0;
			y = 0;
			this.InitializeComponent();
			// Loads the embedded resource named by this type's namespace plus "Smiley.bmp";
			// panel1_Paint dereferences smiley, so this must finish before the form is shown.
			this.smiley = new Bitmap(base.GetType(), "Smiley.bmp");
		}

		protected override void Dispose(bool disposing)
		{
			if ((disposing && (this.components != null)))
			{
				this.components.Dispose();
			}
			// Only the disposing path releases the bitmap, since a finalizer must not touch other
			// managed objects.
			if (disposing && this.smiley != null)
			{
				this.smiley.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.directionPicker3 = new ObdaTra.DirectionPicker();
			this.toolTip1 = new ToolTip(this.components);
			this.directionPicker5 = new ObdaTra.DirectionPicker();
			this.directionPicker1 = new ObdaTra.DirectionPicker();
			this.directionPicker2 = new ObdaTra.DirectionPicker();
			this.panel1 = new Panel();
			this.directionPicker4 = new ObdaTra.DirectionPicker();
			this.directionPicker6 = new ObdaTra.DirectionPicker();
			this.SuspendLayout();
			// 
			// directionPicker3
			// 
			this.directionPicker3.ArrowTailVisible = false;
			this.directionPicker3.Location = new Point(352, 120);
			this.directionPicker3.Name = "directionPicker3";
			this.directionPicker3.TabIndex = 10;
			this.toolTip1.SetToolTip(this.directionPicker3, "Arrow Head Only");
			// 
			// directionPicker5
			// 
			this.directionPicker5.Location = new Point(352, 224);
			this.directionPicker5.MajorDirectionsOnly = true;
			this.directionPicker5.Name = "directionPicker5";
			this.directionPicker5.TabIndex = 12;
			this.toolTip1.SetToolTip(this.directionPicker5, "Major Directions Only");
			// 
			// directionPicker1
			// 
			this.directionPicker1.Location = new Point(352, 16);
			this.directionPicker1.Name = "directionPicker1";
			this.directionPicker1.TabIndex = 8;
			this.toolTip1.SetToolTip(this.directionPicker1, "Default Appearance");
			// 
			// directionPicker2
			// 
			this.directionPicker2.Location = new Point(464, 16);
			this.directionPicker2.Name = "directionPicker2";
			this.directionPicker2.ArrowFillSolid = false;
			this.directionPicker2.TabIndex = 9;
			this.toolTip1.SetToolTip(this.directionPicker2, "Hollow Arrow");
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.White;
			this.panel1.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BorderStyle = BorderStyle.Fixed3D;
			this.panel1.Dock = DockStyle.Left;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(320, 326);
			this.panel1.TabIndex = 7;
			// 
			// directionPicker4
			// 
			this.directionPicker4.ArrowTailVisible = false;
			this.directionPicker4.Location = new Point(464, 120);
			this.directionPicker4.Name = "directionPicker4";
			this.directionPicker4.ArrowFillSolid = false;
			this.directionPicker4.TabIndex = 11;
			// 
			// directionPicker6
			// 
			this.directionPicker6.ArrowBorderColor = Color.Blue;
			this.directionPicker6.BackColor = System.Drawing.SystemColors.Control;
			this.directionPicker6.ForeColor = Color.Red;
			this.directionPicker6.Location = new Point(464, 224);
			this.directionPicker6.Name = "directionPicker6";
			this.directionPicker6.TabIndex = 13;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(572, 326);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.directionPicker5, this.directionPicker4, this.directionPicker3, this.directionPicker2, this.directionPicker1, this.panel1, this.directionPicker6});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "ObdaTra DirectionPicker";
			this.ResumeLayout(false);
		}

		#endregion

		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Centres the bitmap, then adds the offset: with a client width of 316, a bitmap width
			// of 32 and x = 3, (316 - 32) / 2 + 3 = 145. Dividing by 2d keeps half pixels, which
			// Math.Round rounds to even, and checked throws OverflowException if the sum leaves
			// the int range.
			Point point1 = new Point(checked((int)Math.Round(this.panel1.ClientRectangle.X + (this.panel1.ClientRectangle.Width - this.smiley.Width) / 2d + this.x)), checked((int)Math.Round(this.panel1.ClientRectangle.Y + (this.panel1.ClientRectangle.Height - this.smiley.Height) / 2d + this.y)));
			g.DrawImage(this.smiley, point1);
		}

		private void directionPicker1_ButtonPress(object sender, EventArgs e)
		{
			// The direction is read from the sender, so one handler serves every picker; the cast
			// throws if a non-picker raises the event.
			switch (((ObdaTra.DirectionPicker)sender).Direction)
			{
				case DirectionType.Center:
				{
					this.x = 0;
					this.y = 0;
					break;
				}
				case DirectionType.Up:
				{
					// Up decreases y because screen y grows downward; checked makes a counter that
					// runs past the int range throw instead of wrapping.
					this.y = checked(this.y - 1);
					break;
				}
				case DirectionType.Down:
				{
					this.y = checked(this.y + 1);
					break;
				}
				case DirectionType.Left:
				{
					this.x = checked(this.x - 1);
					break;
				}
				case DirectionType.Right:
				{
					this.x = checked(this.x + 1);
					break;
				}
				case DirectionType.UpLeft:
				{
					this.x = checked(this.x - 1);
					this.y = checked(this.y - 1);
					break;
				}
				case DirectionType.UpRight:
				{
					this.x = checked(this.x + 1);
					this.y = checked(this.y - 1);
					break;
				}
				case DirectionType.DownLeft:
				{
					this.x = checked(this.x - 1);
					this.y = checked(this.y + 1);
					break;
				}
				case DirectionType.DownRight:
				{
					this.x = checked(this.x + 1);
					this.y = checked(this.y + 1);
					break;
				}
				// Any other direction leaves the offset unchanged, but the panel is still
				// repainted below.
				default:
				{
					break;
				}
			}

			// Invalidate only queues a repaint; the later Paint reads the updated x and y.
			this.panel1.Invalidate();
		}
	}
}
