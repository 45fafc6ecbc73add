/*
 * Checks that TextLocationRange and CharRange treat a reversed range as its forward form for
 * containment, intersection, equality and hashing.
 */
using System.Collections.Generic;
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

    [Fact]
    public void RangesFromTheSameStartIntersectAndAReversedRangeHashesAsItsForwardForm()
    {
        Assert.True(new TextLocationRange(1, 2, 1, 5).Intersects(new TextLocationRange(1, 2, 1, 9)));
        Assert.True(new CharRange(2, 5).Intersects(new CharRange(2, 5)));
        // HashSet lookup finds the reversed range, so it hashes and compares equal to its forward
        // form.
        Assert.Contains(new TextLocationRange(3, 5, 1, 2), new HashSet<TextLocationRange> { new TextLocationRange(1, 2, 3, 5) });
        Assert.Contains(new CharRange(5, 2), new HashSet<CharRange> { new CharRange(2, 5) });
    }
}
