/*
 * Exercises the font picker controls and the direction picker button: opening a popup by pressing
 * the button, the popup's font, style, size and script lists, its OK and Apply events, size
 * validation, and how each Show option changes the layout. Non-public handlers and fields are
 * reached by name through Demo.Call and Demo.Field, so renaming those members in the controls
 * breaks these tests. The Cast extension at the end copies a ComboBox item collection into an
 * array that xUnit can search and compare.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class FontPickerTests
{
    /// <summary>
    /// Simulates a left press at (2, 2) on the button, then reads the popup it keeps in its
    /// FontPickerPopup field; the press is what creates that popup.
    /// </summary>
    static FontPickerPopup Open(FontPickerButton button)
    {
        Demo.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
        return Demo.Field<FontPickerPopup>(button, "FontPickerPopup");
    }

    [Fact]
    public void TheButtonsPopupListsFontsStylesSizesAndScripts()
    {
        // The button is added to a form so it has a parent when the popup opens; the using block
        // disposes both.
        using (Form form = new Form())
        {
            FontPickerButton button = new FontPickerButton();
            form.Controls.Add(button);
            FontPickerPopup popup = Open(button);
            ComboBox fonts = Demo.Field<ComboBox>(popup, "comboBoxFont");
            // The test depends on "DejaVu Sans" being installed on the machine.
            Assert.Contains("DejaVu Sans", fonts.Items.Cast());
            // Selecting the font refills the style list, and the next assertion expects exactly
            // these four styles in this order.
            fonts.SelectedItem = "DejaVu Sans";
            Assert.Equal(new object[] { "Regular", "Bold", "Italic", "Bold Italic" }, Demo.Field<ComboBox>(popup, "comboBoxFontStyle").Items.Cast());
            // The size list holds boxed ints, so 12 is cast to object for Contains to match it.
            Assert.Contains((object)12, Demo.Field<ComboBox>(popup, "comboBoxSize").Items.Cast());
            Assert.Contains("Western", Demo.Field<ComboBox>(popup, "comboBoxScript").Items.Cast());
            popup.Hide();
        }
    }

    [Fact]
    public void OkAndApplyReportTheChosenFontAndAnInvalidSizeIsRefused()
    {
        using (Form form = new Form())
        {
            FontPickerButton button = new FontPickerButton();
            form.Controls.Add(button);
            // Each counter records how often its event fires.
            int oks = 0, applies = 0;
            button.Ok_Clicked += (s, e) => oks++;
            button.Apply_Clicked += (s, e) => applies++;
            FontPickerPopup popup = Open(button);
            ComboBox size = Demo.Field<ComboBox>(popup, "comboBoxSize");
            size.Text = "14";
            Demo.Field<ComboBox>(popup, "comboBoxFontStyle").SelectedItem = "Bold";
            // "14" passes with the default bounds, and choosing Bold must reach SelectedFont.
            Assert.True((bool)Demo.Call(popup, "validateFontSize"));
            Assert.True(popup.SelectedFont.Bold);
            Demo.Call(popup, "buttonApply_Click", popup, EventArgs.Empty);
            Demo.Call(popup, "buttonOk_Click", popup, EventArgs.Empty);
            // Each click raises only its own event, so each count is exactly 1.
            Assert.Equal(1, applies);
            Assert.Equal(1, oks);
            // "big" fails parsing before any bounds are set; later, with bounds 10 to 20, the
            // number 24 fails because it lies above MaxSize.
            size.Text = "big";
            Assert.False((bool)Demo.Call(popup, "validateFontSize"));
            popup.MinSize = 10; popup.MaxSize = 20;
            size.Text = "24";
            Assert.False((bool)Demo.Call(popup, "validateFontSize"));
        }
    }

    [Fact]
    public void EachShowOptionShowsOrHidesItsPart()
    {
        // Client sizes are read after each LayoutControls call, so every hidden part must shrink
        // the area compared with the step before.
        FontPicker picker = new FontPicker();
        picker.LayoutControls();
        Size full = picker.ClientSize;
        picker.ShowSample = false;
        picker.LayoutControls();
        Size noSample = picker.ClientSize;
        Assert.True(noSample.Height < full.Height);
        // The chained assignment turns off effects, script and colour together.
        picker.ShowEffects = picker.ShowScript = picker.ShowColor = false;
        picker.LayoutControls();
        Assert.True(picker.ClientSize.Height < noSample.Height);
        picker.ShowFontOnly = true;
        picker.LayoutControls();
        Assert.True(picker.ClientSize.Width < full.Width);
        // A popup built on the picker adds its own button row, which ShowButtons = false removes.
        FontPickerPopup popup = new FontPickerPopup(picker);
        popup.LayoutControls();
        int withButtons = popup.ClientSize.Height;
        popup.ShowButtons = false;
        popup.LayoutControls();
        Assert.True(popup.ClientSize.Height < withButtons);
    }

    [Fact]
    public void ARegularFontAssignedAfterABoldUnderlinedOneComesBackRegular()
    {
        FontPicker picker = new FontPicker();
        FontPickerPopup popup = new FontPickerPopup(picker);
        // Both the picker and the popup get the same font; the second, plain font must clear bold,
        // underline and strikeout rather than keep them.
        picker.SelectedFont = popup.SelectedFont = new Font("DejaVu Sans", 12, FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout);
        picker.SelectedFont = popup.SelectedFont = new Font("DejaVu Sans", 12);
        Assert.Equal(FontStyle.Regular, picker.SelectedFont.Style);
        Assert.Equal(FontStyle.Regular, popup.SelectedFont.Style);
    }

    [Fact]
    public void TheDirectionPickerButtonsPopupOpensAndTakesThePickedDirection()
    {
        using (Form form = new Form())
        {
            DirectionPickerButton button = new DirectionPickerButton();
            form.Controls.Add(button);
            // A new direction button starts at DirectionType.None.
            Assert.Equal(DirectionType.None, button.Direction);
            Demo.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            ObdaTra.DirectionPicker picker = button.DirectionPicker;
            // The final assertion expects button rectangle 8 to give Up; the press and release 5
            // px inside it form one click.
            Rectangle up = (Rectangle)Demo.Call(picker, "GetButtonRectangle", 8);
            Demo.Call(picker, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, up.X + 5, up.Y + 5, 0));
            Demo.Call(picker, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, up.X + 5, up.Y + 5, 0));
            Assert.Equal(DirectionType.Up, button.Direction);
        }
    }
}

static class ItemsExtensions
{
    /// <summary>
    /// Copies the items in order into a new array; an empty collection gives an empty array.
    /// </summary>
    internal static object[] Cast(this ComboBox.ObjectCollection items)
    {
        object[] all = new object[items.Count];
        items.CopyTo(all, 0);
        return all;
    }
}
