/*
 * Character selection range that begins by calling UnSelect; Select sets both bounds, while
 * SetEndPosition moves only End.
 */
namespace ObdaTra
{
  internal class CharRangeSelection : CharRange
  {
    internal CharRangeSelection()
    {
      UnSelect();
    }

    internal void SetEndPosition(int ch)
    {
      End = ch;
    }
    internal void Select(int start, int end)
    {
      Start = start;
      End = end;
    }
  }
}
