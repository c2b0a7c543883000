using Logging;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;

namespace BridaLio.Sensors
{
    /// <summary>
    /// A class that must be used to convert between a percentage and a value between a lower and an upper bound.
    /// </summary>
    public static class ExternalDeviceMathFunctions
    {
        /// <summary>
        /// Converts a percentage into a value between the lower bound and the upper bound.
        /// </summary>
        /// <param name="percentage">The percentage.</param>
        /// <param name="lowerBound">The lower bound.</param>
        /// <param name="upperBound">The upper bound.</param>
        /// <returns>The value between [lowerBound,upperBound].</returns>
        public static int Percentage2Value(double percentage, int lowerBound, int upperBound)
        {
            return Percentage2Value(percentage, lowerBound, upperBound, 0, 100);
        }
        /// <summary>
        /// Converts a value between the lower bound and the upper bound into a percentage.
        /// </summary>
        /// <param name="value">The value between [lowerBound,upperBound].</param>
        /// <param name="lowerBound">The lower bound.</param>
        /// <param name="upperBound">The upper bound.</param>
        /// <returns></returns>
        public static double Value2Percentage(int value, int lowerBound, int upperBound)
        {
            return Value2Percentage(value, lowerBound, upperBound, 0, 100);
        }
        /// <summary>
        /// Converts a percentage into a value between the lower bound and the upper bound.
        /// </summary>
        /// <param name="percentage">The percentage.</param>
        /// <param name="lowerBound">The lower bound.</param>
        /// <param name="upperBound">The upper bound.</param>
        /// <param name="percentageLowerBound">The minimum value of the percentage.</param>
        /// <param name="percentageUpperBound">The maximum value of the percentage.</param>
        /// <returns>The value between [lowerBound,upperBound].</returns>
        public static int Percentage2Value(double percentage, int lowerBound, int upperBound, int percentageLowerBound, int percentageUpperBound)
        {
            // Anything at or beyond either percentage bound is clamped to the matching value
            // bound, so the result always lies in [lowerBound,upperBound].
            if (percentage >= percentageUpperBound)
                return upperBound;
            if (percentage <= percentageLowerBound)
                return lowerBound;

            // Both bounds are tested first, so a percentage range of zero width never reaches this
            // division. Example: 50 % of [10,20] gives 50*10/100+10 = 15. Math.Round rounds halves
            // to even by default, so 25 % of [0,10] = 2.5 gives 2, not 3.
            return (int)Math.Round((percentage - percentageLowerBound) * (upperBound - lowerBound) / (double)(percentageUpperBound - percentageLowerBound) + lowerBound);
        }
        /// <summary>
        /// Converts a value between the lower bound and the upper bound into a percentage.
        /// </summary>
        /// <param name="value">The value between [lowerBound,upperBound].</param>
        /// <param name="lowerBound">The lower bound.</param>
        /// <param name="upperBound">The upper bound.</param>
        /// <param name="percentageLowerBound">The minimum value of the percentage.</param>
        /// <param name="percentageUpperBound">The maximum value of the percentage.</param>
        /// <returns></returns>
        public static double Value2Percentage(int value, int lowerBound, int upperBound, int percentageLowerBound, int percentageUpperBound)
        {
            // The result is scaled first and clamped afterwards, so a value outside
            // [lowerBound,upperBound] still maps into the percentage range. Example: 15 in [10,20]
            // gives 100*5/10+0 = 50; 25 in [10,20] gives 150, which is clamped to 100.
            double newValue = (double)(percentageUpperBound - percentageLowerBound) * (value - lowerBound) / (upperBound - lowerBound) + percentageLowerBound;
            if (newValue >= percentageUpperBound)
                return percentageUpperBound;
            if (newValue <= percentageLowerBound)
                return percentageLowerBound;

            return newValue;
        }
    }
    /// <summary>
    /// Ralab motion sensor.
    /// </summary>
    public class RalabMotionSensor : ExternalDevice
    {
        internal const byte STATIC_START_REGISTER = 0;
        internal const byte STATIC_REGISTER_COUNT = 11;

