using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.NetworkInformation;
using System.Timers;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;
using Logging;
using BridaLio.Colors;
using BridaLio.DeviceConfiguration;
using BridaLio.DeviceManagement;
using BridaLio.FirmwareUpdate;
using BridaLio.OperationMode;
using BridaLio.Sensors;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.TimeZone;
using BridaLio.Utils;
#if CFEATURE_SLED_AVAIL_REALPHYSICALDEVICE
#endif
#if CFEATURE_SLED_SRV_RPC
using SLed.Service.RPC;
#endif

#if CFEATURE_SLED_AVAIL_REALPHYSICALDEVICE

namespace BridaLio
{
    /// <summary>
    /// Enthält die Eigenschaften und Methoden eines LED-Controllers.
    /// </summary>
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        #region Constants

        private const ushort FACTORYRESET_PASSWORD = 2317;
        private const ushort ENERGYUSAGERESET_PASSWORD = 0x1388;
        private const ushort USERCOUNTERRESET_PASSWORD = 0x1388;
        private const ushort LEDTIMERESET_PASSWORD = 0x1388;
        private const ushort MOTIONDETECTONCOUNTERRESET_PASSWORD = 0x1388;
        private const ushort DISTRIBUTORPASSWORD_SET_PASSWORD = 0xFF23;
        public const int REFRESH_REQUEUE_DELAY = 6000;
        public const int DEFAULT_ONLINEACTIVITY_TIMEOUT = 60000 * 5;

        #endregion
        #region Static fields


        /// <summary>
        /// Bestimmt, welche Daten beim Anlegen eines Devices geladen werden sollen.
        /// </summary>
        private static DeviceProperties autoLoadDeviceProperties = DeviceProperties.StaticDataMin;

        /// <summary>
        /// Amount of msecs after which a device is considered offline.
        /// </summary>
        private static int onlineActivityTimeout = DEFAULT_ONLINEACTIVITY_TIMEOUT;

        private static DevicePropertyHashDictionary<LedOperationMode> HashDictLedOperationMode;

        private static DevicePropertyHashDictionary<ExtSwitchOperationMode> HashDictExtSwitchOperationMode;

        private static DevicePropertyHashDictionary<PowerProfile> HashDictPowerProfile;

        private static DevicePropertyHashDictionary<EvgTypeFunctionCollection> HashDictEvgTypeFunctions;

        private static DevicePropertyHashDictionary<ServiceConfig> HashDictServiceConfig;

        private static readonly ConfigHashType[] HashGlobalDictSupport = new[] { ConfigHashType.ServiceConfig };

        public static byte FwUpdateFailureRetryCount;

        public static byte MaxAsyncPropertyRefreshRetryCount;

        public static byte MaxSyncPropertyRefreshRequestFailCountBeforeAbort;

        protected static readonly PropertyRefreshCallItem[] PropertyRefreshCalls;

        #endregion
        #region Instance fields

