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
