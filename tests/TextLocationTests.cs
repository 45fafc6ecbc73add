using ObdaTra;
using Xunit;

public class TextLocationTests
{
    [Fact]
    public void ReversedRangeContainsItsInnerLocations()
    {
        TextLocationRange range = new TextLocationRange(3, 5, 1, 2);
        Assert.True(range.Contains(2, 0));
        Assert.True(range.Contains(3, 5));
        Assert.False(range.Contains(3, 6));
    }
}
