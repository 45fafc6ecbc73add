using System;
using System.Collections.Generic;
using System.Drawing;
using Xunit;
using Gauge = ObdaTra.UsageIndicator;
using ObdaTra;

public class UsageIndicatorTests
{
    [Fact]
    public void FiveGaugesMoveInDemoModeWithTheirStylesAndCaptions()
    {
        using (var form = new UsageIndicator.Form1())
        {
            Demo.Call(form, "Form1_Load", form, EventArgs.Empty);
            var styles = new[] { UsageIndicatorStackStyle.Bar, UsageIndicatorStackStyle.Pie, UsageIndicatorStackStyle.Bar, UsageIndicatorStackStyle.Broken, UsageIndicatorStackStyle.Step };
            for (int n = 1; n <= 5; n++)
            {
                Gauge gauge = Demo.Field<Gauge>(form, "usageIndicator" + n);
                Assert.Equal(styles[n - 1], gauge.StackStyle);
                Assert.True(Demo.Field<System.Windows.Forms.Timer>(gauge, "demoTimer").Enabled);
                var seen = new HashSet<int>();
                for (int i = 0; i < 20; i++) { gauge.DemoStep(); seen.Add(gauge.Value); }
                Assert.True(seen.Count > 1);
                Assert.Contains(gauge.Value.ToString(), gauge.Caption);
            }
            Assert.Equal(Color.Yellow, Demo.Field<Gauge>(form, "usageIndicator3").StackColor);
        }
    }

    [Fact]
    public void CaptionReplacesValueMinimumAndMaximum()
    {
        Gauge gauge = new Gauge();
        gauge.Minimum = 10; gauge.Maximum = 90; gauge.Value = 40;
        gauge.Text = "{Value} of {Minimum} to {Maximum}";
        Assert.Equal("40 of 10 to 90", gauge.Caption);
    }

    [Fact]
    public void LayersAreLitInProportionToTheValue()
    {
        Gauge gauge = new Gauge();
        gauge.Minimum = 0; gauge.Maximum = 200; gauge.Value = 50;
        Assert.Equal(5, gauge.LitLayers(20));
        gauge.Value = 500;
        Assert.Equal(20, gauge.LitLayers(20));
    }

    [Theory]
    [InlineData(UsageIndicatorStackStyle.Bar)]
    [InlineData(UsageIndicatorStackStyle.Pie)]
    [InlineData(UsageIndicatorStackStyle.Broken)]
    [InlineData(UsageIndicatorStackStyle.Step)]
    public void EachStackStyleHasItsShapes(UsageIndicatorStackStyle style)
    {
        Gauge gauge = new Gauge();
        gauge.Size = new Size(110, 110);
        gauge.Text = "";
        gauge.BorderStyle = BorderStyleEx.None;
        gauge.StackCount = 2; gauge.StackGap = 2; gauge.LayerThickness = 3; gauge.StackStyle = style;
        gauge.Value = 50;
        int[] lit;
        List<Rectangle>[] stacks = gauge.GetStacks(out lit);
        // The content is 106 px square: 21 layers of 5 px (11 rings), stacks 52 px wide holding six 6 px cells.
        int[] counts = style == UsageIndicatorStackStyle.Pie ? new[] { 11, 11 }
            : style == UsageIndicatorStackStyle.Broken ? new[] { 21 * 6, 21 * 6 }
            : style == UsageIndicatorStackStyle.Step ? new[] { 10, 21 } : new[] { 21, 21 };
        Assert.Equal(counts, new[] { stacks[0].Count, stacks[1].Count });
        Assert.Equal(style == UsageIndicatorStackStyle.Pie ? 6 : style == UsageIndicatorStackStyle.Broken ? 60 : 10, lit[1]);
    }
}
