/*
 * Two calendar modes stored as int; EnumDescriptionConverter is attached, and each value carries
 * English text plus German text tagged "de".
 */
using System.ComponentModel;
using BridaLio.Utils;

namespace BridaLio.Calendar
{

    [TypeConverter(typeof(EnumDescriptionConverter))]
    public enum CalendarMode : int
    {
        [Description("Time Window")]
        [DescriptionEx("Zeitfenster", "de")]
        TimeFrame = 0,
        [Description("Repeat Daily")]
        [DescriptionEx("Tägliche Wiederholung", "de")]
        RepeatDaily = 1
    }
}
