/*
 * Tests ProgramEdit's line indicators, bookmarks and custom line back colours, both on demo forms
 * and on bare editors. Line numbers are 1-based throughout. Click finds a context-menu item by its
 * caption and performs a click on it, so the captions themselves are under test. Probe is an
 * indicator that logs its name every time it is drawn, which lets the last test check paint order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class IndicatorTests
{
    static void Click(ProgramEdit edit, string caption)
    {
        // Searches only the top level of the menu and throws ArgumentException carrying the
        // caption when nothing matches.
        foreach (MenuItem item in edit.ContextMenu.MenuItems)
            if (item.Text == caption) { item.PerformClick(); return; }
        throw new ArgumentException(caption);
    }

    [Fact]
    public void CustomIndicatorsStartOnLinesTwoAndThreeAndTheContextMenuManagesThem()
    {
        using (var form = new CustomIndicator.Form1())
        {
            ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
            Assert.True(edit.HasIndicator(2, "Indicator 1") && edit.HasIndicator(3, "Indicator 2"));
            Assert.Equal(1, edit.CaretLine);
            Assert.False(edit.Modified);
            edit.GoToLine(6);
            Click(edit, "Add Indicator 1");
            Assert.True(edit.HasIndicator(6, "Indicator 1"));
            Click(edit, "Previous Indicator 1");
            Assert.Equal(2, edit.CaretLine);
            Click(edit, "Next Indicator 1");
            Assert.Equal(6, edit.CaretLine);
            // Remove acts on the caret line, which is 6.
            Click(edit, "Remove Indicator 1");
            Assert.False(edit.HasIndicator(6, "Indicator 1"));
            // Clearing Indicator 2 leaves the Indicator 1 marks in place.
            Click(edit, "Clear All Indicator 2");
            Assert.False(edit.HasIndicator(3, "Indicator 2"));
            Assert.True(edit.HasIndicator(2, "Indicator 1"));
        }
    }

    [Fact]
    public void CustomLineColorShadesItsSourceAndTheButtonsColourLines()
    {
        // Runs the body in the sample folder "005_CustomLineColor", whose form text must start
        // with "using System;".
        ColouringTests.InFolderOf("005_CustomLineColor", () =>
        {
            using (var form = new CustomLineColor.Form1())
            {
                ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
                Assert.StartsWith("using System;", edit.DocumentText);
                // Colours are compared by ToArgb because Color equality also compares names; an
                // uncoloured line returns Color.Empty.
                Assert.Equal(Color.Red.ToArgb(), edit.GetCustomBackColor(1).ToArgb());
                Assert.Equal(Color.Empty, edit.GetCustomBackColor(2));
                Assert.Equal(Color.Green.ToArgb(), edit.GetCustomBackColor(3).ToArgb());
                ToolBar bar = Demo.Field<ToolBar>(form, "toolBar1");
                edit.GoToLine(2);
                Demo.Call(form, "toolBar1_ButtonClick", bar, new ToolBarButtonClickEventArgs(Demo.Field<ToolBarButton>(form, "toolBarButtonCyan")));
                Assert.Equal(Color.Cyan.ToArgb(), edit.GetCustomBackColor(2).ToArgb());
                edit.Select(4, 1, 6, 1, false);
                Demo.Call(form, "toolBar1_ButtonClick", bar, new ToolBarButtonClickEventArgs(Demo.Field<ToolBarButton>(form, "toolBarButtonYellow")));
                Assert.Equal(Color.Yellow.ToArgb(), edit.GetCustomBackColor(6).ToArgb());
                Demo.Call(form, "toolBar1_ButtonClick", bar, new ToolBarButtonClickEventArgs(Demo.Field<ToolBarButton>(form, "toolBarButtonRemove")));
                Assert.Equal(Color.Empty, edit.GetCustomBackColor(4));
                Assert.Equal(Color.Empty, edit.GetCustomBackColor(6));
                Assert.Equal(Color.Cyan.ToArgb(), edit.GetCustomBackColor(2).ToArgb());
            }
        });
    }

    [Fact]
    public void BookmarksToggleJumpAndClear()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.Insert("a\nb\nc\nd\ne");
        edit.GoToLine(2); edit.ToggleBookmark();
        edit.GoToLine(4); edit.ToggleBookmark();
        edit.NextBookmark();
        Assert.Equal(2, edit.CaretLine);
        edit.PreviousBookmark();
        Assert.Equal(4, edit.CaretLine);
        edit.ToggleBookmark();
        Assert.False(edit.HasIndicator(4, "Bookmark"));
        edit.ClearBookmarks();
        edit.GoToLine(5);
        edit.NextBookmark();
        Assert.Equal(5, edit.CaretLine);
    }

    [Fact]
    public void MarksAndColoursFollowTheirLinesThroughEdits()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.Insert("one\ntwo\nthree\nfour");
        edit.AddIndicator(3, "Bookmark");
        edit.SetCustomBackColor(4, Color.Red);
        edit.SetCaretLineChar(new TextLocation(1, 4));
        edit.Insert("\nnew\nlines");
        Assert.True(edit.HasIndicator(5, "Bookmark"));
        Assert.Equal(Color.Red.ToArgb(), edit.GetCustomBackColor(6).ToArgb());
        edit.Select(1, 1, 4, 1, false);
        edit.DeleteKey();
        Assert.True(edit.HasIndicator(2, "Bookmark"));
        Assert.Equal("two", edit.GetLine(1));
        Assert.Equal(Color.Red.ToArgb(), edit.GetCustomBackColor(3).ToArgb());
        edit.SetCustomBackColor(1, 3, Color.Blue);
        edit.RemoveCustomBackColor(2, 2);
        Assert.Equal(new[] { Color.Blue.ToArgb(), 0, Color.Blue.ToArgb() }, new[] { edit.GetCustomBackColor(1).ToArgb(), edit.GetCustomBackColor(2).ToArgb(), edit.GetCustomBackColor(3).ToArgb() });
        // Enter at column 1 pushes the line's text and its mark down; Undo brings both back.
        edit.SetCaretLineChar(new TextLocation(2, 1));
        ProgramEditTests.Key(edit, Keys.Enter);
        Assert.True(edit.HasIndicator(3, "Bookmark"));
        Assert.False(edit.HasIndicator(2, "Bookmark"));
        edit.Undo();
        Assert.True(edit.HasIndicator(2, "Bookmark"));
    }

    /// <summary>
    /// Returns the given name and order, and appends the name to the shared log on each Draw.
    /// </summary>
    class Probe : Indicator
    {
        readonly string name; readonly int order; readonly List<string> log;
        public Probe(string name, int order, List<string> log) { this.name = name; this.order = order; this.log = log; }
        public override string GetName() { return name; }
        public override int GetDisplayingOrder() { return order; }
        public override void Draw(Graphics g, Rectangle rect, Color foreColor, Color backColor) { log.Add(name); }
    }

    [Fact]
    public void TheLowestDisplayingOrderIsDrawnOnTop()
    {
        List<string> log = new List<string>();
        ProgramEdit edit = new ProgramEdit();
        // The editor gets a size so the render has an area to draw into.
        edit.Size = new Size(200, 100);
        Assert.True(edit.AddIndicator(new Probe("low", 1, log)));
        Assert.True(edit.AddIndicator(new Probe("high", 9, log)));
        // A second "low" is refused even with a different order, so the one with order 1 stays.
        Assert.False(edit.AddIndicator(new Probe("low", 5, log)));
        edit.AddIndicator(1, "low");
        edit.AddIndicator(1, "high");
        using (Bitmap bitmap = new Bitmap(200, 100))
            edit.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 100));
        Assert.Equal(new[] { "high", "low" }, log.ToArray());
    }
}
