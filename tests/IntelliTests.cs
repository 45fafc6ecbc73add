/*
 * Tests the IntelliFunctions demo form's tooltips, member lists and parameter prompts, and when
 * ProgramEdit raises its popup events. Editor gives the form's editor a fixed size so points and
 * popups have room. Middle turns a line and column into a point 3 px inside that character cell.
 * Typing uses ProgramEditTests.Type, whose text counts as typed, while Insert does not.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class IntelliTests
{
    static ProgramEdit Editor(IntelliFunctions.Form1 form)
    {
        ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
        edit.Size = new Size(560, 380);
        return edit;
    }

    static Point Middle(ProgramEdit edit, int line, int column)
    {
        // PointAt gives the cell's top-left corner, and the offset lands inside the character.
        Point p = edit.PointAt(new TextLocation(line, column));
        return new Point(p.X + 3, p.Y + 3);
    }

    [Fact]
    public void RestingOnUsingSystemWindowsAndFormsShowsTheirTooltips()
    {
        using (var form = new IntelliFunctions.Form1())
        {
            ProgramEdit edit = Editor(form);
            // With two tabs first, "using" spans columns 3 to 7, "System" 9 to 14, the dot at 15,
            // "Windows" 16 to 22, and "Forms" 24 to 28. Each word's tooltip names the namespace up
            // to that word, and the dot at 15 gives none.
            Assert.Equal("\t\tusing System.Windows.Forms", edit.GetLine(5));
            Assert.Equal("using is a keyword of C#", edit.ShowTooltipAt(Middle(edit, 5, 4)));
            Assert.Equal("namespace System", edit.ShowTooltipAt(Middle(edit, 5, 12)));
            Assert.Equal("namespace System.Windows", edit.ShowTooltipAt(Middle(edit, 5, 16)));
            Assert.Equal("namespace System.Windows.Forms", edit.ShowTooltipAt(Middle(edit, 5, 25)));
            Assert.Null(edit.ShowTooltipAt(Middle(edit, 5, 15)));
        }
    }

    [Fact]
    public void TypingObjectOneOrTwoListsTheirItemsAndPickingInsertsOne()
    {
        using (var form = new IntelliFunctions.Form1())
        {
            ProgramEdit edit = Editor(form);
            ProgramEditTests.Type(edit, "object1.");
            IntelliListPopup list = edit.intelliList;
            // The object1 list has 20 items, 5 rows per page and a bold 12 pt font.
            Assert.Equal(20, list.List.Items.Count);
            Assert.Equal(5, list.RowsPerPage);
            Assert.True(list.List.Font.Bold);
            Assert.Equal(12f, list.List.Font.Size);
            // Picking index 2 inserts the third item after the dot and closes the list.
            list.List.SelectedIndex = 2;
            list.Pick();
            Assert.EndsWith("object1.object1_Method3", edit.GetLine(edit.CaretLine));
            Assert.Null(edit.intelliList);
            // On a new line, the object2 list uses 15 rows and an italic font.
            ProgramEditTests.Key(edit, Keys.Enter);
            ProgramEditTests.Type(edit, "object2.");
            Assert.Equal(15, edit.intelliList.RowsPerPage);
            Assert.True(edit.intelliList.List.Font.Italic);
            // A mouse press in the editor closes the open list.
            Demo.Call(edit, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 60, 5, 0));
            Assert.Null(edit.intelliList);
        }
    }

    [Fact]
    public void TypingFunctionOneShowsThreeOverloadsToStepThrough()
    {
        using (var form = new IntelliFunctions.Form1())
        {
            ProgramEdit edit = Editor(form);
            ProgramEditTests.Type(edit, "function1(");
            IntelliPromptPopup prompt = edit.intelliPrompt;
            Assert.Contains("function1 (int arg1, int arg2)\n arg1: integer argument 1.", prompt.Prompt);
            // Step moves through the three overloads with wrapping: three steps from 0 come back
            // to 0, and -1 from 0 goes to the last, shown as "(3 of 3)".
            prompt.Step(1);
            Assert.Contains("(float arg1", prompt.Prompt);
            prompt.Step(1);
            prompt.Step(1);
            Assert.Equal(0, prompt.Index);
            prompt.Step(-1);
            Assert.StartsWith("(3 of 3)", prompt.Prompt);
            Assert.Contains("(double arg1", prompt.Prompt);
        }
    }

    [Fact]
    public void OnlyTypingAfterAWordRaisesAndInsertByCodeRaisesNothing()
    {
        ProgramEdit edit = new ProgramEdit();
        // Both features are on, and both events add to one counter.
        edit.IntelliListEnabled = edit.IntelliPromptEnabled = true;
        int raised = 0;
        edit.IntelliListPopup += (s, e) => raised++;
        edit.IntelliPromptPopup += (s, e) => raised++;
        // Insert is code, not typing, so it raises nothing; in " .(" the dot and paren follow a
        // space, not a word, so still nothing.
        edit.Insert("a.b(");
        ProgramEditTests.Type(edit, " .(");
        Assert.Equal(0, raised);
        // The list opens after x and the prompt after y, giving 2.
        ProgramEditTests.Type(edit, "x.y(");
        Assert.Equal(2, raised);
        // With the list disabled, "z." raises no event.
        edit.IntelliListEnabled = false;
        ProgramEditTests.Type(edit, "z.");
        Assert.Equal(2, raised);
    }
}
