/*
 * Holds the device's state as bindable properties that raise PropertyChanged, and pushes writable
 * settings out to the device. Most writable setters store the value locally through an
 * InternalSetX helper. They send it with the matching UpdateX call only when that helper reports a
 * change. If the send fails, they raise the does-not-respond exception, and some restore the
 * previous value first. A few setters reverse the order and store locally only after the device
 * accepts the value. Private setters take values reported by the device, and some getters load
 * their value from the device on first read while it is still null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using System.Timers;
using System.Management;
using System.ComponentModel;
using System.Linq;

using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;

using BridaLio.OperationMode;
using BridaLio.DeviceConfiguration;
using BridaLio.DeviceManagement;
using BridaLio.Sensors;
using BridaLio.TimeZone;
using BridaLio.APLightSwitch;
using BridaLio.Utils;
using Logging;

namespace BridaLio
{
    /// <summary>
    ///   The base control device is hopefully powerful enought to
    ///  handle not only control devices
    /// </summary>
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        #region public properties

        /// <summary>
        /// The device is written first, and the cached mode changes only after
        /// UpdateExtSwitchOperationMode succeeds. A failed write therefore leaves the old mode
        /// visible. Nothing checks whether the value differs, so setting the same mode still sends
        /// a request.
        /// </summary>
        public ExtSwitchOperationMode ExtSwitchOperationMode
        {
            get => extSwitchOpMode;
            set
            {
                if (UpdateExtSwitchOperationMode(value))
                    InternalSetExtSwitchOperationMode(value);
                else
                    RaiseDeviceDoesNotRespondException();
            }
        }

        /// <summary>
        /// Interlocked.Exchange stores the new reading and returns the previous one in a single
        /// step, so the comparison uses exactly the value that was replaced. Because NaN never
        /// equals itself, a NaN reading notifies on every assignment.
        /// </summary>
        public float PCBTemperature
        {
            get => pcbTemperature;
            private set
            {
                if (Interlocked.Exchange(ref pcbTemperature, value) != value)
                {
                    NotifyPropertyChanged("PCBTemperature");
                }
            }

        }

        public float ExtTemperature
        {
            get => extTemperature;
            private set
            {
                if (Interlocked.Exchange(ref extTemperature, value) != value)
                {
                    NotifyPropertyChanged("ExtTemperature");
                }
            }

        }


        /// <summary>
        /// A request is sent only when InternalSetMaxLedTemperature reports a change, so assigning
        /// the current value costs nothing. On a failed send, oldValue is written back before the
        /// exception is raised, which keeps the cache matching the device.
        /// </summary>
        public byte MaxLedTemperature
        {
            get => (byte)maxLedTemperature;
            set
            {
                var oldValue = (byte)maxLedTemperature;
                if (InternalSetMaxLedTemperature(value))
                {
                    if (!UpdateMaxLedTemperature(value))
                    {
                        InternalSetMaxLedTemperature(oldValue);
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }




        /// <summary>
        /// The lux value is converted to a raw byte and only that byte is stored. The getter
        /// converts the byte back, so reading after a write returns the converted value rather than
        /// the exact lux number passed in.
        /// </summary>
        public uint EnvironmentBrightness
        {
            get => BrightnessSensor.ValueToLux(RawEnvironmentBrightness);
            private set
            {
                RawEnvironmentBrightness = BrightnessSensor.LuxToValue(value);
            }
        }




        public byte RawEnvironmentBrightness
        {
            get => (byte)rawEnvironmentBrightness;
            private set
            {
                // The field is an int so that Interlocked.Exchange can be used, and the returned
                // previous value is cast back to byte to compare with the new one.
                var oldVal = (byte)Interlocked.Exchange(ref rawEnvironmentBrightness, (int)value);
                // Without a separate raw local sensor, the same reading is copied into the local
                // brightness property on every assignment, even one with no change, so both pairs
                // of properties stay in step.
                if (!Capabilities.SupportsRawLocalEnvSensor)
                    RawLocalEnvironmentBrightness = value;
                if (value != oldVal)
                {
                    // Both names are raised because the lux property is computed from the raw byte
                    // and has no field of its own. Bindings to either property would go stale if
                    // only one name were raised.
                    NotifyPropertyChanged("EnvironmentBrightness");
                    NotifyPropertyChanged("RawEnvironmentBrightness");
                }
            }
        }


        public uint LocalEnvironmentBrightness
        {
            get => BrightnessSensor.ValueToLux(RawLocalEnvironmentBrightness);
            private set
            {
                RawLocalEnvironmentBrightness = BrightnessSensor.LuxToValue(value);
            }
        }

        public byte RawLocalEnvironmentBrightness
        {
            get => (byte)rawLocalEnvironmentBrightness;
            private set
            {
                var oldVal = (byte)Interlocked.Exchange(ref rawLocalEnvironmentBrightness, (int)value);
                if (value != oldVal)
                {
                    // The lux name is raised together with the raw one for the same reason as in
                    // RawEnvironmentBrightness, since LocalEnvironmentBrightness is derived from
                    // this byte.
                    NotifyPropertyChanged("LocalEnvironmentBrightness");
                    NotifyPropertyChanged("RawLocalEnvironmentBrightness");
                }
            }
        }

        /// <summary>
        /// A nullable comparison is used, so going from null to a value or back counts as a change,
        /// while null to null does not.
        /// </summary>
        public float? AnalogInputVoltage
        {
            get => analogInputVoltage;
            private set
            {
                if (value != analogInputVoltage)
                {
                    analogInputVoltage = value;
                    NotifyPropertyChanged(nameof(AnalogInputVoltage));
                }
            }
        }

        /// <summary>
        /// Maps a signed acceleration byte to an angle in degrees, where 64 stands for 90 degrees
        /// and values past 64 fold back toward 0. For example, 32 gives asin(0.5) = 30°, 64 gives
        /// 90°, and 96 gives asin((128-96)/64) = 30°. On the negative side, -32 falls to the last
        /// branch and gives -30°, -64 also falls there and gives -90°, -96 gives -30°, and -128
        /// gives 0°. Results always lie between -90 and 90.
        /// </summary>
        private static double GetAngleFromAccelerationData(sbyte value)
        {
            if (value >= 0 && value <= 64)
            {
                return Math.Asin(((double)value) / 64.0) * (180.0 / Math.PI);
            }
            else if (value > 64 && value <= 127)
            {
                return Math.Asin((128.0 - ((double)value)) / 64.0) * (180.0 / Math.PI);
            }
            else if (value < -64 && value >= -128)
            {
                return -Math.Asin((128.0 + ((double)value)) / 64.0) * (180.0 / Math.PI);
            }
            else
            {
                return -Math.Asin(-((double)value) / 64.0) * (180.0 / Math.PI);
            }
        }



        /// <summary>
        /// Arrays are compared by reference. Assigning a new array with the same contents still
        /// notifies, while changing elements of the current array in place does not.
        /// </summary>
        public double[] TiltAngles
        {
            get => tiltAngles;
            private set
            {
                if (value != tiltAngles)
                {
                    tiltAngles = value;
                    NotifyPropertyChanged(nameof(TiltAngles));
                }
            }
        }




        public ExternalInputConfiguration ExternalInputConfiguration
        {
            get
            {
                // The configuration is loaded from the device on first read, and only on
                // Gen2-capable devices. On other devices the getter returns null.
                if (externalInputConfiguration == null && Capabilities.SupportsExternalInputsGen2)
                    RefreshExternalInputs();

                return externalInputConfiguration;
            }
            set
            {
                // Unlike most setters in this class, this one throws the unsupported exception
                // directly before anything is changed.
                if (!Capabilities.SupportsExternalInputsGen2) throw new DeviceFWPropertyNotSupportedException(this, nameof(ExternalInputConfiguration));

                // The previous configuration is kept so it can be restored if
                // UpdateExternalInputConfig fails, leaving the cache matching what the device
                // still holds.
                var oldConfig = externalInputConfiguration;
                if (InternalSetExternalInputConfig(value))
                {
                    if (!UpdateExternalInputConfig(value))
                    {
                        InternalSetExternalInputConfig(oldConfig);
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        public DateTime[] AstroClockCalculatedTimes
        {
            get => astroClockCalculatedTimes.Value;
            private set
            {
                // SetValue reports whether the stored times changed. The operation mode is only
                // touched when they did.
                if (astroClockCalculatedTimes.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(AstroClockCalculatedTimes));
                    // If no operation mode exists yet, a new one is created, so the astro callback
                    // always has a mode to attach to.
                    var mode = LedOperationMode ?? new LedOperationMode();
                    // The lambda reads the property each time it is called rather than capturing
                    // the current array, so the mode always sees the latest calculated times.
                    mode.OnRequestAstroClockTimes = () => AstroClockCalculatedTimes;
                    InternalSetLedOperationMode(mode);
                }
            }
        }


        public DeviceSensorConfig SensorConfig
        {
            get => sensorConfig;
            set
            {
                // Zero may be written even without sensor-config support, so clearing every flag
                // never throws. Any nonzero value requires the capability.
                if ((byte)value != 0 && !Capabilities.SupportsSensorConfig) throw new DeviceFWPropertyNotSupportedException(this, nameof(SensorConfig));

                var tmpSensorConfig = sensorConfig;

                // The boolean flag properties below all write through this setter. Each single
                // toggle therefore becomes one device write, with the previous byte restored if
                // that write fails.
                if (InternalSetSensorConfig(value))
                {
                    if (!UpdateSensorConfig(value))
                    {
                        InternalSetSensorConfig(tmpSensorConfig);
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }


        public bool IsEnvBrightnessMaster
        {
            // Bit 0x1 of the sensor-config byte. For example, a config of 0x05 reads as true.
            get => (((byte)SensorConfig) & 0x1) > 0;
            set
            {
                if (value)
                    SensorConfig |= DeviceSensorConfig.IsEnvBrightnessMaster;
                else
                    SensorConfig &= (DeviceSensorConfig)(0xff - 1);
            }
        }


        /// <summary>
        /// The logic is inverted: the bit 0x4 means the local sensor is disabled. Setting true
        /// clears the bit with mask 0xFB, and setting false sets it.
        /// </summary>
        public bool IsEnvBrightnessSensorActive
        {
            get => !SensorConfig.HasFlag(DeviceSensorConfig.DisableLocalBrightnessSensor);
            set
            {
                if (value)
                    SensorConfig &= (DeviceSensorConfig)(0xff - 0x4);
                else
                    SensorConfig |= DeviceSensorConfig.DisableLocalBrightnessSensor;
            }
        }


        /// <summary>
        /// Also inverted: a set 0x8 bit disables filtering. Setting true clears it with mask 0xF7.
        /// </summary>
        public bool IsEnvBrightnessSensorFiltering
        {
            get => !SensorConfig.HasFlag(DeviceSensorConfig.DisableLocalEnvBrightnessFilter);
            set
            {
                if (value)
                    SensorConfig &= (DeviceSensorConfig)(0xff - 0x8);
                else
                    SensorConfig |= DeviceSensorConfig.DisableLocalEnvBrightnessFilter;
            }
        }


        public bool IsGatewayLightSwitchEnabled
        {
            get => (((byte)SensorConfig) & 0x2) > 0;
            set
            {
                // The capability is checked even when clearing the bit, so setting false also
                // throws on unsupported firmware. The getter still reads bit 0x2 on any device.
                if (!Capabilities.SupportsGatewayLightSwitchEnable) throw new DeviceFWPropertyNotSupportedException(this, "IsGatewayLightSwitchEnabled");

                if (value)
                    SensorConfig |= DeviceSensorConfig.GatewayLightSwitchEnabled;
                else
                    SensorConfig &= (DeviceSensorConfig)(0xff - 0x2);
            }
        }


        public bool IsUsingSwitchInsteadButtonEnabled
        {
            get => (((byte)SensorConfig) & 0x10) > 0;
            set
            {
                // As with the gateway flag, both directions require the capability. Setting false
                // clears bit 0x10 with mask 0xEF.
                if (!Capabilities.SupportsUsingSwitchInsteadButton) throw new DeviceFWPropertyNotSupportedException(this, "IsUsingSwitchInsteadButtonEnabled");

                if (value)
                    SensorConfig |= DeviceSensorConfig.UseSwitchInsteadButton;
                else
                    SensorConfig &= (DeviceSensorConfig)(0xff - 0x10);
            }
        }



        public bool LocalMotionActivity
        {
            get => localMotionActivity;
            private set
            {
                if (localMotionActivity != value)
                {
                    localMotionActivity = value;
                    NotifyPropertyChanged("LocalMotionActivity");
                }
            }
        }


        public bool NeighborMotionActivity
        {
            get => neighborMotionActivity;
            private set
            {
                if (neighborMotionActivity != value)
                {
                    neighborMotionActivity = value;
                    NotifyPropertyChanged("NeighborMotionActivity");
                }
            }
        }


        public bool RawLocalMotionActivity
        {
            get => rawLocalMotionActivity;
            private set
            {
                if (rawLocalMotionActivity != value)
                {
                    rawLocalMotionActivity = value;
                    NotifyPropertyChanged("RawLocalMotionActivity");
                }
            }
        }




        /// <summary>
        /// Although this setter is public, it only updates the cached status and notifies. It sends
        /// nothing to the device.
        /// </summary>
        public bool ExtSwitchStatus
        {
            get => extSwitchStatus;
            set
            {
                if (value != extSwitchStatus)
                {
                    extSwitchStatus = value;
                    NotifyPropertyChanged(nameof(ExtSwitchStatus));
                }
            }
        }


        public DateTime DateTime
        {
            get => this.dateTime.Value;
            set
            {
                var tmpValue = this.dateTime.Value;
                // Only a changed time is sent. On failure the previous time is stored back before
                // the exception is raised.
                if (InternalSetDateTime(value))
                {
                    if (!UpdateDateTime(value))
                    {
                        InternalSetDateTime(tmpValue);
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }


        public SLedTimeZoneInfo TimeZone
        {
            get => timeZoneInfo.Value;
            set
            {
                var tmpValue = timeZoneInfo.Value;
                // This follows the same pattern as DateTime: the zone is sent only when changed
                // and restored if the device does not acknowledge it.
                if (InternalSetTimeZone(value))
                {
                    if (!UpdateTimezone(value))
                    {
                        InternalSetTimeZone(tmpValue);
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        public bool? IsBackupBatteryAssembled
        {
            get => isBackupBatteryAssembled;
            set
            {
                if (!Capabilities.SupportsBackupBattery) RaisePropertyNotSupportedException(GlobalStrings.PropertyName_BackupBattery);

                // An equal value returns before anything is sent, so repeated assignments do not
                // cause traffic.
                if (isBackupBatteryAssembled == value) return;

                // The new value is stored and announced before the request goes out. Listeners see
                // it even if the device then fails to confirm it.
                isBackupBatteryAssembled = value;
                NotifyPropertyChanged(nameof(IsBackupBatteryAssembled));

                // A null reply and a failure reply are treated the same: both report a save error
                // for the battery property and then raise the does-not-respond exception.
                if (IsReplyNullOrFailure(SendCommand(new SetTimeHardwareConfigRequest() { IsBackupBatteryAssembled = isBackupBatteryAssembled })))
                {
                    NotifyPropertySaveException(GlobalStrings.PropertyName_BackupBattery);
                    RaiseDeviceDoesNotRespondException();
                }
            }
        }


        public GPSModule GPS
        {
            get;
            private set;
        }

        public uint[] NeighborDevices
        {
            get => neighborDevices.Value;
            set
            {
                // The explicit conversion takes the current list from the value holder, so it can
                // be restored if UpdateNeighborDevices fails.
                var tmpValue = (uint[])neighborDevices;
                if (InternalSetNeighborDevices(value))
                {
                    if (!UpdateNeighborDevices(value))
                    {
                        InternalSetNeighborDevices(tmpValue);
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        /// <summary>
        /// Formats the neighbor count into a localized text. When the holder field is null, it uses
        /// a count of 0.
        /// </summary>
        public string NeighborDevicesCountString
        {
            get
            {
                if (neighborDevices != null)
                    return string.Format(GlobalStrings.NeighborDevices_ToString, NeighborDevices.Length);
                return string.Format(GlobalStrings.NeighborDevices_ToString, 0);
            }
        }

        public bool IsOnline => isOnline;


        public PowerProfile PowerProfile
        {
            get => (PowerProfile)powerProfile;
            set
            {
                if (!Capabilities.SupportsPowerProfile)
                    RaisePropertyNotSupportedException(GlobalStrings.PropertyName_PowerProfile);

                // The profile is sent only when InternalSetPowerProfile reports a change. A failed
                // send raises the exception without writing any earlier profile back.
                if (InternalSetPowerProfile(value))
                {
                    if (!UpdatePowerProfile(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }


        public MinimalizedPowerProfile MinimalizedPowerProfile
        {
            get => (MinimalizedPowerProfile)minimalizedPowerProfile;
            set
            {
                if (!Capabilities.SupportsPowerProfile)
                    RaisePropertyNotSupportedException(GlobalStrings.PropertyName_PowerProfile);

                // This uses the same capability flag and property-name text as PowerProfile, so
                // both profiles are gated together.
                if (InternalSetMinimalizedPowerProfile(value))
                {
                    if (!UpdateMinimalizedPowerProfile(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        public EvgTypeFunctionCollection EvgTypeFunctions
        {
            get => evgTypeFunctions.Value;
            private set
            {
                if (evgTypeFunctions.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(EvgTypeFunctions));
                    // Dali2EvgNameOrType is built from this collection, so it is raised here as
                    // well.
                    NotifyPropertyChanged(nameof(Dali2EvgNameOrType));
                }
            }
        }

        public string Dali2EvgName
        {
            get => dali2EvgName;
            private set
            {
                if (value != dali2EvgName)
                {
                    dali2EvgName = value;
                    NotifyPropertyChanged(nameof(Dali2EvgName));
                    // The display text falls back to this name, so it is raised too.
                    NotifyPropertyChanged(nameof(Dali2EvgNameOrType));
                }
            }
        }

        public string Dali2EvgNameOrType
        {
            get
            {
                // If any type functions are known, their names take priority over the stored name.
                // Null and blank names are dropped. For example, names "A", "" and "B" join as "A
                // /  B", and if every name is blank the result is an empty string rather than
                // Dali2EvgName.
                if (EvgTypeFunctions?.Any() == true)
                {
                    return string.Join("  /  ",
                        from evg in EvgTypeFunctions
                        select evg.GetEvgTypeName() ?? "" into str
                        where !string.IsNullOrWhiteSpace(str)
                        select str);
                }
                return Dali2EvgName;
            }
        }

        public Dali2Measurements Dali2Measurements
        {
            get => dali2Measurements.Value;
            private set
            {
                if (dali2Measurements.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(Dali2Measurements));
                }
            }
        }

        public Dictionary<EvgAddress, Dali2Diagnostics> Dali2Diagnostics
        {
            get => dali2Diagnostics.Value;
            private set
            {
                if (dali2Diagnostics.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(Dali2Diagnostics));
                }
            }
        }

        public Dictionary<EvgAddress, ushort> PowerUsageMemoryBank
        {
            get => powerUsageMemoryBank.Value;
            private set
            {
                if (powerUsageMemoryBank.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(PowerUsageMemoryBank));
                }
            }
        }

        public float? CurrentPowerConsumptionDeliveredByDevice
        {
            get
            {
                // This returns the field's value unchanged, so it yields null when no consumption
                // has been reported.
                if (currentPowerConsumptionDeliveredByDevice.HasValue)
                    return currentPowerConsumptionDeliveredByDevice.Value;

                return null;
            }
            private set
            {
                // While the field is null, any assignment counts as a change, including assigning
                // null again.
                if (!currentPowerConsumptionDeliveredByDevice.HasValue || currentPowerConsumptionDeliveredByDevice.Value != value)
                {
                    currentPowerConsumptionDeliveredByDevice = value;
                    NotifyPropertyChanged(nameof(CurrentPowerConsumptionDeliveredByDevice));
                }
            }
        }


        public ExternalDevice ExternalDevice
        {
            get => this.externalDevice.Value;
            private set
            {
                if (this.externalDevice.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(ExternalDevice));
                }
            }
        }

        public ExternalDeviceType ExternalDeviceHardwareType
        {
            // Returns Unknown when no external device is attached.
            get => ExternalDevice?.SensorType ?? ExternalDeviceType.Unknown;
        }

        public EnvironmentalSensorStatus EnvironmentalSensorStatus
        {
            get => this.environmentalSensorStatus.Value;
            private set
            {
                if (this.environmentalSensorStatus.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(EnvironmentalSensorStatus));
                }
            }
        }

        public AdnexoSensorStatus AdnexoSensorStatus
        {
            get => this.adnexoSensorStatus.Value;
            private set
            {
                if (this.adnexoSensorStatus.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(AdnexoSensorStatus));
                }
            }
        }





        /// <summary>
        /// Most setters in this class read these flags before writing, and AvailableExtPeriphery
        /// refreshes them when the attached periphery changes.
        /// </summary>
        public DeviceCapabilities Capabilities
        {
            get;
            private set;
        }

        public DeviceInRangeInfo[] DevicesInRange
        {
            get => devicesInRange.Value;
            private set
            {
                if (devicesInRange.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(DevicesInRange));
                }
            }
        }

        public byte InitialReplyTTL
        {
            get => initialReplyTTL;
            private set
            {
                // The value is stored and notified on every assignment. Any value other than 100
                // is also logged as a warning.
                initialReplyTTL = value;
                if (initialReplyTTL != 100)
                    Log.Warning("Set initialReplyTTL = {0} !", value);
                NotifyPropertyChanged(nameof(InitialReplyTTL));
            }
        }

        public byte HopCount
        {
            get
            {
                // A local device is always reported as zero hops away.
                if (IsLocalDevice)
                    return 0;

                // The field is read once into a local variable, so both comparisons and the
                // subtraction use the same reading.
                var replyTTL = this.replyTTL;

                // The hop count is the initial TTL minus the TTL seen in the reply. For example,
                // 100 - 97 gives 3. A reply TTL of 255, or one larger than the initial value,
                // returns 255.
                if (replyTTL < 255 && initialReplyTTL >= replyTTL)
                    return (byte)(initialReplyTTL - replyTTL);
                return 255;
            }
        }

        public DeviceRoutingSettings? RoutingSettings
        {
            get => routingSettings;
            private set
            {
                // Every assignment notifies, even when the settings are unchanged.
                routingSettings = value;
                NotifyPropertyChanged(nameof(RoutingSettings));
            }
        }


        public DeviceOutputConfiguration OutputConfig
        {
            get => outputConfig.Value;
            set
            {
                // Output config and DimmInterfaceConfig are gated by the same capability, and each
                // sends only when InternalSet reports a change.
                if (!Capabilities.SupportsOutputConfig) RaisePropertyNotSupportedException(GlobalStrings.PropertyName_OutputConfig);

                if (InternalSetOutputConfig(value))
                {
                    if (!UpdateOutputConfig(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        public DimmInterfaceConfiguration DimmInterfaceConfig
        {
            get => dimmInterfaceConfig.Value;
            set
            {
                if (!Capabilities.SupportsOutputConfig) RaisePropertyNotSupportedException(GlobalStrings.PropertyName_OutputConfig);

                if (InternalSetDimmInterfaceConfig(value))
                {
                    if (!UpdateDimmInterfaceConfig(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        public LuminousFluxCompensationProfile LFCProfile
        {
            get => lfcProfile.Value;
            set
            {
                if (!Capabilities.SupportsLumFluxCompensation)
                    RaisePropertyNotSupportedException(GlobalStrings.PropertyName_LFCProfile);

                if (InternalSetLFCProfile(value))
                {
                    if (!UpdateLFCProfile(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        public WirelessChannels? WirelessChannel
        {
            get => wirelessChannel;
            // This setter is internal, so code elsewhere in the assembly can record the channel.
            // It notifies only when the nullable value differs.
            internal set
            {
                if (value != wirelessChannel)
                {
                    wirelessChannel = value;
                    NotifyPropertyChanged(nameof(WirelessChannel));
                }
            }
        }

        public WirelessOutputPower WirelessOutputPower
        {
            get => wirelessOutputPower.Value;
            set
            {
                if (!Capabilities.SupportsWirelessOutputPower)
                    RaisePropertyNotSupportedException(GlobalStrings.PropertyName_WirelessOutputPower);

                // The current power is taken from the value holder before the change, so it can be
                // written back if the device rejects the new one.
                var oldValue = (WirelessOutputPower)wirelessOutputPower;
                if (InternalSetWirelessOutputPower(value))
                {
                    if (!UpdateWirelessOutputPower(value))
                    {
                        InternalSetWirelessOutputPower(oldValue);
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        public DeviceRefreshScheduler RefreshManager
        {
            // A per-device scheduler wins first, then DefaultRefreshScheduler, then the
            // application-wide known-devices manager. Setting this to null returns the device to
            // that fallback chain.
            get => refreshManager ?? DefaultRefreshScheduler ?? Singleton<SLedApplicationController>.Instance.KnownDevicesManager.RefreshManager;
            set => refreshManager = value;
        }

        public ManualOverrideSwitchGroupSelection ManualOverrideSwitchGroups
        {
            get => manualOverrideSwitchGroups;
            private set
            {
                manualOverrideSwitchGroups = value;
                NotifyPropertyChanged(nameof(ManualOverrideSwitchGroups));
            }
        }

        public string ManualOverrideSwitchGroupsString
        {
            get
            {
                // Formats the number of selected switch groups, using 0 when no selection has been
                // stored.
                if (manualOverrideSwitchGroups != null)
                    return string.Format(GlobalStrings.ManualOverrideSwitchGroups_ToString, manualOverrideSwitchGroups.SelectCount);
                return string.Format(GlobalStrings.ManualOverrideSwitchGroups_ToString, 0);
            }
        }


        public bool IgnoreLightSwitchIfOpModeNotActiveForDimmInterface
        {
            get => ignoreLightSwitchIfOpModeNotActiveForDimmInterface;
            private set
            {
                // On firmware without this capability, assignments are silently dropped and
                // nothing is notified.
                if (Capabilities.SupportsIgnoringOfLightSwitch)
                {
                    ignoreLightSwitchIfOpModeNotActiveForDimmInterface = value;
                    NotifyPropertyChanged(nameof(IgnoreLightSwitchIfOpModeNotActiveForDimmInterface));
                }
            }
        }


        public bool IgnoreLightSwitchIfOpModeNotActiveForExtSwitch
        {
            get => ignoreLightSwitchIfOpModeNotActiveForExtSwitch;
            private set
            {
                // This uses the same capability gate as the dimm-interface flag, so unsupported
                // devices ignore the value.
                if (Capabilities.SupportsIgnoringOfLightSwitch)
                {
                    ignoreLightSwitchIfOpModeNotActiveForExtSwitch = value;
                    NotifyPropertyChanged(nameof(IgnoreLightSwitchIfOpModeNotActiveForExtSwitch));
                }
            }
        }


        public long LastActivity
        {
            // Returns the milliseconds counted by the stopwatch, or -1 while it is not running.
            get => lastActivityStopwatch.IsRunning ? lastActivityStopwatch.ElapsedMilliseconds : -1;
        }


        public AvailableExtPeriphery AvailableExtPeriphery
        {
            get => availableExtPeriphery;
            private set
            {
                if (value != availableExtPeriphery)
                {
                    availableExtPeriphery = value;
                    // Capabilities are recomputed before the change is announced, so handlers
                    // reacting to the notification already see the updated capability flags.
                    RefreshCapabilities();
                    NotifyPropertyChanged(nameof(AvailableExtPeriphery));
                }
            }
        }


        public ExtDIOFlags? ExtDIOStatus
        {
            get => extDIOStatus;
            private set
            {
                extDIOStatus = value;
                NotifyPropertyChanged(nameof(ExtDIOStatus));
            }
        }


        public ExtDIOInitConfiguration ExtDIOInitConfiguration
        {
            get => extDIOInitConfig.Value;
            set
            {
                // The device is written only when InternalSetExtDIOInitConfig reports a change. No
                // earlier configuration is put back after a failure.
                if (!Capabilities.SupportsExtDIO) RaisePropertyNotSupportedException(GlobalStrings.PropertyName_ExtDIOInitConfiguration);
                if (InternalSetExtDIOInitConfig(value))
                {
                    if (!UpdateExtDIOInitConfig(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }


        public APLightSwitchModes APLightSwitchMode
        {
            get => apLightSwitchMode;
            set
            {
                if (!Capabilities.SupportsAPLightSwitchConfig) RaisePropertyNotSupportedException("APLightSwitchMode");
                // This follows the same capability check, then local store, then send sequence as
                // ExtDIOInitConfiguration.
                if (InternalSetAPLightSwitchMode(value))
                {
                    if (!UpdateAPLightSwitchMode(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }


        public bool[] ActiveLightSwitchStates
        {
            get => activeLightSwitchStates;
            private set
            {
                // A reference comparison is used here too: a fresh array notifies even with
                // identical contents.
                if (activeLightSwitchStates != value)
                {
                    activeLightSwitchStates = value;
                    NotifyPropertyChanged(nameof(ActiveLightSwitchStates));
                }
            }
        }


        public bool[] SwitchOutputStates
        {
            get => switchOutputStates;
            set
            {
                if (switchOutputStates != value)
                {
                    switchOutputStates = value;
                    NotifyPropertyChanged(nameof(SwitchOutputStates));
                }
            }
        }


        public byte? AmbientLightRefValue
        {
            get => ambientLightRefValue;
            set
            {
                // Both sides are widened to int? so that null and numeric values compare as
                // nullable ints. Null to null is treated as no change.
                if ((int?)ambientLightRefValue != (int?)value)
                {
                    ambientLightRefValue = value;
                    NotifyPropertyChanged(nameof(AmbientLightRefValue));
                }
            }
        }


        public APConstantBrightnessConfig APConstantBrightnessConfig
        {
            get => apConstantBrightnessConfig;
            set
            {
                if (!Capabilities.SupportsAPLightSwitchConfig) RaisePropertyNotSupportedException("APConstantBrightnessConfig");
                if (InternalSetAPConstantBrightnessConfig(value))
                {
                    if (!UpdateAPConstantBrightnessConfig(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }

        public LightSwitchBoxConfiguration LightSwitchBoxConfiguration
        {
            get => lightSwitchBoxConfiguration;
            set
            {
                if (!Capabilities.SupportsLightSwitchBoxConfiguration) RaisePropertyNotSupportedException(nameof(LightSwitchBoxConfiguration));
                if (InternalSetLightSwitchBoxConfiguration(value))
                {
                    if (!UpdateLightSwitchBoxConfiguration(value))
                    {
                        RaiseDeviceDoesNotRespondException();
                    }
                }
            }
        }


        public LightSwitchStatus LightSwitchStatus
        {
            get => lightSwitchStatus;
        }


        public LightSwitchSetting PersistenLightSwitch
        {
            get => persistentLightSwitch;
        }

        public bool ManualOverrideSwitchStatus
        {
            get => manualOverrideSwitchStatus;
            private set
            {
                // The status is stored and notified on every assignment, whether or not it
                // changed.
                manualOverrideSwitchStatus = value;
                NotifyPropertyChanged(nameof(ManualOverrideSwitchStatus));
            }
        }


        public ushort? MotionVolumeControlValue
        {
            get => motionVolumeControlValue;
            private set
            {
                // The value is widened to int? for the comparison, so a change between null and a
                // number counts and notifies.
                if ((int?)value != (int?)motionVolumeControlValue)
                {
                    motionVolumeControlValue = value;
                    NotifyPropertyChanged(nameof(MotionVolumeControlValue));
                }
            }
        }


        public bool? HasWirelessPasswordSet
        {
            get => hasWirelessPasswordSet;
            private set
            {
                if (value != hasWirelessPasswordSet)
                {
                    hasWirelessPasswordSet = value;
                    NotifyPropertyChanged(nameof(HasWirelessPasswordSet));
                }
            }
        }

        public Gen2Cellular Gen2Cellular
        {
            get => gen2Cellular;
            set
            {
                if (!Capabilities.SupportsCellularModem) RaisePropertyNotSupportedException(nameof(Gen2Cellular));
                // The device is updated first, and the local cellular configuration is stored only
                // after UpdateCellularConfig succeeds.
                if (UpdateCellularConfig(value))
                    InternalSetCellularConfig(value);
                else
                    RaiseDeviceDoesNotRespondException();
            }
        }

        public byte? SensorSensitivityLegacy
        {
            get => SensorSensitivity?.Sensitivity;
            set
            {
                // Assigning null does nothing, so the existing sensitivity configuration is kept.
                if (value != null)
                {
                    var sensitivity = value.GetValueOrDefault();
                    // The current mode is kept, or None if nothing is loaded, and only the
                    // sensitivity number changes. The new config then goes through
                    // SensorSensitivity and is written to the device.
                    SensorSensitivity = new SensorSensitivityConfig(SensorSensitivity?.Mode ?? SensorSensitivityMode.None, sensitivity);
                }
            }
        }

        public SensorSensitivityConfig SensorSensitivity
        {
            get
            {
                // The getter loads the configuration on first read, through the standardised or
                // legacy request depending on the device's capability.
                if (this.sensorSensitivityConfig == null)
                {
                    if (Capabilities.SupportsStandardisedSensorSensitivity)
                        RefreshGalsariaSensorSensitivity();
                    else
                        RefreshGalsariaSensorSensitivityLegacy();
                }
                return this.sensorSensitivityConfig;
            }
            set
            {

                // Standardised firmware receives the whole config, while legacy firmware receives
                // only the sensitivity number, with the mode left out. The local copy is replaced
                // only after the device accepts the value.
                if ((Capabilities.SupportsStandardisedSensorSensitivity ? UpdateSensorSensitivity(value) : UpdateSensorSensitivityLegacy(value.Sensitivity)))
                {
                    InternalSetSensorSensitivity(value);
                }
                else
                    RaiseDeviceDoesNotRespondException();
            }
        }

        public SwitchOneMeter SwitchOneMeter
        {
            get => switchOneMeter;
            private set
            {
                // Every assignment notifies, without comparing against the stored meter.
                switchOneMeter = value;
                NotifyPropertyChanged(nameof(SwitchOneMeter));
            }
        }

        #endregion

        #region Device State functions

        bool InternalSetName(string value)
        {
            // Names longer than MaxNameLength are cut and then trimmed. For example, with a limit
            // of 7, "Garden lamp" becomes "Garden " and then "Garden". Shorter names are kept
            // exactly, including their spaces. The value must not be null, because Length is read
            // directly.
            value = value.Length > Capabilities.MaxNameLength ?
                value.Substring(0, Capabilities.MaxNameLength).Trim() : value;

            // The result is also true when dataLoadState has no DeviceName flag set. This lets the
            // first load notify even if the name equals the stored one.
            var ret = name.SetValue(value) || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.DeviceName);

            if (ret) NotifyPropertyChanged("Name");

            return ret;
        }



        #endregion
    }
}
