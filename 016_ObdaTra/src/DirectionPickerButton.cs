using ObdaTra;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
namespace ObdaTra
{
    /// <summary>
    /// Represents a directional picker pad.
    /// </summary> 
    [ToolboxBitmap(typeof(Win32Methods), "Resources.DirectionPickerButton.bmp")]
    [ToolboxItem(true)]
    [DefaultProperty("ForeColor")]
    [DefaultEvent("ButtonPress")]
    public class DirectionPickerButton : Button
    {
        #region Public Events
        private EventHandler buttonDown;
        private EventHandler buttonPress;
        private EventHandler buttonUp;
        #endregion

        #region Constructor
        public DirectionPickerButton()
        {
            // The button is not selectable, so clicking it does not move focus away from whatever
            // currently has it.
            SetStyle(ControlStyles.Selectable, false);

            // Clear text
            Text = string.Empty;

            // Hook up event handlers
            this.MouseDown += OnMouseDownHandler;
            this.LocationChanged += OnLocationChangedHandler;
            this.LostFocus += OnLostFocusHandler;

            this.ParentChanged += OnParentChangedHandler;
        }
        #endregion

        #region Private Methods
        private DirectionPadForm popupForm = null;

        private void OnMouseDownHandler(object sender, MouseEventArgs e)
        {
            // Create the popup on first use
            if (popupForm == null)
            {
                // The popup and its pad exist only after the first click. Before that,
                // DirectionPicker is null and Direction is None.
                popupForm = new DirectionPadForm(this);

                // Hook up its events
                popupForm.DirectionPicker.ButtonDown += (s, args) => { OnButtonDown(EventArgs.Empty); };
                // The button is repainted on each press, so anything drawn from Direction stays
                // current.
                popupForm.DirectionPicker.ButtonPress += (s, args) =>
                {
                    OnButtonPress(EventArgs.Empty);
                    this.Invalidate();
                };
                popupForm.DirectionPicker.ButtonUp += (s, args) => { OnButtonUp(EventArgs.Empty); };

                // The position is recalculated before every show, because the button may have
                // moved since the popup was last open.
                popupForm.UpdateLocation();
                popupForm.Show();
            }
            else
            {
                // Clicking the button while the popup is open hides it, so the button acts as a
                // toggle.
                if (popupForm.Visible)
                {
                    popupForm.Hide();
                }
                else
                {
                    popupForm.UpdateLocation();
                    popupForm.Show();
                }
            }
        }

        /// <summary>
        /// The popup is placed in screen coordinates, so moving the parent must also reposition an
        /// open popup. Each parent change moves the handler from the parent that is left to the
        /// new one.
        /// </summary>
        private Control watchedParent = null;
        private void OnParentChangedHandler(object sender, EventArgs e)
        {
            if (watchedParent != null)
                watchedParent.LocationChanged -= OnLocationChangedHandler;
            watchedParent = Parent;
            if (Parent != null)
                Parent.LocationChanged += OnLocationChangedHandler;
        }

        private void OnLocationChangedHandler(object sender, EventArgs e)
        {
            if (popupForm != null && popupForm.Visible)
            {
                popupForm.UpdateLocation();
            }
        }

        /// <summary>
        /// Losing focus closes an open popup. Its state is kept for the next show.
        /// </summary>
        private void OnLostFocusHandler(object sender, EventArgs e)
        {
            if (popupForm != null && popupForm.Visible)
            {
                popupForm.Hide();
            }
        }
        #endregion

        #region Overridden Members
        /// <summary>
        /// Overrides <see cref="Control.DefaultSize"/>.
        /// </summary>
        protected override Size DefaultSize
        {
            get { return new Size(24, 20); }
        }
        #endregion

        #region Public Members
        public DirectionPicker DirectionPicker
        {
            get { return popupForm != null ? popupForm.DirectionPicker : null; }
        }

        /// <summary>
        /// The value of the direction.
        /// </summary>
        public DirectionType Direction
        {
            get
            {
                return popupForm != null ? popupForm.DirectionPicker.Direction : DirectionType.None;
            }
        }

