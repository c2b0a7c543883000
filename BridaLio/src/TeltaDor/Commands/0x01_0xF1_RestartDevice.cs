/*
 * Serializes the 0x01/0xF1 restart request, whose only payload is a 16-bit password that
 * BinaryWriter writes little-endian; the matching response has no fields of its own.
 */
using System.IO;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x1, 0xF1, typeof(RestartDeviceResponse), "Restart Device", false)]
    public class RestartDeviceRequest : Command
    {
        public ushort Password { get; set; }

        public override byte[] GetData()
        {
            MemoryStream ms = new MemoryStream(2);
            BinaryWriter stream = new BinaryWriter(ms);

            stream.Write(Password);

            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // Bytes beyond the first two are ignored.
            AssertDataSizeMin(data, 2);

            BinaryReader stream = new BinaryReader(new MemoryStream(data, false));
            Password = stream.ReadUInt16();
        }
    }

    [Command(CommandTypes.Response, 0x1, 0xF1, typeof(RestartDeviceRequest), "Restart Device")]
    public class RestartDeviceResponse : Command { }
}
