/*
 * Shows a fixed-size window with five ObdaTra.UsageIndicator controls, each given its own colors,
 * stack style and text template such as "{Value}%". The designer code creates and places them, and
 * the constructor then hooks Load so that each control's demo starts once the form is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObdaTra;

namespace UsageIndicator {
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form {
        private ObdaTra.UsageIndicator usageIndicator1;
        private ObdaTra.UsageIndicator usageIndicator2;
        private ObdaTra.UsageIndicator usageIndicator3;
        private ObdaTra.UsageIndicator usageIndicator4;
        private ObdaTra.UsageIndicator usageIndicator5;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        [STAThread]
        public static void Main() {
            Application.Run(new Form1());
        }

        public Form1() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This is attached after InitializeComponent, so all five indicators exist before
            // Form1_Load calls them.
            this.Load += new System.EventHandler(this.Form1_Load);
        }

        protected override void Dispose(bool disposing) {
            // InitializeComponent never assigns components, so it stays null here and the check
            // skips it.
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.usageIndicator1 = new ObdaTra.UsageIndicator();
            this.usageIndicator2 = new ObdaTra.UsageIndicator();
            this.usageIndicator3 = new ObdaTra.UsageIndicator();
            this.usageIndicator4 = new ObdaTra.UsageIndicator();
            this.usageIndicator5 = new ObdaTra.UsageIndicator();
            this.SuspendLayout();
            // 
            // usageIndicator1
            // 
            this.usageIndicator1.Location = new System.Drawing.Point(16, 24);
            this.usageIndicator1.Name = "usageIndicator1";
            this.usageIndicator1.Size = new System.Drawing.Size(160, 136);
            this.usageIndicator1.TabIndex = 0;
            this.usageIndicator1.Text = "{Value}%";
            // 
            // usageIndicator2
            // 
            this.usageIndicator2.ForeColor = System.Drawing.Color.Aqua;
            this.usageIndicator2.Location = new System.Drawing.Point(208, 24);
            this.usageIndicator2.Name = "usageIndicator2";
            this.usageIndicator2.Size = new System.Drawing.Size(160, 136);
            this.usageIndicator2.StackColor = System.Drawing.Color.Aqua;
            this.usageIndicator2.StackCount = 4;
            this.usageIndicator2.StackStyle = ObdaTra.UsageIndicatorStackStyle.Pie;
            this.usageIndicator2.TabIndex = 1;
            this.usageIndicator2.Text = "{Value}k";
            this.usageIndicator2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // usageIndicator3
            // 
            this.usageIndicator3.ForeColor = System.Drawing.Color.Red;
            this.usageIndicator3.LayerThickness = 4;
            this.usageIndicator3.Location = new System.Drawing.Point(400, 24);
            this.usageIndicator3.Name = "usageIndicator3";
            this.usageIndicator3.Size = new System.Drawing.Size(160, 136);
            this.usageIndicator3.StackColor = System.Drawing.Color.Yellow;
            this.usageIndicator3.StackGap = 4;
            this.usageIndicator3.TabIndex = 2;
            this.usageIndicator3.Text = "{Value} of {Minimum} to {Maximum} ";
            this.usageIndicator3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // usageIndicator4
            // 
            this.usageIndicator4.ForeColor = System.Drawing.Color.White;
            this.usageIndicator4.LayerThickness = 4;
            this.usageIndicator4.Location = new System.Drawing.Point(16, 184);
            this.usageIndicator4.Name = "usageIndicator4";
            this.usageIndicator4.Size = new System.Drawing.Size(256, 120);
            this.usageIndicator4.StackColor = System.Drawing.Color.Magenta;
            this.usageIndicator4.StackGap = 3;
            this.usageIndicator4.StackStyle = ObdaTra.UsageIndicatorStackStyle.Broken;
            this.usageIndicator4.TabIndex = 3;
            this.usageIndicator4.Text = "{Value} of {Minimum} to {Maximum} ";
            this.usageIndicator4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // usageIndicator5
            // 
            this.usageIndicator5.Location = new System.Drawing.Point(304, 184);
            this.usageIndicator5.Name = "usageIndicator5";
            this.usageIndicator5.Size = new System.Drawing.Size(256, 120);
            this.usageIndicator5.StackColor = System.Drawing.SystemColors.HotTrack;
            this.usageIndicator5.StackCount = 5;
            this.usageIndicator5.StackStyle = ObdaTra.UsageIndicatorStackStyle.Step;
            this.usageIndicator5.TabIndex = 4;
            this.usageIndicator5.Text = "{Value} of {Minimum} to {Maximum} ";
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(572, 326);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.usageIndicator5,
                                                                          this.usageIndicator4,
                                                                          this.usageIndicator3,
                                                                          this.usageIndicator2,
                                                                          this.usageIndicator1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "ObdaTra UsageIndicator";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Starts the demo on each indicator, in the order they were declared.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e) {
            usageIndicator1.StartDemo();
            usageIndicator2.StartDemo();
            usageIndicator3.StartDemo();
            usageIndicator4.StartDemo();
            usageIndicator5.StartDemo();
        }
    }
}
