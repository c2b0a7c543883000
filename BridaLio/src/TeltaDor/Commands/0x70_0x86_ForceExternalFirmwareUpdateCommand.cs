/*
 * Forces an update of an external device from a stored firmware image. The request is a 6-byte
 * payload: firmware id, upload mode byte, then the 32-bit RF address in little-endian order. The
 * response carries one FirmwareUpdateStatus byte.
 */
using System;
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x70, 0x86, typeof(ForceExternalFirmwareUpdateResponse), "ForceExternalFirmwareUpdate", true)]
    public class ForceExternalFirmwareUpdateRequest : Command
    {
        public byte FirmwareId { get; set; }
        public FirmwareRemoteUploadMode Mode { get; set; }
        public UInt32 RfAddress { get; set; }
        public override byte[] GetData()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(FirmwareId);
                writer.Write((byte)Mode);
                writer.Write(RfAddress);

                // Flush runs before ToArray so every written byte is in the stream while it is
                // still open.
                writer.Flush();
                return stream.ToArray();
            }
        }
    }

    [Command(CommandTypes.Response, 0x70, 0x86, typeof(ForceExternalFirmwareUpdateRequest), "ForceExternalFirmwareUpdate")]
    public class ForceExternalFirmwareUpdateResponse : Command
    {
        public FirmwareUpdateStatus Status { get; set; }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            Status = (FirmwareUpdateStatus)data[0];
        }
    }
}
