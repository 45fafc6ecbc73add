using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Timers;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ObdaTra
{
	/// <summary>
	/// A fast, content-rich and general text editor control.
	/// </summary>
	[Designer(typeof(TextFieldDesigner))]
	[ToolboxBitmap(typeof(Win32Methods), "Resources.TextField.bmp")]
	[ToolboxItem(true)]
	public partial class TextField : System.Windows.Forms.UserControl
	{
		private Container components;

		protected override void Dispose(bool disposing)
		{
			// Components are released only on explicit disposal, not from the finalizer.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void InitComponents()
		{
			//
			// Required for Windows Form Designer support
			//
			components = new System.ComponentModel.Container();
		}

		#region Variables
		private TextBuffer			textBufferMgr;		// text buffer object
		/// <summary>
		/// 1-based. Valid values run from 1 to the line length plus one, the slot after the last
		/// char.
		/// </summary>
		private int					caretChar;			// caret postion represented by char index
		private UndoRedoManager		undoRedoMgr;		// undo/redo manager object
		private DisplayStyleTable	displayStyleMgr;	// display style manager object
		private IndicatorManager	indicatorMgr;		// indicator manager object
		private ConfigReader		resourceStrMgr;		// string resource reader
		private ToolTip				contextTooltip;		// displays tooltip for context (strings under cursor)
		private Cursor				defaultCursor;		// cursor shown over the label margin
		private bool				showLabelMargin;	// determines whether to show the label margin
		private bool				showIndicatorMargin;// determines whether to show the indicator margin
		private bool				showScrollButtons;	// determines whether to show the up/down scroll buttons
		private bool				showDropDownButton;	// determines whether to show the drop-down button
		private bool				isContextMenuEnabled;// determines whether the context menu is enabled
		private bool				whiteSpaceVisible;	// determines whether to dispay visible white spaces
		private bool				insertMode;			// inserting mode
		private bool				acceptsTab;			// determines whether the control accepts tab key as input
		private bool				acceptsReturn;		// determines whether the control accepts return keys as input
		private bool				isReadOnly;			// determines whether the control is readonly
		private bool				keepTabs;			// determines whether to keep tab characters
		private bool				bracematchingEnabled;// determines whether to display brace matching
		private CharacterCasing		characterCasing;	// determines whether to change the case of characters as they are typed
		private int					tabSize;			// number of spaces for a tab character
		private int					indentSize;			// number of spaces for indent
		private int					labelMarginWidth;	// width of the label margin
		private int					caretWidth;			// the width of the caret
		private HorizontalAlignment textAlign;			// how the text should be placed within the control
		private bool				modified;			// determines whether the content has been modified
		private bool				savedCanPaste;		// last known value of CanPaste

		// drawing-related variables
		private Rectangle			controlRect;		// area of the control
		private Rectangle			labelMarginRect;	// area of the label margin
		private Rectangle			indicatorMarginRect;// area of the indicator margin
		private Rectangle			textAreaRect;		// area where the text is drawn
		private Rectangle			scrollButtonRect;	// area of the up/down scroll buttons
		private Rectangle			dropDownButtonRect;	// area of the drop-down button
		private Point				viewportPoint;		// topleft corner point of the viewport
		private int					viewportStartColumn;// starting column of the viewport
		/// <summary>
		/// Raised by UpdateLineInfo, set to 1 by Reset, or set through LongestLineColumns.
		/// </summary>
		private int					maxLogLineLength;	// the maximium length of logical lines
		private Point				hScrollPoint;		// initial scrolling point of mouse
		private Point				vScrollPoint;		// initial scrolling point of mouse
		private Point				labelPoint;			// labeling point of current caret
		private string				strMeasureChar;		// measuring string
		private bool				isControlCaretCreated;	// state of control caret
		private int					viewportUpdating;	// nesting count of suppressed updates
		private float[]				maxWidths;			// widths of current range
		private float[]				charWidths;			// widths of current range
		private StringFormat		measureFormat;		// string format for measuring
		private StringFormat		drawFormat;			// string format for drawing
		private CharRange			braceMatchRange;	// character range for brace matching
		private CharRange			braceMatchRange2;	// character range for brace matching
		private CharRangeSelection	selection;			// current selection
		private bool				hideSelection;		// determines whether to hide selection when focus is lost
		private System.Timers.Timer	toolTipTimer;		// timer object for displaying context ToolTip
		private System.Timers.Timer	caretTimer;			// timer object for caret
		private ContextMenu			myContextMenu;		// context menu for editor mode
		private MenuItem			miUndo;				// context menu item: UNDO
		private MenuItem			miRedo;				// context menu item: REDO
		private MenuItem			miCut;				// context menu item: CUT
		private MenuItem			miCopy;				// context menu item: COPY
		private MenuItem			miPaste;			// context menu item: PASTE
		private MenuItem			miDelete;			// context menu item: DELETE
		private MenuItem			miSelectAll;		// context menu item: SELECTALL
		private ContextMenu			disabledContextMenu;// context menu used when the context menu is disabled
		private bool				isMouseCaptured;	// mouse capture flag
		private bool				isMouseDown;		// mouse down flag
		private Point				savedCaret;			// previous caret position of mouse down action - for double click
		private int					doubleClickTime;	// time interval for double click
		private Point				scrollOffset;		// pixel offset of the viewport
		private Bitmap				dragCursor;			// cursor bitmap for drag-and-drop
		private System.Timers.Timer	insertTimer;		// cursor blinking timer for insert mode
		private Cursor				caretCursor;		// cursor for control-caret
		private bool				isIncSearchMode;	// incremental search state
		private string				incSearchStr;		// incremental search string
		private bool				isAnyLineModified;	// flag indicating that at least one line is modified
		private bool				incSearchMode;		// incremental search mode
		private Cursor				cursorDD;			// cursor for dragging document
		private System.Timers.Timer	dragTimer;			// timer object for drag-scrolling

		// edit-related variables
		private bool				beingEdited;		// flag for edit operation: Edit Action, Undo, Redo, ...
		private CompositeEditAction	compositeEditAction;// current composite edit action
		private Stack				stackedCompositeEditActionList;// buffer for edit action recording

		// events
		private EventHandler				modifiedChangedEventHandler;		// event handler for Modified event
		private EventHandler				acceptsTabChangedEventHandler;		// event handler for AcceptsTab event
		private EventHandler				acceptsReturnChangedEventHandler;	// event handler for AcceptsReturn event
		private EventHandler				canPasteChangedEventHandler;		// event handler for CanPaste event
		private EventHandler				canUndoChangedEventHandler;			// event handler for CanUndo event
		private EventHandler				canRedoChangedEventHandler;			// event handler for CanRedo evnet
		private EventHandler				insertModeChangedEventHandler;		// event handler for InsertMode evnet
		private EventHandler				readOnlyChangedEventHandler;		// event handler for ReadOnly evnet
		private EventHandler				caretCharChangedEventHandler;		// event handler for CaretCharChanged evnet
		private ContextTooltipPopupEventHandler contextTooltipPopupEventHandler;// event handler for ContextTooltipPopup event
		private TextChangedExtEventHandler	textChangedExtEventHandler;			// event handler for TextChangedExt evnet
		private DoubleClickDownEventHandler	doubleClickDownEventHandler;		// event handler for DoubleClickDown evnet
		private InfoUpdateEventHandler		infoUpdateEventHandler;				// event handler for InfoUpdate evnet

		// border-related variables
		private BorderStyleEx _borderStyle;			// stores the border style
		private BorderSide _borderSide;				// stores the border side used to draw the border
		private Rectangle _clippingRect;			// stores the clipping rect of the control
		private Color borderLineColor;				// stores the color of the border line

		// text margins
		private int leftTextMargin;
		private int rightTextMargin;
		private int topTextMargin;
		private int bottomTextMargin;
		#endregion

		#region Properties
		protected override Size DefaultSize
		{
			get
			{
				return new Size(100, 20);
			}
		}

		/// <summary>
		/// Gets or sets the current selection.
		/// </summary>
		internal CharRangeSelection Selection
		{
			get
			{
				return selection;
			}
			set
			{
				// Goes through Select rather than assigning the field.
				Select(value.Start, value.End);
			}
		}

		protected float[] CharWidths
		{
			get
			{
				return charWidths;
			}
		}

		protected float[] CharWidthsFull
		{
			get
			{
				return maxWidths;
			}
		}

		protected int LongestLineColumns
		{
			get
			{
				return maxLogLineLength;
			}
			set
			{
				maxLogLineLength = value;
			}
		}

		protected bool IncrementalSearchActive
		{
			get
			{
				return isIncSearchMode;
			}
			set
			{
				isIncSearchMode = value;
			}
		}

		protected string IncrementalSearchText
		{
			get
			{
				return incSearchStr;
			}
			set
			{
				incSearchStr = value;
			}
		}

		protected bool IncrementalSearchMode
		{
			get
			{
				return incSearchMode;
			}
			set
			{
				incSearchMode = value;
			}
		}

		protected CharRange BraceMatchRange
		{
			get
			{
				return braceMatchRange;
			}
			set
			{
				// Redraw is requested when either the old or the new range is non-empty, so
				// clearing a highlight also repaints.
				if(braceMatchRange != value)
				{
					if(braceMatchRange != CharRange.Empty)
						Redraw();
					braceMatchRange = new CharRange(value);
					if(braceMatchRange != CharRange.Empty)
						Redraw();
				}
			}
		}

		protected CharRange BraceMatchPairRange
		{
			get
			{
				return braceMatchRange2;
			}
			set
			{
				// Same redraw rule as BraceMatchRange.
				if(braceMatchRange2 != value)
				{
					if(braceMatchRange2 != CharRange.Empty)
						Redraw();
					braceMatchRange2 = new CharRange(value);
					if(braceMatchRange2 != CharRange.Empty)
						Redraw();
				}
			}
		}

		protected int MaxViewportStartColumn
		{
			get
			{
				return maxLogLineLength - ViewportColumnCount + 2;
			}
		}

		protected int ViewportOffsetX
		{
			get
			{
				return scrollOffset.X;
			}
			set
			{
				if(scrollOffset.X != value)
				{
					// Only the origin moves here; no repaint is queued.
					scrollOffset.X = value;
					UpdateViewportX();
				}
			}
		}

		/// <summary>
		/// Gets or sets the site of the control. (overridden)
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[Description("The site of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;
			}
		}

		#region TextBoxBase
		/// <summary>
		/// Gets or sets the current text in the TextField (overridden)
		/// </summary>
		/// <value>
		/// The text displayed in the control.
		/// </value>
		[Browsable(true)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The text in the control.")]
		public override string Text
		{
			get
			{
				// Char indices are 1-based, and the end index is the slot after the last char, so
				// this range covers the whole line.
				return GetString(1, GetLineLengthPlusOne());
			}
			set
			{
				// On empty content a null value is ignored. An empty string only resets the state
				// and the undo history; any other text is appended after the reset.
				if(IsEmpty)
				{
					if(value != null)
					{
						Reset();
						if(value != String.Empty)
							AppendText(value);
					}
				}
				else if(value != null && value != GetString(1, GetLineLengthPlusOne()))
				{
					// Differing text is cleared and appended without Reset, so the change is
					// recorded as edit actions and the undo history is kept. Null and identical
					// text are ignored.
					Clear();
					AppendText(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how text in the TextField should be aligned.
		/// </summary>
		/// <value>
		/// One of the HorizontalAlignment values.
		/// </value>
		[Browsable(true)]
		[Category("Appearance")]
		[DefaultValue(HorizontalAlignment.Left)]
		[Description("Indicates how the text should be aligned.")]
		public HorizontalAlignment TextAlign
		{
			get
			{
				return textAlign;
			}
			set
			{
				if(textAlign != value)
				{
					textAlign = value;
				}
			}
		}
		#endregion

		#region TextField
		/// <summary>
		/// Gets the number of characters contained in the text of the TextField.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The length of text in the control.")]
		public int TextLength
		{
			get
			{
				// Builds the whole text on every call; IsEmpty and SelectionLength do the same.
				return Text.Length;
			}
		}

		/// <summary>
		/// Gets or sets a value representing the logical column at the left edge of the viewport.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(1)]
		[Description("The starting column of the current viewport.")]
		public int ViewportStartColumn
		{
			get
			{
				return viewportStartColumn;
			}
			set
			{
				if(viewportStartColumn != value)
				{
					// The pixel origin is recomputed before the repaint is queued.
					viewportStartColumn = value;
					UpdateViewportX();
					Redraw();
				}
			}
		}

		/// <summary>
		/// The number of lines in the viewport.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("TextField")]
		[Description("The total number of lines in the current viewport.")]
		[Browsable(false)]
		protected int ViewportLineCount
		{
			get
			{
				// Always 1 for this single-line control.
				return 1;
			}
		}

		/// <summary>
		/// The number of columns in the viewport.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The total number of columns in the current viewport.")]
		public int ViewportColumnCount
		{
			get
			{
				// Derived from the text area width, so it changes with layout.
				return GetColumnCountFromWidth(textAreaRect.Width);
			}
		}
		#endregion

		#region Selection and caret
		/// <summary>
		/// Gets a value indicating whether there is any selected text.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("A value indicating whether there is any text selected.")]
		public bool HasSelection
		{
			get
			{
				return !selection.IsEmpty;
			}
		}

		/// <summary>
		/// Gets or sets a value representing the current caret position in terms of char index.
		/// </summary>
		/// <remarks>
		/// If the new value is equal to the old one, no action is taken.
		/// </remarks>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(1)]
		[Description("The value of the current char index.")]
		public int CaretChar
		{
			get
			{
				return caretChar;
			}
			set
			{
				if(caretChar != value)
				{
					caretChar = value;
					// In overwrite mode the caret is destroyed, recreated and shown again on every
					// move.
					if(!InsertMode)
					{
						UpdateCaretSize();
					}
					if(BraceMatchingEnabled)
					{
						CheckBraceMatching();
					}
					// Fires only when the value actually changes. Assigning the same index does
					// nothing, not even a brace check.
					OnCaretCharChanged(new EventArgs());
				}
			}
		}

		/// <summary>
		/// Gets the length in Unicode characters of the selection in the TextField.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The length of the selected text.")]
		public int SelectionLength
		{
			get
			{
				return SelectedText.Length;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the selected text is hidden when the control loses focus.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(false)]
		[Description("Determines whether to show selection when focus is lost.")]
		public bool HideSelection
		{
			get
			{
				return hideSelection;
			}
			set
			{
				if(hideSelection != value)
				{
					hideSelection = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the current content has been modified.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(false)]
		[Description("Determines whether the current file has been modified.")]
		public bool Modified
		{
			get
			{
				return modified;
			}
			set
			{
				// ModifiedChanged fires only on an actual change.
				if(modified != value)
				{
					modified = value;
					OnModifiedChanged(new EventArgs());
				}
				// TextChanged fires on every assignment of true, even when the content is already
				// modified. Insert and DeleteOnly assign true after each edit, so TextChanged is
				// raised once per edit.
				if(modified)
					OnTextChanged(new EventArgs());
			}
		}

		/// <summary>
		/// Gets a value indicating whether there is any text content in the control.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("A value indicating whether there is any text content in the control.")]
		public bool IsEmpty
		{
			get
			{
				return TextLength == 0;
			}
		}

		/// <summary>
		/// Gets or sets the width of the label margin in pixels.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(50)]
		[Description("The width of the label margin.")]
		public int LabelMarginWidth
		{
			get
			{
				return labelMarginWidth;
			}
			set
			{
				labelMarginWidth = value;
			}
		}
		#endregion

		#region EditMgr
		/// <summary>
		/// Gets or sets inserting mode.
		/// </summary>
		/// <value>
		/// True for inserting mode (insert before the current caret), false for typing mode (overwrite after the current caret)
		/// </value>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(true)]
		[Description("The inserting mode.")]
		public bool InsertMode
		{
			get
			{
				return insertMode;
			}
			set
			{
				if(insertMode != value)
				{
					insertMode = value;
					// Changing the mode rebuilds the caret.
					UpdateCaretSize();
					OnInsertModeChanged(new EventArgs());
				}
			}
		}

		/// <summary>
		/// Gets the column position of the curernt caret char.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The current column.")]
		public int CaretColumn
		{
			get
			{
				return GetColumnFromChar(CaretChar);
			}
		}

		/// <summary>
		/// Gets a value indicating whether Paste can be processed.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("A value indicating whether Paste can be processed.")]
		public bool CanPaste
		{
			get
			{
				// Reads the clipboard on each call. A read-only control always reports false,
				// whatever the clipboard holds.
				if(ReadOnly)
					return false;

				// gets a IDataObject reference
				IDataObject obj = Clipboard.GetDataObject();
				if(obj.GetDataPresent(DataFormats.Text) || obj.GetDataPresent(DataFormats.UnicodeText))
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether there is any undoable action.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("A value indicating whether there is any undoable action.")]
		public bool CanUndo
		{
			get
			{
				return undoRedoMgr.CanUndo;
			}
		}

		/// <summary>
		/// Gets a value indicating whether there is any redoable action.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("A value indicating whether there is any redoable action.")]
		public bool CanRedo
		{
			get
			{
				return undoRedoMgr.CanRedo;
			}
		}
		#endregion

		#region DrawUtil
		/// <summary>
		/// Gets a value indicating whether to adjust the control size with font size.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("A value indicating whether to adjust the control size with font size.")]
		public bool AutoSize
		{
			get
			{
				// Always false; the control is never sized to its font.
				return false;
			}
		}
		#endregion

		#region GeneralPref
		/// <summary>
		/// Gets or sets the number of spaces for a tab character.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(4)]
		[Description("The number of spaces for a tab character.")]
		public int TabSize
		{
			get
			{
				return tabSize;
			}
			set
			{
				tabSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of spaces to be placed when Tab Key is pressed.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(4)]
		[Description("The number of spaces for indenting.")]
		public int IndentSize
		{
			get
			{
				return indentSize;
			}
			set
			{
				indentSize = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to display white spaces or not.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(false)]
		[Description("Determines whether to display white spaces or not.")]
		public bool WhiteSpaceVisible
		{
			get
			{
				return whiteSpaceVisible;
			}
			set
			{
				if(whiteSpaceVisible != value)
				{
					whiteSpaceVisible = value;
					Redraw();
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the caret
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(2)]
		[Description("The width of the caret.")]
		public int CaretWidth
		{
			get
			{
				return caretWidth;
			}
			set
			{
				if(caretWidth != value)
				{
					caretWidth = value;
					UpdateCaretSize();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whehter to display brace matching
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(false)]
		[Description("Determines whether to display brace matching.")]
		public bool BraceMatchingEnabled
		{
			get
			{
				return bracematchingEnabled;
			}
			set
			{
				bracematchingEnabled	= value;
			}
		}
		#endregion

		#region Color
		/// <summary>
		/// Gets or sets a value indicating whether the control will receive drag-drop notifications
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Determines whether the control will receive drag-drop notifications")]
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				base.AllowDrop = value;
			}
		}

		/// <summary>
		/// Gets or sets the cursor displayed when the mouse pointer is over the TextField.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Cursor), "IBeam")]
		[Description("The cursor that appears when the mouse passes over the control.")]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		/// <summary>
		/// Gets or sets the font used to display control text in the TextField.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(System.Drawing.Font), "Microsoft Sans Serif, 8.25pt")]
		[Description("The font used to display text.")]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreground color of the TextField text.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "WindowText")]
		[Description("The foreground color used to display text.")]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				// The Text display style is updated along with the control's own color.
				displayStyleMgr.SetForeColor("Text", value);
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color of the control
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Window")]
		[Description("The background color used to display text.")]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				SetBackColor("Text", value);
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreground color of the label margin
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(typeof(Color), "Black")]
		[Description("The foreground color of the label margin.")]
		public Color LabelMarginForeColor
		{
			get
			{
				return GetForeColor("Label Margin");
			}
			set
			{
				displayStyleMgr.SetForeColor("Label Margin", value);
			}
		}

		/// <summary>
		/// Gets or sets the background color of the label margin.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(typeof(Color), "White")]
		[Description("The background color of the label margin.")]
		public Color LabelMarginBackColor
		{
			get
			{
				return GetBackColor("Label Margin");
			}
			set
			{
				SetBackColor("Label Margin", value);
			}
		}

		/// <summary>
		/// Gets or sets the foreground color of the indicator margin.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(typeof(Color), "Black")]
		[Description("The foreground color of the indicator margin.")]
		public Color IndicatorMarginForeColor
		{
			get
			{
				return GetForeColor("Indicator Margin");
			}
			set
			{
				displayStyleMgr.SetForeColor("Indicator Margin", value);
			}
		}

		/// <summary>
		/// Gets or sets the background color of the indicator margin.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(typeof(Color), "White")]
		[Description("The background color of the indicator margin.")]
		public Color IndicatorMarginBackColor
		{
			get
			{
				return GetBackColor("Indicator Margin");
			}
			set
			{
				SetBackColor("Indicator Margin", value);
			}
		}

		/// <summary>
		/// Gets or sets the foreground color of visible white spaces.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(typeof(Color), "Black")]
		[Description("The foreground color of visible white spaces.")]
		public Color VisibleWhiteSpaceForeColor
		{
			get
			{
				return GetForeColor("Visible White Space");
			}
			set
			{
				displayStyleMgr.SetForeColor("Visible White Space", value);
			}
		}

		/// <summary>
		/// Gets or sets the background color of visible white spaces.
		/// </summary>
		[Browsable(false)]
		[Category("TextField")]
		[DefaultValue(typeof(Color), "Black")]
		[Description("The background color of visible white spaces.")]
		public Color VisibleWhiteSpaceBackColor
		{
			get
			{
				return GetBackColor("Visible White Space");
			}
			set
			{
				SetBackColor("Visible White Space", value);
			}
		}
		#endregion

		#region Display
		/// <summary>
		/// Gets or sets a value indicating whether to show the label margin or not.
		/// </summary>
		[Category("TextField")]
		[DefaultValue(true)]
		[Description("Determines whether to show the label margin or not.")]
		public bool LabelMarginVisible
		{
			get
			{
				return showLabelMargin;
			}
			set
			{
				if(showLabelMargin != value)
				{
					showLabelMargin = value;
					// Margin visibility changes the text area, so layout is redone.
					UpdateLayout();
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to show the indicator margin or not.
		/// </summary>
		[Category("TextField")]
		[DefaultValue(false)]
		[Description("Determines whether to show the indicator margin or not.")]
		public bool IndicatorMarginVisible
		{
			get
			{
				return showIndicatorMargin;
			}
			set
			{
				if(showIndicatorMargin != value)
				{
					showIndicatorMargin = value;
					UpdateLayout();
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the context menu is enabled or not.
		/// </summary>
		[Category("TextField")]
		[DefaultValue(true)]
		[Description("Determines whether the context menu is enabled.")]
		public bool ContextMenuEnabled
		{
			get
			{
				return isContextMenuEnabled;
			}
			set
			{
				if (isContextMenuEnabled != value) {
					isContextMenuEnabled = value;
					// When disabled, disabledContextMenu is assigned in place of the editor menu.
					ContextMenu = isContextMenuEnabled ? myContextMenu : disabledContextMenu;
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the TextField object is readonly or not
		/// </summary>
		[Category("TextField")]
		[DefaultValue(false)]
		[Description("Determines whether the TextField object is readonly.")]
		public bool ReadOnly
		{
			get
			{
				return isReadOnly;
			}
			set
			{
				if(isReadOnly != value)
				{
					isReadOnly = value;
					OnReadOnlyChanged(new EventArgs());
				}
			}
		}
		#endregion

		#region Behavior
		/// <summary>
		/// Gets or sets a value indicating whether to keep tab characters.
		/// </summary>
		[Category("TextField")]
		[DefaultValue(true)]
		[Description("Determines whether to insert spaces instead of tabs when indenting.")]
		public bool KeepTabs
		{
			get
			{
				return keepTabs;
			}
			set
			{
				keepTabs = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to accept the Tab key
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Determines whether to accept the Tab key.")]
		public bool AcceptsTab
		{
			get
			{
				return acceptsTab;
			}
			set
			{
				if(acceptsTab != value)
				{
					acceptsTab = value;
					OnAcceptsTabChanged(new EventArgs());
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to accept the Return key
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Determines whether to accept the Return key.")]
		public bool AcceptsReturn
		{
			get
			{
				return acceptsReturn;
			}
			set
			{
				if(acceptsReturn != value)
				{
					acceptsReturn = value;
					OnAcceptsReturnChanged(new EventArgs());
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to change the case of characters as they are typed.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(CharacterCasing.Normal)]
		[Description("Determines whether to modify the case of characters as they are typed.")]
		public CharacterCasing CharacterCasing
		{
			get
			{
				return characterCasing;
			}
			set
			{
				characterCasing = value;
			}
		}
		#endregion

		/// <summary>
		/// Gets or sets the background image displayed in the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		#region Border
		[Category("Appearance")]
		[Browsable(false)]
		[DefaultValue(typeof(Color), "Black")]
		[Description("The color of the border line.")]
		public Color BorderLineColor {
			get { return borderLineColor; }
			set {
				if (borderLineColor != value) {
					borderLineColor = value;
					Redraw();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(BorderStyleEx.Fixed3DSunken)]
		[Description("The border style of the control.")]
		public BorderStyleEx BorderStyle {
			get {
				return _borderStyle;
			}
			set {
				if (_borderStyle != value) {
					_borderStyle = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(BorderSide.All)]
		[Description("The border sides of the control.")]
		public BorderSide BorderSide {
			get { return _borderSide; }
			set {
				if (_borderSide != value) {
					_borderSide = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The width of the border - 0 for BorderStyleEx.None
		/// </summary>
		private int BorderWidth {
			get {
				int width = 0;
				if (_borderStyle == BorderStyleEx.None) {
					width = 0;
				} else if (_borderStyle == BorderStyleEx.FixedSingle) {
					width = 1;
				} else {
					// Every 3D style uses the system's 3D border width.
					width = SystemInformation.Border3DSize.Width;
				}
				return width;
			}
		}
		#endregion
		#endregion

		#region Events
		#region Public Events
		/// <summary>
		/// Event fired when the value of Modified property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of Modified property is changed.")]
		public event EventHandler ModifiedChanged
		{
			// Synchronized accessors lock this instance while the handler list is updated.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				modifiedChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				modifiedChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the value of AcceptsTab property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of AcceptsTab property is changed.")]
		public event EventHandler AcceptsTabChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				acceptsTabChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				acceptsTabChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the value of AcceptsReturn property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of AcceptsReturn property is changed.")]
		public event EventHandler AcceptsReturnChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				acceptsReturnChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				acceptsReturnChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the value of CanPaste property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of CanPaste property is changed.")]
		public event EventHandler CanPasteChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				canPasteChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				canPasteChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the value of CanUndo property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of CanUndo property is changed.")]
		public event EventHandler CanUndoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				canUndoChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				canUndoChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the value of CanRedo property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of CanRedo property is changed.")]
		public event EventHandler CanRedoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				canRedoChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				canRedoChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the value of InsertMode property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of InsertMode property is changed.")]
		public event EventHandler InsertModeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				insertModeChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				insertModeChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the value of ReadOnly property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of ReadOnly property is changed.")]
		public event EventHandler ReadOnlyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				readOnlyChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				readOnlyChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the value of CaretChar property is changed.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the value of CaretChar property is changed.")]
		public event EventHandler CaretCharChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				caretCharChangedEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				caretCharChangedEventHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the ContextTooltip window is to be popped up.
		/// </summary>
		[Category("TextField")]
		[Description("Occurs when the ContextTooltip window is to be popped up.")]
		public event ContextTooltipPopupEventHandler ContextTooltipPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				contextTooltipPopupEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				contextTooltipPopupEventHandler -= value;
			}
		}

		/// <summary>
		/// Event fired when the current content is changed. This event is active only after it is enabled.
		/// </summary>
		[Category("TextField")]
		[Description("Event fired when the current content is changed. This event is active only after it is enabled.")]
		public event TextChangedExtEventHandler TextChangedExt
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				textChangedExtEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				textChangedExtEventHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when double-clicked text needs to be selected.
		/// </summary>
		[Category("TextField")]
		[Description("Occurs when double-clicked text needs to be selected.")]
		public event DoubleClickDownEventHandler DoubleClickDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				doubleClickDownEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				doubleClickDownEventHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the line information is updated.
		/// </summary>
		[Category("TextField")]
		[Description("Occurs when the line information is updated.")]
		public event InfoUpdateEventHandler InfoUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				infoUpdateEventHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				infoUpdateEventHandler -= value;
			}
		}
		#endregion

		#region Event On
		/// <summary>
		/// It is raised when Modified has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnModifiedChanged(EventArgs e)
		{
			// Handlers run synchronously on the calling thread.
			if(modifiedChangedEventHandler != null)
			{
				modifiedChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when AcceptsTab has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnAcceptsTabChanged(EventArgs e)
		{
			if(acceptsTabChangedEventHandler != null)
			{
				acceptsTabChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when AcceptsReturn has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnAcceptsReturnChanged(EventArgs e)
		{
			if(acceptsReturnChangedEventHandler != null)
			{
				acceptsReturnChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when CanPaste has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnCanPasteChanged(EventArgs e)
		{
			if(canPasteChangedEventHandler != null)
			{
				canPasteChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when CanUndo has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnCanUndoChanged(EventArgs e)
		{
			if(canUndoChangedEventHandler != null)
			{
				canUndoChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when CanRedo has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnCanRedoChanged(EventArgs e)
		{
			if(canRedoChangedEventHandler != null)
			{
				canRedoChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when InsertMode has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnInsertModeChanged(EventArgs e)
		{
			if(insertModeChangedEventHandler != null)
			{
				insertModeChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when ReadOnly has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnReadOnlyChanged(EventArgs e)
		{
			if(readOnlyChangedEventHandler != null)
			{
				readOnlyChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when the context tooltip is to be popped up.
		/// </summary>
		/// <param name="e">Empty.</param>
		protected virtual void OnContextTooltipPopup(ContextTooltipPopupEventArgs e)
		{
			if(contextTooltipPopupEventHandler != null)
			{
				contextTooltipPopupEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when the content has been changed.
		/// </summary>
		/// <param name="e">TextChangedExtEventArgs.</param>
		protected virtual void OnTextChangedExt(TextChangedExtEventArgs e)
		{
			if(textChangedExtEventHandler != null)
			{
				textChangedExtEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when CaretChar has been changed.
		/// </summary>
		/// <param name="e">Always Empty.</param>
		protected virtual void OnCaretCharChanged(EventArgs e)
		{
			if(caretCharChangedEventHandler != null)
			{
				caretCharChangedEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when double-clicked text needs to be selected.
		/// </summary>
		/// <param name="e">DoubleClickedDown event argument</param>
		protected virtual void OnDoubleClickDown(DoubleClickDownEventArgs e)
		{
			if(doubleClickDownEventHandler != null)
			{
				doubleClickDownEventHandler(this, e);
			}
		}

		/// <summary>
		/// It is raised when the line information is updated.
		/// </summary>
		/// <param name="e">InfoUpdate event argument</param>
		protected virtual void OnInfoUpdate(InfoUpdateEventArgs e)
		{
			if(infoUpdateEventHandler != null)
			{
				infoUpdateEventHandler(this, e);
			}
		}
		#endregion
		#endregion

		#region Methods
		#region Resource strings
		/// <summary>
		/// Loads the string resource file for the language used.
		/// </summary>
		/// <param name="type">The type whose assembly and namespace hold the resource.</param>
		/// <param name="resource">The name of the string resource.</param>
		/// <returns>Load result.</returns>
		public bool UseResourceStringFile(System.Type type, string resource)
		{
			// Each byte is appended as one char, so the resource is read as single-byte text.
			StringBuilder text = new StringBuilder(String.Empty);
			Assembly assembly = type.Module.Assembly;
			// A missing resource returns false without touching the loaded strings.
			Stream stream = assembly.GetManifestResourceStream(type, resource);
			if (stream != null) {
				int b = stream.ReadByte();
				while (b != -1) {
					text.Append((char)b);
					b = stream.ReadByte();
				}
				stream.Close();
				// Loads the string resource
				if (resourceStrMgr.ReadLine(text.ToString())) {
					// Menu texts are refreshed only once the menu exists; InitContextMenu applies
					// them when it builds the menu.
					if (myContextMenu != null) UpdateContextMenuStrings();
					return true;
				}
				return false;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Gets a resource string entry.
		/// </summary>
		/// <param name="strName">The string name of a resource to be obtained.</param>
		/// <returns>The string resource if the specified name of a resource exist. Otherwise, null.</returns>
		public string GetResourceString(string strName)
		{
			return resourceStrMgr.GetResourceString(strName);
		}
		#endregion

		#region Statement Formatting
		/// <summary>
		/// Expands 'source' producing space-tab mixed characters.
		/// </summary>
		/// <param name="logCol">The index of where the expanded string need to be cut off</param>
		/// <param name="index"></param>
		/// <param name="result"></param>
		/// <param name="id"></param>
		/// <param name="source"></param>
		/// <param name="dest"></param>
		private void FormatStatement(int logCol, ref int index, ref int result, ref int id, string source, ref StringBuilder dest)
		{
			// gets the column position of where a tab character can be placed
			int nextTabCol = TabSize - (result - 1) % TabSize;

			// space or tab character must be adjusted at the position of a tab character if it didn't reached yet
			if(index + nextTabCol >= logCol)
			{
				// nextTabCol is the distance to the next tab stop. With TabSize 4 and result 6 it
				// is 4 - 5 % 4 = 3, a stop at column 9. Once index plus that distance reaches
				// logCol, no tab may be formed, and the char is copied unchanged. result tracks
				// the output column, id counts output chars, and index is the source position.
				dest.Append(source[index]);
				id++;

				// if current char is a tab, increases 'nextTabCol'
				if(source[index] == '\t')
				{
					// A copied tab moves result to the next stop, for example from 6 to 9 with
					// TabSize 4.
					result	+= nextTabCol;
				}
				// otherwise increases 'nextTabCol' only by one
				else
				{
					result++;
				}
				return;
			}

			// if current char is a space, tries replacing spaces with a tab
			if(source[index] == ' ')
			{
				// A run of spaces becomes one tab only when FindLeadingTab accepts the span up to
				// the next stop. spaceCount starts at -1. If it stays -1, index advances by
				// nextTabCol - 1; otherwise it advances by the count reported.
				int spaceCount = -1;
				if(DrawingHelpers.FindLeadingTab(source.Substring(index, nextTabCol), ref spaceCount))
				{
					dest.Append("\t");
					result	+= nextTabCol;
					id ++;

					// if it has reached the column of tab, advance 'index' by 'nextTabCol'
					if(spaceCount == -1)
						index	+= (nextTabCol - 1);
					// otherwise advanced by 'spaceCount'
					else
						index	+= spaceCount;
				}
				else
				{
					dest.Append(source[index]);
					result++;
					id++;
				}
			}
			// if current is a tab, advance to next possible char index
			else if(source[index] == '\t')
			{
				dest.Append(source[index]);
				result	+= nextTabCol;
				id ++;
			}
			// otherwise, increses 'id' by one
			else
			{
				dest.Append(source[index]);
				result++;
				id++;
			}
		}
		#endregion

		#region Handlers
		/// <summary>
		/// It is called when the control has gotten focus.
		/// </summary>
		private void SetFocusHandler(object sender, EventArgs e)
		{
			// The caret is created on focus and destroyed on focus loss, because Windows keeps one
			// caret per message queue. It must exist before ShowCaret positions it.
			CreateControlCaret();
			ShowCaret();
			Redraw();
			// savedCanPaste was stored when focus left, so a clipboard change made elsewhere is
			// reported once on return.
			if(CanPaste != savedCanPaste)
			{
				savedCanPaste = CanPaste;
				OnCanPasteChanged(new EventArgs());
			}
		}

		/// <summary>
		/// It is called when the control has lost focus.
		/// </summary>
		private void KillFocusHandler(object sender, EventArgs e)
		{
			DestroyControlCaret();
			Redraw();
			savedCanPaste = CanPaste;
		}

		private void FontChangedHandler(object sender, EventArgs e)
		{
			MeasureCharWidth();
			UpdateLayout();
		}

		private void ResizeHandler(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		/// <summary>
		/// Determines whether the input key is handled
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		protected override bool IsInputKey(Keys keyData)
		{
			// Return reaches KeyDown only when AcceptsReturn is set; otherwise it stays available
			// for dialog processing such as an accept button.
			if(keyData == Keys.Return)
				return acceptsReturn;
			// Tab is never an input key here, so it always goes through ProcessDialogKey, where
			// AcceptsTab decides between indenting and moving focus.
			if(keyData == Keys.Tab)
				return false;
			return base.IsInputKey (keyData);
		}
		/// <summary>
		/// Processes input characters for the control.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns>True if the character was processed by the control; otherwise, false.</returns>
		protected override bool IsInputChar(char charCode)
		{
			// Carriage return and tab are rejected unless the matching Accepts flag is set; every
			// other char is accepted.
			if(charCode == '\r' && !acceptsReturn)
				return false;
			if(charCode == '\t' && !acceptsTab)
				return false;
			return true;
		}
		/// <summary>
		/// Implements the Control.ProcessDialogKey method.
		/// </summary>
		/// <param name="keyData">One of the Keys values that represents the key to process.</param>
		/// <returns>true if the key was processed by the control; otherwise, false.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Any dialog key closes the context tooltip first.
			if(contextTooltip.Active)
				contextTooltip.Active = false;

			// Key values are compared exactly, so each modifier combination reaches only its own
			// branch.
			if(keyData == Keys.Tab)
			{
				// if TextField control does not accept tab, passes up
				if(!acceptsTab)
					return base.ProcessDialogKey (keyData);

				HandleTabKey();

				return true;
			}
			else if(keyData == (Keys.Shift | Keys.Tab))
			{
				// if TextField control does not accept tab, passes up
				if(!acceptsTab)
					return base.ProcessDialogKey (keyData);

				HandleShiftTabKey();

				return true;
			}
			else if(keyData == Keys.Left || keyData == Keys.Up)
			{
				// On a single line, Up and Down act as Left and Right. The key is consumed, so
				// focus does not move.
				HandleLeftArrowKey();

				// consumes this key
				return true;
			}
			else if(keyData == Keys.Right || keyData == Keys.Down)
			{
				HandleRightArrowKey();

				// consumes this key
				return true;
			}
			else if(keyData == (Keys.Control | Keys.Shift | Keys.Left) ||
				keyData == (Keys.Control | Keys.Shift | Keys.Up))
			{
				WordLeftExtend();

				// consumes this key
				return true;
			}
			else if(keyData == (Keys.Control | Keys.Shift | Keys.Right) ||
				keyData == (Keys.Control | Keys.Shift | Keys.Down))
			{
				WordRightExtend();

				// consumes this key
				return true;
			}
			else if(keyData == (Keys.Control | Keys.Left) ||
				keyData == (Keys.Control | Keys.Up))
			{
				WordLeft();

				// consumes this key
				return true;
			}
			else if(keyData == (Keys.Control | Keys.Right) ||
				keyData == (Keys.Control | Keys.Down))
			{
				WordRight();

				// consumes this key
				return true;
			}
			else if(keyData == (Keys.Shift | Keys.Left) ||
				keyData == (Keys.Shift | Keys.Up))
			{
				CharLeftExtend();

				// consumes this key
				return true;
			}
			else if(keyData == (Keys.Shift | Keys.Right) ||
				keyData == (Keys.Shift | Keys.Down))
			{
				CharRightExtend();

				// consumes this key
				return true;
			}

			// processes default
			return base.ProcessDialogKey (keyData);
		}
		/// <summary>
		/// Processes key down events.
		/// </summary>
		/// <param name="sender">A sender object.</param>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		private void KeyDownHandler(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//  if same event has elready been processed, skip this event
			if(e.Handled)
				return;
			else if(contextTooltip.Active)
				contextTooltip.Active = false;

			// skips alt-key-combination events
			if(e.Alt)
				return;

			// Marked handled up front, and only the default case clears it. A listed letter
			// pressed without Control does nothing but still counts as handled.
			e.Handled = true;

			switch(e.KeyCode)
			{
				case Keys.Home:
					if(e.Shift)
					{
						if(e.Control)
						{
							DocumentStartExtend();
						}
						else
						{
							LineStartExtend();
						}
					}
					else
					{
						if(e.Control)
						{
							DocumentStart();
						}
						else
						{
							HandleHomeKey();
						}
					}
					break;
				case Keys.End:
					if(e.Shift)
					{
						if(e.Control)
						{
							DocumentEndExtend();
						}
						else
						{
							LineEndExtend();
						}
					}
					else
					{
						if(e.Control)
						{
							DocumentEnd();
						}
						else
						{
							HandleEndKey();
						}
					}
					break;
				case Keys.Insert:
					// Ctrl is checked before Shift, so Ctrl+Shift+Insert copies.
					if(e.Control)
						Copy();
					else if(e.Shift)
						Paste();
					else
						InsertMode = !InsertMode;
					break;
				case Keys.Delete:
					DeleteKey();
					break;
				case Keys.A:
					if(e.Control)
						SelectAll();
					break;
				case Keys.C:
					if(e.Control)
						Copy();
					break;
				case Keys.I:
					if(e.Control)
						StartIncrementalSearch();
					break;
				case Keys.V:
					if(e.Control)
						Paste();
					break;
				case Keys.X:
					if(e.Control)
						Cut();
					break;
				case Keys.Y:
					if(e.Control)
						Redo();
					break;
				case Keys.Z:
					if(e.Control)
						Undo();
					break;
				default:
					e.Handled = false;
					break;
			}
		}

		private void CaretTimerHandler(object elm, ElapsedEventArgs e)
		{
			// Stops the timer on its first tick, so each Start gives at most one Elapsed.
			// System.Timers.Timer raises Elapsed on a thread-pool thread unless a synchronizing
			// object is set.
			caretTimer.Stop();
		}
		#endregion

		#region Context menu
		private void InitContextMenu()
		{
			myContextMenu	= new ContextMenu();
			// Items start without text. UpdateContextMenuStrings fills them from the loaded
			// resource strings, and does so again whenever another resource file is loaded.
			miUndo			= new MenuItem(String.Empty, new EventHandler(ContextMenuClickHandler), Shortcut.None);
			miRedo			= new MenuItem(String.Empty, new EventHandler(ContextMenuClickHandler), Shortcut.None);
			miCut			= new MenuItem(String.Empty, new EventHandler(ContextMenuClickHandler), Shortcut.None);
			miCopy			= new MenuItem(String.Empty, new EventHandler(ContextMenuClickHandler), Shortcut.None);
			miPaste			= new MenuItem(String.Empty, new EventHandler(ContextMenuClickHandler), Shortcut.None);
			miDelete		= new MenuItem(String.Empty, new EventHandler(ContextMenuClickHandler), Shortcut.None);
			miSelectAll		= new MenuItem(String.Empty, new EventHandler(ContextMenuClickHandler), Shortcut.None);

			myContextMenu.MenuItems.Add(miUndo);
			myContextMenu.MenuItems.Add(miRedo);
			myContextMenu.MenuItems.Add(new MenuItem("-"));
			myContextMenu.MenuItems.Add(miCut);
			myContextMenu.MenuItems.Add(miCopy);
			myContextMenu.MenuItems.Add(miPaste);
			myContextMenu.MenuItems.Add(miDelete);
			myContextMenu.MenuItems.Add(new MenuItem("-"));
			myContextMenu.MenuItems.Add(miSelectAll);

			UpdateContextMenuStrings();

			ContextMenu = myContextMenu;
			// On popup, focus is taken first and then item states are refreshed, since the
			// clipboard and the selection may have changed since the last popup.
			ContextMenu.Popup += delegate(object sender, EventArgs e)
			{
				Focus();
				UpdateContextMenu();
			};
		}

		private void UpdateContextMenuStrings()
		{
			miUndo.Text		= GetResourceString("MenuItemUndo");	// :id:MenuItemUndo
			miRedo.Text		= GetResourceString("MenuItemRedo");	// :id:MenuItemRedo
			miCut.Text		= GetResourceString("MenuItemCut");	// :id:MenuItemCut
			miCopy.Text		= GetResourceString("MenuItemCopy");	// :id:MenuItemCopy
			miPaste.Text	= GetResourceString("MenuItemPaste");	// :id:MenuItemPaste
			miDelete.Text	= GetResourceString("MenuItemDelete");	// :id:MenuItemDelete
			miSelectAll.Text= GetResourceString("MenuItemSelectAll");	// :id:MenuItemSelectAll
		}

		private void UpdateContextMenu()
		{
			// Cut, Copy and Delete need a selection. Paste follows CanPaste, which reads the
			// clipboard.
			miUndo.Enabled	= CanUndo;
			miRedo.Enabled	= CanRedo;
			miCut.Enabled	= HasSelection;
			miCopy.Enabled	= HasSelection;
			miPaste.Enabled	= CanPaste;
			miDelete.Enabled= HasSelection;
			miSelectAll.Enabled	= CanSelectAll;
		}

		/// <summary>
		/// Handles clicks on the context menu items.
		/// </summary>
		private void ContextMenuClickHandler(object sender, EventArgs e)
		{
			// All items share one handler and are told apart by reference. The separators are
			// created without a handler.
			MenuItem item	= (MenuItem)sender;
			if(item == miUndo)		Undo();
			else if(item == miRedo)	Redo();
			else if(item == miCut)	Cut();
			else if(item == miCopy)	Copy();
			else if(item == miPaste)	Paste();
			else if(item == miDelete)	DeleteKey();
			else if(item == miSelectAll)	SelectAll();
		}
		#endregion

		/// <summary>
		/// Updates the line length and notifies listeners of the line information.
		/// </summary>
		protected void UpdateLineInfo()
		{
			// Runs once per content change: InvalidateColorInfo clears LineInfoUpdated, and this
			// method sets it again at the end. maxLogLineLength only grows here, so deleting text
			// does not shrink the scroll range before Reset.
			if(textBufferMgr.LineInfoUpdated)
				return;

			// compares and setting line length
			maxLogLineLength = Math.Max(maxLogLineLength, GetColumnCount());

			// notifies parent form of the line information
			if(infoUpdateEventHandler != null)
			{
				// InfoUpdate handlers run with redraws suppressed.
				BeginUpdate();

				InfoUpdateEventArgs e = new InfoUpdateEventArgs();
				OnInfoUpdate(e);

				EndUpdate();
			}

			textBufferMgr.LineInfoUpdated = true;
		}

		/// <summary>
		/// Invalidates color information and forces it to be recreated when needed
		/// </summary>
		protected void InvalidateColorInfo()
		{
			// Clearing LineInfoUpdated makes the next UpdateLineInfo call recompute the line
			// length and raise InfoUpdate again.
			textBufferMgr.ColorInfo = null;
			textBufferMgr.LineInfoUpdated = false;
		}

		/// <summary>
		/// Gets the char position of the previous location of the caret.
		/// </summary>
		protected int GetPreviousLocation(int ci)
		{
			// Clamps to 1 through the line length plus one. With 5 chars (end slot 6), 1 gives 1,
			// 4 gives 3 and 9 gives 6.
			if(ci <= 1)
				return 1;
			else if(ci <= GetLineLengthPlusOne())
				return ci - 1;
			else
				return GetLineLengthPlusOne();
		}

		/// <summary>
		/// Gets the char position of the next location of the caret.
		/// </summary>
		protected int GetNextLocation(int ci)
		{
			// With end slot 6, 0 gives 1, 4 gives 5, and 6 or more gives 6.
			if(ci < 1)
				return 1;
			else if(ci < GetLineLengthPlusOne())
				return ci + 1;
			else
				return GetLineLengthPlusOne();
		}

		/// <summary>
		/// Copies selected text into the Clipboard.
		/// </summary>
		public void Copy()
		{
			if(IsEmpty)
				return;

			// The true argument keeps the text on the clipboard after the application exits. Only
			// empty content is skipped; without a selection, SelectedText is copied as it stands.
			Clipboard.SetDataObject(SelectedText, true);
			// CanPasteChanged fires only when the state differs from the last recorded value.
			if(CanPaste != savedCanPaste)
			{
				savedCanPaste = CanPaste;
				OnCanPasteChanged(new EventArgs());
			}
		}

		/// <summary>
		/// Pastes clipboard contents into TextField control.
		/// </summary>
		public void Paste()
		{
			if(ReadOnly)
				return;

			// Deleting the selection, inserting and converting tabs form one composite, so a
			// single undo reverts the whole paste.
			BeginCompositeAction(EditActionType.Paste);

			// deletes any selected text
			DeleteSelection();

			IDataObject obj = Clipboard.GetDataObject();

			if(obj.GetDataPresent(DataFormats.Text) || obj.GetDataPresent(DataFormats.UnicodeText))
			{
				if(keepTabs)
				{
					Insert(obj.GetData(DataFormats.UnicodeText).ToString());
				}
				else
				{
					// Without keepTabs, only the inserted range is converted to spaces.
					// ConvertTabsSpaces opens a nested composite that folds into this one.
					CharRange cir = Insert(obj.GetData(DataFormats.UnicodeText).ToString());
					ConvertTabsSpaces(cir, true);
				}
			}

			EndCompositeAction();
		}

		/// <summary>
		/// Performs tab-key-related operations.
		/// </summary>
		public void HandleTabKey()
		{
			if(ReadOnly)
				return;

			if(HasSelection)
			{
				// The selection is replaced by the indent filler for the caret column, both in one
				// undo step.
				BeginCompositeAction(EditActionType.Tab);

				DeleteSelection();
				Insert(GetTabString(CaretColumn));

				EndCompositeAction();
				return;
			}
			else
			{
				BeginCompositeAction(EditActionType.Tab);

				// The filler depends on the caret column, so its length varies with the caret
				// position.
				Insert(GetTabString(CaretColumn));

				EndCompositeAction();
			}
		}

		/// <summary>
		/// Performs return-key-related operations.
		/// </summary>
		public void HandleEnterKey()
		{
			if(ReadOnly)
				return;

			// Enter only ends an incremental search; otherwise it changes nothing.
			if(isIncSearchMode)
			{
				AbortIncrementalSearch();
				return;
			}
		}

		/// <summary>
		/// Performs back space deleting
		/// </summary>
		public void BackSpaceKey()
		{
			if(ReadOnly)
				return;

			// Backspace is ignored during incremental search.
			if(isIncSearchMode)
			{
				return;
			}

			BeginCompositeAction(EditActionType.Backspace);

			// DeleteSelection returning false means nothing was selected, and then the char before
			// the caret goes. Either way it is one undo step.
			if(!DeleteSelection())
				DeleteCharBeforeCaret();

			EndCompositeAction();
		}

		/// <summary>
		/// Performs escape-key-related operations.
		/// </summary>
		public void EscapeKey()
		{
			// Escape ends an incremental search first, and only otherwise drops the selection.
			if(isIncSearchMode)
			{
				AbortIncrementalSearch();
				return;
			}

			if(HasSelection)
			{
				UnSelect();
				return;
			}
		}

		/// <summary>
		/// Performs delete-key-related operations.
		/// </summary>
		public void DeleteKey()
		{
			if(ReadOnly)
				return;

			// Falls back to the char after the caret when nothing was selected. Delete opens its
			// own composite.
			if(!DeleteSelection())
			{
				DeleteCharAfterCaret();
				// In overwrite mode the caret is rebuilt after the char under it changed.
				if(!InsertMode)
					UpdateCaretSize();
			}
		}

		/// <summary>
		/// Clears the contents of the current TextField.
		/// </summary>
		public void Clear()
		{
			// On empty content both ends are 1, so Delete only scrolls and records nothing.
			Delete(1, GetLineLengthPlusOne());
		}

		/// <summary>
		/// Appends text to the current text buffer.
		/// </summary>
		/// <param name="str">The text to append to the current contnets of the TextField control.</param>
		public void AppendText(string str)
		{
			// Inserts at the end slot and scrolls there, leaving the caret after the appended
			// text.
			Insert(GetLineLengthPlusOne(), str);
		}

		/// <summary>
		/// Adds a color range to the text buffer
		/// </summary>
		public void AddColor(int chStart, int chEnd, short cgIndex)
		{
			textBufferMgr.AddColor(chStart, chEnd, cgIndex);
			Redraw();
		}

		/// <summary>
		/// Adds a new bookmark indicator
		/// </summary>
		private void AddBookmark()
		{
			AddIndicator(new Bookmark());
		}

		/// <summary>
		/// Adds new specific indicator
		/// </summary>
		public bool AddIndicator(Indicator idc)
		{
			return indicatorMgr.AddIndicator(idc);
		}

		/// <summary>
		/// Gets the indicator of the specified indicator index
		/// </summary>
		protected Indicator GetIndicator(int indicatorIndex)
		{
			return indicatorMgr.GetIndicator(indicatorIndex);
		}

		/// <summary>
		/// Gets indicator index of indicator icon view list
		/// </summary>
		protected int GetIndicatorIndex(string indicatorName)
		{
			return indicatorMgr.GetIndicatorIndex(indicatorName);
		}

		/// <summary>
		/// Gets indicator name of indicator icon view list
		/// </summary>
		protected string GetIndicatorName(int indicatorIndex)
		{
			return indicatorMgr.GetIndicatorName(indicatorIndex);
		}

		/// <summary>
		/// Gets a value indicating whethe the indicator is in the indicator list
		/// </summary>
		public bool HasIndicator(string indicatorName)
		{
			return textBufferMgr.HasIndicator(GetIndicatorIndex(indicatorName));
		}

		/// <summary>
		/// Adds indicator on the indicator list
		/// </summary>
		public void AddIndicator(string indicatorName)
		{
			textBufferMgr.AddIndicator(GetIndicatorIndex(indicatorName));
			Redraw();
		}

		/// <summary>
		/// Removes indicator from the indicator list
		/// </summary>
		public void RemoveIndicator(string indicatorName)
		{
			textBufferMgr.RemoveIndicator(GetIndicatorIndex(indicatorName));
			Redraw();
		}

		/// <summary>
		/// Toggles indicator existence
		/// </summary>
		public void ToggleIndicator(string indicatorName)
		{
			if(HasIndicator(indicatorName))
				RemoveIndicator(indicatorName);
			else
				AddIndicator(indicatorName);
		}

		/// <summary>
		/// Displays message dialog box for information.
		/// </summary>
		/// <param name="msg">Message to be displayed.</param>
		/// <param name="title">Dialog title.</param>
		protected static void ShowInfoMessage(string msg, string title)
		{
			MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Resets the TextField control as if a new content is opened.
		/// </summary>
		public void Reset()
		{
			// undoes selected text drawn
			UnSelect();

			// clears logical buffers
			ClearUndo();
			// Both histories are cleared, so undo cannot reach content from before the reset.
			ClearRedo();
			// clears former brace matching
			ClearBraceMatching();
			// restores the longest logical line length
			maxLogLineLength	= 1;
			// Raises CaretCharChanged if the caret was elsewhere. Modified = false raises
			// ModifiedChanged but not TextChanged.
			CaretChar	= 1;
			// not changed at all
			Modified	= false;

			// Layout is recomputed before the viewport origin, which is derived from textAreaRect.
			UpdateLayout();
			// resets the viewport and adjusts the new origin
			viewportStartColumn	= 1;
			// The field is set directly rather than through the property, so no repaint is queued
			// before the final Redraw.
			UpdateViewportX();
			UpdateViewportY();

			// resets menu items
			UpdateContextMenu();

			Focus();
			Redraw();
		}

		/// <summary>
		/// Gets a content string for a specified character range.
		/// </summary>
		/// <param name="cir">Character range specifying string region.</param>
		/// <returns>Content string for the validated character range.</returns>
		public string GetString(CharRange cir)
		{
			return GetString(cir.Start, cir.End);
		}

		/// <summary>
		/// Replaces the contents of a specified character range with an string.
		/// </summary>
		/// <param name="cir">Character range specifying string region.</param>
		/// <param name="str">String to be placed in place of the specified region.</param>
		public void Replace(CharRange cir, string str)
		{
			// For a non-empty range, Delete leaves the caret at the start of the removed text, so
			// the new text goes where the old text was. Both steps are one undo step.
			BeginCompositeAction(EditActionType.Replace);

			Delete(cir);
			Insert(str);

			EndCompositeAction();
		}

		/// <summary>
		/// Inserts an indent at the line start.
		/// </summary>
		protected void IncreaseLineIndent()
		{
			if(ReadOnly)
				return;

			// The caret moves to 1 first, so the indent is computed for column 1 and inserted at
			// the line start.
			CaretChar	= 1;
			Insert(GetTabString(CaretColumn));
		}

		/// <summary>
		/// Converts the region of a specified character range between lower-case and
		/// upper-case characters.
		/// </summary>
		/// <param name="cir">Character range specifying content region.</param>
		/// <param name="bToUpper">
		/// True to convert to upper-case character, false to convert to lower-case character.
		/// </param>
		public void ChangeCase(CharRange cir, bool bToUpper)
		{
			// The normalized start is where the converted text is reinserted.
			CharRange fixedCir = cir.Normalize();

			// starts a composite edit action for combining simple actions in queue
			BeginCompositeAction(EditActionType.ChangeCase);

			// Redraws are suppressed across the delete and the insert; the single Redraw at the
			// end paints the result.
			BeginUpdate();

			// caches the text spanning the validated character range
			string str = GetString(fixedCir);
			// deletes the current text in the specified region
			Delete(fixedCir);
			// isnerts the converted case text into the place where the former text is deleted
			if(bToUpper)
				Insert(fixedCir.Start, str.ToUpper());
			else
				Insert(fixedCir.Start, str.ToLower());

			EndUpdate();

			// ends a composite edit action for combining simple actions in queue
			EndCompositeAction();

			InvalidateColorInfo();
			Redraw();
		}

		/// <summary>
		/// Converts the region of a specified character range between tabs and spaces.
		/// </summary>
		/// <param name="cir"></param>
		/// <param name="bToSpaces"></param>
		/// <returns></returns>
		public CharRange ConvertTabsSpaces(CharRange cir, bool bToSpaces)
		{
			CharRange fixedCir = cir.Normalize();

			BeginCompositeAction(EditActionType.ConvertTabsSpaces);

			BeginUpdate();

			// The converted text is built from the buffer before the range is deleted.
			string str = ConvertTabsSpacesInTextBuffer(fixedCir, bToSpaces);

			Delete(fixedCir);
			// The returned range spans the new text, whose length can differ from cir.
			CharRange retCir = Insert(fixedCir.Start, str);

			EndUpdate();

			EndCompositeAction();
			InvalidateColorInfo();
			Redraw();

			return retCir;
		}

		/// <summary>
		/// Makes appropriate space string which may include tab character.
		/// </summary>
		/// <param name="colStart">The column position where the string starts.</param>
		/// <param name="colEnd">The column position where the string ends.</param>
		/// <returns>The string reresenting the specified region.</returns>
		protected string GetSpaceString(int colStart, int colEnd)
		{
			// An empty or reversed span yields an empty string, so callers may pass equal columns.
			if(colEnd <= colStart)
				return String.Empty;

			string str;
			int residue;

			// Without KeepTabs the span is exactly colEnd - colStart plain spaces.
			if(KeepTabs)
			{
				str = String.Empty;
				// With KeepTabs, the span is filled with tabs up to each tab stop and spaces after
				// the last stop. The first term is how far colStart already sits into its tab
				// cell. Example with TabSize 4, colStart 3 and colEnd 10: that offset is 2, (7 +
				// 2) / 4 = 2 tabs reach column 9, and (7 + 2) % 4 = 1 space reaches column 10. The
				// result is two tabs and one space.
				residue	= ((colStart - 1) % TabSize);
				// A positive quotient means at least one tab stop lies inside the span. The same
				// variable is then reused for the spaces after the last stop. When no stop is
				// reached, only spaces fill the span: colStart 2 and colEnd 4 with TabSize 4 give
				// (2 + 1) % 4 - 1 = 2 spaces.
				if((residue = (colEnd - colStart + residue) / TabSize) > 0)
				{
					str	+= new string('\t', residue);
					if((residue = (colEnd - colStart + (colStart - 1) % TabSize) % TabSize) > 0)
						str	+= new string(' ', residue);
				}
				else if((residue = (colEnd - colStart + (colStart - 1) % TabSize) % TabSize - (colStart - 1) % TabSize) > 0)
					str	+= new string(' ', residue);
				return str;
			}
			else
				return new string(' ', colEnd - colStart);
		}

		/// <summary>
		/// Makes appropriate space string which may include tab character for current indent level.
		/// </summary>
		/// <param name="col">The column position where the string starts.</param>
		/// <returns>The string representing column distance from 'col'.</returns>
		protected string GetTabString(int col)
		{
			// Returns the filler from col to the next indent stop. Without KeepTabs it is spaces
			// only: IndentSize 4 at column 3 gives 4 - 2 = 2 spaces.
			if(KeepTabs)
			{
				int nextIndentCol	= IndentSize - (col - 1) % IndentSize;
				int nextTabCol		= TabSize - (col - 1) % TabSize;
				// An indent stop that comes before the next tab stop cannot be reached with a tab,
				// so spaces alone are used. IndentSize 4 and TabSize 8 at column 1 give four
				// spaces.
				if(nextIndentCol < nextTabCol)
				{
					return new string(' ', nextIndentCol);
				}
				else if(nextIndentCol == nextTabCol)
				{
					// Both stops coincide, so a single tab reaches the indent stop.
					return "\t";
				}
				else
				{
					string str = String.Empty;
					int startCol	= col;
					// Emits tabs while whole tab cells fit before the indent stop, then spaces for
					// the rest. IndentSize 8 and TabSize 4 at column 3 give distances 6 and 2. A
					// tab reaches column 5 and another reaches column 9, leaving 0, so the result
					// is two tabs.
					while(nextTabCol <= nextIndentCol)
					{
						str	+= "\t";
						nextIndentCol	-= nextTabCol;
						startCol			+= nextTabCol;
						nextTabCol		= TabSize - (startCol - 1) % TabSize;
					}
					if(nextIndentCol > 0)
					{
						str	+= new string(' ', nextIndentCol);
					}
					return str;
				}
			}
			else
				return new string(' ', IndentSize - (col - 1) % IndentSize);
		}

		/// <summary>
		/// Gets a character string of a valid word enclosing a specific character.
		/// </summary>
		/// <param name="ci">Position of valid character in the buffer.</param>
		/// <returns>A character string of a valid word enclosing a specific character.</returns>
		public string GetWord(int ci)
		{
			CharRange cir = GetWordCharRange(ci);
			if(cir != CharRange.Empty)
				return GetString(cir.Start, cir.End);

			return String.Empty;
		}

		/// <summary>
		/// Gets the character range of a valid word enclosing a specific character.
		/// </summary>
		/// <param name="ci">Position of valid character in the buffer.</param>
		/// <returns>The character range of a valid word enclosing a specific character.</returns>
		public CharRange GetWordCharRange(int ci)
		{
			// Positions outside 1 through the end slot give CharRange.Empty without asking the
			// buffer.
			if(!IsValidChar(ci))
				return CharRange.Empty;

			int s = 0;
			int e = 0;
			textBufferMgr.GetWordCharRange(ci, ref s, ref e);
			return new CharRange(s, e);
		}

		/// <summary>
		/// Gets the character range of a valid word which includes the current caret char.
		/// </summary>
		/// <returns>Character range of word enclosing the current caret char.</returns>
		public CharRange GetCurrentWordCharRange()
		{
			return GetWordCharRange(CaretChar);
		}

		/// <summary>
		/// Clears formerly atteampted brace matching result.
		/// </summary>
		public void ClearBraceMatching()
		{
			braceMatchRange	= CharRange.Empty;
			braceMatchRange2	= CharRange.Empty;
		}

		/// <summary>
		/// Checks if a character index lies within the content.
		/// </summary>
		/// <param name="ci">Character index.</param>
		/// <returns>
		/// True if the character index lies within the content.
		/// </returns>
		public bool IsValidChar(int ci)
		{
			// The end slot counts as valid, so the caret position after the last char passes.
			if(ci < 1)
				return false;
			if(ci > GetLineLengthPlusOne())
				return false;

			return true;
		}

		/// <summary>
		/// Remembers a new caret-moving edit action to be undone.
		/// </summary>
		/// <param name="lcOld"></param>
		/// <param name="lcNew"></param>
		public void MoveCaret(int lcOld, int lcNew)
		{
			// Nothing is recorded while beingEdited is set. Otherwise the move joins the open
			// composite or is logged on its own.
			if(!beingEdited)
			{
				if(compositeEditAction != null)
					compositeEditAction.AddEditAction(new EditActionCaretMove(this, lcOld, lcNew));
				else
					LogAction(new EditActionCaretMove(this, lcOld, lcNew));
			}
		}

		/// <summary>
		/// Makes control-caret appear on the editor window
		/// </summary>
		protected void ShowCaret()
		{
			// Positions the caret before showing it.
			UpdateCaretPos();
			Win32Methods.ShowCaret(Handle.ToInt32());
		}

		/// <summary>
		/// Makes control-caret disappear from the editor window
		/// </summary>
		protected void HideCaret()
		{
			Win32Methods.HideCaret(Handle.ToInt32());
		}

		/// <summary>
		/// Makes a caret object appear again with updated size
		/// </summary>
		protected void UpdateCaretSize()
		{
			// The caret is destroyed, recreated and shown again, in that order, to change its
			// size.
			DestroyControlCaret();
			CreateControlCaret();
			ShowCaret();
		}

		/// <summary>
		/// Destroys a caret object
		/// </summary>
		protected void DestroyControlCaret()
		{
			Win32Methods.DestroyCaret();
			isControlCaretCreated = false;
		}

		/// <summary>
		/// Inserts content at the current caret position.
		/// </summary>
		/// <param name="str">The text to be inserted.</param>
		/// <returns>Character range for the inserted characters.</returns>
		public CharRange Insert(string str)
		{
			return Insert(CaretChar, str);
		}

		/// <summary>
		/// Inserts new content at the specified location.
		/// </summary>
		/// <param name="ci">The character index where the new content is about to be inserted.</param>
		/// <param name="str">Text to be inserted.</param>
		/// <param name="bViewCaret">True to indicate that the editor should scroll the text to the current caret position if the caret is not in the viewport.</param>
		/// <returns>Character range for the inserted characters.</returns>
		public CharRange Insert(int ci, string str, bool bViewCaret)
		{
			// Redraws are held back until the EndUpdate below, so the whole insert paints once.
			BeginUpdate();

			int eol			= GetLineLengthPlusOne();
			int insertingCi	= ci;
			string inStr	= str;

			// if the position is beyond the end of line, pads spaces up to it
			if(ci > eol)
			{
				// A position beyond the end slot is pulled back to it. The caret move is recorded,
				// and filler from GetSpaceString covers the columns up to the requested position
				// in front of str.
				insertingCi		= eol;
				// moves caret by the length of span
				MoveCaret(ci, insertingCi);
				inStr	= GetSpaceString(GetColumnFromChar(eol), GetColumnFromChar(ci)) + str;
			}

			// inserts text in the text buffer
			CharRange retCr = InsertInTextBuffer(insertingCi, inStr);

			// Nothing is recorded while beingEdited is set. Inside an open composite the insert
			// becomes one of its parts.
			if(!beingEdited)
			{
				if(compositeEditAction != null)
					compositeEditAction.AddEditAction(new EditActionInsert(this, retCr.Start, retCr.End));
				else
					LogAction(new EditActionInsert(this, retCr.Start, retCr.End));
			}

			// Listeners get the inserted text read back from the buffer, including any padding.
			if(textChangedExtEventHandler != null)
			{
				TextChangedExtEventArgs e = new TextChangedExtEventArgs(GetString(retCr), retCr, true);
				OnTextChangedExt(e);
			}

			InvalidateColorInfo();

			// updates caret position
			CaretChar = retCr.End;

			// EndUpdate must come before Redraw, which does nothing while the counter is raised.
			// The caret already sits at retCr.End at this point.
			EndUpdate();
			Redraw();

			if(bViewCaret)
				ScrollToViewCaret();

			// sets modified flag
			Modified	= true;

			// Modified is set last, so ModifiedChanged and TextChanged handlers see the final
			// caret and viewport.
			return retCr;
		}

		/// <summary>
		/// Removes a range of text.
		/// </summary>
		/// <param name="ciStart">Character index pointing one end of the text that will be removed.</param>
		/// <param name="ciEnd">Character index pointing the other end of the text that will be removed.</param>
		/// <param name="bViewCaret">True to let the control scroll to the current caret position when content is deleted</param>
		/// <returns>True if specified range of character are deleted successfully.</returns>
		public bool Delete(int ciStart, int ciEnd, bool bViewCaret)
		{
			// just runs scrolling routine if start and end points are same
			if(ciStart == ciEnd)
			{
				// Equal ends delete nothing, record nothing and return true; only the scroll runs.
				if(bViewCaret)
					ScrollToViewCaret();
				return true;
			}

			// starts a composite edit action for combining simple actions in queue
			BeginCompositeAction(EditActionType.Delete);

			// Either order is accepted, and the smaller index becomes the start.
			int ciFrom	= ciStart < ciEnd ? ciStart : ciEnd;
			int ciTo	= ciStart > ciEnd ? ciStart : ciEnd;
			int ciOrg	= ciFrom;
			int eol		= GetLineLengthPlusOne();

			// pads spaces if the deleting region starts beyond the end of line
			if(ciFrom > eol)
			{
				// A start past the end slot is pulled back to it after spaces are inserted up to
				// the original start. The padding and the deletion share one composite.
				ciFrom	= eol;
				MoveCaret(ciOrg, ciFrom);
				Insert(ciFrom, new string(' ', ciOrg - ciFrom));
			}

			// The composite is closed whether or not DeleteOnly succeeds.
			bool ret = DeleteOnly(ciFrom, ciTo, bViewCaret);

			// ends a composite edit action for combining simple actions in queue
			EndCompositeAction();

			return ret;
		}

		/// <summary>
		/// Removes a range of text without adjusting the range.
		/// </summary>
		/// <param name="ciStart">The character start index where the contents are removed.</param>
		/// <param name="ciEnd">The character end index where the contents are removed.</param>
		/// <param name="bViewCaret">True to indicate that the control should scroll the text to the current caret position if the contents are deleted successfully. Otherwise false.</param>
		/// <returns>True if specified range of character are deleted successfully.</returns>
		protected bool DeleteOnly(int ciStart, int ciEnd, bool bViewCaret)
		{
			// The action is recorded before the buffer changes.
			if(!beingEdited)
			{
				if(compositeEditAction != null)
					compositeEditAction.AddEditAction(new EditActionDelete(this, ciStart, ciEnd));
				else
					LogAction(new EditActionDelete(this, ciStart, ciEnd));
			}

			// The text is read only when a TextChangedExt listener exists. It is read before
			// deletion, while it is still present.
			string deletedText = String.Empty;
			if(textChangedExtEventHandler != null)
			{
				// makes sure that the deleting process has not been done yet
				deletedText = GetString(ciStart, ciEnd);
			}

			// On buffer failure this returns before the caret, the redraw or Modified are touched.
			if(!DeleteInTextBuffer(ciStart, ciEnd))
				return false;

			if (textChangedExtEventHandler != null) {
				TextChangedExtEventArgs e = new TextChangedExtEventArgs(deletedText, new CharRange(ciStart, ciEnd), false);
				OnTextChangedExt (e);
			}

			// in case the caret is in the deleted area
			CaretChar	= ciStart;

			// Brace matching is rechecked after every delete, whether or not BraceMatchingEnabled
			// is set. The CaretChar assignment above runs the check only when matching is enabled
			// and the caret actually moved.
			CheckBraceMatching();
			InvalidateColorInfo();

			Redraw();

			if(bViewCaret)
				ScrollToViewCaret();

			// sets modified flag
			Modified	= true;

			return true;
		}

		/// <summary>
		/// Removes a specified range of text.
		/// </summary>
		/// <param name="cir">Character range specifying the deleting region.</param>
		/// <returns>True if specified range of character are deleted successfully.</returns>
		public bool Delete(CharRange cir)
		{
			return Delete(cir.Start, cir.End, true);
		}

		/// <summary>
		/// Deletes the character after the caret.
		/// </summary>
		public void DeleteCharAfterCaret()
		{
			// At the end slot the next location equals the caret, so Delete has nothing to remove.
			int nextCi = GetNextLocation(CaretChar);
			Delete(CaretChar, nextCi);
		}

		/// <summary>
		/// Deletes the character before the caret.
		/// </summary>
		public void DeleteCharBeforeCaret()
		{
			int eol = GetLineLengthPlusOne();
			// At or before the end slot, one char is removed. At 1 the previous location is also
			// 1, so nothing is removed.
			if(CaretChar <= eol)
			{
				int curCi = CaretChar;
				int prevCi = GetPreviousLocation(curCi);
				Delete(prevCi, curCi);
			}
			else
			{
				// Past the end slot, backspace only moves the caret left by IndentSize and never
				// stops short of the end slot. With end slot 6 and IndentSize 4, caret 12 goes to
				// 8 and caret 9 goes to 6.
				if(CaretChar - IndentSize > eol)
					CaretChar -= IndentSize;
				else
					CaretChar = eol;
				UpdateCaretPos();
			}
		}

		/// <summary>
		/// Updates the mouse cursor to the icon corresponding to the area under the given coordinates.
		/// </summary>
		/// <param name="X">The x coordinate from a mouse event.</param>
		/// <param name="Y">The y coordinate from a mouse event.</param>
		private void UpdateCursor(int X, int Y)
		{
			Point detection = new Point(X,Y);

			// The text area is checked first, then the label margin with defaultCursor. Any other
			// area, such as the indicator margin or the buttons, gets the arrow.
			if ( textAreaRect.Contains( detection ) == true ) {
				Cursor = Cursors.IBeam;
				return;
			}

			if ( labelMarginRect.Contains( detection ) == true ) {
				Cursor = defaultCursor;
				return;
			}
			Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// If the current caret is not in the viewport, then moves the viewport to let the caret appear in it.
		/// This can be done by scrolling the content of the control.
		/// </summary>
		/// <returns>True if the scrolling is performed, false otherwise.</returns>
		protected bool ScrollToViewCaret()
		{
			// When the viewport moved, only a repaint is queued; otherwise the caret is
			// repositioned at once.
			if(GoToCaretViewport())
			{
				Redraw();
				return true;
			}

			UpdateCaretPos();
			return false;
		}

		/// <summary>
		/// Moves the viewport to make the current caret appear if the caret is not currently in the viewport.
		/// </summary>
		/// <returns>True if the caret changes its position.</returns>
		protected bool GoToCaretViewport()
		{
			// AdjustViewportColumn runs with redraws suppressed, so the caller decides whether to
			// repaint.
			BeginUpdate();

			bool ret = AdjustViewportColumn();

			EndUpdate();
			return ret;
		}

		/// <summary>
		/// Draws the scroll buttons and the drop-down button.
		/// </summary>
		/// <param name="pe">Paint event data.</param>
		private void DrawSEViewport(System.Windows.Forms.PaintEventArgs pe)
		{
			// draws scroll buttons which are always in unpressed state
			if(showScrollButtons)
			{
				// upward scroll button
				ControlPaint.DrawScrollButton(pe.Graphics,
					scrollButtonRect.X,
					scrollButtonRect.Y + 1,
					scrollButtonRect.Width,
					(scrollButtonRect.Height - 2) / 2,
					ScrollButton.Up,
					ButtonState.Normal);
				// downward button
				ControlPaint.DrawScrollButton(pe.Graphics,
					scrollButtonRect.X,
					scrollButtonRect.Y + scrollButtonRect.Height / 2,
					scrollButtonRect.Width,
					(scrollButtonRect.Height - 2) / 2,
					ScrollButton.Down,
					ButtonState.Normal);
			}
			// draws the drop-down button if needed
			if(showDropDownButton)
			{
				// The drop-down glyph is inset one pixel at the top, the bottom and the right.
				ControlPaint.DrawScrollButton(pe.Graphics,
					dropDownButtonRect.X,
					dropDownButtonRect.Y + 1,
					dropDownButtonRect.Width - 1,
					dropDownButtonRect.Height - 2,
					ScrollButton.Down,
					ButtonState.Normal);
			}
		}

		/// <summary>
		/// Recalculates the horizontal origin of the viewport.
		/// </summary>
		protected void UpdateViewportX()
		{
			// The origin moves left by the pixel width of the columns scrolled past and by the
			// pixel offset. With start column 1 and no offset, text begins at the text area's left
			// edge plus the left margin. Must be rerun after any change to those inputs and before
			// painting.
			viewportPoint.X = textAreaRect.Left + leftTextMargin - GetColumnsPixelWidth(viewportStartColumn - 1) - scrollOffset.X;
		}

		/// <summary>
		/// Recalculates the vertical origin of the viewport.
		/// </summary>
		protected void UpdateViewportY()
		{
			viewportPoint.Y = controlRect.Top - scrollOffset.Y;
		}

		/// <summary>
		/// Suppresses redrawing until the matching EndUpdate.
		/// </summary>
		protected void BeginUpdate()
		{
			// Calls nest. Every BeginUpdate needs one EndUpdate, or Redraw and UpdateCaretPos stay
			// inert.
			viewportUpdating++;
		}

		/// <summary>
		/// Ends a suppression started with BeginUpdate.
		/// </summary>
		protected void EndUpdate()
		{
			viewportUpdating--;
		}

		/// <summary>
		/// Invalidates the control unless redrawing is suppressed.
		/// </summary>
		protected void Redraw()
		{
			// Only invalidates. Painting happens later, and nothing is queued while updates are
			// suppressed.
			if(viewportUpdating == 0)
				Invalidate();
		}

		/// <summary>
		/// Clears the label margin.
		/// </summary>
		protected void ClearLabelMargin(Graphics g, int top, int height)
		{
			// Fills the band from top for height, and draws a one-pixel separator in the margin's
			// last column over its full height.
			g.FillRectangle(new SolidBrush(LabelMarginBackColor), labelMarginRect.Left, top, labelMarginRect.Width, height);
			g.DrawLine(new Pen(LabelMarginForeColor, 1), labelMarginRect.Right - 1, labelMarginRect.Top, labelMarginRect.Right - 1, labelMarginRect.Bottom);
		}
		/// <summary>
		/// Clears the indicator margin
		/// </summary>
		protected void ClearIndicatorMargin(Graphics g, int top, int height)
		{
			g.FillRectangle(new SolidBrush(IndicatorMarginBackColor), indicatorMarginRect.Left, top, indicatorMarginRect.Width, height);
			g.DrawLine(new Pen(IndicatorMarginForeColor, 1), indicatorMarginRect.Right - 1, indicatorMarginRect.Top, indicatorMarginRect.Right - 1, indicatorMarginRect.Bottom);
		}
		/// <summary>
		/// Draws the label which appears in the label margin.
		/// </summary>
		/// <param name="g">Graphics object for drawing the label.</param>
		private void DrawLabel(Graphics g)
		{
			string drawStr = "Test";
			float width	= GetStringWidth(g, drawStr);
			// Centered horizontally in the margin at the line's y coordinate.
			g.DrawString(drawStr, Font, new SolidBrush(LabelMarginForeColor), labelMarginRect.Left + (labelMarginRect.Width - width) / 2, GetLineY(), StringFormat.GenericTypographic);
		}

		protected float GetStringWidth(Graphics g, string str)
		{
			return g.MeasureString(str, Font, viewportPoint, measureFormat).Width;
		}

		protected int GetColumnCount(string str)
		{
			using(Graphics g = CreateGraphics())
				return GetColumnCountFromWidth(GetStringWidth(g, str));
		}

		/// <summary>
		/// Returns the position relative to the viewport of the specified character.
		/// </summary>
		/// <returns>Character position with regard to the client area of the text editor.</returns>
		protected Point GetPoint(int ci)
		{
			int X, Y;
			GetPoint(ci, out X, out Y);
			return new Point(X, Y);
		}

		protected void GetChar(string str, int X, out int C)
		{
			// C is 1-based and defaults to 1. It is returned for an empty string and whenever no
			// char cell brackets X.
			C = 1;
			if(str == String.Empty)
				return;

			// X is made relative to the viewport origin so it can be compared with prefix widths
			// measured from the text start.
			int refX = X - viewportPoint.X;
			string refCharBuf = str;
			Graphics g = CreateGraphics();

			float lastWidth;
			float charWidth = GetStringWidth(g, refCharBuf);

			int lowC, highC, midC;

			// if position is beyond the end of string, returns the column after the last character
			if(refX >= charWidth)
			{
				// Past the full text width, the slot after the last char is returned.
				C = refCharBuf.Length + 1;
				g.Dispose();
				return;
			}

			// applies binary search to locate caret index
			lowC	= 1;
			highC	= refCharBuf.Length;
			// Binary search for the char whose prefix widths bracket refX. Each probe measures two
			// prefixes with GDI+.
			while(lowC <= highC)
			{
				midC = (lowC + highC) / 2;
				lastWidth	= GetStringWidth(g, refCharBuf.Substring(0, midC - 1));
				charWidth	= GetStringWidth(g, refCharBuf.Substring(0, midC));

				if(refX <= charWidth && refX >= lastWidth)
				{
					// The left half of a char places the caret before it, the right half after it.
					// Example: with prefix widths 10 and 18 around char 3, refX 13 is below 14 and
					// gives 3, while refX 15 gives 4.
					if(refX < lastWidth + (charWidth - lastWidth) / 2)
						C = midC;
					else
						C = midC + 1;

					g.Dispose();
					return;
				}
				else if(refX < lastWidth)
					highC = midC - 1;
				else
					lowC = midC + 1;
			}
			g.Dispose();
		}

		protected int GetCharFromColumnForString(int col, string str)
		{
			// Maps a 1-based display column to a 1-based char index, expanding each tab to the
			// next TabSize stop.
			int logCount = str.Length;
			if(logCount == 0)
				return 1;

			int colsResult = 1;
			for(int i = 0; i < logCount; i++)
			{
				// A column inside a tab cell maps to the tab itself. Example with TabSize 4 and a
				// tab followed by "ab": column 1 gives 1, columns 2 to 4 also give 1, and column 5
				// gives 2.
				if(colsResult == col)
					return i + 1;
				else if(colsResult > col)
					return i;

				if(str[i] != '\t')
				{
					colsResult++;
				}
				else
				{
					colsResult += (TabSize - (colsResult - 1) % TabSize);
				}
			}
			// Columns past the last char map to the length plus one.
			return logCount + 1;
		}

		/// <summary>
		/// Scrolls text content to the left for a specified column count.
		/// </summary>
		/// <param name="col">Amount to scroll, the number of columns.</param>
		protected void ScrollLeft(int col)
		{
			// quits if the first column has been already reached
			if(viewportStartColumn == 1)
				return;

			// Clamped so the start column never drops below 1.
			ViewportStartColumn = Math.Max(1, viewportStartColumn - col);
		}

		/// <summary>
		/// Scrolls text content to the right for a specified column count.
		/// </summary>
		/// <param name="col">Amount to scroll, the number of columns.</param>
		protected void ScrollRight(int col)
		{
			// quits if the last column has been already reached
			if(viewportStartColumn >= maxLogLineLength)
				return;

			// Clamped to maxLogLineLength, not to MaxViewportStartColumn.
			ViewportStartColumn = Math.Min(maxLogLineLength, viewportStartColumn + col);
		}

		/// <summary>
		/// Scrolls text content to the left by one column.
		/// </summary>
		protected void ScrollLeftOneColumn()
		{
			ScrollLeft(1);
		}

		/// <summary>
		/// Scrolls text content to the right by one column.
		/// </summary>
		protected void ScrollRightOneColumn()
		{
			ScrollRight(1);
		}

		/// <summary>
		/// Scrolls text content by horizontal viewport for a page width.
		/// </summary>
		protected void ScrollLeftOnePage()
		{
			// sets the amount of scrolling to have one viewport of space at one shot
			ScrollLeft(ViewportColumnCount);
		}

		/// <summary>
		/// Scrolls text content by horizontal viewport for a page width.
		/// </summary>
		protected void ScrollRightOnePage()
		{
			// sets the amount of scrolling to have one viewport of space at one shot
			ScrollRight(ViewportColumnCount);
		}

		/// <summary>
		/// Scrolls text content to the first column.
		/// </summary>
		protected void ScrollToLeftEdge()
		{
			ViewportStartColumn = 1;
		}

		/// <summary>
		/// Scrolls text content to the last column.
		/// </summary>
		protected void ScrollToRightEdge()
		{
			ViewportStartColumn = maxLogLineLength;
		}

		protected virtual void DrawWithoutSelection(Graphics g, int col, float xPos, float yPos)
		{
			DrawLineText(g, ref col, ref xPos, yPos, textBufferMgr);
		}

		/// <summary>
		/// Gets the y coordinate of the line based on the client coordinates system
		/// of the container control.
		/// </summary>
		/// <returns>The y coordinate of the line.</returns>
		public int GetLineY()
		{
			return topTextMargin + viewportPoint.Y;
		}
		/// <summary>
		/// Changes the position of the caret into next position on the right side.
		/// </summary>
		protected void CharRightCaretPosition()
		{
			CaretChar	= GetNextLocation(CaretChar);
		}
		/// <summary>
		/// Moves the caret one step to the right.
		/// </summary>
		public void CharRight()
		{
			if(IsEmpty)
				return;

			CharRightCaretPosition();
			ScrollToViewCaret();
		}
		/// <summary>
		/// Changes the position of the caret into next position on the left side.
		/// </summary>
		protected void CharLeftCaretPosition()
		{
			CaretChar	= GetPreviousLocation(CaretChar);
		}
		/// <summary>
		/// Moves the caret one step to the left.
		/// </summary>
		public void CharLeft()
		{
			if(IsEmpty)
				return;

			CharLeftCaretPosition();
			ScrollToViewCaret();
		}
		/// <summary>
		/// Moves the caret one word to the left.
		/// </summary>
		public void WordLeftCaretPosition()
		{
			if(CaretChar > 1)
			{
				CharRange word	= GetCurrentWordCharRange();

				// At a word's first char, the caret jumps to the start of the word containing the
				// previous char. Inside a word, it moves to that word's start. At 1 it stays.
				if(word.Start == CaretChar)
					CaretChar = GetWordCharRange(word.Start - 1).Start;
				else
					CaretChar = word.Start;
			}
		}
		/// <summary>
		/// Moves the caret one word to the right.
		/// </summary>
		public void WordRightCaretPosition()
		{
			if(CaretChar == GetLineLengthPlusOne())
				return;

			CharRange word	= GetCurrentWordCharRange();

			// At a word's end, the caret jumps to the end of the word containing the next
			// position. At the end slot it stays.
			if(word.End == CaretChar)
				CaretChar = GetWordCharRange(word.End + 1).End;
			else
				CaretChar = word.End;
		}
		/// <summary>
		/// Moves the caret to the line start.
		/// </summary>
		public void LineStart()
		{
			if(IsEmpty)
				return;

			int firstIndex	= GetNextNonSpaceChar(1);
			// Toggles between the first non-space char and 1. With three leading spaces the first
			// non-space is 4: caret 6 goes to 4, caret 1 goes to 4, caret 4 goes to 1, and caret 2
			// goes to 1.
			if(CaretChar > firstIndex)
				CaretChar	= firstIndex;
			else if(CaretChar == 1)
				CaretChar	= firstIndex;
			else
				CaretChar	= 1;

			ScrollToViewCaret();
		}
		/// <summary>
		/// Moves the caret to the line start, extending the selection.
		/// </summary>
		public void LineStartExtend()
		{
			if(IsEmpty)
				return;

			// extend
			if(HasSelection)
			{
				LineStart();
				ExtendSelection(CaretChar);
			}
			else
			{
				// saves the current ci of caret
				int ciSaved = CaretChar;

				LineStart();

				// Without a selection, the new range runs from the old caret to the new one.
				Select(ciSaved, CaretChar);
			}
		}
		/// <summary>
		/// Moves the caret to the line end.
		/// </summary>
		public void LineEnd()
		{
			if(IsEmpty)
				return;

			CaretChar	= GetLineLengthPlusOne();

			ScrollToViewCaret();
		}
		/// <summary>
		/// Moves the caret to the line end, extending the selection.
		/// </summary>
		public void LineEndExtend()
		{
			if(IsEmpty)
				return;

			// extend
			if(HasSelection)
			{
				LineEnd();
				ExtendSelection(CaretChar);
			}
			else
			{
				// saves the current ci of caret
				int ciSaved = CaretChar;

				LineEnd();

				Select(ciSaved, CaretChar);
			}
		}
		/// <summary>
		/// Moves the caret to the start of the content.
		/// </summary>
		public void DocumentStart()
		{
			if(IsEmpty)
				return;

			if(HasSelection)
				UnSelect();

			CaretChar	= 1;
			ScrollToViewCaret();
		}
		/// <summary>
		/// Moves the caret to the start of the content, extending the selection.
		/// </summary>
		public void DocumentStartExtend()
		{
			if(IsEmpty)
				return;

			// extend
			if(HasSelection)
			{
				CaretChar	= 1;
				ScrollToViewCaret();
				ExtendSelection(CaretChar);
			}
			else
			{
				// saves the current ci of caret
				int ciSaved	= CaretChar;

				CaretChar	= 1;
				ScrollToViewCaret();

				Select(ciSaved, CaretChar);
			}
		}
		/// <summary>
		/// Moves the caret to the end of the content.
		/// </summary>
		public void DocumentEnd()
		{
			if(IsEmpty)
				return;

			if(HasSelection)
				UnSelect();

			CaretChar	= GetLineLengthPlusOne();
			ScrollToViewCaret();
		}
		/// <summary>
		/// Moves the caret to the end of the content, extending the selection.
		/// </summary>
		public void DocumentEndExtend()
		{
			if(IsEmpty)
				return;

			// extend
			if(HasSelection)
			{
				CaretChar	= GetLineLengthPlusOne();
				ScrollToViewCaret();
				ExtendSelection(CaretChar);
			}
			else
			{
				// saves the current ci of caret
				int ciSaved	= CaretChar;

				CaretChar	= GetLineLengthPlusOne();
				ScrollToViewCaret();

				Select(ciSaved, CaretChar);
			}
		}
		/// <summary>
		/// Selects the whole content.
		/// </summary>
		public void SelectAll()
		{
			Select(1, GetLineLengthPlusOne());
			ScrollToViewCaret();
		}
		public void Select(CharRange cir)
		{
			Select(cir.Start, cir.End);
		}

		/// <summary>
		/// Draws a tab character in the cell region declared as a rectangle.
		/// </summary>
		/// <param name="g">Graphics object for drawing content.</param>
		/// <param name="rect">Rectangular region where the tab character will be drawn.</param>
		protected void DrawVisibleTab(Graphics g, Rectangle rect)
		{
			// draws tab region
			Pen pen = new Pen(VisibleWhiteSpaceForeColor, 1);
			// An 8-pixel arrow at mid-height: a shaft from the left edge to x + 7, with two heads
			// from x + 4, 3 pixels above and below.
			g.DrawLine(pen, rect.Left, rect.Top + rect.Height / 2, rect.Left + 7, rect.Top + rect.Height / 2);
			g.DrawLine(pen, rect.Left + 3 + 1, rect.Top + rect.Height / 2 - 3, rect.Left + 7, rect.Top + rect.Height / 2);
			g.DrawLine(pen, rect.Left + 3 + 1, rect.Top + rect.Height / 2 + 3, rect.Left + 7, rect.Top + rect.Height / 2);
		}
		/// <summary>
		/// Draws a space character in the cell region declared as a rectangle.
		/// </summary>
		/// <param name="g">Graphics object for drawing content.</param>
		/// <param name="rect">Rectangular region where the space character will be drawn.</param>
		protected void DrawVisibleSpace(Graphics g, Rectangle rect)
		{
			// draws space region as a pixel
			Rectangle spaceRect = new Rectangle(rect.Left + rect.Width / 2 - 1, rect.Top + rect.Height / 2 - 1, 2, 2);
			// A 2 by 2 dot centered in the cell.
			g.FillRectangle(new SolidBrush(VisibleWhiteSpaceForeColor), spaceRect);
		}
		/// <summary>
		/// Draws EOF character in the cell region declared as a rectangle.
		/// </summary>
		/// <param name="g">Graphics object for drawing content.</param>
		/// <param name="rect">Rectangular region where the EOF character will be drawn.</param>
		protected void DrawVisibleEOF(Graphics g, Rectangle rect)
		{
			// draws EOF region as a box
			Pen pen = new Pen(VisibleWhiteSpaceForeColor, 1);
			// A box inset 2 pixels from the sides and 6 pixels from the top and bottom.
			g.DrawLine(pen, rect.Left + 2, rect.Top + 6, rect.Right - 2, rect.Top + 6);
			g.DrawLine(pen, rect.Right - 2, rect.Top + 6, rect.Right - 2, rect.Top + rect.Height - 6);
			g.DrawLine(pen, rect.Right - 2, rect.Top + rect.Height - 6, rect.Left + 2, rect.Top + rect.Height - 6);
			g.DrawLine(pen, rect.Left + 2, rect.Top + rect.Height - 6, rect.Left + 2, rect.Top + 6);
		}

		/// <summary>
		/// Adds a wave line by specifying the character range.
		/// </summary>
		/// <param name="ln">Line number whose wave line will be added.</param>
		/// <param name="chStart">Starting char index of wave-line range.</param>
		/// <param name="chEnd">Ending char index of wave-line range.</param>
		/// <param name="cgIndex">Display style index of the wave line.</param>
		protected void AddWaveLine(int ln, int chStart, int chEnd, short cgIndex)
		{
			textBufferMgr.AddWaveLine(chStart, chEnd, cgIndex);
		}
		/// <summary>
		/// Removes wave lines by specifying the character range.
		/// </summary>
		/// <param name="ln">Line number whose wave line will be removed.</param>
		/// <param name="chStart">Starting char index of wave-line range.</param>
		/// <param name="chEnd">Ending char index of wave-line range.</param>
		protected void RemoveWaveLines(int ln, int chStart, int chEnd)
		{
			textBufferMgr.RemoveWaveLines(chStart, chEnd);
		}
		/// <summary>
		/// Removes all wave lines in the specified logical line.
		/// </summary>
		/// <param name="ln">Line number whose wave line will be removed.</param>
		/// <param name="bRedraw">True to redraw the control.</param>
		protected void RemoveWaveLines(int ln, bool bRedraw)
		{
			RemoveWaveLines(ln, 1, GetLineLengthPlusOne());
			if(bRedraw)
				Redraw();
		}
		/// <summary>
		/// Draws all wave lines.
		/// </summary>
		/// <param name="g">Graphics object.</param>
		protected void DrawWaveLine(Graphics g)
		{
			short[] wavLines = textBufferMgr.WaveLines;

			// The array holds triples of start, end and style index, and -1 means there is no wave
			// line.
			int nextIndex = TextBuffer.GetFirstWaveLineId(wavLines);
			if(nextIndex == -1)
				return;

			for(int i = nextIndex; i < wavLines.Length; i += 3)
			{
				// One is added to the stored end to get the bounding rectangle.
				RectangleF waveLineRect = GetBoundRectangle(g, wavLines[i], wavLines[i + 1] + 1);
				Pen pen = new Pen(new SolidBrush(GetForeColor(wavLines[i + 2])), 1);
				// The wave is drawn 2 pixels above the bottom of the char cells.
				TextBuffer.DrawWaveLine(g, pen, (int)waveLineRect.Left, (int)(waveLineRect.Bottom - 2), (int)waveLineRect.Right, (int)(waveLineRect.Bottom - 2));
			}
		}

		/// <summary>
		/// Sets up the default display styles.
		/// </summary>
		private void InitdefaultDisplayStyles()
		{
			// The Text style starts with empty colors.
			displayStyleMgr.SetDisplayStyle("Text",						Color.Empty,			Color.Empty,					FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Selected Text",			SystemColors.HighlightText,	SystemColors.Highlight,		FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Inactive Selected Text",	SystemColors.InactiveCaptionText,	SystemColors.InactiveCaption,		FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Label Margin",				Color.Gray,					SystemColors.Control,	FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Indicator Margin",			Color.Gray,					SystemColors.Control,	FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Visible White Space",		Color.DarkCyan,				Color.Empty,			FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Bookmark",					Color.Black,				Color.Cyan,				FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Brace Matching",			Color.Red,					Color.Empty,			FontStyle.Underline);
			displayStyleMgr.SetDisplayStyle("Wave Line White",			Color.White,				Color.Empty,			FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Wave Line Black",			Color.Black,				Color.Empty,			FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Wave Line Red",			Color.Red,					Color.Empty,			FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Wave Line Yellow",			Color.Yellow,				Color.Empty,			FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Wave Line Green",			Color.Green,				Color.Empty,			FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Wave Line Cyan",			Color.Cyan,					Color.Empty,			FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Wave Line Blue",			Color.Blue,					Color.Empty,			FontStyle.Regular);
			displayStyleMgr.SetDisplayStyle("Wave Line Purple",			Color.Purple,				Color.Empty,			FontStyle.Regular);

			// The ForeColor and BackColor setters also write into the Text style.
			ForeColor = GetForeColor("Text");
			BackColor = GetBackColor("Text");
		}
		/// <summary>
		/// Gets the foreground color to display a specified object.
		/// </summary>
		/// <param name="groupName">Object whose foreground color is reqested.</param>
		/// <returns>The foreground color for the specified object.</returns>
		public Color GetForeColor(string groupName)
		{
			return displayStyleMgr.GetForeColor(groupName);
		}

		/// <summary>
		/// Gets the background color to display a specified object.
		/// </summary>
		/// <param name="groupName">Object whose background color is reqested.</param>
		/// <returns>The background color for the specified object.</returns>
		public Color GetBackColor(string groupName)
		{
			return displayStyleMgr.GetBackColor(groupName);
		}

		/// <summary>
		/// Gets the foreground color to display a specified object.
		/// </summary>
		/// <param name="index">Zero-based index in foreclrs table.</param>
		/// <returns>The foreground color for the specified object.</returns>
		protected Color GetForeColor(int index)
		{
			return displayStyleMgr.GetForeColor(index);
		}

		/// <summary>
		/// Gets the background color to display a specified object.
		/// </summary>
		/// <param name="index">Zero-based index in backclrs table.</param>
		/// <returns>The background color for the specified object.</returns>
		protected Color GetBackColor(int index)
		{
			return displayStyleMgr.GetBackColor(index);
		}

		/// <summary>
		/// Sets the foreground color to display a specified object.
		/// </summary>
		/// <param name="groupName">Target object for setting foreground color.</param>
		/// <param name="foreColor">Foreground color.</param>
		/// <returns>True if the specified object exists in the display object list.</returns>
		public bool SetForeColor(string groupName, Color foreColor)
		{
			bool bRet = displayStyleMgr.SetForeColor(groupName, foreColor);
			return bRet;
		}

		/// <summary>
		/// Sets the background color to display a specified object.
		/// </summary>
		/// <param name="groupName">Target object for setting background color.</param>
		/// <param name="backColor">Background color.</param>
		/// <returns>True if the specified object exists in the display object list.</returns>
		public bool SetBackColor(string groupName, Color backColor)
		{
			bool bRet = displayStyleMgr.SetBackColor(groupName, backColor);
			return bRet;
		}

		/// <summary>
		/// Sets the display style of the specified object.
		/// </summary>
		/// <param name="groupName">Target object for setting display style.</param>
		/// <param name="foreColor">Foreground color.</param>
		/// <param name="backColor">Background color.</param>
		/// <param name="fontStyle">Font style.</param>
		/// <returns>True if the specified object exists in the display object list.</returns>
		public bool SetDisplayStyle(string groupName, Color foreColor, Color backColor, FontStyle fontStyle)
		{
			bool bRet = displayStyleMgr.SetDisplayStyle(groupName, foreColor, backColor, fontStyle);
			return bRet;
		}

		/// <summary>
		/// Gets the display style name list.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetDisplayStyleNameList()
		{
			return displayStyleMgr.GetDisplayStyleNameList();
		}

		/// <summary>
		/// Gets a value indicating whether a given string corresponds to a name of one of the display styles.
		/// </summary>
		/// <param name="str">String to be verified whether it is one of the display styles.</param>
		/// <returns></returns>
		public bool IsDisplayStyle(string str)
		{
			return displayStyleMgr.IsDisplayStyle(str);
		}

		/// <summary>
		/// Merges two type actions into one if those are type actions and logically linked each other.
		/// </summary>
		/// <param name="act1">First type action to be merged.</param>
		/// <param name="act2">Second type action to be merged.</param>
		/// <returns></returns>
		protected bool MergeTypeActions(CompositeEditAction act1, CompositeEditAction act2)
		{
			// Only two typing composites merge, and the second must hold exactly one action.
			if(act1.EditActionType != EditActionType.Type || act2.EditActionType != EditActionType.Type)
				return false;

			if(act2.EditActionCount != 1)
				return false;

			// Both entries are cast to EditActionInsert, so a Type composite must end and start
			// with an insert.
			EditActionInsert editAct1	= (EditActionInsert)act1.EditActionList[act1.EditActionCount - 1];
			EditActionInsert editAct2	= (EditActionInsert)act2.EditActionList[0];
			// merges into one
			if(editAct1.LcEnd == editAct2.LcStart)
			{
				// Adjacent inserts merge: typing at 5..6 and then at 6..7 leaves one insert
				// covering 5..7. True means act2 is now covered by act1.
				editAct1.LcEnd	= editAct2.LcEnd;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Starts logging an editing action in a composite form.
		/// </summary>
		/// <param name="at">An edit action type about to be logged.</param>
		public void BeginCompositeAction(EditActionType at)
		{
			// An open composite is pushed, so composites nest. Every BeginCompositeAction needs
			// exactly one EndCompositeAction.
			if(compositeEditAction != null)
				stackedCompositeEditActionList.Push(compositeEditAction);

			compositeEditAction = new CompositeEditAction(at, this);
		}

		/// <summary>
		/// Ends logging and registers a composite editing action as a queue object.
		/// </summary>
		public void EndCompositeAction()
		{
			// Requires an open composite, since compositeEditAction is used without a check. A
			// composite with actions is logged only at the outermost level; a nested one becomes a
			// child of the enclosing composite. An empty composite is dropped at any level.
			if(compositeEditAction.EditActionCount > 0)
			{
				// The list is trimmed once no more actions will be added to it.
				compositeEditAction.EditActionList.TrimToSize();
				if(stackedCompositeEditActionList.Count == 0)
				{
					LogAction(compositeEditAction);
					compositeEditAction = null;
				}
				else
				{
					CompositeEditAction tmpAct	= compositeEditAction;
					compositeEditAction = (CompositeEditAction)stackedCompositeEditActionList.Pop();
					compositeEditAction.AddEditAction(tmpAct);
				}
			}
			else
			{
				if(stackedCompositeEditActionList.Count == 0)
				{
					compositeEditAction = null;
				}
				else
				{
					compositeEditAction = (CompositeEditAction)stackedCompositeEditActionList.Pop();
				}
			}
		}

		/// <summary>
		/// Gets a human readable description of a given edit action.
		/// </summary>
		/// <param name="act">Action whose description is to be get.</param>
		/// <returns>A human readable description of the given action.</returns>
		public static String GetActionDescription(EditAction act)
		{
			return EditAction.GetEditActionDescription(act);
		}

		/// <summary>
		/// Finds a string existing in the range from the specified location.
		/// </summary>
		/// <param name="ci">The character index where the search starts.</param>
		/// <param name="str">The string to find in the logical buffer.</param>
		/// <param name="bSearchUp">True to search in the up/left direction, false to search in the down/right direction.</param>
		/// <returns></returns>
		public CharRange Find(int ci, string str, bool bSearchUp)
		{
			return Find(ci, str, false, false, false, bSearchUp, false, false, true);
		}

		/// <summary>
		/// Replaces all occurrences of a string.
		/// </summary>
		/// <param name="strOld">Old string to be replaced.</param>
		/// <param name="strNew">New string which substitutes old string.</param>
		/// <param name="bMatchCase">True to exactly distinguish lower case and upper case of texts.</param>
		/// <param name="bMatchWholeWord">True to look for whole words not for individual character.</param>
		public void ReplaceAll(string strOld, string strNew, bool bMatchCase, bool bMatchWholeWord)
		{
			// counts occurrences
			int nOccurred = 0;
			// begins searching from the first ci
			int ci = 1;

			// starts composite edit action
			BeginCompositeAction(EditActionType.ReplaceAll);

			// finds matches
			CharRange cir;
			// Each search resumes at the caret left by the replacement, so replaced text is not
			// searched again. All replacements form one undo step.
			while((cir = Find(ci, strOld, bMatchCase, bMatchWholeWord, true,
				false, false, false, false)) != CharRange.Empty)
			{
				nOccurred ++;

				// selects found texts
				Select(cir);
				// replaces the found texts
				ReplaceSelection(strNew);
				// advances start position for searching text
				ci = CaretChar;
			}

			// ends composite edit action
			EndCompositeAction();

			// displays the report
			if(nOccurred > 0)
			{
				// The count is placed directly in front of the resource string, so that string
				// must supply its own leading space.
				ShowInfoMessage(nOccurred + GetResourceString("OccurrenceReplaced"), GetResourceString("ReplaceAll"));
			}
			else
			{
				ShowInfoMessage(GetResourceString("TextNotFound"), GetResourceString("ReplaceAll"));
			}
		}

		/// <summary>
		/// Gets the screen position of the specified text position
		/// </summary>
		public Point GetScreenPoint(int ci)
		{
			int x, y;
			GetPoint(ci, out x, out y);
			return PointToScreen(new Point(x, y));
		}

		/// <summary>
		/// Passes editing start information to this control.
		/// </summary>
		public void StartEditAction()
		{
			// While set, Insert, DeleteOnly and MoveCaret record no edit actions. Each call must
			// be paired with EndEditAction.
			beingEdited = true;
		}

		/// <summary>
		/// Informs this control that editing job has finished.
		/// </summary>
		public void EndEditAction()
		{
			beingEdited = false;
		}

		/// <summary>
		/// Sets the caret position.
		/// </summary>
		public void SetCaretChar(int tlc)
		{
			CaretChar = tlc;
		}

		/// <summary>
		/// Moves the position of the caret in this control.
		/// </summary>
		public void UpdateCaretPos()
		{
			// do nothing while updating is suppressed
			if(viewportUpdating > 0) return;

			// Only a caret that exists is moved; it is created on focus.
			if(isControlCaretCreated)
			{
				int X, Y;
				GetPoint(CaretChar, out X, out Y);

				// An x outside the text area becomes -1, which the one-pixel shift below turns
				// into 0.
				X = ((X >= textAreaRect.X && X < textAreaRect.Right) ? X : -1);
				Win32Methods.SetCaretPos(X + 1, Y);
			}
		}

		/// <summary>
		/// Inserts new content at the specified location and scrolls to the caret.
		/// </summary>
		/// <param name="ci">The character index where the new content is about to be inserted.</param>
		/// <param name="str">The text to be inserted.</param>
		/// <returns>Character range for the inserted characters.</returns>
		public CharRange Insert(int ci, string str)
		{
			return Insert(ci, str, true);
		}

		/// <summary>
		/// Removes a specified range of text.
		/// </summary>
		/// <param name="ciStart">Character index pointing the begining of the text that will be removed.</param>
		/// <param name="ciEnd">Character index pointing the end of the text that will be removed.</param>
		/// <returns>True if specified range of character are deleted successfully.</returns>
		public bool Delete(int ciStart, int ciEnd)
		{
			return Delete(ciStart, ciEnd, true);
		}

		/// <summary>
		/// Converts a BorderStyleEx value into a native Border3DStyle value
		/// </summary>
		/// <param name="style">The BorderStyleEx value</param>
		/// <returns>The converted Border3DStyle value</returns>
		private Border3DStyle GetBorder3DStyle(BorderStyleEx style) {
			switch (style) {
				case BorderStyleEx.Fixed3DAdjust:
					return Border3DStyle.Adjust;
				case BorderStyleEx.Fixed3DBump:
					return Border3DStyle.Bump;
				case BorderStyleEx.Fixed3DEtched:
					return Border3DStyle.Etched;
				case BorderStyleEx.Fixed3DFlat:
					return Border3DStyle.Flat;
				case BorderStyleEx.Fixed3DRaised:
					return Border3DStyle.Raised;
				case BorderStyleEx.Fixed3DRaisedInner:
					return Border3DStyle.RaisedInner;
				case BorderStyleEx.Fixed3DRaisedOuter:
					return Border3DStyle.RaisedOuter;
				case BorderStyleEx.Fixed3DSunken:
					return Border3DStyle.Sunken;
				case BorderStyleEx.Fixed3DSunkenInner:
					return Border3DStyle.SunkenInner;
				case BorderStyleEx.Fixed3DSunkenOuter:
					return Border3DStyle.SunkenOuter;
				// Styles without a 3D counterpart, such as None and FixedSingle, fall back to
				// Sunken.
				default:
					return Border3DStyle.Sunken;
			}
		}
		#endregion
	}
}
