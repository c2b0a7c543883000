/*
 * Holds the routing settings record and moves it to and from its wire form. DeviceRoutingSettings
 * records which of two record versions it follows, and that version picks the payload length: 11
 * bytes without RoutingDelay, 12 with it. Decoding sets the version from the received length
 * before it reads any fields. Encoding writes the trailing byte only for the newer version, and
 * SetRoutingSettingsRequest inherits the same layout.
 */
using System;
using System.IO;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    public struct DeviceRoutingSettings
    {
        public enum RecordVersion : Int32
        {
            V117_118 = 0,
            V126 = 1
        }

        /// <summary>
        /// Left unset, this is V117_118 (value 0), so a new struct encodes to 11 bytes.
        /// </summary>
        public RecordVersion Version;

        public byte RoutingMode;
        public byte MaxNoResponseRetry;
        public byte MaxACKRetry;
        public SByte MinLinkRSSI;
        public byte TimeoutIDList;
        public UInt16 TimeoutRoutingUSB;
        public UInt16 TimeoutRoutingDevices;
        public byte MaxPrio2LinkCount;
        public byte TTLRemoteDim;
        public byte RoutingDelay;

        public int GetRecordLength()
        {
            switch (Version)
            {
                case RecordVersion.V117_118: return 11;

                // Any version other than V117_118 is treated as the 12-byte layout.
                default: // Fallthrough
                case RecordVersion.V126: return 12;
            }
        }

        public void SetRecordVersionByLength(byte length)
        {
            switch (length)
            {
                case 11: Version = RecordVersion.V117_118; break;

                // Every length other than 11 maps to V126, so a 40-byte payload is read as the
                // 12-byte layout and the remaining bytes are ignored.
                default: // Fallthrough
                case 12: Version = RecordVersion.V126; break;
            }
        }
    }

    [Command(CommandTypes.Request, 0x6F, 0x0B, typeof(GetRoutingSettingsResponse), "GetRoutingSettings")]
    public class GetRoutingSettingsRequest : Command
    { }

    [Command(CommandTypes.Response, 0x6F, 0x0B, typeof(GetRoutingSettingsRequest), "GetRoutingSettings")]
    public class GetRoutingSettingsResponse : Command
    {
        public DeviceRoutingSettings Settings;

        public override byte[] GetData()
        {
            // The capacity is only a starting size; ToArray returns just the bytes written.
            MemoryStream ms = new MemoryStream(Settings.GetRecordLength());
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write(Settings.RoutingMode);
            bw.Write(Settings.MaxNoResponseRetry);
            bw.Write(Settings.MaxACKRetry);
            bw.Write(Settings.MinLinkRSSI);
            bw.Write(Settings.TimeoutIDList);
            // The two 16-bit timeouts occupy bytes 5-6 and 7-8, little-endian as BinaryWriter
            // writes them, matching the offsets DeserializeData reads.
            bw.Write(Settings.TimeoutRoutingUSB);
            bw.Write(Settings.TimeoutRoutingDevices);
            bw.Write(Settings.MaxPrio2LinkCount);
            bw.Write(Settings.TTLRemoteDim);

            // Relies on enum order, with V126 = 1 above V117_118 = 0.
            if (Settings.Version >= DeviceRoutingSettings.RecordVersion.V126)
                bw.Write(Settings.RoutingDelay);

            bw.Flush();
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // Available data length depends on the firmware version of the master device.
            AssertDataSizeRange(data, 11, 96 + 3 + 1);

            // Must run before the field reads below, because the version decides whether byte 11
            // is read.
            Settings.SetRecordVersionByLength((byte)data.Length);
            Settings.RoutingMode = data[0];
            Settings.MaxNoResponseRetry = data[1];
            Settings.MaxACKRetry = data[2];
            // The byte is reinterpreted as signed, so 0xB0 becomes -80.
            Settings.MinLinkRSSI = (SByte)data[3];
            Settings.TimeoutIDList = data[4];
            Settings.TimeoutRoutingUSB = BitConverterLE.ToUInt16(data, 5);
            Settings.TimeoutRoutingDevices = BitConverterLE.ToUInt16(data, 7);
            Settings.MaxPrio2LinkCount = data[9];
            Settings.TTLRemoteDim = data[10];

            if (Settings.Version >= DeviceRoutingSettings.RecordVersion.V126)
                Settings.RoutingDelay = data[11];
        }
    }

    [Command(CommandTypes.Request, 0x6F, 0x8B, typeof(SetRoutingSettingsResponse), "SetRoutingSettings", true)]
    public class SetRoutingSettingsRequest : GetRoutingSettingsResponse
    { }

    [Command(CommandTypes.Response, 0x6F, 0x8B, typeof(SetRoutingSettingsRequest), "SetRoutingSettings")]
    public class SetRoutingSettingsResponse : Command
    { }
}
