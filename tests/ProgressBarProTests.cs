/*
 * Drives the ProgressBarPro demo form by calling its timer tick and button handlers directly and
 * reading its progressBarPro1 to progressBarPro24 fields by name. It also checks that a bare
 * ProgressBarPro clamps PerformStep at Maximum and rejects values outside its range.
 */
using System;
using Xunit;
using Bar = ObdaTra.ProgressBarPro;

public class ProgressBarProTests
{
    static Bar BarOf(ProgressBarPro.Form1 form, int n)
    {
        return Demo.Field<Bar>(form, "progressBarPro" + n);
    }

    static void Tick(ProgressBarPro.Form1 form)
    {
        Demo.Call(form, "timer1_Tick", form, EventArgs.Empty);
    }

    [Fact]
    public void TicksFillBarsFiveToTwentyFour()
    {
        using (var form = new ProgressBarPro.Form1())
        {
            Tick(form);
            for (int n = 5; n <= 24; n++)
                Assert.Equal(BarOf(form, n).Step, BarOf(form, n).Value);
        }
    }

    [Fact]
    public void CascadeFillsTwoFourOneThreeThenRestartsTogether()
    {
        using (var form = new ProgressBarPro.Form1())
        {
            // Steps of 25 up to 100: bar 2 is full at tick 4, bar 4 at 7, bar 1 at 10, bar 3 at 13.
            for (int i = 0; i < 3; i++) Tick(form);
            Assert.Equal(0, BarOf(form, 4).Value);
            for (int i = 3; i < 12; i++) Tick(form);
            // After twelve ticks bars 2, 4 and 1 are full and bar 3 is at 75; the thirteenth tick
            // leaves all four at 0.
            Assert.Equal(new[] { 100, 100, 100, 75 }, new[] { BarOf(form, 2).Value, BarOf(form, 4).Value, BarOf(form, 1).Value, BarOf(form, 3).Value });
            Tick(form);
            foreach (int n in new[] { 2, 4, 1, 3 })
                Assert.Equal(0, BarOf(form, n).Value);
        }
    }

    [Fact]
    public void ButtonPausesAndResumes()
    {
        using (var form = new ProgressBarPro.Form1())
        {
            // The first click pauses the form, so a tick leaves bar 5 at 0; the second click
            // resumes it.
            Demo.Call(form, "button1_Click", form, EventArgs.Empty);
            Tick(form);
            Assert.Equal(0, BarOf(form, 5).Value);
            Demo.Call(form, "button1_Click", form, EventArgs.Empty);
            Tick(form);
            Assert.Equal(BarOf(form, 5).Step, BarOf(form, 5).Value);
        }
    }

    [Fact]
    public void TrackBarSetsBarsFiveToTwentyFour()
    {
        using (var form = new ProgressBarPro.Form1())
        {
            Demo.Field<System.Windows.Forms.TrackBar>(form, "trackBar1").Value = 7;
            for (int n = 5; n <= 24; n++)
                Assert.Equal(7, BarOf(form, n).Value);
            // The track bar sets only bars 5 to 24, so bar 1 keeps 0.
            Assert.Equal(0, BarOf(form, 1).Value);
        }
    }

    [Fact]
    public void PerformStepStopsAtMaximumAndValueOutsideRangeIsRefused()
    {
        Bar bar = new Bar();
        bar.Maximum = 25;
        bar.Step = 10;
        // Steps of 10 give 10, then 20, then 25 instead of 30, and a further step stays at 25.
        // Values outside 0 to Maximum throw ArgumentOutOfRangeException.
        bar.PerformStep(); bar.PerformStep(); bar.PerformStep();
        Assert.Equal(25, bar.Value);
        bar.PerformStep();
        Assert.Equal(25, bar.Value);
        Assert.Throws<ArgumentOutOfRangeException>(() => bar.Value = 26);
        Assert.Throws<ArgumentOutOfRangeException>(() => bar.Value = -1);
    }
}
