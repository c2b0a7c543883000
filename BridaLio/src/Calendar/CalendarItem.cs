/*
 * One calendar entry: its id, start and end dates, mode, and yearly repetition flag.
 */
using System;

namespace BridaLio.Calendar;

public struct CalendarItem
{
    public byte Id { get; set; }
    public DateOnly Start { get; set; }
    public DateOnly End { get; set; }
    public CalendarMode Mode { get; set; }
    public bool RepeatYearly { get; set; }

}
