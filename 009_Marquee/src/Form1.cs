/*
 * A Windows Forms demo window that lays out eight ObdaTra.Marquee controls in a fixed dialog, each
 * set up with its own gradient, border, scroll direction, hover freeze or background image. Two
 * controls subscribe to TextRefresh, and each handler steps a private counter that wraps to zero
 * to pick the next values. marquee7's handler takes its foreground colour and font style from two
 * parallel arrays, while marquee8's handler swaps the text and alternates two embedded bitmaps.
 */
namespace Marquee
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ObdaTra;

    public class Form1 : Form
    {
        private ObdaTra.Marquee marquee1;
        private ObdaTra.Marquee marquee2;
        private ObdaTra.Marquee marquee3;
        private ObdaTra.Marquee marquee4;
        private ObdaTra.Marquee marquee5;
        private ObdaTra.Marquee marquee6;
        private ObdaTra.Marquee marquee7;
        private ObdaTra.Marquee marquee8;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The counter is incremented before it is read, so the first refresh uses entry 1 (Yellow,
        /// Italic) rather than entry 0.
        /// </summary>
        private int marquee7State = 0;
        private Color[] marquee7Color = new Color[] { Color.Red, Color.Yellow, Color.Green, Color.Cyan, Color.Blue, Color.Magenta, Color.White, Color.Black };
        private FontStyle[] marquee7FontStyle = new FontStyle[] { FontStyle.Regular, FontStyle.Italic, FontStyle.Bold, FontStyle.Strikeout, FontStyle.Underline, FontStyle.Bold | FontStyle.Underline, FontStyle.Italic | FontStyle.Underline, FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout };
        /// <summary>
        /// Incremented before use, so the first refresh shows the second string; the starting Text
        /// set in InitializeComponent is not in this array.
        /// </summary>
        private int marquee8State = 0;
        private string[] marquee8Text = new string[] { "You can change the text in Marquee\r\nwhen the text is refreshed by\r\nhandling the TextRefresh event.", "The following .NET controls have been\r\nincluded in ObdaTra:\r\nDirectionPicker\r\nProgramEdit\r\nUsageIndicator\r\nand more...", "Please send us an email\r\nif you have any comments.\r\nReally appreciate your time and help." };

        public Form1()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(Form1));
            this.marquee1 = new ObdaTra.Marquee();
            this.marquee2 = new ObdaTra.Marquee();
            this.marquee3 = new ObdaTra.Marquee();
            this.marquee4 = new ObdaTra.Marquee();
            this.marquee5 = new ObdaTra.Marquee();
            this.marquee6 = new ObdaTra.Marquee();
            this.marquee7 = new ObdaTra.Marquee();
            this.marquee8 = new ObdaTra.Marquee();

            this.SuspendLayout();

            #region marquee1

            this.marquee1.BorderStyle = BorderStyleEx.FixedSingle;
            this.marquee1.Location = new Point(16, 16);
            this.marquee1.Name = "marquee1";
            this.marquee1.Size = new Size(256, 20);
            this.marquee1.TabIndex = 0;
            this.marquee1.Text = "Hello World !\r\nThis is Marquee - A Component in ObdaTra.";

            #endregion

            #region marquee2
            
            this.marquee2.BackColor = Color.FromArgb(255, 128, 128);
            this.marquee2.BackColor1 = Color.FromArgb(255, 128, 128);
            this.marquee2.BackColor2 = Color.FromArgb(128, 128, 255);
            this.marquee2.BorderStyle = BorderStyleEx.FixedSingle;
            this.marquee2.BackColorStyle = ColorStyle.Horizontal;
            this.marquee2.Location = new Point(304, 16);
            this.marquee2.Name = "marquee2";
            this.marquee2.Size = new Size(256, 20);
            this.marquee2.TabIndex = 1;
            this.marquee2.Text = "Gradient background coloring is available in Marquee.\r\n";
            
            #endregion

            #region marquee3

            this.marquee3.BackColor = Color.Yellow;
            this.marquee3.BackColor1 = Color.Yellow;
            this.marquee3.BackColor2 = Color.Lime;
            this.marquee3.BackColorStyle = ColorStyle.Vertical;
            this.marquee3.Location = new Point(16, 56);
            this.marquee3.Name = "marquee3";
            this.marquee3.Size = new Size(256, 48);
            this.marquee3.TabIndex = 2;
            this.marquee3.Text = "Hello World !\r\nThis is Marquee - A Component in ObdaTra.\r\nThe text moving direction can be easily set.";
            this.marquee3.AnimationEffect = AnimationEffect.MoveUp;
            
            #endregion

            #region marquee4
            
            this.marquee4.BackColor = Color.Yellow;
            this.marquee4.BackColor1 = Color.Yellow;
            this.marquee4.BackColor2 = Color.FromArgb(128, 128, 255);
            this.marquee4.BackColorStyle = ColorStyle.Vertical;
            this.marquee4.Location = new Point(304, 56);
            this.marquee4.Name = "marquee4";
            this.marquee4.Size = new Size(256, 48);
            this.marquee4.TabIndex = 3;
            this.marquee4.Text = "Hello World !\r\nThis is Marquee - A Component in ObdaTra.\r\nThe text moving direction can be easily set.";
            this.marquee4.AnimationEffect = AnimationEffect.MoveDown;

            #endregion

            #region marquee5

            this.marquee5.BackColor = Color.FromArgb(128, 128, 255);
            this.marquee5.BackColor1 = Color.FromArgb(128, 128, 255);
            this.marquee5.BackColor2 = Color.FromArgb(255, 128, 128);
            this.marquee5.BackColorStyle = ColorStyle.Horizontal;
            this.marquee5.Location = new Point(16, 120);
            this.marquee5.Name = "marquee5";
            this.marquee5.Size = new Size(256, 20);
            this.marquee5.TabIndex = 4;
            this.marquee5.Text = "Hello World !\r\nThis is Marquee - A Component in ObdaTra.\r\nThe text moving direction can be easily set.";
            this.marquee5.AnimationEffect = AnimationEffect.MoveLeft;

            #endregion

            #region marquee6

            this.marquee6.BackColor = Color.Yellow;
            this.marquee6.BackColor1 = Color.Yellow;
            this.marquee6.BackColor2 = Color.Lime;
            this.marquee6.FreezeUnderMouse = true;
            this.marquee6.BackColorStyle = ColorStyle.Horizontal;
            this.marquee6.Location = new Point(304, 120);
            this.marquee6.Name = "marquee6";
            this.marquee6.Size = new Size(256, 20);
            this.marquee6.TabIndex = 5;
            this.marquee6.Text = "The text movement can be automatically freezed when the mouse hovers over.";

            #endregion

            #region marquee7

            this.marquee7.BackColor = Color.Yellow;
            this.marquee7.BackColor1 = Color.Yellow;
            this.marquee7.BackColor2 = Color.Lime;
            this.marquee7.BackgroundImage = (Image) manager.GetObject("marquee7.BackgroundImage");
            this.marquee7.ForeColor = Color.Red;
            this.marquee7.BackColorStyle = ColorStyle.Horizontal;
            this.marquee7.Location = new Point(16, 160);
            this.marquee7.Name = "marquee7";
            this.marquee7.Size = new Size(256, 152);
            this.marquee7.TabIndex = 6;
            this.marquee7.Text = "Since the text font and color can be \r\neasily set, you can make the Marquee control \r\nmore attractive and interesting.";
            this.marquee7.AnimationEffect = AnimationEffect.MoveUp;
            this.marquee7.TextRefresh += new EventHandler(this.marquee7_TextRefresh);

            #endregion

            #region marquee8

            this.marquee8.BackColor = Color.Yellow;
            this.marquee8.BackColor1 = Color.Yellow;
            this.marquee8.BackColor2 = Color.Lime;
            this.marquee8.BackgroundImage = (Image) manager.GetObject("marquee8.BackgroundImage");
            this.marquee8.BackColorStyle = ColorStyle.Horizontal;
            this.marquee8.Location = new Point(304, 160);
            this.marquee8.Name = "marquee8";
            this.marquee8.Size = new Size(256, 152);
            this.marquee8.TabIndex = 7;
            this.marquee8.Text = "You can change the attributes of Marquee,\r\nincluding the text and the background image,\r\nby handling the TextRefresh event.";
            this.marquee8.AnimationEffect = AnimationEffect.MoveUp;
            this.marquee8.TextRefresh += new EventHandler(this.marquee8_TextRefresh);
            
            #endregion

            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(572, 326);
            base.Controls.AddRange(new Control[] { this.marquee8, this.marquee7, this.marquee6, this.marquee5, this.marquee4, this.marquee3, this.marquee2, this.marquee1 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon) manager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "ObdaTra Marquee";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Blocks until the form closes.
            Application.Run(new Form1());
        }

        private void marquee7_TextRefresh(object sender, EventArgs e)
        {
            this.marquee7State++;
            // The same index picks the colour and the font style, so marquee7FontStyle must have
            // at least as many entries as marquee7Color (both hold eight now), or the font line below
            // throws.
            if (this.marquee7State >= this.marquee7Color.Length)
            {
                this.marquee7State = 0;
            }

            // With eight colours the counter runs 1..7 and then 0, so every eighth refresh comes
            // back to Red, which is also the colour set at startup.
            this.marquee7.ForeColor = this.marquee7Color[this.marquee7State];
            // Only the style changes; the family and size carry over from the current font, which
            // is then released unless it is the form's.
            Font old = this.marquee7.Font;
            this.marquee7.Font = new Font(this.marquee7.Font.FontFamily, this.marquee7.Font.Size, this.marquee7FontStyle[this.marquee7State]);
            if (old != this.marquee7.Parent.Font)
            {
                old.Dispose();
            }
        }

        private void marquee8_TextRefresh(object sender, EventArgs e)
        {
            this.marquee8State++;
            // With three strings the counter runs 1, 2, 0, 1, and so on.
            if (this.marquee8State >= this.marquee8Text.Length)
            {
                this.marquee8State = 0;
            }
            this.marquee8.Text = this.marquee8Text[this.marquee8State];
            Image old = this.marquee8.BackgroundImage;
            // Parity decides the image: state 1 gives Sky, and states 2 and 0 give Ground, so each
            // text always shows with the same image.
            if ((this.marquee8State % 2) == 0)
            {
                // This overload loads a manifest resource scoped to the namespace of the runtime
                // type, which is Form1.
                this.marquee8.BackgroundImage = new Bitmap(base.GetType(), "Ground.bmp");
            }
            else
            {
                this.marquee8.BackgroundImage = new Bitmap(base.GetType(), "Sky.bmp");
            }
            // The image replaced is released.
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
