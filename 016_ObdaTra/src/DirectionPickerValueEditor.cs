/*
 * Drop-down property editor for DirectionType values that shows a DirectionPicker over all of its
 * directions. EditValue stores the editor service so ButtonDown can close the drop-down. The call
 * to DropDownControl blocks until then, after which the picker's direction is returned. Missing
 * context, instance, provider or service leaves the value unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace ObdaTra
{
  public class DirectionPickerValueEditor : UITypeEditor
  {
    private IWindowsFormsEditorService edSvc = null;
    public DirectionPickerValueEditor()
    {
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, 
     object value)
    {
      if(context != null && context.Instance != null)
      {
        if(provider != null)
        {
          this.edSvc = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
          if(edSvc != null)
          {
            DirectionPicker picker = new DirectionPicker();
            picker.BackColor = SystemColors.Control;
            picker.Dock = DockStyle.Fill;
            // Clicking a picker button closes the drop-down, which lets DropDownControl return.
            picker.ButtonDown += new EventHandler(this.ButtonDown);
            if(value is DirectionType)
            {
              picker.Direction = (DirectionType)value;
            }
            edSvc.DropDownControl(picker);
            // Read however the drop-down was dismissed, so the picker's current direction is
            // always the result.
            value = picker.Direction;
          }
        }
      }
      return value;
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      if(context != null && context.Instance != null)
      {
        return UITypeEditorEditStyle.DropDown;
      }
      return base.GetEditStyle(context);
    }
    private void ButtonDown(object sender, EventArgs e)
    {
      if(this.edSvc != null)
      {
        this.edSvc.CloseDropDown();
      }
    }
  }
}
