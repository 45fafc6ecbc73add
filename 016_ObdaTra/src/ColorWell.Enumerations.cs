namespace ObdaTra
{
    public partial class ColorWell
    {
    }
}
