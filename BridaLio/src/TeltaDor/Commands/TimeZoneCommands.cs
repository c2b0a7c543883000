/*
 * Get and set time-zone commands carrying a 15-byte record: zone id, UTC offset, daylight-saving
 * enable flag and delta, then start and end rules, each with month, week of month, day of week and
 * hour. The set request inherits the response's encoding. A null TimeZoneInfo stands for an unset
 * zone in both directions.
 */
using BridaLio.TimeZone;
using System;
using System.IO;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x04, 0x02, typeof(GetTimeZoneResponse), "GetTimeZone")]
    public class GetTimeZoneRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x04, 0x02, typeof(GetTimeZoneRequest), "GetTimeZone")]
    public class GetTimeZoneResponse : Command
    {
        public SLedTimeZoneInfo TimeZoneInfo { get; set; }

        /// <summary>
        /// BinaryWriter writes little-endian and picks each overload from the property's declared
        /// type. The record is therefore 15 bytes only while Id, UtcOffset and AdjustmentDelta are
        /// two-byte values and the rule fields are one byte each, matching the reader below: 2 + 2
        /// + 1 + 2 + 4 + 4.
        /// </summary>
        public override byte[] GetData()
        {
            MemoryStream ms = new MemoryStream(15);
            BinaryWriter writer = new BinaryWriter(ms);

            if (TimeZoneInfo != null)
            {
                writer.Write(TimeZoneInfo.Id);
                writer.Write(TimeZoneInfo.UtcOffset);
                writer.Write(TimeZoneInfo.AdjustmentEnabled ? (byte)0x01 : (byte)0x00);
                writer.Write(TimeZoneInfo.AdjustmentDelta);
                writer.Write(TimeZoneInfo.AdjustmentStartRule.Month);
                writer.Write(TimeZoneInfo.AdjustmentStartRule.WeekOfMonth);
                // DayOfWeek is sent as its enum number, Sunday 0 to Saturday 6.
                writer.Write((byte)TimeZoneInfo.AdjustmentStartRule.DayOfWeek);
                writer.Write(TimeZoneInfo.AdjustmentStartRule.Hour);
                writer.Write(TimeZoneInfo.AdjustmentEndRule.Month);
                writer.Write(TimeZoneInfo.AdjustmentEndRule.WeekOfMonth);
                writer.Write((byte)TimeZoneInfo.AdjustmentEndRule.DayOfWeek);
                writer.Write(TimeZoneInfo.AdjustmentEndRule.Hour);
            }
            else
            {
                // An unset zone goes out as 15 zero bytes, which the parser reads back as null.
                for (int i = 0; i < 15; i++)
                {
                    writer.Write((byte)0x00);
                }
            }

            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, 15);

            // Any payload made only of 0x00 and 0xFF bytes, in any mix, counts as no zone; e.g.
            // fifteen 0xFF bytes give null.
            bool zeroInitialized = true;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != 0x00 && data[i] != 0xFF)
                {
                    zeroInitialized = false;
                    break;
                }
            }
            if (zeroInitialized)
            {
                TimeZoneInfo = null;
            }
            else
            {
                var reader = new BinaryReader(new MemoryStream(data, false));
                // Reads are little-endian and follow the writer's field order.
                var tzInfoId = reader.ReadUInt16();
                var utcOffset = reader.ReadInt16();
                var enableAdjustment = (reader.ReadByte() > 0);
                var adjustmentDelta = reader.ReadInt16();
                // C# evaluates arguments left to right, so the four reads yield month, week of
                // month, day of week and hour in wire order.
                var projectionStartRule = new SLedTimeZoneInfo.DaylightSavingAdjustmentRule(reader.ReadByte(), reader.ReadByte(),
                                                                                              (DayOfWeek)reader.ReadByte(), reader.ReadByte());
                var projectionEndRule = new SLedTimeZoneInfo.DaylightSavingAdjustmentRule(reader.ReadByte(), reader.ReadByte(),
                                                                                              (DayOfWeek)reader.ReadByte(), reader.ReadByte());

                TimeZoneInfo = new SLedTimeZoneInfo(tzInfoId, utcOffset, enableAdjustment, adjustmentDelta,
                                                     projectionStartRule, projectionEndRule);
            }
        }
    }

    [Command(CommandTypes.Request, 0x04, 0x82, typeof(SetTimeZoneResponse), "SetTimeZone", isFlashWriteCommand: true)]
    public class SetTimeZoneRequest : GetTimeZoneResponse
    {
    }

    [Command(CommandTypes.Response, 0x04, 0x82, typeof(SetTimeZoneRequest), "SetTimeZone")]
    public class SetTimeZoneResponse : Command
    {
    }
}
