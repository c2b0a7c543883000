/*
 * Builds and parses the firmware header sent before an upload, and declares FirmwareUpdateCommand
 * as the shared base of the update commands. The payload grows in fixed steps: 8 bytes of info,
 * size and checksum, 9 with the compressed flag, 16 with flash loading data and 22 with firmware
 * identification. Each optional block follows the one before it, and GetData and DeserializeData
 * use the same size steps.
 */
using System;
using System.IO;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Adds nothing; it groups the firmware update commands under one base type.
    /// </summary>
    public abstract class FirmwareUpdateCommand : Command
    { }

    [Command(CommandTypes.Request, 0x70, 0x81, typeof(SetFWHeaderInfoResponse), "SetFWHeader", true)]
    public class SetFWHeaderInfoRequest : FirmwareUpdateCommand
    {
        public UInt16 Info { get; set; }
        public UInt32 Size { get; set; }
        public UInt16 Checksum { get; set; }

        public bool? CompressedUpload { get; set; }       // Optional parameter, but depends on the InternalFlasTargetAddress parameter

        public UInt32? InternalFlashTargetAddress { get; set; }  // Optional parameter, but depends on the OffsetInFileOfSourceData parameter
        public byte? OffsetInFileOfSourceData { get; set; }   // Optional parameter, but depends on the SourceBlockNumber parameter
        public UInt16? SourceBlockNumber { get; set; }     // Optional parameter, but depends on the FirmwareId parameter

        public UInt16? FirmwareId { get; set; }
        public Version Version { get; set; }
        public UInt16? SubVersion { get; set; }

        public override byte[] GetData()
        {
            MemoryStream ms;

            // A group counts as present only when all of its nullable fields are set, and a partly
            // filled group is left out of the payload.
            bool FlashIdentificationPresent = (FirmwareId != null) && (Version != null) && (SubVersion != null);
            bool FlashLoadingInformationPresent = (InternalFlashTargetAddress != null) && (OffsetInFileOfSourceData != null) && (SourceBlockNumber != null);
            bool CompressedUploadInformationPresent = (CompressedUpload != null);

            if (FlashIdentificationPresent && FlashLoadingInformationPresent)
            {
                // The capacities match the final lengths 22, 16, 9 and 8, but they only set a
                // starting size.
                ms = new MemoryStream(22);
            }
            else if (FlashLoadingInformationPresent)
            {
                ms = new MemoryStream(16);
            }
            else if (CompressedUploadInformationPresent)
            {
                ms = new MemoryStream(9);
            }
            else
            {
                ms = new MemoryStream(8);
            }

            BinaryWriter stream = new BinaryWriter(ms);
            stream.Write(Info);
            stream.Write(Size);
            stream.Write(Checksum);

            if (CompressedUploadInformationPresent)
            {
                stream.Write(((bool)CompressedUpload));
            }
            else if (FlashLoadingInformationPresent || FlashIdentificationPresent)
            {
                // Loading or identification data without the compressed flag has no valid layout,
                // because its bytes come after the flag byte.
                throw new ArgumentException("Command Parameters are not supplied correctly");
            }

            if (FlashLoadingInformationPresent)
            {
                stream.Write((UInt32)InternalFlashTargetAddress);
                stream.Write((byte)OffsetInFileOfSourceData);
                stream.Write((UInt16)SourceBlockNumber);

                // Identification is written only inside the loading block, so identification
                // without loading data adds nothing past the flag byte.
                if (FlashIdentificationPresent)
                {
                    stream.Write((UInt16)FirmwareId);
                    stream.Write((byte)Version.Major);
                    stream.Write((byte)Version.Minor);
                    stream.Write(BitConverterLE.GetBytes((UInt16)SubVersion));
                }
            }

            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 8);

            CompressedUpload = null;
            InternalFlashTargetAddress = null;
            OffsetInFileOfSourceData = null;
            SourceBlockNumber = null;

            var stream = new BinaryReader(new MemoryStream(data, false));

            Info = stream.ReadUInt16();
            Size = stream.ReadUInt32();
            Checksum = stream.ReadUInt16();

            // The length decides how many optional blocks are read: 8 bytes gives the core only, 9
            // to 15 adds the flag, 16 to 21 adds loading data, and 22 or more adds identification.
            if (data.Length < 9)
                return;

            // Any nonzero byte reads as true.
            CompressedUpload = stream.ReadBoolean();

            if (data.Length < 16)
                return;

            InternalFlashTargetAddress = stream.ReadUInt32();
            OffsetInFileOfSourceData = stream.ReadByte();
            SourceBlockNumber = stream.ReadUInt16();

            if (data.Length < 22)
                return;

            FirmwareId = stream.ReadUInt16();
            Version = new Version(stream.ReadByte(), stream.ReadByte()); ;
            SubVersion = BitConverterLE.ToUInt16(stream.ReadBytes(2), 0);
        }
    }

    [Command(CommandTypes.Response, 0x70, 0x81, typeof(SetFWHeaderInfoRequest), "SetFWHeader")]
    public class SetFWHeaderInfoResponse : FirmwareUpdateCommand
    { }
}
