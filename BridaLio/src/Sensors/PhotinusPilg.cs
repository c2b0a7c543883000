/*
 * Represents one external device of type PhotinusPilg attached to an slControlDevice owner, and
 * turns its register replies into properties. The three Get...ReadCommands methods each return a
 * single read request whose start register and count come from CMD and LENGTH. The replies are
 * handed to ProcessReceivedCommand, which dispatches on the start register. Static replies fill
 * the version and serial properties, volatile replies become a new PhotinusPilgStatus, and config
 * replies are cached. Setting Config writes to the device first and caches the value only after
 * the device acknowledges it.
 */
using Logging;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;

namespace BridaLio.Sensors
{
    public class PhotinusPilg : ExternalDevice
    {
        /// <summary>
        /// Hold the latest decoded status and config, and each is replaced whole rather than edited
        /// in place.
        /// </summary>
        protected SyncRefValueSlim<PhotinusPilgStatus> status;
        protected SyncRefValueSlim<PhotinusPilgConfig> config;

        public PhotinusPilgStatus Status
        {
            get
            {
                return status.Value;
            }
            // The setter is private, so the status changes only through ProcessReceivedCommand,
            // and each change raises a Status property-change notification.
            private set
            {
                status.SetValue(value);
                NotifyPropertyChanged(nameof(Status));
            }
        }

        public PhotinusPilgConfig Config
        {
            get
            {
                return config;
            }
            // Writes the new config to the device through the owner before anything is cached. If
            // the reply is missing, reports failure or has Status false,
            // DeviceNotRespondingException is thrown and the cached config stays unchanged with no
            // notification raised.
            set
            {
                CheckDisposed();

                    ownerLoadStateSetCallback(DeviceProperties.ExternalDeviceConfig, false);
                    WriteExternalDeviceCommandResponse reply = null;

                    reply = Owner.SendCommand(value.GetUpdateCommand()) as WriteExternalDeviceCommandResponse;
                    if (slControlNetDeviceBase.IsReplyNullOrFailure(reply) || !reply.Status)
                    {
                        throw new DeviceNotRespondingException(Owner);
                    }

                    config.SetValue(value);
                    NotifyPropertyChanged(nameof(Config));             
            }
        }

        public Version PirBoxFirmwareVersion { get; set; }

        public override bool HasConfig
        {
            get
            {
                return true;
            }
        }

        internal PhotinusPilg(slControlDevice owner) : base(ExternalDeviceType.PhotinusPilg, owner)
        {
        }

        /// <summary>
        /// Decodes the static block. Hardware type is a little-endian UInt16 at offset 0, and the
        /// serial number is a little-endian UInt32 at offset 6 turned into a decimal string. Each
        /// version comes from a byte pair whose second byte is the major part and whose first byte
        /// is the minor part, so bytes 0x05, 0x01 at offset 2 give hardware version 1.5. A reply
        /// shorter than 12 bytes is logged and rejected without changing any property.
        /// </summary>
        private bool ReadStaticData(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply != null && cmd.Reply.Length >= (byte)LENGTH.STATIC)
            {
                HardwareType = BitConverterLE.ToUInt16(cmd.Reply, (byte)STATIC_OFFSET.HARDWARETYPE);

                HardwareVersion = new Version(cmd.Reply[(byte)STATIC_OFFSET.HARDWAREVERSION + 1], cmd.Reply[(byte)STATIC_OFFSET.HARDWAREVERSION]);
                FirmwareVersion = new Version(cmd.Reply[(byte)STATIC_OFFSET.FIRMWAREVERSION + 1], cmd.Reply[(byte)STATIC_OFFSET.FIRMWAREVERSION]);
                SerialNumber = BitConverterLE.ToUInt32(cmd.Reply, (int)STATIC_OFFSET.SERIALNUMBER).ToString();
                PirBoxFirmwareVersion = new Version(cmd.Reply[(byte)STATIC_OFFSET.PIRBOXFIRMWAREVERSION + 1], cmd.Reply[(byte)STATIC_OFFSET.PIRBOXFIRMWAREVERSION]);

                // Set before the notifications go out, so handlers reacting to them already see
                // the static data as loaded.
                StaticDataLoaded = true;
                NotifyPropertyChanged(nameof(FirmwareVersion));
                NotifyPropertyChanged(nameof(HardwareVersion));
                NotifyPropertyChanged(nameof(HardwareType));
                NotifyPropertyChanged(nameof(SerialNumber));
                NotifyPropertyChanged(nameof(PirBoxFirmwareVersion));

                return true;
            }
            else
            {
                Log.Error("Invalid Photinus-PILG version response received: Too few data bytes");
                return false;
            }
        }

        internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                new ReadExternalDeviceCommandRequest()
                {
                    StartRegister = (byte)CMD.STATIC,
                    RegisterCount = (byte)LENGTH.STATIC
                },
            };
        }

        internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                new ReadExternalDeviceCommandRequest()
                {
                    StartRegister = (byte)CMD.VOLATILE,
                    RegisterCount = (byte)LENGTH.VOLATILE
                }
            };
        }

        internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                new ReadExternalDeviceCommandRequest()
                {
                    StartRegister = (byte)CMD.CONFIG,
                    RegisterCount = (byte)LENGTH.CONFIG
                }
            };
        }

        /// <summary>
        /// Returns true only when the reply was recognised and decoded. An unknown start register,
        /// or a factory returning null, makes it return false and leaves the cached values as they
        /// were.
        /// </summary>
        internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.StartRegister == (byte)CMD.STATIC)
            {
                return ReadStaticData(cmd);
            }
            else if (cmd.StartRegister == (byte)CMD.VOLATILE)
            {
                PhotinusPilgStatus status = PhotinusPilgStatus.CreateFromCommand(cmd);
                if (status != null)
                {
                    Status = status;
                    return true;
                }
            }
            else if (cmd.StartRegister == (byte)CMD.CONFIG)
            {
                PhotinusPilgConfig config = PhotinusPilgConfig.CreateFromCommand(cmd);
                if (config != null)
                {
                    // Caches the config that has just been read without writing it back to the
                    // device.
                    this.config.SetValue(config);
                    NotifyPropertyChanged(nameof(Config));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Start register of each block; ProcessReceivedCommand uses the same values to tell
        /// replies apart.
        /// </summary>
        internal enum CMD : byte
        {
            STATIC = 0x00,
            VOLATILE = 0x10,
            CONFIG = 0x30
        }

        /// <summary>
        /// Register counts requested for each block, which also serve as minimum reply lengths for
        /// the static and volatile blocks.
        /// </summary>
        internal enum LENGTH : byte
        {
            STATIC = 12,
            VOLATILE = 27,
            CONFIG = 14
        }

        /// <summary>
        /// Byte offsets within the static reply; the last field ends at byte 12, matching
        /// LENGTH.STATIC.
        /// </summary>
        internal enum STATIC_OFFSET : byte
        {
            HARDWARETYPE = 0,
            HARDWAREVERSION = 2,
            FIRMWAREVERSION = 4,
            SERIALNUMBER = 6,
            PIRBOXFIRMWAREVERSION = 10
        }
    }
}
