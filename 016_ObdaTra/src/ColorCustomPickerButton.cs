/*
 * A button that opens a custom color picker popup, creating it on the first mouse press and
 * toggling it between shown and hidden on later presses. Its settings live in private fields,
 * which are copied into the popup when it is created. Each property setter also forwards its value
 * to an existing popup, so settings made before or after the first open both take effect. The
 * popup's add-color, cancel and color-changed events are raised again as this button's own events,
 * with the button as sender. Cancel also hides the popup.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace ObdaTra {
    [ToolboxItem(true)]
    public class ColorCustomPickerButton : Button {
        /// <summary>
        /// Null until the first mouse press. It is never set back to null afterwards, so one popup
        /// instance is reused for the life of the button.
        /// </summary>
        private ColorCustomPickerPopup ColorCustomPickerPopup = null;
        /// <summary>
        /// Green matches the DefaultValue attribute on SelectedColor. This field is only the
        /// returned value until the popup exists.
        /// </summary>
        private Color _SelectedColor = Color.Green;
        private PopupPosition _PopupPosition = PopupPosition.Bottom;
        private bool _ShowButtons = true;
        private bool _ShowColorOnly = false;
        private bool _FixedBrightness = true;
        private bool _CloseOnDeactivate = true;

        public ColorCustomPickerButton() {
            // The handler does not check e.Button, so a press of any mouse button opens or toggles
            // the popup.
            MouseDown += (sender, e) => {
                if (ColorCustomPickerPopup == null) {
                    ColorCustomPickerPopup = new ColorCustomPickerPopup(this);
                    ColorCustomPickerPopup.AddColor_Clicked += (o, a) => { OnAddColor_Click(EventArgs.Empty); };
                    ColorCustomPickerPopup.Cancel_Clicked += (o, a) => {
                        OnCancel_Click(EventArgs.Empty);
                        ColorCustomPickerPopup.Hide();
                    };

                    ColorCustomPickerPopup.Deactivate += (o, a) => { if (_CloseOnDeactivate) { ColorCustomPickerPopup.Hide(); } };
                    ColorCustomPickerPopup.Color_Changed += (o, a) => { OnColor_Changed(EventArgs.Empty); };
                    // The settings are copied before AdjustPosition and Show, so the popup is
                    // positioned and first displayed with the configured PopupPosition rather than
                    // its own defaults.
                    ColorCustomPickerPopup.SelectedColor = _SelectedColor;
                    ColorCustomPickerPopup.ShowButtons = _ShowButtons;
                    ColorCustomPickerPopup.ShowColorOnly = _ShowColorOnly;
                    ColorCustomPickerPopup.PopupPosition = _PopupPosition;
                    ColorCustomPickerPopup.FixedBrightness = _FixedBrightness;
                    // TopMost is always the inverse of CloseOnDeactivate. A popup that stays open
                    // when it loses focus is kept above other windows.
                    if (_CloseOnDeactivate) {
                        ColorCustomPickerPopup.TopMost = false;
                    } else {
                        ColorCustomPickerPopup.TopMost = true;
                    }
                    ColorCustomPickerPopup.AdjustPosition();
                    ColorCustomPickerPopup.Show();
                } else {
                    // Later presses toggle visibility. The position is recomputed before every
                    // re-show, not only on creation.
                    if (ColorCustomPickerPopup.Visible) {
                        ColorCustomPickerPopup.Hide();
                    } else {
                        ColorCustomPickerPopup.AdjustPosition();
                        ColorCustomPickerPopup.Show();
                    }
                }
            };
        }

        [Category("Misc")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Controls whether to show the Add Color and Cancel buttons.")]
        public bool ShowButtons {
            get {
                return _ShowButtons;
            }
            // The field keeps the value for a popup not yet created, and an existing popup is
            // updated at once. The next three properties follow the same pattern.
            set {
                _ShowButtons = value;
                if (ColorCustomPickerPopup != null) {
                    ColorCustomPickerPopup.ShowButtons = value;
                }
            }
        }

        [Description("Controls whether to show only the color picker.")]
        [DefaultValue(false)]
        [Category("Misc")]
        [Browsable(true)]
        public bool ShowColorOnly {
            get {
                return _ShowColorOnly;
            }
            set {
                _ShowColorOnly = value;
                if (ColorCustomPickerPopup != null) {
                    ColorCustomPickerPopup.ShowColorOnly = value;
                }
            }
        }

        [DefaultValue(true)]
        [Description("Controls whether to draw the color map using fixed or variable brightness.")]
        [Browsable(true)]
        [Category("Misc")]
        public bool FixedBrightness {
            get {
                return _FixedBrightness;
            }
            set {
                _FixedBrightness = value;
                if (ColorCustomPickerPopup != null) {
                    ColorCustomPickerPopup.FixedBrightness = value;
                }
            }
        }

        [Browsable(true)]
        [Description("The position of the ColorCustomPickerPopup relative to the control.")]
        [DefaultValue(PopupPosition.Bottom)]
        [Category("Misc")]
        public PopupPosition PopupPosition {
            get {
                return _PopupPosition;
            }
            set {
                _PopupPosition = value;
                if (ColorCustomPickerPopup != null) {
                    ColorCustomPickerPopup.PopupPosition = value;
                }
            }
        }

        [Browsable(true)]
        [Category("Misc")]
        [DefaultValue(typeof(Color), "Green")]
        [Description("The selected color.")]
        public Color SelectedColor {
            // Colors picked inside the popup are not written back to _SelectedColor. So once the
            // popup exists, the getter must read the popup, and the field may hold an older color.
            get {
                if (ColorCustomPickerPopup != null) {
                    return ColorCustomPickerPopup.SelectedColor;
                }
                return _SelectedColor;
            }
            set {
                _SelectedColor = value;
                if (ColorCustomPickerPopup != null) {
                    ColorCustomPickerPopup.SelectedColor = value;
                }
            }
        }

        [Category("Misc")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Determines whether to hide the control on deactivation.")]
        public bool CloseOnDeactivate {
            get {
                return _CloseOnDeactivate;
            }
            set {
                // Assigning the current value does nothing. The Deactivate handler reads
                // _CloseOnDeactivate each time it fires, so hiding on deactivation follows a
                // change immediately. Only TopMost has to be updated here, using the same mapping
                // as at creation.
                if (_CloseOnDeactivate != value) {
                    _CloseOnDeactivate = value;
                    if (ColorCustomPickerPopup != null) {
                        if (_CloseOnDeactivate) {
                            ColorCustomPickerPopup.TopMost = false;
                        } else {
                            ColorCustomPickerPopup.TopMost = true;
                        }
                    }
                }
            }
        }

        [Description("Event fired when the AddColor button is clicked.")]
        [Category("Button")]
        public event EventHandler AddColor_Clicked;
        /// <summary>
        /// Raises the event only when a handler is attached. The handlers attached in the
        /// constructor call it with EventArgs.Empty.
        /// </summary>
        protected void OnAddColor_Click(EventArgs e) {
            if (AddColor_Clicked != null) {
                AddColor_Clicked(this, e);
            }
        }

        [Description("Event fired when the Cancel button is clicked.")]
        [Category("Button")]
        public event EventHandler Cancel_Clicked;
        protected void OnCancel_Click(EventArgs e) {
            if (Cancel_Clicked != null) {
                Cancel_Clicked(this, e);
            }
        }

        [Description("Event fired when the selected custom color is changed.")]
        [Category("Color")]
        public event EventHandler Color_Changed;
        /// <summary>
        /// Forwarded from the popup's Color_Changed. Handlers can read SelectedColor, which returns
        /// the popup's current color.
        /// </summary>
        protected void OnColor_Changed(EventArgs e) {
            if (Color_Changed != null) {
                Color_Changed(this, e);
            }
        }

        /// <summary>
        /// Gives a new button a 32 by 23 size when no size is set.
        /// </summary>
        protected override Size DefaultSize {
            get {
                return new Size(32, 23);
            }
        }
    }
}
