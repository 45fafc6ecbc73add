/*
 * A Windows Forms colour picker control that keeps one selected colour in step across a
 * hue/saturation map, a luminance bar, three HSL text boxes on a 0–240 scale and three RGB text
 * boxes on a 0–255 scale. Mouse input on the map or bar writes numbers into the HSL boxes, and
 * their TextChanged handlers rebuild the colour, rewrite the RGB boxes and raise Color_Changed.
 * RGB edits instead go through the SelectedColor setter, which repositions the crosshair and
 * marker and rewrites the HSL boxes. The clientUpdate flag is cleared while code writes the boxes
 * so their handlers skip recomputing the colour. The control's Paint handler resizes the control
 * and shows or hides the buttons from ShowColorOnly and ShowButtons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaTra
{
	/// <summary>
	/// A user control that implements a color picker similar to that found in
	/// Paint.
	/// </summary>
	[ToolboxItem(true)]
	public class ColorCustomPicker : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label7;

		/// <summary>
		/// Border settings read by DrawBorder; the BorderStyle setter changes borderWidth to match
		/// the chosen style.
		/// </summary>
		private System.Windows.Forms.BorderStyle borderStyle = BorderStyle.FixedSingle;
		private int borderWidth = 1;

		/// <summary>
		/// Placeholder bitmaps; the constructor replaces them with copies sized to the two picture
		/// boxes, and the size-change handlers replace them again.
		/// </summary>
		private System.Drawing.Bitmap pictureBmp = new System.Drawing.Bitmap(200, 190);
		private System.Drawing.Bitmap pictureBar = new System.Drawing.Bitmap(14, 190);

		private bool showButtons = false;
		private bool hideAllButOne = false;
		/// <summary>
		/// When true, moving the luminance bar redraws the map at that luminance and the crosshair
		/// may be drawn black; FixedBrightness exposes its inverse.
		/// </summary>
		private bool bRedraw = false;
		/// <summary>
		/// Cleared around code that writes the text boxes, so the TextChanged handlers skip
		/// recomputing the colour from their own output.
		/// </summary>
		private bool clientUpdate = true;
		/// <summary>
		/// True only while a mouse button drag runs on the map or bar; mouse-move handlers do
		/// nothing otherwise.
		/// </summary>
		private bool moveCrosshair = false;
		private bool moveBar = false;
		/// <summary>
		/// Crosshair pixel position on the map (x, y) and marker row on the bar (z).
		/// </summary>
		private int x = 0;
		private int y = 0;
		private int z = 0;

		/// <summary>
		/// HSL components on the 0–240 scale shown in the text boxes.
		/// </summary>
		private int hueValue = 0;
		private int satValue = 0;
		private int lumValue = 0;

		/// <summary>
		/// RGB components on the 0–255 scale, combined by the RGB box handlers into a new
		/// SelectedColor.
		/// </summary>
		private int redValue = 0;
		private int greenValue = 0;
		private int blueValue = 0;

		private Color color = Color.Green;

		private System.ComponentModel.Container components = null;

		#region controls

		/// <summary>
		/// Designer layout; the 200×190 map and 14×190 bar sizes set here are the sizes the
		/// constructor copies the bitmaps to.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(10, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(200, 190);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.SizeChanged += new System.EventHandler(this.pictureBox1_SizeChanged);
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox2.Location = new System.Drawing.Point(220, 10);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(14, 190);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.SizeChanged += new System.EventHandler(this.pictureBox2_SizeChanged);
			this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
			this.pictureBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseUp);
			this.pictureBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseMove);
			this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseDown);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(122, 210);
			this.textBox1.MaxLength = 3;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(32, 20);
			this.textBox1.TabIndex = 2;
			this.textBox1.Text = "0";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(122, 234);
			this.textBox2.MaxLength = 3;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(32, 20);
			this.textBox2.TabIndex = 3;
			this.textBox2.Text = "0";
			this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(122, 258);
			this.textBox3.MaxLength = 3;
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(32, 20);
			this.textBox3.TabIndex = 4;
			this.textBox3.Text = "0";
			this.textBox3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(10, 210);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(68, 44);
			this.panel1.TabIndex = 5;
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(202, 210);
			this.textBox4.MaxLength = 3;
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(32, 20);
			this.textBox4.TabIndex = 6;
			this.textBox4.Text = "0";
			this.textBox4.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(202, 234);
			this.textBox5.MaxLength = 3;
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(32, 20);
			this.textBox5.TabIndex = 7;
			this.textBox5.Text = "0";
			this.textBox5.TextChanged += new System.EventHandler(this.textBox5_TextChanged);
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(202, 258);
			this.textBox6.MaxLength = 3;
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(32, 20);
			this.textBox6.TabIndex = 8;
			this.textBox6.Text = "0";
			this.textBox6.TextChanged += new System.EventHandler(this.textBox6_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(90, 210);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 20);
			this.label1.TabIndex = 9;
			this.label1.Text = "Hue:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(90, 234);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 20);
			this.label2.TabIndex = 10;
			this.label2.Text = "Sat:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(90, 258);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 20);
			this.label3.TabIndex = 11;
			this.label3.Text = "Lum:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(170, 258);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 20);
			this.label4.TabIndex = 14;
			this.label4.Text = "Blue:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(162, 234);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 20);
			this.label5.TabIndex = 13;
			this.label5.Text = "Green:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(170, 210);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(32, 20);
			this.label6.TabIndex = 12;
			this.label6.Text = "Red:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(31, 288);
			this.button1.Name = "button1";
			this.button1.TabIndex = 15;
			this.button1.Text = "Add Color";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(138, 288);
			this.button2.Name = "button2";
			this.button2.TabIndex = 16;
			this.button2.Text = "Cancel";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(10, 258);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(68, 20);
			this.label7.TabIndex = 17;
			this.label7.Text = "Color";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ColorCustomPicker
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label7,
																		  this.button2,
																		  this.button1,
																		  this.label4,
																		  this.label5,
																		  this.label6,
																		  this.label3,
																		  this.label2,
																		  this.label1,
																		  this.textBox4,
																		  this.textBox5,
																		  this.textBox6,
																		  this.panel1,
																		  this.textBox3,
																		  this.textBox2,
																		  this.textBox1,
																		  this.pictureBox2,
																		  this.pictureBox1});
			this.Name = "ColorCustomPicker";
			this.Size = new System.Drawing.Size(244, 321);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColorCustomPicker_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public ColorCustomPicker()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Bitmap(Image, Size) makes a scaled copy sized to each picture box, which then
			// becomes that box's Image.
			pictureBmp = new System.Drawing.Bitmap(this.pictureBmp, this.pictureBox1.Size);
			pictureBar = new System.Drawing.Bitmap(this.pictureBar, this.pictureBox2.Size);

			pictureBox1.Image = this.pictureBmp;
			pictureBox2.Image = this.pictureBar;

			// Integer midpoint of the bar, e.g. (190 - 1) / 2 = 94.
			z = (pictureBar.Height - 1) / 2;
			SetPictureColor(0.5);
			// The boxes, the crosshair, the marker and the swatch start on the initial colour.
			UpdateCrosshair();
			// Fills the bar from the x and y that UpdateCrosshair has just derived from the
			// colour.
			UpdateBar();

			this.panel1.BackColor = color;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region update pictures

		/// <summary>
		/// Updates the picture of the color map.
		/// </summary>
		/// <param name="c">The current lum value.</param>
		private void SetPictureColor(double c)
		{
			// Out-of-range luminance falls back to 0.5.
			if((c < 0) || (c > 1)) c = 0.5;
			for(int j=0;j<pictureBmp.Height;j++)
			{
				for(int i=0;i<pictureBmp.Width;i++)
				{
					// Hue runs left to right and saturation top to bottom: on a 200×190 map,
					// column 0 gives hue 0 and column 199 hue 1, row 0 saturation 1 and row 189
					// saturation 0.
					double h = i / (this.pictureBmp.Width - 1.0);
					double s = 1 - (j / (this.pictureBmp.Height - 1.0));
					pictureBmp.SetPixel(i, j, GetColorFrom(h, s, c));
				}
			}
		}

		/// <summary>
		/// Updates the picture of the light bar.
		/// </summary>
		private void UpdateBar()
		{
			for(int j=0;j<pictureBar.Height;j++)
			{
				for(int i=0;i<pictureBar.Width;i++)
				{
					// Each bar row keeps the crosshair's hue and saturation and varies only
					// luminance, from 1 at the top row to 0 at the bottom.
					double H = x / (this.pictureBmp.Width - 1.0);
					double S = 1 - (this.y / (this.pictureBmp.Height - 1.0));
					double L = 1 - (j / (this.pictureBar.Height - 1.0));
					pictureBar.SetPixel(i, j, GetColorFrom(H, S, L));
				}
			}
		}

		#endregion

		#region utility

		/// <summary>
		/// Converts an HSL triple on a 0-240 scale to a System.Drawing.Color.
		/// </summary>
		/// <param name="h">The hue.</param>
		/// <param name="s">The saturation.</param>
		/// <param name="l">The luminance.</param>
		/// <returns>A Color equivalent of h, s, l.</returns>
		private Color GetColorFrom(int h, int s, int l)
		{
			// Scales 0–240 inputs to 0–1, e.g. 120 becomes 0.5, then uses the double overload.
			double H = h / 240.0;
			double S = s / 240.0;
			double L = l / 240.0;
			return(GetColorFrom(H, S, L));
		}

		/// <summary>
		/// Converts an HSL triple on a 0-1 scale to a System.Drawing.Color.
		/// </summary>
		/// <param name="h">The hue.</param>
		/// <param name="s">The saturation.</param>
		/// <param name="l">The luminance.</param>
		/// <returns>A Color equivalent of h, s, l.</returns>
		private Color GetColorFrom(double h, double s, double l)
		{
			// Zero saturation is a grey whose three channels equal the luminance, e.g. l = 0.5
			// gives Math.Round(127.5) = 128 under the default to-even rounding.
			if(s == 0) return(Color.FromArgb((int)Math.Round(l*255), (int)Math.Round(l*255), (int)Math.Round(l*255)));
			double t2;
			// t2 and t1 are the upper and lower channel limits; e.g. l = 0.25, s = 1 gives t2 =
			// 0.5 and t1 = 0, so no channel can exceed 128.
			if(l<=0.5) t2 = l*(1.0+s);
			else t2 = l+s-l*s;
			double t1 = 2.0*l-t2;
			double t3;

			// Red, green and blue read the same piecewise curve at hue + 1/3, hue and hue - 1/3;
			// GetRGB wraps shifts that fall outside 0–1.
			t3 = h + 1.0/3.0;
			double R = GetRGB(t1, t2, t3);
			t3 = h;
			double G = GetRGB(t1, t2, t3);
			t3 = h - 1.0/3.0;
			double B = GetRGB(t1, t2, t3);

			int r = (int)Math.Round(255.0*R); 
			int g = (int)Math.Round(255.0*G);
			int b = (int)Math.Round(255.0*B);
			return(Color.FromArgb(r, g, b));
		}

		/// <summary>
		/// Converts one part of an hsl triple to an rgb triple.
		/// </summary>
		/// <param name="val1">First intermediate value of the conversion.</param>
		/// <param name="val2">Second intermediate value of the conversion.</param>
		/// <param name="tc">The shifted hue for this component.</param>
		/// <returns>The RGB value of the calling color's hsl triple.</returns>
		private double GetRGB(double val1, double val2, double tc)
		{
			// A single wrap step is enough because callers pass hues from 0 to 1 shifted by at
			// most a third.
			if(tc < 0) tc++;
			if(tc > 1) tc--;
			// Piecewise curve between val1 and val2: tc = 0.1 ramps up to 60% of the way, tc = 0.4
			// returns val2, tc = 0.6 ramps down to 40% of the way, tc = 0.9 returns val1.
			if((6*tc) < 1) return(val1+(val2-val1)*tc*6);
			if((2*tc) < 1) return(val2);
			if((3*tc) < 2) return(val1+(val2-val1)*(2.0/3.0-tc)*6);
			return(val1);
		}

		/// <summary>
		/// Sets the position of the default color.
		/// </summary>
		/// <param name="X">The x coordinate of the crosshair.</param>
		/// <param name="Y">The y coordinate of the crosshair.</param>
		private void SetPosition(int X, int Y)
		{
			// A point outside the bitmap leaves both coordinates unchanged, so a drag that leaves
			// the map keeps its last inside position.
			if((X<0) || (X>= pictureBmp.Width)
				|| (Y<0) || (Y>= pictureBmp.Height)) return;
			this.x = X;
			this.y = Y;
		}

		/// <summary>
		/// Sets the position of the default light bar.
		/// </summary>
		/// <param name="Z">The z coordinate of the light bar.</param>
		private void SetPosition(int Z)
		{
			// Rows outside the bar leave z unchanged.
			if((Z<0) || (Z>= pictureBar.Height)) return;
			this.z = Z;
		}

		/// <summary>
		/// Sets the colors and crosshair position of the default color.
		/// </summary>
		private void UpdateCrosshair()
		{
			#region update crosshair
			// Skipped during a map drag so the dragged position is not overwritten from the
			// colour.
			if(!moveCrosshair)
			{
				// GetHue returns degrees, so 120° on a 200-pixel map gives x = round(120 / 360 ×
				// 199) = 66.
				x = (int)Math.Round(color.GetHue()/360.0
					* (pictureBmp.Width - 1.0));
				y = (int)Math.Round((1-color.GetSaturation())
					* (pictureBmp.Height - 1.0));
				this.z = (int)Math.Round((1-color.GetBrightness())
					* (pictureBar.Height - 1.0));
				// Refreshing the bar box repaints it, and its Paint handler rebuilds the bar from
				// the new x and y.
				this.pictureBox2.Refresh();
				UpdateText();
				UpdateRGBText();
			}
			#endregion
		}

		/// <summary>
		/// Updates the HSL text.
		/// </summary>
		private void UpdateText()
		{
			clientUpdate = false;

			// Converts System.Drawing's degrees and 0–1 fractions to 0–240, e.g. a hue of 120°
			// becomes 80; the fields are set before the boxes so the handlers see equal values.
			hueValue = (int)Math.Round(240.0*color.GetHue()/360.0);
			satValue = (int)Math.Round(240.0*color.GetSaturation());
			lumValue = (int)Math.Round(240.0*color.GetBrightness());

			this.textBox1.Text = hueValue.ToString();
			this.textBox2.Text = satValue.ToString();
			this.textBox3.Text = lumValue.ToString();

			clientUpdate = true;
		}

		/// <summary>
		/// Updates the RGB text.
		/// </summary>
		private void UpdateRGBText()
		{
			clientUpdate = false;

			redValue = color.R;
			greenValue = color.G;
			blueValue = color.B;

			this.textBox4.Text = color.R.ToString();
			this.textBox5.Text = color.G.ToString();
			this.textBox6.Text = color.B.ToString();

			clientUpdate = true;
		}

		#endregion


		#region picturebox1 event handlers

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			if(!this.moveCrosshair)
			{
				// The crosshair is white unless variable brightness is on and the selected colour
				// is light, above 0.65 brightness.
				Brush crosshair = (bRedraw && SelectedColor.GetBrightness() > .65) ? 
					new System.Drawing.SolidBrush(System.Drawing.Color.Black) :
					new System.Drawing.SolidBrush(System.Drawing.Color.White);
				// Four 5-pixel arms with a gap around (x, y), leaving the selected pixel itself
				// visible.
				e.Graphics.FillRectangle(crosshair, 
					this.x - 9, this.y - 1.50f, 5, 3);
				e.Graphics.FillRectangle(crosshair, 
					this.x + 4, this.y - 1.50f, 5, 3);
				e.Graphics.FillRectangle(crosshair, 
					this.x - 1.50f, this.y - 9, 3, 5);
				e.Graphics.FillRectangle(crosshair, 
					this.x - 1.50f, this.y + 4, 3, 5);
			}
		}

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Hides the crosshair until the button is released.
			this.moveCrosshair = true;
			SetPosition(e.X, e.Y);
			double H = x / (this.pictureBmp.Width - 1.0);
			double S = 1 - (this.y / (this.pictureBmp.Height - 1.0));
			// Writing the hue and saturation boxes runs their handlers with clientUpdate true,
			// which rebuild the colour and raise Color_Changed; e.g. x = 99 gives 99 / 199 × 240 ≈
			// 119.4, written as 119.
			int h = (int)Math.Round(H * 240);
			int s = (int)Math.Round(S * 240);
			this.textBox1.Text = h.ToString();
			this.textBox2.Text = s.ToString();
		}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Ends the drag and repaints so the crosshair reappears at the final position.
			this.moveCrosshair = false;
			this.pictureBox1.Refresh();
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!moveCrosshair) return;
			SetPosition(e.X, e.Y);
			double H = x / (this.pictureBmp.Width - 1.0);
			double S = 1 - (this.y / (this.pictureBmp.Height - 1.0));
			int h = (int)Math.Round(H * 240);
			int s = (int)Math.Round(S * 240);
			this.textBox1.Text = h.ToString();
			this.textBox2.Text = s.ToString();
		}

		#endregion		
		#region picturebox2 event handlers

		private void pictureBox2_Paint(object sender, PaintEventArgs e)
		{
			// The bar is rebuilt on every paint so it always follows the current crosshair hue and
			// saturation.
			UpdateBar();
			// White marker lines when the marker sits below 35% of the bar height (z > 66.5 for
			// 190 rows), black above, grey for any colour with zero saturation.
			Pen p = (((double)z / (double)pictureBar.Height) > 0.35)
				? new Pen(Color.White, 3) :
				new Pen(Color.Black, 3);
			if(color.GetSaturation() == 0) p = new Pen(Color.Gray, 3);
			e.Graphics.DrawLine(p, 0, z-4, pictureBar.Width, z-4);
			e.Graphics.DrawLine(p, 0, z+4, pictureBar.Width, z+4);
		}

		private void pictureBox2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.moveBar = true;
			SetPosition(e.Y);
			// Row z maps to luminance 1 - z / (height - 1); writing the lum box drives the colour
			// update through textBox3_TextChanged.
			double L = 1 - (z / (this.pictureBar.Height - 1.0));
			int l = (int)Math.Round(L * 240);
			this.textBox3.Text = l.ToString();
			if(bRedraw)
			{
				// With variable brightness the whole map is recomputed pixel by pixel at the new
				// luminance on each press or move.
				SetPictureColor(L);
				this.pictureBox1.Invalidate();
			}
		}

		private void pictureBox2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!moveBar) return;
			SetPosition(e.Y);
			double L = 1 - (z / (this.pictureBar.Height - 1.0));
			int l = (int)Math.Round(L * 240);
			this.textBox3.Text = l.ToString();
			if(bRedraw)
			{
				SetPictureColor(L);
				this.pictureBox1.Invalidate();
			}
		}

		private void pictureBox2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.moveBar = false;
		}

		#endregion
		#region picturebox size change handlers

		private void pictureBox1_SizeChanged(object sender, System.EventArgs e)
		{
			// The old bitmap is disposed only after the box holds the new one, then the crosshair
			// is placed from the current colour and the map redrawn at luminance 0.5.
			System.Drawing.Bitmap old = this.pictureBmp;
			this.pictureBmp = new System.Drawing.Bitmap(this.pictureBmp, 
				this.pictureBox1.Size);
			this.pictureBox1.Image = this.pictureBmp;
			old.Dispose();
			this.x = (int)Math.Round(SelectedColor.GetHue()/360.0 
				* (pictureBmp.Width - 1.0));
			this.y = (int)Math.Round((1-SelectedColor.GetSaturation())
				* (pictureBmp.Height - 1.0));
			this.SetPictureColor(0.5);
		}

		private void pictureBox2_SizeChanged(object sender, System.EventArgs e)
		{
			System.Drawing.Bitmap old = this.pictureBar;
			// Only the height follows the box; the bar keeps its existing width.
			this.pictureBar = new System.Drawing.Bitmap(this.pictureBar, 
				pictureBar.Width, this.pictureBox2.Height);
			this.pictureBox2.Image = this.pictureBar;
			old.Dispose();
			this.z = (int)Math.Round((1-SelectedColor.GetBrightness())
				* (pictureBar.Height - 1.0));
			UpdateBar();
		}

		#endregion

		#region textbox event handlers

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Empty or non-numeric text throws, and the catch puts back the last accepted
				// value with the text selected.
				int val = Convert.ToInt32(this.textBox1.Text);
				if(val < 0)
				{
					// Writing the clamped text raises TextChanged again for the clamped value
					// before this call continues.
					this.textBox1.Text = "0";
					val = 0;
				}
				// Hue is limited to 239 while the other HSL boxes allow 240.
				if(val > 239)
				{
					this.textBox1.Text = "239";
					val = 239;
				}
				if((hueValue != val) && clientUpdate)
				{
					hueValue = val;
					// Maps 0–240 hue to a map column, e.g. 120 on a 200-pixel map gives
					// round(99.5) = 100.
					this.x = (int)Math.Round(hueValue * (pictureBmp.Width - 1.0)/240.0);
					// The colour is rebuilt from all three stored HSL values, so the other two
					// boxes must already hold the current colour.
					color = GetColorFrom(hueValue, satValue, lumValue);
					UpdateRGBText();
					this.OnColor_Changed(System.EventArgs.Empty);
				}
			}
			catch
			{
				this.textBox1.Text = hueValue.ToString();
				this.textBox1.SelectAll();
			}
		}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int val = Convert.ToInt32(this.textBox2.Text);
				if(val < 0)
				{
					this.textBox2.Text = "0";
					val = 0;
				}
				if(val > 240)
				{
					this.textBox2.Text = "240";
					val = 240;
				}
				if((satValue != val) && this.clientUpdate)
				{
					satValue = val;
					// Saturation 240 maps to row 0 and 0 to the bottom row.
					this.y = (int)Math.Round((240.0-satValue) * 
						(pictureBmp.Height - 1.0)/240.0);
					color = GetColorFrom(hueValue, satValue, lumValue);
					UpdateRGBText();
					this.OnColor_Changed(System.EventArgs.Empty);
				}
			}
			catch
			{
				this.textBox2.Text = satValue.ToString();
				this.textBox2.SelectAll();
			}		
		}

		private void textBox3_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int val = Convert.ToInt32(this.textBox3.Text);
				if(val < 0)
				{
					this.textBox3.Text = "0";
					val = 0;
				}
				if(val > 240)
				{
					this.textBox3.Text = "240";
					val = 240;
				}
				if((lumValue != val) && clientUpdate)
				{
					lumValue = val;
					// Luminance maps to a bar row, e.g. 120 on a 190-row bar gives round(94.5) =
					// 94 under to-even rounding.
					this.z = (int)Math.Round((240.0-lumValue) *
						(pictureBar.Height - 1.0)/240.0);
					color = GetColorFrom(hueValue, satValue, lumValue);
					UpdateRGBText();
					this.OnColor_Changed(System.EventArgs.Empty);
				}
			}
			catch
			{
				this.textBox3.Text = lumValue.ToString();
				this.textBox3.SelectAll();
			}		
		}

		private void textBox4_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Same parse-clamp-restore pattern as the HSL boxes, on a 0–255 range.
				int val = Convert.ToInt32(this.textBox4.Text);
				if(val < 0)
				{
					this.textBox4.Text = "0";
					val = 0;
				}
				if(val > 255)
				{
					this.textBox4.Text = "255";
					val = 255;
				}
				if((redValue != val) && clientUpdate)
				{
					this.redValue = val;
					// Goes through the SelectedColor setter, which updates the crosshair, bar
					// marker and HSL boxes and raises Color_Changed when the colour differs.
					SelectedColor = Color.FromArgb(redValue, 
						greenValue, blueValue);
					UpdateText();
				}
			}
			catch
			{
				this.textBox4.Text = redValue.ToString();
				this.textBox4.SelectAll();
			}	
		}

		private void textBox5_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int val = Convert.ToInt32(this.textBox5.Text);
				if(val < 0)
				{
					this.textBox5.Text = "0";
					val = 0;
				}
				if(val > 255)
				{
					this.textBox5.Text = "255";
					val = 255;
				}
				if((greenValue != val) && clientUpdate)
				{
					greenValue = val;
					SelectedColor = Color.FromArgb(redValue, 
						greenValue, blueValue);
					UpdateText();
				}
			}
			catch
			{
				this.textBox5.Text = greenValue.ToString();
				this.textBox5.SelectAll();
			}	
		}

		private void textBox6_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int val = Convert.ToInt32(this.textBox6.Text);
				if(val < 0)
				{
					this.textBox6.Text = "0";
					val = 0;
				}
				if(val > 255)
				{
					this.textBox6.Text = "255";
					val = 255;
				}
				if((blueValue != val) && clientUpdate)
				{
					blueValue = val;
					SelectedColor = Color.FromArgb(redValue, 
						greenValue, blueValue);
					UpdateText();
				}
			}
			catch
			{
				this.textBox6.Text = blueValue.ToString();
				this.textBox6.SelectAll();
			}	
		}


		#endregion

		/// <summary>
		/// Draws the border of the control according to its border style.
		/// </summary>
		/// <param name="g">The graphics to draw on.</param>
		protected virtual void DrawBorder(Graphics g)
		{
			if(borderStyle == BorderStyle.FixedSingle)
			{
				// Width and height are reduced by the pen width so the right and bottom edges are
				// drawn inside the client area.
				g.DrawRectangle(new Pen(this.ForeColor, borderWidth), 
					this.ClientRectangle.X, this.ClientRectangle.Y,
					this.ClientRectangle.Width - borderWidth, this.ClientRectangle.Height - borderWidth);
				return;
			}
			if(borderStyle == BorderStyle.Fixed3D)
			{
				ControlPaint.DrawBorder3D(g, this.ClientRectangle, Border3DStyle.Sunken);
			}
		}

		private void ColorCustomPicker_Paint(object sender, 
			System.Windows.Forms.PaintEventArgs e)
		{
			// Control height is derived from the map height: 190 + 20 = 210 for the map alone, 288
			// with the text rows, and 321 with buttons.
			int height = this.pictureBox1.Height + 20;
			if(this.hideAllButOne)
			{
				Size size = new Size(this.Size.Width, height);
				this.ClientSize = size;
				this.Size = size;
				DrawBorder(e.Graphics);
				return;
			}
			height += 78;
			if(showButtons)
			{
				this.button1.Location = new Point(24, height);
				this.button2.Location = new Point(120, height);
				this.button1.Show();
				this.button2.Show();
				height += 33;
			}
			else
			{
				this.button1.Hide();
				this.button2.Hide();
			}

			// Only the height changes; the width stays as the container set it.
			this.Size = new Size(this.Size.Width, height);
			
			DrawBorder(e.Graphics);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.OnAddColor_Click(System.EventArgs.Empty);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.OnCancel_Click(System.EventArgs.Empty);
		}

		/// <summary>
		/// <para>Gets the default size of the control.</para>
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// Matches the size set in InitializeComponent, the full layout with buttons.
				return new Size(244,321);
			}
		}

		#region properties

		/// <summary>
		/// <para>Gets and sets the border style for the form. Defaults to 
		///	System.Windows.Forms.BorderStyle.FixedSingle.</para>
		/// </summary>
		[Category("Appearance")] 
		[Description("The border style of the control.")] 
		[DefaultValue(BorderStyle.FixedSingle)] 
		public System.Windows.Forms.BorderStyle BorderStyle 
		{ 
			get
			{ 
				return borderStyle; 
			}

			set
			{
				if(borderStyle != value)
				{
					borderStyle = value;
					// None draws nothing, FixedSingle uses a 1-pixel pen, and any other style
					// takes the system 3D border width.
					if(borderStyle == BorderStyle.None) borderWidth = 0;
					else if(borderStyle == BorderStyle.FixedSingle) borderWidth = 1;
					else
					{
						borderWidth = SystemInformation.Border3DSize.Width;
					}
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// <para>Gets and sets a boolean value that indicates whether
		///		the add and cancel buttons are shown. Defaults to false.</para>
		/// </summary>
		[DefaultValue(false)]
		[Description("Controls whether to show the Add Color and Cancel buttons.")]
		[Browsable(true)]
		[Category("Misc")]
		public bool ShowButtons
		{
			get
			{
				return this.showButtons;
			}

			set
			{
				this.showButtons = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// <para>Gets and sets a boolean value that indicates whether
		///		to show everything or just the picture box. Defaults to false.</para>
		/// </summary>
		[DefaultValue(false)]
		[Category("Misc")]
		[Browsable(true)]
		[Description("Controls whether to show only the color picker.")]
		public bool ShowColorOnly 
		{ 
			get
			{
				return hideAllButOne;
			}

			set
			{
				// The layout change appears on the next paint of the control.
				hideAllButOne = value;
			}
		}

		/// <summary>
		/// <para>Gets and sets a boolean value that indicates whether to update the color
		///		map whenever the brightness value is changed or to use fixed brightness
		///		values. Defaults to true.</para>
		/// </summary>
		[Description("Controls whether to draw the color map using fixed or variable brightness.")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Category("Misc")]
		public bool FixedBrightness
		{
			get
			{
				return(!bRedraw);
			}
			set
			{
				this.bRedraw = !value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// <para>Gets and sets the default selected color. Defaults to green.</para>
		/// </summary>
		[Category("Misc")]
		[DefaultValue(typeof(Color), "Green")]
		[Browsable(true)]
		[Description("The selected color.")]
		public Color SelectedColor
		{
			get
			{
				return(color);
			}
			set
			{
				// Assigning an equal colour does nothing and raises no event.
				if(color != value)
				{
					color = value;
					UpdateCrosshair();
					OnColor_Changed(System.EventArgs.Empty);
				}
			}
		}

		#endregion

		#region custom events

		/// <summary>
		/// Event that is fired when the add color button has been clicked.
		/// </summary>
		[Category("Button")] 
		[Description("Event fired when the AddColor button is clicked.")] 
		public event System.EventHandler AddColor_Clicked; 
		protected void OnAddColor_Click(System.EventArgs e) 
		{ 
			if(AddColor_Clicked != null)
				AddColor_Clicked(this, e); 
		}

		/// <summary>
		/// Event that is fired when the cancel button has been clicked.
		/// </summary>
		[Category("Button")] 
		[Description("Event fired when the Cancel button is clicked.")] 
		public event System.EventHandler Cancel_Clicked; 
		protected void OnCancel_Click(System.EventArgs e) 
		{ 
			if(Cancel_Clicked != null)
				Cancel_Clicked(this, e); 
		}

		/// <summary>
		/// Event that is fired when the selected color has changed.
		/// </summary>
		[Category("Color")] 
		[Description("Event fired when the selected color is changed.")] 
		public event System.EventHandler Color_Changed; 
		protected void OnColor_Changed(System.EventArgs e) 
		{ 
			if(Color_Changed != null)
				Color_Changed(this, e); 
			// Every colour change also repaints the swatch panel and refreshes the control, which
			// repaints the crosshair and bar.
			this.panel1.BackColor = color;
			this.Refresh();
		}

		#endregion
	}
}
