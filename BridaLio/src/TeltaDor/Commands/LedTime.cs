/*
 * Encodes LED on-time as a little-endian uint of whole minutes, optionally followed by a float of
 * weighted operation time in hours. The Set request puts a two-byte password before these fields.
 * On write, the optional float is included only when WeightedOperationTime has a value. On read,
 * it is taken only when the payload is long enough.
 */
using System;
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Used to determine time in minutes that led is turned on.
    /// </summary>
    /// <remarks>
    /// Response format:
    /// 1x4 Byte little-endian integer - number of minutes since led is turned on 
    /// </remarks>
    [CommandAttribute(CommandTypes.Request, 0x02, 0x20, typeof(GetLedTimeResponse), "GetLedTime")]
    public class GetLedTimeRequest : Command
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0x20, typeof(GetLedTimeRequest), "GetLedTime")]
    public class GetLedTimeResponse : Command
    {
        public TimeSpan Time;
        public TimeSpan? WeightedOperationTime;

        public override byte[] GetData()
        {
            MemoryStream ms;
            if (WeightedOperationTime.HasValue)
                ms = new MemoryStream(8);
            else
                ms = new MemoryStream(4);
            BinaryWriter bw = new BinaryWriter(ms);
            // Floor drops partial minutes; for example, 90.7 minutes is sent as 90.
            bw.Write((uint)Math.Floor(Time.TotalMinutes));
            if (WeightedOperationTime.HasValue)
                bw.Write((float)WeightedOperationTime.Value.TotalHours);
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 4);
            BinaryReader br = new BinaryReader(new MemoryStream(data, false));
            Time = new TimeSpan(0, (int)br.ReadUInt32(), 0);
            // The float is read only when at least 8 bytes are present; any bytes beyond 8 are
            // ignored.
            if (data.Length >= 8)
            {
                // Hours are converted back to minutes and truncated to whole minutes by the int
                // cast. For example, 1.5 hours becomes 90 minutes, and any seconds are lost.
                var minutes = br.ReadSingle() * 60d;
                WeightedOperationTime = new TimeSpan(0, (int)minutes, 0);
            }
            else
                WeightedOperationTime = null;
        }
    }

    [CommandAttribute(CommandTypes.Request, 0x02, 0xa0, typeof(SetLedTimeResponse), "SetLedTime", true)]
    public class SetLedTimeRequest : Command
    {
        public TimeSpan Time;
        public TimeSpan? WeightedOperationTime;
        public ushort Password;

        public override byte[] GetData()
        {
            MemoryStream ms;
            if (WeightedOperationTime.HasValue)
                ms = new MemoryStream(10);
            else
                ms = new MemoryStream(6);

            BinaryWriter bw = new BinaryWriter(ms);
            // The password leads the payload, which shifts the time fields by two bytes.
            bw.Write(Password);
            bw.Write((uint)Math.Floor(Time.TotalMinutes));
            if (WeightedOperationTime.HasValue)
                bw.Write((float)WeightedOperationTime.Value.TotalHours);
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 6);
            BinaryReader br = new BinaryReader(new MemoryStream(data, false));
            Password = br.ReadUInt16();
            Time = new TimeSpan(0, (int)br.ReadUInt32(), 0);
            // At least 10 bytes are needed for the optional float: the 2-byte password, 4-byte
            // minutes and 4-byte hours.
            if (data.Length >= 10)
            {
                var minutes = br.ReadSingle() * 60d;
                WeightedOperationTime = new TimeSpan(0, (int)minutes, 0);
            }
            else
                WeightedOperationTime = null;
        }
    }

    /// <summary>
    /// Used to set led time.
    /// </summary>
    /// <remarks>
    /// Response format:
    /// none
    /// </remarks>
    [CommandAttribute(CommandTypes.Response, 0x02, 0xa0, typeof(SetLedTimeRequest), "SetLedTime")]
    public class SetLedTimeResponse : Command
    {
    }
}
