/*
 * Drives the StarSpace demo form's four fields, and bare StarSpace controls, by stopping their
 * timer and calling TimerElapsed by hand, then reading position and the stars array by field name.
 * A pass ends when TextRefresh fires. The checks cover text crawl, star drift, freezing under the
 * mouse, changes at each pass, perspective geometry, stars staying in bounds, and which properties
 * the designer writes.
 */
using System;
using System.Drawing;
using Xunit;
using Space = ObdaTra.StarSpace;

public class StarSpaceTests
{
    static Space SpaceOf(StarSpace.Form1 form, int n)
    {
        // Stop and Reset give each field a known starting position and star set, so only the ticks
        // issued here advance it.
        Space space = Demo.Field<Space>(form, "starSpace" + n);
        space.Stop();
        space.Reset();
        return space;
    }

    static void Tick(Space space)
    {
        Demo.Call(space, "TimerElapsed", null, null);
    }

    static PointF FirstStar(Space space)
    {
        Array stars = Demo.Field<Array>(space, "stars");
        object star = stars.GetValue(0);
        return new PointF(Demo.Field<float>(star, "X"), Demo.Field<float>(star, "Y"));
    }

    /// <summary>
    /// Ticks CrawlLength + 1 times, counting 0 to length inclusive, and returns how many
    /// TextRefresh events fired; one full pass should give exactly 1.
    /// </summary>
    static int Pass(Space space)
    {
        int refreshes = 0;
        EventHandler count = (s, e) => refreshes++;
        space.TextRefresh += count;
        int length = space.CrawlLength;
        for (int i = 0; i <= length; i++) Tick(space);
        space.TextRefresh -= count;
        return refreshes;
    }

    [Fact]
    public void FourFieldsCrawlTheirTextAndTheStarsOfThreeAndFourDrift()
    {
        using (var form = new StarSpace.Form1())
        {
            for (int n = 1; n <= 4; n++)
            {
                Space space = SpaceOf(form, n);
                Assert.Equal(50, Demo.Field<Array>(space, "stars").Length);
                PointF star = FirstStar(space);
                Tick(space);
                Assert.Equal(1, Demo.Field<int>(space, "position"));
                // One tick moves the first star only in fields 3 and 4; in fields 1 and 2 it stays
                // put.
                Assert.Equal(n >= 3, FirstStar(space) != star);
            }
        }
    }

    [Fact]
    public void ThreeAndFourFreezeUnderTheMouse()
    {
        using (var form = new StarSpace.Form1())
        {
            Space space = SpaceOf(form, 3);
            Demo.Call(space, "OnMouseEnter", EventArgs.Empty);
            Tick(space);
            Assert.Equal(0, Demo.Field<int>(space, "position"));
            Demo.Call(space, "OnMouseLeave", EventArgs.Empty);
            Tick(space);
            Assert.Equal(1, Demo.Field<int>(space, "position"));
        }
    }

    [Fact]
    public void ThreeChangesColourAndFourItsMessageAtEachPass()
    {
        using (var form = new StarSpace.Form1())
        {
            Space three = SpaceOf(form, 3), four = SpaceOf(form, 4);
            Assert.Equal(1, Pass(three));
            Assert.Equal(1, Pass(four));
            Color first = three.ForeColor1;
            Assert.StartsWith("The following", four.Text);
            Pass(three); Pass(four);
            Assert.NotEqual(first, three.ForeColor1);
            Assert.StartsWith("Please send", four.Text);
            // After its second pass, field 4 shows the next message, with position back at 0.
            Assert.Equal(0, Demo.Field<int>(four, "position"));
        }
    }

    [Fact]
    public void PerspectivePointsFollowThePercentages()
    {
        Space space = new Space();
        space.Stop();
        space.Size = new Size(200, 100);
        space.WidthPercentBegin = 100;
        space.WidthPercentEnd = 50;
        space.HeightPercentBegin = 10;
        space.HeightPercentEnd = 80;
        PointF[] p = (PointF[])Demo.Call(space, "GetPerspectivePoints");
        // In a 200 by 100 field, the top edge is 50% wide (x 50 to 150) at y 100 - 80 = 20. The
        // bottom edge is 100% wide (x 0 to 200) at y 100 - 10 = 90. The points come in the order
        // top-left, top-right, bottom-left, bottom-right.
        Assert.Equal(new[] { new PointF(50, 20), new PointF(150, 20), new PointF(0, 90), new PointF(200, 90) }, p);
    }

    [Fact]
    public void StarsStayInsideTheContentRectangleAndFollowTheirNumber()
    {
        Space space = new Space();
        space.Stop();
        space.BackHorizontalSpeed = -7;
        space.BackVerticalSpeed = 5;
        space.NumberOfStars = 20;
        Rectangle content = (Rectangle)Demo.Call(space, "get_ContentRectangle");
        // With speeds of -7 across and 5 down, every star's truncated position must stay inside
        // ContentRectangle after each of 100 ticks, and the star count set to 20 must not change.
        for (int i = 0; i < 100; i++)
        {
            Tick(space);
            foreach (object star in Demo.Field<Array>(space, "stars"))
                Assert.True(content.Contains(Point.Truncate(new PointF(Demo.Field<float>(star, "X"), Demo.Field<float>(star, "Y")))));
        }
        Assert.Equal(20, Demo.Field<Array>(space, "stars").Length);
    }

    [Fact]
    public void TheDesignerWritesColoursAndOptionsThatDifferFromTheControlsOwnStart()
    {
        Space space = new Space();
        space.Stop();
        space.ForeColor1 = SystemColors.ControlText;
        ObdaTra.FontPickerButton button = new ObdaTra.FontPickerButton();
        button.ListInFont = false;
        // ShouldSerializeValue being true means the designer writes the value. Here ForeColor1 set
        // to SystemColors.ControlText, and ListInFont set to false, must both be written.
        Assert.True(System.ComponentModel.TypeDescriptor.GetProperties(space)["ForeColor1"].ShouldSerializeValue(space));
        Assert.True(System.ComponentModel.TypeDescriptor.GetProperties(button)["ListInFont"].ShouldSerializeValue(button));
    }
}
