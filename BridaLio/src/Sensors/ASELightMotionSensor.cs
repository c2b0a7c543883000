/*
 * Decodes the register blocks of an ASELight motion sensor attached to a control device, and
 * writes its configuration back to it. Three request builders describe reads of the static
 * identity block at register 0x00, the volatile block at 0x10 and the config block at 0x20. Each
 * reply is handed to ProcessReceivedCommand, which routes it by start register to a reader that
 * updates properties and raises change notifications. Config and volatile data sit in
 * SyncRefValueSlim wrappers, and the Config setter stores a new value only after the device
 * acknowledged the write. ASELightMotionSensorVolatile wraps the raw 4-byte volatile block and
 * exposes its error code.
 */
#nullable enable
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;

namespace BridaLio.Sensors
{
    public class ASELightMotionSensor : ExternalDevice
    {
        #region NOSONAR profile data offset constants
        /// <summary>
        /// Byte positions inside the static reply. Multi-byte numbers are little-endian, and each
        /// two-byte version stores the minor number first and the major number one byte later.
        /// </summary>
        internal enum OFFSETS : Byte
        {
            SOFTWAREVERSION = 0x00, // offset inside data array
            SERIALNUMBERAVAILABLE = 2,
            HARDWARETYPE = 3,
            HARDWAREVERSION = 5,
            UNIQUESERIALNUMBER = 7, // 4Bytes
        }
        #endregion

        #region NOSONAR SLED protocol constants
        /// <summary>
        /// The static block is read from register 0x00 with 0x0B (11) registers, which covers
        /// offsets 0 through 10, the last byte of the 4-byte serial that starts at offset 7.
        /// </summary>
        internal const Int32 CMD = 0x00;
        internal const Int32 LENGTH = 0x0B;
        #endregion

        #region fields
        private SyncRefValueSlim<ASELightMotionSensorConfig> config;
        private SyncRefValueSlim<ASELightMotionSensorVolatile> info;
        #endregion

        #region properties
        public Boolean SerialNumberAvailable { get; internal set; }
        public String UniqueSerialNumber { get; internal set; }

        /// <summary>
        /// Reading returns the current value from the synchronized wrapper through its conversion.
        /// Setting sends the new config to the device and stores it locally only when the write
        /// succeeded.
        /// </summary>
        public ASELightMotionSensorConfig Config
        {
            get
            {
                return (ASELightMotionSensorConfig)config;
            }
            set
            {
                CheckDisposed();
                // The config load state is cleared before the write, and within this class it is
                // set back to true only in ReadConfigData, so after a failed write the config
                // counts as not loaded.
                ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, false);
                var reply = Owner.SendCommand(value.GetUpdateCommand()) as WriteExternalDeviceCommandResponse;
                // A null or failed reply, or one with Status false, throws and leaves the stored
                // config unchanged.
                if (slControlNetDeviceBase.IsReplyNullOrFailure(reply) ||
                        !reply!.Status)
                {
                    throw new DeviceNotRespondingException(Owner);
                }
                // Stored only after a confirmed write, so observers are notified only of a value
                // the device accepted.
                config.SetValue(value);
                NotifyPropertyChanged(nameof(Config));
            }
        }

        public ASELightMotionSensorVolatile Info => (ASELightMotionSensorVolatile)info;
        public override Boolean HasConfig => true;
        #endregion

        internal ASELightMotionSensor(slControlDevice owner) : base(ExternalDeviceType.AsetronicsAselight, owner)
        { }

