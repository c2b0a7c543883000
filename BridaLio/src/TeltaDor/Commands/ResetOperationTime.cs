/*
 * Defines the operation-time reset exchange: the request payload is a 16-bit password, written and
 * read little-endian as two bytes, and the response has no fields of its own.
 */
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Reset the operation time readouts
    /// </summary>
    [Command(CommandTypes.Request, 0x01, 0x87, typeof(ResetOperationTimeResponse), "ResetOperationTime", true)]
    public class ResetOperationTimeRequest : Command
    {
        public ushort Password;

        public override byte[] GetData()
        {
            using (MemoryStream ms = new MemoryStream(sizeof(ushort)))
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                bw.Write(Password);
                return ms.ToArray();
            }
        }

        protected override void DeserializeData(byte[] data)
        {

            // Checks the payload against the two-byte password size before reading.
            AssertDataSize(data, sizeof(ushort));

            using (var ms = new MemoryStream(data, false))
            using (var br = new BinaryReader(ms))
            {
                // A password of 0x1234 travels as the bytes 34 12.
                this.Password = br.ReadUInt16();
            }
        }
    }

    [Command(CommandTypes.Response, 0x01, 0x87, typeof(ResetOperationTimeRequest), "ResetOperationTime", true)]
    public class ResetOperationTimeResponse : Command
    {
    }
}
