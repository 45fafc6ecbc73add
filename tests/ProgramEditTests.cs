/*
 * Exercises the ProgramEdit editor control by feeding it key and mouse events and calling its edit
 * commands, then checking DocumentText, the caret and the selection as 1-based line/column
 * TextLocations. Type turns '\n' and '\t' into Enter and Tab key-downs and sends every other
 * character as a KeyPress. Mouse converts a text location into a click point through PointAt. Some
 * tests host the editor in Form1 through its MyEdit getter, while others use a bare ProgramEdit.
 */
using System;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class ProgramEditTests
{
    internal static void Key(ProgramEdit edit, Keys key)
    {
        Demo.Call(edit, "OnKeyDown", new KeyEventArgs(key));
    }

    internal static void Type(ProgramEdit edit, string text)
    {
        foreach (char c in text)
        {
            if (c == '\n') Key(edit, Keys.Enter);
            else if (c == '\t') Key(edit, Keys.Tab);
            else Demo.Call(edit, "OnKeyPress", new KeyPressEventArgs(c));
        }
    }

    static MouseEventArgs Mouse(ProgramEdit edit, int line, int column, int clicks = 1)
    {
        System.Drawing.Point p = edit.PointAt(new TextLocation(line, column));
        // The point is taken 1 px right of and 2 px below PointAt's corner, so that the click
        // lands inside the cell at that location.
        return new MouseEventArgs(MouseButtons.Left, clicks, p.X + 1, p.Y + 2, 0);
    }

    [Fact]
    public void TheWindowOpensWithAnEditorOneTypesLinesInto()
    {
        using (Form1 form = new Form1())
        {
            ProgramEdit edit = (ProgramEdit)Demo.Call(form, "get_MyEdit");
            Assert.Equal(DockStyle.Fill, edit.Dock);
            Assert.True(edit.HasContent && edit.Updateable);
            Type(edit, "int a;\n\tb = 1;\nend");
            Assert.Equal("int a;\n\tb = 1;\nend", edit.DocumentText);
            Assert.Equal(3, edit.LineCount);
            Assert.Equal(3, edit.CaretLine);
        }
    }

    [Fact]
    public void KeysAndTheMouseMoveTheCaretAndSelect()
    {
        using (Form1 form = new Form1())
        {
            ProgramEdit edit = (ProgramEdit)Demo.Call(form, "get_MyEdit");
            edit.Insert("alpha beta\ngamma delta");
            // Ctrl+Home goes to (1,1) and Ctrl+Right to (1,7), the start of "beta". Shift+Down
            // then extends the selection to (2,7). Shift+End reaches (2,12), one column past the
            // 11 characters of "gamma delta".
            Key(edit, Keys.Control | Keys.Home);
            Key(edit, Keys.Control | Keys.Right);
            Key(edit, Keys.Shift | Keys.Down);
            Assert.Equal(new TextLocationRange(1, 7, 2, 7), edit.SelectionRange);
            Key(edit, Keys.Shift | Keys.End);
            Assert.Equal(new TextLocation(2, 12), edit.SelectionRange.End);
            Key(edit, Keys.Home);
            Assert.False(edit.HasSelection);
            Assert.Equal(new TextLocation(2, 1), edit.Caret);
            Demo.Call(edit, "OnMouseDown", Mouse(edit, 1, 2));
            Demo.Call(edit, "OnMouseMove", Mouse(edit, 2, 3));
            Demo.Call(edit, "OnMouseUp", Mouse(edit, 2, 3));
            Assert.Equal(new TextLocationRange(1, 2, 2, 3), edit.SelectionRange);
            // A double click at (2,9), inside "delta", selects that word from (2,7) to (2,12).
            Demo.Call(edit, "OnMouseDown", Mouse(edit, 2, 9, 2));
            Assert.Equal(new TextLocationRange(2, 7, 2, 12), edit.SelectionRange);
        }
    }

    [Fact]
    public void CutCopyPasteAndDelete()
    {
        using (Form1 form = new Form1())
        {
            ProgramEdit edit = (ProgramEdit)Demo.Call(form, "get_MyEdit");
            edit.Insert("one two");
            // Ranges end at an exclusive column: (1,1)-(1,4) is "one" and (1,4)-(1,8) is " two".
            // DeleteKey with no selection removes the character after the caret ('o'); with a
            // selection, it removes the selection ("ne").
            edit.Select(1, 1, 1, 4, false);
            edit.Copy();
            Assert.True(edit.CanPaste);
            Key(edit, Keys.End);
            edit.Paste();
            Assert.Equal("one twoone", edit.DocumentText);
            edit.Select(1, 4, 1, 8, false);
            edit.Cut();
            Assert.Equal("oneone", edit.DocumentText);
            Key(edit, Keys.Home);
            edit.DeleteKey();
            Assert.Equal("neone", edit.DocumentText);
            edit.Select(1, 1, 1, 3, false);
            edit.DeleteKey();
            Assert.Equal("one", edit.DocumentText);
        }
    }

    [Fact]
    public void UndoAndRedoGoStepByStep()
    {
        using (Form1 form = new Form1())
        {
            ProgramEdit edit = (ProgramEdit)Demo.Call(form, "get_MyEdit");
            Type(edit, "ab\nc");
            // Undo goes back through Backspace, the typed 'c' and then the Enter, so the third
            // Undo leaves "ab". Redo replays them in the same order: after two Redos the caret is
            // at (2,2), and the third Redo reapplies Backspace and uses up the redo list.
            Key(edit, Keys.Back);
            Assert.Equal("ab\n", edit.DocumentText);
            edit.Undo();
            Assert.Equal("ab\nc", edit.DocumentText);
            edit.Undo();
            Assert.Equal("ab\n", edit.DocumentText);
            edit.Undo();
            Assert.Equal("ab", edit.DocumentText);
            edit.Redo();
            edit.Redo();
            Assert.Equal("ab\nc", edit.DocumentText);
            Assert.Equal(new TextLocation(2, 2), edit.Caret);
            edit.Redo();
            Assert.Equal("ab\n", edit.DocumentText);
            Assert.False(edit.CanRedo);
        }
    }

    [Fact]
    public void TheContextMenuEditsAsTheCommandsDo()
    {
        using (Form1 form = new Form1())
        {
            ProgramEdit edit = (ProgramEdit)Demo.Call(form, "get_MyEdit");
            edit.Insert("word");
            Menu.MenuItemCollection items = edit.ContextMenu.MenuItems;
            // Finds a context menu entry by its visible Text and returns null if none matches.
            Func<string, MenuItem> item = name => { foreach (MenuItem m in items) if (m.Text == name) return m; return null; };
            item("Select All").PerformClick();
            item("Cut").PerformClick();
            Assert.Equal("", edit.DocumentText);
            item("Paste").PerformClick();
            item("Paste").PerformClick();
            Assert.Equal("wordword", edit.DocumentText);
            item("Undo").PerformClick();
            Assert.Equal("word", edit.DocumentText);
            item("Redo").PerformClick();
            Assert.Equal("wordword", edit.DocumentText);
            // Columns 1 to 5 of "wordword" cover the first "word", and Delete removes just that.
            edit.Select(1, 1, 1, 5, false);
            item("Delete").PerformClick();
            Assert.Equal("word", edit.DocumentText);
        }
    }

    [Fact]
    public void ALongTextScrollsWithTheCaretAndTheWheel()
    {
        using (Form1 form = new Form1())
        {
            ProgramEdit edit = (ProgramEdit)Demo.Call(form, "get_MyEdit");
            edit.Insert(string.Join("\n", new string[200]).Replace("\n", "line\n"));
            Assert.Equal(200, edit.LineCount);
            Assert.True(edit.PointAt(edit.Caret).Y < edit.TextRectangle.Bottom);
            Key(edit, Keys.Control | Keys.Home);
            Assert.Equal(edit.TextRectangle.Y, edit.PointAt(new TextLocation(1, 1)).Y);
            Demo.Call(edit, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
            Assert.Equal(edit.TextRectangle.Y, edit.PointAt(new TextLocation(4, 1)).Y);
            Key(edit, Keys.PageDown);
            Assert.True(edit.CaretLine > 10);
        }
    }

    [Fact]
    public void EachKindOfEditIsUndoneAndRedone()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.Insert("abc\ndef");
        // The range (1,2)-(2,3) spans "bc\nde". Typing X replaces it, giving "aXf". Tab, Enter and
        // Delete (which removes 'f') then give "aX\t\n". Each Undo in the list reverses one of
        // these four edits, newest first, and a single Redo reapplies the replacement.
        edit.Select(1, 2, 2, 3, false);
        Type(edit, "X");
        Assert.Equal("aXf", edit.DocumentText);
        Key(edit, Keys.Tab);
        Key(edit, Keys.Enter);
        Key(edit, Keys.Delete);
        Assert.Equal("aX\t\n", edit.DocumentText);
        string[] before = { "aX\t\nf", "aX\tf", "aXf", "abc\ndef" };
        foreach (string text in before)
        {
            edit.Undo();
            Assert.Equal(text, edit.DocumentText);
        }
        edit.Redo();
        Assert.Equal("aXf", edit.DocumentText);
    }

    [Fact]
    public void InsertBreaksLinesAndSelectionsSpanLines()
    {
        ProgramEdit edit = new ProgramEdit();
        // "\r\n" counts as one line break, so there are three lines and the caret ends after
        // "third" at (3,6). GetString returns the break as "\n", and inserting "-" over the
        // selection joins everything into one line.
        edit.Insert("first\nsecond\r\nthird");
        Assert.Equal(new TextLocation(3, 6), edit.Caret);
        edit.Select(1, 3, 3, 2, false);
        Assert.Equal("rst\nsecond\nt", edit.GetString(edit.SelectionRange.Start, edit.SelectionRange.End));
        edit.Insert("-");
        Assert.Equal("fi-hird", edit.DocumentText);
        Assert.Equal(1, edit.LineCount);
    }

    [Fact]
    public void AReadOnlyEditorRefusesEdits()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.Insert("keep");
        edit.ReadOnly = true;
        Type(edit, "x\n");
        edit.Insert("y");
        edit.SelectAll();
        edit.Cut();
        edit.DeleteKey();
        edit.Undo();
        Assert.Equal("keep", edit.DocumentText);
        // CanPaste is also false while read-only, even after an earlier Copy could have filled the
        // clipboard.
        Assert.False(edit.Updateable || edit.CanUndo || edit.CanPaste);
    }

    [Fact]
    public void TheChangedEventsFireWhenTheirValueFlips()
    {
        ProgramEdit edit = new ProgramEdit();
        string log = "";
        // Log letters: U with T or F for CanUndo, then R for CanRedo, H for HasContent, P for
        // Updateable and O for ReadOnly. Trace: Insert a gives UT; Undo gives R; Undo gives UF;
        // Redo gives UT; ReadOnly on gives O UF R P; ReadOnly off gives O UT R P; Close, with
        // AskSave answering No, gives UF R H P.
        edit.CanUndoChanged += (s, e) => log += "U" + (edit.CanUndo ? "T" : "F");
        edit.CanRedoChanged += (s, e) => log += "R";
        edit.HasContentChanged += (s, e) => log += "H";
        edit.UpdateableChanged += (s, e) => log += "P";
        edit.ReadOnlyChanged += (s, e) => log += "O";
        edit.Insert("a");
        edit.Insert("b");
        edit.Undo();
        edit.Undo();
        edit.Redo();
        edit.ReadOnly = true;
        edit.ReadOnly = false;
        edit.AskSave = t => DialogResult.No;
        edit.Close();
        Assert.Equal("UTRUFUTOUFRPOUTRPUFRHP", log.Replace("True", "T").Replace("False", "F"));
    }
}