        /// <summary>
        /// The text in the control.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("")]
        [Description("The text in the control.")]
        [Browsable(false)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Event fired when a button is down.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is down.")]
        public event EventHandler ButtonDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { buttonDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { buttonDown -= value; }
        }

        /// <summary>
        /// Throws a <see cref="ButtonDown"/> event.
        /// </summary>
        protected void OnButtonDown(EventArgs e)
        {
            buttonDown?.Invoke(this, e);
        }

        /// <summary>
        /// Event fired when a button is pressed.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is pressed.")]
        public event EventHandler ButtonPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { buttonPress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { buttonPress -= value; }
        }

        /// <summary>
        /// Throws a <see cref="ButtonPress"/> event.
        /// </summary>
        protected void OnButtonPress(EventArgs e)
        {
            buttonPress?.Invoke(this, e);
        }

        /// <summary>
        /// Event fired when a button is up.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is up.")]
        public event EventHandler ButtonUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { buttonUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { buttonUp -= value; }
        }

        /// <summary>
        /// Throws a <see cref="ButtonUp"/> event.
        /// </summary>
        protected void OnButtonUp(EventArgs e)
        {
            buttonUp?.Invoke(this, e);
        }
        #endregion
    }

    // A form to hold direction pad
    internal class DirectionPadForm : Form
    {
        // The underneath directional pad
        private DirectionPicker picker;

        // Its parent, who called it to show
        private Control owner = null;

        // Determines whether its automatically showed when the mouse cursor is souronding the parent
        private bool autoPopup = false;

        #region Constructor
        internal DirectionPadForm(Control c)
        {
            InitializeComponent();

            Win32Methods.SetWindowLong(Handle, FontPickerPopup.GwlStyle, (int)FontPickerPopup.WsChild);

            this.owner = c;
            this.TopMost = true;
            // With AutoPopup on, leaving the pad hides it, unless the cursor has moved back over
            // the owner.
            this.picker.MouseLeave += (sender, e) => { if (this.autoPopup && this.owner != null) if (!DrawingHelpers.IsMouseOverControl(this.owner)) this.Hide(); };
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// This places the popup's top-left corner at the owner's bottom-left corner on the screen
        /// containing that corner. It then shifts the popup to stay within that screen.
        /// </summary>
        internal void UpdateLocation()
        {
            // Screen point
            Point location = new Point(0, 0);

            // Get the source bound rectangle of the parent with its location based on the screen
            Rectangle r1 = owner.RectangleToScreen(owner.ClientRectangle);

            // Get the parent's relative screen bound.
            // Put popup form's Top Left corner at parent's Bottom Left corner.
            Screen screen = Screen.FromPoint(new Point(r1.X, r1.Bottom));

            // The popup form need to calculate how to fit to screen every time to be shown
            int scrLeft = screen.Bounds.X;
            int scrRight = screen.Bounds.X + screen.Bounds.Width;
            int scrBottom = screen.Bounds.Y + screen.Bounds.Height;
            int mnuWth = this.Width;
            int mnuHgt = this.Height;

            // Horizontal position
            if (r1.X + mnuWth <= scrRight)
            {
                // If the owner starts left of the screen, the popup is clamped to the screen's
                // left edge.
                if (r1.X < scrLeft)
                {
                    location.X = scrLeft;
                }
                else
                {
                    location.X = r1.X;
                }
            }
            else // (r1.X + mnuWth > scrRight) 
            {
                // Reach the edge of the screen, adjust position
                if (Screen.FromPoint(new Point(r1.X + r1.Width, r1.Bottom)).Equals(screen))
                {
                    // parent is at the right edge of the screen
                    location.X = r1.Right - mnuWth;
                }
                else
                {
                    // parent is at the left edge of the screen
                    location.X = scrRight - mnuWth;
                }
            }

            // Vertical position
            if (r1.Bottom + mnuHgt <= scrBottom)
            {
                location.Y = r1.Bottom;
            }
            else
            {
                // If there is no room below the owner, the popup opens above it instead.
                location.Y = r1.Y - mnuHgt;
            }

            this.Location = location;
        }

        // Initialize a directional pad by copy from the DirectionPad control
        private void InitializeComponent()
        {
            this.picker = new ObdaTra.DirectionPicker();
            this.SuspendLayout();
            // 
            // directionPad1
            // 
            this.picker.ArrowSize = 6;
            this.picker.BorderStyle = BorderStyleEx.Fixed3DRaised;
            this.picker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picker.Name = "directionPad1";
            this.picker.TabIndex = 0;
            // 
            // DirectionPadForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(80, 80);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.picker});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DirectionPickerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DirectionPickerForm";
            this.ResumeLayout(false);
        }

        // Get underneath DirectionPad by reference
        internal DirectionPicker DirectionPicker
        {
            get { return this.picker; }
        }

        /// <summary>
        /// Indicates whether the NumericKeyPad will be popped up automatically.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Indicates whether the NumericKeyPad will be popped up automatically.")]
        [Browsable(true)]
        internal bool AutoPopup
        {
            get { return this.autoPopup; }
            set
            {
                if (autoPopup != value)
                {
                    autoPopup = value;
                }
            }
        }

        private System.ComponentModel.Container components = null;
    }
}
#pragma warning restore CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
