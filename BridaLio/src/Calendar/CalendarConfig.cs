/*
 * Holds the calendar items and their profile assignments, together with a change flag.
 */
using BridaLio.OperationMode;
using System;
using System.Collections.Generic;

namespace BridaLio.Calendar;

public class CalendarConfig : ICloneable<CalendarConfig>, IChangeTracker
{
    public bool Changed { get; set; }

    public List<CalendarItem> Calendars { get; set; } = [];
    public List<CalendarAssignment> Assignments { get; set; } = [];

    public event EventHandler CalendarsChanged;

    /// <summary>
    /// Raises CalendarsChanged before Changed is set, so handlers still see the earlier flag value.
    /// </summary>
    public void NotifyCalendarsChanged()
    {
        CalendarsChanged?.Invoke(this, EventArgs.Empty);
        Changed = true;
    }

    /// <summary>
    /// The clone gets new lists holding copies of the struct elements; Changed and event
    /// subscribers are not carried over.
    /// </summary>
    public CalendarConfig Clone()
        => new CalendarConfig()
        {
            Calendars = [.. Calendars],
            Assignments = [.. Assignments],
        };
}
