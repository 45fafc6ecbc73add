/*
 * Windows Forms demo that shows four StarSpace controls in a fixed two-by-two grid, each with its
 * own background speeds and width or height percent settings. The two lower controls subscribe to
 * TextRefresh: on each refresh, starSpace3 steps its text color through a seven-color palette and
 * starSpace4 steps its text through three messages. Each control keeps its own index field that
 * wraps to zero at the end of its array.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObdaTra;
namespace StarSpace
{
	/// <summary>
	/// Form1 ----
	///
	/// StarSpace Feature:
	/// -------------------------
	/// You can display a starry firmament background,
	/// and display a string that moves. The text color or the
	/// text itself can be changed each time the text is refreshed.
	/// -------------------------
	/// 
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private ObdaTra.StarSpace starSpace1;
		private ObdaTra.StarSpace starSpace2;
		private ObdaTra.StarSpace starSpace3;
		private ObdaTra.StarSpace starSpace4;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int starSpace3State = 0 ;
		/// <summary>
		/// Starts at 0 because starSpace4's initial Text equals starSpace4Text[0], so the first
		/// refresh shows entry 1.
		/// </summary>
		private int starSpace4State = 0 ;

		private Color[] starSpace3Color = new Color[7]{Color.Red,Color.Yellow,Color.Green,Color.Cyan,Color.Blue,Color.Magenta,Color.White};  
		private string[] starSpace4Text = new string[3]
										  {
											"You can change the text in StarSpace\r\nwhen the text is refreshed.",
											"The following .NET controls have been\r\nincluded in ObdaTra:\r\nDirectionPicker\r\nProgramEdit\r\nUsageIndicator\r\nand more...\r\n",
											"Please send us an email\r\nif you have any comments.:\r\nReally appreciate your time and help.\r\n"
										  };

		public Form1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
			
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager
			    (typeof(Form1));
			this.starSpace1 = new ObdaTra.StarSpace();
			this.starSpace2 = new ObdaTra.StarSpace();
			this.starSpace3 = new ObdaTra.StarSpace();
			this.starSpace4 = new ObdaTra.StarSpace();
			this.SuspendLayout();
			// 
			// starSpace1
			// 
			this.starSpace1.Location = new System.Drawing.Point(8, 8);
			this.starSpace1.Name = "starSpace1";
			this.starSpace1.Size = new System.Drawing.Size(272, 152);
			this.starSpace1.TabIndex = 0;
			this.starSpace1.TabStop = false;
			this.starSpace1.Text = "Hello Galaxy ! \r\nThis is StarSpace -\r\nA Component in ObdaTra.";
			// 
			// starSpace2
			// 
			this.starSpace2.HeightPercentEnd = 100;
			this.starSpace2.Location = new System.Drawing.Point(288, 8);
			this.starSpace2.Name = "starSpace2";
			this.starSpace2.Size = new System.Drawing.Size(272, 152);
			this.starSpace2.TabIndex = 1;
			this.starSpace2.TabStop = false;
			this.starSpace2.Text = "Hello Galaxy !\r\n This is StarSpace -\r\nA Component in ObdaTra.";
			this.starSpace2.WidthPercentEnd = 250;
			this.starSpace2.WidthPercentBegin = 50;
			// 
			// starSpace3
			// 
			this.starSpace3.FreezeUnderMouse = true;
			this.starSpace3.BackHorizontalSpeed = 1;
			this.starSpace3.Location = new System.Drawing.Point(8, 168);
			this.starSpace3.Name = "starSpace3";
			this.starSpace3.Size = new System.Drawing.Size(272, 152);
			this.starSpace3.TabIndex = 2;
			this.starSpace3.TabStop = false;
			this.starSpace3.Text = "For the StarSpace control,\r\nyou can have a moving star background,\r\nand you can" +
				" change the text color \r\nwhen the text is refreshed.";
			this.starSpace3.BackVerticalSpeed = -1;
			this.starSpace3.WidthPercentBegin = 150;
			this.starSpace3.TextRefresh += new System.EventHandler(this.starSpace3_TextRefresh);
			// 
			// starSpace4
			// 
			this.starSpace4.FreezeUnderMouse = true;
			this.starSpace4.HeightPercentEnd = 100;
			this.starSpace4.BackHorizontalSpeed = -1;
			this.starSpace4.Location = new System.Drawing.Point(288, 168);
			this.starSpace4.Name = "starSpace4";
			this.starSpace4.Size = new System.Drawing.Size(272, 152);
			this.starSpace4.TabIndex = 3;
			this.starSpace4.TabStop = false;
			this.starSpace4.Text = "You can change the text in StarSpace\r\nwhen the text is refreshed.";
			this.starSpace4.BackVerticalSpeed = -1;
			this.starSpace4.WidthPercentEnd = 250;
			this.starSpace4.WidthPercentBegin = 50;
			this.starSpace4.TextRefresh += new System.EventHandler(this.starSpace4_TextRefresh);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(572, 326);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.starSpace4,
																		  this.starSpace3,
																		  this.starSpace2,
																		  this.starSpace1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "ObdaTra StarSpace";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void starSpace3_TextRefresh(object sender, System.EventArgs e)
		{
			starSpace3State++;

			// Wraps the index: after White (index 6) the increment gives 7, which resets to 0
			// (Red).
			if (starSpace3State >= starSpace3Color.Length)
			{
				starSpace3State = 0 ;
			}

			starSpace3.ForeColor  = starSpace3Color[starSpace3State];
		}

		private void starSpace4_TextRefresh(object sender, System.EventArgs e)
		{
			starSpace4State++;

			// With three messages, the texts repeat as 1, 2, 0, 1, and so on.
			if (starSpace4State >= starSpace4Text.Length)
			{
				starSpace4State = 0 ;
			}

			starSpace4.Text = starSpace4Text[starSpace4State] ;
		}
	}
}
