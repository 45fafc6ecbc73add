using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace ObdaTra
{
    /// <summary>
    /// Represents a control that a user can click to show a 
    /// <see cref="ObdaTra.DirectionPad"/> control.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Win32Methods), "Resources.DirectionPadButton.bmp")]
    [DefaultProperty("ForeColor")]
    [DefaultEvent("ButtonPress")]
    public class DirectionPadButton : Button
    {
        /// <summary>
        /// This is the popup that holds one DirectionPad. It is created lazily on the first
        /// mouse-down and then reused.
        /// </summary>
        private class DirectionPadDropDown : ToolStripDropDown
        {
            private DirectionPad directionPad;
            private ToolStripControlHost controlHost;

            /// <summary>
            /// parentControl is not used; the button places the popup each time it shows it.
            /// </summary>
            public DirectionPadDropDown(DirectionPadButton parentControl)
                : base()
            {
                this.AutoClose = true;
                // AutoSize is turned off so the fixed size set below holds, and the popup does not
                // shrink to fit the host.
                this.AutoSize = false;
                this.DropShadowEnabled = true;
                this.Padding = Padding.Empty;
                this.Margin = Padding.Empty;

                this.directionPad = new DirectionPad();
                this.controlHost = new ToolStripControlHost(this.directionPad);
                this.controlHost.AutoToolTip = false;
                this.controlHost.AutoSize = false;
                this.controlHost.Padding = Padding.Empty;
                this.controlHost.Margin = Padding.Empty;

                // Size up the drop down
                Size directionPadSize = new Size(150, 150);

                // The popup and its host share a single 150x150 size, and the padding is zero, so
                // the pad fills the whole popup.
                this.Size = directionPadSize;
                this.controlHost.Size = this.Size;

                this.Items.Clear();
                this.Items.Add(this.controlHost);
            }

            public ToolStripControlHost ControlHost
            {
                get { return this.controlHost; }
            }
            public DirectionPad DirectionPad
            {
                get { return this.directionPad; }
            }
        }

        private EventHandler buttonDownEvent;
        private EventHandler buttonPressEvent;
        private EventHandler buttonUpEvent;

        public DirectionPadButton()
            : base()
        {
            // The button cannot take focus, so clicking it leaves focus where it was.
            this.SetStyle(ControlStyles.Selectable, false);
            this.Text = string.Empty;

            this.MouseDown += new MouseEventHandler(OnDirectionPadButton_MouseDown);
            this.LocationChanged += new EventHandler(DirectionPadButton_LocationChanged);
            this.LostFocus += new EventHandler(DirectionPadButton_LostFocus);
            this.ParentChanged += new EventHandler(OnDirectionPadButton_ParentChanged);
        }

        private DirectionPadDropDown dropDown = null;
        private void OnDirectionPadButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The popup and its handlers are created only once, so the events forwarded to this
            // button are wired a single time.
            if (this.dropDown == null)
            {
                //
                // create dropdown
                //
                this.dropDown = new DirectionPadDropDown(this);
                this.dropDown.DirectionPad.ButtonDown += delegate(object s, EventArgs args)
                {
                    this.OnButtonDown(EventArgs.Empty);
                };
                // The button is redrawn on every press, repeats included.
                this.dropDown.DirectionPad.ButtonPress += delegate(object s, EventArgs args)
                {
                    this.OnButtonPress(EventArgs.Empty);
                    this.Invalidate();
                };
                this.dropDown.DirectionPad.ButtonUp += delegate(object s, EventArgs args)
                {
                    this.OnButtonUp(EventArgs.Empty);
                };
                
                this.dropDown.DropShadowEnabled = true;
                // The popup opens below the button.
                this.dropDown.Show(this, new Point(0, this.Height));
            }
            else
            {
                // A mouse-down toggles the popup: it hides the popup when visible and shows it
                // otherwise.
                if (this.dropDown.Visible == true)
                    this.dropDown.Hide();
                else
                {
                    this.dropDown.Show(this, new Point(0, this.Height));
                }
            }
        }
        /// <summary>
        /// Each change of parent moves the LocationChanged subscription from the old parent to
        /// the new one.
        /// </summary>
        private Control watchedParent = null;
        private void OnDirectionPadButton_ParentChanged(object sender, EventArgs e)
        {
            if (this.watchedParent != null)
                this.watchedParent.LocationChanged -= new EventHandler(DirectionPadButton_LocationChanged);
            this.watchedParent = this.Parent;
            if (this.Parent != null)
            {
                this.Parent.LocationChanged += new EventHandler(DirectionPadButton_LocationChanged);
            }
        }
        private void DirectionPadButton_LocationChanged(object sender, EventArgs e)
        {
            // Calling Show again keeps an open popup visible after the button or its parent has
            // moved.
            if (this.dropDown != null && this.dropDown.Visible == true)
            {
                this.dropDown.Show(this, new Point(0, this.Height));
            }
        }
        private void DirectionPadButton_LostFocus(object sender, EventArgs e)
        {
            if (this.dropDown != null && this.dropDown.Visible == true)
            {
                this.dropDown.Hide();
            }
        }

        /// <summary>
        /// These three handlers have no subscriptions; the popup forwards its events through
        /// anonymous delegates in the mouse-down handler.
        /// </summary>
        private void OnDirectionPad_ButtonDown(object sender, EventArgs e)
        {
            this.OnButtonDown(EventArgs.Empty);
        }
        private void OnDirectionPad_ButtonPress(object sender, EventArgs e)
        {
            this.OnButtonPress(EventArgs.Empty);

            // redraw button
            this.Invalidate();
        }
        private void OnDirectionPad_ButtonUp(object sender, EventArgs e)
        {
            this.OnButtonUp(EventArgs.Empty);
        }

        /// <summary>
        /// Gets the recommended size for the DirectionPadButton control.
        /// </summary>
        /// <value>
        /// A size representing 24, 20.
        /// </value>
        protected override Size DefaultSize
        {
            get { return new Size(24, 20); }
        }

        /// <summary>
        /// Gets the DirectionPad control displayed when this control is 
        /// clicked.
        /// </summary>
        /// <remarks>
        /// Use this property to change control event behavior, button 
        /// appearance, etc.
        /// </remarks>
        public DirectionPad DirectionPad
        {
            // Returns null until the button has been clicked once, because the popup is created
            // lazily.
            get
            {
                if (this.dropDown != null)
                    return this.dropDown.DirectionPad;
                else
                    return null;
            }
        }
        /// <summary>
        /// Gets the current direction.
        /// </summary>
        public DirectionType Direction
        {
            get
            {
                // Before the first click the direction is None.
                if (this.dropDown != null)
                    return this.dropDown.DirectionPad.Direction;
                else
                    return DirectionType.None;
            }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        /// <value>
        /// An empty string ("").
        /// </value>
        [Browsable(false)]
        [DefaultValue("")]
        [Category("Appearance")]
        [Description("The text in the control.")]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }


        /// <summary>
        /// Occurs when a button is down.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is down.")]
        public event EventHandler ButtonDown
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { this.buttonDownEvent += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { this.buttonDownEvent -= value; }
        }

        /// <summary>
        /// Raises the ButtonDown event.
        /// </summary>
        /// <param name="e">
        /// An EventArgs that contains the event data.
        /// </param>
        protected void OnButtonDown(EventArgs e)
        {
            // Raised by the ButtonDown of the hosted pad, whose event arguments are replaced with
            // empty ones.
            if (this.buttonDownEvent != null)
                this.buttonDownEvent(this, e);
        }

        /// <summary>
        /// Occurs when a button is pressed.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is pressed.")]
        public event EventHandler ButtonPress
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { this.buttonPressEvent += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { this.buttonPressEvent -= value; }
        }

        /// <summary>
        /// Raises the ButtonPress event.
        /// </summary>
        /// <param name="e">
        /// An EventArgs that contains the event data.
        /// </param>
        protected void OnButtonPress(EventArgs e)
        {
            if (this.buttonPressEvent != null)
                this.buttonPressEvent(this, e);
        }

        /// <summary>
        /// Occurs when a button is up.
        /// </summary>
        [Category("Button")]
        [Description("Event fired when a button is up.")]
        public event EventHandler ButtonUp
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { this.buttonUpEvent += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { this.buttonUpEvent -= value; }
        }

        /// <summary>
        /// Raises the ButtonUp event.
        /// </summary>
        /// <param name="e">
        /// An EventArgs that contains the event data.
        /// </param>
        protected void OnButtonUp(EventArgs e)
        {
            if (this.buttonUpEvent != null)
                this.buttonUpEvent(this, e);
        }
    }
}
