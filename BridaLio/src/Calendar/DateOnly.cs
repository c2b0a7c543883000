/*
 * Stores a calendar date as a DateTime fixed at midnight. Every property, comparison, operator and
 * the hash code is passed on to that DateTime, so two values are equal exactly when their year,
 * month and day match.
 */
using System;

namespace BridaLio.Calendar;

/// <summary>
/// A date without a time of day (.NET Framework has no DateOnly).
/// </summary>
public readonly struct DateOnly : IComparable<DateOnly>, IEquatable<DateOnly>
{
    private readonly DateTime date;

    /// <summary>
    /// Throws ArgumentOutOfRangeException, as DateTime does, for a day that does not exist, e.g.
    /// day 30 of month 2.
    /// </summary>
    public DateOnly(int year, int month, int day)
    {
        date = new DateTime(year, month, day);
    }

    public int Year => date.Year;
    public int Month => date.Month;
    public int Day => date.Day;
    public int DayOfYear => date.DayOfYear;
    public DayOfWeek DayOfWeek => date.DayOfWeek;

    /// <summary>
    /// The time of day and the DateTimeKind of the input are dropped, because the value is rebuilt
    /// through the constructor at midnight.
    /// </summary>
    public static DateOnly FromDateTime(DateTime dateTime) => new DateOnly(dateTime.Year, dateTime.Month, dateTime.Day);
    public DateTime ToDateTime() => date;

    public int CompareTo(DateOnly other) => date.CompareTo(other.date);
    public bool Equals(DateOnly other) => date == other.date;
    public override bool Equals(object obj) => obj is DateOnly other && Equals(other);
    public override int GetHashCode() => date.GetHashCode();
    /// <summary>
    /// Formats with the current culture's short date pattern and without a time part.
    /// </summary>
    public override string ToString() => date.ToShortDateString();

    public static bool operator ==(DateOnly a, DateOnly b) => a.date == b.date;
    public static bool operator !=(DateOnly a, DateOnly b) => a.date != b.date;
    public static bool operator <(DateOnly a, DateOnly b) => a.date < b.date;
    public static bool operator >(DateOnly a, DateOnly b) => a.date > b.date;
    public static bool operator <=(DateOnly a, DateOnly b) => a.date <= b.date;
    public static bool operator >=(DateOnly a, DateOnly b) => a.date >= b.date;
}
