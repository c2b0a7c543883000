/*
 * Describes a firmware image for second-generation Galvitor motion sensors and decides whether it
 * may be flashed onto a given device. The nested UpdateInfo reads header fields (checksum,
 * bootloader and application versions, firmware ID) by seeking the attached image stream to fixed
 * offsets. Its constructor copies the application's major and minor into the descriptor's Version.
 * FirmwareId and SubVersion prefer these header values whenever a stream is attached and fall back
 * to stored values otherwise. IsDeviceCompatible gates IsNewerFirmware and IsOlderFirmware, which
 * then compare Version with the sensor's reported firmware version.
 */
#nullable enable
using BridaLio.FirmwareUpdate;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.IO;
using System.Xml.Serialization;

namespace BridaLio.Sensors
{
    /// <summary>
    /// Image descriptor for the second Galvitor generation; no hardware ID check is made against the
    /// image.
    /// </summary>
    [XmlRoot("Galvitor2Firmware")]
    public class Galvitor2Firmware : RadarFirmware
    {
        /// <summary>
        /// Each getter seeks the shared image stream before reading, so the order in which
        /// properties are read does not matter, but reads must not interleave with other users of
        /// that stream.
        /// </summary>
        public sealed class UpdateInfo : RadarFirmware.UpdateInfo
        {
            /// <summary>
            /// CRC at 4, bootloader version at 18, application version at 23, firmware ID at 28.
            /// </summary>
            private static readonly Int32 CRC_OFFSET = 4;
            /// <summary>
            /// The bootloader version spans bytes 18 to 22, and the application version spans 23 to
            /// 27, directly before the firmware ID byte at 28.
            /// </summary>
            private static readonly Int32 BL_VERSION_OFFSET = 18;
            private static readonly Int32 FW_VERSION_OFFSET = 23;
            private static readonly Int32 FW_ID_OFFSET = 28;
            /// <summary>
            /// The flash timeout is in milliseconds and is the same as the first generation's.
            /// </summary>
            override public Int32 FlashTimout { get { return 120000; } }
            /// <summary>
            /// Longer wait and more retries than the first generation after an update.
            /// </summary>
            override public Int32 WaitTimeAfterUpdate { get { return 15000; } }
            override public Int32 AfterUpdateRefreshPropertiesRetryCount { get { return 5; } }
            override public Int32 AfterUpdateRefreshInterval { get { return 5000; } }
            
            
            /// <summary>
            /// Reads bytes 4 to 7 of the image.
            /// </summary>
            public UInt32 CheckSum
            {
                get
                {
                    firmware.Stream.Position = CRC_OFFSET;
                    // BinaryReader reads the 32-bit value little-endian.
                    return (new BinaryReader(firmware.Stream)).ReadUInt32();
                }
            }

            /// <summary>
            /// A single byte, so the value handed out through the UInt16 FirmwareId override ranges
            /// from 0 to 255.
            /// </summary>
            public Byte FirmwareId
            {
                get
                {
                    firmware.Stream.Position = FW_ID_OFFSET;
                    return (new BinaryReader(firmware.Stream)).ReadByte();
                }
            }
            /// <summary>
            /// Three single bytes followed by a 16-bit little-endian word, read in order from
            /// offset 18 through 22.
            /// </summary>
            public Galvitor.GalvitorVersion BootloaderVersion
            {
                get
                {
                    firmware.Stream.Position = BL_VERSION_OFFSET;
                    BinaryReader reader = new BinaryReader(firmware.Stream);
                    return new Galvitor.GalvitorVersion(reader.ReadByte(),
                                                reader.ReadByte(),
                                                reader.ReadByte(),
                                                BitConverterLE.ToUInt16(reader.ReadBytes(2), 0));
                }
            }
            public Galvitor.GalvitorVersion AppVersion
            {
                get
                {
                    firmware.Stream.Position = FW_VERSION_OFFSET;
                    BinaryReader reader = new BinaryReader(firmware.Stream);
                    return new Galvitor.GalvitorVersion(reader.ReadByte(),
                                                reader.ReadByte(),
                                                reader.ReadByte(),
                                                BitConverterLE.ToUInt16(reader.ReadBytes(2), 0));
                }
            }
            /// <summary>
            /// Builds AppVersion twice, one header read per component; only major and minor reach
            /// the comparable Version, so images differing only in the other fields compare equal.
            /// </summary>
            public Version FirmwareVersion => new Version(AppVersion.Major, AppVersion.Minor);

            /// <summary>
            /// Writing Version here means that merely creating an UpdateInfo, as FirmwareId,
            /// SubVersion and IsDeviceCompatible do, replaces any stored version with the image's.
            /// </summary>
            internal UpdateInfo(Galvitor2Firmware firmware)
            {
                this.firmware = firmware;
                if (firmware.Stream != null)
                {
                    this.firmware.Version = FirmwareVersion;
                }
            }

            public override TeltaDor.Commands.FirmwareUpdateCommand GetStartFlashCommand(out Int32 checkInterval, out Int32 retryCount)
            {
                // Polls every 20000 ms five times, about 100 s, inside the 120000 ms flash
                // timeout.
                checkInterval = 20000;
                retryCount = 5;
                return new RadarFWStatusRequest();
            }
        }

