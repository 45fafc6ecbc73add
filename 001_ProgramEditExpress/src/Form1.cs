/*
 * Main window of an editor sample that hosts a ProgramEdit control and forwards menu, toolbar and
 * tray-icon commands to it. Handlers pick the action by comparing the sender with stored item
 * fields. Enablement is recomputed when a menu pops up and on the control's state-change events.
 * At startup each .ini file in the working directory becomes a checkable language entry on the
 * View menu, paired in configFileList with its full path, and the entry named in default.txt is
 * applied. That choice is written back on exit, form close and tray exit, and each of these asks
 * the control to save modified content first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ObdaTra;
using System.IO;

namespace ProgramEditExpress  
{
	/// <summary>
	/// Form1 - Programedit Sample Application
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form 
	{
		/// <summary>
		/// First index in the View submenu that the language loops inspect. Entries appended by
		/// LoadExtraConfigFiles sit at or after it, and items before it are never checked,
		/// unchecked or saved by those loops.
		/// </summary>
		private const int languageStartIndex = 6;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem23;

		#region " Programedit event handlers "

		/// <summary>
		/// User clicks menu item
		/// </summary>
		private void MenuItem_Click(object sender, System.EventArgs e) 
		{
			// One handler serves many menu items. The branch is chosen by reference equality with
			// the item fields, so a sender matching none of them does nothing.
			MenuItem menuItem = (MenuItem)sender;
			if (menuItem == this.menuItemCut)
			{
				programEdit1.Cut();
			}
			else if (menuItem == this.menuItemCopy)
			{
				programEdit1.Copy();
			}
			else if (menuItem == this.menuItemPaste)
			{
				programEdit1.Paste();
			}
			else if (menuItem == this.menuItemDelete)
			{
				programEdit1.DeleteKey();
			}
			else if (menuItem == this.menuItemUndo)
			{
				programEdit1.Undo();
			}
			else if (menuItem == this.menuItemRedo)
			{
				programEdit1.Redo();
			}
			else if (menuItem == this.menuItemFind)
			{
				programEdit1.FindAndReplace(false);
			}
			else if (menuItem == this.menuItemGoTo)
			{
				programEdit1.GoTo();
			}
			else if (menuItem == this.menuItemSelectAll)
			{
				programEdit1.SelectAll();
			}
			else if (menuItem == this.menuItemNew)
			{
				programEdit1.NewFile();
			}
			else if (menuItem == this.menuItemOpen)
			{
				programEdit1.Open();
			}
			else if (menuItem == this.menuItemClose)
			{
				programEdit1.Close();
			}
			else if (menuItem == this.menuItemSave)
			{
				programEdit1.Save();
			}
			else if (menuItem == this.menuItemSaveAs)
			{
				programEdit1.SaveAs();
			}
			else if (menuItem == this.menuItemPrintPreview)
			{
				programEdit1.PrintPreview();
			}
			else if (menuItem == this.menuItemPrint)
			{
				programEdit1.Print();
			}
		}

		/// <summary>
		/// This item is called when user click "Exit" menu item
		/// </summary>
		private void Exit_Click(object sender, System.EventArgs e) 
		{
			// The language choice is saved before the save prompt, so it is persisted even if the
			// user then cancels and the application keeps running.
			SaveDefaultConfig();

			// SaveModified acts as the go-ahead: when it returns false the form stays open and
			// nothing further happens.
			if (programEdit1.SaveModified()) 
			{
				this.Dispose();
				System.Windows.Forms.Application.Exit();
			}
		}

		/// <summary>
		/// Hide or show the toolbar
		/// </summary>
		private void ViewToolbar_Click(object sender, System.EventArgs e) 
		{
			MenuItem menuItem = (MenuItem)sender;
			// Toggle first, then copy the resulting visibility into the check mark, so the menu
			// shows the new state rather than the old one.
			toolBar1.Visible = !toolBar1.Visible;
			menuItem.Checked = toolBar1.Visible;
		}

		/// <summary>
		/// Hide or show the status bar
		/// </summary>
		private void ViewStatusBar_Click(object sender, System.EventArgs e) 
		{
			MenuItem menuItem = (MenuItem)sender;

			// Same toggle-then-sync pattern as the toolbar, applied to the control's own status
			// area.
			programEdit1.StatusAreaVisible = !programEdit1.StatusAreaVisible;
			menuItem.Checked = programEdit1.StatusAreaVisible;
		}

		/// <summary>
		/// This item is called when user click "Keyboard Area" menu item
		/// </summary>
		private void ViewKeyboard_Click(object sender, System.EventArgs e) 
		{
			MenuItem menuItem = (MenuItem)sender;
			programEdit1.KeyboardVisible = !programEdit1.KeyboardVisible;
			menuItem.Checked = programEdit1.KeyboardVisible;
		}

		/// <summary>
		/// This item is called when user click "Hide" menu item
		/// </summary>
		private void ViewHide_Click(object sender, System.EventArgs e) 
		{
			// The window is only hidden, not closed. It comes back through the tray icon's Show
			// item or a double-click on the icon, and both of these hide the icon again.
			this.Hide();
			notifyIcon1.Visible = true;
		}

		/// <summary>
		/// Display about dialog
		/// </summary>
		private void HelpAbout_Click(object sender, System.EventArgs e) 
		{
			// Shown modally with no owner argument; the returned DialogResult is ignored.
			AboutDialog aboutDialog = new AboutDialog();
			aboutDialog.ShowDialog();
		}

		/// <summary>
		/// On "HasContentChanged" event
		/// </summary>
		private void programEdit1_HasContentChanged(object sender, System.EventArgs e) 
		{
			// Content, read-only and updateable changes each affect several buttons at once, so
			// these three events recompute the whole toolbar through EnableToolbarButtons.
			EnableToolbarButtons();
		}

		/// <summary>
		/// On "ReadOnlyChanged" event
		/// </summary>
		private void programEdit1_ReadOnlyChanged(object sender, System.EventArgs e) 
		{
			EnableToolbarButtons();
		}

		/// <summary>
		/// On "UpdateableChanged" event
		/// </summary>
		private void programEdit1_UpdateableChanged(object sender, System.EventArgs e) 
		{
			EnableToolbarButtons();
		}

		/// <summary>
		/// On undo change
		/// </summary>
		private void programEdit1_CanUndoChanged(object sender, System.EventArgs e) 
		{
			// Undo, redo and paste each have a dedicated event, so only the single matching button
			// is refreshed.
			this.toolBarButtonUndo.Enabled = programEdit1.CanUndo;
		}

		/// <summary>
		/// On redo 
		/// </summary>
		private void programEdit1_CanRedoChanged(object sender, System.EventArgs e) 
		{
			this.toolBarButtonRedo.Enabled = programEdit1.CanRedo;
		}

		/// <summary>
		/// On change paste status
		/// </summary>
		private void programEdit1_CanPasteChanged(object sender, System.EventArgs e) 
		{
			this.toolBarButtonPaste.Enabled = programEdit1.CanPaste;
		}

		#endregion

		#region " Project creator's default code " 

		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButtonNew;
		private System.Windows.Forms.ToolBarButton toolBarButtonOpen;
		private System.Windows.Forms.ToolBarButton toolBarButtonSave;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButtonCut;
		private System.Windows.Forms.ToolBarButton toolBarButtonCopy;
		private System.Windows.Forms.ToolBarButton toolBarButtonPaste;
		private System.Windows.Forms.ToolBarButton toolBarButtonFind;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButtonUndo;
		private System.Windows.Forms.ToolBarButton toolBarButtonRedo;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButtonIncreaseIndent;
		private System.Windows.Forms.ToolBarButton toolBarButtonDecreaseIndent;
		private System.Windows.Forms.ToolBarButton toolBarButtonComment;
		private System.Windows.Forms.ToolBarButton toolBarButtonUnComment;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButtonBookmark;
		private System.Windows.Forms.ToolBarButton toolBarButtonNextBookmark;
		private System.Windows.Forms.ToolBarButton toolBarButtonPreviousBookmark;
		private System.Windows.Forms.ToolBarButton toolBarButtonClearBookmark;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButtonViewWhiteSpace;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrintPreview;
		private ProgramEdit programEdit1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItemOpen;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.MenuItem menuItemSave;
		private System.Windows.Forms.MenuItem menuItemSaveAs;
		private System.Windows.Forms.MenuItem menuItemPrint;
		private System.Windows.Forms.MenuItem menuItemPrintPreview;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemUndo;
		private System.Windows.Forms.MenuItem menuItemRedo;
		private System.Windows.Forms.MenuItem menuItemCut;
		private System.Windows.Forms.MenuItem menuItemCopy;
		private System.Windows.Forms.MenuItem menuItemPaste;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItemSelectAll;
		private System.Windows.Forms.MenuItem menuItemFind;
		private System.Windows.Forms.MenuItem menuItemView;
		private System.Windows.Forms.MenuItem menuItemToolbar;
		private System.Windows.Forms.MenuItem menuItemStatusBar;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemGoTo;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemKeyboard;
		private System.Windows.Forms.MenuItem menuItemBackgroundImage;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemTrayIconExit;
		private System.Windows.Forms.MenuItem menuItemTrayIconShow;
		private System.Windows.Forms.MenuItem menuItemViewHide;
		/// <summary>
		/// Designer container released in Dispose; it may be null, which Dispose checks before
		/// using it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Form1() 
		{
			InitializeComponent();
			// Sets the toolbar from the control's state right after construction, before any
			// state-change event has fired.
			EnableToolbarButtons();

			programEdit1.BraceMatchingEnabled = true;

			// Order matters: ReadDefaultConfig looks up the View menu entries and configFileList
			// pairs that LoadExtraConfigFiles creates. Reversing these calls would find no
			// language and would clear ConfigFile.
			LoadExtraConfigFiles();
			ReadDefaultConfig();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The tray icon is disposed explicitly in addition to the components container.
				notifyIcon1.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread on Main gives the UI thread the single-threaded apartment that Windows
			// Forms expects for dialogs and the clipboard.
			System.Windows.Forms.Application.Run(new Form1());
		}

		#endregion

		#region " Default config management "

		/// <summary>
		/// Flat list of pairs: an even index holds the language name (the file name minus ".ini")
		/// and the next odd index holds its full path. For example, "csharp.ini" adds "csharp" and
		/// then the absolute path.
		/// </summary>
		private ArrayList configFileList = new ArrayList();

		private void ReadDefaultConfig()
		{
			// Relative path, so default.txt is resolved against the current working directory, the
			// same directory that LoadExtraConfigFiles scans.
			string fileName = ".\\default.txt";
			string defaultLang = string.Empty;

			if (File.Exists(fileName)) 
			{
				StreamReader reader = new StreamReader(fileName);
				// The whole file is the language name, and Trim drops a trailing newline or
				// spaces. A missing file leaves the name empty.
				defaultLang = reader.ReadToEnd().Trim();
				reader.Close();
			}

			bool defaultLangSet = false;
			// Every language entry is visited so that each non-matching one is explicitly
			// unchecked, not just the match set.
			for (int count = languageStartIndex; count < menuItemView.MenuItems.Count; count ++)
			{
				// The match ignores case, so "CSharp" in the file checks an entry titled "csharp".
				if (menuItemView.MenuItems[count].Text.ToUpper().CompareTo(defaultLang.ToUpper()) == 0)
				{
					menuItemView.MenuItems[count].Checked = true;
					// Steps by two over name/path pairs, and a name match takes the path at i+1.
					// The loop does not break, so with duplicate names the last pair wins.
					for (int i = 0; i < configFileList.Count; i+=2)
					{
						if (string.Compare((string)(configFileList[i]), menuItemView.MenuItems[count].Text, true) == 0)
						{
							programEdit1.ConfigFile = (string)(configFileList[i+1]);
						}
					}

					defaultLangSet = true;					
				}
				else
				{
					menuItemView.MenuItems[count].Checked = false;
				}
			}

			// With no file, an empty file, or a name that matches no entry, the control is reset
			// to no configuration.
			if (!defaultLangSet)
			{
				programEdit1.ConfigFile = null;
			}
		}

		private void SaveDefaultConfig()
		{
			string fileName = ".\\default.txt";

			FileInfo fileInfo = new FileInfo(fileName);
			// A read-only default.txt is never overwritten, so the stored choice stays as it is. A
			// missing file is created below.
			if (fileInfo.Exists && ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
			{
				return;
			}

			string defaultLang = string.Empty;
			int i;
			// If several entries were checked, the last one in menu order is saved. If none is
			// checked, an empty string is written.
			for (i = languageStartIndex; i < menuItemView.MenuItems.Count; i++)
			{
				if (menuItemView.MenuItems[i].Checked == true)
				{
					defaultLang = menuItemView.MenuItems[i].Text;
				}
			}
			
			// append is false, so the file is replaced rather than extended.
			StreamWriter writer = new StreamWriter(fileName, false);
			writer.Write(defaultLang);
			writer.Close();
		}

		private void LoadExtraConfigFiles()
		{
			// Scans only the top level of the current working directory, not its subdirectories.
			DirectoryInfo directoryInfo = new DirectoryInfo(".");
			FileInfo[] aFileInfo = directoryInfo.GetFiles();
			for (int i=0; i<aFileInfo.Length; i++)
			{
				// The extension test ignores case, so "Basic.INI" also qualifies.
				if (aFileInfo[i].Name.ToLower().EndsWith(".ini"))
				{
					// Length-4 strips the four characters of ".ini". The name and full path are
					// added as a consecutive pair, and both lookups rely on that order.
					configFileList.Add(aFileInfo[i].Name.Substring(0, aFileInfo[i].Name.Length-4));
					configFileList.Add(aFileInfo[i].FullName);

					// Each entry is appended to the end of the View menu, after the fixed items
					// below languageStartIndex, and all entries share ExtraMenuItem_Click.
					MenuItem menuItem = new MenuItem(aFileInfo[i].Name.Substring(0, aFileInfo[i].Name.Length-4), new System.EventHandler(this.ExtraMenuItem_Click));
					menuItemView.MenuItems.Add(menuItem);
				}
			}
		}

		private void ExtraMenuItem_Click(object sender, System.EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;

			// Clicking the checked language turns it off and leaves the control with no
			// configuration.
			if (menuItem.Checked)
			{
				programEdit1.ConfigFile = null;
				menuItem.Checked = false;
				return;
			}

			// Clearing every check first keeps at most one language checked.
			UnCheckCurrentLanguage();
			// The pair lookup ignores case and stops at the first matching name.
			for (int i = 0; i < configFileList.Count; i+=2)
			{
				if (string.Compare((string)(configFileList[i]), menuItem.Text, true) == 0)
				{
					programEdit1.ConfigFile = (string)(configFileList[i+1]);
					menuItem.Checked = true;
					break;
				}
			}
		}

		/// <summary>
		/// Leaves ConfigFile unchanged; the caller sets it afterwards.
		/// </summary>
		private void UnCheckCurrentLanguage()
		{
			for (int count = languageStartIndex; count < menuItemView.MenuItems.Count; count ++)
			{
				menuItemView.MenuItems[count].Checked = false;
			}
		}

		#endregion

		#region " Main Menu"

		/// <summary>
		/// User opens a menu(popup) on the menu bar.
		/// </summary>
		private void Menu_Popup(object sender, System.EventArgs e) 
		{
			// Runs each time a wired menu opens and re-evaluates every item in that popup.
			MenuItem popup = (MenuItem)sender;
			for (int i = 0, n = popup.MenuItems.Count; i < n; i++) 
			{
				// Accelerator ampersands are removed before matching, so "&Save" compares as
				// "Save". The text must otherwise match a case exactly, and unmatched items keep
				// their current state.
				string name = popup.MenuItems[i].Text.Replace("&", string.Empty);
				switch(name) 
				{
					case "New":
						popup.MenuItems[i].Enabled = true;
						break;
					case "Open":
						popup.MenuItems[i].Enabled = true;
						break;
					case "Close":
						// Commands that act on existing text are enabled only while the control
						// has content.
						popup.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Save":
						// Save is gated on Modified, whereas Save As only needs content, so an
						// unchanged document can still be saved under a new name.
						popup.MenuItems[i].Enabled = programEdit1.Modified;
						break;
					case "Save As...":
						popup.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Print...":
					case "Print Preview...":
						popup.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Exit":
						popup.MenuItems[i].Enabled = true;
						break;
					case "Undo":
						popup.MenuItems[i].Enabled = programEdit1.CanUndo;
						break;
					case "Redo":
						popup.MenuItems[i].Enabled = programEdit1.CanRedo;
						break;
					case "Cut":
					case "Copy":
						popup.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Paste":
						popup.MenuItems[i].Enabled = programEdit1.CanPaste;
						break;
					case "Delete":
						popup.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Select All":
						popup.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Find and Replace...":
						popup.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Go To...":
						popup.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
				}
			}
		}

		#endregion

		#region " ToolBar "

		/// <summary>
		/// Method is called when any ToolBar button is clicked.
		/// </summary>
		private void ToolBar_Clicked(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) 
		{
			// Buttons are identified by reference. Buttons without a branch here, such as
			// toolBarButton1 through toolBarButton6, are ignored.
			if (e.Button == toolBarButtonNew) 
			{
				programEdit1.NewFile();
				return;
			}
			else if (e.Button == toolBarButtonOpen) 
			{
				programEdit1.Open();
				return;
			}
			else if (e.Button == toolBarButtonSave)
			{
				programEdit1.Save();
				return;
			}
			else if (e.Button == toolBarButtonCut) 
			{
				programEdit1.Cut();
				return;
			}
			else if (e.Button == toolBarButtonCopy) 
			{
				programEdit1.Copy();
				return;
			}
			else if (e.Button == toolBarButtonPaste) 
			{
				programEdit1.Paste();
				return;
			}
			else if (e.Button == toolBarButtonFind) 
			{
				programEdit1.FindAndReplace(false);
				return;
			}
			else if (e.Button == toolBarButtonUndo) 
			{
				programEdit1.Undo();
				return;
			}
			else if (e.Button == toolBarButtonRedo) 
			{
				programEdit1.Redo();
				return;
			}
			else if (e.Button == toolBarButtonIncreaseIndent) 
			{
				programEdit1.IncreaseLineIndent();
				return;
			}
			else if (e.Button == toolBarButtonDecreaseIndent) 
			{
				programEdit1.DecreaseLineIndent();
				return;
			}
			else if (e.Button == toolBarButtonComment) 
			{
				programEdit1.CommentSelection();
				return;
			}
			else if (e.Button == toolBarButtonUnComment) 
			{
				programEdit1.UncommentSelection();
				return;
			}
			else if (e.Button == toolBarButtonBookmark) 
			{
				programEdit1.ToggleBookmark();
				return;
			}
			else if (e.Button == toolBarButtonNextBookmark) 
			{
				programEdit1.NextBookmark();
				return;
			}
			else if (e.Button == toolBarButtonPreviousBookmark) 
			{
				programEdit1.PreviousBookmark();
				return;
			}
			else if (e.Button == toolBarButtonClearBookmark) 
			{
				programEdit1.ClearBookmarks();
				return;
			}
			else if (e.Button == toolBarButtonViewWhiteSpace) 
			{
				// Whitespace display is toggled on the control only; no button or menu check is
				// updated to show the state.
				programEdit1.WhiteSpaceVisible = !programEdit1.WhiteSpaceVisible;
				return;
			}
			else if (e.Button == toolBarButtonPrint) 
			{
				programEdit1.Print();
				return;
			}
			else if (e.Button == toolBarButtonPrintPreview) 
			{
				programEdit1.PrintPreview();
				return;
			}
		}

		#endregion

		#region " Private code "

		private void EnableToolbarButtons() 
		{
			// New and Open are always enabled. Editing commands (Save, Cut, indent, comment)
			// require Updateable, while non-editing actions such as Copy, Find, bookmarks and
			// printing only need content.
			this.toolBarButtonNew.Enabled = true;
			this.toolBarButtonOpen.Enabled = true;
			this.toolBarButtonSave.Enabled = programEdit1.Updateable;
			this.toolBarButtonCut.Enabled = programEdit1.Updateable;
			this.toolBarButtonCopy.Enabled = programEdit1.HasContent;
			this.toolBarButtonPaste.Enabled = programEdit1.CanPaste;
			this.toolBarButtonFind.Enabled = programEdit1.HasContent;
			this.toolBarButtonUndo.Enabled = programEdit1.CanUndo;
			this.toolBarButtonRedo.Enabled = programEdit1.CanRedo;
			this.toolBarButtonIncreaseIndent.Enabled = programEdit1.Updateable;
			this.toolBarButtonDecreaseIndent.Enabled = programEdit1.Updateable;
			this.toolBarButtonComment.Enabled = programEdit1.Updateable;
			this.toolBarButtonUnComment.Enabled = programEdit1.Updateable;
			this.toolBarButtonBookmark.Enabled = programEdit1.HasContent;
			this.toolBarButtonNextBookmark.Enabled = programEdit1.HasContent; 
			this.toolBarButtonPreviousBookmark.Enabled = programEdit1.HasContent;
			this.toolBarButtonClearBookmark.Enabled = programEdit1.HasContent;
			this.toolBarButtonViewWhiteSpace.Enabled = programEdit1.HasContent;
			this.toolBarButtonPrint.Enabled = programEdit1.HasContent;
			this.toolBarButtonPrintPreview.Enabled = programEdit1.HasContent;
		}

		#endregion

		#region" The rest of sample code "

		/// <summary>
		/// Form is closing
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			// Persists the language before asking to save, so it is stored even when the close is
			// cancelled.
			SaveDefaultConfig();

			// Cancel follows SaveModified: a false result keeps the form open.
			if (!programEdit1.SaveModified()) 
			{
				e.Cancel = true;
			}
			else 
			{
				e.Cancel = false;
			}
		}

		/// <summary>
		/// User selects the background image menu item
		/// </summary>
		private void menuItemBackgroundImage_Click(object sender, System.EventArgs e) 
		{
			System.Windows.Forms.OpenFileDialog dlg = new OpenFileDialog();

			dlg.Filter = "Bitmap Files (*.bmp)|*.bmp|GIF (*.GIF)|*.GIF|JPEG (*.JPG)|*.JPG|PNG (*.PNG)|*.PNG";
			// The dialog itself rejects file or path names that do not exist.
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			// FilterIndex is 1-based, so 1 selects the first filter, Bitmap Files.
			dlg.FilterIndex = 1;

			if (dlg.ShowDialog() == DialogResult.OK) 
			{
				// The Bitmap constructor decodes any of the filtered formats, and a file that
				// cannot be decoded throws here.
				programEdit1.BackgroundImage = new Bitmap(dlg.FileName);
			}
		}

		/// <summary>
		/// This occurs when user selects menuItemTrayIconExit item in contextMenu1
		/// </summary>
		private void menuItemTrayIconExit_Click(object sender, System.EventArgs e) 
		{
			SaveDefaultConfig();

			// When there is unsaved editable content, the hidden window is restored and the tray
			// icon removed first, so SaveModified runs with the form on screen.
			if ((!programEdit1.ReadOnly) && (programEdit1.Modified))
			{
				this.Show();
				this.notifyIcon1.Visible = false;
			}

			// Same exit path as Exit_Click: if SaveModified returns false, the application keeps
			// running.
			if (programEdit1.SaveModified()) 
			{
				this.Dispose();
				System.Windows.Forms.Application.Exit();
			}
		}

		/// <summary>
		/// This occurs when user selects menuItemTrayIconShow item in contextMenu1
		/// </summary>
		private void menuItemTrayIconShow_Click(object sender, System.EventArgs e) 
		{
			// Restores the window and removes the tray icon, reversing ViewHide_Click.
			this.Show();
			this.notifyIcon1.Visible = false;
		}

		/// <summary>
		/// This occurs when notifyIcon1 is double clicked
		/// </summary>
		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e) 
		{
			// A double-click does the same as the tray menu's Show item.
			this.Show();
			this.notifyIcon1.Visible = false;
		}

		#endregion
	}
}
