/*
 * Defines the request that sets the motion detection counter, together with its empty response.
 * The request payload is six bytes: a 16-bit password followed by the 32-bit count, both
 * little-endian.
 */
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Sets the motion detection counter to a certain value
    /// </summary>
    [Command(CommandTypes.Request, 0x01, 0x88, typeof(SetMotionDetectionCounterResponse), "SetMotionDetectionCounter", true)]
    public class SetMotionDetectionCounterRequest : Command
    {
        public ushort Password;
        public uint Count;

        public override byte[] GetData()
        {
            using (MemoryStream ms = new MemoryStream(sizeof(uint) + sizeof(ushort)))
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                // Password comes before Count, matching DeserializeData; Password 0x1234 with
                // Count 5 gives 34 12 05 00 00 00.
                bw.Write(Password);
                bw.Write(Count);
                return ms.ToArray();
            }
        }

        protected override void DeserializeData(byte[] data)
        {
            // At least six bytes are needed, and anything past the sixth byte is ignored.
            AssertDataSizeMin(data, sizeof(ushort) + sizeof(uint));

            using (var ms = new MemoryStream(data, false))
            using (var br = new BinaryReader(ms))
            {
                this.Password = br.ReadUInt16();
                this.Count = br.ReadUInt32();
            }
        }
    }

    [Command(CommandTypes.Response, 0x01, 0x88, typeof(SetMotionDetectionCounterRequest), "SetMotionDetectionCounter", true)]
    public class SetMotionDetectionCounterResponse : Command
    {
    }
}
