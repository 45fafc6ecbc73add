/*
 * Drives the marquee demo form's eight marquees, and standalone Marquee instances, by stopping
 * each one's own timing and calling Step by hand, so every assertion sees exactly one movement. A
 * pass is counted as ending when TextRefresh fires. Each marquee's move direction, freezing under
 * the mouse, changes at each pass and grid stepping are checked against TextOrigin, colours,
 * fonts, text and background.
 */
using System;
using System.Drawing;
using Xunit;
using ObdaTra;
using M = ObdaTra.Marquee;

public class MarqueeTests
{
    /// <summary>
    /// Returns nine slots so that index n matches the form's field marqueeN; slot 0 stays null.
    /// Each marquee is stopped so that only the caller's Step calls move its text.
    /// </summary>
    static M[] Marquees(Marquee.Form1 form)
    {
        M[] all = new M[9];
        for (int n = 1; n <= 8; n++) { all[n] = Demo.Field<M>(form, "marquee" + n); all[n].Stop(); }
        return all;
    }

    /// <summary>
    /// Counts Step calls up to and including the one that raises the first TextRefresh. The handler
    /// is detached afterwards so that later passes are not counted twice. The 100000 cap ends the
    /// loop if the event never fires, and that cap is then the return value.
    /// </summary>
    static int StepsToPass(M m)
    {
        int steps = 0;
        int refreshes = 0;
        EventHandler count = (s, e) => refreshes++;
        m.TextRefresh += count;
        while (refreshes == 0 && steps < 100000) { m.Step(); steps++; }
        m.TextRefresh -= count;
        return steps;
    }

    [Fact]
    public void EightMarqueesMoveTheirTextInTheirDirections()
    {
        using (var form = new Marquee.Form1())
        {
            M[] m = Marquees(form);
            // Entry 0 is an unused placeholder so that effects[n] lines up with marquee n.
            // MoveLeft expects X to drop by 1, MoveUp expects Y to drop by 1, and MoveDown expects
            // Y to rise by 1. For example, marquee 4 (MoveDown) must go from (x, y) to (x, y + 1).
            AnimationEffect[] effects = { 0, AnimationEffect.MoveLeft, AnimationEffect.MoveLeft, AnimationEffect.MoveUp, AnimationEffect.MoveDown, AnimationEffect.MoveLeft, AnimationEffect.MoveLeft, AnimationEffect.MoveUp, AnimationEffect.MoveUp };
            for (int n = 1; n <= 8; n++)
            {
                Point before = m[n].TextOrigin;
                m[n].Step();
                Point after = m[n].TextOrigin;
                Assert.Equal(effects[n] == AnimationEffect.MoveLeft ? -1 : 0, after.X - before.X);
                Assert.Equal(effects[n] == AnimationEffect.MoveUp ? -1 : effects[n] == AnimationEffect.MoveDown ? 1 : 0, after.Y - before.Y);
            }
        }
    }

    [Fact]
    public void Marquee6FreezesWhileTheMouseIsOverIt()
    {
        using (var form = new Marquee.Form1())
        {
            M m6 = Marquees(form)[6];
            Demo.Call(m6, "OnMouseEnter", EventArgs.Empty);
            Point before = m6.TextOrigin;
            m6.Step();
            Assert.Equal(before, m6.TextOrigin);
            Demo.Call(m6, "OnMouseLeave", EventArgs.Empty);
            m6.Step();
            Assert.NotEqual(before, m6.TextOrigin);
            // With the mouse over it again, turning FreezeUnderMouse off and then leaving must
            // still leave the marquee moving on the next Step.
            Demo.Call(m6, "OnMouseEnter", EventArgs.Empty);
            m6.FreezeUnderMouse = false;
            Demo.Call(m6, "OnMouseLeave", EventArgs.Empty);
            before = m6.TextOrigin;
            m6.Step();
            Assert.NotEqual(before, m6.TextOrigin);
        }
    }

    [Fact]
    public void Marquee7ChangesColourAndFontStyleAtEachPass()
    {
        using (var form = new Marquee.Form1())
        {
            M m7 = Marquees(form)[7];
            Assert.Equal(Color.Red, m7.ForeColor);
            // Each completed pass moves marquee 7 to the next colour: Red at the start, Yellow
            // with Italic after one pass, Green with Bold after two.
            StepsToPass(m7);
            Assert.Equal(Color.Yellow, m7.ForeColor);
            Assert.Equal(FontStyle.Italic, m7.Font.Style);
            StepsToPass(m7);
            Assert.Equal(Color.Green, m7.ForeColor);
            Assert.Equal(FontStyle.Bold, m7.Font.Style);
        }
    }

    [Fact]
    public void Marquee8ChangesItsTextAndBackgroundAtEachPass()
    {
        using (var form = new Marquee.Form1())
        {
            M m8 = Marquees(form)[8];
            StepsToPass(m8);
            Assert.StartsWith("The following .NET controls", m8.Text);
            Image sky = m8.BackgroundImage;
            Assert.NotNull(sky);
            StepsToPass(m8);
            Assert.StartsWith("Please send us", m8.Text);
            // NotSame compares Image instances, so the second pass must install a different image
            // object, not merely redraw the first.
            Assert.NotSame(sky, m8.BackgroundImage);
        }
    }

    [Fact]
    public void APassEndingRaisesTextRefreshOnceAndStartsAgain()
    {
        M m = new M();
        m.Stop();
        m.Text = "abc";
        int refreshes = 0;
        m.TextRefresh += (s, e) => refreshes++;
        Point start = m.TextOrigin;
        int length = m.PassLength;
        // PassLength Steps bring the text to the end of a pass without any event. The next Step,
        // number PassLength + 1, raises TextRefresh exactly once and puts TextOrigin back at its
        // starting point.
        for (int i = 0; i < length; i++) m.Step();
        Assert.Equal(0, refreshes);
        m.Step();
        Assert.Equal(1, refreshes);
        Assert.Equal(start, m.TextOrigin);
    }

    [Fact]
    public void WithAGridTheTextMovesByWholeCellsAndLaserStillAdvances()
    {
        M m = new M();
        m.Stop();
        m.Text = "abc";
        m.GridStyle = GridStyle.Lines;
        m.GridWidth = 3;
        Point start = m.TextOrigin;
        m.Step();
        Assert.Equal(start.X - 3, m.TextOrigin.X);
        m.AnimationEffect = AnimationEffect.Laser;
        // Under Laser a pass takes six times PassLength + 1 Steps; with a PassLength of 10,
        // StepsToPass would return 66.
        Assert.Equal((m.PassLength + 1) * 6, StepsToPass(m));
    }
}
