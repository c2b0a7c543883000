/*
 * Describes an XML-serialisable firmware image for ASELight motion sensors and decides whether it
 * fits a given control device. The nested UpdateInfo reads hardware-type limits and the firmware
 * version from fixed offsets in the image stream, and when built over a stream it copies that
 * version into the image's Version. IsDeviceCompatible combines the device type, the attached
 * sensor, its loaded properties and the image's hardware-type range. IsNewerFirmware and
 * IsOlderFirmware run that check first, then compare Version with the sensor's reported firmware.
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
    [XmlRoot("AselightFirmware")]
    public class AselightFirmware : RadarFirmware
    {
        public sealed class UpdateInfo : RadarFirmware.UpdateInfo
        {
            /// <summary>
            /// Offsets into the image: two little-endian UInt16 hardware-type limits at 0xF0 and
            /// 0xF2, and the version bytes at 0xF4.
            /// </summary>
            private const Int32 MIN_HARDWARE_TYPE_OFFSET = 0xF0;
            private const Int32 MAX_HARDWARE_TYPE_OFFSET = 0xF2;
            private const Int32 FIRMWARE_VERSION_OFFSET = 0xF4;

            public override Int32 FlashTimout { get { return 120000; } }
            public override Int32 WaitTimeAfterUpdate { get { return 5000; } }
            public override Int32 AfterUpdateRefreshPropertiesRetryCount { get { return 3; } }
            public override Int32 AfterUpdateRefreshInterval { get { return 5000; } }

            public ExternalDeviceType MinHardwareType
            {
                get
                {
                    // Each getter moves the shared stream to its offset before reading, so the
                    // properties can be read in any order. They also leave the stream's position
                    // changed for any other reader.
                    firmware.Stream.Position = MIN_HARDWARE_TYPE_OFFSET;
                    return (ExternalDeviceType)BitConverterLE.ToUInt16((new BinaryReader(firmware.Stream)).ReadBytes(2), 0);
                }
            }
            public ExternalDeviceType MaxHardwareType
            {
                get
                {
                    firmware.Stream.Position = MAX_HARDWARE_TYPE_OFFSET;
                    return (ExternalDeviceType)BitConverterLE.ToUInt16((new BinaryReader(firmware.Stream)).ReadBytes(2), 0);
                }
            }
            public Version FirmwareVersion
            {
                get
                {
                    firmware.Stream.Position = FIRMWARE_VERSION_OFFSET;
                    // The byte at 0xF4 is the major number and the one at 0xF5 the minor, so 0x02
                    // 0x05 gives 2.5. This is the reverse of the byte order in the device's static
                    // reply.
                    return new Version(firmware.Stream.ReadByte(), firmware.Stream.ReadByte());
                }
            }

            internal UpdateInfo(AselightFirmware firmware)
            {
                this.firmware = firmware;
                // Without a stream, the image's Version is left as it is.
                if (firmware.Stream != null)
                {
                    this.firmware.Version = FirmwareVersion;
                }
            }

            public override TeltaDor.Commands.FirmwareUpdateCommand GetStartFlashCommand(out Int32 checkInterval, out Int32 retryCount)
            {
                // The flash start is a status request, and the out parameters give the caller a
                // check interval of 5000 and up to 20 retries.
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
            // Only major and minor are emitted; a null Version gives an empty string.
            get { return Version == null ? "" : string.Format("{0}.{1}", Version.Major, Version.Minor); }
            // A null or empty string clears Version. Anything else is parsed by the Version
            // constructor, so "1.4.2" is accepted but reads back as "1.4".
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
            return (device.ExternalDevice as ASELightMotionSensor)?.FirmwareVersion;
        }

        public override IFirmwareUpdateInfo? GetFirmwareUpdateInfo()
        {
            return new UpdateInfo(this);
        }

        public override Version? GetHardwareVersion(slControlDevice device)
        {
            return (device.ExternalDevice as ASELightMotionSensor)?.HardwareVersion;
        }

        /// <summary>
        /// The checks run in order: device type, an attached ASELight sensor, all external-device
        /// properties loaded, known firmware and hardware versions, and, when an image stream
        /// exists, a SensorType inside the image's inclusive Min to Max range. The first failed
        /// check returns false.
        /// </summary>
        public override Boolean IsDeviceCompatible(slControlDevice device)
        {
            // Building UpdateInfo also refreshes Version from the image when a stream is present.
            UpdateInfo? firmwareInfo = Stream == null ? null : (UpdateInfo?)GetFirmwareUpdateInfo();
            if (!IsValidForDeviceType(device.RawHWDeviceType))
            {
                return false;
            }
            ASELightMotionSensor? aSELightMotionSensor = device.ExternalDevice as ASELightMotionSensor;
            if (aSELightMotionSensor == null)
            {
                return false;
            }
            if (!device.LoadedProperties.HasFlag(DeviceProperties.ExternalDeviceAll))
            {
                return false;
            }
            if (aSELightMotionSensor.FirmwareVersion == null)
            {
                return false;
            }
            if (aSELightMotionSensor.HardwareVersion == null)
            {
                return false;
            }
            if (firmwareInfo != null)
            {
                if ((UInt16)aSELightMotionSensor.SensorType < (UInt16)firmwareInfo.MinHardwareType ||
                    (UInt16)aSELightMotionSensor.SensorType > (UInt16)firmwareInfo.MaxHardwareType)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false for an incompatible device; otherwise it compares versions, so image 2.1
        /// against sensor firmware 2.0 returns true.
        /// </summary>
        public override Boolean IsNewerFirmware(slControlDevice device)
        {
            if (!IsDeviceCompatible(device))
            {
                return false;
            }
            return Version > (device.ExternalDevice as ASELightMotionSensor)?.FirmwareVersion;
        }
        public override Boolean IsOlderFirmware(slControlDevice device)
        {
            if (!IsDeviceCompatible(device))
            {
                return false;
            }
            return Version < (device.ExternalDevice as ASELightMotionSensor)?.FirmwareVersion;
        }
        #endregion

        #region properties

        public override UInt16 Info => 592;
        #endregion
    }

}
