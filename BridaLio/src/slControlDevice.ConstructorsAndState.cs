/*
 * Holds the per-device state of slControlDevice and the code that tracks which device properties
 * have been loaded and whether the device is online. Most state sits in SyncValueSlim or
 * SyncRefValueSlim wrappers set up by the field initialisers. The constructors wire up
 * capabilities, the GPS module, one refresh-task slot per scheduler priority and the online timer.
 * SetDataLoadStateFlags and ClearDataLoadStateFlags change the dataLoadState bit set under
 * dataLoadStateLock, then raise property-change notifications after releasing it. Online status
 * comes from a stopwatch restarted on activity and polled by a timer; a switch to online queues a
 * refresh of the auto-load properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using Logging;
using BridaLio.Colors;
using BridaLio.DeviceConfiguration;
using SEledMsg = BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    /// <summary>
    /// Class for controlling an S-LED NET device.
    /// </summary>
    public partial class slControlDevice : slControlNetDeviceBase, System.ComponentModel.INotifyPropertyChanged, DeviceManagement.IDeviceRefreshQuotaRequestHandler
    {
        #region Properties

        #region Device Operational State

        // NOTE: Network quality (and device online status) is calculated separately - see IsOnline property
        Utils.SyncValueSlim<DeviceStates> deviceStatus = new Utils.SyncValueSlim<DeviceStates>((DeviceStates)0);

        Utils.SyncValueSlim<ExtPeripheryHwStatus> extPeripheryHwStatus = new Utils.SyncValueSlim<ExtPeripheryHwStatus>(ExtPeripheryHwStatus.None);

        Utils.SyncValueSlim<SEledMsg.DeviceStatusMessageLogItem[]> deviceStatusMessageLog = new Utils.SyncValueSlim<SEledMsg.DeviceStatusMessageLogItem[]>(null);

        #endregion

        #region Identification

        Utils.SyncValueSlim<FirmwareIdentification?> firmwareId = default(FirmwareIdentification?);

        Utils.SyncValueSlim<ushort?> firmwareSubVersion = default(ushort?);

        HWDeviceTypes rawHWDeviceType = HWDeviceTypes.Unknown;

        /// <summary>
        /// Starts as the cast of ushort.MaxValue rather than HWDeviceTypes.Unknown, so this wrapper
        /// and rawHWDeviceType begin with different values.
        /// </summary>
        Utils.SyncValueSlim<HWDeviceTypes> hwDeviceType = new Utils.SyncValueSlim<HWDeviceTypes>((HWDeviceTypes)ushort.MaxValue);

        #endregion

        #region LED Control

        /// <summary>
        /// Four entries, one per LED output, matching the four outputs that
        /// InternalSetLedBrightness pads or trims to.
        /// </summary>
        volatile byte[] lastTransmittedBrightnesses = Enumerable.Repeat((byte)15, 4).ToArray();

        /// <summary>
        /// These readings start as NaN. NaN compares unequal to every float, itself included, so an
        /// equality test can never treat a missing reading as a real one.
        /// </summary>
        float ledEnergyUsage = float.NaN;
        float pcbTemperature = float.NaN;
        float extTemperature = float.NaN;

        Utils.SyncValueSlim<DateTime> dateTime = new Utils.SyncValueSlim<DateTime>(DateTime.MinValue);
        Utils.SyncValueSlim<uint[]> neighborDevices = new Utils.SyncValueSlim<uint[]>(null);
        Utils.SyncRefValueSlim<PowerProfile> powerProfile = new Utils.SyncRefValueSlim<PowerProfile>(null);
        Utils.SyncRefValueSlim<MinimalizedPowerProfile> minimalizedPowerProfile = new Utils.SyncRefValueSlim<MinimalizedPowerProfile>(null);
        Utils.SyncRefValueSlim<EvgTypeFunctionCollection> evgTypeFunctions = new Utils.SyncRefValueSlim<EvgTypeFunctionCollection>(new EvgTypeFunctionCollection());
        
        Utils.SyncRefValueSlim<Dali2Measurements> dali2Measurements = new Utils.SyncRefValueSlim<Dali2Measurements>(null);
        Utils.SyncRefValueSlim<System.Collections.Generic.Dictionary<EvgAddress, Dali2Diagnostics>> dali2Diagnostics = new Utils.SyncRefValueSlim<System.Collections.Generic.Dictionary<EvgAddress, Dali2Diagnostics>>(null);

        Utils.SyncRefValueSlim<Sensors.ExternalDevice> externalDevice = new Utils.SyncRefValueSlim<Sensors.ExternalDevice>(null);
        Utils.SyncRefValueSlim<Sensors.EnvironmentalSensorStatus> environmentalSensorStatus = new Utils.SyncRefValueSlim<Sensors.EnvironmentalSensorStatus>(null);
        Utils.SyncRefValueSlim<Sensors.AdnexoSensorStatus> adnexoSensorStatus = new Utils.SyncRefValueSlim<Sensors.AdnexoSensorStatus>(null);

        #endregion

        #region Device Configuration

        byte initialReplyTTL = 100;

        Utils.SyncRefValueSlim<DeviceOutputConfiguration> outputConfig = new Utils.SyncRefValueSlim<DeviceOutputConfiguration>(null);

        Utils.SyncRefValueSlim<DimmInterfaceConfiguration> dimmInterfaceConfig = new Utils.SyncRefValueSlim<DimmInterfaceConfiguration>(null);


        #endregion

        #region Node Configuration

        Utils.SyncValueSlim<WirelessOutputPower> wirelessOutputPower = new Utils.SyncValueSlim<WirelessOutputPower>(WirelessOutputPower.Value15);

        #endregion

        #region Hubs Configuration

        DeviceHashManager configHashes = new DeviceHashManager();

        #endregion

        #region Continuous Control

        Utils.SyncValueSlim<DateTime[]> astroClockCalculatedTimes = new Utils.SyncValueSlim<DateTime[]>(null);

        Utils.SyncRefValueSlim<ColorOutput[]> colorOutputs = new Utils.SyncRefValueSlim<ColorOutput[]>(null);

        #endregion

        #region Firmware update

        Utils.SyncRefValueSlim<FirmwareUpdate.FirmwareInfo[]> firmwareInfos = new Utils.SyncRefValueSlim<FirmwareUpdate.FirmwareInfo[]>(null);

        #endregion

        #region Configuration hashes


        #endregion

        #region Specific device features
        Utils.SyncRefValueSlim<ExtDIOInitConfiguration> extDIOInitConfig = new Utils.SyncRefValueSlim<ExtDIOInitConfiguration>(null);

        #endregion

        #region Property Change Notification

        /// <summary>
        /// The lock object and the name set below work as a pair. A HashSet holds each property
        /// name only once, so repeated requests for the same name collapse into one entry.
        /// </summary>
        object propertyRefreshNotifcationLock = new object();
        System.Collections.Generic.HashSet<string> propertyRefreshPendingNotifications = new System.Collections.Generic.HashSet<string>();
        #endregion

        #region AP LIGHT SWITCH
        Utils.SyncRefValueSlim<APLightSwitch.APConstantBrightnessConfig> apConstantBrightnessConfig = new Utils.SyncRefValueSlim<APLightSwitch.APConstantBrightnessConfig>(null);

        Utils.SyncRefValueSlim<APLightSwitch.LightSwitchBoxConfiguration> lightSwitchBoxConfiguration = new Utils.SyncRefValueSlim<APLightSwitch.LightSwitchBoxConfiguration>(null);

        Utils.SyncRefValueSlim<APLightSwitch.LightSwitchStatus> lightSwitchStatus = new Utils.SyncRefValueSlim<APLightSwitch.LightSwitchStatus>(null);

        Utils.SyncRefValueSlim<LightSwitchSetting> persistentLightSwitch = new Utils.SyncRefValueSlim<LightSwitchSetting>(null);
        #endregion

        #region Device online status

        /// <summary>
        /// Online detection uses both: the stopwatch measures time since the last activity, and the
        /// timer polls RefreshOnlineStatus while the device is considered active.
        /// </summary>
        System.Diagnostics.Stopwatch lastActivityStopwatch = new System.Diagnostics.Stopwatch();
        System.Timers.Timer onlineTimer = new System.Timers.Timer();

        #endregion
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Chains with a null refresh manager, so RefreshManager is null for devices built this
        /// way.
        /// </summary>
        public slControlDevice(uint address, BridaLio.TeltaDor.IOHub hub) : this(address, hub, null)
        {
        }

        public slControlDevice(uint address, BridaLio.TeltaDor.IOHub hub, DeviceManagement.DeviceRefreshScheduler refreshManager) : base(address, hub)
        {
            // The base constructor has already stored address and hub. Field initialisers have
            // also run, so asyncPendingRefreshProperties and onlineTimer exist before this body
            // uses them.
            RefreshManager = refreshManager;

            Capabilities = new DeviceCapabilities();

            GPS = new GPSModule(this);
            GPS.PropertyChanged += GPS_PropertyChanged;

            // Fills one RefreshTaskInfo per TaskPriority value. The array length is the number of
            // enum values, and the index is cast back to TaskPriority, so this relies on
            // priorities being numbered 0 to count-1.
            for (int n = 0; n < this.asyncPendingRefreshProperties.Length; n++)
            {
                this.asyncPendingRefreshProperties[n] = new RefreshTaskInfo((DeviceManagement.DeviceRefreshScheduler.TaskPriority)n);
            }

            onlineTimer.AutoReset = true;
            // Polls three times per timeout window. With OnlineActivityTimeout = 30000 ms the
            // timer fires every 10000 ms, so going offline is noticed at most about 10 s late.
            onlineTimer.Interval = OnlineActivityTimeout / 3;
            onlineTimer.Elapsed += onlineTimer_Elapsed;
            
            // Set RF address if device is remote
            if (!IsLocalDevice)
                rfAddress = address;

            // Runs last, once the hub, RefreshManager, Capabilities, GPS and rfAddress are all in
            // place.
            RefreshSupportedProperties();
        }

        /// <summary>
        /// Contructor with some attributes preinitialized.
        /// </summary>
        /// <param name="address">Address of the device.</param>
        /// <param name="hwDeviceType">Type of the device.</param>
        /// <param name="name">Name of the device.</param>
        public slControlDevice(uint address, HWDeviceTypes hwDeviceType, string name, BridaLio.TeltaDor.IOHub hub) : this(address, hwDeviceType, name, hub, null)
        {
        }

        /// <summary>
        /// The this(...) chain runs the full three-argument constructor first, so type, name and
        /// the Added status are applied to a fully initialised object.
        /// </summary>
        public slControlDevice(uint address, HWDeviceTypes hwDeviceType, string name, BridaLio.TeltaDor.IOHub hub, DeviceManagement.DeviceRefreshScheduler refreshManager) : this(address, hub, refreshManager)
        {
            HWDeviceType = hwDeviceType;
            this.name = name;
            this.deviceStatus = DeviceStates.Added;
        }

        #endregion Constructors

        #region Private Execution Methods

        #region Data loaded flags

        object dataLoadStateLock = new object();

        /// <summary>
        /// Each mask groups the DeviceProperties bits behind one public "loaded" property.
        /// </summary>
        const ulong StaticDataLoadedMask = (ulong)DeviceProperties.StaticCombiFull;
        const ulong LedBrightnessDataLoadedMask = (ulong)DeviceProperties.LedBrightness;
        const ulong LedOperationModeDataLoadedMask = (ulong)DeviceProperties.LedOperationMode;
        const ulong ExtSwitchOperationModeDataLoadedMask = (ulong)DeviceProperties.ExtSwitchOperationMode;
        const ulong PowerProfileDataLoadedMask = (ulong)DeviceProperties.PowerProfile;
        const ulong LFCProfileLoadedMask = (ulong)DeviceProperties.LFC;
        const ulong SensorConfigLoadedMask = (ulong)DeviceProperties.SensorConfig;
        const ulong OutputConfigLoadedMask = (ulong)DeviceProperties.OutputConfig;
        const ulong ManualOverrideSwitchGroupsLoadedMask = (ulong)DeviceProperties.ManualOverrideSwitchGroups;
        const ulong SensorDataLoadedMask = (ulong)DeviceProperties.SensorData;
        const ulong GPSDataLoadedMask = (ulong)DeviceProperties.GPS;
        const ulong DateTimeDataLoadedMask = (ulong)DeviceProperties.DateTime;
        const ulong DeviceStatusDataLoadedMask = (ulong)DeviceProperties.DeviceStatus;
        const ulong NeighborDevicesDataLoadedMask = (ulong)DeviceProperties.NeighborDevices;
        const ulong MeasurementsDataLoadedMask = (ulong)DeviceProperties.Measurements;
        const ulong Dali2EvgInfoDataLoadedMask = (ulong)DeviceProperties.Dali2TypeFunctionalities;
       
        /// <summary>
        /// Dispatches to the set or clear path. Both return true only when dataLoadState actually
        /// changed.
        /// </summary>
        bool SetOrClearDataLoadStateFlags(DeviceProperties properties, bool value)
        {
            if (value)
                return SetDataLoadStateFlags(properties);
            else
                return ClearDataLoadStateFlags(properties);
        }

        /// <summary>
        /// Sets the given bits unless all of them are already set. It compares
        /// AllAutoLoadPropertiesLoaded before and after to decide whether that aggregate changed
        /// too. Notifications run after the lock is released, so handlers never execute while
        /// dataLoadStateLock is held.
        /// </summary>
        bool SetDataLoadStateFlags(DeviceProperties properties)
        {
            bool changed = false;
            bool allAutoLoadPropertiesLoadedChanged = false;

            lock (dataLoadStateLock)
            {
                // Partial overlap still counts as a change. If properties =
                // LedBrightness|PowerProfile and only LedBrightness is set, the OR runs and
                // notifications are raised for both masks.
                if (!IsDataLoadStateAllFlagsSet(properties))
                {
                    bool initialAllDataLoaded = AllAutoLoadPropertiesLoaded;
                    dataLoadState |= properties;
                    allAutoLoadPropertiesLoadedChanged = initialAllDataLoaded != AllAutoLoadPropertiesLoaded;
                    changed = true;
                }
            }

            if (changed)
            {
                RaiseDataLoadedChangeNotification(properties);
                if (allAutoLoadPropertiesLoadedChanged)
                    NotifyPropertyChanged(nameof(AllAutoLoadPropertiesLoaded));
            }

            return changed;
        }   

        /// <summary>
        /// Clears state flags of the given properties for a given object instance.
        /// </summary>
        /// <param name="properties"></param>
        bool ClearDataLoadStateFlags(DeviceProperties properties)
        {
            bool changed = false;
            bool allAutoLoadPropertiesLoadedChanged = false;

            lock (dataLoadStateLock)
            {
                if (IsDataLoadStateAnyFlagSet(properties))
                {
                    bool initialAllDataLoaded = AllAutoLoadPropertiesLoaded;
                    dataLoadState &= ~properties;
                    allAutoLoadPropertiesLoadedChanged = initialAllDataLoaded != AllAutoLoadPropertiesLoaded;
                    changed = true;
                }
            }

            if (changed)
            {
                RaiseDataLoadedChangeNotification(properties);
                if (allAutoLoadPropertiesLoadedChanged)
                    NotifyPropertyChanged(nameof(AllAutoLoadPropertiesLoaded));
            }

            return changed;
        }

        /// <summary>
        /// Tests the mask passed by the caller, not only the bits that flipped, so every loaded
        /// property overlapping the request is re-announced. A single call can raise several
        /// notifications.
        /// </summary>
        void RaiseDataLoadedChangeNotification(DeviceProperties changedProperties)
        {
            if (((ulong)changedProperties & StaticDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(StaticDataLoaded));
            if (((ulong)changedProperties & LedBrightnessDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(LedBrightnessDataLoaded));
            if (((ulong)changedProperties & LedOperationModeDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(LedOperationModeDataLoaded));
            if (((ulong)changedProperties & ExtSwitchOperationModeDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(ExtSwitchOperationModeDataLoaded));
            if (((ulong)changedProperties & PowerProfileDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(PowerProfileDataLoaded));
            if (((ulong)changedProperties & LFCProfileLoadedMask) > 0)
                NotifyPropertyChanged(nameof(LFCProfileLoaded));
            if (((ulong)changedProperties & SensorConfigLoadedMask) > 0)
                NotifyPropertyChanged(nameof(SensorConfigLoaded));
            if (((ulong)changedProperties & OutputConfigLoadedMask) > 0)
                NotifyPropertyChanged(nameof(OutputConfigLoaded));
            if (((ulong)changedProperties & ManualOverrideSwitchGroupsLoadedMask) > 0)
                NotifyPropertyChanged(nameof(ManualOverrideSwitchGroupsLoaded));
            if (((ulong)changedProperties & SensorDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(SensorDataLoaded));
            if (((ulong)changedProperties & GPSDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(GPSDataLoaded));
            if (((ulong)changedProperties & DateTimeDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(DateTimeDataLoaded));
            if (((ulong)changedProperties & DeviceStatusDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(DeviceStatusDataLoaded));
            if (((ulong)changedProperties & NeighborDevicesDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(NeighborDevicesDataLoaded));
            if (((ulong)changedProperties & MeasurementsDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(MeasurementsDataLoaded));
            if (((ulong)changedProperties & Dali2EvgInfoDataLoadedMask) > 0)
                NotifyPropertyChanged(nameof(Dali2EvgInfoDataLoaded));
            // AllFlagsSet requires every bit of Dali2EvgName to be present in the request, unlike
            // the any-bit mask tests above.
            if (changedProperties.AllFlagsSet(DeviceProperties.Dali2EvgName))
                NotifyPropertyChanged(nameof(Dali2EvgName));
            if (changedProperties.HasFlag(DeviceProperties.APLightSwitchMode))
                NotifyPropertyChanged(nameof(APLightSwitchMode));
            // The APLightSwitchConfig bit raises the APConstantBrightnessConfig notification.
            if (changedProperties.HasFlag(DeviceProperties.APLightSwitchConfig))
                NotifyPropertyChanged(nameof(APConstantBrightnessConfig));
        }

        /// <summary>
        /// C# lock is re-entrant on the same thread, so the two Set/Clear methods can call these
        /// checks while they already hold dataLoadStateLock.
        /// </summary>
        bool IsDataLoadStateAllFlagsSet(DeviceProperties properties)
        {
            lock (dataLoadStateLock)
                return (dataLoadState & properties) == properties;
        }

        bool IsDataLoadStateAnyFlagSet(DeviceProperties properties)
        {
            lock (dataLoadStateLock)
                return (dataLoadState & properties) != 0;
        }

        bool IsDataLoadStateNoFlagSet(DeviceProperties properties)
        {
            return !IsDataLoadStateAnyFlagSet(properties);
        }

        /// <summary>
        /// Reacts only to ManualPosition. If the device supports manual positions, it sends the GPS
        /// module's latitude and longitude. A null reply raises a save exception; otherwise a
        /// not-supported exception is raised.
        /// </summary>
        private void GPS_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ManualPosition")
            {
                if (Capabilities.CanSetManualGPSPosition)
                {
                    if (SendCommand(new SEledMsg.SetGPSPositionRequest() { Lattitude = GPS.Lattitude, Longitude = GPS.Longitude }) == null)
                        RaisePropertySaveException("GPS Position");
                }
                else RaisePropertyNotSupportedException("Manual Position");
            }
        }

        #endregion Data loaded flags

        #region Online status stopwatch

        /// <summary>
        /// Resets activity status checker timer.
        /// </summary>
        private void ResetActivityStopwatch()
        {
            // Restart zeroes the elapsed time and keeps the stopwatch running. The timer is
            // started again here because RefreshOnlineStatus stops it when the device goes
            // offline.
            lastActivityStopwatch.Restart();
            if (!onlineTimer.Enabled)
                onlineTimer.Start();

            // Checked immediately, so a device coming back online is reported without waiting for
            // the next timer tick.
            RefreshOnlineStatus();
        }

        /// <summary>
        /// Checks whether the device is sending some response or not, resulting to IsOnline status change.
        /// </summary>
        private void RefreshOnlineStatus()
        {
            // Check, whether the device is sending anything or it is offline
            bool online = lastActivityStopwatch.IsRunning && lastActivityStopwatch.ElapsedMilliseconds < OnlineActivityTimeout;
            // Acts only on a transition. Unchanged status raises no notification and queues no
            // refresh.
            if (online != isOnline)
            {
                isOnline = online;
                // On coming online with a non-empty auto-load set, net quality is reset and a
                // refresh of those properties is queued at AboveNormal priority.
                if (online && AutoLoadDeviceProperties != 0)
                {
                    ResetNetQuality();
                    // Refresh data with no PendingDataRefreshDelay
                    RefreshDevicePropertiesAsync(AutoLoadDeviceProperties, DeviceManagement.DeviceRefreshScheduler.TaskPriority.AboveNormal, false);
                }

                // Stop checker timer if the device is offline
                if (!online)
                    onlineTimer.Stop();

                NotifyPropertyChanged(nameof(IsOnline));
            }
        }

        /// <summary>
        /// Runs on a timer thread. After disposal it stops the timer instead of checking status.
        /// </summary>
        private void onlineTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (disposed)
            {
                onlineTimer.Stop();
                return;
            }

            // Keeps the poll interval in step with OnlineActivityTimeout, in case that value
            // changed since the timer was configured.
            if (onlineTimer.Interval != OnlineActivityTimeout / 3)
                onlineTimer.Interval = OnlineActivityTimeout / 3;
            RefreshOnlineStatus();
        }

        #endregion Online status stopwatch

        #region Async refreshtasks managing

        /// <summary>
        /// One slot per refresh priority, filled in by the constructor.
        /// </summary>
        volatile RefreshTaskInfo[] asyncPendingRefreshProperties = new RefreshTaskInfo[Enum.GetValues(typeof(DeviceManagement.DeviceRefreshScheduler.TaskPriority)).Length];

        object deviceRefreshSyncLock = new object();

        #endregion

        #region Auto pending refresh methods

        /// <summary>
        /// Created unsignalled. Each Set releases a single waiting thread, and the event then
        /// resets itself.
        /// </summary>
        AutoResetEvent firmwareUpdateEvent = new AutoResetEvent(false);

        FwUpdateCheckpoint fwUpdateCheckpoint = new FwUpdateCheckpoint();
        #endregion
        #endregion Private Execution Methods

        #region Private Command Handlers

        #region Device Turn Off and Restart Methods
        #endregion Device Turn Off and Restart Methods

        #region Private Helper Methods

        #region Fixture Configuration Properties

        #region Next Light Change Timestamp Calculation Methods

        #endregion Next Light Change Timestamp Calculation Methods
        #endregion Fixture Configuration Properties

        #region Firmware Update Specific Methods
        #endregion

        #region Device Refresh Quotas
        #endregion

        #endregion Private Helper Methods

        #endregion Private Command Handlers
    }
}
