/*
 * Paints a LineStyle preview as one black horizontal line across the middle of the cell, 3 pixels
 * in from each side, dashed according to DrawingHelpers.ToDashStyle.
 */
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
        LineStyle style = (LineStyle)e.Value;
        Rectangle rect = new Rectangle(e.Bounds.Location, e.Bounds.Size);
        rect.Inflate(-3, -3);
        Pen pen = new Pen(Color.Black, 1);
        pen.DashStyle = DrawingHelpers.ToDashStyle(style);
        // With a 14-pixel-high box starting at y=3, Top + Height / 2 puts the line at y=10.
        e.Graphics.DrawLine(pen, rect.Left, rect.Top + rect.Height / 2, rect.Right, rect.Top + rect.Height / 2);
        pen.Dispose();
      }
    }
  }
}
