namespace ProgressBarPro
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBarPro1 = new ObdaTra.ProgressBarPro();
            this.progressBarPro2 = new ObdaTra.ProgressBarPro();
            this.progressBarPro3 = new ObdaTra.ProgressBarPro();
            this.progressBarPro4 = new ObdaTra.ProgressBarPro();
            this.progressBarPro5 = new ObdaTra.ProgressBarPro();
            this.progressBarPro6 = new ObdaTra.ProgressBarPro();
            this.progressBarPro7 = new ObdaTra.ProgressBarPro();
            this.progressBarPro8 = new ObdaTra.ProgressBarPro();
            this.progressBarPro9 = new ObdaTra.ProgressBarPro();
            this.progressBarPro10 = new ObdaTra.ProgressBarPro();
            this.progressBarPro11 = new ObdaTra.ProgressBarPro();
            this.progressBarPro12 = new ObdaTra.ProgressBarPro();
            this.progressBarPro13 = new ObdaTra.ProgressBarPro();
            this.progressBarPro14 = new ObdaTra.ProgressBarPro();
            this.progressBarPro15 = new ObdaTra.ProgressBarPro();
            this.progressBarPro16 = new ObdaTra.ProgressBarPro();
            this.progressBarPro17 = new ObdaTra.ProgressBarPro();
            this.progressBarPro18 = new ObdaTra.ProgressBarPro();
            this.progressBarPro19 = new ObdaTra.ProgressBarPro();
            this.progressBarPro20 = new ObdaTra.ProgressBarPro();
            this.progressBarPro21 = new ObdaTra.ProgressBarPro();
            this.progressBarPro22 = new ObdaTra.ProgressBarPro();
            this.progressBarPro23 = new ObdaTra.ProgressBarPro();
            this.progressBarPro24 = new ObdaTra.ProgressBarPro();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progressBarPro1
            // 
            this.progressBarPro1.Location = new System.Drawing.Point(12, 68);
            this.progressBarPro1.Name = "progressBarPro1";
            this.progressBarPro1.Size = new System.Drawing.Size(520, 20);
            this.progressBarPro1.Step = 25;
            // 
            // progressBarPro2
            // 
            this.progressBarPro2.Location = new System.Drawing.Point(12, 12);
            this.progressBarPro2.Name = "progressBarPro2";
            this.progressBarPro2.Size = new System.Drawing.Size(520, 20);
            this.progressBarPro2.Step = 25;
            // 
            // progressBarPro3
            // 
            this.progressBarPro3.Location = new System.Drawing.Point(12, 96);
            this.progressBarPro3.Name = "progressBarPro3";
            this.progressBarPro3.Size = new System.Drawing.Size(520, 20);
            this.progressBarPro3.Step = 25;
            // 
            // progressBarPro4
            // 
            this.progressBarPro4.Location = new System.Drawing.Point(12, 40);
            this.progressBarPro4.Name = "progressBarPro4";
            this.progressBarPro4.Size = new System.Drawing.Size(520, 20);
            this.progressBarPro4.Step = 25;
            // 
            // progressBarPro5
            // 
            this.progressBarPro5.Location = new System.Drawing.Point(12, 132);
            this.progressBarPro5.Name = "progressBarPro5";
            this.progressBarPro5.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro5.Step = 5;
            // 
            // progressBarPro6
            // 
            this.progressBarPro6.Location = new System.Drawing.Point(144, 132);
            this.progressBarPro6.Name = "progressBarPro6";
            this.progressBarPro6.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro6.Step = 10;
            // 
            // progressBarPro7
            // 
            this.progressBarPro7.Location = new System.Drawing.Point(276, 132);
            this.progressBarPro7.Name = "progressBarPro7";
            this.progressBarPro7.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro7.Step = 15;
            // 
            // progressBarPro8
            // 
            this.progressBarPro8.Location = new System.Drawing.Point(408, 132);
            this.progressBarPro8.Name = "progressBarPro8";
            this.progressBarPro8.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro8.Step = 20;
            // 
            // progressBarPro9
            // 
            this.progressBarPro9.Location = new System.Drawing.Point(12, 160);
            this.progressBarPro9.Name = "progressBarPro9";
            this.progressBarPro9.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro9.Step = 5;
            // 
            // progressBarPro10
            // 
            this.progressBarPro10.Location = new System.Drawing.Point(144, 160);
            this.progressBarPro10.Name = "progressBarPro10";
            this.progressBarPro10.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro10.Step = 10;
            // 
            // progressBarPro11
            // 
            this.progressBarPro11.Location = new System.Drawing.Point(276, 160);
            this.progressBarPro11.Name = "progressBarPro11";
            this.progressBarPro11.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro11.Step = 15;
            // 
            // progressBarPro12
            // 
            this.progressBarPro12.Location = new System.Drawing.Point(408, 160);
            this.progressBarPro12.Name = "progressBarPro12";
            this.progressBarPro12.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro12.Step = 20;
            // 
            // progressBarPro13
            // 
            this.progressBarPro13.Location = new System.Drawing.Point(12, 188);
            this.progressBarPro13.Name = "progressBarPro13";
            this.progressBarPro13.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro13.Step = 5;
            // 
            // progressBarPro14
            // 
            this.progressBarPro14.Location = new System.Drawing.Point(144, 188);
            this.progressBarPro14.Name = "progressBarPro14";
            this.progressBarPro14.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro14.Step = 10;
            // 
            // progressBarPro15
            // 
            this.progressBarPro15.Location = new System.Drawing.Point(276, 188);
            this.progressBarPro15.Name = "progressBarPro15";
            this.progressBarPro15.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro15.Step = 15;
            // 
            // progressBarPro16
            // 
            this.progressBarPro16.Location = new System.Drawing.Point(408, 188);
            this.progressBarPro16.Name = "progressBarPro16";
            this.progressBarPro16.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro16.Step = 20;
            // 
            // progressBarPro17
            // 
            this.progressBarPro17.Location = new System.Drawing.Point(12, 216);
            this.progressBarPro17.Name = "progressBarPro17";
            this.progressBarPro17.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro17.Step = 5;
            // 
            // progressBarPro18
            // 
            this.progressBarPro18.Location = new System.Drawing.Point(144, 216);
            this.progressBarPro18.Name = "progressBarPro18";
            this.progressBarPro18.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro18.Step = 10;
            // 
            // progressBarPro19
            // 
            this.progressBarPro19.Location = new System.Drawing.Point(276, 216);
            this.progressBarPro19.Name = "progressBarPro19";
            this.progressBarPro19.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro19.Step = 15;
            // 
            // progressBarPro20
            // 
            this.progressBarPro20.Location = new System.Drawing.Point(408, 216);
            this.progressBarPro20.Name = "progressBarPro20";
            this.progressBarPro20.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro20.Step = 20;
            // 
            // progressBarPro21
            // 
            this.progressBarPro21.Location = new System.Drawing.Point(12, 244);
            this.progressBarPro21.Name = "progressBarPro21";
            this.progressBarPro21.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro21.Step = 5;
            // 
            // progressBarPro22
            // 
            this.progressBarPro22.Location = new System.Drawing.Point(144, 244);
            this.progressBarPro22.Name = "progressBarPro22";
            this.progressBarPro22.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro22.Step = 10;
            // 
            // progressBarPro23
            // 
            this.progressBarPro23.Location = new System.Drawing.Point(276, 244);
            this.progressBarPro23.Name = "progressBarPro23";
            this.progressBarPro23.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro23.Step = 15;
            // 
            // progressBarPro24
            // 
            this.progressBarPro24.Location = new System.Drawing.Point(408, 244);
            this.progressBarPro24.Name = "progressBarPro24";
            this.progressBarPro24.Size = new System.Drawing.Size(124, 20);
            this.progressBarPro24.Step = 20;
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(12, 276);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(420, 45);
            this.trackBar1.TickFrequency = 10;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(448, 276);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 24);
            this.button1.Text = "Pause";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(546, 330);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.progressBarPro1);
            this.Controls.Add(this.progressBarPro2);
            this.Controls.Add(this.progressBarPro3);
            this.Controls.Add(this.progressBarPro4);
            this.Controls.Add(this.progressBarPro5);
            this.Controls.Add(this.progressBarPro6);
            this.Controls.Add(this.progressBarPro7);
            this.Controls.Add(this.progressBarPro8);
            this.Controls.Add(this.progressBarPro9);
            this.Controls.Add(this.progressBarPro10);
            this.Controls.Add(this.progressBarPro11);
            this.Controls.Add(this.progressBarPro12);
            this.Controls.Add(this.progressBarPro13);
            this.Controls.Add(this.progressBarPro14);
            this.Controls.Add(this.progressBarPro15);
            this.Controls.Add(this.progressBarPro16);
            this.Controls.Add(this.progressBarPro17);
            this.Controls.Add(this.progressBarPro18);
            this.Controls.Add(this.progressBarPro19);
            this.Controls.Add(this.progressBarPro20);
            this.Controls.Add(this.progressBarPro21);
            this.Controls.Add(this.progressBarPro22);
            this.Controls.Add(this.progressBarPro23);
            this.Controls.Add(this.progressBarPro24);
            this.Name = "Form1";
            this.Text = "ProgressBarPro";
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        private System.Windows.Forms.Button button1;
        private ObdaTra.ProgressBarPro progressBarPro8;
        private ObdaTra.ProgressBarPro progressBarPro7;
        private ObdaTra.ProgressBarPro progressBarPro4;
        private ObdaTra.ProgressBarPro progressBarPro3;
        private ObdaTra.ProgressBarPro progressBarPro1;
        private ObdaTra.ProgressBarPro progressBarPro9;
        private System.Windows.Forms.TrackBar trackBar1;
        private ObdaTra.ProgressBarPro progressBarPro6;
        private ObdaTra.ProgressBarPro progressBarPro2;
        private ObdaTra.ProgressBarPro progressBarPro5;
        private System.Windows.Forms.Timer timer1;
        private ObdaTra.ProgressBarPro progressBarPro11;
        private ObdaTra.ProgressBarPro progressBarPro10;
        private ObdaTra.ProgressBarPro progressBarPro12;
        private ObdaTra.ProgressBarPro progressBarPro13;
        private ObdaTra.ProgressBarPro progressBarPro14;
        private ObdaTra.ProgressBarPro progressBarPro15;
        private ObdaTra.ProgressBarPro progressBarPro16;
        private ObdaTra.ProgressBarPro progressBarPro17;
        private ObdaTra.ProgressBarPro progressBarPro18;
        private ObdaTra.ProgressBarPro progressBarPro19;
        private ObdaTra.ProgressBarPro progressBarPro20;
        private ObdaTra.ProgressBarPro progressBarPro21;
        private ObdaTra.ProgressBarPro progressBarPro22;
        private ObdaTra.ProgressBarPro progressBarPro23;
        private ObdaTra.ProgressBarPro progressBarPro24;
    }
}
