/*
 * Represents a Galvitor Pure sensor that is reached through an owning slControlDevice, which
 * carries each request in this class. Static reads fetch a 14-byte identification block starting
 * at register 0, and config reads use GalvitorPureConfig's request. ProcessReceivedCommand routes
 * each reply either into the identity fields or into the cached config. Writes, such as setting
 * the config or restoring defaults, are sent synchronously and throw DeviceNotRespondingException
 * on a missing or failed reply.
 */
using System;
using System.Linq;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;


namespace BridaLio.Sensors.Galvitor
{
    public class GalvitorPure : GalvitorMotionSensor
    {
        /// <summary>
        /// Synchronized holder for the last known config. The InternalConfig setter and
        /// ProcessReceivedCommand both write into it, so it reflects either a confirmed write or a
        /// parsed device reply.
        /// </summary>
        private SyncRefValueSlim<GalvitorPureConfig> _config;
        private ushort _identificationID;
        private string _identificationString;
        private GalvitorVersion _version;

        /// <summary>
        /// Treba to nechat true, lebo inak je panel bud v off stave, 
        /// alebo ho nevidime, lebo nema s nami spojenie (ked sa vypne)
        /// </summary>
        public override bool IsInBootloaderMode { get; protected set; } = true;

        public GalvitorPure(ExternalDeviceType type, slControlDevice owner) : base(type, owner)
        {
        }

        /// <summary>
        /// Vnutorna konfiguracia
        /// </summary>
        public GalvitorPureConfig InternalConfig
        {
            get
            {
                return _config;
            }
            set
            {
                // Order matters here: the command is sent and its reply checked before _config
                // changes. A rejected or unanswered write therefore throws and leaves both the
                // cache and the listeners untouched.
                CheckDisposed();
                WriteExternalDeviceCommandResponse response = Owner.SendCommand(value.GetUpdateCommand()) as WriteExternalDeviceCommandResponse;
                if (slControlNetDeviceBase.IsReplyNullOrFailure(response) || response.IsInvalidOrFailureResponse)
                {
                    throw new DeviceNotRespondingException(Owner);
                }
                _config.SetValue(value);

                // The change is raised under the name Config, not InternalConfig, so bindings on
                // the base-class property see it.
                NotifyPropertyChanged(nameof(Config));
            }
        }

        public override GalvitorMotionSensorConfig Config
        {
            get
            {
                return InternalConfig;
            }
            set
            {
                // Any value that is not a GalvitorPureConfig, including null, falls through and is
                // ignored, with no error and no write.
                if (value is GalvitorPureConfig newVal)
                {
                    InternalConfig = newVal;
                }
            }
        }

        public override ushort IdentificationID 
        { 
            get
            {
                return _identificationID;
            }
            protected set 
            {
                _identificationID = value;
                NotifyPropertyChanged(nameof(IdentificationID));
            } 
        }

        /// <summary>
        /// Typ externeho zariadenia
        /// </summary>
        public override string IdentificationString
        {
            get
            {
                return _identificationString;
            }
            protected set
            {
                _identificationString = value;
                NotifyPropertyChanged(nameof(IdentificationString));
            }
        }

        /// <summary>
        /// Verzia
        /// </summary>
        public override GalvitorVersion GalvitorVersion
        {
            get
            {
                return _version;
            }
            protected set
            {
                _version = value;
                NotifyPropertyChanged(nameof(GalvitorVersion));
            }
        }

        /// <summary>
        /// Ci ma zariadenie bootloader
        /// </summary>
        public override bool SupportsBootloader => true;

        /// <summary>
        /// Ci ma zariadenie konfiguraciu
        /// </summary>
        public override bool HasConfig => true;

        /// <summary>
        /// Posledna hodnota memory map version
        /// </summary>
        public byte MemoryMapVersion { get; private set; }

        /// <summary>
        /// Writes CMD_RESET_CONFIG_DATA to the command register, then sends the config read
        /// request. A missing or failed reply to either step throws DeviceNotRespondingException.
        /// The read reply itself is not parsed in this method.
        /// </summary>
        public override void RestoreDefaultConfig()
        {
            Command cmd = new WriteExternalDeviceCommandRequest()
            {
                StartRegister = (byte)IdBlockAddress.DEVICE_COMMAND,
                Data = new byte[] { (byte)DeviceCommand.CMD_RESET_CONFIG_DATA },
            };

            WriteExternalDeviceCommandResponse response = Owner.SendCommand(cmd) as WriteExternalDeviceCommandResponse;

            if (slControlNetDeviceBase.IsReplyNullOrFailure(response) || response.IsInvalidOrFailureResponse)
            {
                throw new DeviceNotRespondingException(Owner);
            }

            ReadExternalDeviceCommandResponse resp = Owner.SendCommand(GalvitorPureConfig.GetReadRequestCommand()) as ReadExternalDeviceCommandResponse;
            if (slControlNetDeviceBase.IsReplyNullOrFailure(resp) || resp.IsInvalidOrFailureResponse)
            {
                throw new DeviceNotRespondingException(Owner);
            }
        }

        internal enum DeviceCommand : byte
        {
            /// <summary>
            /// Command for OS reset
            /// </summary>
            CMD_OS_RESET = 1,
            /// <summary>
            /// Command for configuration data reset
            /// </summary>
            CMD_RESET_CONFIG_DATA = 2
        }
        /// <summary>
        /// Byte widths of the identification fields. Combined with the offsets in IdBlockAddress,
        /// SERIAL spans bytes 7 to 10 and FW_PRIVATE spans bytes 12 to 13, which gives the 14-byte
        /// block.
        /// </summary>
        internal enum IdBlockLengths : int
        {
            FW_MINOR = 1,
            FW_MAJOR = 1,
            HW_TYPE = 1,
            HW_MAJOR = 1,
            HW_MINOR = 1,
            SERIAL = 4,
            MEMORY_MAP_VERSION = 1,
            FW_PRIVATE = 2,
        }

