/*
 * Date helpers on DateTimeOffset: setting the clock time, converting zones, range tests, and
 * counting days, weeks, months and years between dates. Month and year counts rest on DateValue, a
 * 31-day-month calendar, so they approximate; day and week counts use real calendar days.
 */
using System.Diagnostics.CodeAnalysis;

namespace PRINETOR.Domain.Core.Extensions;

public static class DateTimeOffsetExtensions
{
    public static DateTimeOffset SetTime(this DateTimeOffset current, int hour) => SetTime(current, hour, 0, 0, 0);
    public static DateTimeOffset SetTime(this DateTimeOffset current, int hour, int minute) => SetTime(current, hour, minute, 0, 0);
    public static DateTimeOffset SetTime(this DateTimeOffset current, int hour, int minute, int second) => SetTime(current, hour, minute, second, 0);
    /// <summary>
    /// Builds an Unspecified DateTime from current's date. The cast to DateTimeOffset then applies
    /// the local machine's offset, so current's own offset is not kept.
    /// </summary>
    static DateTimeOffset SetTime(this DateTimeOffset current, int hour, int minute, int second, int millisecond) => 
        (DateTimeOffset)(new DateTime(current.Year, current.Month, current.Day, hour, minute, second, millisecond));

    public static DateTimeOffset ConvertTime(this DateTimeOffset dateTimeOffset, TimeZoneInfo destinationTimeZone) =>
        TimeZoneInfo.ConvertTime(dateTimeOffset, destinationTimeZone);

    /// <summary>
    /// Estimates an age against UtcNow. It drops one day per leap year from dtt.Year up to last
    /// year, then splits the rest into 365-day years and 30-day months. For 400 days: 400/365 = 1
    /// rem 35, and 35/30 = 1 rem 5, so the result is (1, 1, 5).
    /// </summary>
    public static (int Years, int Months, int Days) GetDiffDate(this DateTimeOffset dtt)
    {
        var dtn            = DateTimeOffset.UtcNow;
        var numberOfBisect = 0;
        for (var i = dtt.Year; i < dtn.Year; i++)
        {
            if (DateTime.IsLeapYear(i)) numberOfBisect++;
        }

        var ts   = dtn.Subtract(dtt);
        var days = ts.Days - numberOfBisect;
        var yy   = Math.DivRem(days, 365, out var res);
        var mm   = Math.DivRem(res, 30,   out res);
        var dd   = res;

        return (yy, mm, dd);
    }

    /// <summary>
    /// Inclusive overlap test, so ranges that only touch at their ends count as intersecting.
    /// </summary>
    public static bool Intersects(this DateTimeOffset startDate, DateTimeOffset endDate,
        DateTimeOffset intersectingStartDate, DateTimeOffset intersectingEndDate) =>
        intersectingEndDate >= startDate && intersectingStartDate <= endDate;

    /// <summary>
    /// Strict test on Ticks, which hold clock time without the offset, so values with different
    /// offsets are not compared as instants.
    /// </summary>
    public static bool IsBetween(this DateTimeOffset dt, DateTimeOffset startDate, DateTimeOffset endDate) =>
        dt.Ticks > startDate.Ticks && dt.Ticks < endDate.Ticks;

    public static bool IsExpire(this DateTimeOffset dt, DateTimeOffset startDate, DateTimeOffset endDate,
        bool negationExpire = true) =>
        !negationExpire ? dt <= startDate && dt <= endDate : dt >= startDate && dt >= endDate;

    /// <summary>
    /// True only when both dates format to the same string and dt is strictly later.
    /// </summary>
    public static bool IsEquals(this DateTimeOffset dt, DateTimeOffset date,
        [StringSyntax("DateTimeFormat")] string format) =>
        dt.ToString(format) == date.ToString(format) && dt.Ticks > date.Ticks;

    /// <summary>
    /// Counts months from dt's month forward to birthday's month, wrapping over the year end: month
    /// 10 to month 3 gives 3 - 10 + 12 = 5.
    /// </summary>
    public static int DateTimeMonth(this DateTimeOffset dt, DateTimeOffset birthday)
    {
        var months = birthday.Month - dt.Month;
        if (months < 0)
            months += 12;
        return months;
    }

    /// <summary>
    /// Every month counts as 31 days and every year as 12 * 31 = 372, so the results order and
    /// subtract consistently but are not real day counts.
    /// </summary>
    static int DateValue(this DateTimeOffset dt) => dt.Year * 372 + (dt.Month - 1) * 31 + dt.Day - 1;

    public static int YearsBetween(this DateTimeOffset dt, DateTimeOffset dt2) => dt.MonthsBetween(dt2) / 12;

    public static int YearsBetween(this DateTimeOffset dt, DateTimeOffset dt2, bool includeLastDay) =>
        dt.MonthsBetween(dt2, includeLastDay) / 12;

    public static int YearsBetween(this DateTimeOffset dt, DateTimeOffset dt2, bool includeLastDay,
        out int excessMonths)
    {
        var months = dt.MonthsBetween(dt2, includeLastDay);
        excessMonths = months % 12;
        return months / 12;
    }

    public static int WeeksBetween(this DateTimeOffset dt, DateTimeOffset dt2) => dt.DaysBetween(dt2) / 7;

    public static int WeeksBetween(this DateTimeOffset dt, DateTimeOffset dt2, bool includeLastDay) =>
        dt.DaysBetween(dt2, includeLastDay) / 7;

    public static int WeeksBetween(this DateTimeOffset dt, DateTimeOffset dt2, bool includeLastDay,
        out int excessDays)
    {
        var days = dt.DaysBetween(dt2, includeLastDay);
        excessDays = days % 7;
        return days / 7;
    }

    /// <summary>
    /// With includeLastDay, the later date moves forward one day before subtracting, so the end day
    /// counts; the branch keeps the difference non-negative.
    /// </summary>
    static int MonthsBetween(this DateTimeOffset dt, DateTimeOffset dt2, bool includeLastDay)
    {
        if (!includeLastDay) return dt.MonthsBetween(dt2);
        int dateValue;
        if (dt2 >= dt)
            dateValue = dt2.AddDays(1).DateValue() - dt.DateValue(); // Fix negative dates
        else
            dateValue = dt.AddDays(1).DateValue() - dt2.DateValue(); // Fix negative dates

        return dateValue / 31;
    }

    /// <summary>
    /// Uses only the date parts and Duration, so the count is never negative.
    /// </summary>
    static int DaysBetween(this DateTimeOffset dt, DateTimeOffset dt2) => (dt2.Date - dt.Date).Duration().Days;

    /// <summary>
    /// Jan 31 to Mar 1 gives (2*31 + 0) - (0*31 + 30) = 32, and 32 / 31 = 1 month. Math.Abs makes
    /// the argument order irrelevant.
    /// </summary>
    static int MonthsBetween(this DateTimeOffset dt, DateTimeOffset dt2) =>
        Math.Abs((dt2.DateValue() - dt.DateValue()) / 31);

    public static int DaysBetween(this DateTimeOffset dt, DateTimeOffset dt2, bool includeLastDay)
    {
        var days = dt.DaysBetween(dt2);

        if (!includeLastDay) return days;

        return days + 1;
    }
}