        private uint rfAddress;
        private SyncRefValueSlim<PhysicalAddress> macAddress;
        private SyncRefValueSlim<string> pcbSerialNumber;
        private SyncRefValueSlim<string> name;
        private SyncRefValueSlim<string> deviceTypeName;
        private SyncRefValueSlim<Version> firmwareVersion;
        private SyncRefValueSlim<Version> hardwareVersion;
        private SyncRefValueSlim<Version> bootloaderVersion;
        private HardwareSubType? hardwareSubType;
        private HWDeviceClasses hwDeviceClass;
        private byte[] ledBrightnesses;
        private SyncValueSlim<TimeSpan> ledTime;
        private SyncValueSlim<TimeSpan> ledWeightedOperationTime;
        private SyncValueSlim<TimeSpan> operationTime;
        private SyncValueSlim<TimeSpan> totalOperationTime;
        private SyncValueSlim<TimeSpan> upTime;
        private int motionDetectionCount;
        private uint totalEnergyUsageRaw;
        private uint startupTotalEnergyUsageRaw;
        private LedOperationMode ledOperationMode;
        private SensorSensitivityConfig sensorSensitivityConfig;
        private SwitchOneMeter switchOneMeter;
        private ExtSwitchOperationMode extSwitchOpMode;
        private int maxLedTemperature;
        private int rawEnvironmentBrightness;
        private int rawLocalEnvironmentBrightness;
        private float? analogInputVoltage;
        private DeviceSensorConfig sensorConfig;
        private bool localMotionActivity;
        private bool neighborMotionActivity;
        private bool rawLocalMotionActivity;
        private bool extSwitchStatus;
        private SyncRefValueSlim<SLedTimeZoneInfo> timeZoneInfo;
        private string dali2EvgName;
        private SyncValueSlim<DeviceInRangeInfo[]> devicesInRange;
        private DeviceRoutingSettings? routingSettings;
        private SyncRefValueSlim<LuminousFluxCompensationProfile> lfcProfile;
        private WirelessChannels? wirelessChannel;
        private DeviceRefreshScheduler refreshManager;
        private DevicePropertyHash GlobalConfigHash;
        private bool? isBackupBatteryAssembled;
        private double[] tiltAngles;
        private ExternalInputConfiguration externalInputConfiguration;
        private float? currentPowerConsumptionDeliveredByDevice;
        private SyncValueSlim<Dictionary<EvgAddress, ushort>> powerUsageMemoryBank;
        private ManualOverrideSwitchGroupSelection manualOverrideSwitchGroups;
        private bool ignoreLightSwitchIfOpModeNotActiveForDimmInterface;
        private bool ignoreLightSwitchIfOpModeNotActiveForExtSwitch;
        private bool[] activeLightSwitchStates;
        private bool[] switchOutputStates;
        private byte? ambientLightRefValue;
        private AvailableExtPeriphery availableExtPeriphery;
        private ExtDIOFlags? extDIOStatus;
        private APLightSwitchModes apLightSwitchMode;
        private bool manualOverrideSwitchStatus;
        private ushort? motionVolumeControlValue;
        private bool? hasWirelessPasswordSet;
        private Gen2Cellular gen2Cellular;

        #endregion
        #region Fields & properties

        public static DeviceProperties AutoLoadDeviceProperties
        {
            get { return autoLoadDeviceProperties; }
            set { autoLoadDeviceProperties = value; }
        }

        public static int OnlineActivityTimeout
        {
            get { return onlineActivityTimeout; }
            set { onlineActivityTimeout = value; }
        }

        public static DeviceRefreshScheduler DefaultRefreshScheduler { get; set; } = new DeviceRefreshScheduler(0);

        #endregion
        #region Public/Internal methods

