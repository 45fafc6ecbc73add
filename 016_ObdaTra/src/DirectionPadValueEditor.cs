using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ObdaTra
{
    /// <summary>
    /// Provides support for using a drop-down DirectionPad control to change
    /// property values at design time for the DirectionType enumeration.
    /// </summary>
    public class DirectionPadValueEditor : UITypeEditor
    {
        /// <summary>
        /// The editor service is kept in a field so the ButtonDown handler can close the drop-down;
        /// each EditValue call replaces it.
        /// </summary>
        private IWindowsFormsEditorService svc = null;

        /// <summary>
        /// Initializes a new instance of the DirectionPadValueEditor class.
        /// </summary>
        public DirectionPadValueEditor()
            : base()
        {
        }

        /// <summary>
        /// Edits the specified object's value using the editor style 
        /// indicated by UITypeEditor.GetEditStyle().
        /// </summary>
        /// <param name="context">
        /// An System.ComponentModel.ITypeDescriptorContext that can be used 
        /// to gain additional context information.
        /// </param>
        /// <param name="provider">
        /// A service provider object through which editing services may be 
        /// obtained.
        /// </param>
        /// <param name="value">
        /// The value to edit.
        /// </param>
        /// <returns>
        /// The new value of the object. If the value of the object has not 
        /// changed, this should return the same object it was passed.
        /// </returns>
        public override object EditValue(ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            // Without a context instance or a provider the value comes back unchanged.
            if (context != null && context.Instance != null && provider != null)
            {
                this.svc = (IWindowsFormsEditorService)provider.GetService(
                    typeof(IWindowsFormsEditorService));

                if (this.svc != null)
                {
                    DirectionPad directionPad = new DirectionPad();
                    directionPad.BackColor = SystemColors.Control;
                    directionPad.Dock = DockStyle.Fill;
                    // The first button press closes the drop-down, so one click picks any of the
                    // nine directions.
                    directionPad.ButtonDown +=
                        new EventHandler(this.OnDirectionPad_ButtonDown);

                    // A value of any other type leaves the pad at None. If the pad is then closed
                    // without a press, None is returned.
                    if (value is DirectionType)
                        directionPad.Direction = (DirectionType)value;

                    // DropDownControl blocks until the drop-down closes; Direction is read only
                    // after that.
                    svc.DropDownControl(directionPad);
                    // Closing without a press returns the direction that was passed in, because
                    // setting Direction does not move the active cell.
                    value = directionPad.Direction;
                }
            }

            return value;
        }

        /// <summary>
        /// Gets the editor style used by the 
        /// System.Drawing.Design.UITypeEditor.EditValue method.
        /// </summary>
        /// <param name="context">
        /// An ITypeDescriptorContext that can be used to gain additional 
        /// context information.
        /// </param>
        /// <returns>
        /// A UITypeEditorEditStyle value that indicates the style of editor 
        /// used by the System.Drawing.Design.UITypeEditor. 
        /// UITypeEditorEditStyle.DropDown if context is not null and 
        /// context.Instance is not null; otherwise, getter returns 
        /// System.Drawing.Design.UITypeEditorEditStyle.None.
        /// </returns>
        public override UITypeEditorEditStyle GetEditStyle(
            ITypeDescriptorContext context)
        {
            // The drop-down style is offered only when a component instance is being edited.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            return base.GetEditStyle(context);
        }

        //
        // EVENTS
        //
        private void OnDirectionPad_ButtonDown(object sender, EventArgs e)
        {
            if (this.svc != null)
                this.svc.CloseDropDown();
        }
    }
}
