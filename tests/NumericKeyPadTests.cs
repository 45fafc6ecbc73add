/*
 * Presses keys on the numeric keypad controls through simulated mouse and keyboard events, then
 * checks the characters that reach a TextBox, along with the pads' hit layout, labels, key repeat
 * and the popup variants. Centre asks a pad for a button's rectangle by key index, and Click sends
 * a left down/up pair at its middle, so tests name keys by index rather than by pixel. The
 * form-based tests read the demo form's textBox1 and numericKeyPad1 to numericKeyPad8 fields by
 * name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Pad = ObdaTra.NumericKeyPad;

public class NumericKeyPadTests
{
    static Point Centre(Pad pad, int index)
    {
        Rectangle r = (Rectangle)Demo.Call(pad, "ButtonRectangle", index);
        // Integer halving, so a rectangle at X 2 with Width 31 gives a centre X of 17.
        return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
    }

    static void Click(Pad pad, int index)
    {
        Point p = Centre(pad, index);
        Demo.Call(pad, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        Demo.Call(pad, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
    }

    [Fact]
    public void ClickingKeysOnEachKeypadTypesIntoTheTextBoxReplacingASelection()
    {
        using (var form = new NumericKeyPad.Form1())
        {
            TextBox box = Demo.Field<TextBox>(form, "textBox1");
            Pad first = Demo.Field<Pad>(form, "numericKeyPad1");
            int presses = 0;
            first.ButtonPress += (s, e) => presses++;
            // A down/up pair at the control's top-left corner lands on no key, so ButtonPress must
            // not be raised.
            Demo.Call(first, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Demo.Call(first, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal(0, presses);
            // Pad n is clicked on key index n, and every pad appends to the same textBox1, giving
            // the digits 1 to 8 in order.
            for (int n = 1; n <= 8; n++)
                Click(Demo.Field<Pad>(form, "numericKeyPad" + n), n);
            Assert.Equal("12345678", box.Text);
            // Select(2, 3) covers "345". Key index 12 types "+", which replaces the selection:
            // "12" + "+" + "678".
            box.Select(2, 3);
            Click(Demo.Field<Pad>(form, "numericKeyPad1"), 12);
            Assert.Equal("12+678", box.Text);
        }
    }

    [Fact]
    public void HoldingAKeyRepeatsItUntilReleased()
    {
        using (var form = new NumericKeyPad.Form1())
        {
            Pad pad = Demo.Field<Pad>(form, "numericKeyPad1");
            Point p = Centre(pad, 7);
            Demo.Call(pad, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            // Each call to Timer_Elapsed stands in for one repeat tick. With the 7 typed by the
            // press itself, this gives three 7s, and the mouse up must leave the timer disabled.
            Demo.Call(pad, "Timer_Elapsed", null, null);
            Demo.Call(pad, "Timer_Elapsed", null, null);
            Demo.Call(pad, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Assert.Equal("777", Demo.Field<TextBox>(form, "textBox1").Text);
            Assert.False(Demo.Field<System.Timers.Timer>(pad, "timer").Enabled);
        }
    }

    [Fact]
    public void AKeypadTakesKeysFromTheKeyboardAndKeyUpEndsThePress()
    {
        using (var form = new NumericKeyPad.Form1())
        {
            Pad pad = Demo.Field<Pad>(form, "numericKeyPad2");
            int ups = 0;
            pad.ButtonUp += (s, e) => ups++;
            // NumPad4 and D2 both type digits, and Add, Multiply, Decimal and Enter type "+", "*",
            // "." and a line break. Carriage returns are stripped before comparing, so the check
            // holds whether Enter arrives as "\n" or "\r\n". Every key up raises ButtonUp once,
            // giving 6.
            foreach (Keys key in new[] { Keys.NumPad4, Keys.D2, Keys.Add, Keys.Multiply, Keys.Decimal, Keys.Enter })
            {
                Demo.Call(pad, "OnKeyDown", new KeyEventArgs(key));
                Demo.Call(pad, "OnKeyUp", new KeyEventArgs(key));
            }
            Assert.Equal("42+*.\n", Demo.Field<TextBox>(form, "textBox1").Text.Replace("\r", ""));
            Assert.Equal(6, ups);
        }
    }

    [Fact]
    public void EachKeypadShowsItsLabelSet()
    {
        using (var form = new NumericKeyPad.Form1())
        {
            // Index 0 is a placeholder. Pads 1 to 4 pair digit or word labels with symbol or word
            // labels for key 7 and key 12 (Add).
            string[] sevens = { null, "7", "7", "Seven", "Seven" };
            string[] adds = { null, "+", "Add", "+", "Add" };
            for (int n = 1; n <= 4; n++)
            {
                Pad pad = Demo.Field<Pad>(form, "numericKeyPad" + n);
                Assert.Equal(sevens[n], Demo.Call(pad, "IconString", 7));
                Assert.Equal(adds[n], Demo.Call(pad, "IconString", 12));
            }
        }
    }

    [Fact]
    public void NumericKeyPadButtonPopsUpAKeypadThatTypesIntoItsTarget()
    {
        using (Form form = new Form())
        {
            TextBox target = new TextBox();
            ObdaTra.NumericKeyPadButton button = new ObdaTra.NumericKeyPadButton();
            button.TextBox = target;
            form.Controls.Add(target);
            form.Controls.Add(button);
            Assert.NotNull(button.Image);
            // The popup keypad does not exist until the button receives its first mouse down,
            // which creates it; key indexes 9 and 10 then type "9." into the target.
            Assert.Null(button.NumericKeyPad);
            Demo.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Click(button.NumericKeyPad, 9);
            Click(button.NumericKeyPad, 10);
            Assert.Equal("9.", target.Text);
        }
    }

    [Fact]
    public void NumericKeyPadTextBoxKeepsItsKeypadWhileItsKeysAreClicked()
    {
        using (Form form = new Form())
        {
            ObdaTra.NumericKeyPadTextBox box = new ObdaTra.NumericKeyPadTextBox();
            // Another box holds the focus, as in the example, until the first key.
            form.Controls.Add(new TextBox());
            form.Controls.Add(box);
            form.Show();
            Assert.Null(box.NumericKeyPad);
            // The real cursor is placed over the box before OnMouseEnter and then over the centre
            // of the popup, so the popup sees the pointer resting on it when focus leaves the box.
            Cursor.Position = box.PointToScreen(new Point(5, 5));
            Demo.Call(box, "OnMouseEnter", EventArgs.Empty);
            Form popup = Demo.Field<Form>(box, "mFormNumericKeypad");
            Cursor.Position = popup.PointToScreen(new Point(popup.ClientSize.Width / 2, popup.ClientSize.Height / 2));
            foreach (int key in new[] { 4, 5, 6, 1 })
            {
                // A click on the keypad takes the focus from the box.
                Demo.Call(box, "OnLostFocus", EventArgs.Empty);
                Assert.True(popup.Visible);
                Click(box.NumericKeyPad, key);
            }
            Assert.Equal("4561", box.Text);
        }
    }

    [Fact]
    public void TheKeyUnderEachPointFollowsTheNumberPadLayout()
    {
        // At 128 by 108 px with a 2 px gap: index 12 covers the right column at both y 30 and y
        // 45, and index 0 covers both x 10 and x 40 on the bottom row, so each spans two cells. A
        // point outside the control gives -1.
        Pad pad = new Pad();
        pad.Size = new Size(128, 108);
        pad.ButtonGap = 2;
        Func<int, int, object> at = (x, y) => Demo.Call(pad, "Index", x, y);
        // Columns of 31 px and rows of 20 px inside the 2 px border and gap.
        Assert.Equal(13, at(10, 10));
        Assert.Equal(16, at(118, 10));
        Assert.Equal(12, at(118, 45));
        Assert.Equal(12, at(118, 30));
        Assert.Equal(11, at(118, 90));
        Assert.Equal(0, at(40, 95));
        Assert.Equal(0, at(10, 95));
        Assert.Equal(10, at(80, 95));
        Assert.Equal(5, at(50, 55));
        Assert.Equal(-1, at(200, 10));
        pad.CurrentChar = '\n';
        Assert.Equal('\n', pad.CurrentChar);
        // A character that no key types, such as 'x', is not stored and reads back as '\0', while
        // '\n' for Enter is kept.
        pad.CurrentChar = 'x';
        Assert.Equal('\0', pad.CurrentChar);
    }
}
