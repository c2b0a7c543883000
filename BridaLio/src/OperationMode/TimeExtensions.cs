/*
 * Converts between times of day and DateTime values for operation-mode scheduling.
 */
using System;

namespace BridaLio.OperationMode
{
    public static class TimeExtensions
    {
        public static DateTime ToOpModeDateTime(this TimeSpan ts)
        {
            // Times under 12 hours go on OLE day 1 and later ones on day 0, so 18:00 sorts before
            // the following 06:00.
            if (ts.TotalHours < 12)
                return DateTime.FromOADate(1) + ts;
            else
                return DateTime.FromOADate(0) + ts;
        }

        public static DateTime ToDateTime(this TimeSpan ts, DateTime baseDate)
        {
            return baseDate.Date + ts;
        }

        public static TimeSpan ToTimeSpan(this DateTime dt)
        {
            return dt.TimeOfDay;
        }
    }
}
