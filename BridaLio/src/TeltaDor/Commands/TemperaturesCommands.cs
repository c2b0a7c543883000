/*
 * Defines request/response command pairs for reading a PCB temperature and an external
 * temperature. Each request class carries no fields, and each response carries one float.
 * Attributes link each request with its response through the same two code bytes, 0x06/0x01 for
 * the PCB and 0x06/0x05 for the external sensor. Responses write their float as 4 bytes with
 * BinaryWriter and read it back with BinaryReader after a size check.
 */
using BridaLio.Utils;
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x06, 0x01, typeof(GetPCBTempResponse), "GetPCBTemp")]
    public class GetPCBTempRequest : Command
    {
    }

    /// <summary>
    /// Points back to the request type with the same code bytes, so either side of the pair can be
    /// found from the other.
    /// </summary>
    [Command(CommandTypes.Response, 0x06, 0x01, typeof(GetPCBTempRequest), "GetPCBTemp")]
    public class GetPCBTempResponse : Command
    {
        public float PCBTemperature { get; set; }

        public override byte[] GetData()
        {
            // A 4-byte float written through a fixed-size stream directly into the returned array.
            byte[] responeData = new byte[4];

            BinaryWriter writer = new BinaryWriter(new MemoryStream(responeData, true));
            writer.Write(this.PCBTemperature);

            return responeData;
        }

        protected override void DeserializeData(byte[] data)
        {
            // The 4-byte check runs first because ReadSingle consumes exactly 4 bytes.
            AssertDataSize(data, 4);

            var reader = new BinaryReader(new MemoryStream(data, false));
            this.PCBTemperature = reader.ReadSingle();
        }
    }

    [Command(CommandTypes.Request, 0x06, 0x05, typeof(GetExtTempResponse), "GetExtTemp")]
    public class GetExtTempRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x06, 0x05, typeof(GetExtTempRequest), "GetExtTemp")]
    public class GetExtTempResponse : Command
    {
        public float ExtTemperature { get; set; }
        /// <summary>
        /// Values of 10000 or more mean no sensor; clearing sets 10000, setting true resets such a
        /// value to 0.
        /// </summary>
        public bool HasExtTempertureSensor
        {
            get { return ExtTemperature < 10000; }
            set
            {
                if (value == false)
                {
                    // Example: a reading of 23.5 becomes the 10000 sentinel when this is set to
                    // false.
                    ExtTemperature = 10000;
                }
                else
                {
                    // Only a sentinel is reset, so setting true on a real reading such as 23.5
                    // keeps it unchanged.
                    if (ExtTemperature >= 10000)
                        ExtTemperature = 0;
                }
            }
        }

        public override byte[] GetData()
        {
            byte[] responeData = new byte[4];

            BinaryWriter writer = new BinaryWriter(new MemoryStream(responeData, true));
            // Uses the same 4-byte float layout as the PCB response.
            writer.Write(this.ExtTemperature);

            return responeData;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, 4);

            var reader = new BinaryReader(new MemoryStream(data, false));
            this.ExtTemperature = reader.ReadSingle();
            // Readings of 1000 or more become NaN. NaN < 10000 is false, so HasExtTempertureSensor
            // then reports false.
            if (this.ExtTemperature >= 1000f)
                this.ExtTemperature = float.NaN;
        }
    }
}
