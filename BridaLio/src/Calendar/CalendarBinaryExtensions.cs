/*
 * Converts calendar items and assignments to and from fixed byte layouts: 7 bytes per item and 2
 * per assignment. Years are stored as offsets from 2000 in the low 7 bits. Bit 7 of the start year
 * flags yearly repetition, and bit 7 of the end year flags the RepeatDaily mode. The readers take
 * bytes in the same order the writers emit them.
 */
using System;
using System.IO;

namespace BridaLio.Calendar;

internal static class CalendarBinaryExtensions
{
    public static byte[] ToBytes(this CalendarItem item)
    {
        var bytes = new byte[7];
        bytes[0] = item.Id;
        // Example: a start in 2024 that repeats yearly gives 24 + 0x80 = 0x98; only years
        // 2000–2127 fit in the 7 bits.
        bytes[1] = (byte)(item.Start.Year - 2000 + (item.RepeatYearly ? 0x80 : 0x00));
        bytes[2] = (byte)item.Start.Month;
        bytes[3] = (byte)item.Start.Day;
        // Bit 7 of the end year carries the RepeatDaily mode, so other modes save as TimeFrame.
        bytes[4] = (byte)(item.End.Year - 2000 + (item.Mode == CalendarMode.RepeatDaily ? 0x80 : 0x00));
        bytes[5] = (byte)item.End.Month;
        bytes[6] = (byte)item.End.Day;
        return bytes;
    }

    public static byte[] ToBytes(this CalendarAssignment item)
    {
        var bytes = new byte[2];
        bytes[0] = (byte)item.DimmProfileIndex;
        bytes[1] = (byte)item.CalendarId;
        return bytes;
    }

    public static CalendarItem BytesToCalendarItem(this BinaryReader br)
    {
        var id = br.ReadByte();
        var startYear = br.ReadByte();
        var startMonth = br.ReadByte();
        var startDay = br.ReadByte();
        var endYear = br.ReadByte();
        var endMonth = br.ReadByte();
        var endDay = br.ReadByte();
        // Bit 7 is masked off before the year is rebuilt; DateOnly throws if a month or day byte
        // is out of range, e.g. zero.
        var start = new DateOnly(2000 + (startYear & ~0x80), startMonth, startDay);
        var end = new DateOnly(2000 + (endYear & ~0x80), endMonth, endDay);
        // The flag bits are read back as values of 0x80 or more, which match what ToBytes adds.
        bool repeatYearly = startYear >= 0x80;
        bool repeatDaily = endYear >= 0x80;
        return new()
        {
            Id = id,
            Start = start,
            End = end,
            Mode = repeatDaily ? CalendarMode.RepeatDaily : CalendarMode.TimeFrame,
            RepeatYearly = repeatYearly,
        };
    }

    public static CalendarAssignment BytesToCalendarAssignment(this BinaryReader br)
        => new()
        {
            DimmProfileIndex = br.ReadByte(),
            CalendarId = br.ReadByte(),
        };
}
