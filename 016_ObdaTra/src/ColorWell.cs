/*
 * A WinForms control that keeps a grid of color wells, numbered row by row: indices 0 to
 * nCols*nRows-1 are the main grid from cWells, and indices from nCols*nRows on are the custom
 * wells from cCustomWells. A left click selects a well, and Color_Changed is raised on release. A
 * right click on a custom well opens a ColorCustomPickerPopup, which is created once and reused.
 * Its events edit the pending custom slot live, move to a new slot, or cancel back to the saved
 * color. While the popup is open, a left click sends the clicked well's color into the popup
 * instead of selecting it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace ObdaTra
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ColorWell), "Resources.ColorWell.bmp")]
    public partial class ColorWell : Control
    {
        private static Color[] DefaultColor = new Color[] {
            Color.White,
            Color.Black,
            Color.Silver,
            Color.Gray,
            Color.Red,
            Color.Yellow,
            Color.Olive,
            Color.Green,
            Color.Aqua,
            Color.Blue,
            Color.Magenta,
            Color.Lime,
            Color.Maroon,
            Color.Navy,
            Color.Teal,
            Color.Purple
        };

        /// <summary>
        /// 48 entries, which fills the default 6 rows × 8 columns grid exactly. If the grid is made
        /// larger, the extra cells have no color: the bounds checks use Math.Min(nCols * nRows,
        /// cWells.Length).
        /// </summary>
        private static Color[] WebsafeColor = new Color[] {
            Color.FromArgb(0xFF, 0xFF, 0xFF),
            Color.FromArgb(0xFF, 0xC0, 0xC0),
            Color.FromArgb(0xFF, 0xE0, 0xC0),
            Color.FromArgb(0xFF, 0xFF, 0xC0),
            Color.FromArgb(0xC0, 0xFF, 0xC0),
            Color.FromArgb(0xC0, 0xFF, 0xFF),
            Color.FromArgb(0xC0, 0xC0, 0xFF),
            Color.FromArgb(0xFF, 0xC0, 0xFF),
            Color.FromArgb(0xE0, 0xE0, 0xE0),
            Color.FromArgb(0xFF, 0x80, 0x80),
            Color.FromArgb(0xFF, 0xC0, 0x80),
            Color.FromArgb(0xFF, 0xFF, 0x80),
            Color.FromArgb(0x80, 0xFF, 0x80),
            Color.FromArgb(0x80, 0xFF, 0xFF),
            Color.FromArgb(0x80, 0x80, 0xFF),
            Color.FromArgb(0xFF, 0x80, 0xFF),
            Color.FromArgb(0xC0, 0xC0, 0xC0),
            Color.FromArgb(0xFF, 0x00, 0x00),
            Color.FromArgb(0xFF, 0x80, 0x00),
            Color.FromArgb(0xFF, 0xFF, 0x00),
            Color.FromArgb(0x00, 0xFF, 0x00),
            Color.FromArgb(0x00, 0xFF, 0xFF),
            Color.FromArgb(0x00, 0x00, 0xFF),
            Color.FromArgb(0xFF, 0x00, 0xFF),
            Color.FromArgb(0x80, 0x80, 0x80),
            Color.FromArgb(0xC0, 0x00, 0x00),
            Color.FromArgb(0xC0, 0x40, 0x00),
            Color.FromArgb(0xC0, 0xC0, 0x00),
            Color.FromArgb(0x00, 0xC0, 0x00),
            Color.FromArgb(0x00, 0xC0, 0xC0),
            Color.FromArgb(0x00, 0x00, 0xC0),
            Color.FromArgb(0xC0, 0x00, 0xC0),
            Color.FromArgb(0x40, 0x40, 0x40),
            Color.FromArgb(0x80, 0x00, 0x00),
            Color.FromArgb(0x80, 0x40, 0x00),
            Color.FromArgb(0x80, 0x80, 0x00),
            Color.FromArgb(0x00, 0x80, 0x00),
            Color.FromArgb(0x00, 0x80, 0x80),
            Color.FromArgb(0x00, 0x00, 0x80),
            Color.FromArgb(0x80, 0x00, 0x80),
            Color.FromArgb(0x00, 0x00, 0x00),
            Color.FromArgb(0x40, 0x00, 0x00),
            Color.FromArgb(0x80, 0x40, 0x40),
            Color.FromArgb(0x40, 0x40, 0x00),
            Color.FromArgb(0x00, 0x40, 0x00),
            Color.FromArgb(0x00, 0x40, 0x40),
            Color.FromArgb(0x00, 0x00, 0x40),
            Color.FromArgb(0x40, 0x00, 0x40)
        };

        /// <summary>
        /// 16 entries, which fills the default 2 custom rows × 8 columns. Color.White marks a slot
        /// as empty for the add routines. System.Drawing's Color equality also compares the
        /// known-color identity, so a white built with FromArgb does not count as empty.
        /// </summary>
        private static Color[] CustomColor = new Color[] {
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White,
            Color.White
        };

        /// <summary>
        /// Grid shape. nCols * nRows is also the offset at which custom well indices start, so
        /// changing either value renumbers every custom well.
        /// </summary>
        private int nRows = 6;
        private int nCustomRows = 2;
        private int nCols = 8;
        private int nWellGap = 4;
        /// <summary>
        /// Kept at half of nWellGap by the WellGap setter.
        /// </summary>
        private int nWellSize = 2;
        private bool bCustomColors = true;

        /// <summary>
        /// Well index under the mouse, or -1 when there is none; MouseMove compares against it so
        /// it repaints only on a change.
        /// </summary>
        private int nHighlightWell = -1;
        private int nSelectedWell = -1;
        /// <summary>
        /// Set on a left mouse down that selects a well. MouseUp reads and clears it, so
        /// Color_Changed fires once per click and only for clicks that began on this control.
        /// </summary>
        private bool bSelectionHold = false;
        
        private EventHandler ColorChanged = null;
        private EventHandler AddColorClicked = null;
        private EventHandler CancelClicked = null;
        private EventHandler CustomColorChanged = null;
        /// <summary>
        /// Fallback color that SelectedColor returns when no valid well is selected.
        /// </summary>
        private Color cSelectedColor = Color.Black;

        private Color[] cWells = WebsafeColor;
        /// <summary>
        /// Refers to the static CustomColor array itself, not a copy. Writes through cCustomWells
        /// therefore show up in every ColorWell instance.
        /// </summary>
        private Color[] cCustomWells = CustomColor;
        /// <summary>
        /// Checked only when a right click is handled, so setting it does not close a popup that is
        /// already open.
        /// </summary>
        private bool bDisablePopup = false;

        /// <summary>
        /// Created lazily on the first right click on a custom well. It then lives for the life of
        /// the control, and its event handlers are attached once.
        /// </summary>
        private ColorCustomPickerPopup ColorCustomPickerPopup = null;
        private PopupPosition pPopupPosition = PopupPosition.Right;
        private bool bShowButtons = true;
        private bool bShowColorOnly = false;
        private bool bFixedBrightness = true;
        private bool bCloseOnDeactivate = false;
        /// <summary>
        /// True while the popup is shown for editing. It switches left clicks from selecting a well
        /// to sending the well's color into the popup.
        /// </summary>
        private bool bDisplayHolders = false;
        /// <summary>
        /// Index into cCustomWells that the popup is editing. cPendingColor holds that slot's color
        /// from before the edit, which Cancel restores.
        /// </summary>
        private int nPendingColorPos = -1;
        private Color cPendingColor = Color.White;
        private BorderStyle pBorderStyle = BorderStyle.None;
        private Rectangle rWellArea = Rectangle.Empty;
        private int nLeftMargin = 4;
        private int nRightMargin = 4;
        private int nTopMargin = 4;
        private int nBottomMargin = 4;

        /// <summary>
        /// All input handling is wired here as anonymous handlers, so the constructor is the whole
        /// interaction logic of the control.
        /// </summary>
        public ColorWell()
        {
            // ResizeRedraw repaints on every resize. The other three flags make WinForms paint
            // only through the control's own paint code into a back buffer.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            MouseMove += delegate(object sender, MouseEventArgs e)
            {
                int nColor = HitTest(e.X, e.Y);

                if (nHighlightWell != nColor)
                {
                    nHighlightWell = nColor;
                    Invalidate();
                }
            };

            // The HitTest result is read as a main-grid index when below nCols * nRows. Otherwise
            // nCols * nRows is subtracted to get a custom index. For example, with 8 columns and 6
            // rows, index 50 becomes custom slot 2.
            MouseDown += delegate(object sender, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Popup is open: clicking any well, main or custom, loads that color into the
                    // popup for the pending slot, and the selection is left unchanged.
                    if (bDisplayHolders && bCustomColors)
                    {
                        int nColor = HitTest(e.X, e.Y);

                        if (ColorCustomPickerPopup != null)
                        {
                            // The Math.Min bound covers both a grid larger than cWells and a
                            // cWells larger than the grid. An index between the two limits falls
                            // through and becomes negative after the subtraction below, so nothing
                            // happens.
                            if (nColor >= 0 && nColor < Math.Min(nCols * nRows, cWells.Length))
                            {
                                ColorCustomPickerPopup.SelectedColor = cWells[nColor];
                                return;
                            }
                            
                            nColor -= nCols * nRows;

                            if (nColor >= 0 && nColor < cCustomWells.Length)
                            {
                                ColorCustomPickerPopup.SelectedColor = cCustomWells[nColor];
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Selection is applied on mouse down for immediate feedback, and again on
                        // mouse up at the release point.
                        SelectedWell = HitTest(e.X, e.Y);
                        bSelectionHold = true;
                    }
                }
                else if (e.Button == MouseButtons.Right && bCustomColors && 
                    !bDisablePopup)
                {
                    // Only custom wells open the popup; a right click on a main-grid well or
                    // outside any well returns early.
                    int nHoldPos = HitTest(e.X, e.Y) - (nCols * nRows);

                    if (nHoldPos < 0 || nHoldPos >= cCustomWells.Length)
                    {
                        return;
                    }

                    if (ColorCustomPickerPopup == null)
                    {
                        ColorCustomPickerPopup = new ColorCustomPickerPopup(this);

                        // Add Color moves the pending slot forward by one, wrapping to 0 past the
                        // end. It then looks for a white slot, first from the new position to the
                        // end, then from 0 up to that position. Example with 16 slots and pending
                        // 15: the position wraps to 0 and the search runs over 0–15. If no slot is
                        // white, the advanced slot is kept and its current color becomes both the
                        // restore color and the popup color.
                        ColorCustomPickerPopup.AddColor_Clicked += delegate( Object o, EventArgs x)
                        {
                            OnAddColor_Click(EventArgs.Empty);

                            nPendingColorPos++;

                            if (nPendingColorPos >= cCustomWells.Length)
                            {
                                nPendingColorPos = 0;
                            }

                            for (int i = nPendingColorPos; i < cCustomWells.Length; i++)
                            {
                                if (cCustomWells[i] == Color.White)
                                {
                                    nPendingColorPos = i;
                                    cPendingColor = Color.White;
                                    ColorCustomPickerPopup.SelectedColor = Color.White;
                                    Invalidate();
                                    return;
                                }
                            }

                            for (int i = 0; i < nPendingColorPos; i++)
                            {
                                if (cCustomWells[i] == Color.White)
                                {
                                    nPendingColorPos = i;
                                    cPendingColor = Color.White;
                                    ColorCustomPickerPopup.SelectedColor = cPendingColor;
                                    Invalidate();
                                    return;
                                }
                            }

                            cPendingColor = cCustomWells[nPendingColorPos];
                            ColorCustomPickerPopup.SelectedColor = cPendingColor;
                            Invalidate();
                        };

                        // Hides the popup and writes cPendingColor back into the pending slot.
                        // This undoes the live edits that the Color_Changed handler below made.
                        ColorCustomPickerPopup.Cancel_Clicked += delegate( Object o, EventArgs x)
                        {
                            OnCancel_Click(EventArgs.Empty);

                            ColorCustomPickerPopup.Hide();
                            bDisplayHolders = false;

                            cCustomWells[nPendingColorPos] = cPendingColor;
                            Invalidate();
                        };

                        // With CloseOnDeactivate off, the popup stays open when it loses
                        // activation and is closed by Cancel or another right click.
                        ColorCustomPickerPopup.Deactivate += delegate( Object o, EventArgs x)
                        {
                            if (bCloseOnDeactivate)
                            {
                                ColorCustomPickerPopup.Hide();
                                bDisplayHolders = false;
                            }
                        };

                        // Each color change in the popup is written straight into the pending
                        // custom slot, so the well previews the choice before Add Color or Cancel.
                        ColorCustomPickerPopup.Color_Changed += delegate( Object o, EventArgs x)
                        {
                            OnCustomColor_Changed(EventArgs.Empty);
                            cCustomWells[nPendingColorPos] = ColorCustomPickerPopup.SelectedColor;
                            Invalidate();
                        };

                        // Settings made through this control's properties before the popup existed
                        // are copied here; later changes are sent on by the property setters.
                        ColorCustomPickerPopup.ShowButtons = bShowButtons;
                        ColorCustomPickerPopup.ShowColorOnly = bShowColorOnly;
                        ColorCustomPickerPopup.PopupPosition = pPopupPosition;
                        ColorCustomPickerPopup.FixedBrightness = bFixedBrightness;

                        // The popup is made TopMost only when it does not close on deactivate. The
                        // CloseOnDeactivate setter keeps the same pairing.
                        if (bCloseOnDeactivate)
                        {
                            ColorCustomPickerPopup.TopMost = false;
                        }
                        else
                        {
                            ColorCustomPickerPopup.TopMost = true;
                        }

                        // The pending slot and its restore color are set before Show, so that the
                        // popup's first color change is written into the slot that was clicked.
                        bDisplayHolders = true;
                        nPendingColorPos = nHoldPos;
                        cPendingColor = cCustomWells[nHoldPos];
                        ColorCustomPickerPopup.SelectedColor = cCustomWells[nHoldPos];
                        ColorCustomPickerPopup.AdjustPosition();

                        ColorCustomPickerPopup.Show();
                    }
                    else if (ColorCustomPickerPopup.Visible)
                    {
                        ColorCustomPickerPopup.Hide();
                        bDisplayHolders = false;
                    }
                    else
                    {
                        bDisplayHolders = true;
                        nPendingColorPos = nHoldPos;
                        cPendingColor = cCustomWells[nHoldPos];
                        ColorCustomPickerPopup.SelectedColor = cCustomWells[nHoldPos];
                        ColorCustomPickerPopup.AdjustPosition();

                        ColorCustomPickerPopup.Show();
                    }
                }
            };

            // Reselects the well under the release point and then raises Color_Changed, even if
            // the index is the same as at mouse down.
            MouseUp += delegate(object sender, MouseEventArgs e)
            {
                if (bSelectionHold)
                {
                    bSelectionHold = false;
                    SelectedWell = HitTest(e.X, e.Y);

                    OnColor_Changed(EventArgs.Empty);
                }
            };
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(192, 192);
            }
        }

        /// <summary>
        /// Negative values are ignored. nWellSize becomes half the gap by integer division, so a
        /// gap of 5 gives a size of 2.
        /// </summary>
        [Category("ColorWell"), DefaultValue(4), Description("Determines the space gap between color wells."), Browsable(true)]
        public int WellGap
        {
            get
            {
                return nWellGap;
            }
            set
            {
                if (nWellGap != value && value >= 0)
                {
                    nWellGap = value;
                    nWellSize = nWellGap/2;
                    Invalidate();
                }
            }
        }

        [Category("ColorWell"), DefaultValue(false), Description("Determines whether to disable the custom picker popup."), Browsable(true)]
        public bool DisablePopup
        {
            get
            {
                return bDisablePopup;
            }
            set
            {
                if (bDisablePopup != value)
                {
                    bDisablePopup = value;
                }
            }
        }

        /// <summary>
        /// Turning this off makes SelectedColor and MatchColor ignore the custom wells and blocks
        /// the right-click popup. The custom colors themselves are kept.
        /// </summary>
        [Category("ColorWell"), DefaultValue(true), Description("Determines whether to display custom color wells."), Browsable(true)]
        public bool AllowCustomColors
        {
            get
            {
                return bCustomColors;
            }
            set
            {
                if (bCustomColors != value)
                {
                    bCustomColors = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Negative values are ignored and zero is accepted. Because custom indices begin at nCols
        /// * nRows, a change here also moves every custom index.
        /// </summary>
        [Category("ColorWell"), DefaultValue(6), Description("Determines the number of rows of color wells."), Browsable(true)]
        public int NumberOfRows
        {
            get
            {
                return nRows;
            }
            set
            {
                if (nRows != value && value >= 0)
                {
                    nRows = value;
                    Invalidate();
                }
            }
        }
        [Category("ColorWell"), DefaultValue(8), Description("Determines the number of columns of color wells."), Browsable(true)]
        public int NumberOfColumns
        {
            get
            {
                return nCols;
            }
            set
            {
                if (nCols != value && value >= 0)
                {
                    nCols = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// MatchColor uses this to limit how many custom wells it searches. SelectedColor and the
        /// mouse handlers use only cCustomWells.Length.
        /// </summary>
        [Category("ColorWell"), DefaultValue(2), Description("Determines the number of rows of custom color wells."), Browsable(true)]
        public int NumberOfCustomRows
        {
            get
            {
                return nCustomRows;
            }
            set
            {
                if (nCustomRows != value && value >= 0)
                {
                    nCustomRows = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The index is stored without a range check, and -1 means no selection. Setting it in code
        /// repaints but does not raise Color_Changed.
        /// </summary>
        [Category("ColorWell"), DefaultValue(-1), Description("Determines the index of the selected color well."), Browsable(true)]
        public int SelectedWell
        {
            get
            {
                return nSelectedWell;
            }
            set
            {
                if (nSelectedWell != value)
                {
                    nSelectedWell = value;
                    Invalidate();
                }
            }
        }

        [Category("ColorWell"), Description("The selected color."), Browsable(true)]
        [DefaultValue (typeof(Color), "Black")]
        public Color SelectedColor
        {
            // Resolves the color from the selected index: the main grid first, then the custom
            // wells if they are enabled, otherwise the stored fallback. Example with 8 × 6: index
            // 10 gives cWells[10], index 52 gives cCustomWells[4], and index -1 gives
            // cSelectedColor.
            get
            {
                if (nSelectedWell >= 0 && nSelectedWell < Math.Min(nCols * nRows, cWells.Length))
                {
                    return cWells[nSelectedWell];
                }
                else if (bCustomColors)
                {
                    int nCustomWell = nSelectedWell - (nCols * nRows);

                    if (nCustomWell >= 0 && nCustomWell < cCustomWells.Length)
                    {
                        return cCustomWells[nCustomWell];
                    }
                }
                return cSelectedColor;
            }
            // Stores only the fallback color. While a valid well is selected the getter ignores
            // this value, and no repaint or event follows.
            set
            {
                if (cSelectedColor != value)
                {
                    cSelectedColor = value;
                }
            }
        }

        /// <summary>
        /// The value is always stored for a popup created later, and applied at once if the popup
        /// already exists; ShowColorOnly, FixedBrightness and PopupPosition work the same way.
        /// </summary>
        [Category("CustomColor"), DefaultValue(true), Description("Controls whether to show the Add Color and Cancel buttons."), Browsable(true)]
        public bool ShowButtons
        {
            get
            {
                return bShowButtons;
            }
            set
            {
                bShowButtons = value;

                if (ColorCustomPickerPopup != null)
                {
                    ColorCustomPickerPopup.ShowButtons = value;
                }
            }
        }

        [Category("CustomColor"), DefaultValue(false), Description("Controls whether to show only the color picker."), Browsable(true)]
        public bool ShowColorOnly
        {
            get
            {
                return bShowColorOnly;
            }
            set
            {
                bShowColorOnly = value;

                if (ColorCustomPickerPopup != null)
                {
                    ColorCustomPickerPopup.ShowColorOnly = value;
                }
            }
        }

        [Category("CustomColor"), DefaultValue(true), Description("Controls whether to draw the color map using fixed or variable brightness."), Browsable(true)]
        public bool FixedBrightness
        {
            get
            {
                return bFixedBrightness;
            }
            set
            {
                bFixedBrightness = value;

                if (ColorCustomPickerPopup != null)
                {
                    ColorCustomPickerPopup.FixedBrightness = value;
                }
            }
        }

        [Category("CustomColor"), DefaultValue(PopupPosition.Right), Description("The position of the ColorCustomPickerPopup relative to the control."), Browsable(true)]
        public PopupPosition PopupPosition
        {
            get
            {
                return pPopupPosition;
            }
            set
            {
                pPopupPosition = value;

                if (ColorCustomPickerPopup != null)
                {
                    ColorCustomPickerPopup.PopupPosition = value;
                }
            }
        }

        [Category("CustomColor"), DefaultValue(false), Description("Determines whether to hide the custom color picker on deactivation."), Browsable(true)]
        public bool CloseOnDeactivate
        {
            get
            {
                return bCloseOnDeactivate;
            }
            // When the popup exists, its TopMost is updated to match the new value right away; a
            // running popup's Deactivate handler reads the field, so the change applies at once.
            set
            {
                if (bCloseOnDeactivate != value)
                {
                    bCloseOnDeactivate = value;

                    if (ColorCustomPickerPopup != null)
                    {
                        if (bCloseOnDeactivate)
                        {
                            ColorCustomPickerPopup.TopMost = false;
                        }
                        else
                        {
                            ColorCustomPickerPopup.TopMost = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Margins are stored as given and trigger a repaint.
        /// </summary>
        [Category("ColorWell"), DefaultValue (4), Description ("The width of the left margin.")]
        public int LeftMargin
        {
            get
            {
                return nLeftMargin;
            }
            set
            {
                if (nLeftMargin != value)
                {
                    nLeftMargin = value;
                    Invalidate();
                }
            }
        }

        [Category("ColorWell"), DefaultValue (4), Description ("The width of the right margin.")]
        public int RightMargin
        {
            get
            {
                return nRightMargin;
            }
            set
            {
                if (nRightMargin != value)
                {
                    nRightMargin = value;
                    Invalidate();
                }
            }
        }

        [Category("ColorWell"), DefaultValue (4), Description ("The width of the top margin.")]
        public int TopMargin
        {
            get
            {
                return nTopMargin;
            }
            set
            {
                if (nTopMargin != value)
                {
                    nTopMargin = value;
                    Invalidate();
                }
            }
        }

        [Category("ColorWell"), DefaultValue (4), Description ("The width of the bottom margin.")]
        public int BottomMargin
        {
            get
            {
                return nBottomMargin;
            }
            set
            {
                if (nBottomMargin != value)
                {
                    nBottomMargin = value;
                    Invalidate();
                }
            }
        }

        [Category("ColorWell"), DefaultValue (BorderStyle.None), Description ("The border style of the control.")]
        public BorderStyle BorderStyle
        {
            get
            {
                return pBorderStyle;
            }
            set
            {
                if (pBorderStyle != value)
                {
                    pBorderStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Border thickness in pixels: 0 for None, 1 for FixedSingle, and the system 3D border
        /// width for any other style.
        /// </summary>
        protected int BorderWidth
        {
            get
            {
                int nSize = 0;

                if (pBorderStyle == BorderStyle.None)
                {
                    nSize = 0;
                }
                else if (pBorderStyle == BorderStyle.FixedSingle)
                {
                    nSize = 1;
                }
                else
                {
                    nSize = SystemInformation.Border3DSize.Width;
                }

                return nSize;
            }
        }
        /// <summary>
        /// Adds whatever SelectedColor resolves to, which may be the fallback color when no well is
        /// selected.
        /// </summary>
        public bool AddCustomColor()
        {
            return AddCustomColor(SelectedColor);
        }

        /// <summary>
        /// Fills the first white slot from index 0. Returns false when every slot already holds a
        /// non-white color.
        /// </summary>
        public bool AddCustomColor(Color cColor)
        {
            for (int i = 0; i < cCustomWells.Length; i++)
            {
                if (cCustomWells[i] == Color.White)
                {
                    return AddCustomColor(cColor, i);
                }
            }

            return false;
        }

        /// <summary>
        /// Overwrites the slot at nIndex whatever it holds; an index outside cCustomWells returns
        /// false and changes nothing.
        /// </summary>
        public bool AddCustomColor(Color cColor, int nIndex)
        {
            if (nIndex >= 0 && nIndex < cCustomWells.Length)
            {
                cCustomWells[nIndex] = cColor;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first well equal to mColor, scanning the main grid row by row and then, if
        /// custom colors are enabled, the custom wells. Custom matches are returned offset by nCols
        /// * nRows, so the result can be given straight to SelectedWell. Returns -1 when nothing
        /// matches.
        /// </summary>
        public int MatchColor(Color mColor)
        {
            int nWell = 0;
            int nLen = cWells.Length;
            
            for (int i = 0; i < nRows; i++)
            {
                for (int j = 0; j < nCols; j++)
                {
                    // The break leaves only the inner loop. Each later row breaks again at once,
                    // so the scan stops at the end of cWells.
                    if (nWell >= nLen)
                    {
                        break;
                    }

                    if (mColor.Equals(cWells[nWell]))
                    {
                        return nWell;
                    }

                    nWell++;
                }
            }

            if (bCustomColors)
            {
                nWell = 0;
                nLen = cCustomWells.Length;

                for (int i = 0; i < nCustomRows; i++)
                {
                    for (int j = 0; j < nCols; j++)
                    {
                        if (nWell >= nLen)
                        {
                            break;
                        }
        
                        if (mColor.Equals(cCustomWells[nWell]))
                        {
                            // Example with 8 columns and 6 rows: a match in custom slot 3 returns
                            // 51.
                            return nWell + (nCols * nRows);
                        }

                        nWell++;
                    }
                }
            }

            return -1;
        }
    }
}
