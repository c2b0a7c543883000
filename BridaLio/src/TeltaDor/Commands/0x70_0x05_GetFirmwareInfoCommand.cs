/*
 * Lists stored firmware images page by page. The request gives a start offset and a count, and the
 * response returns a total plus that many 11-byte records read in sequence from a BinaryReader.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x70, 0x05, typeof(GetFirmwareInfoResponse), "GetFirmwareInfo")]
    public class GetFirmwareInfoRequest : Command
    {
        public byte Offset { get; set; }
        public byte Count { get; set; }

        public override byte[] GetData() => new byte[] { Offset, Count };

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 2);

            Offset = data[0];
            Count = data[1];
        }
    }

    [Command(CommandTypes.Response, 0x70, 0x05, typeof(GetFirmwareInfoRequest), "GetFirmwareInfo")]
    public class GetFirmwareInfoResponse : Command
    {
        public byte Total { get; set; }
        public List<FirmwareUpdate.FirmwareInfo> Infos { get; set; }

        protected override void DeserializeData(byte[] data)
        {
            // Only the two header bytes are checked, so if fewer records follow than the count
            // byte says, BinaryReader throws EndOfStreamException. With count 2, a full payload is
            // 2 + 22 = 24 bytes.
            AssertDataSizeMin(data, 2);
            using (var stream = new MemoryStream(data, false))
            using (var reader = new BinaryReader(stream))
            {
                Total = reader.ReadByte();
                var Count = reader.ReadByte();
                // ToList forces every read while the reader is still open. Object-initializer
                // order fixes the field order: id, size, type, firmware id, major, minor,
                // subversion.
                Infos = Enumerable.Range(0, Count).Select(_ => new FirmwareUpdate.FirmwareInfo
                {
                    Id = reader.ReadByte(),
                    SizeKB = reader.ReadUInt16(),
                    Type = (ExternalDeviceType)reader.ReadUInt16(),
                    FirmwareId = reader.ReadUInt16(),
                    Version = new System.Version(reader.ReadByte(), reader.ReadByte()),
                    SubVersion = reader.ReadUInt16(),
                }).ToList();
            }
        }
    }
}
