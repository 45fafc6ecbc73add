#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion

namespace ObdaTra {
	//	-------------------------------------------------------

	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ObdaTra.Win32Methods), "Resources.FontPickerButton.bmp")]
	public class FontPickerButton : Button {

		//	-------------------------------------------------------
		//	The popup is created on first use; until then the property 
		//	settings are held here and handed over when it is created.
		//
		private FontPickerPopup FontPickerPopup = null;

		/// <summary>
		/// The initial selection, held until the popup is first created and then copied into it.
		/// </summary>
		private Font selectedfont = new Font( "Microsoft Sans Serif", 8 );
		private Color selectedcolor = Color.Black;
		/// <summary>
		/// Zero disables the size limit. Both limits start disabled.
		/// </summary>
		private int maxsize = 0;
		private int minsize = 0;
		/// <summary>
		/// Read when the popup is positioned, on creation and on each reopen.
		/// </summary>
		private PopupPosition popupposition = PopupPosition.Bottom;

		private bool showbuttons = true;
		private bool showapply = true;
		private bool showsample = true;
		private bool showeffects = true;
		private bool showscript = true;
		private bool showcolor = true;
		private bool listinfont = true;
		private bool showbitmap = true;
		private bool includesystemcolors = false;
		private bool excludesymbols = false;

		//
		//	-------------------------------------------------------

		private System.ComponentModel.Container components = null;

		public FontPickerButton(){
			InitializeComponent();
		}

		/// <summary>
		/// The container and the popup are disposed only on an explicit Dispose, not when called
		/// from a finalizer with disposing false.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing && components != null ){
				components.Dispose();
			}
			if( disposing && FontPickerPopup != null ){
				FontPickerPopup.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Only the mouse-down handler is wired here. The popup and its handlers are created lazily
		/// on first press.
		/// </summary>
		private void InitializeComponent(){
			this.MouseDown += new MouseEventHandler( FontPickerButton_MouseDown );
		}

		/// <summary>
		/// Mouse down toggles the popup rather than waiting for a click. The first press builds the
		/// popup, wires it up, copies the held settings into it and shows it. Later presses hide it
		/// if visible, or re-place and show it if not.
		/// </summary>
		private void FontPickerButton_MouseDown( object sender, MouseEventArgs e ){
			if (FontPickerPopup == null) {
				FontPickerPopup = new FontPickerPopup( this );
				// The Ok_Clicked handlers run before Hide, so they still see the popup on screen
				// with its current selection.
				FontPickerPopup.Ok_Clicked += delegate( object s, EventArgs a ) {
					OnOk_Click( EventArgs.Empty );
					FontPickerPopup.Hide();
				};
				// Apply raises its event but leaves the popup open, so the user can keep adjusting
				// after applying.
				FontPickerPopup.Apply_Clicked += delegate( object s, EventArgs a ) {
					OnApply_Click( EventArgs.Empty );
				};
				// Cancel raises its event and then hides. Nothing here restores the earlier font
				// or colour, so any undo is left to Cancel_Clicked handlers.
				FontPickerPopup.CancelButton.Click += delegate( object s, EventArgs a ) {
					OnCancel_Click( EventArgs.Empty );
					FontPickerPopup.Hide();
				};
				// Losing activation, such as clicking elsewhere, hides the popup without raising
				// Ok or Cancel. A press on the button is left to MouseDown, which toggles it.
				FontPickerPopup.Deactivate += delegate( object s, EventArgs a ) {
					if (!DrawingHelpers.IsMouseOverControl( this ))
						FontPickerPopup.Hide();
				};
				// The popup's change events are re-raised from the button with the button as
				// sender and empty args. Subscribers therefore never see the popup object or
				// details of the change.
				FontPickerPopup.Font_Changed += delegate( object s, EventArgs a ) { OnFont_Changed( EventArgs.Empty ); };
				FontPickerPopup.Color_Changed += delegate( object s, EventArgs a ) { OnColor_Changed( EventArgs.Empty ); };
				FontPickerPopup.Style_Changed += delegate( object s, EventArgs a ) { OnStyle_Changed( EventArgs.Empty ); };
				FontPickerPopup.Effects_Changed += delegate( object s, EventArgs a ) { OnEffects_Changed( EventArgs.Empty ); };
				FontPickerPopup.Size_Changed += delegate( object s, EventArgs a ) { OnSize_Changed( EventArgs.Empty ); };
				FontPickerPopup.Name_Changed += delegate( object s, EventArgs a ) { OnName_Changed( EventArgs.Empty ); };

				// Every held setting is copied before AdjustPosition and Show. Placement can then
				// use PopupPosition, and the first display already reflects the chosen options.
				FontPickerPopup.SelectedFont = selectedfont;
				FontPickerPopup.SelectedColor = selectedcolor;
				FontPickerPopup.MaxSize = maxsize;
				FontPickerPopup.MinSize = minsize;
				FontPickerPopup.PopupPosition = popupposition;
				FontPickerPopup.ShowButtons = showbuttons;
				FontPickerPopup.ShowApply = showapply;
				FontPickerPopup.ShowSample = showsample;
				FontPickerPopup.ShowEffects = showeffects;
				FontPickerPopup.ShowScript = showscript;
				FontPickerPopup.ShowColor = showcolor;
				FontPickerPopup.ListInFont = listinfont;
				FontPickerPopup.ShowBitmap = showbitmap;
				FontPickerPopup.IncludeSystemColors = includesystemcolors;
				FontPickerPopup.ExcludeSymbols = excludesymbols;
				// Positioning happens before Show, so the popup never appears briefly at a default
				// location.
				FontPickerPopup.AdjustPosition();
				FontPickerPopup.Show();
				return;
			}
			// A press while the popup is open only hides it and raises none of the button events.
			if (FontPickerPopup.Visible) {
				FontPickerPopup.Hide();
				return;
			}
			// Position is recomputed on every reopen, since the button may have moved or resized
			// since the last showing.
			FontPickerPopup.AdjustPosition();
			FontPickerPopup.Show();
		}

		#region Methods

		#region Pickers

		/// <summary>
		/// The selected font.
		/// </summary>
		[Browsable( true )]
		[Category( "Misc" )]
		[Description( "The selected font." )]
		[DefaultValue( typeof( Font ), "Microsoft Sans Serif" )]
		public Font SelectedFont {
			// Once the popup exists it owns the live selection, so it is read from there. The
			// backing field is only refreshed by the setter, not by picks made in the popup, and
			// can lag behind.
			get {
				if (FontPickerPopup != null) return FontPickerPopup.SelectedFont;
				return selectedfont;
			}
			// The value is stored locally as well as pushed on, so a value set before the popup
			// exists is handed over when it is created.
			set {
				selectedfont = value;
				if (FontPickerPopup != null) FontPickerPopup.SelectedFont = value;
			}
		}

		/// <summary>
		/// The selected font color.
		/// </summary>
		[Browsable( true )]
		[Category( "Misc" )]
		[Description( "The selected font color." )]
		[DefaultValue( typeof( Color ), "Black" )]
		public Color SelectedColor {
			// Same split as SelectedFont: the popup holds the live colour once created, and the
			// field only holds values set through this property.
			get {
				if (FontPickerPopup != null) return FontPickerPopup.SelectedColor;
				return selectedcolor;
			}
			set {
				selectedcolor = value;
				if (FontPickerPopup != null) FontPickerPopup.SelectedColor = value;
			}
		}

		#endregion

		#region Sizes

		/// <summary>
		/// The maximum point size that can be Selected (or zero to disable).
		/// </summary>
		[Browsable( true )]
		[Category( "Misc" )]
		[Description( "The maximum point size that can be Selected (or zero to disable)." )]
		[DefaultValue( 0 )]
		public int MaxSize {
			// Unlike the pickers, this getter returns the field and never asks the popup. The
			// popup cannot change this value, so the field stays current.
			get {return maxsize;}
			// Zero means no limit. The value is passed on unchecked, so nothing here keeps MinSize
			// at or below MaxSize.
			set { maxsize = value; if (FontPickerPopup != null) FontPickerPopup.MaxSize = value; }
		}

		/// <summary>
		/// The minimum point size that can be Selected (or zero to disable).
		/// </summary>
		[Browsable( true )]
		[Category( "Misc" )]
		[Description( "The minimum point size that can be Selected (or zero to disable)." )]
		[DefaultValue(0)]
		public int MinSize {
			get {return minsize;}
			set{ minsize = value; if (FontPickerPopup != null) FontPickerPopup.MinSize = value; }
		}

		#endregion
		#region Controls

		/// <summary>
		/// Controls whether to show the Ok and Cancel buttons.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( true )]
		[Category( "Misc" )]
		[Description( "Controls whether to show the Ok and Cancel buttons." )]
		public bool ShowButtons {
			get { return showbuttons; }
			set { showbuttons = value; if (FontPickerPopup != null) FontPickerPopup.ShowButtons = value; }
		}

		/// <summary>
		/// Controls whether to show the Apply button.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( true )]
		[Category( "Misc" )]
		[Description( "Controls whether to show the Apply button." )]
		public bool ShowApply {
			get { return showapply; }
			set { showapply = value;if (FontPickerPopup != null) FontPickerPopup.ShowApply = value; }
		}

		/// <summary>
		/// Controls whether to show the sample window.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( true )]
		[Category( "Misc" )]
		[Description( "Controls whether to show the sample window." )]
		public bool ShowSample {
			get { return showsample; }
			set { showsample = value; if (FontPickerPopup != null) FontPickerPopup.ShowSample = value; }
		}

		/// <summary>
		/// Controls whether to show the underline and strikeout choice.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( true )]
		[Category( "Misc" )]
		[Description( "Controls whether to show the underline and strikeout choice." )]
		public bool ShowEffects {
			get { return showeffects; }
			set { showeffects = value; if (FontPickerPopup != null) FontPickerPopup.ShowEffects = value; }
		}

		/// <summary>
		/// Controls whether to show a script choice.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( true )]
		[Category( "Misc" )]
		[Description( "Controls whether to show a script choice." )]
		public bool ShowScript {
			get { return showscript; }
			set { showscript = value; if (FontPickerPopup != null) FontPickerPopup.ShowScript = value; }
		}

		/// <summary>
		/// Controls whether to show a color choice.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( true )]
		[Category( "Misc" )]
		[Description( "Controls whether to show a color choice." )]
		public bool ShowColor {
			get { return showcolor; }
			set { showcolor = value; if (FontPickerPopup != null) FontPickerPopup.ShowColor = value; }
		}

		/// <summary>
		/// Controls whether to list the font names in their font.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( true )]
		[Category( "Misc" )]
		[Description( "Controls whether to list the font names in their font." )]
		public bool ListInFont {
			get { return listinfont; }
			set { listinfont = value; if (FontPickerPopup != null) FontPickerPopup.ListInFont = value; }
		}

		/// <summary>
		/// Controls whether to show a font type bitmap.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( true )]
		[Category( "Misc" )]
		[Description( "Controls whether to show a font type bitmap." )]
		public bool ShowBitmap {
			get { return showbitmap; }
			set { showbitmap = value; if (FontPickerPopup != null) FontPickerPopup.ShowBitmap = value; }
		}

		/// <summary>
		/// Controls whether to include the system colors in the color list.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( false )]
		[Category( "Misc" )]
		[Description( "Controls whether to include the system colors in the color list." )]
		public bool IncludeSystemColors {
			get { return includesystemcolors; }
			set { includesystemcolors = value; if (FontPickerPopup != null) FontPickerPopup.IncludeSystemColors = value; }
		}

		/// <summary>
		/// The position of the FontPickerPopup relative to the button.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( PopupPosition.Bottom )]
		[Category( "Misc" )]
		[Description( "The position of the FontPickerPopup relative to the button." )]
		public PopupPosition PopupPosition {
			get { return popupposition; }
			set { popupposition = value; if (FontPickerPopup != null) FontPickerPopup.PopupPosition = value; }
		}

		/// <summary>
		/// Controls whether to exclude symbol character sets.
		/// </summary>
		[Browsable( true )]
		[DefaultValue( false )]
		[Category( "Misc" )]
		[Description( "Controls whether to exclude symbol character sets." )]
		public bool ExcludeSymbols {
			get { return excludesymbols; }
			set { excludesymbols = value; if (FontPickerPopup != null) FontPickerPopup.ExcludeSymbols = value; }
		}

		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Event fired when the Ok button is clicked.
		/// </summary>
		[Category( "Button" ), Description( "Event fired when the Ok button is clicked." )]
		public event EventHandler Ok_Clicked;

		/// <summary>
		/// Handlers are invoked with the button as sender. With no subscribers nothing happens.
		/// </summary>
		protected void OnOk_Click( EventArgs e ) {
			if (Ok_Clicked != null) {
				Ok_Clicked( this, e );
			}
		}

		/// <summary>
		/// Event fired when the Apply button is clicked.
		/// </summary>
		[Category( "Button" ), Description( "Event fired when the Apply button is clicked." )]
		public event EventHandler Apply_Clicked;

		protected void OnApply_Click( EventArgs e ) {
			if (Apply_Clicked != null) {
				Apply_Clicked( this, e );
			}
		}

		/// <summary>
		/// Event fired when the Cancel button is clicked.
		/// </summary>
		[Category( "Button" ), Description( "Event fired when the Cancel button is clicked." )]
		public event EventHandler Cancel_Clicked;

		protected void OnCancel_Click( EventArgs e ) {
			if (Cancel_Clicked != null) {
				Cancel_Clicked( this, e );
			}
		}

		/// <summary>
		/// Event fired when the selected font name is changed.
		/// </summary>
		[Category( "Font" ), Description( "Event fired when the selected font name is changed." )]
		public event EventHandler Name_Changed;

		protected void OnName_Changed( EventArgs e ) {
			if (Name_Changed != null) {
				Name_Changed( this, e );
			}
		}

		/// <summary>
		/// Event fired when the selected font size is changed.
		/// </summary>
		[Category( "Font" ), Description( "Event fired when the selected font size is changed." )]
		public event EventHandler Size_Changed;

		protected void OnSize_Changed( EventArgs e ) {
			if (Size_Changed != null) {
				Size_Changed( this, e );
			}
		}

		/// <summary>
		/// Event fired when the selected font style is changed.
		/// </summary>
		[Category( "Font" ), Description( "Event fired when the selected font style is changed." )]
		public event EventHandler Style_Changed;

		protected void OnStyle_Changed( EventArgs e ) {
			if (Style_Changed != null) {
				Style_Changed( this, e );
			}
		}

		/// <summary>
		/// Event fired when the selected font effects is changed.
		/// </summary>
		[Category( "Font" ), Description( "Event fired when the selected font effects is changed." )]
		public event EventHandler Effects_Changed;

		protected void OnEffects_Changed( EventArgs e ) {
			if (Effects_Changed != null) {
				Effects_Changed( this, e );
			}
		}

		/// <summary>
		/// Event fired when the selected font is changed.
		/// </summary>
		[Category( "Font" ), Description( "Event fired when the selected font is changed." )]
		public event EventHandler Font_Changed;

		protected void OnFont_Changed( EventArgs e ) {
			if (Font_Changed != null) {
				Font_Changed( this, e );
			}
		}

		/// <summary>
		/// Event fired when the selected font color is changed.
		/// </summary>
		[Category( "Font" ), Description( "Event fired when the selected font color is changed." )]
		public event EventHandler Color_Changed;

		protected void OnColor_Changed( EventArgs e ) {
			if (Color_Changed != null) {
				Color_Changed( this, e );
			}
		}

		#endregion

		#region Overridden events

		/// <summary>
		/// A small fixed default that suits a toolbar-style button, 32 wide by 23 high. The
		/// designer uses it when the control is dropped on a form.
		/// </summary>
		protected override Size DefaultSize {
			get { return new Size( 32, 23 ); }
		}

		#endregion

	}

}
