/*
 * Carries LED energy usage as a single little-endian float. The Set request sends a ushort
 * password followed by the float, six bytes in all.
 */
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Used to acquire energy usage of led.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x02, 0x21, typeof(GetLedEnergyUsageResponse), "GetLedEnergyUsage")]
    public class GetLedEnergyUsageRequest : Command
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0x21, typeof(GetLedEnergyUsageRequest), "GetLedEnergyUsage")]
    public class GetLedEnergyUsageResponse : Command
    {
        public float LedEnergyUsage;

        public override byte[] GetData()
        {
            // This capacity is only an initial size; the stream grows as needed.
            MemoryStream ms = new MemoryStream(4);
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(LedEnergyUsage);
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // The payload must be exactly the four float bytes.
            AssertDataSize(data, 4);
            BinaryReader br = new BinaryReader(new MemoryStream(data, false));
            LedEnergyUsage = br.ReadSingle();
        }
    }

    [CommandAttribute(CommandTypes.Request, 0x02, 0xa1, typeof(SetLedEnergyUsageResponse), "SetLedEnergyUsage", true)]
    public class SetLedEnergyUsageRequest : Command
    {
        public float LedEnergyHours;
        public ushort Password;

        public override byte[] GetData()
        {
            MemoryStream ms = new MemoryStream(4);
            BinaryWriter bw = new BinaryWriter(ms);
            // The password goes first, so the stream grows past its initial capacity of 4 to 6
            // bytes.
            bw.Write(Password);
            bw.Write(LedEnergyHours);
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // The payload must be exactly 6 bytes: a 2-byte password and a 4-byte float.
            AssertDataSize(data, 6);
            BinaryReader br = new BinaryReader(new MemoryStream(data, false));
            Password = br.ReadUInt16();
            LedEnergyHours = br.ReadSingle();
        }
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0xa1, typeof(SetLedEnergyUsageRequest), "SetLedEnergyUsage")]
    public class SetLedEnergyUsageResponse : Command
    {
    }
}
