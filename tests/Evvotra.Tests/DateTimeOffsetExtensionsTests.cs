/*
 * Pins down the date helpers with fixed UTC days. The cases cover where ranges include or exclude
 * their ends, how counts of years, months, weeks and days treat the last day and the order of the
 * two dates, and a few one-off comparisons.
 */
using PRINETOR.Domain.Core.Extensions;
using Xunit;

namespace Evvotra.Tests;

public class DateTimeOffsetExtensionsTests
{
    /// <summary>
    /// Every day is built at offset zero, so results do not depend on the machine's time zone.
    /// </summary>
    static DateTimeOffset Day(int year, int month, int day, int hour = 0) => new(year, month, day, hour, 0, 0, TimeSpan.Zero);

    [Fact]
    public void SetTime_KeepsTheDateAndSetsTheClock()
    {
        var set = Day(2026, 3, 14, 18).SetTime(9, 30, 15);

        Assert.Equal(new DateTime(2026, 3, 14, 9, 30, 15), set.DateTime);
        // Minutes and seconds that are left out are set to zero.
        Assert.Equal(new DateTime(2026, 3, 14, 7, 0, 0), Day(2026, 3, 14, 18).SetTime(7).DateTime);
    }

    [Fact]
    public void GetDiffDate_SplitsDaysIntoYearsMonthsAndDays()
    {
        var dtt = DateTimeOffset.UtcNow.AddDays(-400);
        // The count runs over the years from the start year up to the one before the current year.
        var leapYears = Enumerable.Range(dtt.Year, DateTimeOffset.UtcNow.Year - dtt.Year).Count(DateTime.IsLeapYear);

        // 400 days are expected to split as 365 + 30 + 5, with one day fewer for each leap year
        // counted above.
        Assert.Equal((1, 1, 5 - leapYears), dtt.GetDiffDate());
    }

    [Fact]
    public void Intersects_CountsTouchingEndpoints()
    {
        // The ranges 1–10 and 10–20 share day 10 and so intersect; 1–10 and 11–20 share nothing.
        Assert.True(Day(2026, 1, 1).Intersects(Day(2026, 1, 10), Day(2026, 1, 10), Day(2026, 1, 20)));
        Assert.False(Day(2026, 1, 1).Intersects(Day(2026, 1, 10), Day(2026, 1, 11), Day(2026, 1, 20)));
    }

    [Fact]
    public void IsBetween_ExcludesBothEnds()
    {
        Assert.True(Day(2026, 1, 5).IsBetween(Day(2026, 1, 1), Day(2026, 1, 10)));
        Assert.False(Day(2026, 1, 1).IsBetween(Day(2026, 1, 1), Day(2026, 1, 10)));
        Assert.False(Day(2026, 1, 10).IsBetween(Day(2026, 1, 1), Day(2026, 1, 10)));
    }

    [Fact]
    public void IsExpire_ComparesWithBothDates()
    {
        // With the default flag, a date equal to the second date is expired; a date between the
        // two is not.
        Assert.True(Day(2026, 1, 10).IsExpire(Day(2026, 1, 1), Day(2026, 1, 10)));
        Assert.False(Day(2026, 1, 5).IsExpire(Day(2026, 1, 1), Day(2026, 1, 10)));
        // With the flag false, a date equal to the first date counts as expired.
        Assert.True(Day(2026, 1, 1).IsExpire(Day(2026, 1, 1), Day(2026, 1, 10), false));
        Assert.False(Day(2026, 1, 5).IsExpire(Day(2026, 1, 1), Day(2026, 1, 10), false));
    }

    [Fact]
    public void IsEquals_NeedsTheSameTextAndALaterValue()
    {
        // Both values format to the same day and the first is later, so the result is true;
        // swapping them or changing the day gives false.
        Assert.True(Day(2026, 1, 5, 12).IsEquals(Day(2026, 1, 5, 8), "yyyy-MM-dd"));
        Assert.False(Day(2026, 1, 5, 8).IsEquals(Day(2026, 1, 5, 12), "yyyy-MM-dd"));
        Assert.False(Day(2026, 1, 6).IsEquals(Day(2026, 1, 5), "yyyy-MM-dd"));
    }

    [Fact]
    public void DateTimeMonth_CountsForwardToTheBirthdayMonth()
    {
        // From March, counting forward to a January birthday gives 10 months, and to a May
        // birthday gives 2.
        Assert.Equal(10, Day(2026, 3, 1).DateTimeMonth(Day(1990, 1, 20)));
        Assert.Equal(2, Day(2026, 3, 1).DateTimeMonth(Day(1990, 5, 20)));
    }

    [Fact]
    public void YearsBetween_CountsMonthsOf31Days()
    {
        Assert.Equal(2, Day(2020, 1, 15).YearsBetween(Day(2022, 4, 15), false, out var excessMonths));
        Assert.Equal(3, excessMonths);
        // 31 January to 1 February is one day, which is less than a month, so both counts stay at
        // zero.
        Assert.Equal(0, Day(2020, 1, 31).YearsBetween(Day(2020, 2, 1), false, out excessMonths));
        Assert.Equal(0, excessMonths);
        Assert.Equal(2, Day(2022, 4, 15).YearsBetween(Day(2020, 1, 15)));
    }

    [Fact]
    public void YearsBetween_IncludingTheLastDay_AddsOneDayInEitherOrder()
    {
        // Counting the last day turns 14 April into 15 April, which gives a whole 2 years and 3
        // months; without it, only 2 months are left over.
        Assert.Equal(2, Day(2020, 1, 15).YearsBetween(Day(2022, 4, 14), true, out var excessMonths));
        Assert.Equal(3, excessMonths);
        Assert.Equal(2, Day(2022, 4, 14).YearsBetween(Day(2020, 1, 15), true, out excessMonths));
        Assert.Equal(3, excessMonths);
        Assert.Equal(2, Day(2020, 1, 15).YearsBetween(Day(2022, 4, 14), false, out excessMonths));
        Assert.Equal(2, excessMonths);
    }

    [Fact]
    public void WeeksAndDaysBetween_CountLastDayWhenAsked()
    {
        // Days are counted by calendar date: 1 January at 23:00 to 10 January is 8 days and 1
        // hour, yet it gives 9.
        Assert.Equal(9, Day(2026, 1, 10).DaysBetween(Day(2026, 1, 1, 23), false));
        Assert.Equal(10, Day(2026, 1, 1).DaysBetween(Day(2026, 1, 10), true));
        // Counting the last day gives 10 days, which is 1 week with 3 days left over.
        Assert.Equal(1, Day(2026, 1, 1).WeeksBetween(Day(2026, 1, 10), true, out var excessDays));
        Assert.Equal(3, excessDays);
        Assert.Equal(1, Day(2026, 1, 1).WeeksBetween(Day(2026, 1, 10)));
    }
}
