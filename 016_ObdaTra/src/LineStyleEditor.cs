using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace ObdaTra
{
  public sealed class LineStyleEditor : UITypeEditor
  {
    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    public override void PaintValue(PaintValueEventArgs e)
    {
      if(e.Value is LineStyle)
      {
        LineStyle ss1 = (LineStyle)e.Value;
        Rectangle r1 = new Rectangle(e.Bounds.Location, e.Bounds.Size);
        r1.Inflate(-3, -3);
        Pen p1 = new Pen(Color.Black, 1);
        p1.DashStyle = DrawingHelpers.ToDashStyle(ss1);
        e.Graphics.DrawLine(p1, r1.Left, r1.Top + r1.Height / 2, r1.Right, r1.Top + r1.Height / 2);
        p1.Dispose();
      }
    }
  }
}