        internal const byte STATIC_FWVERSION_OFFSET = 0;
        internal const byte STATIC_SERIAL_OFFSET = 2;
        internal const byte STATIC_HWTYPE_OFFSET = 3;
        internal const byte STATIC_HWVERSION_OFFSET = 5;
        internal const byte STATIC_UNIQUE_SERIAL_OFFSET = 7;

        /// <summary>
        /// The sensor's configuration.
        /// </summary>
        public RalabMotionSensorConfig Config
        {
            get
            {
                return (RalabMotionSensorConfig)config;
            }
            set
            {
                CheckDisposed();
                // The owner is marked as not loaded for the config before the write, and a failed
                // write leaves it that way.
                ownerLoadStateSetCallback(DeviceProperties.ExternalDeviceConfig, false);
                WriteExternalDeviceCommandResponse response = null;
                // The legacy test reads the owner's firmware, not the sensor's. The command format
                // therefore depends on the light controller.
                if (IsLegacyRalabVersion(Owner))
                    response = Owner.SendCommand(value.GetUpdateCommandLegacy()) as WriteExternalDeviceCommandResponse;
                else
                    response = Owner.SendCommand(value.GetUpdateCommand()) as WriteExternalDeviceCommandResponse;

                // The local copy is updated only after the device confirms the write. A null,
                // failed or negative reply throws and leaves the cached Config unchanged.
                if (slControlNetDeviceBase.IsReplyNullOrFailure(response) || !response.Status)
                    throw new DeviceNotRespondingException(Owner);
                config.SetValue(value);
                NotifyPropertyChanged("Config");
            }
        }
        /// <summary>
        /// The sensor's classification.
        /// </summary>
        public RalabMotionSensorClassification Classification
        {
            get
            {
                return (RalabMotionSensorClassification)classification;
            }
            set
            {
                CheckDisposed();
                // The classification write marks the config load state, not a separate
                // classification state.
                ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, false);
                WriteExternalDeviceCommandResponse response = null;
                if (IsLegacyRalabVersion(Owner))
                    response = Owner.SendCommand(value.GetUpdateCommandLegacy()) as WriteExternalDeviceCommandResponse;
                else
                    response = Owner.SendCommand(value.GetUpdateCommand()) as WriteExternalDeviceCommandResponse;
                // As with Config, the cached Classification changes only after the device confirms
                // the write. Otherwise an exception is thrown.
                if (slControlNetDeviceBase.IsReplyNullOrFailure(response) || !response.Status)
                    throw new DeviceNotRespondingException(Owner);
                classification.SetValue(value);
                NotifyPropertyChanged("Classification");
            }
        }
        /// <summary>
        /// The sensor's counters.
        /// <para>Use the <see cref="ResetCounters"/> method to clear the counter values.</para>
        /// </summary>
        public RalabMotionSensorCounters Counters
        {
            get
            {
                return counters.Value;
            }
            private set
            {
                counters.SetValue(value);
                NotifyPropertyChanged("Counters");
            }
        }
        /// <summary>
        /// The sensor's last sampled values.
        /// </summary>
        public RalabMotionSensorLastEvent LastEvent
        {
            get
            {
                return (RalabMotionSensorLastEvent)lastEvent;
            }
            private set
            {
                lastEvent.SetValue(value);
                NotifyPropertyChanged("LastEvent");
            }
        }
        public override bool HasConfig
        {
            get
            {
                return true;
            }
        }
        protected SyncRefValueSlim<RalabMotionSensorConfig> config;
        protected SyncRefValueSlim<RalabMotionSensorClassification> classification;
        protected SyncRefValueSlim<RalabMotionSensorCounters> counters;
        protected SyncRefValueSlim<RalabMotionSensorLastEvent> lastEvent;


        /// <summary>
        /// Is the sensor a legacy product (prototype)?
        /// </summary>
        public bool IsLegacy { get { return IsLegacyRalabVersion(Owner); } }

