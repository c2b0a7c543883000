using System;
using BridaLio;

namespace evraZo.WinForms.LedOperationMode.Shared
{
    /// <summary>
    /// Converts between System.DayOfWeek and the WeekDays bits (Sunday = bit 0, as DayOfWeek
    /// counts).
    /// </summary>
    public static class WeekDaysExtensions
    {
        public static WeekDays ToWeekDays(this DayOfWeek day) => (WeekDays)(1 << (int)day);

        /// <summary>
        /// The days of a LedOpModeDimItem use the same bits.
        /// </summary>
        public static WeekDays ToLedOpModeWeekDays(this DayOfWeek day) => day.ToWeekDays();

        /// <summary>
        /// Gives the lowest day set in days; None gives Sunday.
        /// </summary>
        public static DayOfWeek ToSysDayOfWeek(this WeekDays days)
        {
            for (int i = 0; i < 7; i++)
            {
                if (((int)days & (1 << i)) != 0)
                    return (DayOfWeek)i;
            }
            return DayOfWeek.Sunday;
        }
    }
}
