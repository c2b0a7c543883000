using System;

namespace BridaLio.Calendar;

public static class CalendarExtensions
{
    /// <summary>
    /// End is exclusive in every branch.
    /// </summary>
    public static bool IsDateInRange(this CalendarItem calendar, DateOnly date)
    {
        var start = calendar.Start;
        var end = calendar.End;

        // Überprüfen, ob das Datum direkt innerhalb des Kalenderbereichs liegt (ohne Wiederholung)
        if (!calendar.RepeatYearly)
        {
            // Der Bereich [start, end) wird in DateOnly verwendet
            return date >= start && date < end;
        }

        // Wiederholung jährlich
        if (date.Year < start.Year || date.Year > end.Year)
            return false;

        // Year 2000 is a leap year, so 29 February maps without throwing.
        DateOnly adjustedDate = new DateOnly(2000, date.Month, date.Day);
        DateOnly adjustedStart = new DateOnly(2000, start.Month, start.Day);
        DateOnly adjustedEnd = new DateOnly(2000, end.Month, end.Day);

        // Normalisierung, falls der Zeitraum keinen Jahreswechsel hat
        if (adjustedStart.DayOfYear <= adjustedEnd.DayOfYear)
            return (adjustedDate.DayOfYear >= adjustedStart.DayOfYear) && (adjustedDate.DayOfYear < adjustedEnd.DayOfYear);

        // Jahreswechsel abdecken
        if (date.Year == start.Year)
        {
            // Für das Startdatum
            return adjustedDate.DayOfYear >= adjustedStart.DayOfYear;
        }
        // For a span crossing New Year, only the start year checks against start and only the end
        // year against end.
        if (date.Year == end.Year)
        {
            // Für das Enddatum
            return adjustedDate.DayOfYear < adjustedEnd.DayOfYear;
        }
        // Für jedes Jahr dazwischen
        return adjustedDate.DayOfYear < adjustedEnd.DayOfYear || adjustedDate.DayOfYear >= adjustedStart.DayOfYear;
    }
}
