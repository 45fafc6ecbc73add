/*
 * A borderless Windows Forms popup lets the user choose a font family, style, size, underline and
 * strikeout, script and colour, shows a live sample, and reports each change through its own
 * events. The constructor builds the controls and fills three lists: sizes come from a fixed table
 * filtered by MinSize and MaxSize, colours from the known colours, and fonts from the installed
 * families. Selecting a family refills the style and script lists. Script names and the symbol and
 * OpenType flags come from a GDI font enumeration whose callback, Report, writes them into shared
 * fields that callers of getScriptName read right after it returns. Every paint re-runs the layout
 * so the Show* options apply after Invalidate, and AdjustPosition places the popup beside its
 * associated control and keeps it on screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ObdaTra
{
    /// <summary>
    /// FontPickerPopup - a Dialog Box used to pick fonts
    /// </summary>
    [ToolboxBitmap(typeof(Win32Methods), "Resources.FontPickerPopup.bmp")]
    public class FontPickerPopup : Form
    {
        #region Constants

        /// <summary>
        /// Bit values matched against the fontType argument GDI passes to Report; only the
        /// TrueTypeFont bit is tested, and it decides whether the OpenType flag is read.
        /// </summary>
        [Flags]
        private enum FontType
        {

            TrueTypeFont = 0x0004,
            RasterFont = 0x0001,
            DeviceFont = 0x0002,
        }

        /// <summary>
        /// Character lengths of the fixed-size name fields in the marshalled structures; they must
        /// match the native layout, or every later field is read from the wrong offset.
        /// </summary>
        const int LF_FACESIZE = 32;
        const int LF_FULLFACESIZE = 64;
        const int RASTER_FONTTYPE = 1;
        internal const int GwlStyle = -16;
        internal const long WsChild = 0x40000000L;

        // Calls EnumFontFamiliesEx() Windows API in gdi32.dll
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern int EnumFontFamiliesEx(IntPtr hdc, IntPtr plf, CallBack x, int y, int z);

        // Calls GetDC() Windows API in user32.dll
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetDC(HandleRef hWnd);

        // Calls ReleaseDC() Windows API in user32.dll
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ReleaseDC(HandleRef hWnd, HandleRef hDC);

        [DllImport("user32.dll")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, long p2);
        #endregion

        #region Members

        private BorderStyle borderStyle = BorderStyle.FixedSingle;
        /// <summary>
        /// Pen width DrawBorder uses; the BorderStyle setter keeps it in step with borderStyle.
        /// </summary>
        private int borderThickness = 1;
        /// <summary>
        /// Shared table of offered point sizes in ascending order. populateSizes relies on that
        /// order, because it starts at the first entry not below MinSize and leaves out entries
        /// above MaxSize.
        /// </summary>
        private static int[] sizes = new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
        private Label labelFont;
        private ComboBox comboBoxFont;
        private Label labelFontStyle;
        private Label labelSize;
        private ComboBox comboBoxFontStyle;
        private ComboBox comboBoxSize;
        private GroupBox groupBoxEffects;
        private CheckBox checkBoxUnderline;
        private CheckBox checkBoxStrikeout;
        private Label labelScript;
        private ComboBox comboBoxScript;
        private GroupBox groupBoxSample;
        private Label labelSample;
        private System.ComponentModel.IContainer components;
        private ImageList bitmapTypes = new ImageList();
        /// <summary>
        /// Last script chosen in comboBoxScript; when a new family is picked, this script stays
        /// selected if the family offers it.
        /// </summary>
        private string scriptName = "";
        private ComboBox comboBoxColor;
        private Label labelColor;
        internal Button OkButton;
        internal Button ApplyButton;
        internal new Button CancelButton;
        /// <summary>
        /// Zero means no lower bound; the MinSize and MaxSize setters keep it no greater than
        /// maxSize whenever maxSize is non-zero.
        /// </summary>
        private int minSize = 0;
        /// <summary>
        /// Zero means no upper bound; validateFontSize and populateSizes both treat zero this way.
        /// </summary>
        private int maxSize = 0;
        private bool excludeSymbols = false;
        /// <summary>
        /// Set only around the getScriptName call made when a family is selected, so Report adds
        /// script names to comboBoxScript then and not while list items are drawn or symbol faces
        /// are filtered.
        /// </summary>
        private bool findScript = false;
        /// <summary>
        /// Written by Report for each enumerated entry and read right after getScriptName returns,
        /// so it describes the last entry the enumeration reported for that face.
        /// </summary>
        private bool symbols = false;
        /// <summary>
        /// Written by Report only when the entry is TrueType; comboBoxFont_DrawItem reads it to
        /// choose the item bitmap.
        /// </summary>
        private bool openType = false;
        private bool showSystemColors = false;
        private bool listInFont = true;
        private bool showButtons = true;
        private bool showApply = true;
        private bool showSample = true;
        private bool showEffects = true;
        private bool showScript = true;
        private bool showColor = true;
        private bool showFontAsBitmap = true;
        private bool showFontOnly = false;
        /// <summary>
        /// Control the popup is placed against; AdjustPosition needs it to be non-null.
        /// </summary>
        private Control popupControl = null;
        private PopupPosition popupPosition = PopupPosition.Bottom;

        #endregion
        #region Constructors
        /// <summary>
        /// Constructor for the font picker.
        /// </summary>
        /// <param name="myControl">The control to be associated with.</param>
        public FontPickerPopup(Control myControl)
        {
            // Must run first, because it creates the combo boxes that the populate calls below
            // fill.
            InitializeComponent();

            // Painting goes through an off-screen buffer, which matters because every OnPaint also
            // re-runs the layout.
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // set associated control
            popupControl = myControl;

            // populate size table
            this.populateSizes();

            // add bitmaps for font types
            Bitmap trueTypeBitmap = new
            Bitmap(typeof(Win32Methods), "Resources.truetype.bmp");
            // Image index 0 is the TrueType bitmap and index 1 the OpenType one;
            // comboBoxFont_DrawItem draws by these indices, so the order of these Add calls
            // matters.
            bitmapTypes.Images.Add(trueTypeBitmap);
            Bitmap openTypeBitmap = new
            Bitmap(typeof(Win32Methods), "Resources.opentype.bmp");
            bitmapTypes.Images.Add(openTypeBitmap);
            // Pixels of this magenta are left transparent when the type bitmaps are painted into
            // the font list.
            bitmapTypes.TransparentColor = Color.FromArgb(255,
            0, 255);

            // populate color table
            populateColorCombo();

            // populate font table
            this.populateFontCombo();
        }
        #endregion

        #region InstalledFont Functions

        /// <summary>
        /// Names of the KnownColor values are stored as strings and turned back into colours with
        /// Color.FromName whenever they are drawn or read. System colours are skipped unless
        /// IncludeSystemColors is set, and Black is selected at the end.
        /// </summary>
        private void populateColorCombo()
        {
            Array enumvals = Enum.GetValues(typeof(KnownColor));

            comboBoxColor.BeginUpdate();
            comboBoxColor.Items.Clear();
            foreach
            (KnownColor enumval in enumvals)
            {
                Color col = Color.FromKnownColor(enumval);
                // IsSystemColor marks the colours tied to the desktop theme, such as window and
                // control colours; these are listed only when showSystemColors is true.
                if (!(col.IsSystemColor) || showSystemColors)
                    comboBoxColor.Items.Add(col.Name.ToString());
            }

            comboBoxColor.SelectedItem = Color.Black.Name;
            comboBoxColor.EndUpdate();

        }

        /// <summary>
        /// Lists every installed family name. With ExcludeSymbols set, each family is first
        /// enumerated through getScriptName and skipped if Report flagged it as a symbol face.
        /// Selecting the dialog's default font at the end, when that name is listed, raises
        /// comboBoxFont_SelectedIndexChanged, which fills the style and script lists.
        /// </summary>
        private void populateFontCombo()
        {
            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();

            comboBoxFont.BeginUpdate();
            comboBoxFont.Items.Clear();
            for
            (int i = 0; i < fonts.Families.Length; i++)
            {
                if (excludeSymbols)
                {
                    getScriptName(fonts.Families[i].Name);
                    // symbols describes only the face just enumerated, so this test must follow
                    // the call directly.
                    if (symbols)
                        continue;
                }

                comboBoxFont.Items.Add(fonts.Families[i].Name);
            }

            comboBoxFont.SelectedItem = DefaultFont.Name;
            comboBoxFont.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the size list from the shared table. Once an entry reaches minSize, every later
        /// entry is a candidate, and each is added only if maxSize is zero or the entry does not
        /// exceed it. Example: minSize 13 and maxSize 24 give 14, 16, 18, 20, 22, 24; both zero
        /// give all sixteen sizes.
        /// </summary>
        private void populateSizes()
        {
            comboBoxSize.BeginUpdate();
            comboBoxSize.Items.Clear();

            bool began = false;
            // A zero minimum starts the list at the first table entry.
            if (minSize == 0)
                began = true;
            for
            (int i = 0; i < sizes.Length; i++)
            {
                // Once began is true it stays true, so the entries taken form one run that starts
                // at the first entry at or above minSize.
                if (!began && sizes[i] >= minSize)
                    began = true;

                if (began)
                {
                    if (maxSize == 0 || sizes[i] <= maxSize)
                        comboBoxSize.Items.Add(sizes[i]);
                }
            }

            comboBoxSize.EndUpdate();
        }
        // Enumerate the scripts of a font family
        private void getScriptName(string systemName)
        {
            // Runs a GDI font enumeration for one face name. Report is called for each entry found
            // and leaves its results in symbols, openType and, when findScript is set,
            // comboBoxScript. This method returns nothing itself.
            LogFont e = new LogFont();
            e.charSet = 1;
            e.pitchAndFamily = 0;
            // Only the face name, character-set and pitch fields are set; the rest stay zero.
            // ByValTStr marshalling copies the name into the fixed LF_FACESIZE field, so a longer
            // name is cut to fit.
            e.faceName = systemName;

            // EnumFontFamiliesEx calls back before it returns, so this local delegate only has to
            // live for that call.
            CallBack cbe = new CallBack(this.Report);

            IntPtr hdc = new IntPtr();
            // A null window handle makes GetDC return the device context for the whole screen,
            // which is released with the same null handle at the end.
            hdc = GetDC(new HandleRef(null, IntPtr.Zero));

            IntPtr lpLogfont = IntPtr.Zero;
            // The LogFont is copied into unmanaged memory because the import takes a raw pointer;
            // the block is freed right after the enumeration returns and before the device context
            // is released.
            lpLogfont = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(LogFont)));

            Marshal.StructureToPtr(e, lpLogfont, false);
            // If the face yields no entries, Report is never called, and symbols, openType and the
            // script list keep their earlier contents.
            EnumFontFamiliesEx(hdc, lpLogfont, cbe, 0, 0);
            Marshal.FreeCoTaskMem(lpLogfont);
            ReleaseDC(new HandleRef(null, IntPtr.Zero), new HandleRef(null, hdc));
        }

        /// <summary>
        /// Called for each enumerated font obtained by EnumFontFamiliesEx in getScriptName().
        /// </summary>
        /// <returns>Always returns true to continue enumeration until no more fonts exist.
        /// </returns>

        public bool Report(IntPtr lpelfe, IntPtr lpntme, int fontType, int lParam)
        {
            // Must keep the parameter order and types of the CallBack delegate. lpelfe is copied
            // into an EnumLogFont and lpntme into a TextMetric before their fields are read.
            EnumLogFont enumLogFont = new EnumLogFont();

            Marshal.PtrToStructure(lpelfe, enumLogFont);

            // Overwritten on every call, so once the enumeration ends it holds the result for the
            // last entry reported; an entry whose script name is Symbol sets it true.
            symbols = enumLogFont.scriptName == "Symbol";

            // Adds each distinct script name once, and only while a family selection is refilling
            // the script list.
            if
            (findScript && !comboBoxScript.Items.Contains(enumLogFont.scriptName))
                comboBoxScript.Items.Add(enumLogFont.scriptName);

            TextMetric nTextMetric = new TextMetric();

            Marshal.PtrToStructure(lpntme, nTextMetric);

            // For this full face name the callback returns before the TrueType check, so openType
            // keeps whatever the previous entry set.
            if (enumLogFont.fullName == "Arial Black Italic")
                return (true);

            // Only TrueType entries update openType; it becomes true when bit 0x00040000 is set in
            // the text-metric flags.
            if ((fontType & (int)FontType.TrueTypeFont) > 0)
                openType = (nTextMetric.flags & 0x00040000) > 0;

            return (true);

        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization, when
            // disposing is false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and places every child control and hooks up their events. An inline handler
        /// owner-draws the colour combo: it paints a 24-pixel-wide swatch two pixels inside each
        /// item, outlines it in ForeColor, and writes the colour name 28 pixels from the item's
        /// left edge. The form has no window border of its own, so DrawBorder paints one.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFont = new System.Windows.Forms.Label();
            this.comboBoxFont = new System.Windows.Forms.ComboBox();
            this.labelFontStyle = new System.Windows.Forms.Label();
            this.labelSize = new System.Windows.Forms.Label();
            this.comboBoxFontStyle = new System.Windows.Forms.ComboBox();
            this.comboBoxSize = new System.Windows.Forms.ComboBox();
            this.groupBoxEffects = new System.Windows.Forms.GroupBox();
            this.checkBoxUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxStrikeout = new System.Windows.Forms.CheckBox();
            this.comboBoxScript = new System.Windows.Forms.ComboBox();
            this.labelScript = new System.Windows.Forms.Label();
            this.groupBoxSample = new System.Windows.Forms.GroupBox();
            this.labelSample = new System.Windows.Forms.Label();
            this.comboBoxColor = new System.Windows.Forms.ComboBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.groupBoxEffects.SuspendLayout();
            this.groupBoxSample.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFont
            // 
            this.labelFont.Location = new System.Drawing.Point(6, 6);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(150, 14);
            this.labelFont.TabIndex = 0;
            this.labelFont.Text = "Font:";
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxFont.Location = new System.Drawing.Point(6, 22);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(150, 116);
            this.comboBoxFont.Sorted = true;
            this.comboBoxFont.TabIndex = 1;
            this.comboBoxFont.SelectedIndexChanged += new
            System.EventHandler(this.comboBoxFont_SelectedIndexChanged);
            this.comboBoxFont.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.comboBoxFont_MeasureItem);
            this.comboBoxFont.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxFont_DrawItem);
            // 
            // labelFontStyle
            // 
            this.labelFontStyle.Location = new System.Drawing.Point(164, 6);
            this.labelFontStyle.Name = "labelFontStyle";
            this.labelFontStyle.Size = new System.Drawing.Size(84, 14);
            this.labelFontStyle.TabIndex = 2;
            this.labelFontStyle.Text = "Font Style:";
            // 
            // labelSize
            // 
            this.labelSize.Location = new System.Drawing.Point(256, 6);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(50, 14);
            this.labelSize.TabIndex = 3;
            this.labelSize.Text = "Size:";
            // 
            // comboBoxFontStyle
            // 
            this.comboBoxFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxFontStyle.Location = new System.Drawing.Point(164, 22);
            this.comboBoxFontStyle.Name = "comboBoxFontStyle";
            this.comboBoxFontStyle.Size = new System.Drawing.Size(84, 116);
            this.comboBoxFontStyle.TabIndex = 4;
            this.comboBoxFontStyle.SelectedIndexChanged += new
            System.EventHandler(this.comboBoxFontStyle_SelectedIndexChanged);
            // 
            // comboBoxSize
            // 
            this.comboBoxSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxSize.Location = new System.Drawing.Point(256, 22);
            this.comboBoxSize.Name = "comboBoxSize";
            this.comboBoxSize.Size = new System.Drawing.Size(50, 116);
            this.comboBoxSize.TabIndex = 5;
            this.comboBoxSize.Text = "8";
            this.comboBoxSize.SelectedIndexChanged += new
            System.EventHandler(this.comboBoxSize_SelectedIndexChanged);
            // 
            // groupBoxEffects
            // 
            this.groupBoxEffects.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.checkBoxUnderline,
            this.checkBoxStrikeout});
            this.groupBoxEffects.Location = new System.Drawing.Point(9, 146);
            this.groupBoxEffects.Name = "groupBoxEffects";
            this.groupBoxEffects.Size = new System.Drawing.Size(139, 60);
            this.groupBoxEffects.TabIndex = 6;
            this.groupBoxEffects.TabStop = false;
            this.groupBoxEffects.Text = "Effects";
            // 
            // checkBoxUnderline
            // 
            this.checkBoxUnderline.Location = new System.Drawing.Point(20, 38);
            this.checkBoxUnderline.Name = "checkBoxUnderline";
            this.checkBoxUnderline.Size = new System.Drawing.Size(104, 16);
            this.checkBoxUnderline.TabIndex = 1;
            this.checkBoxUnderline.Text = "Underline";
            this.checkBoxUnderline.CheckStateChanged += new
            System.EventHandler(this.checkBoxUnderline_CheckStateChanged);
            // 
            // checkBoxStrikeout
            // 
            this.checkBoxStrikeout.Location = new System.Drawing.Point(20, 18);
            this.checkBoxStrikeout.Name = "checkBoxStrikeout";
            this.checkBoxStrikeout.Size = new System.Drawing.Size(104, 16);
            this.checkBoxStrikeout.TabIndex = 0;
            this.checkBoxStrikeout.Text = "Strikeout";
            this.checkBoxStrikeout.CheckStateChanged += new
            System.EventHandler(this.checkBoxStrikeout_CheckStateChanged);
            // 
            // comboBoxScript
            // 
            this.comboBoxScript.Location = new System.Drawing.Point(164, 165);
            this.comboBoxScript.Name = "comboBoxScript";
            this.comboBoxScript.Size = new System.Drawing.Size(139, 21);
            this.comboBoxScript.TabIndex = 7;
            this.comboBoxScript.SelectedIndexChanged += new
            System.EventHandler(this.comboBoxScript_SelectedIndexChanged);
            // 
            // labelScript
            // 
            this.labelScript.Location = new System.Drawing.Point(164, 147);
            this.labelScript.Name = "labelScript";
            this.labelScript.Size = new System.Drawing.Size(139, 14);
            this.labelScript.TabIndex = 8;
            this.labelScript.Text = "Script:";
            // 
            // groupBoxSample
            // 
            this.groupBoxSample.Controls.AddRange(new System.Windows.Forms
                .Control[] {
            this.labelSample});
            this.groupBoxSample.Location = new System.Drawing.Point(9, 231);
            this.groupBoxSample.Name = "groupBoxSample";
            this.groupBoxSample.Size = new System.Drawing.Size(294, 57);
            this.groupBoxSample.TabIndex = 9;
            this.groupBoxSample.TabStop = false;
            this.groupBoxSample.Text = "Sample";
            // 
            // labelSample
            // 
            this.labelSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSample.Location = new System.Drawing.Point(9, 18);
            this.labelSample.Name = "labelSample";
            this.labelSample.Size = new System.Drawing.Size(276, 30);
            this.labelSample.TabIndex = 0;
            this.labelSample.Paint += new
            System.Windows.Forms.PaintEventHandler(this.labelSample_Paint);
            // 
            // comboBoxColor
            // 
            this.comboBoxColor.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxColor.Location = new System.Drawing.Point(164, 204);
            this.comboBoxColor.MaxDropDownItems = 10;
            this.comboBoxColor.Name = "comboBoxColor";
            this.comboBoxColor.Size = new System.Drawing.Size(139, 21);
            this.comboBoxColor.TabIndex = 10;
            this.comboBoxColor.SelectedIndexChanged += new
            System.EventHandler(this.comboBoxColor_SelectedIndexChanged);
            //   
            // comboBoxColor drawitem
            //        
            comboBoxColor.DrawItem += new DrawItemEventHandler((sender, e) =>
            {
                e.DrawBackground();
                e.DrawFocusRectangle();

                Brush itemBrush = ((e.State & DrawItemState.Selected) == 0) ?
                        new SolidBrush(this.ForeColor) : SystemBrushes.HighlightText;

                int itemHeight = e.Bounds.Height - 4;
                int itemWidth = 24;
                Rectangle rect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, itemWidth,
                    itemHeight);

                Pen pen = new Pen(this.ForeColor);
                e.Graphics.DrawRectangle(pen, rect);

                Brush brush = new SolidBrush(Color.FromName(comboBoxColor.Items[e.Index].ToString()));
                e.Graphics.FillRectangle(brush, rect);

                Rectangle rectText = e.Bounds;
                rectText.X += (itemWidth + 4);
                e.Graphics.DrawString(comboBoxColor.Items[e.Index].ToString(), Font, itemBrush, rectText);
                pen.Dispose();
                brush.Dispose();
                if (itemBrush != SystemBrushes.HighlightText) itemBrush.Dispose();
            });
            // 
            // labelColor
            // 
            this.labelColor.Location = new System.Drawing.Point(164, 189);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(139, 14);
            this.labelColor.TabIndex = 11;
            this.labelColor.Text = "Color:";
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(18, 294);
            this.OkButton.Name = "Ok";
            this.OkButton.TabIndex = 12;
            this.OkButton.Text = "Ok";
            this.OkButton.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // ApplyButton
            // 
            this.ApplyButton.Location = new System.Drawing.Point(117, 294);
            this.ApplyButton.Name = "Apply";
            this.ApplyButton.TabIndex = 13;
            this.ApplyButton.Text = "Apply";
            this.ApplyButton.Click += new
            System.EventHandler(this.buttonApply_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms
                .DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(216, 294);
            this.CancelButton.Name = "Cancel";
            this.CancelButton.TabIndex = 14;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new
            System.EventHandler(this.buttonCancel_Click);
            // 
            // FontPickerPopup
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 324);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.CancelButton,
            this.ApplyButton,
            this.OkButton,
            this.labelColor,
            this.comboBoxColor,
            this.groupBoxSample,
            this.labelScript,
            this.comboBoxScript,
            this.groupBoxEffects,
            this.comboBoxSize,
            this.comboBoxFontStyle,
            this.comboBoxFont,
            this.labelSize,
            this.labelFontStyle,
            this.labelFont});
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FontPickerPopup";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Activated += new
            System.EventHandler(this.FontPickerPopup_Activated);
            this.Deactivate += new
            System.EventHandler(this.FontPickerPopup_Deactivate);

            this.FormBorderStyle = FormBorderStyle.None;
            this.groupBoxEffects.ResumeLayout(false);
            this.groupBoxSample.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Support Methods
        /// <summary>
        /// Places the parts that the Show* options leave visible and sizes the popup to them.
        /// </summary>
        internal void LayoutControls()
        {
            // The returned size becomes ClientSize, so the popup grows or shrinks to fit whichever
            // parts the Show* flags leave visible.
            ClientSize = FontPickerLayout.Arrange(new Control[] { labelFontStyle, comboBoxFontStyle, labelSize, comboBoxSize },
                groupBoxEffects, new Control[] { labelScript, comboBoxScript }, new Control[] { labelColor, comboBoxColor }, groupBoxSample,
                OkButton, ApplyButton, CancelButton, showFontOnly, showEffects, showScript, showColor, showSample, showButtons, showApply);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Layout runs before the base paint so the children are placed by the current Show*
            // flags; this is how the Show* setters take effect, since they only call Invalidate.
            LayoutControls();
            base.OnPaint(e);
            // Drawn last, so the border sits on top of anything the base paint drew.
            DrawBorder(e.Graphics);
        }

        /// <summary>
        /// Draws the border of the popup.
        /// </summary>
        protected virtual void DrawBorder(Graphics g)
        {
            // The rectangle is inset by the pen width on the right and bottom so the edge stays
            // inside the client area; with thickness 1 on a 312x324 client, it spans 0 to 311
            // across and 0 to 323 down.
            if (borderStyle == BorderStyle.FixedSingle)
            {
                g.DrawRectangle(new Pen(ForeColor, borderThickness), ClientRectangle.X,
                   ClientRectangle.Y,
                   ClientRectangle.Width - borderThickness,
                   ClientRectangle.Height - borderThickness);
            }
            else if (borderStyle == BorderStyle.Fixed3D)
            {
                // Fixed3D uses the system sunken 3D edge; BorderStyle.None draws nothing.
                ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
            }
        }

        /// <summary>
        /// Adjusts the position of the font picker relative to the associated control.
        /// </summary>
        public void AdjustPosition()
        {

            // find associated control
            Rectangle r = popupControl.RectangleToScreen(popupControl.ClientRectangle);

            // get default locations
            int x = r.X;
            // Bottom is the default: the popup's top-left corner goes at the control's bottom-left
            // corner, in screen coordinates.
            int y = r.Bottom;

            // adjust relative to popup position
            switch (popupPosition)
            {
                // Top places the popup's bottom edge on the control's top edge.
                case PopupPosition.Top:
                    x = r.X;
                    y = r.Top - this.Height;
                    break;
                // Right and Left line up the popup's top with the control's top, on that side of
                // the control.
                case PopupPosition.Right:
                    x = r.Right;
                    y = r.Y;
                    break;
                case PopupPosition.Left:
                    x = r.X - this.Width;
                    y = r.Y;
                    break;
                // Center lines up the two centres. Example: a control at x 100 with width 80 and a
                // popup 312 wide gives x = 180 - 40 - 156 = -16, which the horizontal clamp below
                // raises to the screen's left edge when that edge is 0.
                case PopupPosition.Center:
                    x = r.Right - r.Width / 2 - this.Width / 2;
                    y = r.Bottom - r.Height / 2 - this.Height / 2;
                    break;
            }

            // get screen
            Screen screen = Screen.FromPoint(new Point(x, y));

            // The screen is chosen from the unclamped point. For Bottom, Top and Center the
            // horizontal position is simply clamped to the screen. Right and Left instead flip to
            // the other side of the control, and pin to the far screen edge if that side does not
            // fit either.
            if (popupPosition == PopupPosition.Bottom || popupPosition
                == PopupPosition.Top || popupPosition
                == PopupPosition.Center)
            {
                if (x + this.Width > screen.Bounds.Right)
                    x = screen.Bounds.Right - this.Width;

                if (x < screen.Bounds.Left)
                    x = screen.Bounds.Left;
            }
            else if (popupPosition == PopupPosition.Right)
            {
                // Example: a control whose right edge is at 900 on a 1024-wide screen, with a
                // popup 312 wide: 900 + 312 overflows, so x becomes the control's left edge minus
                // 312.
                if (x + this.Width > screen.Bounds.Right)
                {
                    x = r.Left - this.Width;
                    if (x < screen.Bounds.Left)
                        x = screen.Bounds.Right - this.Width;
                }
            }
            else if (popupPosition == PopupPosition.Left)
            {
                if (x < screen.Bounds.Left)
                {
                    x = r.Right;
                    if (x + this.Width > screen.Bounds.Right)
                        x = screen.Bounds.Left;
                }
            }

            // Vertically, Left, Right and Center are clamped, while Bottom and Top first try the
            // other side of the control.
            if (popupPosition == PopupPosition.Left || popupPosition
                == PopupPosition.Right || popupPosition
                == PopupPosition.Center)
            {
                if (y + this.Height > screen.Bounds.Bottom)
                    y = screen.Bounds.Bottom - this.Height;

                if (y < screen.Bounds.Top)
                    y = screen.Bounds.Top;
            }
            else if (popupPosition == PopupPosition.Bottom)
            {
                // Example: a control spanning y 700 to 720 on a 768-high screen, with a popup 324
                // high: 720 + 324 overflows, so y becomes 700 - 324 = 376 and the popup sits above
                // the control.
                if (y + this.Height > screen.Bounds.Bottom)
                {
                    y = r.Top - this.Height;
                    if (y < screen.Bounds.Top)
                        y = screen.Bounds.Bottom - this.Height;
                }
            }
            else if (popupPosition == PopupPosition.Top)
            {
                if (y < screen.Bounds.Top)
                {
                    y = r.Bottom;
                    if (y + this.Height > screen.Bounds.Bottom)
                        y = screen.Bounds.Top;
                }
            }

            // set location
            Point pt = new Point(x, y);
            // StartPosition is Manual, so the form keeps this screen position when shown.
            this.Location = pt;

        }

        // is font size valid?
        private bool validateFontSize()
        {
            // -1 stands for unparseable text: a Parse exception leaves it in place, and the range
            // test below then fails.
            float size = -1;

            // Single.Parse follows the current culture, so the accepted decimal separator depends
            // on the user's settings.
            try
            { size = Single.Parse(comboBoxSize.Text); }
            catch { }

            // Example: with MinSize 8 and MaxSize 72, "10.5" passes in a culture that uses a point
            // and "80" fails; with MaxSize 0 only the lower bound applies, so "80" passes.
            if (size > 0 && size < 99999)
            {
                if (maxSize != 0)
                {
                    if (size <= maxSize && size >= minSize)
                        return (true);
                }
                else if (size >= minSize)
                    return (true);
            }

            return (false);
        }
        #endregion

        #region PopupControl Overrides
        /// <summary>
        /// Gets the default size of the popup.
        /// </summary>
        protected override Size DefaultSize
        {
            // Matches the ClientSize set in InitializeComponent; LayoutControls replaces it on the
            // first paint.
            get { return new Size(312, 324); }
        }
        #endregion

        #region Properties

        /// <summary>
        /// The border style.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(BorderStyle.FixedSingle)]
        [Description("The border style of the control.")]
        public BorderStyle BorderStyle
        {
            get { return (borderStyle); }
            set
            {
                // Repaints only when the style actually changes; the thickness is 0 for None, 1
                // for FixedSingle and the system 3D border width otherwise.
                if (borderStyle != value)
                {
                    borderStyle = value;
                    if (borderStyle == BorderStyle.None)
                        borderThickness = 0;
                    else if (borderStyle == BorderStyle.FixedSingle)
                        borderThickness = 1;
                    else
                        borderThickness = SystemInformation.Border3DSize.Width;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The selected font.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [DefaultValue(typeof(Font), "Microsoft Sans Serif")]
        [Description("The selected font.")]
        public Font SelectedFont
        {
            get
            {
                // An empty family name means nothing has been chosen, and the form's own Font is
                // returned.
                if (comboBoxFont.Text == "")
                    return (this.Font);

                FontStyle style = FontStyle.Regular;

                // The style text maps onto FontStyle, and unrecognised text falls back to Regular;
                // strikeout and underline are then OR-ed on top.
                if (comboBoxFontStyle.Text == "Regular")
                    style = FontStyle.Regular;
                else if (comboBoxFontStyle.Text == "Bold")
                    style = FontStyle.Bold;
                else if (comboBoxFontStyle.Text == "Italic")
                    style = FontStyle.Italic;
                else if (comboBoxFontStyle.Text == "Bold Italic")
                    style = FontStyle.Bold | FontStyle.Italic;
                else style = FontStyle.Regular;

                if (checkBoxStrikeout.Checked)
                    style |= FontStyle.Strikeout;
                if (checkBoxUnderline.Checked)
                    style |= FontStyle.Underline;

                // An invalid size is replaced with the first listed size before the Font is built,
                // so this getter can change the size box; it needs the size list to hold at least
                // one entry.
                if (!validateFontSize())
                    comboBoxSize.Text = comboBoxSize.Items[0].ToString();

                // A new Font is built on every call. Example: Arial with "Bold", size text "12"
                // and Underline checked gives Arial 12 with Bold and Underline.
                return (new Font(comboBoxFont.Text, Single.Parse(this.comboBoxSize.Text), style));
            }
            set
            {
                // Sets and clears the underline and strikeout boxes and the style text, so nothing
                // from an earlier assignment remains.
                comboBoxFont.Text = value.Name;
                // The size is written as text in the current culture, the same culture
                // Single.Parse reads it back with.
                comboBoxSize.Text = value.Size.ToString();
                checkBoxUnderline.Checked = value.Underline;
                checkBoxStrikeout.Checked = value.Strikeout;
                if (value.Bold && value.Italic)
                    comboBoxFontStyle.Text = "Bold Italic";
                else if (value.Bold)
                    comboBoxFontStyle.Text = "Bold";
                else if (value.Italic)
                    comboBoxFontStyle.Text = "Italic";
                else
                    comboBoxFontStyle.Text = "Regular";
            }
        }

        /// <summary>
        /// The selected font color.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("The selected font color.")]
        public Color SelectedColor
        {
            get
            {
                // With no colour name the form's ForeColor is returned; otherwise the name is
                // resolved with Color.FromName, which accepts the known-colour names the list
                // holds.
                if (comboBoxColor.Text == "")
                    return (this.ForeColor);

                return (Color.FromName(comboBoxColor.Text));
            }

            // Selection is by name, so a colour is matched only if its Name equals one of the
            // listed entries.
            set { comboBoxColor.SelectedItem = value.Name; }
        }

        /// <summary>
        /// The maximum point size that can be Selected (or zero to disable).
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("The maximum point size that can be Selected (or zero to disable).")]
        [DefaultValue(0)]
        public int MaxSize
        {
            get { return (maxSize); }
            set
            {
                // Negative values and repeats are ignored. A non-zero maximum below the minimum
                // pulls the minimum down to it: MinSize 12 followed by MaxSize 10 leaves both at
                // 10, and the list holds just 10.
                if (maxSize != value && value >= 0)
                {
                    maxSize = value;
                    if (maxSize < minSize && maxSize != 0)
                        minSize = maxSize;

                    populateSizes();
                }
            }
        }

        /// <summary>
        /// The minimum point size that can be Selected (or zero to disable).
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("The minimum point size that can be Selected (or zero to disable).")]
        [DefaultValue(0)]
        public int MinSize
        {
            get { return (minSize); }
            set
            {
                // Negative values and repeats are ignored. A minimum above a non-zero maximum
                // raises the maximum to it: MaxSize 24 followed by MinSize 30 sets both to 30, and
                // since no table entry lies between 30 and 30 the size list ends up empty.
                if (minSize != value && value >= 0)
                {
                    minSize = value;
                    if (minSize > maxSize && maxSize != 0)
                        maxSize = minSize;

                    populateSizes();
                }
            }
        }

        /// <summary>
        /// Controls whether to show the Ok and Cancel buttons.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to show the Ok and Cancel buttons.")]
        [DefaultValue(true)]
        public bool ShowButtons
        {
            get { return (showButtons); }
            set
            {
                // Only stores the flag; the next OnPaint runs LayoutControls, which shows or hides
                // the buttons and resizes the popup.
                showButtons = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Controls whether to show the Apply button.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to show the Apply button.")]
        [DefaultValue(true)]
        public bool ShowApply
        {
            get { return (showApply); }
            set
            {
                // As with ShowButtons, the Apply button is placed or hidden on the next paint.
                showApply = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Controls whether to show the sample window.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to show the sample window.")]
        [DefaultValue(true)]
        public bool ShowSample
        {
            get { return (showSample); }
            set
            {
                // The sample group is placed or hidden, and the popup resized, on the next paint.
                showSample = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Controls whether to show the underline and strikeout choice.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to show the underline and strikeout choice.")]
        [DefaultValue(true)]
        public bool ShowEffects
        {
            get { return (showEffects); }
            set
            {
                // The effects group is placed or hidden on the next paint.
                showEffects = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Controls whether to show a script choice.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to show a script choice.")]
        [DefaultValue(true)]
        public bool ShowScript
        {
            get { return (showScript); }
            set
            {
                // The script label and combo are placed or hidden on the next paint.
                showScript = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Controls whether to show a color choice.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to show a color choice.")]
        [DefaultValue(true)]
        public bool ShowColor
        {
            get { return (showColor); }
            set
            {
                // The colour label and combo are placed or hidden on the next paint.
                showColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Controls whether to list the font names in their font.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to list the font names in their font.")]
        [DefaultValue(true)]
        public bool ListInFont
        {
            get { return (listInFont); }
            set
            {
                // The font list is owner-drawn, so Refresh makes comboBoxFont_DrawItem redraw each
                // item with the new flag.
                listInFont = value;
                comboBoxFont.Refresh();
            }
        }

        /// <summary>
        /// Controls whether to show a font type bitmap.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to show a font type bitmap.")]
        [DefaultValue(true)]
        public bool ShowBitmap
        {
            get { return (this.showFontAsBitmap); }
            set
            {
                // The redraw picks up the flag that decides whether the TrueType or OpenType
                // bitmap precedes each name.
                showFontAsBitmap = value;
                comboBoxFont.Refresh();
            }
        }

        /// <summary>
        /// Controls whether to show only the list of fonts.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to show only the list of fonts.")]
        [DefaultValue(false)]
        public bool ShowFontOnly
        {
            get { return (this.showFontOnly); }
            set
            {
                // LayoutControls receives this flag on the next paint, along with the other Show*
                // flags.
                showFontOnly = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Controls whether to include the system colors in the color list.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to include the system colors in the color list.")]
        [DefaultValue(false)]
        public bool IncludeSystemColors
        {
            get { return (showSystemColors); }
            set
            {
                showSystemColors = value;
                // The list is rebuilt rather than just redrawn, because the filter applies when
                // items are added; the selection goes back to Black.
                populateColorCombo();
                comboBoxColor.Refresh();
            }
        }

        /// <summary>
        /// Controls whether to exclude symbol character sets.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("Controls whether to exclude symbol character sets.")]
        [DefaultValue(false)]
        public bool ExcludeSymbols
        {
            get { return (excludeSymbols); }
            set
            {
                excludeSymbols = value;
                // Refilling clears and rebuilds the font list, running one GDI enumeration per
                // installed family while symbols are excluded.
                populateFontCombo();
            }
        }

        /// <summary>
        /// The position of the FontPickerPopup relative to the control.
        /// </summary>
        [Browsable(true)]
        [Category("Misc")]
        [Description("The position of the FontPickerPopup relative to the control.")]
        [DefaultValue(PopupPosition.Bottom)]
        public PopupPosition PopupPosition
        {
            get { return (popupPosition); }
            set
            {
                popupPosition = value;
                // The popup moves at once, so popupControl must already be set.
                AdjustPosition();
            }
        }
        #endregion

        #region Events
        // Button Events

        /// <summary>
        /// Event fired when the Ok button is clicked.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when the Ok button is clicked.")]
        public event EventHandler Ok_Clicked;

        /// <summary>
        /// Raises the Ok_Clicked event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnOk_Click(EventArgs e)
        {
            // Raised only after the OK click passes size validation; handlers get the popup as
            // sender and can read SelectedFont and SelectedColor.
            if (Ok_Clicked != null)
                Ok_Clicked(this, e);
        }

        /// <summary>
        /// Event fired when the Apply button is clicked.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when the Apply button is clicked.")]
        public event EventHandler Apply_Clicked;

        /// <summary>
        /// Raises the Apply_Clicked event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnApply_Click(EventArgs e)
        {
            // Raised from buttonApply_Click only when the size is valid; unlike OK, Apply leaves
            // the popup open.
            if (Apply_Clicked != null)
                Apply_Clicked(this, e);
        }

        /// <summary>
        /// Event fired when the Cancel button is clicked.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when the Cancel button is clicked.")]
        public event EventHandler Cancel_Clicked;

        /// <summary>
        /// Raises the Cancel_Clicked event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnCancel_Click(EventArgs e)
        {
            // Raised on every Cancel click with no validation; the button's Cancel DialogResult
            // closes a modal popup.
            if (Cancel_Clicked != null)
                Cancel_Clicked(this, e);
        }

        // Font Events

        /// <summary>
        /// Event fired when the selected font name is changed.
        /// </summary>
        [Category("Font")]
        [Description("Event fired when the selected font name is changed.")]
        public event EventHandler Name_Changed;

        /// <summary>
        /// Raises the Name_Changed event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnName_Changed(EventArgs e)
        {
            // Raised by comboBoxFont_SelectedIndexChanged, just before Font_Changed.
            if (Name_Changed != null)
                Name_Changed(this, e);
        }

        /// <summary>
        /// Event fired when the selected font size is changed.
        /// </summary>
        [Category("Font")]
        [Description("Event fired when the selected font size is changed.")]
        public event EventHandler Size_Changed;

        /// <summary>
        /// Raises the Size_Changed event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnSize_Changed(EventArgs e)
        {
            // Raised when a size is picked from the list, followed by Font_Changed.
            if (Size_Changed != null)
                Size_Changed(this, e);
        }

        /// <summary>
        /// Event fired when the selected font style is changed.
        /// </summary>
        [Category("Font")]
        [Description("Event fired when the selected font style is changed.")]
        public event EventHandler Style_Changed;

        /// <summary>
        /// Raises the Style_Changed event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnStyle_Changed(EventArgs e)
        {
            // Raised when the style selection changes, including when a new family refills the
            // style list.
            if (Style_Changed != null)
                Style_Changed(this, e);
        }

        /// <summary>
        /// Event fired when the selected font effects is changed.
        /// </summary>
        [Category("Font")]
        [Description("Event fired when the selected font effects is changed.")]
        public event EventHandler Effects_Changed;

        /// <summary>
        /// Raises the Effects_Changed event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnEffects_Changed(EventArgs e)
        {
            // Raised when either effects check box changes.
            if (Effects_Changed != null)
                Effects_Changed(this, e);
        }

        /// <summary>
        /// Event fired when the selected font is changed.
        /// </summary>
        [Category("Font")]
        [Description("Event fired when the selected font is changed.")]
        public event EventHandler Font_Changed;

        /// <summary>
        /// Raises the Font_Changed event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnFont_Changed(EventArgs e)
        {
            // Raised after each of the specific change events for name, size, style, effects and
            // colour, so one handler can follow every change; a script change raises no event.
            if (Font_Changed != null)
                Font_Changed(this, e);
        }

        /// <summary>
        /// Event fired when the selected font color is changed.
        /// </summary>
        [Category("Font")]
        [Description("Event fired when the selected font color is changed.")]
        public event EventHandler Color_Changed;

        /// <summary>
        /// Raises the Color_Changed event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected void OnColor_Changed(EventArgs e)
        {
            // Raised from comboBoxColor_SelectedIndexChanged, followed by Font_Changed.
            if (Color_Changed != null)
                Color_Changed(this, e);
        }

        #endregion
        #region Callback, Support and Event handling Methods

        // Declaration of structures
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class LogFont
        {

            /// <summary>
            /// Sequential layout matching the GDI LOGFONT record; with CharSet.Auto the face name
            /// is marshalled as wide characters on Unicode Windows. It is a class so that
            /// Marshal.StructureToPtr can copy it into the block getScriptName passes in.
            /// </summary>
            public int height;
            public int width;
            public int escapement;
            public int orientation;
            public int weight;
            public byte italic;
            public byte underline;
            public byte strikeOut;
            /// <summary>
            /// getScriptName sets this field and pitchAndFamily along with faceName.
            /// </summary>
            public byte charSet;
            public byte outputPrecision;
            public byte clipPrecision;
            public byte quality;
            public byte pitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            public string faceName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class EnumLogFont
        {
            /// <summary>
            /// Begins with the LogFont fields, followed by the full name, style and script strings
            /// that Report reads.
            /// </summary>
            public LogFont logFont;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FULLFACESIZE)]
            public string fullName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            public string styleName;
            /// <summary>
            /// Report compares this with Symbol and copies it into the script list.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            public string scriptName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class TextMetric
        {
            /// <summary>
            /// Laid out so the GDI text-metric record that lpntme points to can be copied in;
            /// Report reads only flags.
            /// </summary>
            public int fullHeight;
            public int ascent;
            public int descent;
            public int internalLeading;
            public int externalLeading;
            public int averageWidth;
            public int maxWidth;
            public int textWeight;
            public int overhang;
            public int digitizedAspectX;
            public int digitizedAspectY;
            public Char firstChar;
            public Char lastChar;
            public Char defaultChar;
            public Char breakChar;
            public byte textItalic;
            public byte textUnderlined;
            public byte textStruckOut;
            public byte textPitchAndFamily;
            public byte textCharSet;
            /// <summary>
            /// Report tests a single bit here to set openType for TrueType entries.
            /// </summary>
            public int flags;
            public int sizeEM;
            public int cellHeight;
            public int avgWidth;
        }
        #endregion

        #region PopupFontTable Events

        /// <summary>
        /// Fired when the window or a control in the window loses focus.
        /// </summary>
        private void FontPickerPopup_Deactivate(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Fired when the window or a control in the window gains focus.
        /// </summary>
        private void FontPickerPopup_Activated(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Button Events

        /// <summary>
        /// Fired when the user clicks the OK button.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // validate size
            if (!validateFontSize())
            {
                // Validation runs before the event, so Ok_Clicked handlers never see an unusable
                // size.
                MessageBox.Show("The size must be a valid number.", "Font",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting no result keeps the modal dialog open so the user can correct the size.
                DialogResult = DialogResult.None;
            }
            else
            {
                // Reasserts the OK result set in InitializeComponent; WinForms has already copied
                // the button's result to the form before this Click handler runs.
                OkButton.DialogResult = DialogResult.OK;
                OnOk_Click(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fired when the user clicks the Apply button.
        /// </summary>
        private void buttonApply_Click(object sender, System.EventArgs e)
        {
            // validate size
            if (!validateFontSize())
            {
                // Apply never closes the popup, so an invalid size only brings up the message.
                MessageBox.Show("The size must be a valid number.", "Font",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                OnApply_Click(EventArgs.Empty);
        }

        /// <summary>
        /// Fired when the user clicks the Cancel button.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            OnCancel_Click(EventArgs.Empty);
        }
        #endregion

        #region ComboBoxFont Events
        /// <summary>
        /// Fired when the user selects another font in the comboBoxFont.
        /// </summary>
        private void comboBoxFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // update font styles
            this.comboBoxFontStyle.BeginUpdate();
            // Styles are rebuilt from what the new family supports, in the order Regular, Bold,
            // Italic, Bold Italic, and the first one available is selected, which runs the
            // style-changed handler.
            this.comboBoxFontStyle.Items.Clear();
            // The FontFamily constructor throws if the name is not an installed family.
            FontFamily font = new FontFamily(this.comboBoxFont.Text);

            if (font.IsStyleAvailable(FontStyle.Regular))
                comboBoxFontStyle.Items.Add("Regular");
            if (font.IsStyleAvailable(FontStyle.Bold))
                comboBoxFontStyle.Items.Add("Bold");
            if (font.IsStyleAvailable(FontStyle.Italic))
                comboBoxFontStyle.Items.Add("Italic");
            if (font.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
                comboBoxFontStyle.Items.Add("Bold Italic");
            // Requires the family to offer at least one of the four styles.
            comboBoxFontStyle.SelectedItem = comboBoxFontStyle.Items[0];

            comboBoxFontStyle.EndUpdate();

            // update script types
            comboBoxScript.BeginUpdate();
            comboBoxScript.Items.Clear();

            // findScript is on only for this enumeration, so this is the only place where Report
            // fills comboBoxScript.
            findScript = true;
            getScriptName(this.comboBoxFont.Text);
            findScript = false;

            // Example: if Greek was the chosen script and the new family also offers Greek, it
            // stays selected; otherwise the first script reported is selected.
            if (comboBoxScript.Items.Contains(scriptName))
                comboBoxScript.SelectedItem = scriptName;
            else
                comboBoxScript.SelectedItem = comboBoxScript.Items[0];

            comboBoxScript.EndUpdate();

            // update label
            labelSample.Invalidate();

            // fire event
            OnName_Changed(EventArgs.Empty);
            OnFont_Changed(EventArgs.Empty);
        }

        /// <summary>
        /// Draws the items in the comboBoxFont.
        /// </summary>
        private void comboBoxFont_DrawItem(object sender, DrawItemEventArgs
            e)
        {
            // Each item's face is enumerated through getScriptName before drawing, because the
            // openType and symbols values Report leaves decide the bitmap and how the name is
            // drawn.
            e.DrawBackground();
            e.DrawFocusRectangle();

            Rectangle textRect = e.Bounds;
            // A selected item is drawn in the highlight text colour, others in the fore colour.
            Brush itemBrush = ((e.State & DrawItemState.Selected) == 0) ?
                new SolidBrush(this.ForeColor) : SystemBrushes
                .HighlightText;

            // This GDI enumeration runs every time any item is drawn.
            getScriptName(comboBoxFont.Items[e.Index].ToString
                ());
            if (showFontAsBitmap)
            {
                // Bitmap index 1 marks OpenType and index 0 any other face; the text then starts
                // after the bitmap's width.
                if (openType)
                    bitmapTypes.Draw(e.Graphics, e.Bounds.Left, e.Bounds
                        .Top, 1);
                else
                    bitmapTypes.Draw(e.Graphics, e.Bounds.Left, e.Bounds
                        .Top, 0);
                textRect.X += bitmapTypes.ImageSize.Width;
            }

            Font font = this.Font;
            string fname = comboBoxFont.Items[e.Index].ToString
                ();
            if (listInFont)
            {
                // For a symbol face the name is first drawn in the dialog's font, and the text
                // start moves past it plus 2 pixels, so the rendering in the face itself follows a
                // copy in the dialog's font.
                if (this.symbols)
                {
                    e.Graphics.DrawString(fname, font, itemBrush,
                        textRect);
                    textRect.X += (int)e.Graphics.MeasureString(fname
                        , font).Width + 2;
                }
                // Italic, Bold and Regular are tried in turn, and each success replaces the
                // earlier font. The result is Regular when the family has it, else Bold, else
                // Italic, else the dialog's Font when every attempt throws.
                try
                {
                    font = new Font(fname, this.Font.Size,
                        FontStyle.Italic);
                }
                catch { }
                // The font replaced is disposed, as is the last one once drawn.
                try
                {
                    Font next = new Font(fname, this.Font.Size, FontStyle
                        .Bold);
                    if (font != this.Font) font.Dispose();
                    font = next;
                }
                catch { }
                try
                {
                    Font next = new Font(fname, this.Font.Size,
                        FontStyle.Regular);
                    if (font != this.Font) font.Dispose();
                    font = next;
                }
                catch { }
                // Centres the text vertically: an item 20 high with text 14 high moves it down 3
                // pixels.
                int itsize = (int)e.Graphics.MeasureString(fname,
                    font).Height;
                if (e.Bounds.Height > itsize)
                    textRect.Y += (e.Bounds.Height - itsize) / 2;
            }

            // The dialog's Font is shared and never disposed here; a font built for this item is.
            e.Graphics.DrawString(fname, font, itemBrush, textRect);
            if (font != this.Font) font.Dispose();
            if (itemBrush != SystemBrushes.HighlightText) itemBrush.Dispose();
        }
        #endregion

        #region ComboBoxFontStyle Events >

        /// <summary>
        /// Fired when the user selects another style in the comboBoxFontStyle.
        /// </summary>
        private void comboBoxFontStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The sample repaints through SelectedFont, which reads the new style text.
            labelSample.Invalidate();
            OnStyle_Changed(EventArgs.Empty);
            OnFont_Changed(EventArgs.Empty);
        }
        #endregion

        #region ComboBoxSize Events
        /// <summary>
        /// Fired when the user selects another size from the comboBoxSize.
        /// </summary>
        private void comboBoxSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The sample picks up the new size through SelectedFont on its next paint.
            labelSample.Invalidate();
            OnSize_Changed(EventArgs.Empty);
            OnFont_Changed(EventArgs.Empty);
        }

        /// <summary>
        /// Measures the items in the comboBoxFont.
        /// </summary>
        private void comboBoxFont_MeasureItem(object sender, System.Windows
            .Forms  .MeasureItemEventArgs e)
        {
            // With list-in-font on, each item becomes at least as tall as its name in the face
            // picked by the same Italic, Bold, Regular order as comboBoxFont_DrawItem, so the
            // drawn text fits.
            if (listInFont)
            {
                Font font = this.Font;

                string fam = comboBoxFont.Items[e.Index].ToString
                    ();
                try
                {
                    font = new Font(fam, this.Font.Size, FontStyle.Italic);
                }
                catch { }
                try
                {
                    Font next = new Font(fam, this.Font.Size, FontStyle.Bold);
                    if (font != this.Font) font.Dispose();
                    font = next;
                }
                catch { }
                try
                {
                    Font next = new Font(fam, this.Font.Size, FontStyle.Regular);
                    if (font != this.Font) font.Dispose();
                    font = next;
                }
                catch { }

                SizeF sizeType = e.Graphics.MeasureString(fam, font);
                if (font != this.Font) font.Dispose();
                // ItemHeight only grows here; it never falls below the height the event arrived
                // with.
                if ((int)sizeType.Height > e.ItemHeight)
                    e.ItemHeight = (int)sizeType.Height;
            }
        }
        #endregion

        #region ComboBoxEffects Events
        /// <summary>
        /// Fired when the user checks the checkBoxUnderline.
        /// </summary>
        private void checkBoxUnderline_CheckStateChanged(object
            sender, System.EventArgs e)
        {
            // SelectedFont adds Underline from the check box when the sample repaints.
            labelSample.Invalidate();
            OnEffects_Changed(EventArgs.Empty);
            OnFont_Changed(EventArgs.Empty);
        }

        /// <summary>
        /// Fired when the user checks the checkBoxStrikeout.
        /// </summary>
        private void checkBoxStrikeout_CheckStateChanged(object sender,
            System.EventArgs e)
        {
            // SelectedFont adds Strikeout from the check box when the sample repaints.
            labelSample.Invalidate();
            OnEffects_Changed(EventArgs.Empty);
            OnFont_Changed(EventArgs.Empty);
        }
        #endregion

        #region comboBoxColor Events
        /// <summary>
        /// Fired when the user selects another color in the comboBoxColor.
        /// </summary>
        private void comboBoxColor_SelectedIndexChanged(object sender,
            System.EventArgs e)
        {
            // The sample brush comes from SelectedColor, so this repaint shows the new colour.
            labelSample.Invalidate();
            OnColor_Changed(EventArgs.Empty);
            OnFont_Changed(EventArgs.Empty);
        }
        #endregion

        #region comboBoxScript Events
        /// <summary>
        /// Fired when the user selects another script in the comboBoxScript.
        /// </summary>
        private void comboBoxScript_SelectedIndexChanged(object sender,
            System.EventArgs e)
        {
            // Kept so the next family selection can keep this script; the sample text is chosen
            // from the script name.
            scriptName = comboBoxScript.SelectedItem.ToString();
            labelSample.Invalidate();
        }

        /// <summary>
        /// Fired when the sample must be redrawn. Each script has a specific sample override text.
        /// </summary>
        private void labelSample_Paint(object sender,
                        System.Windows.Forms.PaintEventArgs e)
        {
            // Built again on every paint, so style, size, effects and script changes show up as
            // soon as the label is invalidated.
            // Assigned only when it differs: under Mono every Font assignment repaints the label.
            // The font replaced is disposed unless it is the parent's, and so is an unused one.
            Font selected = SelectedFont;
            Font old = labelSample.Font;
            if (!old.Equals(selected))
            {
                labelSample.Font = selected;
                if (old != labelSample.Parent.Font) old.Dispose();
            }
            else if (selected != this.Font)
                selected.Dispose();
            string outputText ;
            // The sample text is chosen by the script name shown in the combo; any name without
            // its own case uses the Latin letters in the default branch.
            switch(comboBoxScript.Text)	
            {
                case "Hebrew":
                    outputText = "AaBbתשסנ";
                    break;
                case "Arabic":
                    outputText = "AaBbزوەدج";
                    break;
                case "Greek":
                    outputText = "AaBbΑαΒβ";
                    break;
                case "Turkish":
                    outputText = "AaBbĞğŞş";
                    break;
                case "Cyrillic":
                    outputText = "AaBbБбФф";
                    break;
                case "Thai":
                    outputText = "AaBbอักษรไทย";
                    break;
                case "Vietnamese":
                    outputText = "AaBbƠơƯư";
                    break;
                case "Central European":
                    outputText = "AaBbÁáÔô";
                    break; 
                default:
                    outputText = "AaBbYyZz";
                    break;
             }     

            // Centres the sample: with a client width of 270 and text 100 wide, drawing starts at
            // x = 85, and the same sum applies vertically.
            SizeF sizeText = e.Graphics.MeasureString(outputText, labelSample.Font);
            using (Brush brush = new SolidBrush(SelectedColor))
                e.Graphics.DrawString(outputText, labelSample.Font,
                    brush, 
                    labelSample.ClientRectangle.Left + (labelSample.ClientRectangle.Width - sizeText.Width) / 2, 
                    labelSample.ClientRectangle.Top + (labelSample.ClientRectangle.Height - sizeText.Height) / 2);
        }
        #endregion
    }
}
