using System.Drawing.Drawing2D;

namespace ObdaTra
{
    public partial class ColorWell
    {

    }
}
