/*
 * Tests ProgramEdit's file, find, replace, indent, comment, print, bookmark and status features,
 * on bare editors and through the ProgramEditPad and ProgramEditExpress demo forms. Menu clicks a
 * menu item field, and Button raises the form's ToolBar_Clicked handler with a toolbar button
 * field. Prompts and file dialogs are answered by assigning the editor's AskSave and
 * ShowFileDialog delegates, so no window waits for a user. Form tests run in the demo's output
 * folder through ColouringTests.InFolderOf.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class EditorDemoTests
{
    /// <summary>
    /// The temporary file is left on disk, and callers delete it themselves.
    /// </summary>
    static string TempFile(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    static void Menu(Form form, string item)
    {
        ((MenuItem)Demo.Field<MenuItem>(form, item)).PerformClick();
    }

    static void Button(Form form, string button)
    {
        // The form is the sender and the named button is in the event args, as on a real toolbar
        // click.
        Demo.Call(form, "ToolBar_Clicked", form, new ToolBarButtonClickEventArgs(Demo.Field<ToolBarButton>(form, button)));
    }

    [Fact]
    public void FilesAreOpenedSavedAndClosedWithTheirPrompts()
    {
        ColouringTests.InFolderOf("015_ProgramEditPad", () =>
        {
            using (var form = new ProgramEditPad.Form1())
            {
                ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
                string path = TempFile("first\nsecond");
                string asked = null;
                // Cancel keeps the document as it is, and the prompt's text is kept so the test
                // can check it.
                edit.AskSave = text => { asked = text; return DialogResult.Cancel; };
                // The delegate writes the chosen path into the FileDialog it is handed and reports
                // OK.
                edit.ShowFileDialog = d => { ((FileDialog)d).FileName = path; return DialogResult.OK; };
                // Opening into an unmodified, empty editor must not ask to save.
                Menu(form, "menuItemOpen");
                Assert.Null(asked);
                Assert.Equal("first\nsecond", edit.DocumentText);
                // X is typed at the caret, which is at the start of the opened text, so the
                // document is modified.
                ProgramEditTests.Type(edit, "X");
                Menu(form, "menuItemNew");
                // The save prompt names the open file. Its Cancel answer stops New, so the text
                // stays.
                Assert.Contains(Path.GetFileName(path), asked);
                Assert.NotEqual("", edit.DocumentText);
                edit.AskSave = text => DialogResult.Yes;
                Menu(form, "menuItemClose");
                Assert.False(edit.HasContent);
                // A Yes answer on Close writes "Xfirst\nsecond" back to the opened path. Line ends
                // are normalised because the file may be saved with CRLF.
                Assert.Equal("Xfirst\nsecond", File.ReadAllText(path).Replace("\r\n", "\n"));
                Menu(form, "menuItemNew");
                ProgramEditTests.Type(edit, "new text");
                string other = Path.GetTempFileName();
                edit.ShowFileDialog = d => { ((FileDialog)d).FileName = other; return DialogResult.OK; };
                Button(form, "toolBarButtonSave");
                Assert.Equal("new text", File.ReadAllText(other));
                // Saving an untitled document asks for a path through ShowFileDialog and then
                // clears Modified.
                Assert.False(edit.Modified);
                File.Delete(path); File.Delete(other);
            }
        });
    }

    [Fact]
    public void SaveModifiedAnswersYesNoAndCancel()
    {
        ProgramEdit edit = new ProgramEdit();
        int asked = 0;
        // Trace: an unmodified editor returns true without asking. After an edit, No returns true,
        // Cancel returns false, and Yes with a cancelled file dialog returns false. A read-only
        // editor returns true without a prompt, so the count stays at 3.
        Assert.True(edit.SaveModified());
        edit.Insert("x");
        edit.AskSave = t => { asked++; return DialogResult.No; };
        Assert.True(edit.SaveModified());
        edit.AskSave = t => { asked++; return DialogResult.Cancel; };
        Assert.False(edit.SaveModified());
        edit.AskSave = t => { asked++; return DialogResult.Yes; };
        edit.ShowFileDialog = d => DialogResult.Cancel;
        Assert.False(edit.SaveModified());
        edit.ReadOnly = true;
        Assert.True(edit.SaveModified());
        Assert.Equal(3, asked);
    }

    [Fact]
    public void ALongPrintPutsEachLineOnOnePageAboveTheBottomMargin()
    {
        ProgramEdit edit = new ProgramEdit();
        // string.Join puts "\nline" between 130 null elements, which adds 129 more lines, so the
        // document holds 130 lines of "line".
        edit.Insert("line" + string.Join("\nline", new string[130]));
        var document = (System.Drawing.Printing.PrintDocument)Demo.Call(edit, "CreatePrintDocument");
        // Margins run from 100 to 750 across and 100 to 1000 down on an 850 by 1100 page.
        Rectangle margins = new Rectangle(100, 100, 650, 900);
        int pages = 0, first = 1;
        using (Bitmap page = new Bitmap(850, 1100))
        {
            // One pixel for each hundredth of an inch, the unit of the margins.
            page.SetResolution(100, 100);
            // OnBeginPrint starts the job and must come before the first page.
            Demo.Call(document, "OnBeginPrint", new System.Drawing.Printing.PrintEventArgs());
            System.Drawing.Printing.PrintPageEventArgs e;
            do
            {
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    e = new System.Drawing.Printing.PrintPageEventArgs(g, margins, new Rectangle(0, 0, 850, 1100), null);
                    Demo.Call(document, "OnPrintPage", e);
                }
                // printLine is the next line to print, and it must grow on every page.
                int next = Demo.Field<int>(edit, "printLine");
                Assert.True(next > first);
                first = next;
                pages++;
                for (int x = 0; x < 850; x++)
                    Assert.Equal(Color.White.ToArgb(), page.GetPixel(x, margins.Bottom + 2).ToArgb());
            } while (e.HasMorePages);
        }
        // After the last page, printLine is 131, one past the 130th line, and more than one page
        // was needed.
        Assert.Equal(131, first);
        Assert.True(pages > 1);
    }

    [Fact]
    public void FindGoesUpAndDownWithCaseAndWholeWord()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.Insert("cat Cat\ncatalog cat");
        edit.SetCaretLineChar(new TextLocation(1, 1));
        Assert.True(edit.Find("cat", false, false, false));
        Assert.Equal(new TextLocationRange(1, 1, 1, 4), edit.SelectionRange);
        Assert.True(edit.Find("cat", true, false, false));
        Assert.Equal(new TextLocationRange(2, 1, 2, 4), edit.SelectionRange);
        Assert.True(edit.Find("cat", true, true, false));
        Assert.Equal(new TextLocationRange(2, 9, 2, 12), edit.SelectionRange);
        Assert.False(edit.Find("cat", true, true, false));
        Assert.True(edit.Find("Cat", true, true, true));
        Assert.Equal(new TextLocationRange(1, 5, 1, 8), edit.SelectionRange);
        Assert.True(edit.Find("CAT", false, true, true));
        Assert.Equal(new TextLocationRange(1, 1, 1, 4), edit.SelectionRange);
    }

    [Fact]
    public void ReplaceAndReplaceAllAreOneUndoStepEach()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.Insert("a cat, a cat\ncat");
        edit.SetCaretLineChar(new TextLocation(1, 1));
        // The find selects the "cat" at column 3. Replace swaps that selection alone, and
        // ReplaceAll then counts the two matches left.
        edit.Find("cat", true, true, false);
        Assert.True(edit.Replace("cat", "dog", true, true, false));
        Assert.Equal("a dog, a cat\ncat", edit.DocumentText);
        Assert.Equal(2, edit.ReplaceAll("cat", "bird", true, true));
        Assert.Equal("a dog, a bird\nbird", edit.DocumentText);
        // A single Undo reverts the whole ReplaceAll but not the earlier Replace.
        edit.Undo();
        Assert.Equal("a dog, a cat\ncat", edit.DocumentText);
    }

    [Fact]
    public void IndentCommentAndTheirUndoFromThePadsToolbar()
    {
        ColouringTests.InFolderOf("015_ProgramEditPad", () =>
        {
            using (var form = new ProgramEditPad.Form1())
            {
                ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
                edit.Insert("one\n  two\nthree");
                edit.Select(1, 2, 2, 3, false);
                Button(form, "toolBarButtonIncreaseIndent");
                Assert.Equal("\tone\n\t  two\nthree", edit.DocumentText);
                Button(form, "toolBarButtonDecreaseIndent");
                // The first decrease removes the tab. The second removes both leading spaces of "
                // two".
                Button(form, "toolBarButtonDecreaseIndent");
                Assert.Equal("one\ntwo\nthree", edit.DocumentText);
                Button(form, "toolBarButtonComment");
                Assert.Equal("//one\n//two\nthree", edit.DocumentText);
                // Commenting is one undo step. After Redo, uncommenting the whole text restores
                // it.
                edit.Undo();
                Assert.Equal("one\ntwo\nthree", edit.DocumentText);
                edit.Redo();
                edit.SelectAll();
                Button(form, "toolBarButtonUnComment");
                Assert.Equal("one\ntwo\nthree", edit.DocumentText);
            }
        });
    }

    [Fact]
    public void WithNoSelectionIndentAndCommentKeepTheCaretOnItsText()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.ConfigFile = "*CSHARP.INI";
        edit.Insert("string s;");
        edit.SetCaretLineChar(new TextLocation(1, 5));
        // Trace: with the caret after "stri", the tab goes to the line start and the caret moves
        // with the text, so "|" lands after "stri". "//" then goes before the tab, and the second
        // "|" follows the first.
        edit.IncreaseLineIndent();
        ProgramEditTests.Type(edit, "|");
        edit.CommentSelection();
        ProgramEditTests.Type(edit, "|");
        Assert.Equal("//\tstri||ng s;", edit.DocumentText);
    }

    [Fact]
    public void UncommentLeavesUncommentedLinesAndIndentsAlone()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.ConfigFile = "*CSHARP.INI";
        edit.Insert("  // a\nb\n\t//c\n");
        edit.SelectAll();
        edit.UncommentSelection();
        Assert.Equal("   a\nb\n\tc\n", edit.DocumentText);
        edit.ConfigFile = null;
        // With no config there is no line comment text, and commenting changes nothing.
        edit.CommentSelection();
        Assert.Equal("   a\nb\n\tc\n", edit.DocumentText);
    }

    [Fact]
    public void GoToWhiteSpaceStatusKeyboardAndBookmarksFromThePad()
    {
        ColouringTests.InFolderOf("015_ProgramEditPad", () =>
        {
            using (var form = new ProgramEditPad.Form1())
            {
                ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
                edit.Insert("a\nb\nc");
                edit.GoToLine(2);
                Button(form, "toolBarButtonBookmark");
                edit.GoToLine(1);
                Button(form, "toolBarButtonNextBookmark");
                Assert.Equal(2, edit.CaretLine);
                Button(form, "toolBarButtonClearBookmark");
                Assert.False(edit.HasIndicator(2, "Bookmark"));
                Button(form, "toolBarButtonViewWhiteSpace");
                Assert.True(edit.WhiteSpaceVisible);
                Menu(form, "menuItemStatusBar");
                Assert.True(edit.StatusAreaVisible);
                // The status area shows the caret position, the insert mode and the modified
                // state.
                Assert.Equal(new[] { "Ln 2, Col 1", "INS", "Modified" }, edit.StatusTexts);
                ProgramEditTests.Key(edit, Keys.Insert);
                Assert.Equal("OVR", edit.StatusTexts[1]);
                // In overwrite mode the typed X replaces b instead of pushing it right.
                ProgramEditTests.Type(edit, "X");
                Assert.Equal("a\nX\nc", edit.DocumentText);
                Menu(form, "menuItemKeyboard");
                Assert.True(edit.KeyboardVisible);
                Keyboard keyboard = null;
                foreach (Control c in edit.Controls) if (c is Keyboard) keyboard = (Keyboard)c;
                Rectangle key = (Rectangle)Demo.Call(keyboard, "GetButtonRectangle", 13);
                Demo.Call(keyboard, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, key.X + 2, key.Y + 2, 0));
                Demo.Call(keyboard, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, key.X + 2, key.Y + 2, 0));
                Assert.Equal("a\n\nc", edit.DocumentText);
                Menu(form, "menuItemToolbar");
                Assert.False(Demo.Field<ToolBar>(form, "toolBar1").Visible);
            }
        });
    }

    [Fact]
    public void ButtonsFollowTheEditorsState()
    {
        ColouringTests.InFolderOf("015_ProgramEditPad", () =>
        {
            using (var form = new ProgramEditPad.Form1())
            {
                ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
                ToolBarButton undo = Demo.Field<ToolBarButton>(form, "toolBarButtonUndo");
                ToolBarButton cut = Demo.Field<ToolBarButton>(form, "toolBarButtonCut");
                // Undo starts disabled, and one edit enables it.
                Assert.False(undo.Enabled);
                edit.Insert("x");
                Assert.True(undo.Enabled);
                edit.ReadOnly = true;
                // Read-only turns off cut and undo.
                Assert.False(cut.Enabled || undo.Enabled);
                edit.ReadOnly = false;
                edit.AskSave = t => DialogResult.No;
                Menu(form, "menuItemClose");
                // After Close empties the document, printing is turned off.
                Assert.False(Demo.Field<ToolBarButton>(form, "toolBarButtonPrint").Enabled);
            }
        });
    }

    [Fact]
    public void ChoosingALanguageColoursTheTextAndUnchecksEveryOther()
    {
        ColouringTests.InFolderOf("015_ProgramEditPad", () =>
        {
            using (var form = new ProgramEditPad.Form1())
            {
                ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
                MenuItem view = Demo.Field<MenuItem>(form, "menuItemView");
                // The pad starts on the C# config. Each language item checks itself and unchecks
                // the others.
                Assert.Equal("*CSHARP.INI", edit.ConfigFile);
                MenuItem java = null;
                foreach (MenuItem item in view.MenuItems) if (item.Text == "Java") java = item;
                java.PerformClick();
                Assert.EndsWith("Java.ini", edit.ConfigFile);
                Assert.False(Demo.Field<MenuItem>(form, "menuItemCSharp").Checked);
                Menu(form, "menuItemVBNET");
                Assert.Equal("*VB.INI", edit.ConfigFile);
                Assert.False(java.Checked);
                Menu(form, "menuItemVBNET");
                // Clicking the checked VB.NET item again clears the config to null.
                Assert.Null(edit.ConfigFile);
            }
        });
    }

    [Fact]
    public void ExpressRemembersItsLanguageAndHidesToTheTray()
    {
        ColouringTests.InFolderOf("001_ProgramEditExpress", () =>
        {
            using (var form = new ProgramEditExpress.Form1())
            {
                ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
                MenuItem view = Demo.Field<MenuItem>(form, "menuItemView");
                // The view menu has a separator at index 5.
                Assert.Equal("-", view.MenuItems[5].Text);
                MenuItem xml = null;
                foreach (MenuItem item in view.MenuItems) if (item.Text == "XML") xml = item;
                xml.PerformClick();
                Demo.Call(form, "SaveDefaultConfig");
                // SaveDefaultConfig writes the chosen language's name to default.txt in the
                // working directory, the demo's folder.
                Assert.Equal("XML", File.ReadAllText(".\\default.txt"));
                // Hiding the window shows the tray icon, and showing the window hides it.
                Menu(form, "menuItemViewHide");
                Assert.True(Demo.Field<NotifyIcon>(form, "notifyIcon1").Visible);
                Menu(form, "menuItemTrayIconShow");
                Assert.False(Demo.Field<NotifyIcon>(form, "notifyIcon1").Visible);
            }
            using (var again = new ProgramEditExpress.Form1())
                Assert.EndsWith("XML.ini", Demo.Field<ProgramEdit>(again, "programEdit1").ConfigFile);
            File.Delete(".\\default.txt");
        });
    }

    [Fact]
    public void HelpAboutOpensTheAboutBoxAndItsOkButtonClosesIt()
    {
        AboutOpensAndCloses("001_ProgramEditExpress", () => new ProgramEditExpress.Form1());
        AboutOpensAndCloses("015_ProgramEditPad", () => new ProgramEditPad.Form1());
    }

    static void AboutOpensAndCloses(string project, Func<Form> create)
    {
        ColouringTests.InFolderOf(project, () =>
        {
            using (Form form = create())
            {
                Form about = null;
                // The menu click blocks in the modal About dialog, so this Idle handler does the
                // work inside that dialog's message loop. On the first idle it records the open
                // form and clicks its buttons. If the form is still open on a later idle, Close
                // ends the loop.
                EventHandler idle = (s, e) =>
                {
                    Form open = null;
                    foreach (Form f in Application.OpenForms) if (f != form && f.Visible) open = f;
                    if (open != null && about != null)
                        open.Close(); // its OK did not close it: end the modal loop
                    else if (open != null)
                        foreach (Control c in (about = open).Controls) if (c is Button) ((Button)c).PerformClick();
                };
                Application.Idle += idle;
                try { Menu(form, "menuItemAbout"); }
                finally { Application.Idle -= idle; }
                // The null-conditional call turns a dialog that never opened into a failed
                // assertion instead of a NullReferenceException.
                Assert.Equal("AboutDialog", about?.GetType().Name);
                Assert.Equal(DialogResult.OK, about.DialogResult);
                Assert.Contains(about.Controls.OfType<PictureBox>(), box => box.Image != null);
            }
        });
    }
}
