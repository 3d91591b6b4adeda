/*
 * Tests the SzUtils helpers: splitting text lines into cells, binary searches that return edge
 * indices in sorted lists with duplicates, and rounding time spans to whole seconds. The assembly
 * attribute below turns off parallel runs for the whole test assembly, so tests that change shared
 * static state, such as the message manager's directory and language, never overlap.
 */
using System;
using System.Collections.Generic;
using dorronor.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dorronor.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void SplitsTabLinesKeepingEmptyCellsAndBlankLinesHonouringQuotes()
        {
            // With a tab present the line splits on tabs only: the leading tab and the double tab
            // yield empty cells, and "x y" stays whole.
            Assert.Equal(new[] { "", "1.5", "", "x y" }, SzUtils.SplitStringByTabOrSpace("\t1.5\t\tx y"));
            // Without tabs, runs of spaces act as one separator, outer spaces are dropped, quotes
            // keep "Cessna 172" together, and an empty pair "" still gives an empty cell.
            Assert.Equal(new[] { "#Data", "timestamp(sec)", "Cessna 172", "" },
                SzUtils.SplitStringByTabOrSpace("  #Data   timestamp(sec)  \"Cessna 172\" \"\" "));
            Assert.Equal(new[] { "#Aircraft:", "Cessna 172" }, SzUtils.SplitStringBySpaceQuoted("#Aircraft: \"Cessna 172\""));
        }

        [Fact]
        public void BinarySearchesFindEdgesAndItemsBetween()
        {
            List<int> l = new List<int> { 10, 20, 20, 30 };
            IComparer<int> c = Comparer<int>.Default;
            // Low returns the first index whose item is at least the key and High the last index
            // whose item is at most it, or -1 when there is none; the duplicate 20s give 1 and 2,
            // and 25 falls in the gap, giving 3 and 2.
            Assert.Equal(0, SzUtils.BinarySearchInList_Low<int>(l, 5, c));
            Assert.Equal(-1, SzUtils.BinarySearchInList_High<int>(l, 5, c));
            Assert.Equal(1, SzUtils.BinarySearchInList_Low<int>(l, 20, c));
            Assert.Equal(2, SzUtils.BinarySearchInList_High<int>(l, 20, c));
            Assert.Equal(3, SzUtils.BinarySearchInList_Low<int>(l, 25, c));
            Assert.Equal(2, SzUtils.BinarySearchInList_High<int>(l, 25, c));
            Assert.Equal(-1, SzUtils.BinarySearchInList_Low<int>(l, 31, c));
            Assert.Equal(3, SzUtils.BinarySearchInList_High<int>(l, 31, c));
        }

        [Fact]
        public void TypedBinarySearchesSkipItemsOfOtherTypes()
        {
            // Only the string items take part and the ints between them are skipped, while the
            // comparer converts both sides to numbers.
            List<object> l = new List<object> { 0, "0", 1, "2", 3 };
            IComparer<object> c = Comparer<object>.Create((a, b) => Convert.ToInt32(a).CompareTo(Convert.ToInt32(b)));
            Assert.Equal(1, SzUtils.BinarySearchInList_Low<object, string>(l, "0", c));
            // For "1", Low lands on "2" at index 3 and High on "0" at index 1; no string is at or
            // above "3", hence -1.
            Assert.Equal(3, SzUtils.BinarySearchInList_Low<object, string>(l, "1", c));
            Assert.Equal(1, SzUtils.BinarySearchInList_High<object, string>(l, "1", c));
            Assert.Equal(-1, SzUtils.BinarySearchInList_Low<object, string>(l, "3", c));
        }

        [Fact]
        public void TimeSpanFloorAndCeilingGoToWholeSeconds()
        {
            // Floor drops the 0.7 s, Ceiling lifts 62.2 s to 63 s, and a whole 62 s stays 62.
            Assert.Equal(TimeSpan.FromSeconds(62), SzUtils.TimeSpanFloor(TimeSpan.FromSeconds(62.7)));
            Assert.Equal(TimeSpan.FromSeconds(63), SzUtils.TimeSpanCeiling(TimeSpan.FromSeconds(62.2)));
            Assert.Equal(TimeSpan.FromSeconds(62), SzUtils.TimeSpanCeiling(TimeSpan.FromSeconds(62)));
        }
    }
}