        #region load data
        /// <summary>
        /// Decodes the 11-byte identity block. For example, bytes 0 and 1 of 0x03 and 0x02 give
        /// firmware 2.3, bytes 3 and 4 of 0x34 and 0x12 give hardware type 0x1234, and bytes 7 to
        /// 10 of 0x01 0x00 0x00 0x00 give the serial string "1".
        /// </summary>
        private void ReadStaticData(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply != null &&
                cmd.Reply.Length >= LENGTH)
            {
                FirmwareVersion = new Version(cmd.Reply[(Int32)OFFSETS.SOFTWAREVERSION + 1], cmd.Reply[(Int32)OFFSETS.SOFTWAREVERSION]);
                SerialNumberAvailable = cmd.Reply[(Int32)OFFSETS.SERIALNUMBERAVAILABLE] > 0;
                HardwareType = BitConverterLE.ToUInt16(cmd.Reply, (Int32)OFFSETS.HARDWARETYPE);
                HardwareVersion = new Version(cmd.Reply[(Int32)OFFSETS.HARDWAREVERSION + 1], cmd.Reply[(Int32)OFFSETS.HARDWAREVERSION]);
                UniqueSerialNumber = BitConverterLE.ToUInt32(cmd.Reply, (Int32)OFFSETS.UNIQUESERIALNUMBER).ToString();
                // SerialNumber is emptied, and the sensor's identity is carried in
                // UniqueSerialNumber instead.
                SerialNumber = String.Empty;

                NotifyPropertyChanged(nameof(FirmwareVersion));
                NotifyPropertyChanged(nameof(SerialNumberAvailable));
                NotifyPropertyChanged(nameof(HardwareType));
                NotifyPropertyChanged(nameof(HardwareVersion));
                NotifyPropertyChanged(nameof(UniqueSerialNumber));
                NotifyPropertyChanged(nameof(SerialNumber));
                // Set only after every field has been assigned and announced.
                StaticDataLoaded = true;
            }
            else
            {
                Logging.Log.Error("Invalid ASELight motion sensor version response received: Too few data bytes");
            }
        }

        /// <summary>
        /// Wraps the volatile reply in a new ASELightMotionSensorVolatile, which keeps a reference
        /// to the reply array, and publishes it as Info.
        /// </summary>
        private void ReadVolatileData(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply != null &&
                cmd.Reply.Length >= 4)
            {
                var data = ASELightMotionSensorVolatile.CreateFromCommand(cmd);
                info.SetValue(data);
                NotifyPropertyChanged(nameof(Info));
            }
        }

        /// <summary>
        /// If CreateFromCommand returns null, the reply is ignored and both the previous config and
        /// the load state stay as they were. An accepted reply marks the config as loaded before it
        /// is stored.
        /// </summary>
        private void ReadConfigData(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply != null &&
                cmd.Reply.Length >= 3)
            {
                var data = ASELightMotionSensorConfig.CreateFromCommand(cmd);
                if (data != null)
                {
                    ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, true);
                    config.SetValue(data);
                    NotifyPropertyChanged(nameof(Config));
                }
            }
        }
        #endregion

        #region SLED protocol commands
        internal static ReadExternalDeviceCommandRequest GetStaticInfoReadCommand()
        {
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = CMD,
                RegisterCount = LENGTH,
            };
        }

        internal static ReadExternalDeviceCommandRequest GetVolatileReadCommand()
        {
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = ASELightMotionSensorVolatile.CMD,
                RegisterCount = ASELightMotionSensorVolatile.LENGTH,
            };
        }
        /// <summary>
        /// The config block starts at register 0x20 and spans 3 registers. These literals must
        /// match the checks in ProcessReceivedCommand and ReadConfigData.
        /// </summary>
        internal static ReadExternalDeviceCommandRequest GetConfigReadCommand()
        {
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = 0x20,
                RegisterCount = 3,
            };
        }
        #endregion SLED protocol commands

        #region ExternalDevice implementation
        /// <summary>
        /// The static, volatile and config reads each consist of one request, and every call builds
        /// new request objects.
        /// </summary>
        internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                GetStaticInfoReadCommand(),
            };
        }

        internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                GetVolatileReadCommand(),
            };
        }
        internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                GetConfigReadCommand(),
            };
        }
        /// <summary>
        /// Routes a reply by its start register and returns true only when a reader was called.
        /// That happens when the register is 0x00, 0x10 or 0x20 and the reply holds at least 11, 4
        /// or 3 bytes respectively; anything else returns false and changes nothing.
        /// </summary>
        internal override Boolean ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
        {
            Boolean processed = false;
            if (cmd.StartRegister == CMD)
            {
                if (cmd.Reply != null && cmd.Reply.Length >= LENGTH)
                {
                    ReadStaticData(cmd);
                    processed = true;
                }
            }
            else if (cmd.StartRegister == ASELightMotionSensorVolatile.CMD)
            {

                if (cmd.Reply != null && cmd.Reply.Length >= ASELightMotionSensorVolatile.LENGTH)
                {
                    ReadVolatileData(cmd);
                    processed = true;
                }

            }
            else if (cmd.StartRegister == 0x20)
            {
                if (cmd.Reply != null && cmd.Reply.Length >= 3)
                {
                    ReadConfigData(cmd);
                    processed = true;
                }
            }
            return processed;
        }
        #endregion
    }

    /// <summary>
    /// Holds the raw 4-byte volatile block. ErrorCode reads it as a little-endian UInt32 at offset
    /// 0, so bytes 0x05 0x00 0x00 0x00 give 5.
    /// </summary>
    public class ASELightMotionSensorVolatile
    {
        #region NOSONAR profile data offset constants
        internal enum OFFSETS : Byte
        {
            ERRORCODE = 0x00, // offset inside data array
        }
        #endregion
        #region NOSONAR SLED protocol constants
        internal const Int32 CMD = 0x10;
        internal const Int32 LENGTH = 0x04;
        #endregion
        private Byte[] rawData;

        public UInt32 ErrorCode => BitConverterLE.ToUInt32(rawData, (Int32)OFFSETS.ERRORCODE);
        /// <summary>
        /// Keeps the given array itself, so later changes to that array show through ErrorCode.
        /// </summary>
        internal ASELightMotionSensorVolatile(Byte[] rawData)
        {
            this.rawData = rawData;
        }

        /// <summary>
        /// Starts with four zero bytes, so ErrorCode is 0.
        /// </summary>
        public ASELightMotionSensorVolatile()
        {
            rawData = new Byte[4];
        }
        /// <summary>
        /// Writes the block back to register 0x10, passing rawData itself as the request data.
        /// </summary>
        internal WriteExternalDeviceCommandRequest GetUpdateCommand()
        {
            return new WriteExternalDeviceCommandRequest
            {
                StartRegister = CMD,
                Data = rawData,
            };
        }

        /// <summary>
        /// Returns an instance backed by a copy of the bytes, so changes to one do not reach the
        /// other.
        /// </summary>
        public ASELightMotionSensorVolatile Clone()
        {
            Byte[] tmp = new Byte[rawData.Length];
            Buffer.BlockCopy(rawData, 0, tmp, 0, tmp.Length);
            return new ASELightMotionSensorVolatile(tmp);
        }

        /// <summary>
        /// Returns null unless the reply starts at register 0x10 and is exactly 4 bytes long. On
        /// success the reply array is used directly, without a copy.
        /// </summary>
        internal static ASELightMotionSensorVolatile? CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.StartRegister == CMD
                && cmd.Reply.Length == ASELightMotionSensorVolatile.LENGTH)
            {
                return new ASELightMotionSensorVolatile(cmd.Reply);
            }
            return null;
        }
    }
}
