namespace ProgramEditExpress
{
	partial class Form1
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItemOpen = new System.Windows.Forms.MenuItem();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemSave = new System.Windows.Forms.MenuItem();
			this.menuItemSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItemPrint = new System.Windows.Forms.MenuItem();
			this.menuItemPrintPreview = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemUndo = new System.Windows.Forms.MenuItem();
			this.menuItemRedo = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItemCut = new System.Windows.Forms.MenuItem();
			this.menuItemCopy = new System.Windows.Forms.MenuItem();
			this.menuItemPaste = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItemSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItemFind = new System.Windows.Forms.MenuItem();
			this.menuItemGoTo = new System.Windows.Forms.MenuItem();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.menuItemToolbar = new System.Windows.Forms.MenuItem();
			this.menuItemStatusBar = new System.Windows.Forms.MenuItem();
			this.menuItemKeyboard = new System.Windows.Forms.MenuItem();
			this.menuItemBackgroundImage = new System.Windows.Forms.MenuItem();
			this.menuItemViewHide = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButtonNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCut = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCopy = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPaste = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFind = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonUndo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRedo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonIncreaseIndent = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDecreaseIndent = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonComment = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonUnComment = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonBookmark = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonNextBookmark = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPreviousBookmark = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonClearBookmark = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonViewWhiteSpace = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrintPreview = new System.Windows.Forms.ToolBarButton();
			this.programEdit1 = new ObdaTra.ProgramEdit();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemTrayIconShow = new System.Windows.Forms.MenuItem();
			this.menuItemTrayIconExit = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemFile, this.menuItemEdit, this.menuItemView, this.menuItemHelp });
			// 
			// menuItemFile
			// 
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemNew, this.menuItemOpen, this.menuItemClose, this.menuItem5, this.menuItemSave, this.menuItemSaveAs, this.menuItem8, this.menuItemPrint, this.menuItemPrintPreview, this.menuItem11, this.menuItemExit });
			this.menuItemFile.Text = "&File";
			this.menuItemFile.Popup += new System.EventHandler(this.Menu_Popup);
			this.menuItemNew.Text = "&New";
			this.menuItemNew.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemOpen.Text = "&Open";
			this.menuItemOpen.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemClose.Text = "&Close";
			this.menuItemClose.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItem5.Text = "-";
			this.menuItemSave.Text = "&Save";
			this.menuItemSave.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemSaveAs.Text = "Save &As...";
			this.menuItemSaveAs.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItem8.Text = "-";
			this.menuItemPrint.Text = "&Print...";
			this.menuItemPrint.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemPrintPreview.Text = "Print Pre&view...";
			this.menuItemPrintPreview.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItem11.Text = "-";
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Click += new System.EventHandler(this.Exit_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemUndo, this.menuItemRedo, this.menuItem16, this.menuItemCut, this.menuItemCopy, this.menuItemPaste, this.menuItemDelete, this.menuItem21, this.menuItemSelectAll, this.menuItem23, this.menuItemFind, this.menuItemGoTo });
			this.menuItemEdit.Text = "&Edit";
			this.menuItemEdit.Popup += new System.EventHandler(this.Menu_Popup);
			this.menuItemUndo.Text = "&Undo";
			this.menuItemUndo.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemRedo.Text = "&Redo";
			this.menuItemRedo.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItem16.Text = "-";
			this.menuItemCut.Text = "Cu&t";
			this.menuItemCut.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemCopy.Text = "&Copy";
			this.menuItemCopy.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemPaste.Text = "&Paste";
			this.menuItemPaste.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemDelete.Text = "&Delete";
			this.menuItemDelete.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItem21.Text = "-";
			this.menuItemSelectAll.Text = "Select &All";
			this.menuItemSelectAll.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItem23.Text = "-";
			this.menuItemFind.Text = "&Find and Replace...";
			this.menuItemFind.Click += new System.EventHandler(this.MenuItem_Click);
			this.menuItemGoTo.Text = "&Go To...";
			this.menuItemGoTo.Click += new System.EventHandler(this.MenuItem_Click);
			// 
			// menuItemView
			// 
			this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemToolbar, this.menuItemStatusBar, this.menuItemKeyboard, this.menuItemBackgroundImage, this.menuItemViewHide, this.menuItem1 });
			this.menuItemView.Text = "&View";
			this.menuItemToolbar.Text = "&Toolbar";
			this.menuItemToolbar.Click += new System.EventHandler(this.ViewToolbar_Click);
			this.menuItemStatusBar.Text = "&Status Bar";
			this.menuItemStatusBar.Click += new System.EventHandler(this.ViewStatusBar_Click);
			this.menuItemKeyboard.Text = "&Keyboard Area";
			this.menuItemKeyboard.Click += new System.EventHandler(this.ViewKeyboard_Click);
			this.menuItemBackgroundImage.Text = "&Background Image...";
			this.menuItemBackgroundImage.Click += new System.EventHandler(this.menuItemBackgroundImage_Click);
			this.menuItemViewHide.Text = "&Hide";
			this.menuItemViewHide.Click += new System.EventHandler(this.ViewHide_Click);
			this.menuItem1.Text = "-";
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemAbout });
			this.menuItemHelp.Text = "&Help";
			this.menuItemAbout.Text = "&About...";
			this.menuItemAbout.Click += new System.EventHandler(this.HelpAbout_Click);
			this.menuItemToolbar.Checked = true;
			// 
			// imageList1
			// 
			for (int i = 0; i < 20; i++)
				this.imageList1.Images.Add((System.Drawing.Bitmap)resources.GetObject("toolBarImage"));
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.toolBarButtonNew, this.toolBarButtonOpen, this.toolBarButtonSave, this.toolBarButton1, this.toolBarButtonCut, this.toolBarButtonCopy, this.toolBarButtonPaste, this.toolBarButtonFind, this.toolBarButton2, this.toolBarButtonUndo, this.toolBarButtonRedo, this.toolBarButton3, this.toolBarButtonIncreaseIndent, this.toolBarButtonDecreaseIndent, this.toolBarButtonComment, this.toolBarButtonUnComment, this.toolBarButton4, this.toolBarButtonBookmark, this.toolBarButtonNextBookmark, this.toolBarButtonPreviousBookmark, this.toolBarButtonClearBookmark, this.toolBarButton5, this.toolBarButtonViewWhiteSpace, this.toolBarButton6, this.toolBarButtonPrint, this.toolBarButtonPrintPreview });
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar_Clicked);
			this.toolBarButtonNew.ImageIndex = 0;
			this.toolBarButtonNew.ToolTipText = "New";
			this.toolBarButtonOpen.ImageIndex = 1;
			this.toolBarButtonOpen.ToolTipText = "Open";
			this.toolBarButtonSave.ImageIndex = 2;
			this.toolBarButtonSave.ToolTipText = "Save";
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonCut.ImageIndex = 3;
			this.toolBarButtonCut.ToolTipText = "Cut";
			this.toolBarButtonCopy.ImageIndex = 4;
			this.toolBarButtonCopy.ToolTipText = "Copy";
			this.toolBarButtonPaste.ImageIndex = 5;
			this.toolBarButtonPaste.ToolTipText = "Paste";
			this.toolBarButtonFind.ImageIndex = 6;
			this.toolBarButtonFind.ToolTipText = "Find";
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonUndo.ImageIndex = 7;
			this.toolBarButtonUndo.ToolTipText = "Undo";
			this.toolBarButtonRedo.ImageIndex = 8;
			this.toolBarButtonRedo.ToolTipText = "Redo";
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonIncreaseIndent.ImageIndex = 9;
			this.toolBarButtonIncreaseIndent.ToolTipText = "Increase Indent";
			this.toolBarButtonDecreaseIndent.ImageIndex = 10;
			this.toolBarButtonDecreaseIndent.ToolTipText = "Decrease Indent";
			this.toolBarButtonComment.ImageIndex = 11;
			this.toolBarButtonComment.ToolTipText = "Comment";
			this.toolBarButtonUnComment.ImageIndex = 12;
			this.toolBarButtonUnComment.ToolTipText = "Uncomment";
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonBookmark.ImageIndex = 13;
			this.toolBarButtonBookmark.ToolTipText = "Toggle Bookmark";
			this.toolBarButtonNextBookmark.ImageIndex = 14;
			this.toolBarButtonNextBookmark.ToolTipText = "Next Bookmark";
			this.toolBarButtonPreviousBookmark.ImageIndex = 15;
			this.toolBarButtonPreviousBookmark.ToolTipText = "Previous Bookmark";
			this.toolBarButtonClearBookmark.ImageIndex = 16;
			this.toolBarButtonClearBookmark.ToolTipText = "Clear Bookmarks";
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonViewWhiteSpace.ImageIndex = 17;
			this.toolBarButtonViewWhiteSpace.ToolTipText = "View White Space";
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonPrint.ImageIndex = 18;
			this.toolBarButtonPrint.ToolTipText = "Print";
			this.toolBarButtonPrintPreview.ImageIndex = 19;
			this.toolBarButtonPrintPreview.ToolTipText = "Print Preview";
			// 
			// programEdit1
			// 
			this.programEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.programEdit1.Name = "programEdit1";
			this.programEdit1.TabIndex = 0;
			this.programEdit1.HasContentChanged += new System.EventHandler(this.programEdit1_HasContentChanged);
			this.programEdit1.ReadOnlyChanged += new System.EventHandler(this.programEdit1_ReadOnlyChanged);
			this.programEdit1.UpdateableChanged += new System.EventHandler(this.programEdit1_UpdateableChanged);
			this.programEdit1.CanUndoChanged += new System.EventHandler(this.programEdit1_CanUndoChanged);
			this.programEdit1.CanRedoChanged += new System.EventHandler(this.programEdit1_CanRedoChanged);
			this.programEdit1.CanPasteChanged += new System.EventHandler(this.programEdit1_CanPasteChanged);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Icon = (System.Drawing.Icon)resources.GetObject("notifyIcon1.Icon");
			this.notifyIcon1.Text = "ProgramEdit Express";
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemTrayIconShow, this.menuItemTrayIconExit });
			this.menuItemTrayIconShow.Text = "&Show";
			this.menuItemTrayIconShow.Click += new System.EventHandler(this.menuItemTrayIconShow_Click);
			this.menuItemTrayIconExit.Text = "E&xit";
			this.menuItemTrayIconExit.Click += new System.EventHandler(this.menuItemTrayIconExit_Click);
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(640, 440);
			this.Controls.Add(this.programEdit1);
			this.Controls.Add(this.toolBar1);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "ProgramEdit Express";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.ResumeLayout(false);
		}
	}
}
