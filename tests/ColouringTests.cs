/*
 * Checks ProgramEdit's syntax colouring on bare editors and through the demo forms, reaching their
 * private fields and handlers with Demo's reflection helpers. ColourAt reads one character's
 * colour, and a character counts as uncoloured when that colour equals the editor's ForeColor.
 * Tests that need a demo's data files switch the process-wide working directory with InFolderOf.
 * Because the tests run one at a time, that switch cannot disturb another test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ObdaTra;

public class ColouringTests
{
    static Color ColourAt(ProgramEdit edit, int line, int column)
    {
        return (Color)Demo.Call(edit, "CharColor", line, column - 1);
    }

    /// <summary>
    /// Runs in a demo's output folder, where its data files lie.
    /// </summary>
    internal static void InFolderOf(string project, System.Action action)
    {
        string before = Environment.CurrentDirectory;
        // The path climbs four folders from the test binaries to the folder of the demo projects,
        // then into the named project's Debug net48 output. It is built from the test's base
        // directory, not from the current directory.
        Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../" + project + "/bin/Debug/net48");
        // The finally block restores the directory even when the action throws, so a failing test
        // does not leave later tests in the wrong folder.
        try { action(); }
        finally { Environment.CurrentDirectory = before; }
    }

    [Fact]
    public void EachLanguageShowsItsIniAndItsColouredSampleAndSampleSettingsEmptiesBoth()
    {
        // Each language node under the root must fill the first editor with an ini text starting
        // with ';' and the second with a sample of more than three lines. At least one character
        // of that sample must differ from ForeColor.
        InFolderOf("002_LanguagesDemo", () =>
        {
            using (var form = new LanguagesDemo.Form1())
            {
                ProgramEdit ini = Demo.Field<ProgramEdit>(form, "programEdit1"), sample = Demo.Field<ProgramEdit>(form, "programEdit2");
                TreeNode root = Demo.Field<TreeView>(form, "treeView1").Nodes[0];
                foreach (TreeNode node in root.Nodes)
                {
                    // The handler is invoked directly with a built event, so the tree's own
                    // selection never changes.
                    Demo.Call(form, "treeView1_AfterSelect", form, new TreeViewEventArgs(node));
                    Assert.StartsWith(";", ini.DocumentText);
                    Assert.True(sample.LineCount > 3, node.Text);
                    bool coloured = false;
                    // Every character is scanned, and a single coloured one is enough to pass.
                    for (int l = 1; l <= sample.LineCount; l++)
                        for (int c = 1; c <= sample.GetLine(l).Length; c++)
                            coloured |= ColourAt(sample, l, c) != sample.ForeColor;
                    Assert.True(coloured, node.Text);
                }
                // Selecting the root, which names no language, must leave both editors empty.
                Demo.Call(form, "treeView1_AfterSelect", form, new TreeViewEventArgs(root));
                Assert.False(ini.HasContent || sample.HasContent);
                Assert.Equal("", sample.DocumentText);
            }
        });
    }

    [Fact]
    public void AKeywordAddedToAGroupTakesItsColoursUntilRemoved()
    {
        using (var form = new DynamicConfig.Form1())
        {
            ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
            edit.Insert("x widget y\nwidget");
            Demo.Field<TextBox>(form, "textBoxKeyword").Text = "widget";
            Demo.Call(form, "buttonAddKeyword_Click", form, EventArgs.Empty);
            // Colours are compared with ToArgb, because Color equality also compares whether a
            // colour is a named one, and Color.Blue is named.
            Assert.Equal(Color.Blue.ToArgb(), ColourAt(edit, 1, 3).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), ColourAt(edit, 2, 6).ToArgb());
            Assert.Equal(edit.ForeColor, ColourAt(edit, 1, 1));
            Demo.Call(form, "buttonRemoveKeyword_Click", form, EventArgs.Empty);
            Assert.Equal(edit.ForeColor, ColourAt(edit, 1, 3));
        }
    }

    [Fact]
    public void ATagAddedColoursItsSpansUntilRemoved()
    {
        using (var form = new DynamicConfig.Form1())
        {
            ProgramEdit edit = Demo.Field<ProgramEdit>(form, "programEdit1");
            edit.Insert("a [b ~] c] d [x\ne] f @ g");
            Demo.Field<TextBox>(form, "textBoxBeginTag").Text = "[";
            Demo.Field<TextBox>(form, "textBoxEndTag").Text = "]";
            Demo.Field<TextBox>(form, "textBoxEscapeChar").Text = "~";
            Demo.Call(form, "buttonAddTag_Click", form, EventArgs.Empty);
            Color comment = ColourAt(edit, 1, 3);
            Assert.Equal(Color.Green.ToArgb(), comment.ToArgb());
            // The ] at column 7 follows ~ and is escaped, so the span runs on to the ] at column
            // 10.
            Assert.Equal(comment, ColourAt(edit, 1, 10));     // the escaped ] does not end it
            Assert.Equal(edit.ForeColor, ColourAt(edit, 1, 12));
            Assert.Equal(comment, ColourAt(edit, 1, 15));
            Assert.Equal(edit.ForeColor, ColourAt(edit, 2, 1));
            Demo.Call(form, "buttonRemoveTag_Click", form, EventArgs.Empty);
            Assert.Equal(edit.ForeColor, ColourAt(edit, 1, 3));

            edit.AddTag("[", "]", "", true, "String");
            Assert.Equal(edit.ForeColor, ColourAt(edit, 1, 12));
            Assert.Equal(ColourAt(edit, 1, 3), ColourAt(edit, 1, 15));
            Assert.Equal(ColourAt(edit, 1, 3), ColourAt(edit, 2, 1));
            Assert.Equal(edit.ForeColor, ColourAt(edit, 2, 4));
            edit.AddTag("@", "", "", false, "Comment");
            Assert.Equal(comment, ColourAt(edit, 2, 8));
        }
    }

    [Fact]
    public void ConfigEditorLoadsEachBuiltInConfig()
    {
        using (ConfigEditorForm editor = new ConfigEditorForm())
        {
            // The cast reads Form.Text, the window title. editor.Text below is cleared before each
            // load, so each menu item must itself put text starting with ';' there.
            Assert.Equal("ConfigEditorForm", ((Form)editor).Text);
            foreach (MenuItem item in Demo.Field<ContextMenu>(editor, "cmLoadSample").MenuItems)
            {
                editor.Text = "";
                item.PerformClick();
                Assert.StartsWith(";", editor.Text);
            }
        }
    }

    /// <summary>
    /// Acts as the designer's editor service without showing anything. GetService returns this
    /// object for every type. ShowDialog clicks the dialog's CSHARP item and reports OK instead of
    /// running the form modally.
    /// </summary>
    class EditorService : System.Windows.Forms.Design.IWindowsFormsEditorService, IServiceProvider
    {
        public object GetService(Type type) { return this; }
        public DialogResult ShowDialog(Form form)
        {
            Demo.Field<MenuItem>(form, "CSHARP").PerformClick();
            return DialogResult.OK;
        }
        public void CloseDropDown() { }
        public void DropDownControl(Control control) { }
    }

    [Fact]
    public void TheTextConfigEditorHandsBackColoursTheEditor()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.Insert("class A");
        // The ConfigFile property's UITypeEditor is fetched through TypeDescriptor, as a property
        // grid would, and the value it returns is stored back into the property.
        var property = System.ComponentModel.TypeDescriptor.GetProperties(edit)["ConfigFile"];
        var editor = (System.Drawing.Design.UITypeEditor)property.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
        property.SetValue(edit, editor.EditValue(null, new EditorService(), null));
        // The chosen config brings a Keyword group, and "class" at column 1 is coloured.
        Assert.Contains("Keyword", edit.GetColorGroupNames().ToArray());
        Assert.NotEqual(edit.ForeColor, ColourAt(edit, 1, 1));
    }

    [Fact]
    public void KeywordsFollowTheConfigsCaseRule()
    {
        ProgramEdit edit = new ProgramEdit();
        // Under this config, capitalised "Class" stays in ForeColor and lowercase "class" at
        // column 7 is coloured. After the switch to the VB config, "Class" is coloured and the
        // line comment becomes an apostrophe.
        edit.ConfigFile = "*csharp.ini";
        edit.Insert("Class class");
        Assert.Equal(edit.ForeColor, ColourAt(edit, 1, 1));
        Assert.NotEqual(edit.ForeColor, ColourAt(edit, 1, 7));
        edit.ConfigFile = "*VB.INI";
        Assert.NotEqual(edit.ForeColor, ColourAt(edit, 1, 1));
        Assert.Equal("'", edit.LineCommentText);
    }

    [Fact]
    public void EditsRecolourTheLinesAMultiLineTagReaches()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.ConfigFile = "*CSHARP.INI";
        edit.Insert("int a;\nint b;\nint c;");
        Assert.Equal(Color.Blue.ToArgb(), ColourAt(edit, 3, 1).ToArgb());
        edit.SetCaretLineChar(new TextLocation(1, 1));
        edit.Insert("/*");
        Assert.Equal(Color.Green.ToArgb(), ColourAt(edit, 3, 1).ToArgb());
        edit.SetCaretLineChar(new TextLocation(2, 4));
        edit.Insert("*/");
        Assert.Equal(Color.Blue.ToArgb(), ColourAt(edit, 3, 1).ToArgb());
        edit.Undo();
        Assert.Equal(Color.Green.ToArgb(), ColourAt(edit, 3, 1).ToArgb());
    }

    [Fact]
    public void AMissingConfigFileLeavesTheTextUncoloured()
    {
        ProgramEdit edit = new ProgramEdit();
        edit.Insert("class");
        // A path with no file behind it must not throw. It leaves no colour groups and the text in
        // ForeColor.
        edit.ConfigFile = "no/such/file.ini";
        Assert.Equal(edit.ForeColor, ColourAt(edit, 1, 1));
        Assert.Empty(edit.GetColorGroupNames());
        // An unknown starred name, and then null, must also be accepted, and the text stays
        // uncoloured.
        edit.ConfigFile = "*NOSUCH.INI";
        edit.ConfigFile = null;
        Assert.Equal(edit.ForeColor, ColourAt(edit, 1, 1));
    }
}
