/*
 * Models an additional RGBW light attached as an external device. It builds register read
 * requests, parses the replies into version, serial and configuration properties, and writes new
 * configuration to the device. Replies arrive through ProcessReceivedCommand, which dispatches on
 * the reply's start register to ReadStaticData and ReadConfigData. Those methods raise
 * property-change notifications and mark data as loaded. The config setter and ReadConfigData both
 * store into the same SyncRefValueSlim field.
 */
using System;
using BridaLio.Utils;
using BridaLio.TeltaDor.Commands;
using Logging;

namespace BridaLio.Sensors
{
    public class RgbwController : ExternalDevice
    {
        private SyncRefValueSlim<RgbwControllerConfig> config;

        public string UniqueSerialNumber { get; internal set; } = null;

        public RgbwControllerConfig Config
        {
            get
            {
                return (RgbwControllerConfig)config;
            }
            set
            {
                // The load flag is cleared before sending. It is set true again only when
                // ReadConfigData parses a config. A null or failed reply, or a false Status,
                // throws before the local value changes, so the cached config is replaced only
                // after the device accepts the write.
                CheckDisposed();
                ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, false);
                var reply = Owner.SendCommand(value.GetUpdateCommand()) as WriteExternalDeviceCommandResponse;
                if (slControlNetDeviceBase.IsReplyNullOrFailure(reply) || !reply.Status) 
                {
                    //Error, most likely the device does not respond anymore
                    throw new DeviceNotRespondingException(Owner);
                }
                config.SetValue(value);
                NotifyPropertyChanged(nameof(Config));
            }
        }

        public override bool HasConfig => true;
        #region Static

        internal RgbwController(slControlDevice owner) : base(ExternalDeviceType.AdditionalRgbwLight, owner)
        {
        }


        #endregion

        #region Protocol
        /// <summary>
        /// CMD values are used as start registers in requests and to match replies. OFFSETS are
        /// byte positions within a static-info reply.
        /// </summary>
        internal enum CMD : byte
        {
            GET_INFO = 0x00,
            GET_SET_CONFIG_DATA = 0x10
        }

        internal enum OFFSETS : byte
        {
            HARDWARETYPE = 0x00,
            HARDWAREVERSION = 0x02,
            SOFTWAREVERSION = 0x04,
            UNIQUESERIALNUMBER = 0x06,
            CONFIGURATION = 0x10
        }

