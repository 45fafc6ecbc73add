/*
 * Tests the on-screen Keyboard control and the KeyboardButton and KeyboardTextBox hosts that pop
 * one up. Click presses and releases the mouse at the centre of a key, found by its index through
 * GetButtonRectangle. The trailing comments name the key each index is taken to be, and the last
 * test checks which index lies under sample points of the five rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class KeyboardTests
{
    static void Click(Keyboard keyboard, int index)
    {
        Rectangle r = (Rectangle)Demo.Call(keyboard, "GetButtonRectangle", index);
        // A down and an up at the same centre point make one click.
        var args = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
        Demo.Call(keyboard, "OnMouseDown", args);
        Demo.Call(keyboard, "OnMouseUp", args);
    }

    [Fact]
    public void KeysClickedWithTheMouseTypeIntoTheTextBox()
    {
        using (Keyboard keyboard = new Keyboard())
        using (TextBox box = new TextBox())
        {
            // The expected text holds the "\r\n" from Enter, so the box is made multiline.
            box.Multiline = true;
            keyboard.TextBox = box;
            Click(keyboard, 15);          // q
            Click(keyboard, 41);          // Shift, for one key, held: it repeats shifted
            // Shift applies to the next key only; holding w through one timer tick types it twice
            // as "WW", and the following w is lowercase again.
            Rectangle w = (Rectangle)Demo.Call(keyboard, "GetButtonRectangle", 16);
            var held = new MouseEventArgs(MouseButtons.Left, 1, w.X + w.Width / 2, w.Y + w.Height / 2, 0);
            Demo.Call(keyboard, "OnMouseDown", held);
            Demo.Call(keyboard, "tmr_Elapsed", null, null);
            Demo.Call(keyboard, "OnMouseUp", held);
            Click(keyboard, 16);          // w
            Click(keyboard, 17);          // e
            Click(keyboard, 28);          // Caps
            // Setting CurrentChar to 'r' adds no text, since the final string has no r.
            keyboard.CurrentChar = 'r';
            Assert.Equal('r', keyboard.CurrentChar);
            // Caps makes this an R, which the following Back deletes, so neither r nor R is left.
            Click(keyboard, 18);          // R
            Click(keyboard, 13);          // Back
            Click(keyboard, 40);          // Enter
            Click(keyboard, 53);          // Space
            Assert.Equal("qWWwe\r\n ", box.Text);
        }
    }

    [Fact]
    public void AFocusedKeyboardTakesThePhysicalKeys()
    {
        using (Keyboard keyboard = new Keyboard())
        using (TextBox box = new TextBox())
        {
            keyboard.TextBox = box;
            int ups = 0;
            keyboard.ButtonUp += (s, e) => ups++;
            // Each down and up pair types one character and raises one ButtonUp; Multiply and Add
            // give '*' and '+', so six keys give "a1-*+8" and a count of 6.
            foreach (Keys key in new[] { Keys.A, Keys.D1, Keys.OemMinus, Keys.Multiply, Keys.Add, Keys.D8 })
            {
                Demo.Call(keyboard, "OnKeyDown", new KeyEventArgs(key));
                Demo.Call(keyboard, "OnKeyUp", new KeyEventArgs(key));
            }
            Assert.Equal("a1-*+8", box.Text);
            Assert.Equal(6, ups);
        }
    }

    [Fact]
    public void KeyboardButtonAndTextBoxPopUpAKeyboardWhoseKeysReachTheirTarget()
    {
        using (Form form = new Form())
        {
            TextBox target = new TextBox();
            KeyboardButton button = new KeyboardButton();
            button.TextBox = target;
            form.Controls.Add(target);
            form.Controls.Add(button);
            Assert.NotNull(button.Image);
            // The press pops up a keyboard held in appKeyboard; its own TextBox stays null, yet
            // its keys still reach the button's target.
            Demo.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Keyboard keyboard = (Keyboard)Demo.Call(Demo.Field<object>(button, "appKeyboard"), "get_Keyboard");
            Assert.Null(keyboard.TextBox);
            Click(keyboard, 19);          // t
            Assert.Equal("t", target.Text);
            KeyboardTextBox box = new KeyboardTextBox();
            form.Controls.Add(box);
            form.Show();
            // Clicking the box opens its popup keyboard form.
            Demo.Call(box, "OnClick", EventArgs.Empty);
            // A click on the keyboard takes the focus from the box.
            Form popup = Demo.Field<Form>(box, "appKeyboard");
            // The cursor is put over the popup's centre, so the focus loss that follows counts as
            // a click on the keyboard and the popup stays visible.
            Cursor.Position = popup.PointToScreen(new Point(popup.ClientSize.Width / 2, popup.ClientSize.Height / 2));
            Demo.Call(box, "OnLostFocus", EventArgs.Empty);
            Assert.True(popup.Visible);
            Click(box.Keyboard, 20);   // y
            Assert.Equal("y", box.Text);
        }
    }

    [Fact]
    public void TheKeyUnderEachPointFollowsTheFiveRows()
    {
        Keyboard keyboard = new Keyboard();
        keyboard.Size = new Size(272, 112);
        // GetButton(x, y) returns the key index as a boxed int, which the assertions compare as
        // objects.
        Func<int, int, object> at = (x, y) => Demo.Call(keyboard, "GetButton", x, y);
        // The 264 x 104 inside is 60 quarter units wide and five rows of about 21 px high.
        Assert.Equal(0, at(6, 10));
        Assert.Equal(13, at(260, 10));
        Assert.Equal(14, at(8, 30));
        Assert.Equal(27, at(262, 30));
        Assert.Equal(40, at(255, 55));
        Assert.Equal(52, at(255, 75));
        Assert.Equal(53, at(136, 98));
        Assert.Equal(-1, at(10, 98));
    }
}
