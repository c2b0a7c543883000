/*
 * Reads the max power value or the diagnostics block of the connected DALI device as raw memory
 * bank data, with no device address, and maps the reply to and from typed values. The request
 * sends bank, offset and byte count taken from the memory bank request's enums. The response both
 * parses replies (DeserializeData) and builds them (GetData) with the same layout, so a value
 * written by GetData parses back to the same fields within rounding. Only the reply length, 2 or
 * 25 bytes, tells which block a reply holds.
 */
using BridaLio.Utils;
using System;
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Get Device Raw DALI Commands/Responses
    /// Implemented by <see cref="GetDali2EvgRawResponse"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x09, 0x04, typeof(GetDali2EvgRawResponse), "GetDali2EvgRaw", true)]
    public class GetDali2EvgRawRequest : Command
    {
        /// <summary>
        /// Selects which preset the request sends; the two factory methods below only set this
        /// value.
        /// </summary>
        public enum Dali2RequestTypes
        {
            MaxPower,
            Diagnostics
        }
        public static GetDali2EvgRawRequest GetMaxPowerRequest()
        {
            return new GetDali2EvgRawRequest() { Dali2RequestType = Dali2RequestTypes.MaxPower };
        }
        public static GetDali2EvgRawRequest GetDiagnosticsRequest()
        {
            return new GetDali2EvgRawRequest() { Dali2RequestType = Dali2RequestTypes.Diagnostics };
        }
        /// <summary>
        /// Specify the command to send to the EVG
        /// </summary>
        public Dali2RequestTypes Dali2RequestType { get; set; }
        /// <summary>
        /// Sends three bytes: bank, offset and count, the same values the memory bank request uses
        /// but without its leading address byte.
        /// </summary>
        public override byte[] GetData()
        {
            switch (Dali2RequestType)
            {
                // Any value outside the enum falls through to the max power preset.
                default:
                case Dali2RequestTypes.MaxPower: return new byte[] { (byte)GetDali2EvgMemoryBankRequest.EvgMemoryBank.MaxPower, (byte)GetDali2EvgMemoryBankRequest.EvgOffset.MaxPower, (byte)GetDali2EvgMemoryBankRequest.RequestSize.MaxPower };
                case Dali2RequestTypes.Diagnostics: return new byte[] { (byte)GetDali2EvgMemoryBankRequest.EvgMemoryBank.Diagnostics, (byte)GetDali2EvgMemoryBankRequest.EvgOffset.Diagnostics, (byte)GetDali2EvgMemoryBankRequest.RequestSize.Diagnostics };
            }
        }
    }
    [CommandAttribute(CommandTypes.Response, 0x09, 0x04, typeof(GetDali2EvgRawRequest), "GetDali2EvgRaw")]
    public class GetDali2EvgRawResponse : Command
    {
        /// <summary>
        /// Max Power or null
        /// </summary>
        public UInt16? PowerUsageAt100PercentInWh;
        /// <summary>
        /// Diagnostics or null
        /// </summary>
        public Dali2Diagnostics Dali2Diagnostics
        {
            get => dali2Diagnostics;
            // The held instance is never replaced. Setting passes the value to that instance's
            // CloneFrom, and because the field is readonly the getter keeps returning the same
            // object; setting null throws.
            set
            {
                if (value != null)
                {
                    dali2Diagnostics.CloneFrom(value);
                }
                else
                {
                    throw new ArgumentNullException("Dali2Diagnostics");
                }
            }
        }
        /// <summary>
        /// Created once and readonly, so DeserializeData fills this same object and the
        /// Dali2Diagnostics getter never returns null.
        /// </summary>
        private readonly Dali2Diagnostics dali2Diagnostics = new Dali2Diagnostics();
        /// <summary>
        /// Writes 2 bytes when PowerUsageAt100PercentInWh has a value, otherwise the 25-byte
        /// diagnostics block when OperatingTimeInSeconds has a value, otherwise an empty array.
        /// Power takes precedence when both are set.
        /// </summary>
        public override byte[] GetData()
        {
            using (MemoryStream buffer = new MemoryStream(25))
            using (var writer = new BinaryWriter(buffer))
            {
                if (PowerUsageAt100PercentInWh != null)
                {
                    writer.Write(BitConverterBE.GetBytes(PowerUsageAt100PercentInWh.Value));
                }
                else if (dali2Diagnostics.OperatingTimeInSeconds != null)
                {// Not Max Power
                    // Diagnostics fields are big-endian, like the max power value above.
                    writer.Write(BitConverterBE.GetBytes(dali2Diagnostics.OperatingTimeInSeconds.Value));
                    // The start count is written as its low 24 bits, high byte first; any higher
                    // bits are dropped.
                    writer.Write((byte)(dali2Diagnostics.StartCounts >> 16));
                    writer.Write((byte)(dali2Diagnostics.StartCounts >> 8));
                    writer.Write((byte)(dali2Diagnostics.StartCounts));
                    // Every field from here on is read with .Value, so in this branch each one
                    // must be set or an InvalidOperationException is thrown. Voltage is rounded to
                    // tenths and power factor to hundredths: 230.04 V becomes 2300, and power
                    // factor 0.95 becomes 95.
                    writer.Write(BitConverterBE.GetBytes((UInt16)Math.Round(dali2Diagnostics.ExternalSupplyVoltageInVrms.Value * 10.0f)));
                    writer.Write(dali2Diagnostics.ExternalSupplyVoltageFrequencyInHz.Value);
                    writer.Write((byte)Math.Round(dali2Diagnostics.PowerFactor.Value * 100.0f));
                    // Each flag is written as 1 or 0.
                    writer.Write(Convert.ToByte(dali2Diagnostics.OverallFailureCondition.Value));
                    writer.Write(dali2Diagnostics.OverallFailureConditionCounts.Value);
                    writer.Write(Convert.ToByte(dali2Diagnostics.ExternalSupplyUndervoltage.Value));
                    writer.Write(dali2Diagnostics.ExternalSupplyUndervoltageCounts.Value);
                    writer.Write(Convert.ToByte(dali2Diagnostics.ExternalSupplyOvervoltage.Value));
                    writer.Write(dali2Diagnostics.ExternalSupplyOvervoltageCounts.Value);
                    writer.Write(Convert.ToByte(dali2Diagnostics.OutputPowerLimitation.Value));
                    writer.Write(dali2Diagnostics.OutputPowerLimitationCounts.Value);
                    writer.Write(Convert.ToByte(dali2Diagnostics.ThermalDerating.Value));
                    writer.Write(dali2Diagnostics.ThermalDeratingCounts.Value);
                    writer.Write(Convert.ToByte(dali2Diagnostics.ThermalShutdown.Value));
                    writer.Write(dali2Diagnostics.ThermalShutdownCounts.Value);
                    // Temperature is stored with an offset of 60 and clamped to a byte: 25 °C is
                    // written as 85, anything below -60 as 0 and anything above 195 as 255.
                    Int16 temperature = (Int16)((dali2Diagnostics.TemperatureInDegreesC.Value) + 60);
                    if (temperature > Byte.MaxValue)
                    {
                        writer.Write(Byte.MaxValue);
                    }
                    else if (temperature < Byte.MinValue)
                    {
                        writer.Write(Byte.MinValue);
                    }
                    else
                    {
                        writer.Write((Byte)temperature);
                    }
                    writer.Write(dali2Diagnostics.OutputCurrentPercent.Value);
                }
                return buffer.ToArray();
            }
        }
        protected override void DeserializeData(byte[] data)
        {
            // Cleared first so that a diagnostics reply does not leave an earlier power value in
            // place; the diagnostics object itself is overwritten field by field.
            PowerUsageAt100PercentInWh = null;
            int byteOffset;
            switch (data.Length)
            {
                // Unlike the memory bank response there is no leading address byte: exactly 2
                // bytes mean max power and exactly 25 mean diagnostics.
                case (int)GetDali2EvgMemoryBankRequest.RequestSize.MaxPower:
                    // The max power value is big-endian, as written by GetData.
                    PowerUsageAt100PercentInWh = BitConverterBE.ToUInt16(data, 0);
                    // Both 0 and 0xFFFF mean no value; GetData then writes the diagnostics block
                    // or nothing instead.
                    if ((PowerUsageAt100PercentInWh == 0) || (PowerUsageAt100PercentInWh == 0xFFFF))
                    {
                        PowerUsageAt100PercentInWh = null;
                    }
                    break;
                case (int)GetDali2EvgMemoryBankRequest.RequestSize.Diagnostics:
                    byteOffset = 0;
                    dali2Diagnostics.OperatingTimeInSeconds = BitConverterBE.ToUInt32(data, byteOffset);
                    byteOffset += 0x04;
                    // The start count is 24 bits with the high byte first, so 01 02 03 gives
                    // 66051.
                    dali2Diagnostics.StartCounts = (UInt32)((data[byteOffset + 0x00] << 16) | (data[byteOffset + 0x01] << 8) | (data[byteOffset + 0x02]));
                    byteOffset += 0x03;
                    dali2Diagnostics.ExternalSupplyVoltageInVrms = (float)BitConverterBE.ToUInt16(data, byteOffset) / 10.0f;
                    byteOffset += 0x02;
                    dali2Diagnostics.ExternalSupplyVoltageFrequencyInHz = data[byteOffset++];
                    dali2Diagnostics.PowerFactor = (float)data[byteOffset++] / 100.0f;
                    // Any nonzero flag byte reads as true, which is wider than the 1 that GetData
                    // writes.
                    dali2Diagnostics.OverallFailureCondition = (data[byteOffset++] > 0 ? true : false);
                    dali2Diagnostics.OverallFailureConditionCounts = data[byteOffset++];
                    dali2Diagnostics.ExternalSupplyUndervoltage = (data[byteOffset++] > 0 ? true : false);
                    dali2Diagnostics.ExternalSupplyUndervoltageCounts = data[byteOffset++];
                    dali2Diagnostics.ExternalSupplyOvervoltage = (data[byteOffset++] > 0 ? true : false);
                    dali2Diagnostics.ExternalSupplyOvervoltageCounts = data[byteOffset++];
                    dali2Diagnostics.OutputPowerLimitation = (data[byteOffset++] > 0 ? true : false);
                    dali2Diagnostics.OutputPowerLimitationCounts = data[byteOffset++];
                    dali2Diagnostics.ThermalDerating = (data[byteOffset++] > 0 ? true : false);
                    dali2Diagnostics.ThermalDeratingCounts = data[byteOffset++];
                    dali2Diagnostics.ThermalShutdown = (data[byteOffset++] > 0 ? true : false);
                    dali2Diagnostics.ThermalShutdownCounts = data[byteOffset++];
                    // Removes the offset of 60 that GetData adds: byte 85 gives 25 °C, and byte 0
                    // gives -60.
                    dali2Diagnostics.TemperatureInDegreesC = (Int16)(data[byteOffset++] - 60);
                    dali2Diagnostics.OutputCurrentPercent = data[byteOffset++];
                    break;
                // Any other length throws, and that includes an empty payload.
                default: throw new CommandFailureResponseException(this);
            }
        }
    }
}
