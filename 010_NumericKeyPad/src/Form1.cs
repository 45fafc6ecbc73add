/*
 * Shows eight differently styled keypad controls above one text box, and routes every keypad's
 * ButtonPress event to one shared handler that types the pressed key into the box.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using ObdaTra;

namespace NumericKeyPad {
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form {
		private System.Windows.Forms.TextBox textBox1;
		private ObdaTra.NumericKeyPad numericKeyPad1;
		private ObdaTra.NumericKeyPad numericKeyPad2;
		private ObdaTra.NumericKeyPad numericKeyPad3;
		private ObdaTra.NumericKeyPad numericKeyPad4;
		private ObdaTra.NumericKeyPad numericKeyPad5;
		private ObdaTra.NumericKeyPad numericKeyPad6;
		private ObdaTra.NumericKeyPad numericKeyPad7;
		private ObdaTra.NumericKeyPad numericKeyPad8;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components is only non-null if the designer adds container-owned components, so the
			// check avoids a null dereference.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			ResourceManager resources = new ResourceManager(typeof(Form1));
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.numericKeyPad1 = new ObdaTra.NumericKeyPad();
			this.numericKeyPad2 = new ObdaTra.NumericKeyPad();
			this.numericKeyPad3 = new ObdaTra.NumericKeyPad();
			this.numericKeyPad4 = new ObdaTra.NumericKeyPad();
			this.numericKeyPad5 = new ObdaTra.NumericKeyPad();
			this.numericKeyPad6 = new ObdaTra.NumericKeyPad();
			this.numericKeyPad7 = new ObdaTra.NumericKeyPad();
			this.numericKeyPad8 = new ObdaTra.NumericKeyPad();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(536, 20);
			this.textBox1.TabIndex = 8;
			this.textBox1.Text = "";
			// 
			// numericKeyPad1
			// 
			this.numericKeyPad1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.numericKeyPad1.Location = new System.Drawing.Point(16, 64);
			this.numericKeyPad1.Name = "numericKeyPad1";
			this.numericKeyPad1.TabIndex = 0;
			this.numericKeyPad1.ButtonPress += new System.EventHandler(this.NumericKeyPad_ButtonPress);
			// 
			// numericKeyPad2
			// 
			this.numericKeyPad2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.numericKeyPad2.Location = new System.Drawing.Point(152, 64);
			this.numericKeyPad2.Name = "numericKeyPad2";
			this.numericKeyPad2.OperatorInSymbol = false;
			this.numericKeyPad2.TabIndex = 1;
			this.numericKeyPad2.ButtonPress += new System.EventHandler(this.NumericKeyPad_ButtonPress);
			// 
			// numericKeyPad3
			// 
			this.numericKeyPad3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.numericKeyPad3.Location = new System.Drawing.Point(288, 64);
			this.numericKeyPad3.Name = "numericKeyPad3";
			this.numericKeyPad3.NumberInSymbol = false;
			this.numericKeyPad3.TabIndex = 2;
			this.numericKeyPad3.ButtonPress += new System.EventHandler(this.NumericKeyPad_ButtonPress);
			// 
			// numericKeyPad4
			// 
			this.numericKeyPad4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.numericKeyPad4.Location = new System.Drawing.Point(424, 64);
			this.numericKeyPad4.Name = "numericKeyPad4";
			this.numericKeyPad4.NumberInSymbol = false;
			this.numericKeyPad4.OperatorInSymbol = false;
			this.numericKeyPad4.TabIndex = 3;
			this.numericKeyPad4.ButtonPress += new System.EventHandler(this.NumericKeyPad_ButtonPress);
			// 
			// numericKeyPad5
			// 
			this.numericKeyPad5.BackColor = System.Drawing.SystemColors.Control;
			this.numericKeyPad5.BorderStyle = ObdaTra.BorderStyleEx.None;
			this.numericKeyPad5.ButtonFlat = true;
			this.numericKeyPad5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.numericKeyPad5.ForeColor = System.Drawing.Color.Blue;
			this.numericKeyPad5.Location = new System.Drawing.Point(16, 192);
			this.numericKeyPad5.Name = "numericKeyPad5";
			this.numericKeyPad5.TabIndex = 4;
			this.numericKeyPad5.ButtonPress += new System.EventHandler(this.NumericKeyPad_ButtonPress);
			// 
			// numericKeyPad6
			// 
			this.numericKeyPad6.BackColor = System.Drawing.Color.Aqua;
			this.numericKeyPad6.BorderStyle = ObdaTra.BorderStyleEx.FixedSingle;
			this.numericKeyPad6.ButtonFlat = true;
			this.numericKeyPad6.ButtonGap = 3;
			this.numericKeyPad6.Font = new System.Drawing.Font("Arial Black", 6F);
			this.numericKeyPad6.Location = new System.Drawing.Point(152, 192);
			this.numericKeyPad6.Name = "numericKeyPad6";
			this.numericKeyPad6.OperatorInSymbol = false;
			this.numericKeyPad6.TabIndex = 5;
			this.numericKeyPad6.ButtonPress += new System.EventHandler(this.NumericKeyPad_ButtonPress);
			// 
			// numericKeyPad7
			// 
			this.numericKeyPad7.BorderStyle = ObdaTra.BorderStyleEx.None;
			this.numericKeyPad7.ButtonFlat = true;
			this.numericKeyPad7.ButtonGap = 1;
			this.numericKeyPad7.Font = new System.Drawing.Font("Times New Roman", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericKeyPad7.ForeColor = System.Drawing.Color.Red;
			this.numericKeyPad7.Location = new System.Drawing.Point(288, 192);
			this.numericKeyPad7.Name = "numericKeyPad7";
			this.numericKeyPad7.NumberInSymbol = false;
			this.numericKeyPad7.TabIndex = 6;
			this.numericKeyPad7.ButtonPress += new System.EventHandler(this.NumericKeyPad_ButtonPress);
			// 
			// numericKeyPad8
			// 
			this.numericKeyPad8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.numericKeyPad8.ButtonFlat = true;
			this.numericKeyPad8.ButtonGap = 1;
			this.numericKeyPad8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.numericKeyPad8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.numericKeyPad8.Location = new System.Drawing.Point(424, 192);
			this.numericKeyPad8.Name = "numericKeyPad8";
			this.numericKeyPad8.NumberInSymbol = false;
			this.numericKeyPad8.OperatorInSymbol = false;
			this.numericKeyPad8.TabIndex = 7;
			this.numericKeyPad8.ButtonPress += new System.EventHandler(this.NumericKeyPad_ButtonPress);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(572, 326);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				 this.numericKeyPad8,
				 this.numericKeyPad7,
				 this.numericKeyPad6,
				 this.numericKeyPad5,
				 this.numericKeyPad4,
				 this.numericKeyPad3,
				 this.numericKeyPad2,
				 this.numericKeyPad1,
				 this.textBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "ObdaTra NumericKeyPad";
			this.ResumeLayout(false);

		}
		/// <summary>
		/// The Windows Forms UI thread must run in a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new Form1());
		}
		private void NumericKeyPad_ButtonPress(object sender, System.EventArgs e) {
			// The cast holds because this handler is attached only to keypad events.
			ObdaTra.NumericKeyPad s = (ObdaTra.NumericKeyPad)sender;
			// Assigning SelectedText replaces any selection or inserts at the caret.
			textBox1.SelectedText = s.CurrentChar.ToString();
		}
	}
}
