/*
 * Hosts a ProgramEdit control in the main window and routes menu, toolbar and window-closing
 * actions to it. Menu and toolbar clicks are dispatched by comparing the sender with the designer
 * fields, and each branch calls one ProgramEdit member. Enabled states come from the control's
 * HasContent, Updateable, Modified, CanUndo, CanRedo and CanPaste properties. Menus are refreshed
 * when they pop up, and toolbar buttons are refreshed when the control raises its change events.
 * Colouring is chosen by setting ConfigFile to a fixed name for the three built-in languages or to
 * a path from configFileList for .ini files found at startup, and unchecking the current choice
 * sets ConfigFile to null.
 */
namespace ProgramEditPad
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ObdaTra;
	using System.IO;

	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem23;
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
		/// <summary>
		/// The editor control that every handler in this class reads state from or sends commands
		/// to.
		/// </summary>
		private ObdaTra.ProgramEdit programEdit1;
		private System.Windows.Forms.MenuItem menuItemFile;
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
		private System.Windows.Forms.MenuItem menuItemVCPlusPlus;
		private System.Windows.Forms.MenuItem menuItemVBNET;
		private System.Windows.Forms.MenuItem menuItemCSharp;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemKeyboard;
		private System.Windows.Forms.MenuItem menuItemBackgroundImage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// A flat list of pairs filled by LoadExtraConfigFiles. Each even index holds a menu name,
		/// which is the file name minus its last four characters, and the next odd index holds that
		/// file's full path. For "Pascal.ini" the pair is "Pascal" followed by its full path, and
		/// ExtraMenuItem_Click walks the list in steps of two.
		/// </summary>
		private System.Collections.ArrayList configFileList = new ArrayList();
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// C# starts as the checked language, and the toolbar is brought in line with the
			// control's initial state before any change event has fired.
			menuItemCSharp.Checked = true;
			EnableToolbarButtons();

			programEdit1.BraceMatchingEnabled = true;

			// This runs after InitializeComponent, so the View menu already exists when the .ini
			// entries are appended to it.
			LoadExtraConfigFiles();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the main form closes; Windows Forms needs the STAThread
			// attribute for common dialogs and the clipboard.
			Application.Run(new Form1());
		}

		private void LoadExtraConfigFiles()
		{
			// The relative path "." resolves against the current working directory, which need not
			// be the executable's folder, so the entries offered depend on where the program was
			// started from.
			DirectoryInfo dir = new DirectoryInfo(".");
			FileInfo[] files = dir.GetFiles();

			for (int i=0; i<files.Length; i++)
			{
				// Lower-casing makes the extension test case-insensitive, so "Pascal.INI" matches
				// too, and cutting the last four characters then strips the extension whatever its
				// case.
				if (files[i].Name.ToLower().EndsWith(".ini"))
				{
					configFileList.Add(files[i].Name.Substring(0, files[i].Name.Length - 4));
					configFileList.Add(files[i].FullName);

					// Each file gets its own entry appended to the end of the View menu, whose
					// text equals the name stored in configFileList. That shared text is the only
					// link used later to find the path again.
					MenuItem menuItem = new MenuItem(files[i].Name.Substring(0, files[i].Name.Length - 4), new EventHandler(ExtraMenuItem_Click));
					menuItemView.MenuItems.Add(menuItem);
				}
			}
		}

		/// <summary>
		/// Toggles an .ini-based colouring choice. A checked item is switched off by clearing
		/// ConfigFile; otherwise the View items are unchecked and the path paired with this item's
		/// text is loaded.
		/// </summary>
		private void ExtraMenuItem_Click(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem) sender;
			if (menuItem.Checked)
			{
				programEdit1.ConfigFile = null;
				menuItem.Checked = false;
			}
			else
			{
				UnCheckCurrentLanguage();

				for (int i=0; i<configFileList.Count; i+=2)
				{
					// The match is case-insensitive and looks at the name entries only. The first
					// match wins, and if none matches nothing gets checked, although the earlier
					// check marks have already been cleared.
					if (String.Compare((string)configFileList[i], menuItem.Text, true) == 0)
					{
						// The control receives the absolute path from FileInfo.FullName, not the
						// bare menu name.
						programEdit1.ConfigFile = (string) configFileList[i+1];
						menuItem.Checked = true;
						break;
					}
				}
			}
		}

		private void UnCheckCurrentLanguage()
		{
			// Index 5 is fixed, so the first five View menu entries keep their check state and
			// every later entry is cleared. Entries appended by LoadExtraConfigFiles are affected
			// only when they sit at index 5 or later, so adding or removing items near the top of
			// the View menu changes which items this touches.
			for (int i=5; i<menuItemView.MenuItems.Count; i++)
				menuItemView.MenuItems[i].Checked = false;
		}

		/// <summary>
		/// A shared Popup handler for top-level menus. Each child's text, with the '&amp;'
		/// accelerator marks removed, selects its rule, so "&amp;Save As..." becomes "Save As..."
		/// and matches. Text that is not listed leaves Enabled unchanged, so renaming a menu
		/// caption silently drops its rule.
		/// </summary>
		private void Menu_Popup(object sender, EventArgs e)
		{
			MenuItem topMenu = (MenuItem) sender;

			for (int i=0; i<topMenu.MenuItems.Count; i++)
			{
				string name = topMenu.MenuItems[i].Text.Replace("&", string.Empty);

				switch(name)
				{
					case "New":
						topMenu.MenuItems[i].Enabled = true;
						break;
					case "Open":
						topMenu.MenuItems[i].Enabled = true;
						break;
					case "Close":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Save":
						// Unlike the toolbar Save button, which follows Updateable, this entry is
						// enabled only while the control reports Modified.
						topMenu.MenuItems[i].Enabled = programEdit1.Modified;
						break;
					case "Save As...":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Print...":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Print Preview...":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Exit":
						topMenu.MenuItems[i].Enabled = true;
						break;
					case "Undo":
						topMenu.MenuItems[i].Enabled = programEdit1.CanUndo;
						break;
					case "Redo":
						topMenu.MenuItems[i].Enabled = programEdit1.CanRedo;
						break;
					case "Cut":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Copy":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Paste":
						// Paste follows CanPaste rather than HasContent, so it can stay enabled in
						// an empty document.
						topMenu.MenuItems[i].Enabled = programEdit1.CanPaste;
						break;
					case "Delete":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Select All":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Find and Replace...":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					case "Go To...":
						topMenu.MenuItems[i].Enabled = programEdit1.HasContent;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Dispatches by reference equality against the designer fields, so one handler can serve
		/// many items. An item that matches none of the branches does nothing.
		/// </summary>
		private void MenuItem_Click(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;

			if (menuItem == menuItemCut) //Cut
				programEdit1.Cut();
			else if (menuItem == menuItemCopy) //Copy
				programEdit1.Copy();
			else if (menuItem == menuItemPaste) //Paste
				programEdit1.Paste();
			else if (menuItem == menuItemDelete) //Delete
				programEdit1.DeleteKey();
			else if (menuItem == menuItemUndo) //Undo
				programEdit1.Undo();
			else if (menuItem == menuItemRedo) //Redo
				programEdit1.Redo();
			else if (menuItem == menuItemFind) //Find
				programEdit1.FindAndReplace(false);
			else if (menuItem == menuItemGoTo) //GoTo
				programEdit1.GoTo();
			else if (menuItem == menuItemSelectAll) //SelectAll
				programEdit1.SelectAll();
			else if (menuItem == menuItemNew) //New
				programEdit1.NewFile();
			else if (menuItem == menuItemOpen) //Open
				programEdit1.Open();
			else if (menuItem == menuItemClose) //Close
				programEdit1.Close();
			else if (menuItem == menuItemSave) //Save
				programEdit1.Save();
			else if (menuItem == menuItemSaveAs) //SaveAs
				programEdit1.SaveAs();
			else if (menuItem == menuItemPrintPreview) //PrintPreview
				programEdit1.PrintPreview();
			else if (menuItem == menuItemPrint) //Print
				programEdit1.Print();	
			else if (menuItem == menuItemCSharp) //C#
			{
				// Acts as a toggle. A checked item switches colouring off, and otherwise it
				// selects this language and clears every other language choice.
				if (menuItem.Checked)
				{
					programEdit1.ConfigFile = null;
					menuItemCSharp.Checked = false;
				}
				else
				{
					UnCheckCurrentLanguage();
					// The string is passed to ConfigFile unchanged. UnCheckCurrentLanguage runs
					// first, so an .ini entry checked earlier loses its mark.
					programEdit1.ConfigFile = "*CSHARP.INI";
					menuItemCSharp.Checked = true;
					menuItemVBNET.Checked = false;
					menuItemVCPlusPlus.Checked = false;
				}
			}
			else if (menuItem == menuItemVBNET) //VB.NET
			{
				if (menuItem.Checked)
				{
					programEdit1.ConfigFile = null;
					menuItemVBNET.Checked = false;
				}
				else
				{
					// Uses the same toggle as the C# branch, with the other two built-in languages
					// unchecked explicitly in addition to the View items cleared by
					// UnCheckCurrentLanguage.
					UnCheckCurrentLanguage();
					programEdit1.ConfigFile = "*VB.INI";
					menuItemCSharp.Checked = false;
					menuItemVBNET.Checked = true;
					menuItemVCPlusPlus.Checked = false;
				}
			}
			else if (menuItem == menuItemVCPlusPlus) //VC++ 6.0
			{
				if (menuItem.Checked)
				{
					programEdit1.ConfigFile = null;
					menuItemVCPlusPlus.Checked = false;
				}
				else
				{
					UnCheckCurrentLanguage();
					// The same pattern again, with its own configuration name.
					programEdit1.ConfigFile = "*MFC.INI";
					menuItemCSharp.Checked = false;
					menuItemVBNET.Checked = false;
					menuItemVCPlusPlus.Checked = true;
				}
			}
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			// SaveModified decides whether exiting goes ahead, and a false result leaves the
			// window open. The form is disposed before Application.Exit ends the message loop.
			if (programEdit1.SaveModified())
			{
				this.Dispose();
				Application.Exit();
			}
		}

		private void ViewToolbar_Click(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;

			// The check mark is read back from the new visibility, so the menu and the toolbar
			// state cannot drift apart even if the mark was wrong before.
			toolBar1.Visible = !toolBar1.Visible;
			menuItem.Checked = toolBar1.Visible;
		}

		private void ViewStatusBar_Click(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;

			// The same read-back toggle, applied to the control's status area.
			programEdit1.StatusAreaVisible = !programEdit1.StatusAreaVisible;
			menuItem.Checked = programEdit1.StatusAreaVisible;
		}

		private void ViewKeyboard_Click(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;

			// The same read-back toggle, applied to the control's keyboard area.
			programEdit1.KeyboardVisible = !programEdit1.KeyboardVisible;
			menuItem.Checked = programEdit1.KeyboardVisible;
		}

		private void HelpAbout_Click(object sender, EventArgs e)
		{
			AboutDialog abt = new AboutDialog();
			// ShowDialog blocks until the dialog's OK button or the close box ends it.
			abt.ShowDialog();
		}

		/// <summary>
		/// Changes to HasContent, ReadOnly and Updateable can affect many buttons at once, so these
		/// three handlers redo the full refresh. The undo, redo and paste handlers below each
		/// update a single button.
		/// </summary>
		private void programEdit1_HasContentChanged(object sender, System.EventArgs e)
		{
			EnableToolbarButtons();
		}

		private void programEdit1_ReadOnlyChanged(object sender, EventArgs e)
		{
			EnableToolbarButtons();
		}

		private void programEdit1_UpdateableChanged(object sender, EventArgs e)
		{
			EnableToolbarButtons();
		}

		private void programEdit1_CanUndoChanged(object sender, System.EventArgs e)
		{
			toolBarButtonUndo.Enabled = programEdit1.CanUndo;
		}

		private void programEdit1_CanRedoChanged(object sender, System.EventArgs e)
		{
			toolBarButtonRedo.Enabled = programEdit1.CanRedo;
		}

		private void programEdit1_CanPasteChanged(object sender, System.EventArgs e)
		{
			toolBarButtonPaste.Enabled = programEdit1.CanPaste;
		}

		/// <summary>
		/// Recomputes every toolbar button from the control's state. Editing actions (Save, Cut,
		/// indent and comment) need Updateable, while Copy, Find, bookmarks, white space and
		/// printing need HasContent. New and Open are always enabled.
		/// </summary>
		private void EnableToolbarButtons()
		{
			toolBarButtonNew.Enabled = true;
			toolBarButtonOpen.Enabled = true;
			toolBarButtonSave.Enabled = programEdit1.Updateable;
			toolBarButtonCut.Enabled = programEdit1.Updateable;
			toolBarButtonCopy.Enabled = programEdit1.HasContent;
			toolBarButtonPaste.Enabled = programEdit1.CanPaste;
			toolBarButtonFind.Enabled = programEdit1.HasContent;
			toolBarButtonUndo.Enabled = programEdit1.CanUndo;
			toolBarButtonRedo.Enabled = programEdit1.CanRedo;
			toolBarButtonIncreaseIndent.Enabled = programEdit1.Updateable;
			toolBarButtonDecreaseIndent.Enabled = programEdit1.Updateable;
			toolBarButtonComment.Enabled = programEdit1.Updateable;
			toolBarButtonUnComment.Enabled = programEdit1.Updateable;
			toolBarButtonBookmark.Enabled = programEdit1.HasContent;
			toolBarButtonNextBookmark.Enabled = programEdit1.HasContent;
			toolBarButtonPreviousBookmark.Enabled = programEdit1.HasContent;
			toolBarButtonClearBookmark.Enabled = programEdit1.HasContent;
			toolBarButtonViewWhiteSpace.Enabled = programEdit1.HasContent;
			toolBarButtonPrint.Enabled = programEdit1.HasContent;
			toolBarButtonPrintPreview.Enabled = programEdit1.HasContent;
		}

		/// <summary>
		/// The toolbar counterpart of MenuItem_Click, which compares buttons by reference. Buttons
		/// without a branch here, such as toolBarButton1, do nothing when clicked.
		/// </summary>
		private void ToolBar_Clicked( object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e )
		{
			if (e.Button == toolBarButtonNew)
				programEdit1.NewFile();
			else if (e.Button == toolBarButtonOpen)
				programEdit1.Open();
			else if (e.Button == toolBarButtonSave)
				programEdit1.Save();
			else if (e.Button == toolBarButtonCut)
				programEdit1.Cut();
			else if (e.Button == toolBarButtonCopy)
				programEdit1.Copy();
			else if (e.Button == toolBarButtonPaste)
				programEdit1.Paste();
			else if (e.Button == toolBarButtonFind)
				programEdit1.FindAndReplace(false);
			else if (e.Button == toolBarButtonUndo)
				programEdit1.Undo();
			else if (e.Button == toolBarButtonRedo)
				programEdit1.Redo();
			else if (e.Button == toolBarButtonIncreaseIndent)
				programEdit1.IncreaseLineIndent();
			else if (e.Button == toolBarButtonDecreaseIndent)
				programEdit1.DecreaseLineIndent();
			else if (e.Button == toolBarButtonComment)
				programEdit1.CommentSelection();
			else if (e.Button == toolBarButtonUnComment)
				programEdit1.UncommentSelection();
			else if (e.Button == toolBarButtonBookmark)
				programEdit1.ToggleBookmark();
			else if (e.Button == toolBarButtonNextBookmark)
				programEdit1.NextBookmark();
			else if (e.Button == toolBarButtonPreviousBookmark)
				programEdit1.PreviousBookmark();
			else if (e.Button == toolBarButtonClearBookmark)
				programEdit1.ClearBookmarks();
			else if (e.Button == toolBarButtonViewWhiteSpace)
				programEdit1.WhiteSpaceVisible = !programEdit1.WhiteSpaceVisible;
			else if (e.Button == toolBarButtonPrint)
				programEdit1.Print();
			else if (e.Button == toolBarButtonPrintPreview)
				programEdit1.PrintPreview();
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing through the window frame goes through the same SaveModified check as Exit,
			// and setting Cancel to true keeps the form open.
			if (programEdit1.SaveModified())
				e.Cancel = false;
			else
				e.Cancel = true;
		}

		/// <summary>
		/// Lets the user pick an image for the editor background; cancelling the dialog leaves the
		/// current image in place.
		/// </summary>
		private void menuItemBackgroundImage_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fileDlg = new OpenFileDialog();
			fileDlg.Filter = "Bitmap Files (*.bmp)|*.bmp|GIF (*.GIF)|*.GIF|JPEG (*.JPG)|*.JPG|PNG (*.PNG)|*.PNG";
			fileDlg.CheckFileExists = true;
			fileDlg.CheckPathExists = true;
			// FilterIndex is one-based, so 1 preselects the bitmap filter.
			fileDlg.FilterIndex = 1;

			if (fileDlg.ShowDialog() == DialogResult.OK)
			{
				// The image replaced is released, with the lock on its file.
				Image old = programEdit1.BackgroundImage;
				// The new bitmap is assigned before the old one is disposed, so the control never
				// holds a disposed image.
				programEdit1.BackgroundImage = new Bitmap(fileDlg.FileName);
				if (old != null)
					old.Dispose();
			}
		}
	}
}
