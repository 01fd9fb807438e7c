/*
 * Checks two extension helpers: a date's week start under a Monday-first culture, kept within the
 * date's own month, and the positions of items matching a test.
 */
using System;
using System.Globalization;
using Xunit;

public class Extensions2Tests
{
    static CultureInfo WeeksFromMonday()
    {
        CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        culture.DateTimeFormat.FirstDayOfWeek = DayOfWeek.Monday;
        return culture;
    }

    [Fact]
    public void StartOfWeekInsideTheMonthIsTheWeeksFirstDay()
    {
        // 15 January 2025 is a Wednesday, so its week began Monday the 13th, at midnight.
        Assert.Equal(new DateTime(2025, 1, 13), Extensions2.StartOfWeekForCulture(new DateTime(2025, 1, 15, 10, 30, 0), WeeksFromMonday()));
    }

    [Fact]
    public void StartOfWeekBeganLastMonthGivesTheFirstOfTheMonth()
    {
        // This week began Monday 30 December, so the 1st is expected.
        Assert.Equal(new DateTime(2025, 1, 1), Extensions2.StartOfWeekForCulture(new DateTime(2025, 1, 3), WeeksFromMonday()));
    }

    [Fact]
    public void IndexesMatchingGivesEachEqualMatchItsOwnPosition()
    {
        Assert.Equal(new[] { 0, 2 }, new[] { 5, 1, 5 }.IndexesMatching(value => value == 5));
    }
}
