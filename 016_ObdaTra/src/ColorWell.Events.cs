/*
 * Each public event here uses custom add/remove accessors that store handlers in a private
 * delegate field declared in ColorWell.cs. The matching On… methods invoke those same fields, so
 * the public event and its raise method always share one handler list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ObdaTra
{
    public partial class ColorWell
    {
        /// <summary>
        /// Raised only when the left mouse button is released after a selection click, not when
        /// SelectedWell or SelectedColor is set in code.
        /// </summary>
        [Category("Color"), Description("Event fired when the selected color is changed.")]
        public event EventHandler Color_Changed
        {
            add { ColorChanged += value; }
            remove { ColorChanged -= value; }
        }

        /// <summary>
        /// Relays the Add Color click from the custom picker popup; the control then moves to the
        /// next free custom slot.
        /// </summary>
        [Category("Button"), Description("Event fired when the AddColor button is clicked.")]
        public event EventHandler AddColor_Clicked
        {
            add { AddColorClicked += value; }
            remove { AddColorClicked -= value; }
        }

        /// <summary>
        /// Relays the popup's Cancel click, after which the pending custom well gets back the color
        /// it had before editing.
        /// </summary>
        [Category("Button"), Description("Event fired when the Cancel button is clicked.")]
        public event EventHandler Cancel_Clicked
        {
            add { CancelClicked += value; }
            remove { CancelClicked -= value; }
        }

        [Category("ColorWell"), Description("Event fired when the selected custom color is changed.")]
        public event EventHandler CustomColor_Changed
        {
            add { CustomColorChanged += value; }
            remove { CustomColorChanged -= value; }
        }
    }
}
