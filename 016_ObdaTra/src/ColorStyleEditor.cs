/*
 * Paints a ColorStyle preview by handing the whole cell bounds, with no margin, to
 * DrawingHelpers.FillRectangleStyled; a value of another type paints nothing.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;


namespace ObdaTra
{
  public sealed class ColorStyleEditor : UITypeEditor
  {
    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    public override void PaintValue(PaintValueEventArgs e)
    {
      if(e.Value is ColorStyle)
      {
        ColorStyle style = (ColorStyle)e.Value;
        DrawingHelpers.FillRectangleStyled(e.Graphics, e.Bounds, style);
      }
    }
  }
}
