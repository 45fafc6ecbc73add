/*
 * Runs a demo window with twenty small bars and four wide bars. A 200 ms timer steps all twenty
 * small bars on every tick and steps the wide bars as a chain, like an odometer. The chain follows
 * screen order from the top: bar 2, then 4, then 1, then 3. The track bar sets the small bars
 * directly. The button flips isStart, which decides whether ticks do anything.
 */
using System;
using System.Windows.Forms;
using ObdaTra;

namespace ProgressBarPro
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Read by timer1_Tick and flipped by button1_Click; it starts true, so bars move as soon
        /// as the form is shown.
        /// </summary>
        bool isStart = true;
        public Form1()
        {
            InitializeComponent();
        }






        /// <summary>
        /// Windows Forms needs the UI thread to be single-threaded apartment for features such as
        /// the clipboard and common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }

        /// <summary>
        /// Fires every 200 ms from load on; pausing only skips this body, the timer itself keeps
        /// running.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
 
            if (isStart)
            {
                progressBarPro5.PerformStep();
                progressBarPro6.PerformStep();
                progressBarPro7.PerformStep();
                progressBarPro8.PerformStep();
                progressBarPro9.PerformStep();
                progressBarPro10.PerformStep();
                progressBarPro11.PerformStep();
                progressBarPro12.PerformStep();
                progressBarPro13.PerformStep();
                progressBarPro14.PerformStep();
                progressBarPro15.PerformStep();
                progressBarPro16.PerformStep();
                progressBarPro17.PerformStep();
                progressBarPro18.PerformStep();
                progressBarPro19.PerformStep();
                progressBarPro20.PerformStep();
                progressBarPro21.PerformStep();
                progressBarPro22.PerformStep();
                progressBarPro23.PerformStep();
                progressBarPro24.PerformStep();
                progressBarPro2.PerformStep();

                // Each bar in the chain moves only once the one before it equals its Maximum. No
                // earlier bar is reset here, so as long as it stays at Maximum, the next bar steps
                // on every tick.
                if (progressBarPro2.Value == progressBarPro2.Maximum)
                {
                    progressBarPro4.PerformStep();

                    if (progressBarPro4.Value == progressBarPro4.Maximum)
                    {
                        progressBarPro1.PerformStep();

                        if (progressBarPro1.Value == progressBarPro1.Maximum)
                        {
                            progressBarPro3.PerformStep();

                            if (progressBarPro3.Value == progressBarPro3.Maximum)
                            {
                                // All four are cleared together, only after the last bar in the
                                // chain fills, which restarts the whole cycle.
                                progressBarPro2.Value = progressBarPro2.Minimum;
                                progressBarPro4.Value = progressBarPro4.Minimum;
                                progressBarPro1.Value = progressBarPro1.Minimum;
                                progressBarPro3.Value = progressBarPro3.Minimum;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the track bar position (0 to 100) into the twenty small bars only; the four
        /// chained bars are left alone.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            progressBarPro5.Value = this.trackBar1.Value;
            progressBarPro6.Value = this.trackBar1.Value;
            progressBarPro7.Value = this.trackBar1.Value;
            progressBarPro8.Value = this.trackBar1.Value;
            progressBarPro9.Value = this.trackBar1.Value;
            progressBarPro10.Value = this.trackBar1.Value;
            progressBarPro11.Value = this.trackBar1.Value;
            progressBarPro12.Value = this.trackBar1.Value;
            progressBarPro13.Value = this.trackBar1.Value;
            progressBarPro14.Value = this.trackBar1.Value;
            progressBarPro15.Value = this.trackBar1.Value;
            progressBarPro16.Value = this.trackBar1.Value;
            progressBarPro17.Value = this.trackBar1.Value;
            progressBarPro18.Value = this.trackBar1.Value;
            progressBarPro19.Value = this.trackBar1.Value;
            progressBarPro20.Value = this.trackBar1.Value;
            progressBarPro21.Value = this.trackBar1.Value;
            progressBarPro22.Value = this.trackBar1.Value;
            progressBarPro23.Value = this.trackBar1.Value;
            progressBarPro24.Value = this.trackBar1.Value;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // While false, ticks skip all stepping, yet the track bar can still set the small
            // bars.
            isStart = !isStart;
        }
    }
}