        internal enum IdBlockAddress : byte
        {
            FW_MINOR = 0,
            FW_MAJOR = 1,
            HW_TYPE = 3,
            HW_MAJOR = 5,
            HW_MINOR = 6,
            SERIAL = 7,
            MEMORY_MAP_VERSION = 11,
            FW_PRIVATE = 12,
            /// <summary>
            /// A command register that lies outside the 14-byte identification block; it is written
            /// to, not read.
            /// </summary>
            DEVICE_COMMAND = 253
        }

        private static readonly byte IDENTIFICATION_BLOCK_START = 0;
        /// <summary>
        /// Covers offsets 0 through 13, the last being the high byte of FW_PRIVATE.
        /// ProcessReceivedCommand treats a reply from register 0 as an identification block only if
        /// the reply has at least this many bytes.
        /// </summary>
        private static readonly byte IDENTIFICATION_BLOCK_LENGTH = 14;

        internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                new ReadExternalDeviceCommandRequest()
                {
                    StartRegister = IDENTIFICATION_BLOCK_START,
                    RegisterCount = IDENTIFICATION_BLOCK_LENGTH,
                },
            };
        }

        internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                GalvitorPureConfig.GetReadRequestCommand(),
            };
        }

        internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
        {
            // Returns null rather than an empty array, so no volatile registers are listed for
            // this device.
            return null;
        }

        /// <summary>
        /// Smerova na ostatne spravy, spracuje len tie, ktore su urcene pre defaultnu konfiguraciu
        /// </summary>
        /// <param name="cmd">Prijaty prikaz</param>
        /// <returns>True ak paket patril tomuto zariadeniu, inac False</returns>
        internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply == null || !cmd.Reply.Any())
            {
                return false;
            }

            // A 14-byte reply from register 0 goes to SetIdentificationBlock. A reply from
            // register 0 with only 10 bytes is not treated as identification and falls through to
            // the config parser.
            if (cmd.StartRegister == IDENTIFICATION_BLOCK_START && cmd.Reply.Length >= IDENTIFICATION_BLOCK_LENGTH)
            {
                SetIdentificationBlock(cmd.Reply);
            }
            else
            {
                // CreateFromCommand returns null for a reply it does not recognise, which is how
                // replies meant for other handlers are rejected.
                GalvitorPureConfig tmpConfig = GalvitorPureConfig.CreateFromCommand(cmd);
                if (tmpConfig != null)
                {
                    // Updates the config cache in place and raises the change for Config, like
                    // the InternalConfig setter.
                    _config.SetValue(tmpConfig);
                    NotifyPropertyChanged(nameof(Config));
                }
                else
                {
                    //this packet was not meant for this device ... do nothing
                    return false; 
                }
            }

            return true;
        }

        /// <summary>
        /// Nastavi identifikacny blok
        /// </summary>
        /// <param name="data">Prijate data</param>
        private void SetIdentificationBlock(byte[] data)
        {
            byte tmpFirmwareVersionMinor = data[(int)IdBlockAddress.FW_MINOR];
            byte tmpFirmwareVersionMajor = data[(int)IdBlockAddress.FW_MAJOR];
            byte tmpHardwareType = data[(int)IdBlockAddress.HW_TYPE];
            byte tmpHardwareVersionMajor = data[(int)IdBlockAddress.HW_MAJOR];
            byte tmpHardwareVersionMinor = data[(int)IdBlockAddress.HW_MINOR];
            // The serial bytes are little-endian: bytes 7 to 10 of 0x78 0x56 0x34 0x12 give
            // 0x12345678.
            uint tmpSerialNumber = BitConverterLE.ToUInt32(data, (int)IdBlockAddress.SERIAL);
            byte tmpMemoryMapVersion = data[(int)IdBlockAddress.MEMORY_MAP_VERSION];
            ushort tmpFirmwareVersionPrivate = BitConverterLE.ToUInt16(data, (int)IdBlockAddress.FW_PRIVATE);

            // GalvitorVersion takes the hardware major with the firmware major, minor and private
            // parts, and ignores the hardware minor.
            GalvitorVersion = new GalvitorVersion(tmpHardwareVersionMajor, tmpFirmwareVersionMajor, tmpFirmwareVersionMinor, tmpFirmwareVersionPrivate);
            // Both are two-part System.Version values; for example, firmware bytes major 1 and
            // minor 3 give 1.3.
            FirmwareVersion = new Version(tmpFirmwareVersionMajor, tmpFirmwareVersionMinor);
            HardwareVersion = new Version(tmpHardwareVersionMajor, tmpHardwareVersionMinor);
            MemoryMapVersion = tmpMemoryMapVersion;

            // X8 gives eight uppercase hex digits with leading zeros, so 0x12345678 becomes
            // "12345678" and 0xAB becomes "000000AB".
            SerialNumber = tmpSerialNumber.ToString("X8");
            IdentificationID = tmpHardwareType;
            // The hardware type byte is cast to ExternalDeviceType, and that enum value's
            // description becomes the readable name.
            IdentificationString = EnumHelper.GetDescription((ExternalDeviceType)IdentificationID);

            // Set last, after every identity field has been assigned.
            StaticDataLoaded = true;
        }

        
        
    }
}
