using System;
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Get some statistic values of the lamp
    /// </summary>
    [Command(CommandTypes.Request, 0x01, 0x06, typeof(GetCounterValuesResponse), "GetCounterValues")]
    public class GetCounterValuesRequest : Command
    {
    }

    /// <summary>
    /// Values are a sum of runs from device on.
    /// Response may be extended by some parameters for special firmware builds and/or device types,
    /// they have to be started at the end.
    /// </summary>
    [Command(CommandTypes.Response, 0x01, 0x06, typeof(GetCounterValuesRequest), "GetCounterValues")]
    public class GetCounterValuesResponse : Command
    {
        public TimeSpan TotalOperationTime;
        public TimeSpan OperationTime;
        public TimeSpan LedOperationTime;
        public float EnergyUsage;
        public uint MotionDetectionCount;
        public TimeSpan? LedWeightedOperationTime;
        public uint? AbsEnergyUsage;

        public override Byte[] GetData()
        {
            // 20 bytes is the base layout; setting AbsEnergyUsage forces the 28-byte form even
            // when LedWeightedOperationTime is null, which is then written as 0.
            var responseLength = (byte)20; //parameter: - 20 byte previous length
            if (AbsEnergyUsage != null) responseLength = (byte)28; //parameter: - 28 byte
            else if (LedWeightedOperationTime != null) responseLength = (byte)24; //parameter: - 24 byte

            using (MemoryStream ms = new MemoryStream(responseLength))
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                // Minutes are truncated and cast to UInt32, so fractions of a minute are lost.
                bw.Write((UInt32)Math.Floor(TotalOperationTime.TotalMinutes));
                bw.Write((UInt32)Math.Floor(OperationTime.TotalMinutes));
                bw.Write((UInt32)Math.Floor(LedOperationTime.TotalMinutes));
                bw.Write(EnergyUsage);
                bw.Write(MotionDetectionCount);
                
                if (responseLength >= 24)// write led operation time only if wanted by the requester
                {
                    // Sent as floating-point hours, unlike the first three times, which are whole
                    // minutes.
                    bw.Write(LedWeightedOperationTime == null ? (float)0 : (float)LedWeightedOperationTime.Value.TotalHours);
                }
                if (responseLength >= 28)// write absolute energy usage only if wanted by the requester
                {
                    bw.Write(AbsEnergyUsage == null ? (UInt32)0 : AbsEnergyUsage.Value);
                }

                return ms.ToArray();
            }
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 20 /*sizeof(UInt32) * 4 + sizeof(float) */);

            using (MemoryStream ms = new MemoryStream(data, false))
            using (BinaryReader br = new BinaryReader(ms))
            {
                UInt32 buf = br.ReadUInt32();
                // buf minutes become hours and minutes, e.g. 125 becomes 2 h 5 min; the int casts
                // wrap when buf exceeds int.MaxValue.
                TotalOperationTime = new TimeSpan((int)(buf / 60), (int)(buf % 60), 0);

                buf = br.ReadUInt32();
                OperationTime = new TimeSpan((int)(buf / 60), (int)(buf % 60), 0);

                buf = br.ReadUInt32();
                // The same split using the days-first constructor; with zero days and zero seconds
                // it gives the same value as above.
                LedOperationTime = new TimeSpan(0,(int)(buf / 60), (int)(buf % 60), 0);

                EnergyUsage = br.ReadSingle();
                MotionDetectionCount = br.ReadUInt32();

                // Optional trailing fields are detected by payload length only, so extensions must
                // be appended at the end.
                if (data.Length >= 24)
                {
                    // Hours as float become whole minutes; the cast truncates, e.g. 1.51 h is 90.6
                    // min and becomes 90.
                    var minutesD = br.ReadSingle() * 60.0;
                    LedWeightedOperationTime = new TimeSpan(0, (int)minutesD, 0);
                }
                else
                {
                    LedWeightedOperationTime = null;
                }

                if (data.Length >= 28)
                {
                    AbsEnergyUsage = br.ReadUInt32();
                }
                else
                {
                    AbsEnergyUsage = null;
                }
            }
        }
    }
}
