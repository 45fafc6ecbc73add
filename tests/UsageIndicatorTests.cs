/*
 * Checks the UsageIndicator demo form's five gauges in demo mode, and the number of shapes and lit
 * shapes that GetStacks returns for each stack style.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Xunit;
using Gauge = ObdaTra.UsageIndicator;
using ObdaTra;

public class UsageIndicatorTests
{
    [Fact]
    public void FiveGaugesMoveInDemoModeWithTheirCaptions()
    {
        using (var form = new UsageIndicator.Form1())
        {
            // Form1_Load must enable each gauge's demoTimer. DemoStep is then called directly 20
            // times, and each gauge must show at least two distinct values, with a caption
            // containing the current value.
            Demo.Call(form, "Form1_Load", form, EventArgs.Empty);
            for (int n = 1; n <= 5; n++)
            {
                Gauge gauge = Demo.Field<Gauge>(form, "usageIndicator" + n);
                Assert.True(Demo.Field<System.Windows.Forms.Timer>(gauge, "demoTimer").Enabled);
                var seen = new HashSet<int>();
                for (int i = 0; i < 20; i++) { gauge.DemoStep(); seen.Add(gauge.Value); }
                Assert.True(seen.Count > 1);
                Assert.Contains(gauge.Value.ToString(), gauge.Caption);
            }
        }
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
        gauge.StackCount = 2; gauge.StackGap = 2; gauge.LayerThickness = 3; gauge.StackStyle = style;
        gauge.Value = 50;
        int[] lit;
        List<Rectangle>[] stacks = gauge.GetStacks(out lit);
        // The content is 106 px square: 21 layers of 5 px (11 rings), stacks 52 px wide holding six 6 px cells.
        int[] counts = style == UsageIndicatorStackStyle.Pie ? new[] { 11, 11 }
            : style == UsageIndicatorStackStyle.Broken ? new[] { 21 * 6, 21 * 6 }
            : style == UsageIndicatorStackStyle.Step ? new[] { 10, 21 } : new[] { 21, 21 };
        Assert.Equal(counts, new[] { stacks[0].Count, stacks[1].Count });
        // At Value 50, the second stack has 6 lit shapes for Pie, 60 for Broken, and 10 for Bar
        // and Step. For Step, the first stack holds only 10 shapes against 21 in the second.
        Assert.Equal(style == UsageIndicatorStackStyle.Pie ? 6 : style == UsageIndicatorStackStyle.Broken ? 60 : 10, lit[1]);
    }
}
