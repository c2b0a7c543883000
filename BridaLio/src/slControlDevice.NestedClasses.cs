/*
 * Nested helper types of the device class. DeviceCapabilities holds feature flags and limits; they
 * start at defaults, and code with internal access fills them in. RefreshTaskInfo tracks one
 * pending refresh: its priority, retry count and active state. PropertyRefreshCallItem describes
 * one property refresh request: IsCallSupported filters it by device class, hardware type,
 * firmware range, capabilities and a device predicate, and GetRequestCommands builds the commands
 * to send. ServiceConfig takes a snapshot of a device's service settings, and FwUpdateCheckpoint
 * records how far a firmware upload got, with an equality that ignores that progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaLio.DeviceManagement;

namespace BridaLio
{
    public partial class slControlDevice : slControlNetDeviceBase, System.ComponentModel.INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        /// <summary>
        /// Feature flags and numeric limits reported for one device. Every setter is internal, so
        /// only code in this assembly can fill the flags in, and callers elsewhere can only read
        /// them. A fresh instance reports no features and zero limits, apart from the name length
        /// of 32.
        /// </summary>
        public class DeviceCapabilities
        {
            /// <summary>
            /// Stays false until the code that fills in the capabilities sets it, so a reader can
            /// tell real values from defaults.
            /// </summary>
            public bool IsInitialized { get; internal set; } = false;
            /// <summary>
            /// The only non-zero default: a device whose capabilities were never read still gets a
            /// name limit of 32.
            /// </summary>
            public int MaxNameLength { get; internal set; } = 32;
            //hardware capabilities
            public bool HasGPSModule { get; internal set; } = false;
            public bool SupportsLedOpExtendedDimModes { get; internal set; } = false;
            public bool SupportsLedOpMotionDimSteps { get; internal set; } = false;
            public bool SupportsMotionDetectionCommand { get; internal set; } = false;
            public bool SupportsLedOpMotionVolumeControl { get; internal set; } = false;
            public bool SupportsLedOpLightSwitchMode { get; internal set; } = false;
            public bool HasSecondLightSwitchInputPin { get; internal set; } = false;
            public bool SupportsPowerProfile { get; internal set; } = false;
            public bool SupportsEnergyUsage { get; internal set; } = false;
            public bool Supports24HourMode { get; internal set; } = false;
            public bool SupportsBrightnessTunnelMode { get; internal set; } = false;
            public bool SupportsAstroClockMode { get; internal set; } = false;
            public bool SupportsExternalInputsGen2 { get; internal set; } = false;
            public bool CanSetManualGPSPosition { get; internal set; } = false;
            /// <summary>
            /// Zero is the default and is also what an unread device reports, so a zero here can
            /// mean the device has no neighbours or that the value was never read.
            /// </summary>
            public int MaxNeighborDeviceCount { get; internal set; } = 0;
            public bool SupportsExtendedCounters { get; internal set; } = false;
            public bool SupportsExtTemperature { get; internal set; } = false;
            public int MaxExtDimModeCount { get; internal set; } = 0;
            public bool SupportsMultipleChannels { get; internal set; } = false;
            public bool SupportsPCBSerialNumber { get; internal set; } = false;
            public bool SupportsAdjustableInitTTL { get; internal set; } = false;
            public bool SupportsRoutingSettings { get; internal set; } = false;
            public bool SupportsOutputConfig { get; internal set; } = false;
            /// <summary>
            /// Starts as an empty array rather than null, so callers can enumerate it without a
            /// null check.
            /// </summary>
            public DeviceOutputTypes[] SupportedOutputTypes { get; internal set; } = [];
            public bool SupportsManualOverrideSwitch { get; internal set; } = false;
            public bool SupportsStatusMessageLog { get; internal set; } = false;
            public bool SupportsMaxLedTemperature { get; internal set; } = false;
            public bool SupportsStatusMessageLogPaging { get; internal set; } = false;
            public bool SupportsRawLocalEnvSensor { get; internal set; } = false;
            public bool SupportsRawMotionDetectorState { get; internal set; } = false;
            public bool SupportsLumFluxCompensation { get; internal set; } = false;
            public bool SupportsWeightedLedOperationTime { get; internal set; } = false;
            public bool SupportsSensorConfig { get; internal set; } = false;
            public bool SupportsExtSwitch { get; internal set; } = false;
            /// <summary>
            /// Zero by default; the unit and the reason for the wait are not set by this class.
            /// </summary>
            public int PasswordSetWaitTime { get; internal set; } = 0;
            /// <summary>
            /// Held as a single byte; this class gives no meaning to its individual values.
            /// </summary>
            public byte SupportedWirelessChannels { get; internal set; } = 0;
            public bool SupportsWirelessOutputPower { get; internal set; } = false;
            public bool SupportsCombiCalls { get; internal set; } = false;
            public bool SupportsConfigHashes { get; internal set; } = false;
            public bool SupportsAbsPowerUsageCounter { get; internal set; } = false;
            public bool SupportsCompressedFWUpload { get; internal set; } = false;
            public bool SupportsChangeRFAddressEx { get; internal set; } = false;
            public bool SupportsPowerProfileEVGPowerMode { get; internal set; } = false;
            public bool SupportsDeviceTypeName { get; internal set; } = false;
            public bool SupportsGatewayLightSwitchEnable { get; internal set; } = false;
            public bool SupportsUsingSwitchInsteadButton { get; internal set; } = false;
            public bool SupportsExtPeripheryInfo { get; internal set; } = false;
            public bool SupportsDali2 { get; internal set; } = false;
            public bool SupportsExtRalabMotionSensor { get; internal set; } = false;
            public bool SupportsExtGalvitorMotionSensor { get; internal set; } = false;
            public bool SupportsExtQuazharMotionSensor { get; internal set; } = false;
            public bool SupportsExtAselightMotionSensor { get; internal set; } = false;
            public bool SupportsDisablingLocalMotionSensor { get; internal set; } = false;
            public bool SupportsEnablingMotionSensorDebouncing { get; internal set; } = false;
            public bool SupportsUsingSteadyModeMotionSensor { get; internal set; } = false;
            /// <summary>
            /// A version number for the power-profile request, not a flag; zero is the default
            /// before capabilities are read.
            /// </summary>
            public byte SupportedPowerProfileRequestVersion { get; internal set; } = 0;
            public bool SupportsMaxLedBrightnessLumen { get; internal set; } = false;
            public bool SupportsDisablingEVGPowerMeasurement { get; internal set; } = false;
            public bool SupportsCRCCommands { get; internal set; } = false;
            public bool SupportsExtDIO { get; internal set; } = false;
            public bool SupportsProfileModeRequest { get; internal set; } = false;
            public bool SupportsEnvironmentalSensor { get; internal set; } = false;
            public bool SupportsDisablingLocalEnvBrightnessSensor { get; internal set; } = false;
            public bool SupportsDisablingLocalEnvBrightnessSensorFilter { get; internal set; } = false;
            public bool SupportsLocalEnvBrightnessSensorSyncTimeout { get; internal set; } = false;
            public bool SupportsBackupBattery { get; internal set; } = false;
            public bool SupportsTimeHardwareConfig { get; internal set; } = false;
            public bool SupportsAnalogInputVoltage { get; internal set; } = false;
            public bool SupportsTiltSensor { get; internal set; } = false;
            public bool SupportsDifferentLightSwitchOnModes { get; internal set; } = false;
            public bool SupportsPersistantLightSwitch { get; internal set; } = false;
            public bool SupportsLightSwitchStatus { get; internal set; } = false;
            public bool SupportsExtSwitchDimmInterfaceMode { get; internal set; } = false;
            public bool SupportsExtSwitchTimeAndBrightnessMode { get; internal set; } = false;
            public bool SupportsIgnoringOfLightSwitch { get; internal set; } = false;
            public bool SupportsSettingSimulatedEnvironmentBrightness { get; internal set; } = false;
            public bool SupportsInRangeDevices { get; internal set; } = false;
            public bool SupportsInRangeDevicesEx { get; internal set; } = false;
            /// <summary>
            /// The in-range device limits are bytes, so each is capped at 255; the routing and
            /// switch limits below are ints.
            /// </summary>
            public byte MaxDevInRangeCount { get; internal set; } = 0;
            public byte MaxInRangeDevicesPageSize { get; internal set; } = 0;
            public int MaxRoutingItemCount { get; internal set; } = 0;
            public bool SupportsCellularModem { get; internal set; } = false;
            public int MaxSwitchesCount { get; internal set; } = 0;
            public bool SupportsStaticVolatileConfigParams { get; internal set; } = false;
            public bool SupportsLedOpModeConfigParams { get; internal set; } = false;
            public bool SupportsCalendar { get; internal set; } = false;
            public bool SupportsDaliComissioning { get; internal set; } = false;
            public bool SupportsSerialCRC { get; internal set; } = false;
            public bool SupportsSerialCRC32 { get; internal set; } = false;
            public bool SupportsAPLightSwitchConfig { get; internal set; } = false;
            public bool SupportsLightSwitchBoxConfiguration { get; internal set; } = false;
            public bool SupportsSmartWireOpModes { get; internal set; } = false;
            public int SupportedChannelCount { get; internal set; } = 0;
            public bool SupportsAstroClockFallbackOffsetTimeWindow { get; internal set; } = false;
            public bool SupportsDeviceUpTime { get; internal set; } = false;
            public bool SupportsInactiveOpMode { get; internal set; } = false;
            public bool Supports4cAmbientLightExtended { get; internal set; } = false;
            public bool SupportsStandardisedSensorSensitivity { get; internal set; } = false;
            public int MaxCustomRGBWAFColorCount { get; internal set; } = 0;
            public int MaxCustomCWColorCount { get; internal set; } = 0;
            public bool SupportsStoredFirmwareFiles { get; internal set; } = false;
            public bool SupportsAdditionalVersionInfo { get; internal set; } = false;
            public bool SupportsSwitchOneMeter { get; internal set; } = false;

            /// <summary>
            /// The constructor runs Reset, so the property initializers and Reset both set the
            /// start values, and a new instance matches a reset one for every property that Reset
            /// assigns.
            /// </summary>
            public DeviceCapabilities() => this.Reset();

            /// <summary>
            /// Puts the capability properties that it assigns back to their start values and clears
            /// IsInitialized, so the instance can be filled in again, for example after the
            /// device's identity or firmware changes.
            /// </summary>
            public void Reset()
            {
                // Clears the initialized marker first, so the flags that follow are not taken as
                // real device values during the reset.
                this.IsInitialized = false;
                this.MaxNameLength = 32;

                this.HasGPSModule = false;
                this.SupportsLedOpExtendedDimModes = false;
                this.SupportsLedOpMotionDimSteps = false;
                this.SupportsLedOpMotionVolumeControl = false;
                this.SupportsLedOpLightSwitchMode = false;
                this.HasSecondLightSwitchInputPin = false;
                this.SupportsPowerProfile = false;
                this.SupportsEnergyUsage = false;
                this.Supports24HourMode = false;
                this.SupportsBrightnessTunnelMode = false;
                this.SupportsAstroClockMode = false;
                this.SupportsExternalInputsGen2 = false;
                this.CanSetManualGPSPosition = false;
                this.MaxNeighborDeviceCount = 0;
                SupportsExtendedCounters = false;
                this.SupportsExtTemperature = false;
                this.MaxExtDimModeCount = 0;
                this.SupportsMultipleChannels = false;
                this.SupportsAdjustableInitTTL = false;
                this.SupportsRoutingSettings = false;
                this.SupportsOutputConfig = false;
                // Assigns a new empty array, so a caller still holding the old array does not see
                // it change.
                this.SupportedOutputTypes = [];
                this.SupportsManualOverrideSwitch = false;
                this.SupportsStatusMessageLog = false;
                this.SupportsMaxLedTemperature = false;
                this.SupportsStatusMessageLogPaging = false;
                this.SupportsRawLocalEnvSensor = false;
                this.SupportsRawMotionDetectorState = false;
                this.SupportsLumFluxCompensation = false;
                this.SupportsWeightedLedOperationTime = false;
                this.SupportsSensorConfig = false;
                this.SupportsExtSwitch = false;
                this.PasswordSetWaitTime = 0;
                this.SupportedWirelessChannels = 0;
                this.SupportsWirelessOutputPower = false;
                this.SupportsCombiCalls = false;
                this.SupportsConfigHashes = false;
                this.SupportsAbsPowerUsageCounter = false;
                this.SupportsCompressedFWUpload = false;
                this.SupportsChangeRFAddressEx = false;
                this.SupportsPowerProfileEVGPowerMode = false;
                this.SupportsDeviceTypeName = false;
                this.SupportsGatewayLightSwitchEnable = false;
                this.SupportsUsingSwitchInsteadButton = false;
                this.SupportsExtPeripheryInfo = false;
                this.SupportsDali2 = false;
                this.SupportsExtRalabMotionSensor = false;
                this.SupportsExtGalvitorMotionSensor = false;
                this.SupportsExtQuazharMotionSensor = false;
                this.SupportsExtAselightMotionSensor = false;
                this.SupportsDisablingLocalMotionSensor = false;
                this.SupportsEnablingMotionSensorDebouncing = false;
                this.SupportsUsingSteadyModeMotionSensor = false;
                this.SupportedPowerProfileRequestVersion = 0;
                this.SupportsMaxLedBrightnessLumen = false;
                this.SupportsDisablingEVGPowerMeasurement = false;
                this.SupportsCRCCommands = false;
                this.SupportsExtDIO = false;
                this.SupportsProfileModeRequest = false;
                this.SupportsEnvironmentalSensor = false;
                this.SupportsDisablingLocalEnvBrightnessSensor = false;
                this.SupportsDisablingLocalEnvBrightnessSensorFilter = false;
                this.SupportsLocalEnvBrightnessSensorSyncTimeout = false;
                this.SupportsBackupBattery = false;
                this.SupportsTimeHardwareConfig = false;
                this.SupportsAnalogInputVoltage = false;
                this.SupportsTiltSensor = false;
                this.SupportsDifferentLightSwitchOnModes = false;
                this.SupportsPersistantLightSwitch = false;
                this.SupportsLightSwitchStatus = false;
                this.SupportsExtSwitchDimmInterfaceMode = false;
                this.SupportsExtSwitchTimeAndBrightnessMode = false;
                this.SupportsIgnoringOfLightSwitch = false;
                this.SupportsSettingSimulatedEnvironmentBrightness = false;
                this.SupportsInRangeDevices = false;
                this.SupportsInRangeDevicesEx = false;
                this.MaxDevInRangeCount = 0;
                this.MaxInRangeDevicesPageSize = 0;
                this.MaxRoutingItemCount = 0;
                this.SupportsCellularModem = false;
                this.MaxSwitchesCount = 0;
                this.SupportsStaticVolatileConfigParams = false;
                this.SupportsLedOpModeConfigParams = false;
                this.SupportsCalendar = false;
                this.SupportsDaliComissioning = false;
                this.SupportsSerialCRC = false;
                this.SupportsSerialCRC32 = false;
                this.SupportsAPLightSwitchConfig = false;
                this.SupportsLightSwitchBoxConfiguration = false;
                this.SupportsSmartWireOpModes = false;
                this.SupportedChannelCount = 0;
                this.SupportsAstroClockFallbackOffsetTimeWindow = false;
                this.SupportsInactiveOpMode = false;
                this.Supports4cAmbientLightExtended = false;
                this.SupportsStandardisedSensorSensitivity = false;
                this.MaxCustomRGBWAFColorCount = 0;
                this.MaxCustomCWColorCount = 0;
                this.SupportsStoredFirmwareFiles = false;
                this.SupportsAdditionalVersionInfo = false;
                this.SupportsSwitchOneMeter = false;
            }
        }

        /// <summary>
        /// Bookkeeping for one scheduled refresh of a device: which properties to read, at what
        /// priority, how many retries have run and whether it is running now.
        /// </summary>
        private class RefreshTaskInfo
        {
            /// <summary>
            /// The set of property flags this task will refresh.
            /// </summary>
            public DeviceProperties properties;
            /// <summary>
            /// The scheduler priority can be changed after the task is made, for example when a
            /// later request raises it; volatile makes a read on another thread see the latest
            /// write without a lock.
            /// </summary>
            public volatile DeviceRefreshScheduler.TaskPriority priority;
            /// <summary>
            /// Counts retries and starts at zero.
            /// </summary>
            public volatile int retryCount = 0;
            /// <summary>
            /// Marks that the task is being processed now, as opposed to waiting in the queue.
            /// </summary>
            public volatile bool isActive = false;
            /// <summary>
            /// Says whether the refresh also covers the updates found through the configuration
            /// hash check.
            /// </summary>
            public volatile bool includeHashCheckUpdates;

            /// <summary>
            /// Only the priority is given when the task is made; the property set and the flags are
            /// filled in afterwards.
            /// </summary>
            public RefreshTaskInfo(DeviceRefreshScheduler.TaskPriority priority)
            {
                this.priority = priority;
            }
        }

        /// <summary>
        /// A snapshot of the device's service-level settings, taken so they can be kept aside and
        /// restored or compared later.
        /// </summary>
        private class ServiceConfig : ICloneable<ServiceConfig>
        {
            /// <summary>
            /// Every setter is private, and only the constructor assigns them, so code outside the
            /// class cannot change the snapshot through its properties.
            /// </summary>
            public byte MaxLedTemperature { get; private set; }
            public DeviceOutputConfiguration OutputConfig { get; private set; }
            public DimmInterfaceConfiguration DimmInterfaceConfig { get; private set; }
            public LuminousFluxCompensationProfile LFCProfile { get; private set; }
            public string DeviceTypeName { get; private set; }
            public DeviceSensorConfig SensorConfig { get; private set; }
            public byte InitialReplyTTL { get; private set; }
            public ExtDIOInitConfiguration ExtDIOInitConfig { get; private set; }

            /// <summary>
            /// Reads each setting from the given device. The output, dimming-interface and
            /// flux-compensation configurations go through Clone, so later changes on the device do
            /// not reach this snapshot. The null-conditional call keeps a missing configuration as
            /// null instead of throwing.
            /// </summary>
            public ServiceConfig(slControlDevice fromDev)
            {
                this.MaxLedTemperature = fromDev.MaxLedTemperature;
                this.DimmInterfaceConfig = fromDev.DimmInterfaceConfig?.Clone();
                this.OutputConfig = fromDev.OutputConfig?.Clone();
                this.LFCProfile = fromDev.LFCProfile?.Clone();
                this.DeviceTypeName = fromDev.DeviceTypeName;
                // The sensor and external DIO configurations are assigned directly, without a
                // Clone call.
                this.SensorConfig = fromDev.SensorConfig;
                this.InitialReplyTTL = fromDev.InitialReplyTTL;
                this.ExtDIOInitConfig = fromDev.ExtDIOInitConfiguration;
            }

            /// <summary>
            /// Returns this same instance, so every clone of a snapshot shares its property values.
            /// </summary>
            public ServiceConfig Clone() => this;
        }

        /// <summary>
        /// Describes one refresh call: the properties it refreshes, the command types it sends and
        /// the rules for which devices it applies to. It is a struct, so copying it copies the
        /// references to its sets and delegates, and the copies share those sets.
        /// </summary>
        protected struct PropertyRefreshCallItem
        {
            /// <summary>
            /// Decides from the capability flags alone whether the call applies; IsCallSupported
            /// checks it after the class, hardware-type and firmware checks.
            /// </summary>
            public delegate bool CapabilitiesFilterDelegate(DeviceCapabilities capabilities);
            /// <summary>
            /// A predicate on the whole device, used both for the last support check and for the
            /// rule on whether the call is required.
            /// </summary>
            public delegate bool DeviceFilterDelegate(slControlDevice device);
            /// <summary>
            /// Builds one extra request command for a device; GetRequestCommands adds its result
            /// only when it is not null.
            /// </summary>
            public delegate TeltaDor.Commands.Command GetRequestCommandDelegate(slControlDevice device);
            public delegate TeltaDor.Commands.Command[] GetRequestCommandsDelegate(slControlDevice device);
            /// <summary>
            /// Lets the set of properties a call refreshes depend on the device; when set,
            /// GetSupportedProperties uses it in place of the fixed DeviceProperties field.
            /// </summary>
            public delegate DeviceProperties GetSupportedPropertiesDelegate(slControlDevice device);
            /// <summary>
            /// Works out from a reply command which properties the call actually refreshed.
            /// </summary>
            public delegate DeviceProperties GetCallRefreshedPropertiesDelegate(slControlDevice device, TeltaDor.Commands.Command replyCmd);

            public string Name;
            public DeviceProperties DeviceProperties;
            /// <summary>
            /// Command types that are made through their parameterless constructor; each must
            /// derive from TeltaDor.Commands.Command, or the cast in GetRequestCommands throws.
            /// </summary>
            public Type[] CommandTypes;
            /// <summary>
            /// Null means any hardware type. An empty set matches no device, because Contains then
            /// always fails.
            /// </summary>
            public HashSet<HWDeviceTypes> SupportedHardwareTypes;
            /// <summary>
            /// Null or empty means any device class, and so does a set that holds Unknown.
            /// </summary>
            public HashSet<HWDeviceClasses> SupportedDeviceClasses;
            /// <summary>
            /// Inclusive bounds; null means no bound on that side.
            /// </summary>
            public Version MinSupportedFWVersion;
            public Version MaxSupportedFWVersion;
            public DeviceFilterDelegate CallSupportedFilter;
            public DeviceFilterDelegate CallRequiredFilter;
            public CapabilitiesFilterDelegate CapabilitiesFilter;
            /// <summary>
            /// A device predicate handed in by one of the constructors, for calls that are
            /// refreshed by a route other than plain request commands.
            /// </summary>
            public DeviceFilterDelegate ExtRefreshCall;
            public GetCallRefreshedPropertiesDelegate GetCallRefreshedProperties;
            public GetRequestCommandsDelegate GetRequestCommandsCallback;
            public GetRequestCommandDelegate GetRequestCommandCallback;
            public GetSupportedPropertiesDelegate GetSupportedPropertiesCallback;
            public bool FallbackOnError;
            public bool AbortOnError;
            

            /// <summary>
            /// Limits the call to a list of hardware types and leaves the device-class set empty,
            /// which IsCallSupported takes as any class. An empty type array gives an empty set,
            /// and then no device matches.
            /// </summary>
            public PropertyRefreshCallItem(string name, DeviceProperties devProperties, HWDeviceTypes[] supportedHWTypes,
                string minSupportedFWVersion, string maxSupportedFWVersion, params Type[] cmds)
            {
                this.FallbackOnError = false;
                this.AbortOnError = false;
                CallSupportedFilter = null;
                Name = name;
                DeviceProperties = devProperties;
                CommandTypes = cmds;
                // Copies the array into a new set, so later changes to the caller's array have no
                // effect. A null array makes the HashSet constructor throw.
                SupportedHardwareTypes = new HashSet<HWDeviceTypes>(supportedHWTypes);
                // Version parsing throws on a malformed string, so a bad version text fails when
                // the item is built, not when it is checked.
                MinSupportedFWVersion =
                    minSupportedFWVersion != null ? new Version(minSupportedFWVersion) : null;
                MaxSupportedFWVersion =
                    maxSupportedFWVersion != null ? new Version(maxSupportedFWVersion) : null;
                SupportedDeviceClasses = new HashSet<HWDeviceClasses>();
                ExtRefreshCall = null;
                CallRequiredFilter = null;
                CapabilitiesFilter = null;
                GetRequestCommandsCallback = null;
                GetRequestCommandCallback = null;
                GetCallRefreshedProperties = null;
                GetSupportedPropertiesCallback = null;
            }

            /// <summary>
            /// Limits the call to one device class, with optional firmware bounds and fixed command
            /// types; hardware types stay null, which means any type.
            /// </summary>
            public PropertyRefreshCallItem(string name, DeviceProperties devProperties,
                HWDeviceClasses supportedDevClass, string minSupportedFWVersion, string maxSupportedFWVersion,
                params Type[] cmds)
            {
                this.FallbackOnError = false;
                this.AbortOnError = false;
                CallSupportedFilter = null;
                Name = name;
                DeviceProperties = devProperties;
                CommandTypes = cmds;
                SupportedDeviceClasses = new HashSet<HWDeviceClasses>() { supportedDevClass };
                SupportedHardwareTypes = null;
                MinSupportedFWVersion =
                    minSupportedFWVersion != null ? new Version(minSupportedFWVersion) : null;
                MaxSupportedFWVersion =
                    maxSupportedFWVersion != null ? new Version(maxSupportedFWVersion) : null;
                ExtRefreshCall = null;
                CallRequiredFilter = null;
                CapabilitiesFilter = null;
                GetRequestCommandsCallback = null;
                GetRequestCommandCallback = null;
                GetCallRefreshedProperties = null;
                GetSupportedPropertiesCallback = null;
            }

            /// <summary>
            /// Limits the call to one device class, with no firmware bounds and no fixed commands;
            /// the request commands, if any, must come from fields set after construction.
            /// </summary>
            public PropertyRefreshCallItem(string name, DeviceProperties devProperties,
                HWDeviceClasses supportedDevClass)
            {
                this.FallbackOnError = false;
                this.AbortOnError = false;
                CallSupportedFilter = null;
                Name = name;
                DeviceProperties = devProperties;
                CommandTypes = null;
                SupportedDeviceClasses = new HashSet<HWDeviceClasses>() { supportedDevClass };
                SupportedHardwareTypes = null;
                MinSupportedFWVersion = null;
                MaxSupportedFWVersion = null;
                ExtRefreshCall = null;
                CallRequiredFilter = null;
                CapabilitiesFilter = null;
                GetRequestCommandsCallback = null;
                GetRequestCommandCallback = null;
                GetCallRefreshedProperties = null;
                GetSupportedPropertiesCallback = null;
            }

            /// <summary>
            /// Limits the call to one device class and makes its request commands through the given
            /// callback instead of fixed types, so the commands can depend on the device's state.
            /// </summary>
            public PropertyRefreshCallItem(string name, DeviceProperties devProperties,
                HWDeviceClasses supportedDevClass, string minSupportedFWVersion, string maxSupportedFWVersion,
                GetRequestCommandsDelegate getRequestComandsCallback)
            {
                this.FallbackOnError = false;
                this.AbortOnError = false;
                CallSupportedFilter = null;
                Name = name;
                DeviceProperties = devProperties;
                CommandTypes = null;
                SupportedDeviceClasses = new HashSet<HWDeviceClasses>() { supportedDevClass };
                SupportedHardwareTypes = null;
                MinSupportedFWVersion =
                    minSupportedFWVersion != null ? new Version(minSupportedFWVersion) : null;
                MaxSupportedFWVersion =
                    maxSupportedFWVersion != null ? new Version(maxSupportedFWVersion) : null;
                ExtRefreshCall = null;
                CallRequiredFilter = null;
                CapabilitiesFilter = null;
                GetRequestCommandsCallback = getRequestComandsCallback;
                GetRequestCommandCallback = null;
                GetCallRefreshedProperties = null;
                GetSupportedPropertiesCallback = null;
            }

            /// <summary>
            /// Limits the call to one device class and stores a device predicate in ExtRefreshCall;
            /// no fixed command types are set.
            /// </summary>
            public PropertyRefreshCallItem(string name, DeviceProperties devProperties,
                HWDeviceClasses supportedDevClass, string minSupportedFWVersion, string maxSupportedFWVersion,
                DeviceFilterDelegate extRefreshCall)
            {
                this.FallbackOnError = false;
                this.AbortOnError = false;
                CallSupportedFilter = null;
                Name = name;
                DeviceProperties = devProperties;
                CommandTypes = null;
                SupportedDeviceClasses = new HashSet<HWDeviceClasses>() { supportedDevClass };
                SupportedHardwareTypes = null;
                MinSupportedFWVersion =
                    minSupportedFWVersion != null ? new Version(minSupportedFWVersion) : null;
                MaxSupportedFWVersion =
                    maxSupportedFWVersion != null ? new Version(maxSupportedFWVersion) : null;
                ExtRefreshCall = extRefreshCall;
                CallRequiredFilter = null;
                CapabilitiesFilter = null;
                GetRequestCommandsCallback = null;
                GetRequestCommandCallback = null;
                GetCallRefreshedProperties = null;
                GetSupportedPropertiesCallback = null;
            }

            /// <summary>
            /// No class, type or firmware limits apply here; only the capabilities filter decides,
            /// after the empty device-class set, which matches any class.
            /// </summary>
            public PropertyRefreshCallItem(string name, DeviceProperties devProperties,
                CapabilitiesFilterDelegate capFilter, params Type[] requestTypes)
            {
                this.FallbackOnError = false;
                this.AbortOnError = false;
                CallSupportedFilter = null;
                Name = name;
                DeviceProperties = devProperties;
                CommandTypes = requestTypes;
                SupportedHardwareTypes = null;
                MinSupportedFWVersion = null;
                MaxSupportedFWVersion = null;
                SupportedDeviceClasses = [];
                ExtRefreshCall = null;
                CallRequiredFilter = null;
                CapabilitiesFilter = capFilter;
                GetRequestCommandsCallback = null;
                GetRequestCommandCallback = null;
                GetCallRefreshedProperties = null;
                GetSupportedPropertiesCallback = null;
            }

            /// <summary>
            /// No limits at all: with an empty class set, null hardware types and no version
            /// bounds, IsCallSupported passes on to the filters, which are null here, so the call
            /// counts as supported for every device.
            /// </summary>
            public PropertyRefreshCallItem(string name, DeviceProperties devProperties, params Type[] cmds)
            {
                this.FallbackOnError = false;
                this.AbortOnError = false;
                CallSupportedFilter = null;
                Name = name;
                DeviceProperties = devProperties;
                CommandTypes = cmds;
                SupportedHardwareTypes = null;
                MinSupportedFWVersion = null;
                MaxSupportedFWVersion = null;
                SupportedDeviceClasses = [];
                ExtRefreshCall = null;
                CallRequiredFilter = null;
                CapabilitiesFilter = null;
                GetRequestCommandsCallback = null;
                GetRequestCommandCallback = null;
                GetCallRefreshedProperties = null;
                GetSupportedPropertiesCallback = null;
            }

            /// <summary>
            /// Applies the checks in order, and the first one that fails gives false: device class,
            /// hardware type, minimum and maximum firmware, capabilities filter and device filter.
            /// Example: with a minimum of 2.1, a device on firmware 2.0.5 fails, because Version
            /// compares 2 = 2 and then 0 &lt; 1, while a device on 2.1.0 passes.
            /// </summary>
            public bool IsCallSupported(slControlDevice device)
            {
                // An empty or null class set, or one that holds Unknown, acts as a wildcard for
                // the device class.
                if (SupportedDeviceClasses == null || !SupportedDeviceClasses.Any() ||
                    SupportedDeviceClasses.Contains(HWDeviceClasses.Unknown) ||
                    SupportedDeviceClasses.Contains(device.HWDeviceClass))
                {
                    if (SupportedHardwareTypes == null || SupportedHardwareTypes.Contains(device.HWDeviceType))
                    {
                        // When a minimum is set, a device whose firmware version is still null
                        // fails, so version-bound calls are skipped until the firmware version is
                        // known.
                        if (MinSupportedFWVersion == null ||
                            device.FirmwareVersion != null &&
                            device.FirmwareVersion >= MinSupportedFWVersion)
                        {
                            // The maximum is inclusive as well; as with the minimum, a null device
                            // version fails when a bound is set.
                            if (MaxSupportedFWVersion == null ||
                                device.FirmwareVersion != null &&
                                device.FirmwareVersion <= MaxSupportedFWVersion)
                            {
                                // The capabilities filter reads the device's Capabilities object,
                                // so it sees defaults (all false, zero limits) until those have
                                // been filled in.
                                if (CapabilitiesFilter == null || CapabilitiesFilter(device.Capabilities))
                                {
                                    // The device predicate runs last, after all the cheaper static
                                    // checks have passed.
                                    return CallSupportedFilter == null || CallSupportedFilter(device);
                                }
                            }
                        }
                    }
                }

                // Reached when any earlier check fails.
                return false;
            }

            /// <summary>
            /// Separate from IsCallSupported: with no filter, every call counts as required, and
            /// the filter can skip a supported call whose data is already current.
            /// </summary>
            public bool IsCallRequired(slControlDevice device)
            {
                return this.CallRequiredFilter == null || this.CallRequiredFilter(device);
            }

            /// <summary>
            /// Builds the request list in a fixed order: fixed command types first, then the
            /// multi-command callback, then the single-command callback. Null results from either
            /// callback are skipped, so the list can be empty but is never null.
            /// </summary>
            public IEnumerable<TeltaDor.Commands.Command> GetRequestCommands(slControlDevice device)
            {
                var cmds = new List<TeltaDor.Commands.Command>();
                if (this.CommandTypes != null)
                {
                    foreach (var cmdType in this.CommandTypes)
                    {
                        // Makes a new instance on every call, so each refresh gets its own command
                        // objects. This needs a public parameterless constructor on each type.
                        cmds.Add((TeltaDor.Commands.Command)Activator.CreateInstance(cmdType));
                    }
                }

                if (this.GetRequestCommandsCallback != null)
                {
                    // The callback may return null to mean no additional commands.
                    var additionalCmds = this.GetRequestCommandsCallback(device);
                    if (additionalCmds != null)
                        cmds.AddRange(additionalCmds);
                }

                if (this.GetRequestCommandCallback != null)
                {
                    var addCmd = this.GetRequestCommandCallback(device);
                    if (addCmd != null)
                        cmds.Add(addCmd);
                }

                return cmds;
            }

            /// <summary>
            /// Returns None for a device the call does not apply to, so the support checks are not
            /// bypassed by the callback or the fixed flags.
            /// </summary>
            public DeviceProperties GetSupportedProperties(slControlDevice device)
            {
                if (!IsCallSupported(device))
                    return DeviceProperties.None;

                // A device-dependent callback takes precedence over the fixed DeviceProperties
                // value.
                if (this.GetSupportedPropertiesCallback != null)
                    return this.GetSupportedPropertiesCallback(device);

                return this.DeviceProperties;
            }
        }
        
        /// <summary>
        /// Records progress on a firmware upload, so an upload of the same image can be recognised
        /// and resumed.
        /// </summary>
        private class FwUpdateCheckpoint
        {
            public Version FwVersion { get; set; }
            public ushort Checksum { get; set; }
            public uint Size { get; set; }
            public bool IsCompressed { get; set; }
            /// <summary>
            /// ushort.MaxValue is the marker for no package recorded yet, which is why a new
            /// checkpoint is not valid.
            /// </summary>
            public ushort LastPackageCounter { get; set; } = ushort.MaxValue;
            /// <summary>
            /// Valid once any package counter has been stored; storing 65535 itself would read as
            /// invalid.
            /// </summary>
            public bool IsValid => !(this.LastPackageCounter == ushort.MaxValue);
            
            /// <summary>
            /// Two checkpoints are equal when they describe the same image (version, checksum, size
            /// and compression), whatever their package counters. A checkpoint made from the image
            /// to be uploaded can therefore match a stored one that has progress in it.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj is FwUpdateCheckpoint o && FwVersion == o.FwVersion && Checksum == o.Checksum && Size == o.Size &&
                    IsCompressed == o.IsCompressed)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Hashes exactly the four fields that Equals compares, so equal checkpoints always
            /// hash the same. Version, when null, is handled by Tuple.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = Tuple.Create(FwVersion, Checksum, Size, IsCompressed);
                return hash.GetHashCode();
            }
        }
    }
}
