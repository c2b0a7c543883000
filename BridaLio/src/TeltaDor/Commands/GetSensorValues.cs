/*
 * Request/response pairs for reading two sensor values in group 6: three signed acceleration bytes
 * (id 12) and an analog input voltage as a four-byte float (id 10). The requests carry no payload.
 * Each response writes its field in GetData and reads it back in DeserializeData after a
 * minimum-length check. Trailing bytes beyond the fixed size are ignored.
 */
using System.IO;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 6, 12, typeof(GetAccelerationDataResponse), "GetAccelerationData")]
    public class GetAccelerationDataRequest : Command
    {
    }

    [Command(CommandTypes.Response, 6, 12, typeof(GetAccelerationDataRequest), "GetAccelerationData")]
    public class GetAccelerationDataResponse : Command
    {
        /// <summary>
        /// GetData indexes elements 0 to 2, so this must be non-null with at least three entries;
        /// any entries past the third are not sent.
        /// </summary>
        public sbyte[] AccelerationData { get; set; }

        public override byte[] GetData()
        {
            // 100 is only the initial capacity; the returned array holds exactly the three bytes
            // written.
            var compiled = new MemoryStream(100);
            var writer = new BinaryWriter(compiled);
            writer.Write(AccelerationData[0]);
            writer.Write(AccelerationData[1]);
            writer.Write(AccelerationData[2]);

            return compiled.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // Three bytes are required because three ReadSByte calls follow, and a shorter payload
            // would otherwise run past the end of the stream.
            AssertDataSizeMin(data, 3);

            using (var stream = new MemoryStream(data, false))
            {
                using (var br = new BinaryReader(stream))
                {
                    AccelerationData = new [] {
                        br.ReadSByte(),
                        br.ReadSByte(),
                        br.ReadSByte()
                    };
                }
            }
        }
    }

    [Command(CommandTypes.Request, 6, 10, typeof(GetAnalogInputVoltageResponse), "GetAnalogInputVoltage")]
    public class GetAnalogInputVoltageRequest : Command
    {
    }

    [Command(CommandTypes.Response, 6, 10, typeof(GetAnalogInputVoltageRequest), "GetAnalogInputVoltage")]
    public class GetAnalogInputVoltageResponse : Command
    {
        public float AnalogInputVoltage;

        public override byte[] GetData()
        {
            // Produces four bytes in the order that BitConverterLE.ToSingle in DeserializeData
            // reads them back.
            return BitConverterLE.GetBytes(AnalogInputVoltage);
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 4);
            AnalogInputVoltage = BitConverterLE.ToSingle(data, 0);
        }
    }
}
