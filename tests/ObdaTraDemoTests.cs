/*
 * Runs the combined demo form from inside its own folder via ColouringTests.InFolderOf. It checks
 * that the File menu's first item is hidden on the Marquee tab but visible and enabled on the
 * EditPad tab, and that the editor is set up with the *CSHARP.INI config file.
 */
extern alias demo012;
using System;
using System.Windows.Forms;
using Xunit;

public class ObdaTraDemoTests
{
    [Fact]
    public void TheMenusShowOnlyOnTheEditPadTab()
    {
        ColouringTests.InFolderOf("012_ObdaTraDemo", () =>
        {
            using (var form = new demo012::ObdaTraDemo.Form1())
            {
                TabControl tabs = Demo.Field<TabControl>(form, "tabControl1");
                MenuItem file = Demo.Field<MenuItem>(form, "menuItemFile");
                tabs.SelectedTab = Demo.Field<TabPage>(form, "tabPageMarquee");
                // Visibility is read only after Menu_Popup has run with the File item as sender
                // for the currently selected tab.
                Demo.Call(form, "Menu_Popup", file, EventArgs.Empty);
                Assert.False(file.MenuItems[0].Visible);
                tabs.SelectedTab = Demo.Field<TabPage>(form, "tabPageEditPad");
                Demo.Call(form, "Menu_Popup", file, EventArgs.Empty);
                Assert.True(file.MenuItems[0].Visible && file.MenuItems[0].Enabled);
                Assert.Equal("*CSHARP.INI", Demo.Field<ObdaTra.ProgramEdit>(form, "programEdit1").ConfigFile);
            }
        });
    }
}