        internal RalabMotionSensor(slControlDevice owner) : base(ExternalDeviceType.Ralab, owner)
        {

        }
        private bool ReadFWVersion(ReadExternalDeviceCommandResponse cmd)
        {
            // The reply must hold at least STATIC_REGISTER_COUNT bytes. The widest read, four
            // bytes at offset 7, ends at byte 10, so 11 bytes cover every offset used below.
            if (cmd.Reply != null && cmd.Reply.Length >= (int)STATIC_REGISTER_COUNT)
            {
                ushort version = BitConverterLE.ToUInt16(cmd.Reply, STATIC_FWVERSION_OFFSET);
                // The firmware version is one little-endian number whose decimal digits give the
                // parts. Example: 305 becomes 3.0.5. Values of 1000 or more put every digit above
                // the last two into the major part.
                FirmwareVersion = new Version(version / 100, (version % 100) / 10, version % 10);
                // The byte after the offset is the major part and the byte at the offset is the
                // minor part.
                HardwareVersion = new Version(cmd.Reply[STATIC_HWVERSION_OFFSET + 1], cmd.Reply[STATIC_HWVERSION_OFFSET]);
                HardwareType = BitConverterLE.ToUInt16(cmd.Reply, STATIC_HWTYPE_OFFSET);
                // The serial number is taken from the unique serial offset, not from
                // STATIC_SERIAL_OFFSET.
                SerialNumber = BitConverterLE.ToUInt32(cmd.Reply, STATIC_UNIQUE_SERIAL_OFFSET).ToString();

                // This is set before the change notifications, so listeners already see the static
                // data as loaded.
                StaticDataLoaded = true;
                NotifyPropertyChanged("FirmwareVersion");
                NotifyPropertyChanged("HardwareVersion");
                NotifyPropertyChanged("HardwareType");
                NotifyPropertyChanged("SerialNumber");
                return true;
            }
            Log.Error("Invalid Ralab motion sensor version response received: Too few data bytes");
            return false;
        }

        /// <summary>
        /// Legacy and current requests use the same start register and count but different request
        /// types.
        /// </summary>
        internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
        {
            if(IsLegacy)
                return new ReadExternalDeviceCommandRequest[] { GetVersionReadCommandLegacy() };
            else
                return new ReadExternalDeviceCommandRequest[] { GetVersionReadCommand() };
        }
        internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
        {
            if (IsLegacy)
                return new ReadExternalDeviceCommandRequest[] { GetConfigReadCommandLegacy() };
            else
                return new ReadExternalDeviceCommandRequest[] { GetConfigReadCommand() };
        }
        internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
        {
            // Classification, counters and last event are requested together as the volatile set.
            // Each reply is routed by ProcessReceivedCommand.
            if (IsLegacy)
                return new ReadExternalDeviceCommandRequest[] { GetClassificationReadCommandLegacy(), GetCountersReadCommandLegacy(), GetLastEventReadCommandLegacy() };
            else
                return new ReadExternalDeviceCommandRequest[] { GetClassificationReadCommand(), GetCountersReadCommand(), GetLastEventReadCommand() };
        }
        internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // The version block is matched by its start register alone. All other replies are
            // tried against each parser in turn, and the first one that returns non-null claims
            // the reply. Changing this order changes which type wins if two parsers accept the
            // same reply.
            if (cmd.StartRegister == STATIC_START_REGISTER)
                return ReadFWVersion(cmd);

