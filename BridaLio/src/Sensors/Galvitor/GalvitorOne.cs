/*
 * Reads a motion sensor's version, ID, serial and configuration through the owner device and
 * writes configuration back to it. The owner sends the requests built by GetStaticReadCommands and
 * GetConfigReadCommands, then passes each reply to ProcessReceivedCommand. That method checks the
 * leading status byte, updates IsInBootloaderMode, strips the byte and routes the rest by
 * StartRegister to ReadVersion, ReadID, ReadSerial or configuration parsing. The parsed values
 * live in shared properties: IdentificationID and SupportsBootloader are computed from
 * IdentificationString on each read. Configuration writes go through the InternalConfig setter,
 * which stores the value only after the device confirms the write.
 */
using Logging;

using System;
using System.Linq;
using System.Text;

using BridaLio.Utils;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.Sensors.Galvitor
{
    /// <summary>
    /// Galvitor motion sensor: every reply starts with one status byte, which ProcessReceivedCommand
    /// strips before the Read* methods see the data.
    /// </summary>
    public class GalvitorOne : GalvitorMotionSensor
    {
        #region Contants

        /// <summary>
        /// Command codes sent as StartRegister of a read request; ProcessReceivedCommand switches
        /// on the same values to pick a parser.
        /// </summary>
        internal enum GalvitorCmd : byte
        {
            OS_RESET            = 0x02,
            GET_VERSION         = 0x03,
            GET_SERIAL          = 0x04,
            GET_ID              = 0x05,
            GET_STATUS          = 0x20,
            GET_CONFIG_DATA     = 0x21,
            WRITE_CONFIG_DATA   = 0x22,
            READ_FFT            = 0x23,
            READ_BG_PICTURE     = 0x24,
            READ_ADC_DATA       = 0x25,
            RESET_CONFIG_DATA   = 0x26
        }

        /// <summary>
        /// Bit fields of the reply status byte, e.g. 0x85 has the error flag set with error code 5,
        /// while 0x40 is a bootloader-mode reply without error.
        /// </summary>
        internal enum GalvitorResponseStatusMasks : byte
        {
            ERROR_FLAG          = 0x80,
            BOOTLOADER_FLAG     = 0x40,
            ERROR_CODE          = 0x3F
        }

        /// <summary>
        /// Every read request asks for one register more than its payload length to make room for
        /// this status byte.
        /// </summary>
        internal const byte RESPONSE_STATUS_LENGTH      = 1;
        /// <summary>
        /// Version payload layout: hardware byte, firmware major, firmware minor, then a two-byte
        /// private number at offsets 3 and 4.
        /// </summary>
        internal const byte VERSION_LENGTH              = 5;
        internal const byte VERSION_HW_OFFSET           = 0;
        internal const byte VERSION_FW_MAJOR_OFFSET     = 1;
        internal const byte VERSION_FW_MINOR_OFFSET     = 2;        
        internal const byte VERSION_FW_PRIVATE_OFFSET   = 3;
        internal const byte ID_LENGTH                   = 8;
        internal const byte SERIAL_LENGTH               = 12;
        internal const byte CONFIG_DATA_LENGTH          = 26;
        internal const byte STATUS_LENGTH               = 8;

        internal const byte FFT_LENGTH  = 6;
        internal const byte FFT_MAX_LENGTH = 240;

        internal const byte BG_PICTURE_LENGTH_TX    = 6;
        internal const byte BG_PICTURE_MAX_LENGTH_RX = 240;

        internal const byte ADC_DATA_LENGTH_TX      = 6;
        internal const byte ADC_DATA_MAX_LENGTH_RX  = 240;

        #endregion Contants

        #region Fields

        /// <summary>
        /// Latest known configuration, replaced either by a confirmed write in InternalConfig or by
        /// a parsed configuration reply.
        /// </summary>
        private SyncRefValueSlim<GalvitorOneConfig> config;
        
        #endregion Fields

        #region Properties
        public override GalvitorVersion GalvitorVersion { get; protected set; }

        public override string IdentificationString { get; protected set; }
               
        public override ushort IdentificationID
        {
            get
            {
                // Empty IDs and IDs shorter than four characters both give 0.
                if (String.IsNullOrEmpty(IdentificationString))
                    return 0;

                if (IdentificationString.Length < 4)
                    return 0;

                if (IsASCII(IdentificationString))
                {
                    // Sensor stores ID as ASCII values in the PIR outout string, we take the last 4
                    // characters as string and use my math to convert the 4 ASCII values to HEX numbers                    
                    UInt16.TryParse(IdentificationString.Substring(IdentificationString.Length - 4, 4), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out UInt16 result);
                    // If the last four characters are not valid hex, TryParse leaves result at 0,
                    // so 0 is returned; e.g. a string ending in "0085" gives 0x85.
                    return result;
                }
                else
                {
                    try
                    {
                        // Sensor stores ID in 2*8bit Ascii => 2nd Byte 1st Byte in the PIR output string. Take the last two bytes and convert them in one uint16_t
                        var buffer = System.Text.Encoding.Unicode.GetBytes(IdentificationString);
                        // Encoding.Unicode is UTF-16LE, so on a little-endian machine this yields
                        // the UTF-16 code of the last character; any exception gives 0.
                        return BitConverter.ToUInt16(buffer, buffer.Length - 2);
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }
            protected set
            {
                // Stores four uppercase hex digits, e.g. 0x85 becomes "0085", which the ASCII
                // branch of the getter parses back to 0x85.
                IdentificationString = value.ToString("X4");
            }
        }

        private bool IsASCII(string value)
        {
            // A string is ASCII when none of its characters is above 127
            return !value.Any(x => x > 127);
        }

        public override GalvitorMotionSensorConfig Config
        {
            get
            {
                return this.InternalConfig;
            }
            set
            {
                // Values that are not GalvitorOneConfig are ignored without an error.
                if (value is GalvitorOneConfig cfg)
                {
                    this.InternalConfig = cfg;
                }
            }
        }
        public GalvitorOneConfig InternalConfig
        {
            get 
            {
                // Reads the cached value only; no request is sent to the device.
                return (GalvitorOneConfig)this.config;
            }
            set
            {
                // Throws before anything is sent if the sensor is already disposed.
                CheckDisposed();
                
                var response = Owner.SendCommand(value.GetUpdateCommand()) as WriteExternalDeviceCommandResponse;
                // A null reply, a failure reply or a false Status all throw, and the cached config
                // and change notification are skipped, so a failed write leaves Config unchanged.
                if (slControlNetDeviceBase.IsReplyNullOrFailure(response) || !response!.Status)
                {
                    throw new DeviceNotRespondingException(Owner);
                }

                this.config.SetValue(value);

                NotifyPropertyChanged(nameof(Config));
            }
        }
        public override bool HasConfig { get { return true; } }

        public override bool IsInBootloaderMode { get; protected set; }

        public override bool SupportsBootloader
        {
            get
            {                
                // Bounds are inclusive: an ID of 0x85 supports the bootloader, 0xA0 does not.
                return IdentificationID >= 0x80 && IdentificationID <= 0x9F;
            }
        }

        #endregion Properties

        #region Constructor

        internal GalvitorOne(ExternalDeviceType type, slControlDevice owner) : base(type, owner)
        {
            
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Expects the reply with the status byte already removed; e.g. payload 02 01 04 xx xx
        /// gives hardware 2 and firmware 1.4.
        /// </summary>
        private void ReadVersion(ReadExternalDeviceCommandResponse cmd)
        {
            if(cmd.Reply != null && cmd.Reply.Length == VERSION_LENGTH)
            {                
                this.GalvitorVersion = new GalvitorVersion(
                    cmd.Reply[VERSION_HW_OFFSET],
                    cmd.Reply[VERSION_FW_MAJOR_OFFSET],
                    cmd.Reply[VERSION_FW_MINOR_OFFSET],
                    BitConverterLE.ToUInt16(cmd.Reply, VERSION_FW_PRIVATE_OFFSET));

                // Only major and minor go into FirmwareVersion; the private number stays in
                // GalvitorVersion only.
                this.FirmwareVersion = new Version(this.GalvitorVersion.Major, this.GalvitorVersion.Minor);
                this.HardwareVersion = new Version(this.GalvitorVersion.HW, 0);
                // Static data counts as loaded after a valid version reply alone, whatever the ID
                // and serial replies contain.
                this.StaticDataLoaded = true;

                NotifyPropertyChanged(nameof(GalvitorVersion));
                NotifyPropertyChanged(nameof(FirmwareVersion));
                NotifyPropertyChanged(nameof(HardwareVersion));
            }
            else
            {
                Log.Error("Invalid Galvitor motion sensor version response received: Too many or few data bytes");
            }

        }
        /// <summary>
        /// Zero bytes are dropped rather than ending the string, so the result can be shorter than
        /// eight characters, which changes the last four characters that IdentificationID reads.
        /// </summary>
        private void ReadID(ReadExternalDeviceCommandResponse cmd)
        {
            if(cmd.Reply != null && cmd.Reply.Length == ID_LENGTH)      
            {
                StringBuilder builder = new();   
                
                foreach (var item in cmd.Reply)
                {
                    if(item != 0)
                        builder.Append(Convert.ToChar(item));                    
                }

                IdentificationString = builder.ToString();
                NotifyPropertyChanged(nameof(IdentificationString));

                return;
            }

            Log.Error("Invalid Galvitor motion sensor ID response received: Too many or few data bytes");
        }
        /// <summary>
        /// Each of the twelve bytes becomes two uppercase hex digits, giving a 24-character serial,
        /// e.g. bytes 0A FF start it with "0AFF".
        /// </summary>
        private void ReadSerial(ReadExternalDeviceCommandResponse cmd)
        {
            if(cmd.Reply != null && cmd.Reply.Length == SERIAL_LENGTH)
            {
                StringBuilder builder = new();

                foreach (var item in cmd.Reply)
                {                    
                    builder.AppendFormat("{0:X2}", item);         
                }

                SerialNumber = builder.ToString();    
                NotifyPropertyChanged(nameof(SerialNumber));
            }
            else
            {
                Log.Error("Invalid Galvitor motion sensor serial response received: Too many or few data bytes");
            }
        }
        
        /// <summary>
        /// The read request is sent only after the reset succeeds; a failure in either step throws
        /// DeviceNotRespondingException.
        /// </summary>
        public override void RestoreDefaultConfig()
        {
            // Send reset
            var response = Owner.SendCommand(GetRestoreDefaultConfigCommand()) as ReadExternalDeviceCommandResponse;
            if (slControlNetDeviceBase.IsReplyNullOrFailure(response) || response!.IsInvalidOrFailureResponse)
            {
                throw new DeviceNotRespondingException(Owner);
            }
            // Read new config
            response = Owner.SendCommand(GalvitorOneConfig.GetReadRequestCommand()) as ReadExternalDeviceCommandResponse;
            if (slControlNetDeviceBase.IsReplyNullOrFailure(response) || response!.IsInvalidOrFailureResponse)
            {
                throw new DeviceNotRespondingException(Owner);
            }
        }

        internal static ReadExternalDeviceCommandRequest GetVersionReadCommand()
        {
            // Asks for six registers, which after the status byte is stripped leaves the five
            // bytes ReadVersion requires.
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = (byte)GalvitorCmd.GET_VERSION,
                RegisterCount = VERSION_LENGTH + 1
            };
        }
        internal static ReadExternalDeviceCommandRequest GetIdReadCommand()
        {
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = (byte)GalvitorCmd.GET_ID,
                RegisterCount = ID_LENGTH + 1
            };
        }
        internal static ReadExternalDeviceCommandRequest GetSerialReadCommand()
        {
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = (byte)GalvitorCmd.GET_SERIAL,
                RegisterCount = SERIAL_LENGTH + 1
            };
        }
        internal static ReadExternalDeviceCommandRequest GetRestoreDefaultConfigCommand()
        {
            return GalvitorOneConfig.GetRestoreDefaultConfigCommand();
        }
        
        #region Sensor <-> Device interface
        /// <summary>
        /// These three requests each produce a reply that the switch in ProcessReceivedCommand
        /// sends to its own parser.
        /// </summary>
        internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                GetVersionReadCommand(),
                GetIdReadCommand(),
                GetSerialReadCommand()
            };
        }

        internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[] 
            { 
                GalvitorOneConfig.GetReadRequestCommand() 
            };
        }

        internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
        {
            // Returns null rather than an empty array, as this sensor defines no volatile read
            // requests.
            return null;
        }
        
        /// <summary>
        /// Requires a non-empty Reply, since byte 0 is read without a length check. Returns false
        /// only when the error flag is set; all other replies return true, including configuration
        /// replies that CreateFromCommand does not recognise.
        /// </summary>
        internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // Check if we can process the response data

            if ((cmd.Reply[0] & (byte)GalvitorResponseStatusMasks.ERROR_FLAG) == (byte)GalvitorResponseStatusMasks.ERROR_FLAG)
            {
                byte errorCode = (byte)(cmd.Reply[0] & (byte)GalvitorResponseStatusMasks.ERROR_CODE);
                Log.Debug(string.Format("Galvitor sensor contains an error with code: {0}", errorCode));
                return false;
            }   
            if ((cmd.Reply[0] & (byte)GalvitorResponseStatusMasks.BOOTLOADER_FLAG) == (byte)GalvitorResponseStatusMasks.BOOTLOADER_FLAG)
            {
                Log.Debug("Galvitor sensor is in bootloader mode");
                // The bootloader state is refreshed on every reply that is not an error.
                IsInBootloaderMode = true;
            }else
            {
                IsInBootloaderMode = false;
            }

            // Remove the response status byte and everything from here on out is actually the sensor data
            cmd.Reply = cmd.Reply.Skip(1).ToArray();

            // The status byte has already been removed here, so every parser sees payload bytes
            // only.
            switch (cmd.StartRegister)
            {
                // Versions and ID's are reported by the sensors, request allways from the sensor
                case (byte)GalvitorCmd.GET_VERSION:
                    {
                        this.ReadVersion(cmd);
                        return true;
                    }                    
                case (byte)GalvitorCmd.GET_ID:
                    {
                        this.ReadID(cmd);
                        return true;
                    }
                case (byte)GalvitorCmd.GET_SERIAL:
                    {
                        this.ReadSerial(cmd);
                        return true;
                    }
                default:                
                    {
                        // Any register not matched above is offered to the configuration parser,
                        // which returns null when it does not recognise the reply.
                        var galvitorCfg = GalvitorOneConfig.CreateFromCommand(cmd);
                        if (galvitorCfg != null)
                        {
                            // The owner is told the configuration is loaded before the new value
                            // is stored and announced.
                            this.ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, true);
                            this.config.SetValue(galvitorCfg);
                            NotifyPropertyChanged(nameof(Config));                            
                            return true;
                        }
                        
                        // An unrecognised reply leaves the stored configuration as it was.
                        break;
                    }
            }

            return true;
        }
        #endregion
        #endregion Methods
    }
}
