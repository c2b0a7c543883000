using Logging;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BridaLio.Sensors
{
    /// <summary>
    /// Encapsulates the combined hardware and software versions of the Galvitor motion sensor
    /// </summary>
    public class GalvitorVersion
    {
        /// <summary>
        /// Hardware version
        /// </summary>
        public int HW { get; }

        /// <summary>
        /// Major software version
        /// </summary>
        public int Major { get; }

        /// <summary>
        /// Minor software version
        /// </summary>
        public int Minor { get; }

        /// <summary>
        /// Private software version
        /// </summary>
        public int Private { get; }

        public GalvitorVersion(int hwVersion, int majorVersion, int minorVersion, int privateVersion)
        {
            HW = hwVersion;
            Major = majorVersion;
            Minor = minorVersion;
            Private = privateVersion;
        }

        /// <summary>
        /// Converts the GalvitorVersion as string in this format: '[HW].[Major].[Minor]-[Private]'
        /// </summary>
        /// <returns>String in the following format: '[HW].[Major].[Minor]-[Private]'</returns>
        public override string ToString()
        {
            return $"{HW}.{Major}.{Minor}-{Private}";
        }
    }

    /// <summary>
    /// Represents a device instance of a galvitor motion sensor device
    /// </summary>
    public class GalvitorMotionSensor : ExternalDevice
    {
        #region commands

        internal enum GalvitorCmd : byte
        {
            OS_RESET = 0x02,
            GET_VERSION = 0x03,
            GET_SERIAL = 0x04,
            GET_ID = 0x05,
            GET_STATUS = 0x20,
            GET_CONFIG_DATA = 0x21,
            WRITE_CONFIG_DATA = 0x22,
            READ_FFT = 0x23,
            READ_BG_PICTURE = 0x24,
            READ_ADC_DATA = 0x25,
            RESET_CONFIG_DATA = 0x26
        }

        internal enum GalvitorResponseStatusMasks : byte
        {
            ERROR_FLAG = 0x80,
            BOOTLOADER_FLAG = 0x40,
            ERROR_CODE = 0x3F
        }

        #endregion

        #region constants

        // Response constants
        internal const byte RESPONSE_STATUS_LENGTH = 1;

        internal const byte VERSION_LENGTH = 5;
        internal const byte VERSION_HW_OFFSET = 0;
        internal const byte VERSION_FW_MAJOR_OFFSET = 1;
        internal const byte VERSION_FW_MINOR_OFFSET = 2;
        internal const byte VERSION_FW_PRIVATE_OFFSET = 3;

        internal const byte ID_LENGTH = 8;

        internal const byte SERIAL_LENGTH = 12;

        internal const byte CONFIG_DATA_LENGTH = 26;

        internal const byte STATUS_LENGTH = 8;

        internal const byte FFT_LENGTH = 6;
        internal const byte FFT_MAX_LENGTH = 240;

        internal const byte BG_PICTURE_LENGTH_TX = 6;
        internal const byte BG_PICTURE_MAX_LENGTH_RX = 240;

        internal const byte ADC_DATA_LENGTH_TX = 6;
        internal const byte ADC_DATA_MAX_LENGTH_RX = 240;

        #endregion

        #region fields

        private SyncRefValueSlim<GalvitorMotionSensorConfig> config;

        #endregion

        #region properties

        /// <summary>
        /// Gets the Galvitor version of the device
        /// </summary>
        public GalvitorVersion GalvitorVersion { get; set; }

        /// <summary>
        /// Gets the identification string of the device
        /// </summary>
        public string IdentificationString { get; set; }

        /// <summary>
        /// Gets the identification ID of the device,
        /// using the last 2 bytes of the ID string
        /// </summary>
        public ushort IdentificationID
        {
            get
            {
                //If ID is empty return invalid
                if (string.IsNullOrEmpty(IdentificationString))
                {
                    return 0;
                }

                //If ID string is too short, return invalid
                if (IdentificationString.Length < 4)
                {
                    return 0;
                }

                //ASCII encodings:
                //String may be either HEX ASCII decimal or unicode bytes
                //ASCII hex strings are 0x00 - 0x7F, assuming no overflow
                //Unicode char array is double hex array size
                //We perform a simple detection based on highest values
                if (IsASCII(IdentificationString))
                {
                    // Takes the last four characters as hex, so "LX0081" gives 0x0081. If the
                    // parse fails, tid is 0, the same value used for invalid IDs.
                    ushort.TryParse(IdentificationString.Substring(IdentificationString.Length - 4, 4),
                        NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var tid);

                    return tid;
                }
                else
                {
                    try
                    {
                        //Unicode version - Convert to chars
                        var data = Encoding.Unicode.GetBytes(IdentificationString);

                        //Valid ID string probably has:
                        //2 bytes per char
                        //8-10 chars
                        //2 unicode nulls (00 00) at the end, since only 8 hex chars used
                        //Therefore, the 2 bytes at the end are probably the galvitor ID hex
                        return BitConverter.ToUInt16(data, data.Length - 2);
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Determine if a string value is ASCII or unicode compatible
        /// </summary>
        /// <param name="value">String to test</param>
        /// <returns>True if ASCII value</returns>
        private bool IsASCII(string value)
        {
            return !value.Any(x => x > 127);
        }

        /// <summary>
        /// Gets or sets the configuration of the device
        /// <para>A writing operation results in forwarding the configuration data to the device and then
        /// reverting the properties back to the parameters given during instance creation</para>
        /// </summary>
        public GalvitorMotionSensorConfig Config
        {
            get
            {
                // Cast through SyncRefValueSlim. The getter performs no disposed check.
                return (GalvitorMotionSensorConfig)this.config;
            }
            set
            {
                // Runs before any send, so a disposed instance never contacts the device.
                this.CheckDisposed();

                //Send new config command
                var response = this.Owner.SendCommand(value.GetUpdateCommand())
                    as WriteExternalDeviceCommandResponse;

                // Checks the transport reply first and then the device's own status. The local
                // cache is only updated after both succeed, so a failed write leaves Config
                // unchanged.
                if (response.IsReplyNullOrFailure() || !response.Status)
                {
                    throw new DeviceNotRespondingException(this.Owner);
                }

                this.config.SetValue(value);
                this.NotifyPropertyChanged(nameof(this.Config));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has a configuration
        /// </summary>
        public override bool HasConfig
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether galvitor sensor is marked for bootloader update
        /// </summary>
        public bool IsInBootloaderMode { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether galvitor sensor supports bootloader updates
        /// </summary>
        public bool SupportsBootloader => (this.IdentificationID >= 0x80 && this.IdentificationID <= 0x9F);
        #endregion

        #region constructors

        /// <summary>
        /// Settings constructor
        /// </summary>
        internal GalvitorMotionSensor(ExternalDeviceType type, slControlDevice owner)
            : base((type == ExternalDeviceType.Galvitor) ? ExternalDeviceType.Galvitor : ExternalDeviceType.GalvitorNewHw, owner)
        {

        }

        #endregion

        #region methods

        /// <summary>
        /// Retrieve data from version response command
        /// </summary>
        private void ReadVersion(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply != null && cmd.Reply.Length == VERSION_LENGTH)
            {
                // Reply bytes 0 to 2 give HW, major and minor. Bytes 3 and 4 form the
                // little-endian private version, so 01 02 03 34 12 reads as 1.2.3-4660.
                GalvitorVersion = new GalvitorVersion(cmd.Reply[VERSION_HW_OFFSET], cmd.Reply[VERSION_FW_MAJOR_OFFSET],
                    cmd.Reply[VERSION_FW_MINOR_OFFSET], BitConverterLE.ToUInt16(cmd.Reply, VERSION_FW_PRIVATE_OFFSET));

                // Private and the HW minor are not carried into these Versions. Only ToString of
                // GalvitorVersion shows the private part.
                this.FirmwareVersion = new Version(this.GalvitorVersion.Major, this.GalvitorVersion.Minor);
                this.HardwareVersion = new Version(this.GalvitorVersion.HW, 0);

                this.StaticDataLoaded = true;

                this.NotifyPropertyChanged(nameof(this.GalvitorVersion));
                this.NotifyPropertyChanged(nameof(this.FirmwareVersion));
                this.NotifyPropertyChanged(nameof(this.HardwareVersion));
            }
            else
            {
                Log.Error("Invalid Galvitor motion sensor version response received: Too many or few data bytes");
            }
        }

        /// <summary>
        /// Retrieve data from id response command
        /// </summary>
        /// <param name="cmd">ID command response datagram</param>
        private void ReadID(ReadExternalDeviceCommandResponse cmd)
        {
            // Needs exactly 8 payload bytes after the status byte is removed. Any other length
            // logs an error and keeps the old IdentificationString.
            if (cmd.Reply != null && cmd.Reply.Length == ID_LENGTH)
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte value in cmd.Reply)
                {
                    // Do not append unused trailing '\0' characters
                    if (value == 0)
                    {
                        // Zero bytes are skipped anywhere, not just at the end. So 41 00 42
                        // becomes "AB", which shifts the last-four-char slice used by
                        // IdentificationID.
                        continue;
                    }
                    // Each byte maps to the char of the same code (0 to 255), so bytes above 0x7F
                    // make IsASCII false.
                    sb.Append(Convert.ToChar(value));
                }
                this.IdentificationString = sb.ToString();

                this.NotifyPropertyChanged(nameof(this.IdentificationString));
            }
            else
            {
                Log.Error("Invalid Galvitor motion sensor ID response received: Too many or few data bytes");
            }
        }

        /// <summary>
        /// Retrieve data from serial response command
        /// </summary>
        /// <param name="cmd">Serial command response datagram</param>
        private void ReadSerial(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.Reply != null && cmd.Reply.Length == SERIAL_LENGTH)
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte value in cmd.Reply)
                {
                    // Two uppercase hex digits per byte, so 12 bytes always give a 24-char serial,
                    // e.g. 0A FF becomes "0AFF".
                    sb.AppendFormat("{0:X2}", value);
                }
                this.SerialNumber = sb.ToString();

                this.NotifyPropertyChanged(nameof(this.SerialNumber));
            }
            else
            {
                Log.Error("Invalid Galvitor motion sensor serial response received: Too many or few data bytes");
            }
        }

        /// <summary>
        /// Restore default config settings of sensor
        /// </summary>
        public void RestoreDefaultConfig()
        {
            //Force reset on device side
            var response = this.Owner.SendCommand(GetRestoreDefaultConfigCommand())
                as ReadExternalDeviceCommandResponse;

            // The restore step must succeed before the read-back; otherwise the read would fetch
            // the old settings.
            if (response.IsReplyNullOrFailure() || response.IsInvalidOrFailureResponse)
            {
                throw new DeviceNotRespondingException(this.Owner);
            }

            //Retrieve new config into local cache via read operation
            response = this.Owner.SendCommand(GalvitorMotionSensorConfig.GetReadRequestCommand())
                as ReadExternalDeviceCommandResponse;

            if (response.IsReplyNullOrFailure() || response.IsInvalidOrFailureResponse)
            {
                throw new DeviceNotRespondingException(this.Owner);
            }
        }

        /// <summary>
        /// Gets the version read command
        /// </summary>
        internal static ReadExternalDeviceCommandRequest GetVersionReadCommand()
        {
            return new ReadExternalDeviceCommandRequest()
            {
                //Read 5 bytes starting from version HW
                StartRegister = (byte)GalvitorCmd.GET_VERSION,
                RegisterCount = VERSION_LENGTH + 1 // Plus 1 byte for mandatory status byte
            };
        }

        /// <summary>
        /// Gets the ID read command
        /// </summary>
        internal static ReadExternalDeviceCommandRequest GetIdReadCommand()
        {
            return new ReadExternalDeviceCommandRequest()
            {
                //Read 8 ID bytes
                StartRegister = (byte)GalvitorCmd.GET_ID,
                RegisterCount = ID_LENGTH + 1 // Plus 1 byte for mandatory status byte
            };
        }

        /// <summary>
        /// Gets the serial read command
        /// </summary>
        internal static ReadExternalDeviceCommandRequest GetSerialReadCommand()
        {
            return new ReadExternalDeviceCommandRequest()
            {
                //Read 12 serial bytes
                StartRegister = (byte)GalvitorCmd.GET_SERIAL,
                RegisterCount = SERIAL_LENGTH + 1 // Plus 1 byte for mandatory status byte
            };
        }

        /// <summary>
        /// Gets the restore default config command
        /// </summary>
        internal static ReadExternalDeviceCommandRequest GetRestoreDefaultConfigCommand()
        {
            return GalvitorMotionSensorConfig.GetRestoreDefaultConfigCommand();
        }

        /// <summary>
        /// Creates a series of READ commands that can be executed at any time and
        /// retrieves essential device parameters that usually remain static. Updating
        /// static values is discouraged as they are only read once.
        /// </summary>
        internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
        {
            // Static reads are version, ID and serial. Version sets StaticDataLoaded, so the other
            // two may still be pending when that flag turns true.
            return new ReadExternalDeviceCommandRequest[]
            {
                GetVersionReadCommand(),
                GetIdReadCommand(),
                GetSerialReadCommand()
            };
        }

        /// <summary>
        /// Creates a series of READ commands that can be executed at any time after the initialization phase
        /// and retrieve the current configuration of the device. These commands can be re-executed at any
        /// time after the initialization phase.
        /// </summary>
        internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
        {
            return new ReadExternalDeviceCommandRequest[]
            {
                GalvitorMotionSensorConfig.GetReadRequestCommand()
            };
        }

        /// <summary>
        /// Creates a series of READ commands that can be executed at any time
        /// and retrieve all essential device parameters that change frequently. These commands
        /// can be re-executed at any time after the initialization phase.
        /// </summary>
        internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
        {
            // Null rather than an empty array means there are no volatile reads, so callers must
            // check for null.
            return null;
        }

        /// <summary>
        /// Processes incoming command data and returns a value, if the command was recognized. It is not
        /// guaranteed that the data of the command contains valid data. Validity checks must be implemented
        /// directly in this method.
        /// </summary>
        internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
        {
            //Interpret response status byte in front of command response data:
            //Bit 7 = error flag
            //Bit 6 = bootloader flag
            //Bit 0-5 = error code

            //Is error response?
            if ((cmd.Reply[0] & (byte)GalvitorResponseStatusMasks.ERROR_FLAG) == (byte)GalvitorResponseStatusMasks.ERROR_FLAG)
            {
                // The low six bits hold the code, so 0x85 gives error code 5 and 0xC3 gives code 3
                // with the bootloader bit also set.
                byte tErrCode = (byte)(cmd.Reply[0] & (byte)GalvitorResponseStatusMasks.ERROR_CODE);
                Log.Debug($"Galvitor sensor contains an error with code: {tErrCode}");
                return false;
            }

            //Is in bootloader mode?
            if ((cmd.Reply[0] & (byte)GalvitorResponseStatusMasks.BOOTLOADER_FLAG) == (byte)GalvitorResponseStatusMasks.BOOTLOADER_FLAG)
            {
                Log.Debug("Galvitor sensor is in bootloader mode");
                this.IsInBootloaderMode = true;
            }
            else
            {
                this.IsInBootloaderMode = false;
            }

            //Remove status byte from response payload for further processing
            cmd.Reply = cmd.Reply.Skip(1).ToArray();

            //Process commands
            int startRegister = cmd.StartRegister;
            switch (startRegister)
            {
                case (int)GalvitorCmd.GET_VERSION:
                    {
                        //Version infos
                        this.ReadVersion(cmd);
                        return true;
                    }
                case (int)GalvitorCmd.GET_ID:
                    {
                        //Device ID
                        this.ReadID(cmd);
                        return true;
                    }
                case (int)GalvitorCmd.GET_SERIAL:
                    {
                        //Device serial
                        this.ReadSerial(cmd);
                        return true;
                    }
                default:
                    {
                        // Any start register other than version, ID or serial is handed to the
                        // config parser. A null result is still reported as handled (true), but
                        // then the cache stays unchanged.
                        GalvitorMotionSensorConfig receivedSettings = GalvitorMotionSensorConfig.CreateFromCommand(cmd);
                        if (receivedSettings != null)
                        {
                            //When a complete write procedure took place then the callback assumes
                            //that the device is fully loaded out of the initialization phase. So in
                            //case a write operation was detected, we forward this piece of information
                            //to the callback, so the device does NOT need to be reinitialized.
                            this.ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, true);

                            //Update config current property while retaining the readonly value
                            this.config.SetValue(receivedSettings);
                            this.NotifyPropertyChanged(nameof(this.Config));
                        }
                        return true;
                    }
            }
        }

        #endregion
    }
}
