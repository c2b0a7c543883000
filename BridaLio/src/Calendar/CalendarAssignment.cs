/*
 * Pairs a dim profile index with a calendar id, one byte each.
 */
namespace BridaLio.Calendar;

public struct CalendarAssignment
{
    public byte DimmProfileIndex { get; set; }
    public byte CalendarId { get; set; }
}
