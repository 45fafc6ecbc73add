/*
 * Paints a ShapeType preview inside the cell shrunk by 3 pixels per side. A rectangle or ellipse
 * is drawn with a single call, a triangle or rhombus from line segments, and any other value draws
 * nothing.
 */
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
        ShapeType shape = (ShapeType)e.Value;
        Rectangle rect = new Rectangle(e.Bounds.Location, e.Bounds.Size);
        rect.Inflate(-3, -3);
        Pen pen = new Pen(Color.Black, 1);
        if(shape == ShapeType.Rectangle)
        {
          // Width - 1 and Height - 1 because DrawRectangle covers one pixel more than the given
          // size; this keeps the outline inside rect.
          e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }
        else
        {
          if(shape == ShapeType.Ellipse)
          {
            e.Graphics.DrawEllipse(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
          }
          else
          {// triangle
            if(shape == ShapeType.Triangle){
              // The apex sits at the top centre and the base along rect.Bottom. For a 14-wide box
              // starting at x=3, the apex is at x=10.
              e.Graphics.DrawLine(pen, rect.Left, rect.Bottom, rect.Left + rect.Width / 2, rect.Top);
              e.Graphics.DrawLine(pen, rect.Left + rect.Width / 2, rect.Top, rect.Right - 1, rect.Bottom);
              e.Graphics.DrawLine(pen, rect.Right - 1, rect.Bottom, rect.Left, rect.Bottom);
            }
            else if(shape == ShapeType.Rhombus){
              // The rhombus vertices are the midpoints of the four sides, traced clockwise from
              // the left.
              e.Graphics.DrawLine(pen, rect.Left, rect.Top + rect.Height / 2, rect.Left + rect.Width / 2, rect.Top);
              e.Graphics.DrawLine(pen, rect.Left + rect.Width / 2, rect.Top, rect.Right - 1, rect.Top + rect.Height / 2);
              e.Graphics.DrawLine(pen, rect.Right - 1, rect.Top + rect.Height / 2, rect.Left + rect.Width / 2, rect.Bottom - 1);
              e.Graphics.DrawLine(pen, rect.Left + rect.Width / 2, rect.Bottom - 1, rect.Left, rect.Top + rect.Height / 2);
            }
          }
        }
        pen.Dispose();
      }
    }
  }
}
