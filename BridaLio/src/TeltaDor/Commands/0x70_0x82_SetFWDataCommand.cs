/*
 * Carries one chunk of firmware data per request, prefixed by a package counter byte. The response
 * reports how many blocks the device has received, and the value 0xFFFF means the upload is no
 * longer running.
 */
using System;
using System.IO;
using System.Linq;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x70, 0x82, typeof(SetFWDataResponse), "SetFWData")]
    public class SetFWDataRequest : FirmwareUpdateCommand
    {
        public byte PackageCounter { get; set; }
        public byte[] Data { get; set; }

        public override byte[] GetData()
        {
            var resultantData = new byte[Data.Length + 1];
            resultantData[0] = PackageCounter;

            Buffer.BlockCopy(Data, 0, resultantData, 1, Data.Length);
            return resultantData;
        }

        protected override void DeserializeData(byte[] data)
        {
            // The payload is 1 to 129 bytes, the counter plus up to 128 data bytes, so a 129-byte
            // payload yields 128 bytes of Data.
            AssertDataSizeRange(data, 1, 128 + 1);

            MemoryStream stream = new MemoryStream(data);
            stream.Position = 0;
            PackageCounter = (byte)stream.ReadByte();

            Data = new byte[data.Length - 1];
            stream.Read(Data, 0, Data.Length);
        }
    }

    [Command(CommandTypes.Response, 0x70, 0x82, typeof(SetFWDataRequest), "SetFWData")]
    public class SetFWDataResponse : FirmwareUpdateCommand
    {
        public bool? FwUploadOngoing { get; set; }

        public ushort? NumberOfReceivedBlocks { get; set; }

        public override byte[] GetData()
        {
            using (MemoryStream ms = new MemoryStream(128))
            {
                BinaryWriter bw = new BinaryWriter(ms);
                // Throws InvalidOperationException if NumberOfReceivedBlocks is null.
                bw.Write(BitConverterLE.GetBytes(NumberOfReceivedBlocks.Value));
                return ms.ToArray();
            }
        }

        protected override void DeserializeData(byte[] data)
        {
            // Shorter payloads leave both properties as they were, which is null on a new
            // instance.
            if (data.Length >= 2)
            {
                NumberOfReceivedBlocks = BitConverterLE.ToUInt16(data, 0);
                // Example: bytes 05 00 give 5 blocks and true, while FF FF give 65535 and false.
                FwUploadOngoing = (NumberOfReceivedBlocks.Value != 0xFFFF);
            }
        }
    }
}
