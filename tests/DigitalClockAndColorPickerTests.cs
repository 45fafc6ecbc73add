/*
 * Tests DigitalClock's time conversion and ColorCustomPicker's start state, events and colour
 * mapping. The picker's inner text boxes and panels are read through Demo's reflection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class DigitalClockTests
{
    [Fact]
    public void ClockShowsTheLocalTimeOrTheTimeZoneInItsFormat()
    {
        DigitalClock clock = new DigitalClock();
        DateTime utc = new DateTime(2026, 12, 14, 9, 30, 15, DateTimeKind.Utc);
        // With no time zone set, the UTC input comes back converted to local time.
        Assert.Equal(utc.ToLocalTime(), clock.DisplayTime(utc));
        clock.TimeZoneHour = -5;
        clock.TimeZoneMinute = 30;
        // Trace: 09:30 UTC with hour -5 and minute 30 gives 04:00, so the minutes take the hour's
        // sign and the offset is -5:30.
        Assert.Equal("04:00", clock.DisplayTime(utc).ToString("HH:mm"));
        clock.TimeZoneMinute = -100;
        // An out-of-range minute of -100 adds nothing, and the result is 04:30:15 from the hour
        // alone. DateTime equality ignores Kind, so an unspecified time can match.
        Assert.Equal(new DateTime(2026, 12, 14, 4, 30, 15), clock.DisplayTime(utc));
        clock.Dispose();
    }
}

public class ColorCustomPickerTests
{
    [Fact]
    public void PickerStartsOnItsColourAndRaisesColorChangedOncePerEdit()
    {
        using (ColorCustomPicker picker = new ColorCustomPicker())
        {
            Assert.Equal("128", Demo.Field<TextBox>(picker, "textBox5").Text);
            Assert.Equal("80", Demo.Field<TextBox>(picker, "textBox1").Text);
            Assert.Equal(Color.Green, Demo.Field<Panel>(picker, "panel1").BackColor);
            int changes = 0;
            picker.Color_Changed += (s, e) => changes++;
            // One edit to textBox4 raises Color_Changed exactly once and sets red to 200, keeping
            // green at 128 from the starting Color.Green.
            Demo.Field<TextBox>(picker, "textBox4").Text = "200";
            Assert.Equal(1, changes);
            Assert.Equal(Color.FromArgb(200, 128, 0).ToArgb(), picker.SelectedColor.ToArgb());
            PictureBox map = Demo.Field<PictureBox>(picker, "pictureBox1");
            // Resizing the map makes its image match the new size.
            map.Size = new Size(100, 95);
            Assert.Equal(new Size(100, 95), map.Image.Size);
        }
    }

    [Fact]
    public void ZeroSaturationGivesGreyNotBlack()
    {
        using (ColorCustomPicker picker = new ColorCustomPicker())
        {
            // A boxed double only fits a double parameter in Demo.Call, and a boxed int only an
            // int parameter, so each call reaches a GetColorFrom with matching types. Zero
            // saturation at half lightness gives mid grey (128, 128, 128).
            Color grey = (Color)Demo.Call(picker, "GetColorFrom", 0.3, 0.0, 0.5);
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), grey.ToArgb());
            Color red = (Color)Demo.Call(picker, "GetColorFrom", 0, 240, 120);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), red.ToArgb());
        }
    }
}
