/*
 * Describes an XML-serialisable firmware image for Galvitor motion sensors and decides whether it
 * may be flashed onto a control device. The nested UpdateInfo reads a hardware ID and an
 * application version from fixed offsets in the image stream. When built over a stream, it sets
 * the image's Version from that application version's major and minor numbers. IsDeviceCompatible
 * matches the sensor's identification against the image. A sensor in bootloader mode skips the
 * hardware-version and loaded-property checks, and once compatible it is reported as needing the
 * image by IsNewerFirmware and never as older by IsOlderFirmware.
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
    /// Image descriptor for the first Galvitor sensor generation.
    /// </summary>
    [XmlRoot("GalvitorFirmware")]
    public class GalvitorFirmware : RadarFirmware
    {
        public sealed class UpdateInfo : RadarFirmware.UpdateInfo
        {
            private const Int32 HW_VERSION_OFFSET = 6;
            private const Int32 BL_VERSION_OFFSET = 0x0E;//14
            private const Int32 FW_VERSION_OFFSET = 19;

            override public Int32 FlashTimout { get { return 120000; } }
            override public Int32 WaitTimeAfterUpdate { get { return 5000; } }
            override public Int32 AfterUpdateRefreshPropertiesRetryCount { get { return 3; } }
            override public Int32 AfterUpdateRefreshInterval { get { return 5000; } }

            /// <summary>
            /// Read as big-endian, so bytes 0x12 0x34 give 0x1234, unlike the little-endian value
            /// at the end of AppVersion.
            /// </summary>
            public UInt16 HardwareID
            {
                get
                {
                    firmware.Stream.Position = HW_VERSION_OFFSET;
                    BinaryReader reader = new BinaryReader(firmware.Stream);
                    // The hardware ID is read from offsets 6 and 7.
                    return BitConverterBE.ToUInt16(reader.ReadBytes(2), 0);
                }
            }

            /// <summary>
            /// Starting at offset 19, three single bytes are followed by a little-endian UInt16
            /// from offsets 22 and 23, and the four values go to the GalvitorVersion constructor in
            /// that order.
            /// </summary>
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
            /// Each use of AppVersion rereads the stream, so this reads it twice and keeps only the
            /// major and minor numbers.
            /// </summary>
            public Version FirmwareVersion => new Version(AppVersion.Major, AppVersion.Minor);

            internal UpdateInfo(GalvitorFirmware firmware)
            {
                this.firmware = firmware;
                // Without a stream, the image's Version is left unchanged.
                if (firmware.Stream != null)
                {
                    this.firmware.Version = FirmwareVersion;
                }
            }

            /// <summary>
            /// The flash start is a status request, and the out parameters give a check interval of
            /// 5000 and up to 20 retries.
            /// </summary>
            public override TeltaDor.Commands.FirmwareUpdateCommand GetStartFlashCommand(out Int32 checkInterval, out Int32 retryCount)
            {
                checkInterval = 5000;
                retryCount = 20;
                return new RadarFWStatusRequest();
            }
        }

        #region overrides
        public override Int32 MAX_FWLENGTH => 256 * 1024;
        public override Int32 MIN_FWLENGTH => 8 * 1024;
        public override String VersionString
        {
            get { return Version == null ? "" : string.Format("{0}.{1}", Version.Major, Version.Minor); }
            // A null or empty string clears Version, while "3.0" parses to 3.0 and reads back as
            // "3.0".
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
            // firmwareInfo is non-null exactly when Stream is non-null, and the null-forgiving
            // access below relies on that.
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
            if (galvitor.IdentificationString == null)
            {
                return false;
            }
            if (galvitor.GalvitorVersion == null)
            {
                return false;
            }
            // With an image stream, the sensor's identification ID must equal the hardware ID
            // stored in the image.
            if (Stream != null &&
                galvitor.IdentificationID != firmwareInfo!.HardwareID)
            {
                return false;
            }
            // A sensor in bootloader mode accepts the image without the hardware-version match and
            // without fully loaded properties.
            if (!galvitor.IsInBootloaderMode)
            {
                if (firmwareInfo != null &&
                    galvitor.GalvitorVersion.HW != firmwareInfo.AppVersion.HW)
                {
                    return false;
                }
                if (!device.LoadedProperties.HasFlag(DeviceProperties.ExternalDeviceAll))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A compatible sensor in bootloader mode always gets true, whatever the versions.
        /// Otherwise image 1.3 against sensor firmware 1.2 returns true.
        /// </summary>
        public override Boolean IsNewerFirmware(slControlDevice device)
        {
            if (!IsDeviceCompatible(device))
            {
                return false;
            }
            // The cast cannot be null here, because IsDeviceCompatible returns false for any other
            // external device.
            if ((device.ExternalDevice as Galvitor.GalvitorMotionSensor)!.IsInBootloaderMode)
            {
                return true;
            }
            return Version > (device.ExternalDevice as Galvitor.GalvitorMotionSensor)?.FirmwareVersion;
        }
        /// <summary>
        /// In bootloader mode the image never counts as older than the running firmware.
        /// </summary>
        public override Boolean IsOlderFirmware(slControlDevice device)
        {
            if (!IsDeviceCompatible(device))
            {
                return false;
            }
            if ((device.ExternalDevice as Galvitor.GalvitorMotionSensor)!.IsInBootloaderMode)
            {
                return false;
            }
            return Version < (device.ExternalDevice as Galvitor.GalvitorMotionSensor)?.FirmwareVersion;
        }
        #endregion

        #region properties
        public override UInt16 Info => 0x90;//144
        #endregion
    }

}