        /// <summary>
        /// STATIC_DATA is 10 bytes, covering offsets 0 through 9, so the 4-byte serial at offset 6
        /// fits. CONFIG_DATA is 4 bytes.
        /// </summary>
        internal enum LENGTH : int
        {
            STATIC_DATA = 0x0A,
            CONFIG_DATA = 0x04
        }
        #endregion
        /// <summary>
        /// This method checks the length itself, so calling it with a short reply only logs an
        /// error and leaves StaticDataLoaded unchanged.
        /// </summary>
        private void ReadStaticData(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply != null && cmd.Reply.Length >= (int)LENGTH.STATIC_DATA)
            {
                HardwareType = BitConverterLE.ToUInt16(cmd.Reply, (int)OFFSETS.HARDWARETYPE);
                // The higher byte of each pair is the major number. Example: reply[2] = 5 and
                // reply[3] = 1 give version 1.5.
                HardwareVersion = new Version(cmd.Reply[(int)OFFSETS.HARDWAREVERSION + 1], cmd.Reply[(int)OFFSETS.HARDWAREVERSION + 0]);
                FirmwareVersion = new Version(cmd.Reply[(int)OFFSETS.SOFTWAREVERSION + 1], cmd.Reply[(int)OFFSETS.SOFTWAREVERSION + 0]);
                SerialNumber = null; //Not supported by device
                // Bytes 6 through 9 are read little-endian and stored as a decimal string.
                UniqueSerialNumber = BitConverterLE.ToUInt32(cmd.Reply, (int)OFFSETS.UNIQUESERIALNUMBER).ToString();

                NotifyPropertyChanged(nameof(HardwareType));
                NotifyPropertyChanged(nameof(HardwareVersion));
                NotifyPropertyChanged(nameof(FirmwareVersion));
                NotifyPropertyChanged(nameof(SerialNumber));
                NotifyPropertyChanged(nameof(UniqueSerialNumber));
                StaticDataLoaded = true;
            }
            else
            {
                Log.Error("Invalid RGBW controller response received: Too few data bytes");
            }
        }

        


        private void ReadConfigData(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply != null && cmd.Reply.Length >= (int)LENGTH.CONFIG_DATA)
            {
                // Parsing is delegated to RgbwControllerConfig. When it returns null, nothing is
                // stored and the load flag stays as it was.
                RgbwControllerConfig cfg = RgbwControllerConfig.CreateFromCommand(cmd);
                if (cfg != null)
                {
                    ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, true);
                    config.SetValue(cfg);
                    NotifyPropertyChanged(nameof(Config));
                }
            }
        }

        #region Commands
        /// <summary>
        /// 14 registers is STATIC_DATA plus CONFIG_DATA, so a reply to this request reaches the
        /// combined branch of ProcessReceivedCommand.
        /// </summary>
        internal static ReadExternalDeviceCommandRequest GetFullInfoReadCommand() 
        {
            return new ReadExternalDeviceCommandRequest()
            {
                StartRegister = 0,
                RegisterCount = 14
            };
        }
        internal static ReadExternalDeviceCommandRequest GetStaticInfoReadCommand() 
        {
            return new ReadExternalDeviceCommandRequest()
            {
                StartRegister = (byte)CMD.GET_INFO,
                RegisterCount = (int)LENGTH.STATIC_DATA
            };
        }
        internal static ReadExternalDeviceCommandRequest GetConfigReadCommand() 
        {
            return new ReadExternalDeviceCommandRequest()
            {
                StartRegister = (byte)CMD.GET_SET_CONFIG_DATA,
                RegisterCount = (int)LENGTH.CONFIG_DATA
            };
        }

        /// <summary>
        /// The base class asks for config, static and volatile requests separately. This device
        /// answers each of the first two with a single request.
        /// </summary>
        internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[] { GetConfigReadCommand() };
        }

        internal override ReadExternalDeviceCommandRequest [] GetStaticReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[] { GetStaticInfoReadCommand() };
        }

        internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
        {
            return null; //No volatile data at the moment
        }

        /// <summary>
        /// Returns true when the reply matched a known start register and was long enough to
        /// process. A config reply counts as handled even if RgbwControllerConfig returns null.
        /// </summary>
        internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
        {
            bool result = false;
	        // Example: a 10-byte reply at register 0 updates only the static fields, while a
	        // 14-byte reply also passes through ReadConfigData.
	        if (cmd.StartRegister == (byte)CMD.GET_INFO)
	        {
		        //We might receive 10 or 14 registers, depending on the external device mode of the Peripheral Interface
		        if (cmd.Reply != null && cmd.Reply.Length >= (int)LENGTH.STATIC_DATA)
		        {  
			        ReadStaticData(cmd);
			        result = true;
		        }
		        //In case the External Device is being used as RGBW controller we can read the config data in the same response
		        if (cmd.Reply != null && cmd.Reply.Length >= ((int)LENGTH.STATIC_DATA + (int)LENGTH.CONFIG_DATA))
		        {
			        ReadConfigData(cmd);
			        result = true;
		        }
	        }
	        else if (cmd.StartRegister == (byte)CMD.GET_SET_CONFIG_DATA)
	        {
		        // A reply at register 0x10 updates only the configuration.
		        if (cmd.Reply != null && cmd.Reply.Length >= (int)LENGTH.CONFIG_DATA)
		        {
			        ReadConfigData(cmd);
			        result = true;
		        }
	        }
            return result;
        }
        #endregion
    }
}
