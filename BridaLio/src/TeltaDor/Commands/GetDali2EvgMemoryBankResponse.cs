/*
 * Reads a slice of a memory bank from one addressed DALI device. The request sends the address,
 * bank, offset and byte count, and the reply echoes the address followed by the requested bytes.
 * Two factory methods preset bank, offset and count for the max power value and for the
 * diagnostics block. The response works out which of the two was read from the payload length
 * minus the address byte, and fills either PowerUsage or Diagnostics; any other length is
 * rejected.
 */
using BridaLio.Utils;
using System;
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Read DALI EVG Memory Bank
    /// Implemented by <see cref="GetDali2EvgMemoryBankResponse"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x09, 0x14, typeof(GetDali2EvgMemoryBankResponse), "GetDali2EvgMemoryBank", true)]
    public class GetDali2EvgMemoryBankRequest : Command
    {
        public EvgAddress Address { get; set; }
        /// <summary>
        /// Presets a 2-byte read at offset 0x15 of bank 0x01; the reply is then 3 bytes long and
        /// lands in PowerUsage.
        /// </summary>
        public static GetDali2EvgMemoryBankRequest CreateMaxPowerRequest(EvgAddress address)
        {
            return new GetDali2EvgMemoryBankRequest() { Address = address, MemoryBank = (byte)EvgMemoryBank.MaxPower, Offset = (byte)EvgOffset.MaxPower, BytesToRead = (byte)RequestSize.MaxPower };
        }

        /// <summary>
        /// Presets a 25-byte (0x19) read; the reply is then 26 bytes long and lands in Diagnostics.
        /// </summary>
        public static GetDali2EvgMemoryBankRequest CreateDiagnosticsRequest(EvgAddress address)
        {
            return new GetDali2EvgMemoryBankRequest() { Address = address, MemoryBank = (byte)EvgMemoryBank.Diagnostics, Offset = (byte)EvgOffset.Diagnostics, BytesToRead = (byte)RequestSize.Diagnostics };
        }

        public byte MemoryBank { get; set; }
        public byte Offset { get; set; }
        /// <summary>
        /// The amount of bytes requested
        /// </summary>
        public byte BytesToRead { get; set; }
        public override byte[] GetData()
        {
            // The wire order is address, bank, offset, count, four bytes in all.
            return new byte[] { Address.Address, MemoryBank, Offset, BytesToRead };
        }
        public enum EvgMemoryBank : byte
        {
            MaxPower = 0x01,
            Diagnostics = 0xCD
        }
        public enum EvgOffset : byte
        {
            MaxPower = 0x15,
            Diagnostics = 0x04
        }
        public enum RequestSize : byte
        {
            MaxPower = 0x02,
            Diagnostics = 0x19,
            Max = 0x40
        }
    }

    /// <summary>
    /// Read DALI EVG Memory Bank
    /// Implemented by <see cref="GetDali2EvgMemoryBankRequest"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x09, 0x14, typeof(GetDali2EvgMemoryBankRequest), "GetDali2EvgMemoryBank")]
    public class GetDali2EvgMemoryBankResponse : Command
    {
        public EvgAddress Address { get; private set; }
        public UInt16? PowerUsage { get; private set; }
        public Dali2Diagnostics Diagnostics { get; private set; }
        protected override void DeserializeData(byte[] data)
        {
            PowerUsage = null;
            // Subtracting one removes the leading address byte, so the length matches RequestSize:
            // a 3-byte reply gives 2 (max power) and a 26-byte reply gives 25 (diagnostics).
            switch (data.Length - 1)
            {
                case (int)GetDali2EvgMemoryBankRequest.RequestSize.MaxPower:
                    Address = new EvgAddress(data[0]);
                    PowerUsage = BitConverterBE.ToUInt16(data, 0x01);
                    // Both 0 and 0xFFFF come out as null, so callers see no value instead of a
                    // reading.
                    if ((PowerUsage == 0) || (PowerUsage == 0xFFFF))
                    {
                        PowerUsage = null;
                    }
                    break;
                case (int)GetDali2EvgMemoryBankRequest.RequestSize.Diagnostics:
                    // The 25 data bytes are read in order: a 4-byte operating time, a 3-byte start
                    // count, a 2-byte voltage in tenths, frequency, power factor in hundredths,
                    // six flag and count pairs, temperature and output current.
                    using (MemoryStream buffer = new MemoryStream(data, false))
                    using (var reader = new BinaryReader(buffer))
                    {
                        Address = new EvgAddress(reader.ReadByte());
                        // The start count is a 24-bit value with the high byte first, so 01 02 03
                        // gives 66051. Voltage 2300 gives 230.0 V and power factor 95 gives 0.95.
                        // Each flag is true for any nonzero byte, and temperature byte 85 gives 25
                        // °C because 60 is subtracted.
                        Diagnostics = new Dali2Diagnostics
                        {
                            OperatingTimeInSeconds = BitConverterBE.ToUInt32(reader.ReadBytes(0x04), 0),
                            StartCounts = (UInt32)((reader.ReadByte() << 16) | (reader.ReadByte() << 8) | (reader.ReadByte())),
                            ExternalSupplyVoltageInVrms = (float)BitConverterBE.ToUInt16(reader.ReadBytes(0x02), 0) / 10.0f,
                            ExternalSupplyVoltageFrequencyInHz = reader.ReadByte(),
                            PowerFactor = reader.ReadByte() / 100.0f,
                            OverallFailureCondition = reader.ReadBoolean(),
                            OverallFailureConditionCounts = reader.ReadByte(),
                            ExternalSupplyUndervoltage = reader.ReadBoolean(),
                            ExternalSupplyUndervoltageCounts = reader.ReadByte(),
                            ExternalSupplyOvervoltage = reader.ReadBoolean(),
                            ExternalSupplyOvervoltageCounts = reader.ReadByte(),
                            OutputPowerLimitation = reader.ReadBoolean(),
                            OutputPowerLimitationCounts = reader.ReadByte(),
                            ThermalDerating = reader.ReadBoolean(),
                            ThermalDeratingCounts = reader.ReadByte(),
                            ThermalShutdown = reader.ReadBoolean(),
                            ThermalShutdownCounts = reader.ReadByte(),
                            TemperatureInDegreesC = (Int16)((reader.ReadByte() + (Int16)(Byte.MinValue)) - 60),
                            OutputCurrentPercent = reader.ReadByte()
                        };
                    }
                    break;
                // Any other length throws, and that includes an empty payload, whose adjusted
                // length is -1.
                default: throw new CommandFailureResponseException(this);
            }
        }
    }
}
