/*
 * Runs the demo window for the ObdaTra controls. Each tab page shows one control family, and the
 * handlers here drive them. Direction pickers move a smiley bitmap around a panel. The main menu
 * and toolbar forward commands to the edit-pad editor, programEdit1, and follow its state-change
 * events to enable or disable themselves. Marquee and star-space refresh events cycle through
 * fixed arrays of colours, font styles and texts. A timer steps the progress bars, and a tree view
 * loads matching settings and sample files into two other editors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdaTra;
using ProgramEditPad;

namespace ObdaTraDemo
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the form's designer-created components, which Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Bitmap drawn in panel1, loaded from an embedded resource once InitializeComponent has
		/// run.
		/// </summary>
		private Bitmap smiley;
		/// <summary>
		/// Horizontal and vertical pixel offsets of the smiley from the panel centre, changed one
		/// pixel per direction-picker press and reset to 0 by Center.
		/// </summary>
		private int x;
		private int y;

		public Form1()
		{
			this.smiley = null;
			this.x = 0;
			this.y = 0;
			// Cycle indexes start at 0, but each refresh handler increments before indexing, so
			// the first refresh uses entry 1.
			this.marquee7State = 0;
			this.marquee8State = 0;
			this.marquee7Color = new System.Drawing.Color[]{System.Drawing.Color.Red,
															 System.Drawing.Color.Yellow,
															 System.Drawing.Color.Green,
															 System.Drawing.Color.Cyan,
															 System.Drawing.Color.Blue,
															 System.Drawing.Color.Magenta,
															 System.Drawing.Color.White,
															 System.Drawing.Color.Black};
			// Indexed with the same counter as marquee7Color, so it must have at least as many
			// entries as that array.
			this.marquee7FontStyle = new System.Drawing.FontStyle[]{FontStyle.Regular,
																	 FontStyle.Italic,
																	 FontStyle.Bold,
																	 FontStyle.Strikeout,
																	 FontStyle.Underline,
																	 FontStyle.Bold | FontStyle.Underline,
																	 FontStyle.Italic | FontStyle.Underline,
																	 FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout};
			this.marquee8Text = new String[]{"You can change the text in Marquee\r\nwhen the text is refreshed by\r\nhandling the TextRefresh event.",
												"The following .NET controls have been\r\nincluded in ObdaTra:\r\nDirectionPicker\r\nProgramEdit\r\nUsageIndicator\r\nand more...",
												"Please send us an email\r\nif you have any comments.\r\nReally appreciate your time and help."};

			// Progress bars start running: timer1_Tick steps them only while this is true, and
			// button1 toggles it.
			this.isStart = true;

			this.starSpace3State = 0;
			this.starSpace4State = 0;
			this.starSpace3Color = new Color[]{Color.Red,
												  Color.Yellow,
												  Color.Green,
												  Color.Cyan,
												  Color.Blue,
												  Color.Magenta,
												  Color.White};
			this.starSpace4Text = new String[]{"You can change the text in StarSpace\r\nwhen the text is refreshed.",
												  "The following .NET controls have been\r\nincluded in ObdaTra:\r\nDirectionPicker\r\nProgramEdit\r\nUsageIndicator\r\nand more...\r\n",
												  "Please send us an email\r\nif you have any comments.:\r\nReally appreciate your time and help.\r\n"};
			// The state arrays above are filled before the designer code runs, so they already
			// exist if any event handler it wires fires during setup.
			InitializeComponent();

			// The Bitmap(Type, string) constructor reads a manifest resource from this type's
			// assembly, scoped to its namespace. panel1_Paint uses the field without a null check,
			// so it must be set here, before Application.Run shows the form.
			this.smiley = new Bitmap(this.GetType(), "Smiley.bmp");

			// Marks C# as the starting language choice, so the first click on that item in
			// MenuItem_Click takes its "already checked" branch.
			menuItemCSharp.Checked = true;
			// Expands every node so all language entries can be clicked at once.
			treeView1.ExpandAll();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null)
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
			// Main is marked [STAThread] because Windows Forms, the clipboard and common dialogs
			// need a single-threaded apartment.
			Application.Run(new Form1());
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Centres the bitmap in the client area, then adds the picker offsets. Example: a
			// 200x100 panel, a 32x32 bitmap and x=3 give left 0+(200-32)/2+3=87.
			e.Graphics.DrawImage(this.smiley,
								 panel1.ClientRectangle.X + (panel1.ClientRectangle.Width - this.smiley.Width) / 2 + this.x,
								 panel1.ClientRectangle.Y + (panel1.ClientRectangle.Height - this.smiley.Height) / 2 + this.y);
		}

		/// <summary>
		/// Shared by every DirectionPicker, so it reads the direction from the sender rather than
		/// from a fixed picker.
		/// </summary>
		private void DirectionPicker_ButtonPress(object sender, EventArgs e)
		{
			ObdaTra.DirectionPicker p = (DirectionPicker)sender;

			switch (p.Direction)
			{
			case DirectionType.Center:
				this.x = 0;
				this.y = 0;
				break;
			// Screen y grows downward, so Up decreases y and Down increases it. The offsets have
			// no bound, so the image can be pushed outside the panel.
			case DirectionType.Up:
				this.y--;
				break;
			case DirectionType.Down:
				this.y++;
				break;
			case DirectionType.Left:
				this.x--;
				break;
			case DirectionType.Right:
				this.x++;
				break;
			case DirectionType.UpLeft:
				this.x--;
				this.y--;
				break;
			case DirectionType.UpRight:
				this.x++;
				this.y--;
				break;
			case DirectionType.DownLeft:
				this.x--;
				this.y++;
				break;
			case DirectionType.DownRight:
				this.x++;
				this.y++;
				break;
			default:
				break;
			}
			// Changing x and y does not repaint by itself. Invalidate queues a Paint so
			// panel1_Paint redraws at the new offset.
			this.panel1.Invalidate();
		}

		/// <summary>
		/// Runs when a top-level menu opens and sets the state of each child item just before it
		/// shows.
		/// </summary>
		private void Menu_Popup(Object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			for (int i = 0; i < item.MenuItems.Count; i++)
			{
				// Every child is shown only while the edit-pad tab is selected. On other tabs all
				// children are hidden, even if the switch below enables some of them.
				if (this.tabControl1.SelectedTab.Name != "tabPageEditPad")
				{
					item.MenuItems[i].Enabled = false;
					item.MenuItems[i].Visible = false;
				}
				else
				{
					item.MenuItems[i].Enabled = true;
					item.MenuItems[i].Visible = true;
				}

                // The "&" mnemonic markers are stripped before matching, so "&Save" matches
                // "Save". Items not named here, such as separators, language items and View items,
                // keep the enabled state set by the tab check.
                switch (item.MenuItems[i].Text.Replace("&", string.Empty))
                {
                    case "New":
                    case "Open":
                        item.MenuItems[i].Enabled = true;
                        break;
                    case "Close":
                    case "Save As...":
                    case "Print...":
                    case "Print Preview...":
                    case "Cut":
                    case "Copy":
                    case "Paste":
                    case "Delete":
                    case "Select All":
                    case "Find and Replace...":
                    case "Go To...":
                        // Editing and output commands need text in the editor. Save needs unsaved
                        // changes, and Undo and Redo follow the editor's history flags.
                        item.MenuItems[i].Enabled = programEdit1.HasContent;
                        break;
                    case "Save":
                        item.MenuItems[i].Enabled = programEdit1.Modified;
                        break;
                    case "Exit":
                        item.MenuItems[i].Enabled = true;
                        break;
                    case "Undo":
                        item.MenuItems[i].Enabled = programEdit1.CanUndo;
                        break;
                    case "Redo":
                        item.MenuItems[i].Enabled = programEdit1.CanRedo;
                        break;
                }
			}
		}

		/// <summary>
		/// Shared Click handler that matches the sender by reference against each menu field and
		/// forwards to the matching programEdit1 command.
		/// </summary>
		private void MenuItem_Click(Object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item == this.menuItemCut)
			{
				this.programEdit1.Cut();
			}
			else if (item == this.menuItemCopy)
			{
				this.programEdit1.Copy();
			}
			else if (item == this.menuItemPaste)
			{
				this.programEdit1.Paste();
			}
			else if (item == this.menuItemDelete)
			{
				this.programEdit1.DeleteKey();
			}
			else if (item == this.menuItemUndo)
			{
				this.programEdit1.Undo();
			}
			else if (item == this.menuItemRedo)
			{
				this.programEdit1.Redo();
			}
			else if (item == this.menuItemFind)
			{
				this.programEdit1.FindAndReplace(false);
			}
			else if (item == this.menuItemGoTo)
			{
				this.programEdit1.GoTo();
			}
			else if (item == this.menuItemSelectAll)
			{
				this.programEdit1.SelectAll();
			}
			else if (item == this.menuItemNew)
			{
				this.programEdit1.NewFile();
			}
			else if (item == this.menuItemOpen)
			{
				this.programEdit1.Open();
			}
			else if (item == this.menuItemClose)
			{
				this.programEdit1.Close();
			}
			else if (item == this.menuItemSave)
			{
				this.programEdit1.Save();
			}
			else if (item == this.menuItemSaveAs)
			{
				this.programEdit1.SaveAs();
			}
			else if (item == this.menuItemPrintPreview)
			{
				this.programEdit1.PrintPreview();
			}
			else if (item == this.menuItemPrint)
			{
				this.programEdit1.Print();
			}
			else if (item == this.menuItemCSharp)
			{
				// The three language items act as a radio group that can also be empty. Clicking
				// the checked item clears ConfigFile to null and unchecks it. Clicking an
				// unchecked one sets its config string, as written, and unchecks the other two.
				if (item.Checked)
				{
					this.programEdit1.ConfigFile = null;
					this.menuItemCSharp.Checked = false;
				}
				else
				{
					this.programEdit1.ConfigFile = "*CSHARP.INI";
					this.menuItemCSharp.Checked = true;
					this.menuItemVBNET.Checked = false;
					this.menuItemVCPlusPlus.Checked = false;
				}
			}
			else if (item == this.menuItemVBNET)
			{
				if (item.Checked)
				{
					this.programEdit1.ConfigFile = null;
					this.menuItemVBNET.Checked = false;
				}
				else
				{
					this.programEdit1.ConfigFile = "*VB.INI";
					this.menuItemCSharp.Checked = false;
					this.menuItemVBNET.Checked = true;
					this.menuItemVCPlusPlus.Checked = false;
				}
			}
			else if (item == this.menuItemVCPlusPlus)
			{
				if (item.Checked)
				{
					this.programEdit1.ConfigFile = null;
					this.menuItemVCPlusPlus.Checked = false;
				}
				else
				{
					this.programEdit1.ConfigFile = "*MFC.INI";
					this.menuItemCSharp.Checked = false;
					this.menuItemVBNET.Checked = false;
					this.menuItemVCPlusPlus.Checked = true;
				}
			}
		}

		private void Exit_Click(Object sender, System.EventArgs e)
		{
			// SaveModified decides whether the program ends. When it returns false, the form stays
			// open.
			if (this.programEdit1.SaveModified())
			{
				this.Dispose();
				Application.Exit();
			}
		}

		private void ViewToolbar_Click(Object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			// The check mark is read back from the toggled Visible value, so the menu and toolbar
			// cannot drift apart.
			this.toolBar1.Visible = !this.toolBar1.Visible;
			item.Checked = this.toolBar1.Visible;
		}

		private void ViewStatusBar_Click(Object sender, System.EventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			// Same toggle-and-mirror pattern as the toolbar item, applied to the editor's status
			// area.
			this.programEdit1.StatusAreaVisible = !this.programEdit1.StatusAreaVisible;
			item.Checked = this.programEdit1.StatusAreaVisible;
		}

		private void HelpAbout_Click(Object sender, System.EventArgs e)
		{
			// The using block disposes the modal dialog once ShowDialog returns.
			using (AboutDialog dlg = new AboutDialog())
			{
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Content, read-only and updateable changes each call EnableToolbarButtons, because each
		/// of them affects several buttons.
		/// </summary>
		private void programEdit1_HasContentChanged(object sender, System.EventArgs e)
		{
			this.EnableToolbarButtons();
		}

		private void programEdit1_ReadOnlyChanged(object sender, System.EventArgs e)
		{
			this.EnableToolbarButtons();
		}

		private void programEdit1_UpdateableChanged(object sender, System.EventArgs e)
		{
			this.EnableToolbarButtons();
		}

		/// <summary>
		/// Undo, redo and paste availability each affect one button, so these handlers update just
		/// that button.
		/// </summary>
		private void programEdit1_CanUndoChanged(object sender, System.EventArgs e)
		{
			this.toolBarButtonUndo.Enabled = this.programEdit1.CanUndo;
		}

		private void programEdit1_CanRedoChanged(object sender, System.EventArgs e)
		{
			this.toolBarButtonRedo.Enabled = this.programEdit1.CanRedo;
		}

		private void programEdit1_CanPasteChanged(object sender, System.EventArgs e)
		{
			this.toolBarButtonPaste.Enabled = this.programEdit1.CanPaste;
		}

		/// <summary>
		/// Recomputes every command button from the editor's current flags. New and Open are always
		/// enabled, buttons that change text follow Updateable, and the rest follow HasContent,
		/// CanPaste, CanUndo or CanRedo.
		/// </summary>
		private void EnableToolbarButtons()
		{
			this.toolBarButtonNew.Enabled = true;
			this.toolBarButtonOpen.Enabled = true;
			this.toolBarButtonSave.Enabled = this.programEdit1.Updateable;
			this.toolBarButtonCut.Enabled = this.programEdit1.Updateable;
			this.toolBarButtonCopy.Enabled = this.programEdit1.HasContent;
			this.toolBarButtonPaste.Enabled = this.programEdit1.CanPaste;
			this.toolBarButtonFind.Enabled = this.programEdit1.HasContent;
			this.toolBarButtonUndo.Enabled = this.programEdit1.CanUndo;
			this.toolBarButtonRedo.Enabled = this.programEdit1.CanRedo;
			this.toolBarButtonIncreaseIndent.Enabled = this.programEdit1.Updateable;
			this.toolBarButtonDecreaseIndent.Enabled = this.programEdit1.Updateable;
			this.toolBarButtonComment.Enabled = this.programEdit1.Updateable;
			this.toolBarButtonUnComment.Enabled = this.programEdit1.Updateable;
			this.toolBarButtonBookmark.Enabled = this.programEdit1.HasContent;
			this.toolBarButtonNextBookmark.Enabled = this.programEdit1.HasContent;
			this.toolBarButtonPreviousBookmark.Enabled = this.programEdit1.HasContent;
			this.toolBarButtonClearBookmark.Enabled = this.programEdit1.HasContent;
			this.toolBarButtonViewWhiteSpace.Enabled = this.programEdit1.HasContent;
			this.toolBarButtonPrint.Enabled = this.programEdit1.HasContent;
			this.toolBarButtonPrintPreview.Enabled = this.programEdit1.HasContent;
		}

		/// <summary>
		/// Matches the clicked button by reference. Separator buttons such as toolBarButton1 match
		/// no branch and do nothing.
		/// </summary>
		private void ToolBar_Clicked(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == this.toolBarButtonNew)
			{
				this.programEdit1.NewFile();
			}
			else if (e.Button == this.toolBarButtonOpen)
			{
				this.programEdit1.Open();
			}
			else if (e.Button == this.toolBarButtonSave)
			{
				this.programEdit1.Save();
			}
			else if (e.Button == this.toolBarButtonCut)
			{
				this.programEdit1.Cut();
			}
			else if (e.Button == this.toolBarButtonCopy)
			{
				this.programEdit1.Copy();
			}
			else if (e.Button == this.toolBarButtonPaste)
			{
				this.programEdit1.Paste();
			}
			else if (e.Button == this.toolBarButtonFind)
			{
				this.programEdit1.FindAndReplace(false);
			}
			else if (e.Button == this.toolBarButtonUndo)
			{
				this.programEdit1.Undo();
			}
			else if (e.Button == this.toolBarButtonRedo)
			{
				this.programEdit1.Redo();
			}
			else if (e.Button == this.toolBarButtonIncreaseIndent)
			{
				this.programEdit1.IncreaseLineIndent();
			}
			else if (e.Button == this.toolBarButtonDecreaseIndent)
			{
				this.programEdit1.DecreaseLineIndent();
			}
			else if (e.Button == this.toolBarButtonComment)
			{
				this.programEdit1.CommentSelection();
			}
			else if (e.Button == this.toolBarButtonUnComment)
			{
				this.programEdit1.UncommentSelection();
			}
			else if (e.Button == this.toolBarButtonBookmark)
			{
				this.programEdit1.ToggleBookmark();
			}
			else if (e.Button == this.toolBarButtonNextBookmark)
			{
				this.programEdit1.NextBookmark();
			}
			else if (e.Button == this.toolBarButtonPreviousBookmark)
			{
				this.programEdit1.PreviousBookmark();
			}
			else if (e.Button == this.toolBarButtonClearBookmark)
			{
				this.programEdit1.ClearBookmarks();
			}
			else if (e.Button == this.toolBarButtonViewWhiteSpace)
			{
				// This button has no menu counterpart. It flips whitespace display each time it is
				// clicked.
				this.programEdit1.WhiteSpaceVisible = !this.programEdit1.WhiteSpaceVisible;
			}
			else if (e.Button == this.toolBarButtonPrint)
			{
				this.programEdit1.Print();
			}
			else if (e.Button == this.toolBarButtonPrintPreview)
			{
				this.programEdit1.PrintPreview();
			}
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled whenever SaveModified returns false, so unsaved work can stop
			// the window from closing.
			if (!this.programEdit1.SaveModified())
				e.Cancel = true;
			else
				e.Cancel = false;		
		}

		/// <summary>
		/// Shared by both on-screen keyboards. The key is applied at the text box caret, replacing
		/// any selected text.
		/// </summary>
		private void Keyboard_ButtonPress(object sender, System.EventArgs e)
		{
			ObdaTra.Keyboard p = (Keyboard)sender;
			if (p.CurrentChar == '\b')
			{
				// Backspace removes the selection if there is one. Otherwise it selects and
				// deletes the single character before the caret, and does nothing at position 0.
				if (this.textBox1.SelectionLength > 0)
				{
					this.textBox1.SelectedText = "";
				}
				else
				{
					int pos = this.textBox1.SelectionStart;
					if (pos > 0)
					{
						this.textBox1.SelectionStart = pos - 1;
						this.textBox1.SelectionLength = 1;
						this.textBox1.SelectedText = "";
					}
				}
				return;
			}
			else if (p.CurrentChar == '\n')
			{
				// A multi-line TextBox breaks lines on CR LF, so a bare newline key is widened to
				// "\r\n".
				this.textBox1.SelectedText = "\r\n";
				return;
			}
			this.textBox1.SelectedText = p.CurrentChar.ToString();
		}

		/// <summary>
		/// Advances one shared index used for both colour and font style. With 8 entries the
		/// sequence is 1 through 7, then 0, and repeats.
		/// </summary>
		private void marquee7_TextRefresh(object sender, System.EventArgs e)
		{
			this.marquee7State++;
			if (this.marquee7State >= this.marquee7Color.Length)
			{
				this.marquee7State = 0;
			}
			this.marquee7.ForeColor = this.marquee7Color[this.marquee7State];
			// A new Font is created on each refresh, so the previous one is kept here so it can be
			// released after the swap. A control that was never given its own font returns its
			// parent's, which the parent is still using.
			System.Drawing.Font old = this.marquee7.Font;
			this.marquee7.Font = new System.Drawing.Font(this.marquee7.Font.FontFamily, this.marquee7.Font.Size, this.marquee7FontStyle[this.marquee7State]);
			// The font replaced is released unless it is its parent's.
			if (old != this.marquee7.Parent.Font)
			{
				old.Dispose();
			}
		}

		/// <summary>
		/// Cycles the three texts. The index parity picks the background, so indexes 1, 2, 0, 1
		/// give Sky, Ground, Ground, Sky.
		/// </summary>
		private void marquee8_TextRefresh(object sender, System.EventArgs e)
		{
			this.marquee8State++;
			if (this.marquee8State >= this.marquee8Text.Length)
			{
				this.marquee8State = 0;
			}
			this.marquee8.Text = this.marquee8Text[this.marquee8State];
			System.Drawing.Image old = this.marquee8.BackgroundImage;
			if (this.marquee8State % 2 == 0)
			{
				// Each refresh loads a fresh bitmap from the embedded resources instead of reusing
				// a cached one.
				this.marquee8.BackgroundImage = new System.Drawing.Bitmap(this.GetType(), "Ground.bmp");
			}
			else
			{
				this.marquee8.BackgroundImage = new System.Drawing.Bitmap(this.GetType(), "Sky.bmp");
			}
			// The image replaced is released.
			if (old != null)
			{
				old.Dispose();
			}
		}

		private void NumericKeyPad_ButtonPress(object sender, System.EventArgs e)
		{
			// Shared by all numeric keypads. Each key replaces the current selection in textBox2,
			// with no special handling for control characters.
			ObdaTra.NumericKeyPad p = (NumericKeyPad)sender;
			this.textBox2.SelectedText = p.CurrentChar.ToString();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer keeps ticking while paused. This flag only skips the work.
			if (this.isStart)
			{
				// Bars 5 through 24 advance one step on every running tick, independently of each
				// other.
				this.progressBarPro5.PerformStep();
				this.progressBarPro6.PerformStep();
				this.progressBarPro7.PerformStep();
				this.progressBarPro8.PerformStep();
				this.progressBarPro9.PerformStep();
				this.progressBarPro10.PerformStep();
				this.progressBarPro11.PerformStep();
				this.progressBarPro12.PerformStep();
				this.progressBarPro13.PerformStep();
				this.progressBarPro14.PerformStep();
				this.progressBarPro15.PerformStep();
				this.progressBarPro16.PerformStep();
				this.progressBarPro17.PerformStep();
				this.progressBarPro18.PerformStep();
				this.progressBarPro19.PerformStep();
				this.progressBarPro20.PerformStep();
				this.progressBarPro21.PerformStep();
				this.progressBarPro22.PerformStep();
				this.progressBarPro23.PerformStep();
				this.progressBarPro24.PerformStep();
				// Bars 2, 4, 1 and 3 form a chain like a counter. Each advances only when the one
				// before it has reached its Maximum.
				this.progressBarPro2.PerformStep();
				if (this.progressBarPro2.Value == this.progressBarPro2.Maximum)
				{
					this.progressBarPro4.PerformStep();
					if (this.progressBarPro4.Value == this.progressBarPro4.Maximum)
					{
						this.progressBarPro1.PerformStep();
						if (this.progressBarPro1.Value == this.progressBarPro1.Maximum)
						{
							this.progressBarPro3.PerformStep();
							// Only when the last bar in the chain is full are all four returned to
							// their Minimum together, which restarts the chain.
							if (this.progressBarPro3.Value == this.progressBarPro3.Maximum)
							{
								this.progressBarPro2.Value = this.progressBarPro2.Minimum;
								this.progressBarPro4.Value = this.progressBarPro4.Minimum;
								this.progressBarPro1.Value = this.progressBarPro1.Minimum;
								this.progressBarPro3.Value = this.progressBarPro3.Minimum;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets bars 5 through 24 directly from the slider. The chained bars 1 to 4 are left alone.
		/// </summary>
		private void trackBar1_ValueChanged(object sender, System.EventArgs e)
		{
			this.progressBarPro5.Value = this.trackBar1.Value;
			this.progressBarPro6.Value = this.trackBar1.Value;
			this.progressBarPro7.Value = this.trackBar1.Value;
			this.progressBarPro8.Value = this.trackBar1.Value;
			this.progressBarPro9.Value = this.trackBar1.Value;
			this.progressBarPro10.Value = this.trackBar1.Value;
			this.progressBarPro11.Value = this.trackBar1.Value;
			this.progressBarPro12.Value = this.trackBar1.Value;
			this.progressBarPro13.Value = this.trackBar1.Value;
			this.progressBarPro14.Value = this.trackBar1.Value;
			this.progressBarPro15.Value = this.trackBar1.Value;
			this.progressBarPro16.Value = this.trackBar1.Value;
			this.progressBarPro17.Value = this.trackBar1.Value;
			this.progressBarPro18.Value = this.trackBar1.Value;
			this.progressBarPro19.Value = this.trackBar1.Value;
			this.progressBarPro20.Value = this.trackBar1.Value;
			this.progressBarPro21.Value = this.trackBar1.Value;
			this.progressBarPro22.Value = this.trackBar1.Value;
			this.progressBarPro23.Value = this.trackBar1.Value;
			this.progressBarPro24.Value = this.trackBar1.Value;
		}

		/// <summary>
		/// Toggles whether timer1_Tick advances the bars.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.isStart = !this.isStart;
		}

		/// <summary>
		/// Cycles seven foreground colours, starting at index 1 on the first refresh, then wrapping
		/// from 6 back to 0.
		/// </summary>
		private void starSpace3_TextRefresh(object sender, System.EventArgs e)
		{
			this.starSpace3State++;
			if (this.starSpace3State >= this.starSpace3Color.Length)
			{
				this.starSpace3State = 0;
			}
			this.starSpace3.ForeColor = this.starSpace3Color[this.starSpace3State];
		}

		/// <summary>
		/// Cycles the three texts with the same increment-then-wrap rule as marquee8.
		/// </summary>
		private void starSpace4_TextRefresh(object sender, System.EventArgs e)
		{
			this.starSpace4State++;
			if (this.starSpace4State >= this.starSpace4Text.Length)
			{
				this.starSpace4State = 0;
			}
			this.starSpace4.Text = this.starSpace4Text[this.starSpace4State];
		}

		/// <summary>
		/// Starts the usage indicators' built-in animation once the form has loaded.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			this.usageIndicator1.StartDemo();
			this.usageIndicator2.StartDemo();
			this.usageIndicator3.StartDemo();
			this.usageIndicator4.StartDemo();
			this.usageIndicator5.StartDemo();
		}

		/// <summary>
		/// Dispatches on the node's display text, so renaming a tree node without updating its case
		/// here makes it do nothing.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
                switch (e.Node.Text)
                {
                    // The parent node clears both editors instead of loading a sample.
                    case "Sample Settings":
                        this.programEdit2.Close();
                        this.programEdit3.Close();
                        break;

                    // The left editor shows the settings file as text. The right editor uses the
                    // same file as its ConfigFile before loading the sample, so the sample opens
                    // with those settings. All file names are relative, as written.
                    case "C#":
                        this.programEdit2.LoadFile("CSharp.ini");
                        this.programEdit3.ConfigFile = "CSharp.ini";
                        this.programEdit3.LoadFile("Code.cs");
                        break;

                    case "VB.Net":
                        this.programEdit2.LoadFile("VB.ini");
                        this.programEdit3.ConfigFile = "VB.ini";
                        this.programEdit3.LoadFile("Code.vb");
                        break;

                    case "C/C++":
                        this.programEdit2.LoadFile("CPP.ini");
                        this.programEdit3.ConfigFile = "CPP.ini";
                        this.programEdit3.LoadFile("Code.cpp");
                        break;

                    case "MFC":
                        this.programEdit2.LoadFile("MFC.ini");
                        this.programEdit3.ConfigFile = "MFC.ini";
                        this.programEdit3.LoadFile("CodeMFC.cpp");
                        break;

                    case "PL/SQL":
                        this.programEdit2.LoadFile("PLSQL.ini");
                        this.programEdit3.ConfigFile = "PLSQL.ini";
                        this.programEdit3.LoadFile("Code.sql");
                        break;

                    case "VBScript":
                        this.programEdit2.LoadFile("VBScript.ini");
                        this.programEdit3.ConfigFile = "VBScript.ini";
                        this.programEdit3.LoadFile("Code.vbs");
                        break;

                    case "JScript":
                        this.programEdit2.LoadFile("JScript.ini");
                        this.programEdit3.ConfigFile = "JScript.ini";
                        this.programEdit3.LoadFile("Code.js");
                        break;

                    case "IDL":
                        this.programEdit2.LoadFile("IDL.ini");
                        this.programEdit3.ConfigFile = "IDL.ini";
                        this.programEdit3.LoadFile("Code.IDL");
                        break;

                    case "Java":
                        this.programEdit2.LoadFile("Java.ini");
                        this.programEdit3.ConfigFile = "Java.ini";
                        this.programEdit3.LoadFile("Code.java");
                        break;

                    case "HTML":
                        this.programEdit2.LoadFile("HTML.ini");
                        this.programEdit3.ConfigFile = "HTML.ini";
                        this.programEdit3.LoadFile("Code.htm");
                        break;

                    case "XML":
                        this.programEdit2.LoadFile("XML.ini");
                        this.programEdit3.ConfigFile = "XML.ini";
                        this.programEdit3.LoadFile("Code.xml");
                        break;
                }
        }
}
}
