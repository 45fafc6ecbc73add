using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace ObdaTra
{
  public sealed class ShapeTypeEditor : UITypeEditor
  {
    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    public override void PaintValue(PaintValueEventArgs e)
    {
      if(e.Value is ShapeType)
      {
        ShapeType ss1 = (ShapeType)e.Value;
        Rectangle r1 = new Rectangle(e.Bounds.Location, e.Bounds.Size);
        r1.Inflate(-3, -3);
        Pen p1 = new Pen(Color.Black, 1);
        if(ss1 == ShapeType.Rectangle)
        {
          e.Graphics.DrawRectangle(p1, r1.X, r1.Y, r1.Width - 1, r1.Height - 1);
        }
        else
        {
          if(ss1 == ShapeType.Ellipse)
          {
            e.Graphics.DrawEllipse(p1, r1.X, r1.Y, r1.Width - 1, r1.Height - 1);
          }
          else
          {// triangle
            if(ss1 == ShapeType.Triangle){
              e.Graphics.DrawLine(p1, r1.Left, r1.Bottom, r1.Left + r1.Width / 2, r1.Top);
              e.Graphics.DrawLine(p1, r1.Left + r1.Width / 2, r1.Top, r1.Right - 1, r1.Bottom);
              e.Graphics.DrawLine(p1, r1.Right - 1, r1.Bottom, r1.Left, r1.Bottom);
            }
            else if(ss1 == ShapeType.Rhombus){
              e.Graphics.DrawLine(p1, r1.Left, r1.Top + r1.Height / 2, r1.Left + r1.Width / 2, r1.Top);
              e.Graphics.DrawLine(p1, r1.Left + r1.Width / 2, r1.Top, r1.Right - 1, r1.Top + r1.Height / 2);
              e.Graphics.DrawLine(p1, r1.Right - 1, r1.Top + r1.Height / 2, r1.Left + r1.Width / 2, r1.Bottom - 1);
              e.Graphics.DrawLine(p1, r1.Left + r1.Width / 2, r1.Bottom - 1, r1.Left, r1.Top + r1.Height / 2);
            }
          }
        }
        p1.Dispose();
      }
    }
  }
}