        public static DeviceOutputTypes[] GetSupportedOutputTypes(HWDeviceTypes deviceType, Version firmwareVersion)
        {
            return deviceType switch
            {
                HWDeviceTypes.iLight_M5 => new[] { DeviceOutputTypes.PWM_M5 },
                HWDeviceTypes.iLight_S3 => new[] { DeviceOutputTypes.PWM_S3 },
                HWDeviceTypes.iLight_S3_PWM => new[] { DeviceOutputTypes.PWM_S3_Linear },
                HWDeviceTypes.iLight_SA or HWDeviceTypes.iLight_MA => new[] { DeviceOutputTypes.Analog, DeviceOutputTypes.Analog_Inverted },
                HWDeviceTypes.iLight_MDA or HWDeviceTypes.iLight_SDA => firmwareVersion is null || firmwareVersion < new Version(0, 132) ? new[] { DeviceOutputTypes.DALI } : new[] { DeviceOutputTypes.DALI, DeviceOutputTypes.DALI_Linear },
                HWDeviceTypes.iLight_MP or HWDeviceTypes.iLight_SP => new[] { DeviceOutputTypes.PWM, DeviceOutputTypes.PWM_Inverted },
                HWDeviceTypes.iLight_MSX or HWDeviceTypes.iLight_MSX_GPS or HWDeviceTypes.SLC_Core or HWDeviceTypes.SLC_Core102 or HWDeviceTypes.SLC_Core103 or HWDeviceTypes.SLC_MSX_Asia or HWDeviceTypes.SLC_MSX_GPS_Asia or HWDeviceTypes.SLC_Core100_Asia or HWDeviceTypes.SLC_Core102_Asia or HWDeviceTypes.SLC_Core103_Asia => firmwareVersion is null || firmwareVersion < new Version(0, 132) ? new[] { DeviceOutputTypes.Off, DeviceOutputTypes.Analog, DeviceOutputTypes.Analog_Inverted, DeviceOutputTypes.PWM, DeviceOutputTypes.PWM_Inverted, DeviceOutputTypes.DALI } : new[] { DeviceOutputTypes.Off, DeviceOutputTypes.Analog, DeviceOutputTypes.Analog_Inverted, DeviceOutputTypes.PWM, DeviceOutputTypes.PWM_Inverted, DeviceOutputTypes.DALI, DeviceOutputTypes.DALI_Linear },
                HWDeviceTypes.SLC_Hub100 or HWDeviceTypes.SLC_Hub101 or HWDeviceTypes.SLC_Hub102 or HWDeviceTypes.SLC_Hub103 or HWDeviceTypes.SLC_Hub100_Asia or HWDeviceTypes.SLC_Hub101_Asia or HWDeviceTypes.SLC_Hub102_Asia or HWDeviceTypes.SLC_Hub103_Asia => firmwareVersion is null || firmwareVersion < new Version(0, 191) ? new[] { DeviceOutputTypes.DALI, DeviceOutputTypes.DALI_Linear } : new[] { DeviceOutputTypes.Off, DeviceOutputTypes.DALI, DeviceOutputTypes.DALI_Linear },
                HWDeviceTypes.SLC_Hub200C or HWDeviceTypes.SLC_Hub203C or HWDeviceTypes.SLC_Hub203 => firmwareVersion is null || firmwareVersion < new Version(0, 47) ? new[] { DeviceOutputTypes.Off, DeviceOutputTypes.DALI, DeviceOutputTypes.DALI_Linear } : new[] { DeviceOutputTypes.Off, DeviceOutputTypes.DALI, DeviceOutputTypes.DALI_Linear, DeviceOutputTypes.DALI_APP_CTR_Disabled },
                _ => new DeviceOutputTypes[0],
            };
        }

        public static bool IsOutputTypeSupported(HWDeviceTypes deviceType, DeviceOutputTypes outputType)
        {
            return IsOutputTypeSupported(deviceType, outputType, null);
        }

        public static bool IsOutputTypeSupported(HWDeviceTypes deviceType, DeviceOutputTypes outputType, Version firmwareVersion)
        {
            foreach (DeviceOutputTypes t in GetSupportedOutputTypes(deviceType, firmwareVersion))
            {
                if (t == outputType)
                {
                    return true;
                }
            }
            return false;
        }

