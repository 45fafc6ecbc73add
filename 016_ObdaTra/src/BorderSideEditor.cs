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
        BorderSide s1 = (BorderSide)e.Value;
        Rectangle r1 = new Rectangle(e.Bounds.Location, e.Bounds.Size);
        r1.Inflate(-3, -3);
        Pen p1 = new Pen(Color.Black, 1);
        if((s1 & BorderSide.Left) == BorderSide.Left)
        {
          e.Graphics.DrawLine(p1, r1.Left, r1.Top, r1.Left, r1.Bottom - 1);
        }
        if((s1 & BorderSide.Right) == BorderSide.Right)
        {
          e.Graphics.DrawLine(p1, r1.Right - 1, r1.Top, r1.Right - 1, r1.Bottom - 1);
        }
        if((s1 & BorderSide.Top) == BorderSide.Top)
        {
          e.Graphics.DrawLine(p1, r1.Left, r1.Top, r1.Right - 1, r1.Top);
        }
        if((s1 & BorderSide.Bottom) == BorderSide.Bottom)
        {
          e.Graphics.DrawLine(p1, r1.Left, r1.Bottom - 1, r1.Right - 1, r1.Bottom - 1);
        }
        p1.Dispose();
      }
    }
  }
}