        #region overrides
        /// <summary>
        /// The size limits are 262144 and 8192 bytes.
        /// </summary>
        public override Int32 MAX_FWLENGTH => 256 * 1024;
        public override Int32 MIN_FWLENGTH => 8 * 1024;
        public override String VersionString
        {
            get { return Version == null ? "" : string.Format("{0}.{1}", Version.Major, Version.Minor); }
            // Version(string) needs two to four numeric components, so "1.2" parses, while a value
            // such as "1" throws instead of clearing.
            set
            {
                if (value != null && value != "")
                {
                    Version = new Version(value);
                }
                else
                {
                    Version = null;
                }
            }
        }
        /// <summary>
        /// Each read with a stream attached builds a new UpdateInfo and performs a seek and read.
        /// </summary>
        public override UInt16 FirmwareId
        {
            get
            {
                // With an image attached the ID comes from the image header, overriding any stored
                // value; the setter only changes the stored one.
                if (Stream != null)
                {
                    return ((UpdateInfo)GetFirmwareUpdateInfo()!).FirmwareId;
                }
                return base.FirmwareId;
            }
            set
            {
                base.FirmwareId = value;
            }
        }
        /// <summary>
        /// The same image-first rule as FirmwareId applies: the header value wins while a stream is
        /// attached, and the setter only changes the stored value.
        /// </summary>
        public override UInt16? SubVersion
        {
            get
            {
                if (Stream != null)
                {
                    // Private version field of the image's application version, truncated to 16
                    // bits.
                    return (UInt16)((UpdateInfo)GetFirmwareUpdateInfo()!).AppVersion.Private;
                }
                return base.SubVersion;
            }
            set
            {
                base.SubVersion = value;
            }
        }

        public override Version? GetCurrentFirmwareVersion(slControlDevice device)
        {
            return (device.ExternalDevice as Galvitor.GalvitorMotionSensor)?.FirmwareVersion;
        }

        public override IFirmwareUpdateInfo? GetFirmwareUpdateInfo()
        {
            return new UpdateInfo(this);
        }

        public override Version? GetHardwareVersion(slControlDevice device)
        {
            return (device.ExternalDevice as Galvitor.GalvitorMotionSensor)?.HardwareVersion;
        }

        public override Boolean IsDeviceCompatible(slControlDevice device)
        {
            // Creating the info before any check also refreshes Version from the image, even when
            // the device is rejected below.
            UpdateInfo? firmwareInfo = Stream == null ? null : (UpdateInfo?)GetFirmwareUpdateInfo();
            if (!IsValidForDeviceType(device.RawHWDeviceType))
            {
                return false;
            }
            Galvitor.GalvitorMotionSensor? galvitor = (device.ExternalDevice as Galvitor.GalvitorMotionSensor);
            if (galvitor == null)
            {
                return false;
            }
            // A sensor must report both its identification string and its version. Until it has,
            // it is treated as incompatible.
            if (galvitor.IdentificationString == null)
            {
                return false;
            }
            if (galvitor.GalvitorVersion == null)
            {
                return false;
            }
            // As with the first generation, bootloader devices skip the hardware version and
            // loaded-properties checks.
            if (!galvitor.IsInBootloaderMode)
            {
                // Only the HW field of the sensor's version and the image's application version is
                // compared. For example, HW 2 against an image built for HW 3 fails.
                if (firmwareInfo != null &&
                    galvitor.GalvitorVersion.HW != firmwareInfo.AppVersion.HW)
                {
                    return false;
                }
                // A running application must also have all external device properties loaded
                // before its versions are trusted.
                if (!device.LoadedProperties.HasFlag(DeviceProperties.ExternalDeviceAll))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the first generation, there is no bootloader shortcut here: a sensor in
        /// bootloader mode accepts the image only when the version comparison says it is newer.
        /// </summary>
        public override Boolean IsNewerFirmware(slControlDevice device)
        {
            if (!IsDeviceCompatible(device))
            {
                return false;
            }
            Galvitor.GalvitorMotionSensor? galvitor = (device.ExternalDevice as Galvitor.GalvitorMotionSensor);
            // In bootloader mode and in a running application alike, the image's version is
            // compared with the sensor's.
            return Version > galvitor?.FirmwareVersion;
        }
        /// <summary>
        /// Mirrors IsNewerFirmware with the opposite comparison, after the same compatibility gate.
        /// </summary>
        public override Boolean IsOlderFirmware(slControlDevice device)
        {
            if (!IsDeviceCompatible(device))
            {
                return false;
            }
            Galvitor.GalvitorMotionSensor? galvitor = (device.ExternalDevice as Galvitor.GalvitorMotionSensor);
            return Version < galvitor?.FirmwareVersion;
        }
        #endregion

        #region properties
        /// <summary>
        /// The value 0xA1 is decimal 161.
        /// </summary>
        public override UInt16 Info => 0xA1;
        #endregion
    }

}