        public static DeviceOutputTypes GetDefaultOutputType(HWDeviceTypes deviceType)
        {
            return deviceType switch
            {
                HWDeviceTypes.iLight_M5 => DeviceOutputTypes.PWM_M5,
                HWDeviceTypes.iLight_S3 => DeviceOutputTypes.PWM_S3,
                HWDeviceTypes.iLight_S3_PWM => DeviceOutputTypes.PWM_S3_Linear,
                HWDeviceTypes.iLight_SA or HWDeviceTypes.iLight_MA => DeviceOutputTypes.Analog,
                HWDeviceTypes.iLight_MDA or HWDeviceTypes.iLight_SDA => DeviceOutputTypes.DALI,
                HWDeviceTypes.iLight_MP or HWDeviceTypes.iLight_SP => DeviceOutputTypes.PWM,
                HWDeviceTypes.iLight_MSX or HWDeviceTypes.iLight_MSX_GPS or HWDeviceTypes.SLC_MSX_Asia or HWDeviceTypes.SLC_MSX_GPS_Asia => DeviceOutputTypes.PWM,
                HWDeviceTypes.SLC_Core or HWDeviceTypes.SLC_Core102 or HWDeviceTypes.SLC_Core103 or HWDeviceTypes.SLC_Core100_Asia or HWDeviceTypes.SLC_Core102_Asia or HWDeviceTypes.SLC_Core103_Asia => DeviceOutputTypes.PWM,
                HWDeviceTypes.SLC_Hub100 or HWDeviceTypes.SLC_Hub101 or HWDeviceTypes.SLC_Hub102 or HWDeviceTypes.SLC_Hub103 or HWDeviceTypes.SLC_Hub100_Asia or HWDeviceTypes.SLC_Hub101_Asia or HWDeviceTypes.SLC_Hub102_Asia or HWDeviceTypes.SLC_Hub103_Asia or HWDeviceTypes.SLC_Hub200C or HWDeviceTypes.SLC_Hub203C or HWDeviceTypes.SLC_Hub203 => DeviceOutputTypes.DALI,
                _ => DeviceOutputTypes.Off,
            };
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        public event CommunicationExceptionDelegate OnCommunicationException;

        public bool StaticDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.StaticCombiFull & SupportedProperties | DeviceProperties.StaticDataMin);
        public bool StaticDataMinLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.StaticDataMin);
        public bool LedBrightnessDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.LedBrightness);
        public bool LedOperationModeDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.LedOperationMode);
        public bool ExtSwitchOperationModeDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.ExtSwitchOperationMode);
        public bool PowerProfileDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.PowerProfile);
        public bool LFCProfileLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.LFC);
        public bool SensorConfigLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.SensorConfig);
        public bool OutputConfigLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.OutputConfig);

        public bool ManualOverrideSwitchGroupsLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.ManualOverrideSwitchGroups);

        public bool SensorDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.SensorData);
        public bool GPSDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.GPS);

        public bool DateTimeDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.Timezone | DeviceProperties.DateTime);

        public bool DeviceStatusDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.DeviceStatus);

        public bool NeighborDevicesDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.NeighborDevices);

        public bool MeasurementsDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.Measurements);

        public bool Dali2EvgInfoDataLoaded => IsDataLoadStateAllFlagsSet(DeviceProperties.Dali2TypeFunctionalities);

        public bool AllAutoLoadPropertiesLoaded => StaticDataLoaded && IsDataLoadStateAllFlagsSet(AutoLoadDeviceProperties & SupportedProperties | DeviceProperties.StaticDataMin);

        public bool IsLoadingAutoLoadProperties => !AllAutoLoadPropertiesLoaded;

        public DeviceProperties LoadedProperties => dataLoadState;

        public DeviceProperties SupportedProperties => supportedProperties;

        private volatile bool disposed;

        /// <summary>
        /// RF-Adresse im 20 bit Format
        /// </summary>
        public uint RFAddress
        {
            get => rfAddress;
            private set
            {
                if (value != rfAddress)
                {
                    rfAddress = value;
                    NotifyPropertyChanged(nameof(RFAddress));
                }
            }
        }

        /// <summary>
        /// Gets the mac address of the device.
        /// </summary>
        public PhysicalAddress MacAddress
        {
            get => macAddress.Value;
            private set
            {
                if (macAddress.SetValueEq(value))
                {
                    NotifyPropertyChanged(nameof(MacAddress));
                }
            }
        }

        /// <summary>
        /// Serial Number of the PCB of the device in plain text form.
        /// </summary>
        public string PCBSerialNumber
        {
            get => pcbSerialNumber.Value;
            private set
            {
                if (pcbSerialNumber.SetValueEq(value))
                {
                    NotifyPropertyChanged(nameof(PCBSerialNumber));
                }
            }
        }

        public DeviceStates DeviceStatus
        {
            get => deviceStatus.Value;
            private set
            {
                if (deviceStatus.SetValue(value))
                {
                    if ((value & DeviceStates.PeripheralHWFailure) == 0)
                    {
                        ExtPeripheryHwStatus = ExtPeripheryHwStatus.None;
                    }
                    NotifyPropertyChanged(nameof(DeviceStatus));
                    NotifyPropertyChanged(nameof(IsActivated));
                }
            }
        }

        public ExtPeripheryHwStatus ExtPeripheryHwStatus
        {
            get => extPeripheryHwStatus.Value;
            private set
            {
                if (extPeripheryHwStatus.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(ExtPeripheryHwStatus));
                }
            }
        }

        public DeviceStatusMessageLogItem[] DeviceStatusMessageLog
        {
            get => deviceStatusMessageLog.Value;
            private set
            {
                if (deviceStatusMessageLog.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(DeviceStatusMessageLog));
                }
            }
        }

        public bool IsActivated => (((byte)DeviceStatus) & 0x01) != 0;

        public string Name
        {
            get => name.Value;
            set
            {
                var backup = (string)name;
                if (InternalSetName(value) && !UpdateDeviceName(value))
                {
                    InternalSetName(backup);
                    RaiseDeviceDoesNotRespondException();
                }
            }
        }

        public string DeviceTypeName
        {
            get => deviceTypeName.Value;
            set
            {
                if (!Capabilities.SupportsDeviceTypeName) throw new DeviceFWPropertyNotSupportedException(this, nameof(DeviceTypeName));
                var backup = (string)deviceTypeName;
                if (InternalSetDeviceTypeName(value) && !UpdateDeviceTypeName(value))
                {
                    InternalSetDeviceTypeName(backup);
                    RaiseDeviceDoesNotRespondException();
                }
            }
        }

        /// <summary>
        /// Firmware Version. Write-Protected
        /// </summary>
        public Version FirmwareVersion
        {
            get => firmwareVersion.Value;
            private set
            {
                if (firmwareVersion.SetValueEq(value))
                {
                    configHashes.InvalidateAll();
                    NotifyPropertyChanged(nameof(FirmwareVersion));
                    NotifyPropertyChanged(nameof(FullFirmwareVersionString));
                    RefreshCapabilities();
                }
            }
        }
        public string FirmwareVersionAsString => FirmwareVersion.ToFirmwareString();

        public string FullFirmwareVersionString
        {
            get
            {
                string result = FirmwareVersionAsString;
                if (!Capabilities.SupportsAdditionalVersionInfo) return result;
                if (FirmwareId.HasValue) result += $" ID {(ushort)FirmwareId.Value}";
                return result;
            }
        }

        /// <summary>
        /// Optional subversion of the firmware. Write-Protected
        /// </summary>
        public ushort? FirmwareSubVersion
        {
            get => firmwareSubVersion.Value;
            private set
            {
                if (firmwareSubVersion.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(FirmwareSubVersion));
                }
            }
        }

        public FirmwareIdentification? FirmwareId
        {
            get => firmwareId.Value;
            private set
            {
                if (firmwareId.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(FirmwareId));
                }
            }
        }

        public Version HardwareVersion
        {
            get => hardwareVersion.Value;
            private set
            {
                if (hardwareVersion.SetValueEq(value))
                {
                    NotifyPropertyChanged(nameof(HardwareVersion));
                }
            }
        }
        public string HardwareVersionAsString => HardwareVersion is not null
                    ? string.Format("{0:D1}.{1:D2}", HardwareVersion.Major, HardwareVersion.Minor)
                    : string.Empty;

        public Version BootloaderVersion
        {
            get => bootloaderVersion.Value;
            private set
            {
                if (bootloaderVersion.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(BootloaderVersion));
                }
            }
        }
        public string BootloaderVersionAsString => BootloaderVersion is not null
                    ? string.Format("{0:D1}.{1:D3}", BootloaderVersion.Major, BootloaderVersion.Minor)
                    : string.Empty;

        public HWDeviceTypes RawHWDeviceType => rawHWDeviceType;

        /// <summary>
        /// Beschreibt die Hardwareanforderungen bzw. Ausstattung dieses LED-Controllers. Write-Protected
        /// </summary>
        public HWDeviceTypes HWDeviceType
        {
            get => hwDeviceType.Value;
            private set
            {
                rawHWDeviceType = value;
                if (!Enum.IsDefined(typeof(HWDeviceTypes), value))
                {
                    value = HWDeviceTypes.Unknown;
                }
                hwDeviceClass = EnumExtensions.GetDeviceClass(RawHWDeviceType);
                if (hwDeviceType.SetValue(value))
                {
                    RefreshCapabilities();
                    NotifyPropertyChanged(nameof(HWDeviceType));
                }
            }
        }

        public HardwareSubType? HardwareSubType
        {
            get => hardwareSubType;
            set
            {
                if (hardwareSubType == value)
                {
                    return;
                }
                hardwareSubType = value;
                NotifyPropertyChanged(nameof(HardwareSubType));
            }
        }

        public ColorOutput[] ColorOutputs
        {
            get => (ColorOutput[])colorOutputs;
            set
            {
                if (colorOutputs.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(ColorOutputs));
                }
            }
        }

        public FirmwareInfo[] FirmwareInfos
        {
            get => (FirmwareInfo[])firmwareInfos;
            internal set
            {
                if (firmwareInfos.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(FirmwareInfos));
                }
            }
        }


        public HWDeviceClasses HWDeviceClass => hwDeviceClass;

        public byte[] LedBrightnesses
        {
            get => ledBrightnesses;
            set
            {
                var newValues = value.Select(b => b > 100 && b != 254 ? (byte)100 : b).ToArray();
                InternalSetLedBrightness(newValues);
                RefreshManager.EnqueueTask(UpdateLedBrightnesses, DeviceRefreshScheduler.TaskPriority.VeryHigh, this);
            }
        }

        /// <summary>
        /// The first LED output current brightness without device intern LFC factor
        /// </summary>
        public byte RawLedBrightness
        {
            get
            {
                var resTemp = LedBrightnesses.First();

                double rawToNewPercentFactor = CurrentLFCFactor;

                if (double.IsNaN(rawToNewPercentFactor)) return resTemp;

                return (byte)Math.Min(100, resTemp * rawToNewPercentFactor);
            }
        }

        public double CurrentLFCFactor
        {
            get
            {
                if (!Capabilities.SupportsLumFluxCompensation || !LFCProfileLoaded || !MeasurementsDataLoaded)
                {
                    return double.NaN;
                }

                return LFCProfile.GetLFCFactor(this.LedWeightedOperationTime);
            }
        }

        public TimeSpan LedTime
        {
            get => ledTime.Value;
            private set
            {
                if (ledTime.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(LedTime));
                }
            }
        }

        public TimeSpan LedWeightedOperationTime
        {
            get => ledWeightedOperationTime.Value;
            private set
            {
                if (value.TotalHours < 0)
                {
                    Log.Warning("Negative LedWeightedOperationTime received: {0} ... Setting it to 0", value.TotalHours);
                    SetLedOperationTime(LedTime, TimeSpan.Zero);
                    value = TimeSpan.Zero;
                }
                if (ledWeightedOperationTime.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(LedWeightedOperationTime));
                }
            }
        }

        public TimeSpan OperationTime
        {
            get => operationTime.Value;
            private set
            {
                if (operationTime.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(OperationTime));
                    NotifyPropertyChanged(nameof(SavedEnergy));
                    NotifyPropertyChanged(nameof(SavedEnergyPercent));
                }
            }
        }

        public TimeSpan TotalOperationTime
        {
            get => totalOperationTime.Value;
            private set
            {
                if (totalOperationTime.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(TotalOperationTime));
                }
            }
        }

        public TimeSpan UpTime
        {
            get => upTime.Value;
            private set
            {
                if (upTime.SetValue(value))
                {
                    NotifyPropertyChanged(nameof(UpTime));
                }
            }
        }

        /// <summary>
        /// Zähler der PIR-Sensor-Auslösungen
        /// </summary>
        public uint MotionDetectionCount
        {
            get => (uint)motionDetectionCount;
            private set
            {
                if (Interlocked.Exchange(ref motionDetectionCount, (int)value) != (int)value)
                {
                    NotifyPropertyChanged(nameof(MotionDetectionCount));
                }
            }
        }

        public float LedEnergyUsage
        {
            get
            {
                if (!Capabilities.SupportsEnergyUsage) return float.NaN;
                return ledEnergyUsage;
            }
            private set
            {
                if (value != Interlocked.Exchange(ref ledEnergyUsage, value))
                {
                    NotifyPropertyChanged(nameof(LedEnergyUsage));
                    NotifyPropertyChanged(nameof(SavedEnergy));
                    NotifyPropertyChanged(nameof(SavedEnergyPercent));
                }
            }
        }

        public float CurrentPowerUsage
        {
            get
            {
                var profile1 = this.PowerProfile;
                var profile2 = this.MinimalizedPowerProfile;
                if (!Capabilities.SupportsPowerProfile)
                {
                    return float.NaN;
                }
                if (CurrentPowerConsumptionDeliveredByDevice.HasValue)
                {
                    return (float)CurrentPowerConsumptionDeliveredByDevice;
                }
                if (profile1 is not null)
                {
                    if (!profile1.DisableEVGPowerMeasurement && Dali2EvgInfoDataLoaded && EvgTypeFunctions.Has(Dali2Functionalities.Measurements) && Dali2Measurements is not null)
                    {
                        return Dali2Measurements.PowerUsage != null ? (float)Dali2Measurements.PowerUsage.Value : float.NaN;
                    }
                    return profile1.GetPowerByPercentage(RawLedBrightness);
                }
                else if (profile2 is not null)
                {
                    return profile2.GetPowerBySwitchStates(LedBrightnesses, Capabilities.MaxSwitchesCount);
                }

                return float.NaN;
            }
        }


        public float MaxEnergyComparison
        {
            get
            {
                if (this.PowerProfile is null && PowerUsageMemoryBank is null) return float.NaN;

                float watt;
                if (this.PowerUsageMemoryBank is not null && (this.PowerProfile is null || !this.PowerProfile.DisableEVGPowerMeasurement))
                {
                    watt = PowerUsageMemoryBank.Sum(pair => pair.Value);
                }
                else
                {
                    if (this.PowerProfile.Items[this.PowerProfile.Items.Count - 1].Power == 0)
                    {
                        return float.NaN;
                    }
                    watt = this.PowerProfile!.GetPowerByPercentage(100);
                }

                double activeh = OperationTime.TotalHours;
                if (activeh < 0.05) return 0;

                return (float)(activeh * watt * 0.001);
            }
        }

        public float SavedEnergy
        {
            get
            {
                if (this.PowerProfile is null) return float.NaN;
                if (OperationTime.TotalHours < 0.05) return 0;
                var fullPowerValue = MaxEnergyComparison;
                if (fullPowerValue < LedEnergyUsage) return 0;
                return fullPowerValue - LedEnergyUsage;
            }
        }

        public float SavedEnergyPercent
        {
            get
            {
                if (this.PowerProfile is null) return float.NaN;
                var fullPowerValue = MaxEnergyComparison;
                if (float.IsNaN(fullPowerValue)) return float.NaN;
                if (fullPowerValue <= 0.0001) return 0;
                if (LedEnergyUsage > fullPowerValue) return 0;
                return 100 - (LedEnergyUsage * 100 / fullPowerValue);
            }
        }

        public uint TotalEnergyUsageRaw
        {
            get => totalEnergyUsageRaw;
            private set
            {
                totalEnergyUsageRaw = value;
                NotifyPropertyChanged(nameof(TotalEnergyUsageRaw));
            }
        }

        public uint StartupTotalEnergyUsageRaw
        {
            get => startupTotalEnergyUsageRaw;
            private set
            {
                startupTotalEnergyUsageRaw = value;
                NotifyPropertyChanged(nameof(StartupTotalEnergyUsageRaw));
            }
        }

        public double TotalEnergyUsage => totalEnergyUsageRaw / 10000.0;

        public LedOperationMode LedOperationMode
        {
            get => ledOperationMode;
            set
            {
                if (UpdateLedOperationMode(value))
                {
                    InternalSetLedOperationMode(value);
                }
                else
                {
                    RaiseDeviceDoesNotRespondException();
                }
            }
        }

        private int propertyRefreshNotifyLockCounter = 0;

        private bool isOnline;

        private DeviceProperties dataLoadState;

        private DeviceProperties supportedProperties = DeviceProperties.None;

        private volatile FirmwareUpdateStates firmwareUpdateState;

        private int asyncOnlineRequestPending;
    }
}
#endif
