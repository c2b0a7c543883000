/*
 * Carries up to three measured values, power, secondary current and secondary voltage, as
 * consecutive 16-bit values in BinaryWriter's little-endian order, each scaled to an integer. Both
 * directions are positional: a value can only be present if every value before it fills its slot.
 */
using BridaLio.Utils;
using System;
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Get the DALI Measurements
    /// Implemented by <see cref="GetDaliMeasurementsResponse"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x09, 0x02, typeof(GetDaliMeasurementsResponse), "GetDaliMeasurements", true)]
    public class GetDaliMeasurementsRequest : Command
    {
    }

    /// <summary>
    /// Get the DALI Measurements
    /// Implemented by <see cref="GetDaliMeasurementsRequest"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x09, 0x02, typeof(GetDaliMeasurementsRequest), "GetDaliMeasurements")]
    public class GetDaliMeasurementsResponse : Command
    {
        public double? PowerUsage;
        public double? SecondaryCurrent;
        public double? SecondaryVoltage;
        public override byte[] GetData()
        {
            using (MemoryStream buffer = new MemoryStream(6))
            {
                using (var writer = new BinaryWriter(buffer))
                {
                    // Values are positional; a missing value is written as zero when a later value
                    // is present, so the later values keep their positions for the reader.
                    if (PowerUsage.HasValue || SecondaryCurrent.HasValue || SecondaryVoltage.HasValue)
                    {
                        // Power is stored in tenths and truncated, so 12.34 is written as 123 and
                        // read back as 12.3.
                        writer.Write((UInt16)((PowerUsage ?? 0) * 10.0));
                    }
                    if (SecondaryCurrent.HasValue || SecondaryVoltage.HasValue)
                    {
                        // Current is stored in thousandths, so 0.25 is written as 250.
                        writer.Write((UInt16)((SecondaryCurrent ?? 0) * 1000.0));
                    }
                    if (SecondaryVoltage.HasValue)
                    {
                        writer.Write((UInt16)(SecondaryVoltage.Value * 10.0));
                    }
                }
                return buffer.ToArray();
            }
        }
        protected override void DeserializeData(byte[] data)
        {
            // All three values are cleared first, so a shorter reply leaves the later values null
            // instead of stale.
            PowerUsage = null;
            SecondaryCurrent = null;
            SecondaryVoltage = null;
            if (data == null || data.Length == 0)
            {
                return;
            }
            using (MemoryStream buffer = new MemoryStream(data, false))
            {
                using (var reader = new BinaryReader(buffer))
                {
                    // A value is read only when the payload reaches its end. A 4-byte reply yields
                    // power and current, and an odd trailing byte, as in a 3-byte reply, is
                    // ignored.
                    if (data.Length >= 2)
                    {
                        PowerUsage = (double)reader.ReadUInt16() / 10;
                    }
                    if (data.Length >= 4)
                    {
                        SecondaryCurrent = (double)reader.ReadUInt16() / 1000;
                    }
                    if (data.Length >= 6)
                    {
                        SecondaryVoltage = (double)reader.ReadUInt16() / 10;
                    }
                }
            }
        }
    }
}