            RalabMotionSensorConfig newConfig = RalabMotionSensorConfig.CreateFromCommand(cmd);
            if (newConfig != null)
            {
                config.SetValue(newConfig);
                NotifyPropertyChanged("Config");
                return true;
            }
            RalabMotionSensorClassification newClassification = RalabMotionSensorClassification.CreateFromCommand(cmd);
            if (newClassification != null)
            {
                classification.SetValue(newClassification);
                NotifyPropertyChanged("Classification");
                return true;
            }
            RalabMotionSensorCounters newCounters = RalabMotionSensorCounters.CreateFromCommand(cmd);
            if (newCounters != null)
            {
                // This goes through the private setter so the change notification is raised.
                Counters = newCounters;
                return true;
            }
            RalabMotionSensorLastEvent newLastEvent = RalabMotionSensorLastEvent.CreateFromCommand(cmd);
            if (newLastEvent != null)
            {
                LastEvent = newLastEvent;
                return true;
            }
            return false;
        }
        internal static ReadRalabSensorCommandRequest GetVersionReadCommandLegacy()
        {
            return new ReadRalabSensorCommandRequest()
            {
                StartRegister = STATIC_START_REGISTER,
                RegisterCount = STATIC_REGISTER_COUNT
            };
        }
        internal static ReadRalabSensorCommandRequest GetConfigReadCommandLegacy()
        {
            return RalabMotionSensorConfig.GetReadRequestCommandLegacy();
        }
        internal static ReadRalabSensorCommandRequest GetClassificationReadCommandLegacy()
        {
            return RalabMotionSensorClassification.GetReadRequestCommandLegacy();
        }
        internal static ReadRalabSensorCommandRequest GetCountersReadCommandLegacy()
        {
            return RalabMotionSensorCounters.GetReadRequestCommandLegacy();
        }
        internal static ReadRalabSensorCommandRequest GetLastEventReadCommandLegacy()
        {
            return RalabMotionSensorLastEvent.GetReadRequestCommandLegacy();
        }
        internal static ReadExternalDeviceCommandRequest GetVersionReadCommand()
        {
            return new ReadExternalDeviceCommandRequest()
            {
                StartRegister = STATIC_START_REGISTER,
                RegisterCount = STATIC_REGISTER_COUNT
            };
        }
        internal static ReadExternalDeviceCommandRequest GetConfigReadCommand()
        {
            return RalabMotionSensorConfig.GetReadRequestCommand();
        }
        internal static ReadExternalDeviceCommandRequest GetClassificationReadCommand()
        {
            return RalabMotionSensorClassification.GetReadRequestCommand();
        }
        internal static ReadExternalDeviceCommandRequest GetCountersReadCommand()
        {
            return RalabMotionSensorCounters.GetReadRequestCommand();
        }
        internal static ReadExternalDeviceCommandRequest GetLastEventReadCommand()
        {
            return RalabMotionSensorLastEvent.GetReadRequestCommand();
        }
        /// <summary>
        /// Tells whether the given device is a legacy Ralab sensor or not.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public static bool IsLegacyRalabVersion(slControlDevice device)
        {
            // The legacy range is from 0.152 inclusive to 0.173 exclusive, and only for LightPoint
            // devices. Version compares numerically part by part, so 0.16 falls below 0.152 and is
            // not legacy.
            return device.HWDeviceClass == HWDeviceClasses.LightPoint && device.FirmwareVersion >= new Version("0.152") && device.FirmwareVersion < new Version("0.173");
        }
        /// <summary>
        /// Resets the counters.
        /// <para>This method uses a dedicated command for resetting the values. It is not possible to directly set the counters individually (set their values to 0).</para>
        /// <para>All counters should be reset to 0.</para>
        /// </summary>
        public bool ResetCounters()
        {
            CheckDisposed();
            // The volatile state is marked not loaded so the counters are read again after the
            // reset.
            ownerLoadStateSetCallback?.Invoke(DeviceProperties.Volatile, false);
            WriteExternalDeviceCommandResponse response = null;

            // A failed reset returns false rather than throwing. The cached Counters are not
            // cleared here; they change only when a later volatile read is processed.
            if (IsLegacyRalabVersion(Owner))
                response = Owner.SendCommand(RalabMotionSensorCounters.GetResetRequestCommandLegacy()) as WriteExternalDeviceCommandResponse;
            else
                response = Owner.SendCommand(RalabMotionSensorCounters.GetResetRequestCommand()) as WriteExternalDeviceCommandResponse;
            return !slControlNetDeviceBase.IsReplyNullOrFailure(response) && response.Status;
        }
        /// <summary>
        /// Verifies that the firmware version is compatible with the sensor's features in Config.
        /// </summary>
        /// <returns></returns>
        public bool IsRalabFirmwareCompatibleWithConfig()
        {
            // This uses the sensor's own FirmwareVersion, which is filled by ReadFWVersion. It is
            // not the owner's version used by the legacy test.
            return FirmwareVersion >= new Version("3.0.5");
        }
    }
}
