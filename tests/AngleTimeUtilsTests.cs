/*
 * Checks the angle and calendar helpers of AngleTimeUtils against worked values: folding a
 * longitude into its sign, wrapping a negative index, degree-minute text with carried seconds, the
 * Gregorian leap rule, and day counts that run past a month's end or below its start, carried
 * across months and years. Each test calls one helper and compares the exact result.
 */
using LeoCalc;
using Xunit;

public class AngleTimeUtilsTests
{
    // The charts' degree label: a longitude folded into its sign, then shown as whole degrees.
    [Fact]
    public void DegreeLabelIsTheLongitudeWithinItsSign()
    {
        // 247.2 mod 30 leaves 7.2, and the label keeps only the whole degrees, padded to two
        // digits.
        new AngleTimeUtils().FormatDegrees(AngleTimeUtils.FloorModulo(247.2, 30.0), out string text);
        Assert.Equal("07", text);
    }

    // The mundane chart's mansion index: a negative start wraps up into 0..27.
    [Fact]
    public void MansionIndexWrapsANegativeStart()
    {
        // The modulo is floored, so -1 gives 27, not -1.
        Assert.Equal(27.0, AngleTimeUtils.FloorModulo(-1.0, 28.0));
    }

    // The Arudha longitudes, as degrees and minutes.
    [Fact]
    public void DegreesMinutesShowsTheMinutes()
    {
        new AngleTimeUtils().FormatDegreesMinutes(10.5, out string text);
        Assert.Equal("10:30", text);
    }

    [Fact]
    public void DegreesMinutesCarriesRoundedSecondsIntoTheDegree()
    {
        // 10.9999 is 10°59'59.64"; the seconds round to 60, which carries into the minutes and
        // then the degree.
        new AngleTimeUtils().FormatDegreesMinutes(10.9999, out string text);
        Assert.Equal("11:00", text);
    }

    [Theory]
    [InlineData(2023, false)]
    [InlineData(2024, true)]
    [InlineData(1900, false)]
    [InlineData(2000, true)]
    public void LeapYearFollowsTheGregorianRule(int year, bool leap)
    {
        // 1900 is a century year not divisible by 400, so it is not leap; 2000 is.
        Assert.Equal(leap, AngleTimeUtils.IsLeapYear(year));
    }

    [Fact]
    public void NormalizeDateStepsBackIntoALeapFebruary()
    {
        int day = 0, month = 3, year = 2024;
        AngleTimeUtils.NormalizeDate(ref day, ref month, ref year);
        Assert.Equal(new[] { 29, 2, 2024 }, new[] { day, month, year });
    }

    [Fact]
    public void NormalizeDateStepsBackSeveralMonths()
    {
        // -40 plus February's 29 days is -11, plus January's 31 is 20.
        int day = -40, month = 3, year = 2024;
        AngleTimeUtils.NormalizeDate(ref day, ref month, ref year);
        Assert.Equal(new[] { 20, 1, 2024 }, new[] { day, month, year });
    }

    [Fact]
    public void NormalizeDateRollsForwardIntoTheNextYear()
    {
        int day = 32, month = 12, year = 2023;
        AngleTimeUtils.NormalizeDate(ref day, ref month, ref year);
        Assert.Equal(new[] { 1, 1, 2024 }, new[] { day, month, year });
    }

    [Fact]
    public void NormalizeDateRollsForwardIntoTheNextYearsLeapFebruary()
    {
        // 91 minus December's 31 is 60 in January, minus 31 is 29, which fits only a leap
        // February.
        int day = 91, month = 12, year = 2023;
        AngleTimeUtils.NormalizeDate(ref day, ref month, ref year);
        Assert.Equal(new[] { 29, 2, 2024 }, new[] { day, month, year });
    }

    [Fact]
    public void AddDaysToDateStepsSeveralMonths()
    {
        DtType date = new DtType { Day = 30, Month = 1, Year = 2025 };
        DtType result = new AngleTimeUtils().AddDaysToDate(date, 40);
        Assert.Equal(new[] { 11, 3, 2025 }, new[] { result.Day, result.Month, result.Year });
    }

    [Fact]
    public void AddDaysToDateCrossesTheYearIntoItsFebruary()
    {
        DtType date = new DtType { Day = 20, Month = 12, Year = 2023 };
        DtType result = new AngleTimeUtils().AddDaysToDate(date, 71);
        // 20 + 71 is day 91 of December 2023, the same overflow as above.
        Assert.Equal(new[] { 29, 2, 2024 }, new[] { result.Day, result.Month, result.Year });
    }
}
