/*
 * A Windows Forms user control for choosing a font's name, style, size, underline and strikeout,
 * script and color, showing a live sample and raising an event for each change. The constructor
 * builds the child controls, fills the size, color and font lists, and selecting the default font
 * fills the style and script lists. Font details come from GDI: CheckFont runs EnumFontFamiliesEx
 * synchronously with Report as the callback, and Report writes the shared fields symbolCharset and
 * isOpenType, so callers read those fields right after CheckFont. Every paint re-runs the layout,
 * so the Show* setters only need to invalidate. The sample label builds its font from SelectedFont
 * on each repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace ObdaTra
{
	[ToolboxBitmap(typeof(Win32Methods), "Resources.FontPicker.bmp")]
	[ToolboxItem(true)]
	public class FontPicker : UserControl
	{
		[Category("Button")]
		[Description("Event fired when the Ok button is clicked.")]
		public event EventHandler Ok_Clicked
		{
			// Synchronized locks the instance while the handler list is rebuilt, so two concurrent
			// subscriptions cannot overwrite each other's result; every event accessor below does
			// the same.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Ok_ClickedEvent = (EventHandler)Delegate.Combine(this.Ok_ClickedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Ok_ClickedEvent = (EventHandler)Delegate.Remove(this.Ok_ClickedEvent, value);
			}
		}

		/// <summary>
		/// Raised by the Ok button only after SizeIsOk accepts the typed size; with no subscribers
		/// nothing happens.
		/// </summary>
		protected void OnOk_Click(EventArgs e)
		{
			if (this.Ok_ClickedEvent != null)
			{
				this.Ok_ClickedEvent(this, e);
			}
		}

		[Category("Button")]
		[Description("Event fired when the Apply button is clicked.")]
		public event EventHandler Apply_Clicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Apply_ClickedEvent = (EventHandler)Delegate.Combine(this.Apply_ClickedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Apply_ClickedEvent = (EventHandler)Delegate.Remove(this.Apply_ClickedEvent, value);
			}
		}

		/// <summary>
		/// Raised by the Apply button under the same size check as Ok.
		/// </summary>
		protected void OnApply_Click(EventArgs e)
		{
			if (this.Apply_ClickedEvent != null)
			{
				this.Apply_ClickedEvent(this, e);
			}
		}

		[Category("Button")]
		[Description("Event fired when the Cancel button is clicked.")]
		public event EventHandler Cancel_Clicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Cancel_ClickedEvent = (EventHandler)Delegate.Combine(this.Cancel_ClickedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Cancel_ClickedEvent = (EventHandler)Delegate.Remove(this.Cancel_ClickedEvent, value);
			}
		}

		/// <summary>
		/// Raised by the Cancel button with no size check.
		/// </summary>
		protected void OnCancel_Click(EventArgs e)
		{
			if (this.Cancel_ClickedEvent != null)
			{
				this.Cancel_ClickedEvent(this, e);
			}
		}

		[Category("Font")]
		[Description("Event fired when the selected font name is changed.")]
		public event EventHandler Name_Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Name_ChangedEvent = (EventHandler)Delegate.Combine(this.Name_ChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Name_ChangedEvent = (EventHandler)Delegate.Remove(this.Name_ChangedEvent, value);
			}
		}

		/// <summary>
		/// Raised when a new font family is selected, just before Font_Changed.
		/// </summary>
		protected void OnName_Changed(EventArgs e)
		{
			if (this.Name_ChangedEvent != null)
			{
				this.Name_ChangedEvent(this, e);
			}
		}

		[Description("Event fired when the selected font size is changed.")]
		[Category("Font")]
		public event EventHandler Size_Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Size_ChangedEvent = (EventHandler)Delegate.Combine(this.Size_ChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Size_ChangedEvent = (EventHandler)Delegate.Remove(this.Size_ChangedEvent, value);
			}
		}

		/// <summary>
		/// Every specific change event (size, style, effects, color, name) is followed by this
		/// general Font_Changed.
		/// </summary>
		protected void OnSize_Changed(EventArgs e)
		{
			if (this.Size_ChangedEvent != null)
			{
				this.Size_ChangedEvent(this, e);
			}
		}

		[Description("Event fired when the selected font style is changed.")]
		[Category("Font")]
		public event EventHandler Style_Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Style_ChangedEvent = (EventHandler)Delegate.Combine(this.Style_ChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Style_ChangedEvent = (EventHandler)Delegate.Remove(this.Style_ChangedEvent, value);
			}
		}

		protected void OnStyle_Changed(EventArgs e)
		{
			if (this.Style_ChangedEvent != null)
			{
				this.Style_ChangedEvent(this, e);
			}
		}

		[Category("Font")]
		[Description("Event fired when the selected font effects is changed.")]
		public event EventHandler Effects_Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Effects_ChangedEvent = (EventHandler)Delegate.Combine(this.Effects_ChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Effects_ChangedEvent = (EventHandler)Delegate.Remove(this.Effects_ChangedEvent, value);
			}
		}

		protected void OnEffects_Changed(EventArgs e)
		{
			if (this.Effects_ChangedEvent != null)
			{
				this.Effects_ChangedEvent(this, e);
			}
		}

		[Description("Event fired when the selected font is changed.")]
		[Category("Font")]
		public event EventHandler Font_Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Font_ChangedEvent = (EventHandler)Delegate.Combine(this.Font_ChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Font_ChangedEvent = (EventHandler)Delegate.Remove(this.Font_ChangedEvent, value);
			}
		}

		protected void OnFont_Changed(EventArgs e)
		{
			if (this.Font_ChangedEvent != null)
			{
				this.Font_ChangedEvent(this, e);
			}
		}

		[Description("Event fired when the selected font color is changed.")]
		[Category("Font")]
		public event EventHandler Color_Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Color_ChangedEvent = (EventHandler)Delegate.Combine(this.Color_ChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Color_ChangedEvent = (EventHandler)Delegate.Remove(this.Color_ChangedEvent, value);
			}
		}

		protected void OnColor_Changed(EventArgs e)
		{
			if (this.Color_ChangedEvent != null)
			{
				this.Color_ChangedEvent(this, e);
			}
		}

		/// <summary>
		/// CheckFont passes a pointer to a marshalled LogFont and Report as the callback; the two
		/// trailing arguments are passed as zero.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto)]
		public static extern int EnumFontFamiliesEx(IntPtr hdc, IntPtr plf, CallBack x, int y, int z);

		/// <summary>
		/// Called with a null window handle, this returns the device context of the whole screen;
		/// it is paired with ReleaseDC.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetDC(HandleRef hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int ReleaseDC(HandleRef hWnd, HandleRef hDC);

		/// <summary>
		/// The order matters: InitializeComponent creates the combo boxes that InitSizes and the
		/// list builders fill. The images are added at index 0 and index 1, the indexes DrawItem
		/// picks from, and the font list goes last because selecting its default item runs the
		/// handler that reads the other lists.
		/// </summary>
		public FontPicker()
		{
			this.InitializeComponent();
			this.InitSizes();
			Bitmap value = new Bitmap(typeof(Win32Methods), "Resources.truetype.bmp");
			this.listBoxImages.Images.Add(value);
			Bitmap value2 = new Bitmap(typeof(Win32Methods), "Resources.opentype.bmp");
			this.listBoxImages.Images.Add(value2);
			// Pixels of this magenta in the bitmaps are drawn transparent.
			this.listBoxImages.TransparentColor = Color.FromArgb(255, 0, 255);
			this.InitColorList();
			this.InitFontList();
		}

		/// <summary>
		/// Lists the names of all KnownColor values, skipping system colors unless
		/// includeSystemColors is set; SelectedColor and the color DrawItem turn these names back
		/// into colors with Color.FromName.
		/// </summary>
		private void InitColorList()
		{
			Array values = Enum.GetValues(typeof(KnownColor));
			this.comboBoxColor.BeginUpdate();
			this.comboBoxColor.Items.Clear();
			foreach (object obj in values)
			{
				Color color = Color.FromKnownColor((KnownColor)obj);
				if (!color.IsSystemColor || this.includeSystemColors)
				{
					this.comboBoxColor.Items.Add(color.Name.ToString());
				}
			}
			// Black is not a system color, so it is always in the list and this selection
			// succeeds.
			this.comboBoxColor.SelectedItem = Color.Black.Name;
			this.comboBoxColor.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the font family list from the installed fonts; with excludeSymbols set, each
		/// family is enumerated through CheckFont first, and it is skipped when the script reported
		/// by the last callback was "Symbol".
		/// </summary>
		private void InitFontList()
		{
			InstalledFontCollection installedFontCollection = new InstalledFontCollection();
			this.comboBoxFont.BeginUpdate();
			this.comboBoxFont.Items.Clear();
			for (int i = 0; i < installedFontCollection.Families.Length; i++)
			{
				if (this.excludeSymbols)
				{
					this.CheckFont(installedFontCollection.Families[i].Name);
					if (this.symbolCharset)
					{
						continue;
					}
				}
				this.comboBoxFont.Items.Add(installedFontCollection.Families[i].Name);
			}
			// BeginUpdate only stops drawing, so this selection still raises SelectedIndexChanged,
			// which fills the style and script lists and repaints the sample.
			this.comboBoxFont.SelectedItem = DefaultFont.Name;
			this.comboBoxFont.EndUpdate();
		}

		/// <summary>
		/// Fills the size list from _fontSizes, keeping only entries within [MinSize, MaxSize]. A
		/// bound of zero leaves that side open. For example, min 10 and max 24 gives 10 through 24.
		/// Min 13 starts at 14, because _fontSizes is ascending and the first entry at or above the
		/// minimum turns on inRange.
		/// </summary>
		private void InitSizes()
		{
			this.comboBoxSize.BeginUpdate();
			this.comboBoxSize.Items.Clear();
			bool inRange = false;
			if (this.minPointSize == 0)
			{
				inRange = true;
			}
			for (int i = 0; i < FontPicker._fontSizes.Length; i++)
			{
				if (!inRange && FontPicker._fontSizes[i] >= this.minPointSize)
				{
					inRange = true;
				}
				if (inRange && (this.maxPointSize == 0 || FontPicker._fontSizes[i] <= this.maxPointSize))
				{
					this.comboBoxSize.Items.Add(FontPicker._fontSizes[i]);
				}
			}
			this.comboBoxSize.EndUpdate();
		}

		/// <summary>
		/// Describes the face to GDI with character set 1 and the given name, enumerates it on the
		/// screen DC, then frees the unmanaged copy and the DC. Results arrive only through
		/// Report's side effects on symbolCharset, isOpenType and, while _doScripts is true, the
		/// script list.
		/// </summary>
		private void CheckFont(string name)
		{
			FontPicker.LogFont logfont = new FontPicker.LogFont();
			logfont.CharSet = 1;
			logfont.PitchAndFamily = 0;
			logfont.FaceName = name;
			CallBack lpEnumFontFamExProc = new CallBack(this.Report);
			IntPtr hdc = IntPtr.Zero;
			HandleRef hWnd = new HandleRef(null, IntPtr.Zero);
			hdc = FontPicker.GetDC(hWnd);
			IntPtr logFontPtr = IntPtr.Zero;
			logFontPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(FontPicker.LogFont)));
			// false because the freshly allocated block holds no earlier structure to release.
			Marshal.StructureToPtr(logfont, logFontPtr, false);
			FontPicker.EnumFontFamiliesEx(hdc, logFontPtr, lpEnumFontFamExProc, 0, 0);
			Marshal.FreeCoTaskMem(logFontPtr);
			FontPicker.ReleaseDC(hWnd, new HandleRef(null, hdc));
		}

		/// <summary>
		/// Called once per matching face and script; returning true lets enumeration go on. Each
		/// call overwrites symbolCharset, so after CheckFont it reflects the last callback.
		/// </summary>
		public bool Report(IntPtr lpelfe, IntPtr lpntme, int fontType, int lParam)
		{
			FontPicker.FontEnumInfo fontstruct = new FontPicker.FontEnumInfo();
			// The FontEnumInfo instance is filled in place from the native buffer.
			Marshal.PtrToStructure(lpelfe, fontstruct);
			this.symbolCharset = (fontstruct.ScriptName == "Symbol");
			// _doScripts is true only while the font selection handler refills the script list, so
			// other CheckFont calls leave the list alone; Contains keeps each script name once.
			if (this._doScripts && !this.comboBoxScript.Items.Contains(fontstruct.ScriptName))
			{
				this.comboBoxScript.Items.Add(fontstruct.ScriptName);
			}
			FontPicker.TextMetricInfo newtextmetricex = new FontPicker.TextMetricInfo();
			Marshal.PtrToStructure(lpntme, newtextmetricex);
			// For this full name the flag test below is skipped, so isOpenType keeps the value
			// from an earlier callback.
			if (fontstruct.FullName == "Arial Black Italic")
			{
				return true;
			}
			// NtmFlags is read only for TrueType faces. For other faces isOpenType is left
			// unchanged.
			if ((fontType & (int)FontType.TrueType) != 0)
			{
				this.isOpenType = ((newtextmetricex.NtmFlags & 262144) != 0);
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls and wires their handlers. Selecting a font refills the style
		/// list with the styles the family supports (in the order Regular, Bold, Italic, Bold
		/// Italic) and selects the first. It then rebuilds the scripts through CheckFont and
		/// restores the previous script if the new font has it. MeasureItem and DrawItem try
		/// Italic, Bold, then Regular, keeping the last font that constructs. DrawItem calls
		/// CheckFont per item to choose the OpenType or TrueType image. A symbol font's name is
		/// drawn first in the control's font. The sample Paint handler picks sample text by script
		/// name, and Ok and Apply run SizeIsOk first.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelFont = new Label();
			this.comboBoxFont = new ComboBox();
			this.labelFontStyle = new Label();
			this.labelSize = new Label();
			this.comboBoxFontStyle = new ComboBox();
			this.comboBoxSize = new ComboBox();
			this.groupBoxEffects = new GroupBox();
			this.checkBoxUnderline = new CheckBox();
			this.checkBoxStrikeout = new CheckBox();
			this.comboBoxScript = new ComboBox();
			this.labelScript = new Label();
			this.groupBoxSample = new GroupBox();
			this.labelSample = new Label();
			this.comboBoxColor = new ComboBox();
			this.labelColor = new Label();
			this.Ok = new Button();
			this.Apply = new Button();
			this.Cancel = new Button();
			this.groupBoxEffects.SuspendLayout();
			this.groupBoxSample.SuspendLayout();
			base.SuspendLayout();
			this.labelFont.Location = new Point(6, 6);
			this.labelFont.Name = "labelFont";
			this.labelFont.Size = new Size(150, 14);
			this.labelFont.TabIndex = 0;
			this.labelFont.Text = "Font:";
			this.comboBoxFont.DrawMode = DrawMode.OwnerDrawVariable;
			this.comboBoxFont.DropDownStyle = ComboBoxStyle.Simple;
			this.comboBoxFont.Location = new Point(6, 22);
			this.comboBoxFont.Name = "comboBoxFont";
			this.comboBoxFont.Size = new Size(150, 116);
			this.comboBoxFont.Sorted = true;
			this.comboBoxFont.TabIndex = 1;
			this.comboBoxFont.SelectedIndexChanged += delegate(object sender, EventArgs e)
			{
				this.comboBoxFontStyle.BeginUpdate();
				this.comboBoxFontStyle.Items.Clear();
				FontFamily fontFamily = new FontFamily(this.comboBoxFont.Text);
				if (fontFamily.IsStyleAvailable(FontStyle.Regular))
				{
					this.comboBoxFontStyle.Items.Add("Regular");
				}
				if (fontFamily.IsStyleAvailable(FontStyle.Bold))
				{
					this.comboBoxFontStyle.Items.Add("Bold");
				}
				if (fontFamily.IsStyleAvailable(FontStyle.Italic))
				{
					this.comboBoxFontStyle.Items.Add("Italic");
				}
				if (fontFamily.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
				{
					this.comboBoxFontStyle.Items.Add("Bold Italic");
				}
				this.comboBoxFontStyle.SelectedItem = this.comboBoxFontStyle.Items[0];
				this.comboBoxFontStyle.EndUpdate();
				this.comboBoxScript.BeginUpdate();
				this.comboBoxScript.Items.Clear();
				this._doScripts = true;
				this.CheckFont(this.comboBoxFont.Text);
				this._doScripts = false;
				if (this.comboBoxScript.Items.Contains(this.comboScriptText))
				{
					this.comboBoxScript.SelectedItem = this.comboScriptText;
				}
				else
				{
					this.comboBoxScript.SelectedItem = this.comboBoxScript.Items[0];
				}
				this.comboBoxScript.EndUpdate();
				this.labelSample.Invalidate();
				this.OnName_Changed(EventArgs.Empty);
				this.OnFont_Changed(EventArgs.Empty);
			};
			this.comboBoxFont.MeasureItem += delegate(object sender, MeasureItemEventArgs e)
			{
				if (this.listFontsInFont)
				{
					Font font = base.Font;
					string family = this.comboBoxFont.Items[e.Index].ToString();
					try
					{
						font = new Font(family, base.Font.Size, FontStyle.Italic);
					}
					catch
					{
					}
					try
					{
						Font next = new Font(family, base.Font.Size, FontStyle.Bold);
						if (font != base.Font) font.Dispose();
						font = next;
					}
					catch
					{
					}
					try
					{
						Font next = new Font(family, base.Font.Size, FontStyle.Regular);
						if (font != base.Font) font.Dispose();
						font = next;
					}
					catch
					{
					}
					SizeF sizeF = e.Graphics.MeasureString(family, font);
					if (font != base.Font) font.Dispose();
					if ((int)sizeF.Height > e.ItemHeight)
					{
						e.ItemHeight = (int)sizeF.Height;
					}
				}
			};
			this.comboBoxFont.DrawItem += delegate(object sender, DrawItemEventArgs e)
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				Rectangle bounds = e.Bounds;
				Brush brush = ((e.State & DrawItemState.Selected) != 0) ? SystemBrushes.HighlightText : new SolidBrush(base.ForeColor);
				this.CheckFont(this.comboBoxFont.Items[e.Index].ToString());
				if (this.showFontType)
				{
					if (this.isOpenType)
					{
						this.listBoxImages.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, 1);
					}
					else
					{
						this.listBoxImages.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, 0);
					}
					bounds.X += this.listBoxImages.ImageSize.Width;
				}
				Font font = base.Font;
				string text = this.comboBoxFont.Items[e.Index].ToString();
				if (this.listFontsInFont)
				{
					if (this.symbolCharset)
					{
						e.Graphics.DrawString(text, font, brush, bounds);
						bounds.X += (int)e.Graphics.MeasureString(text, font).Width + 2;
					}
					try
					{
						font = new Font(text, base.Font.Size, FontStyle.Italic);
					}
					catch
					{
					}
					try
					{
						Font next = new Font(text, base.Font.Size, FontStyle.Bold);
						if (font != base.Font) font.Dispose();
						font = next;
					}
					catch
					{
					}
					try
					{
						Font next = new Font(text, base.Font.Size, FontStyle.Regular);
						if (font != base.Font) font.Dispose();
						font = next;
					}
					catch
					{
					}
					int textHeight = (int)e.Graphics.MeasureString(text, font).Height;
					if (e.Bounds.Height > textHeight)
					{
						bounds.Y += (e.Bounds.Height - textHeight) / 2;
					}
				}
				e.Graphics.DrawString(text, font, brush, bounds);
				if (font != base.Font)
				{
					font.Dispose();
				}
				if (brush != SystemBrushes.HighlightText)
				{
					brush.Dispose();
				}
			};
			this.labelFontStyle.Location = new Point(164, 6);
			this.labelFontStyle.Name = "labelFontStyle";
			this.labelFontStyle.Size = new Size(84, 14);
			this.labelFontStyle.TabIndex = 2;
			this.labelFontStyle.Text = "Font Style:";
			this.labelSize.Location = new Point(256, 6);
			this.labelSize.Name = "labelSize";
			this.labelSize.Size = new Size(50, 14);
			this.labelSize.TabIndex = 3;
			this.labelSize.Text = "Size:";
			this.comboBoxFontStyle.DropDownStyle = ComboBoxStyle.Simple;
			this.comboBoxFontStyle.Location = new Point(164, 22);
			this.comboBoxFontStyle.Name = "comboBoxFontStyle";
			this.comboBoxFontStyle.Size = new Size(84, 116);
			this.comboBoxFontStyle.TabIndex = 4;
			this.comboBoxFontStyle.SelectedIndexChanged += delegate(object sender, EventArgs e)
			{
				this.labelSample.Invalidate();
				this.OnStyle_Changed(EventArgs.Empty);
				this.OnFont_Changed(EventArgs.Empty);
			};
			this.comboBoxSize.DropDownStyle = ComboBoxStyle.Simple;
			this.comboBoxSize.Location = new Point(256, 22);
			this.comboBoxSize.Name = "comboBoxSize";
			this.comboBoxSize.Size = new Size(50, 116);
			this.comboBoxSize.TabIndex = 5;
			this.comboBoxSize.Text = "8";
			this.comboBoxSize.SelectedIndexChanged += delegate(object sender, EventArgs e)
			{
				this.labelSample.Invalidate();
				this.OnSize_Changed(EventArgs.Empty);
				this.OnFont_Changed(EventArgs.Empty);
			};
			this.groupBoxEffects.Controls.AddRange(new Control[]
			{
				this.checkBoxUnderline,
				this.checkBoxStrikeout
			});
			this.groupBoxEffects.Location = new Point(9, 146);
			this.groupBoxEffects.Name = "groupBoxEffects";
			this.groupBoxEffects.Size = new Size(139, 60);
			this.groupBoxEffects.TabIndex = 6;
			this.groupBoxEffects.TabStop = false;
			this.groupBoxEffects.Text = "Effects";
			this.checkBoxUnderline.Location = new Point(20, 38);
			this.checkBoxUnderline.Name = "checkBoxUnderline";
			this.checkBoxUnderline.Size = new Size(104, 16);
			this.checkBoxUnderline.TabIndex = 1;
			this.checkBoxUnderline.Text = "Underline";
			this.checkBoxUnderline.CheckStateChanged += delegate(object sender, EventArgs e)
			{
				this.labelSample.Invalidate();
				this.OnEffects_Changed(EventArgs.Empty);
				this.OnFont_Changed(EventArgs.Empty);
			};
			this.checkBoxStrikeout.Location = new Point(20, 18);
			this.checkBoxStrikeout.Name = "checkBoxStrikeout";
			this.checkBoxStrikeout.Size = new Size(104, 16);
			this.checkBoxStrikeout.TabIndex = 0;
			this.checkBoxStrikeout.Text = "Strikeout";
			this.checkBoxStrikeout.CheckStateChanged += delegate(object sender, EventArgs e)
			{
				this.labelSample.Invalidate();
				this.OnEffects_Changed(EventArgs.Empty);
				this.OnFont_Changed(EventArgs.Empty);
			};
			this.comboBoxScript.Location = new Point(164, 165);
			this.comboBoxScript.Name = "comboBoxScript";
			this.comboBoxScript.Size = new Size(139, 21);
			this.comboBoxScript.TabIndex = 7;
			this.comboBoxScript.SelectedIndexChanged += delegate(object sender, EventArgs e)
			{
				this.comboScriptText = this.comboBoxScript.SelectedItem.ToString();
				this.labelSample.Invalidate();
			};
			this.labelScript.Location = new Point(164, 146);
			this.labelScript.Name = "labelScript";
			this.labelScript.Size = new Size(139, 14);
			this.labelScript.TabIndex = 8;
			this.labelScript.Text = "Script:";
			this.groupBoxSample.Controls.AddRange(new Control[]
			{
				this.labelSample
			});
			this.groupBoxSample.Location = new Point(9, 231);
			this.groupBoxSample.Name = "groupBoxSample";
			this.groupBoxSample.Size = new Size(294, 57);
			this.groupBoxSample.TabIndex = 9;
			this.groupBoxSample.TabStop = false;
			this.groupBoxSample.Text = "Sample";
			this.labelSample.BorderStyle = BorderStyle.Fixed3D;
			this.labelSample.Location = new Point(9, 18);
			this.labelSample.Name = "labelSample";
			this.labelSample.Size = new Size(276, 30);
			this.labelSample.TabIndex = 0;
			this.labelSample.Paint += delegate(object sender, PaintEventArgs e)
			{
				// Assigned only when it differs: under Mono every Font assignment repaints the label.
				// The font replaced is disposed unless it is the parent's, and so is an unused one.
				Font selected = this.SelectedFont;
				Font old = this.labelSample.Font;
				if (!old.Equals(selected))
				{
					this.labelSample.Font = selected;
					if (old != this.labelSample.Parent.Font)
					{
						old.Dispose();
					}
				}
				else
				{
					selected.Dispose();
				}
				string sample;
				switch (this.comboBoxScript.Text)
				{
				case "Hebrew":
					sample = "AaBbתשסנ";
					break;
				case "Arabic":
					sample = "AaBbزوەدج";
					break;
				case "Greek":
					sample = "AaBbΑαΒβ";
					break;
				case "Turkish":
					sample = "AaBbĞğŞş";
					break;
				case "Cyrillic":
					sample = "AaBbБбФф";
					break;
				case "Thai":
					sample = "AaBbอักษรไทย";
					break;
				case "Vietnamese":
					sample = "AaBbƠơƯư";
					break;
				case "Central European":
					sample = "AaBbÁáÔô";
					break;
				default:
					sample = "AaBbYyZz";
					break;
				}
				Color color = Color.FromName(this.comboBoxColor.Text);
				SizeF sizeF = e.Graphics.MeasureString(sample, this.labelSample.Font);
				using (Brush brush = new SolidBrush(color))
				{
					e.Graphics.DrawString(sample, this.labelSample.Font, brush, this.labelSample.ClientRectangle.Left + (this.labelSample.ClientRectangle.Width - sizeF.Width) / 2f, this.labelSample.ClientRectangle.Top + (this.labelSample.ClientRectangle.Height - sizeF.Height) / 2f);
				}
			};
			this.comboBoxColor.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxColor.Location = new Point(164, 204);
			this.comboBoxColor.MaxDropDownItems = 10;
			this.comboBoxColor.Name = "comboBoxColor";
			this.comboBoxColor.Size = new Size(139, 21);
			this.comboBoxColor.TabIndex = 10;
			this.comboBoxColor.SelectedIndexChanged += delegate(object sender, EventArgs e)
			{
				this.labelSample.Invalidate();
				this.OnColor_Changed(EventArgs.Empty);
				this.OnFont_Changed(EventArgs.Empty);
			};
			this.comboBoxColor.DrawItem += delegate(object sender, DrawItemEventArgs e)
			{
				e.DrawBackground();
				e.DrawFocusRectangle();
				Brush brush = ((e.State & DrawItemState.Selected) != 0) ? SystemBrushes.HighlightText : new SolidBrush(this.ForeColor);
				int height = e.Bounds.Height - 4;
				int width = 24;
				Rectangle rectangle = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, width, height);
				Pen pen = new Pen(this.ForeColor);
				e.Graphics.DrawRectangle(pen, rectangle);
				Brush swatch = new SolidBrush(Color.FromName(this.comboBoxColor.Items[e.Index].ToString()));
				e.Graphics.FillRectangle(swatch, rectangle);
				Rectangle bounds = e.Bounds;
				bounds.X += width + 4;
				e.Graphics.DrawString(this.comboBoxColor.Items[e.Index].ToString(), this.Font, brush, bounds);
				pen.Dispose();
				swatch.Dispose();
				if (brush != SystemBrushes.HighlightText)
				{
					brush.Dispose();
				}
			};
			this.labelColor.Location = new Point(164, 189);
			this.labelColor.Name = "labelColor";
			this.labelColor.Size = new Size(139, 14);
			this.labelColor.TabIndex = 11;
			this.labelColor.Text = "Color:";
			this.Ok.Location = new Point(18, 294);
			this.Ok.Name = "Ok";
			this.Ok.TabIndex = 12;
			this.Ok.Text = "Ok";
			this.Ok.Click += delegate(object sender, EventArgs e)
			{
				if (!this.SizeIsOk())
				{
					MessageBox.Show("The size must be a valid number.", "Font", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				this.OnOk_Click(EventArgs.Empty);
			};
			this.Apply.Location = new Point(117, 294);
			this.Apply.Name = "Apply";
			this.Apply.TabIndex = 13;
			this.Apply.Text = "Apply";
			this.Apply.Click += delegate(object sender, EventArgs e)
			{
				if (!this.SizeIsOk())
				{
					MessageBox.Show("The size must be a valid number.", "Font", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				this.OnApply_Click(EventArgs.Empty);
			};
			this.Cancel.Location = new Point(216, 294);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 14;
			this.Cancel.Text = "Cancel";
			this.Cancel.Click += delegate(object sender, EventArgs e)
			{
				this.OnCancel_Click(EventArgs.Empty);
			};
			base.Controls.AddRange(new Control[]
			{
				this.Cancel,
				this.Apply,
				this.Ok,
				this.labelColor,
				this.comboBoxColor,
				this.groupBoxSample,
				this.labelScript,
				this.comboBoxScript,
				this.groupBoxEffects,
				this.comboBoxSize,
				this.comboBoxFontStyle,
				this.labelSize,
				this.labelFontStyle,
				this.comboBoxFont,
				this.labelFont
			});
			base.Name = "FontPicker";
			base.Size = new Size(312, 324);
			this.groupBoxEffects.ResumeLayout(false);
			this.groupBoxSample.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Places the parts that the Show* options leave visible and sizes the control to them.
		/// </summary>
		internal void LayoutControls()
		{
			// FontPickerLayout.Arrange receives the style and size group, the effects box, the
			// script and color pairs, the sample box and the three buttons, followed by the seven
			// Show flags; its returned size becomes the client size.
			base.ClientSize = FontPickerLayout.Arrange(new Control[] { labelFontStyle, comboBoxFontStyle, labelSize, comboBoxSize },
				groupBoxEffects, new Control[] { labelScript, comboBoxScript }, new Control[] { labelColor, comboBoxColor }, groupBoxSample,
				Ok, Apply, Cancel, showFontOnly, showEffects, showScript, showColor, showSample, showButtons, showApply);
		}

		/// <summary>
		/// Layout runs on every paint, and the border is drawn after the base paint so it sits on
		/// top of it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			LayoutControls();
			base.OnPaint(e);
			DrawBorder(e.Graphics);
		}

		/// <summary>
		/// For FixedSingle the width and height shrink by the pen width so the right and bottom
		/// edges stay inside: a 312 by 324 client area with _border 1 draws a rectangle from 0,0
		/// sized 311 by 323. Fixed3D draws a sunken edge, and None draws nothing.
		/// </summary>
		protected virtual void DrawBorder(Graphics g)
		{
			if (this._borderStyle == BorderStyle.FixedSingle)
			{
				g.DrawRectangle(new Pen(this.ForeColor, this._border), base.ClientRectangle.X, base.ClientRectangle.Y, base.ClientRectangle.Width - this._border, base.ClientRectangle.Height - this._border);
				return;
			}
			if (this._borderStyle == BorderStyle.Fixed3D)
			{
				ControlPaint.DrawBorder3D(g, base.ClientRectangle, Border3DStyle.Sunken);
			}
		}

		/// <summary>
		/// Accepts the typed size only if it parses and lies in (0, 99999). It must also be at
		/// least MinSize and, when MaxSize is non-zero, at most MaxSize. Non-numeric text leaves
		/// size at -1, so it fails. With MinSize 10 and MaxSize 0, "12.5" passes and "9" fails.
		/// </summary>
		private bool SizeIsOk()
		{
			float size = -1f;
			try
			{
				// The text is parsed in the current culture; a parse failure is caught and leaves
				// size at -1.
				size = float.Parse(this.comboBoxSize.Text);
			}
			catch
			{
			}
			if (size > 0f && size < 99999f)
			{
				if (this.MaxSize != 0)
				{
					if (size <= this.MaxSize && size >= this.MinSize)
					{
						return true;
					}
				}
				else if (size >= this.MinSize)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Matches the size InitializeComponent gives the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				return new Size(312, 324);
			}
		}

		/// <summary>
		/// Hides UserControl.BorderStyle, so the border is drawn only by DrawBorder using
		/// _borderStyle and _border.
		/// </summary>
		[DefaultValue(BorderStyle.FixedSingle)]
		[Category("Appearance")]
		[Description("The border style of the control.")]
		public new BorderStyle BorderStyle
		{
			get
			{
				return this._borderStyle;
			}
			set
			{
				// Only a real change updates the pen width and repaints.
				if (this._borderStyle != value)
				{
					this._borderStyle = value;
					if (this._borderStyle == BorderStyle.None)
					{
						this._border = 0;
					}
					else if (this._borderStyle == BorderStyle.FixedSingle)
					{
						this._border = 1;
					}
					else
					{
						this._border = SystemInformation.Border3DSize.Width;
					}
					base.Invalidate();
				}
			}
		}

		[Description("The selected font.")]
		[Browsable(true)]
		[DefaultValue(typeof(Font), "Microsoft Sans Serif")]
		[Category("Misc")]
		public Font SelectedFont
		{
			// Returns a new Font on every call, which the caller must dispose; the sample Paint
			// handler does so. Style text that matches none of the four names gives Regular.
			get
			{
				FontStyle fontStyle = FontStyle.Regular;
				if (this.comboBoxFontStyle.Text == "Regular")
				{
					fontStyle = FontStyle.Regular;
				}
				else if (this.comboBoxFontStyle.Text == "Bold")
				{
					fontStyle = FontStyle.Bold;
				}
				else if (this.comboBoxFontStyle.Text == "Italic")
				{
					fontStyle = FontStyle.Italic;
				}
				else if (this.comboBoxFontStyle.Text == "Bold Italic")
				{
					fontStyle = FontStyle.Bold | FontStyle.Italic;
				}
				if (this.checkBoxStrikeout.Checked)
				{
					fontStyle |= FontStyle.Strikeout;
				}
				if (this.checkBoxUnderline.Checked)
				{
					fontStyle |= FontStyle.Underline;
				}
				// The getter has a side effect: an invalid size is replaced by the first listed
				// size, so "abc" with a list starting at 8 becomes "8".
				if (!this.SizeIsOk())
				{
					this.comboBoxSize.Text = this.comboBoxSize.Items[0].ToString();
				}
				return new Font(this.comboBoxFont.Text, float.Parse(this.comboBoxSize.Text), fontStyle);
			}
			// The setter sets and clears the effect boxes, and a font with neither bold nor italic
			// sets the style to Regular.
			set
			{
				this.comboBoxFont.Text = value.Name;
				// Written in the current culture, the same culture SizeIsOk parses with.
				this.comboBoxSize.Text = value.Size.ToString();
				this.checkBoxUnderline.Checked = value.Underline;
				this.checkBoxStrikeout.Checked = value.Strikeout;
				if (value.Bold && value.Italic)
				{
					this.comboBoxFontStyle.Text = "Bold Italic";
					return;
				}
				if (value.Bold)
				{
					this.comboBoxFontStyle.Text = "Bold";
					return;
				}
				if (value.Italic)
				{
					this.comboBoxFontStyle.Text = "Italic";
					return;
				}
				this.comboBoxFontStyle.Text = "Regular";
			}
		}

		[DefaultValue(typeof(Color), "Black")]
		[Category("Misc")]
		[Browsable(true)]
		[Description("The selected font color.")]
		public Color SelectedColor
		{
			get
			{
				// An empty color box falls back to the control's ForeColor.
				if (this.comboBoxColor.Text == "")
				{
					return this.ForeColor;
				}
				return Color.FromName(this.comboBoxColor.Text);
			}
			set
			{
				// Selection is by color name, matching the names InitColorList stores.
				this.comboBoxColor.SelectedItem = value.Name;
			}
		}

		[Category("Misc")]
		[Description("The maximum point size that can be Selected (or zero to disable).")]
		[DefaultValue(0)]
		[Browsable(true)]
		public int MaxSize
		{
			get
			{
				return this.maxPointSize;
			}
			set
			{
				// Negative and unchanged values are ignored. A non-zero maximum below the minimum
				// pulls the minimum down, so with min 20, setting max 12 makes min 12 and the list
				// holds only 12.
				if (this.maxPointSize != value && value >= 0)
				{
					this.maxPointSize = value;
					if (this.maxPointSize < this.minPointSize && this.maxPointSize != 0)
					{
						this.minPointSize = this.maxPointSize;
					}
					this.InitSizes();
				}
			}
		}

		[Category("Misc")]
		[Description("The minimum point size that can be Selected (or zero to disable).")]
		[DefaultValue(0)]
		[Browsable(true)]
		public int MinSize
		{
			get
			{
				return this.minPointSize;
			}
			set
			{
				// A minimum above a non-zero maximum raises the maximum to match, so with max 12,
				// setting min 14 makes max 14 and the list holds only 14; the size list is then
				// rebuilt.
				if (this.minPointSize != value && value >= 0)
				{
					this.minPointSize = value;
					if (this.minPointSize > this.maxPointSize && this.maxPointSize != 0)
					{
						this.maxPointSize = this.minPointSize;
					}
					this.InitSizes();
				}
			}
		}

		[DefaultValue(false)]
		[Description("Controls whether to show the Ok and Cancel buttons.")]
		[Browsable(true)]
		[Category("Misc")]
		public bool ShowButtons
		{
			get
			{
				return this.showButtons;
			}
			set
			{
				// Invalidate is enough because OnPaint re-runs LayoutControls with the new flag;
				// the other Show* setters rely on the same path.
				this.showButtons = value;
				base.Invalidate();
			}
		}

		[Description("Controls whether to show the Apply button.")]
		[DefaultValue(true)]
		[Category("Misc")]
		[Browsable(true)]
		public bool ShowApply
		{
			get
			{
				return this.showApply;
			}
			set
			{
				this.showApply = value;
				base.Invalidate();
			}
		}

		[Category("Misc")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Description("Controls whether to show the sample window.")]
		public bool ShowSample
		{
			get
			{
				return this.showSample;
			}
			set
			{
				this.showSample = value;
				base.Invalidate();
			}
		}

		[Description("Controls whether to show the underline and strikeout choice.")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Category("Misc")]
		public bool ShowEffects
		{
			get
			{
				return this.showEffects;
			}
			set
			{
				this.showEffects = value;
				base.Invalidate();
			}
		}

		[Description("Controls whether to show a script choice.")]
		[Category("Misc")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool ShowScript
		{
			get
			{
				return this.showScript;
			}
			set
			{
				this.showScript = value;
				base.Invalidate();
			}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		[Category("Misc")]
		[Description("Controls whether to show a color choice.")]
		public bool ShowColor
		{
			get
			{
				return this.showColor;
			}
			set
			{
				this.showColor = value;
				base.Invalidate();
			}
		}

		[Category("Misc")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Description("Controls whether to list the font names in their font.")]
		public bool ListInFont
		{
			get
			{
				return this.listFontsInFont;
			}
			set
			{
				// Refresh repaints the font list so DrawItem uses the new setting.
				this.listFontsInFont = value;
				this.comboBoxFont.Refresh();
			}
		}

		[Category("Misc")]
		[Description("Controls whether to show a font type bitmap.")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool ShowBitmap
		{
			get
			{
				return this.showFontType;
			}
			set
			{
				this.showFontType = value;
				this.comboBoxFont.Refresh();
			}
		}

		[DefaultValue(false)]
		[Category("Misc")]
		[Description("Controls whether to show only the list of fonts.")]
		[Browsable(true)]
		public bool ShowFontOnly
		{
			get
			{
				return this.showFontOnly;
			}
			set
			{
				this.showFontOnly = value;
				base.Invalidate();
			}
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("Controls whether to include the system colors in the color list.")]
		[Category("Misc")]
		public bool IncludeSystemColors
		{
			get
			{
				return this.includeSystemColors;
			}
			set
			{
				this.includeSystemColors = value;
				// Rebuilding the list resets the selection to Black.
				this.InitColorList();
				this.comboBoxColor.Refresh();
			}
		}

		[DefaultValue(false)]
		[Browsable(true)]
		[Description("Controls whether to exclude symbol character sets.")]
		[Category("Misc")]
		public bool ExcludeSymbols
		{
			get
			{
				return this.excludeSymbols;
			}
			set
			{
				this.excludeSymbols = value;
				// Rebuilding runs CheckFont for every installed family when exclusion is on, and
				// it resets the selection to the default font's name.
				this.InitFontList();
			}
		}

		private BorderStyle _borderStyle = BorderStyle.FixedSingle;

		/// <summary>
		/// Pen width for the FixedSingle border; 1 matches the default style.
		/// </summary>
		private int _border = 1;

		/// <summary>
		/// Index 0 holds the TrueType image and index 1 the OpenType image.
		/// </summary>
		private ImageList listBoxImages = new ImageList();

		private bool excludeSymbols;

		/// <summary>
		/// Written by Report and read right after CheckFont by InitFontList and the font DrawItem
		/// handler.
		/// </summary>
		private bool symbolCharset;

		private bool _doScripts;

		/// <summary>
		/// Last chosen script, restored after a font change when the new font offers it.
		/// </summary>
		private string comboScriptText = "";

		/// <summary>
		/// Set by Report for TrueType faces and read by DrawItem right after CheckFont.
		/// </summary>
		private bool isOpenType;

		private bool includeSystemColors;

		private bool listFontsInFont = true;

		private bool showFontType = true;

		/// <summary>
		/// Zero leaves this bound open; the MinSize and MaxSize setters keep a non-zero max at or
		/// above the min.
		/// </summary>
		private int minPointSize;

		private int maxPointSize;

		private bool showButtons;

		private bool showApply = true;

		private bool showSample = true;

		private bool showEffects = true;

		private bool showScript = true;

		private bool showColor = true;

		private bool showFontOnly;

		/// <summary>
		/// Must stay ascending: InitSizes turns inRange on at the first entry that reaches the
		/// minimum and never turns it off.
		/// </summary>
		private static int[] _fontSizes = new int[]
		{
			8,
			9,
			10,
			11,
			12,
			14,
			16,
			18,
			20,
			22,
			24,
			26,
			28,
			36,
			48,
			72
		};

		private Label labelFont;

		private Label labelFontStyle;

		private Label labelSize;

		private ComboBox comboBoxFont;

		private ComboBox comboBoxFontStyle;

		private GroupBox groupBoxEffects;

		private CheckBox checkBoxUnderline;

		private CheckBox checkBoxStrikeout;

		private ComboBox comboBoxSize;

		private ComboBox comboBoxScript;

		private Label labelScript;

		private GroupBox groupBoxSample;

		private Label labelSample;

		private ComboBox comboBoxColor;

		private Label labelColor;

		private Button Apply;

		private Button Ok;

		private Button Cancel;

		private IContainer components;

		private EventHandler Ok_ClickedEvent;

		private EventHandler Apply_ClickedEvent;

		private EventHandler Cancel_ClickedEvent;

		private EventHandler Name_ChangedEvent;

		private EventHandler Size_ChangedEvent;

		private EventHandler Style_ChangedEvent;

		private EventHandler Effects_ChangedEvent;

		private EventHandler Font_ChangedEvent;

		private EventHandler Color_ChangedEvent;

		/// <summary>
		/// Bits of the fontType argument that EnumFontFamiliesEx passes to Report; only TrueType is
		/// tested.
		/// </summary>
		[Flags]
		private enum FontType : int
		{
			Raster = 1,
			Device = 2,
			TrueType = 4
		}

		/// <summary>
		/// Sequential layout copied byte for byte to native memory by Marshal.StructureToPtr, so
		/// the order and types of the fields must not change.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private class LogFont
		{
			public int Height;

			public int Width;

			public int Escapement;

			public int Orientation;

			public int Weight;

			public byte Italic;

			public byte Underline;

			public byte StrikeOut;

			public byte CharSet;

			public byte OutPrecision;

			public byte ClipPrecision;

			public byte Quality;

			public byte PitchAndFamily;

			/// <summary>
			/// The marshaller stores the face name in a fixed 32-character buffer.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string FaceName;
		}

		/// <summary>
		/// Filled from the second callback pointer by position; NtmFlags must stay after the fields
		/// before it for Report's flag test to read the right value.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private class TextMetricInfo
		{
			public int Height;

			public int Ascent;

			public int Descent;

			public int InternalLeading;

			public int ExternalLeading;

			public int AveCharWidth;

			public int MaxCharWidth;

			public int Weight;

			public int Overhang;

			public int DigitizedAspectX;

			public int DigitizedAspectY;

			public char FirstChar;

			public char LastChar;

			public char DefaultChar;

			public char BreakChar;

			public byte Italic;

			public byte Underlined;

			public byte StruckOut;

			public byte PitchAndFamily;

			public byte CharSet;

			public int NtmFlags;

			public int SizeEM;

			public int CellHeight;

			public int AvgWidth;
		}

		/// <summary>
		/// Filled from the first callback pointer; FullName and ScriptName feed Report's checks and
		/// the script list.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private class FontEnumInfo
		{
			public FontPicker.LogFont LogFontData;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
			public string FullName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string StyleName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string ScriptName;
		}
	}
}
