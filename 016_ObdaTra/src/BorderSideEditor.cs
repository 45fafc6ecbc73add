/*
 * Paints a preview of a BorderSide flags value in a property grid cell. The cell is shrunk by 3
 * pixels per side, then one black line is drawn for each side flag that is set, so several flags
 * give several lines.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace ObdaTra
{
  public sealed class BorderSideEditor : UITypeEditor
  {
    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    public override void PaintValue(PaintValueEventArgs e)
    {
      if(e.Value is BorderSide)
      {
        BorderSide sides = (BorderSide)e.Value;
        Rectangle rect = new Rectangle(e.Bounds.Location, e.Bounds.Size);
        // Inflating by -3 leaves a 3-pixel margin, so a 20x20 cell becomes a 14x14 box that starts
        // 3 pixels in.
        rect.Inflate(-3, -3);
        Pen pen = new Pen(Color.Black, 1);
        if((sides & BorderSide.Left) == BorderSide.Left)
        {
          e.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
        }
        if((sides & BorderSide.Right) == BorderSide.Right)
        {
          // Right and Bottom lie one pixel past the last pixel inside the rectangle, and the -1
          // keeps each line within it.
          e.Graphics.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
        }
        if((sides & BorderSide.Top) == BorderSide.Top)
        {
          e.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
        }
        if((sides & BorderSide.Bottom) == BorderSide.Bottom)
        {
          e.Graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
        }
        pen.Dispose();
      }
    }
  }
}
