/*
 * Tests DirectionPicker, both bare and on the demo form, whose smiley position lives in the form's
 * private x and y. Mouse input goes to the centre of the rectangle GetButtonRectangle returns for
 * a zone. Zones are numbered like a numeric keypad, with 7 at the top left, 5 in the centre and 2
 * at the bottom middle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Picker = ObdaTra.DirectionPicker;

public class DirectionPickerTests
{
    static MouseEventArgs At(Picker picker, int zone)
    {
        Rectangle r = (Rectangle)Demo.Call(picker, "GetButtonRectangle", zone);
        return new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
    }

    static int[] Smiley(DirectionPicker.Form1 form)
    {
        return new[] { Demo.Field<int>(form, "x"), Demo.Field<int>(form, "y") };
    }

    [Fact]
    public void ClickingOrHoldingArrowsMovesTheSmileyAndTheCentreBringsItBack()
    {
        using (var form = new DirectionPicker.Form1())
        {
            // One click on zone 6 of each of the six pickers moves the smiley six steps, from (0,
            // 0) to (6, 0), so zone 6 adds 1 to x.
            for (int n = 1; n <= 6; n++)
            {
                // The pickers are reached through their property getters, which Demo.Call finds as
                // ordinary methods.
                Picker picker = (Picker)Demo.Call(form, "get_directionPicker" + n);
                Demo.Call(picker, "OnMouseDown", At(picker, 6));
                Demo.Call(picker, "OnMouseUp", At(picker, 6));
            }
            Assert.Equal(new[] { 6, 0 }, Smiley(form));
            Picker first = (Picker)Demo.Call(form, "get_directionPicker1");
            Demo.Call(first, "OnMouseDown", At(first, 7));
            // Trace: holding zone 7 moves the smiley once on the press and once on this timer
            // tick, from (6, 0) to (4, -2), so up lowers y.
            Demo.Call(first, "OnTimerElapsed", null, null);
            Demo.Call(first, "OnMouseUp", At(first, 7));
            Assert.Equal(new[] { 4, -2 }, Smiley(form));
            // The centre zone brings the smiley back to (0, 0).
            Demo.Call(first, "OnMouseDown", At(first, 5));
            Demo.Call(first, "OnMouseUp", At(first, 5));
            Assert.Equal(new[] { 0, 0 }, Smiley(form));
        }
    }

    [Fact]
    public void AFocusedPickerTakesArrowsAndNavigationKeysAndKeyUpEndsThePress()
    {
        using (var form = new DirectionPicker.Form1())
        {
            Picker picker = (Picker)Demo.Call(form, "get_directionPicker2");
            int ups = 0;
            picker.ButtonUp += (s, e) => ups++;
            foreach (Keys key in new[] { Keys.Up, Keys.Home, Keys.PageDown, Keys.NumPad3 })
            {
                // Trace from (0, 0): Up gives (0, -1), Home gives (-1, -2), PageDown gives (0, -1)
                // and NumPad3 gives (1, 0). Each key release raises ButtonUp once, four in all.
                Demo.Call(picker, "OnKeyDown", new KeyEventArgs(key));
                Demo.Call(picker, "OnKeyUp", new KeyEventArgs(key));
            }
            // Up, UpLeft, DownRight, DownRight.
            Assert.Equal(new[] { 1, 0 }, Smiley(form));
            Assert.Equal(4, ups);
        }
    }

    [Fact]
    public void ZonesFollowTheKeypadAndSkipHiddenButtons()
    {
        Picker picker = new Picker();
        picker.Size = new Size(81, 81);
        Func<int, int, object> at = (x, y) => Demo.Call(picker, "HitTest", x, y);
        // On an 81-pixel square, corners, centre and bottom middle map to keypad zones, and a
        // point outside the control gives -1.
        Assert.Equal(7, at(5, 5));
        Assert.Equal(9, at(75, 5));
        Assert.Equal(5, at(40, 40));
        Assert.Equal(1, at(5, 75));
        Assert.Equal(2, at(40, 75));
        Assert.Equal(-1, at(100, 5));
        Demo.Call(picker, "OnMouseDown", At(picker, 5));
        Demo.Call(picker, "OnMouseUp", At(picker, 5));
        // With only major directions, a corner gives -1 and the top middle gives 8. The earlier
        // centre click has left Direction at Center.
        picker.MajorDirectionsOnly = true;
        Assert.Equal(-1, at(5, 5));
        Assert.Equal(8, at(40, 5));
        Assert.Equal(ObdaTra.DirectionType.Center, picker.Direction);
        // ArrowSize keeps a set value only after auto sizing is turned off.
        picker.ArrowAutoSize = false;
        picker.ArrowSize = 9;
        Assert.Equal(9, picker.ArrowSize);
    }
}
