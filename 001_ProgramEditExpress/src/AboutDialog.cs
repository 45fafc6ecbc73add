/*
 * Small fixed-size About box with an icon, a gradient-colored heading label and a version label;
 * the OK button's DialogResult closes the dialog when it is shown modally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProgramEditExpress {
    public class AboutDialog : System.Windows.Forms.Form {
        private System.Windows.Forms.Button button1;
        private ObdaTra.LabelPro labelPro1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.Container components = null;

        public AboutDialog() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the components container is released here; the base Form disposes the child
            // controls added in InitializeComponent.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutDialog));
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelPro1 = new ObdaTra.LabelPro();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(88, 80);
			this.button1.Name = "button1";
			this.button1.TabIndex = 5;
			this.button1.Text = "OK";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "ProgramEdit Express, Version 1.2";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// labelPro1
			// 
			this.labelPro1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.labelPro1.BackColor1 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.labelPro1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.labelPro1.BackColorStyle = ObdaTra.ColorStyle.Horizontal;
			this.labelPro1.BorderStyle = ObdaTra.BorderStyleEx.Fixed3DFlat;
			this.labelPro1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPro1.Location = new System.Drawing.Point(48, 8);
			this.labelPro1.Name = "labelPro1";
			this.labelPro1.Size = new System.Drawing.Size(176, 32);
			this.labelPro1.TabIndex = 2;
			this.labelPro1.Text = "TordeRex Corporation";
			this.labelPro1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// AboutDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 112);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelPro1,
																		  this.pictureBox1,
																		  this.button1,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AboutDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AboutDialog";
			this.ResumeLayout(false);
		}
    }
}
