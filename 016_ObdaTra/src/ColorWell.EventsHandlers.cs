/*
 * Raise methods for the four events: each one invokes its delegate field only if a handler is
 * attached, with this control as sender. They are called from the mouse handler and the popup
 * handlers in ColorWell.cs.
 */
using System;

namespace ObdaTra
{
    public partial class ColorWell
    {
        /// <summary>
        /// Called only from MouseUp after a left-click selection.
        /// </summary>
        protected void OnColor_Changed(EventArgs e)
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, e);
            }
        }

        protected void OnAddColor_Click(EventArgs e)
        {
            if (AddColorClicked != null)
            {
                AddColorClicked(this, e);
            }
        }

        protected void OnCancel_Click(EventArgs e)
        {
            if (CancelClicked != null)
            {
                CancelClicked(this, e);
            }
        }

        protected void OnCustomColor_Changed(EventArgs e)
        {
            if (CustomColorChanged != null)
            {
                CustomColorChanged(this, e);
            }
        }
    }
}
