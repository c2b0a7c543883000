/*
 * Keeps the list of known radio devices in step with what the USB dongle reports and with packages
 * arriving through the IO hub. Two timers drive it. The scan timer polls the dongle's in-range
 * list, updates IsInRange and RSSI, requests hardware types from unheard or offline devices,
 * prunes unpinned devices and periodically refreshes online ones. The broadcast timer advances the
 * channel scan and broadcasts a hardware-type request. Responses from unknown addresses add
 * devices, and list, item and dongle events are forwarded or turn devices offline, while pinned
 * devices and the group tree can be saved to and loaded from configuration objects or files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Diagnostics;

using Timer = System.Timers.Timer;

using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.DeviceList;
using BridaLio.Configuration;
using Logging;
using BridaLio.DeviceConfiguration;

namespace BridaLio.DeviceManagement
{
    /// <summary>
    /// Owns the devices placed in KnownDevices: removing an item disposes its device, and Dispose
    /// clears the list and unregisters the manager from the IO hub.
    /// </summary>
    public class KnownDevicesManager : IDisposable
    {
        public delegate void DeviceStatusUpdateDelegate(KnownDevicesManager sender, slControlDeviceListItem device);
        public delegate void ChannelScanStatusChangedDelegate(KnownDevicesManager sender, ChannelScanStates currentState);

        /// <summary>
        /// Scan timer period in milliseconds. With the every-sixth-tick counter in
        /// scanTimer_Elapsed, properties of online devices are refreshed about every 30 seconds.
        /// </summary>
        public const uint SCAN_INTERVAL = 5000;

        /// <summary>
        /// Sent as SuppressTimeSeconds in the LinkOKRequest that SendSuppressScanAnswerPackage
        /// addresses to a single device.
        /// </summary>
        private const byte SCAN_SUPPRESS_SECONDS = 20;
        /// <summary>
        /// Broadcast timer periods in milliseconds: 20 s normally and 5 s in legacy mode, while the
        /// 4 s value below applies when the channel scan is Active; UpdateScanBroadcastInterval
        /// picks one.
        /// </summary>
        private const uint SCAN_BROADCAST_INTERVAL = 20000;
        private const uint LEGACY_SCAN_BROADCAST_INTERVAL = 5000;
        /// <summary>
        /// Default for MaxInRangeInactivetyTime: 60000 ms, so with activity-based checks a device
        /// counts as in range for one minute after its last activity.
        /// </summary>
        private const int DEFAULT_MAX_DEVICE_INACTIVITY_TIME = 60000;
        /// <summary>
        /// Minimum age in ms of the stored in-range sample before USBDonglePositionChanged compares
        /// a new list against it.
        /// </summary>
        private const int USBDONGLE_POSCHANGE_SAMPLE_INTERVAL = 25000;
        /// <summary>
        /// Standby returns to Active once this many ms pass without the dongle reporting any device
        /// in range.
        /// </summary>
        private const int CHANNELSCAN_RESTART_TIMEOUT = 30000;
        private const uint CHANNELSCAN_BROADCAST_INTERVAL = 4000;
        /// <summary>
        /// Broadcast ticks per channel while Active: with 4000 ms ticks and a ratio of 2 the dongle
        /// hops to the next channel every 8 seconds.
        /// </summary>
        private const int CHANNELSCAN_BROADCAST_CHANNELSWITCH_RATIO = 2;

        /// <summary>
        /// Disabled means no channel hopping. Active steps the dongle through wireless channels
        /// with deep scanning switched off. Standby pauses hopping after a device answered and runs
        /// the restart timeout.
        /// </summary>
        public enum ChannelScanStates
        {
            Disabled = 0,
            Standby = 1,
            Active = 2
        }

        /// <summary>
        /// Treats two in-range entries as equal when their addresses match, so Intersect in
        /// USBDonglePositionChanged ignores RSSI and any other field.
        /// </summary>
        class DeviceInRangeInfoComparer : IEqualityComparer<DeviceInRangeInfo>
        {
            public bool Equals(DeviceInRangeInfo x, DeviceInRangeInfo y)
            {
                return x.Address == y.Address;
            }

            public int GetHashCode(DeviceInRangeInfo obj)
            {
                return obj.Address.GetHashCode();
            }
        }

        public DeviceRefreshScheduler RefreshManager { get; private set; }

        public IOHub IOHub { get; private set; }
        public slControlDeviceList KnownDevices { get; private set; }
        public slControlGroupTree KnownDevicesTree { get; private set; }
        public NetDeepScanner NetScanner { get; private set; }
        private Timer scanTimer = new Timer();
        private Timer scanBroadcastTimer = new Timer();
        private bool disposed = false;
        private ManualResetEvent deepScanStartedEvent = new ManualResetEvent(false);
        private ManualResetEvent deepScanFinishedEvent = new ManualResetEvent(false);
        private ManualResetEvent disposedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Depth of open BeginSuppressDeviceRemoving scopes; while above zero, removals from
        /// KnownDevices are cancelled and CleanUnpinnedDevices does nothing.
        /// </summary>
        private int suppressRemoveDeviceCounter = 0;
        private bool legacyScanMode = false;
        /// <summary>
        /// Changing the mode re-derives the deep scanner's auto mode, which is on only when legacy
        /// mode and autoDeepScan are both true, and resets the broadcast period. Assigning the
        /// current value does nothing, so Scan can set it on every tick.
        /// </summary>
        private bool LegacyScanMode
        {
            get { return legacyScanMode; }
            set
            {
                if (legacyScanMode != value)
                {
                    legacyScanMode = value;
                    NetScanner.AutoScanEnabled = value && autoDeepScan;
                    UpdateScanBroadcastInterval();
                }
            }
        }

        private slControlDevice usbDongle;
        /// <summary>
        /// Moves the PropertyChanged subscription from the old dongle to the new one, so only the
        /// current dongle's channel changes reach usbDongle_PropertyChanged. Setting null, as
        /// Dispose does, just detaches.
        /// </summary>
        private slControlDevice USBDongle
        {
            get { return usbDongle; }
            set
            {
                if (value != usbDongle)
                {
                    if (usbDongle != null)
                    {
                        usbDongle.PropertyChanged -= usbDongle_PropertyChanged;
                    }

                    usbDongle = value;

                    if (usbDongle != null)
                    {
                        usbDongle.PropertyChanged += usbDongle_PropertyChanged;
                    }
                }
            }
        }

        private ChannelScanStates channelScanState = ChannelScanStates.Disabled;
        private object channelScanLock = new object();
        /// <summary>
        /// Measures time since Standby began or since devices were last reported in range;
        /// ProcessChannelScan reactivates hopping once it passes CHANNELSCAN_RESTART_TIMEOUT.
        /// </summary>
        private Stopwatch channelScanRestartTimeout = new Stopwatch();
        /// <summary>
        /// Broadcast ticks spent on the current channel. It starts at 0, or at -1 from
        /// EnableChannelScan, which delays the first hop by one extra tick: -1, 0, 1, then 2
        /// switches.
        /// </summary>
        private int channelScanCurrentChannelBroadcastCount = 0;
        /// <summary>
        /// Requests sent on the current channel. A response matching one of them by command and
        /// package id moves the scan to Standby. The list is cleared on every hop and state change.
        /// </summary>
        private List<Package> channelScanCurChannelSendRequests = new List<Package>();

        public ChannelScanStates ChannelScanState { get { return channelScanState; } }

        public event DeviceStatusUpdateDelegate DeviceInRangeStatusUpdated;
        public event DeviceStatusUpdateDelegate DeviceIsOnlineStatusUpdated;
        public event DeviceStatusUpdateDelegate DeviceRSSIUpdated;
        public event ChannelScanStatusChangedDelegate ChannelScanStatusChanged;

        /// <summary>
        /// The device list and its handlers exist before the hub command receiver is registered,
        /// and the broadcast interval is set before its timer starts. BetaMaxDeviceLimit starts at
        /// -1, meaning no limit. The online activity timeout shared by slControlDevice is set to
        /// three of the deep scanner's long scan intervals.
        /// </summary>
        public KnownDevicesManager(IOHub hub, slControlDevice usbDongle)
        {
            Log.Debug("Creating KnownDevicesManager...");

            IOHub = hub;
            USBDongle = usbDongle;

            BetaMaxDeviceLimit = -1;

            KnownDevices = new slControlDeviceList();
            KnownDevicesTree = new slControlGroupTree();

            KnownDevices.ItemAdded += KnownDevices_ItemAdded;
            KnownDevices.ItemRemoved += KnownDevices_ItemRemoved;
            KnownDevices.BeforeItemRemoved += KnownDevices_BeforeItemRemoved;

            IOHub.RegisterCommandReceiver(IO_PackageReceived);

            IOHub.OnDataLinkChanged += IOHub_OnDataLinkChanged;

            scanTimer.Elapsed += scanTimer_Elapsed;
            scanTimer.AutoReset = true;
            scanTimer.Interval = SCAN_INTERVAL;
            scanTimer.Enabled = true;

            scanBroadcastTimer.Elapsed += ScanBroadcastTimer_Elapsed;
            scanBroadcastTimer.AutoReset = true;
            UpdateScanBroadcastInterval();
            scanBroadcastTimer.Enabled = true;
            
            RefreshManager = new DeviceRefreshScheduler();

            NetScanner = new NetDeepScanner(IOHub, KnownDevices, RefreshManager, USBDongle);
            NetScanner.AutoScanEnabled = true;

            slControlDevice.OnlineActivityTimeout = NetScanner.LongScanInterval * 3;

            Log.Debug("  Finished KnownDevicesManager constructor");
        }

        /// <summary>
        /// When the hub loses its link or the new link is closed, every device, the dongle
        /// included, is marked offline and out of range.
        /// </summary>
        private void IOHub_OnDataLinkChanged(IOHub sender, TeltaDor.DataLink.ISLedDataLink oldDataLink, TeltaDor.DataLink.ISLedDataLink newDataLink)
        {
            // Set all known devices offline
            if (newDataLink == null || !newDataLink.IsOpen)
            {
                SetAllDevicesOffline(false, true);
            }
        }

        private bool autoDeepScan = true;
        /// <summary>
        /// Ignored after Dispose. The deep scanner's auto scan follows this flag except while the
        /// channel scan is Active, which keeps it off.
        /// </summary>
        public bool AutoDeepScan
        {
            get { return autoDeepScan; }
            set
            {
                if (disposed)
                {
                    return;
                }

                if (autoDeepScan != value)
                {
                    autoDeepScan = value;
                    NetScanner.AutoScanEnabled = value && ChannelScanState != ChannelScanStates.Active;
                }
            }
        }

        /// <summary>
        /// Starts or stops only the five-second scan timer; the broadcast timer keeps running.
        /// Ignored after Dispose.
        /// </summary>
        public bool AutoScan
        {
            get
            {
                return scanTimer.Enabled;
            }
            set
            {
                if (disposed)
                {
                    return;
                }
                scanTimer.Enabled = value;
            }
        }

        private TimeSpan maxInRangeInactivetyTime = new TimeSpan(0, 0, 0, 0, DEFAULT_MAX_DEVICE_INACTIVITY_TIME);
        /// <summary>
        /// Used when in-range state comes from activity timestamps (legacy firmware or no dongle
        /// reply). Setting it recomputes every device's IsInRange at once.
        /// </summary>
        public TimeSpan MaxInRangeInactivetyTime
        {
            get { return maxInRangeInactivetyTime; }
            set
            {
                maxInRangeInactivetyTime = value;
                UpdateInRangeStates();
            }
        }

        /// <summary>
        /// Zero or negative means unlimited; otherwise devices are added from packages or
        /// configuration only while the count is below it. Example: a limit of 10 with 10 known
        /// devices rejects the next one.
        /// </summary>
        public int BetaMaxDeviceLimit { get; set; }

        /// <summary>
        /// True in Standby and Active. Setting true acts only from Disabled; setting false stops
        /// the scan from either other state.
        /// </summary>
        public bool ChannelScanEnabled
        {
            get
            {
                return channelScanState != ChannelScanStates.Disabled;
            }
            set
            {
                if (value)
                {
                    EnableChannelScan();
                }
                else
                {
                    DisableChannelScan();
                }
            }
        }

        /// <summary>
        /// After the dongle changes channel, all devices except the dongle are marked offline and
        /// out of range.
        /// </summary>
        void usbDongle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "WirelessChannel")
            {
                // Set all known devices o offline except the USB stick
                SetAllDevicesOffline(true, true);
            }
        }

        /// <summary>
        /// Each added item is watched for property changes, and a lazy deep scan is requested for
        /// it.
        /// </summary>
        private void KnownDevices_ItemAdded(object sender, slControlDeviceListItem item)
        {
            item.PropertyChanged += KnownDevicesItem_PropertyChanged;
            TriggerDeepScan();
        }

        /// <summary>
        /// Removal detaches the handler and disposes the device, so a removed item's device must
        /// not be used afterwards.
        /// </summary>
        private void KnownDevices_ItemRemoved(object sender, slControlDeviceListItem item)
        {
            item.PropertyChanged -= KnownDevicesItem_PropertyChanged;
            item.Device.Dispose();
        }

        /// <summary>
        /// Vetoes every removal while any suppress scope is open.
        /// </summary>
        private void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel)
        {
            if (suppressRemoveDeviceCounter > 0)
            {
                cancel = true;
            }
        }

        /// <summary>
        /// Forwards IsInRange, IsOnline and RSSI changes to the matching public event; other
        /// property names are ignored. Handlers run on whichever thread raised the change.
        /// </summary>
        private void KnownDevicesItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            slControlDeviceListItem device = (slControlDeviceListItem)sender;
            switch (e.PropertyName)
            {
                case "IsInRange":
                    if (DeviceInRangeStatusUpdated != null)
                    {
                        DeviceInRangeStatusUpdated(this, device);
                    }
                    break;
                case "IsOnline":
                    if (DeviceIsOnlineStatusUpdated != null)
                    {
                        DeviceIsOnlineStatusUpdated(this, device);
                    }
                    break;
                case "RSSI":
                    if (DeviceRSSIUpdated != null)
                    {
                        DeviceRSSIUpdated(this, device);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called by the hub for each received command, and the channel scan sees every package
        /// first. A known sender's status or hardware-type response refreshes its activity time. An
        /// unknown sender is added only under the device limit, and only from a status response
        /// with non-zero status or from a hardware-type response. If adding fails the new device is
        /// disposed and nothing is added.
        /// </summary>
        private void IO_PackageReceived(IOHub sender, Package package, Command command)
        {
            slControlDeviceListItem knownDevice = KnownDevices.GetItem(package.SourceAddress);

            ChannelScanNotifyPackageReceived(package, command);

            if (knownDevice != null)
            {
                if (command is GetDeviceStatusResponse || command is GetHWTypeResponse)
                {
                    knownDevice.ResetLastActivity();

                    // In legacy mode each answering device is sent a suppress request lasting
                    // SCAN_SUPPRESS_SECONDS.
                    if (LegacyScanMode)
                    {
                        SendSuppressScanAnswerPackage(knownDevice.Device);
                    }
                }
            }
            else
            {
                if (!CheckBetaLimit())
                {
                    return;
                }

                if (command is GetDeviceStatusResponse &&
                    ((GetDeviceStatusResponse)command).DeviceStatus > 0)
                {
                    slControlDevice d = new slControlDevice(package.SourceAddress, IOHub, RefreshManager);
                    try
                    {
                        d.SetIsOnline();
                        KnownDevices.Add(d).ResetLastActivity();
                    }
                    catch (Exception)
                    {
                        d.Dispose();
                    }
                }
                else if (command is GetHWTypeResponse)
                {
                    slControlDevice d = new slControlDevice(package.SourceAddress,
                                                    ((GetHWTypeResponse)command).HWType, null, IOHub, RefreshManager);
                    try
                    {
                        d.SetIsOnline();
                        KnownDevices.Add(d).ResetLastActivity();
                    }
                    catch (Exception)
                    {
                        d.Dispose();
                        return;
                    }

                    if (LegacyScanMode)
                    {
                        SendSuppressScanAnswerPackage(d);
                    }
                }
            }
        }

        // trigger a deep scan for new devices
        private void TriggerDeepScan()
        {
            // do not delay the scan in the legacy usb stick mode or during the channel scan
            if (!legacyScanMode && ChannelScanState != ChannelScanStates.Active && IOHub.IsConnected)
            {
                NetScanner.TriggerScanLazy();
            }
        }

        /// <summary>
        /// Replaces input with a filtered copy. Address 0 is dropped, as is every address whose top
        /// four bits are all set, except 0xF0000001 when removeLocalUSBStick is false; with
        /// removeDuplicates only the first entry per address survives. Example: [0, 5, 5,
        /// 0xF0000002] with duplicates removed gives [5].
        /// </summary>
        private void CleanDevicesInRangeList(ref DeviceInRangeInfo[] input, bool removeLocalUSBStick, bool removeDuplicates)
        {
            List<DeviceInRangeInfo> clean = new List<DeviceInRangeInfo>();
            HashSet<uint> addedDevices = new HashSet<uint>();
            foreach (DeviceInRangeInfo i in input)
            {
                if (i.Address == 0)
                {
                    continue;
                }
                if ((i.Address & 0xF0000000) != 0xF0000000 ||
                    (!removeLocalUSBStick && i.Address == 0xF0000001))
                {
                    if (!removeDuplicates || !addedDevices.Contains(i.Address))
                    {
                        addedDevices.Add(i.Address);
                        clean.Add(i);
                    }
                }
            }
            input = clean.ToArray();
        }

        /// <summary>
        /// True when the limit is off or the known count is still below it.
        /// </summary>
        private bool CheckBetaLimit()
        {
            return BetaMaxDeviceLimit <= 0 || KnownDevices.Count < BetaMaxDeviceLimit;
        }

        /// <summary>
        /// Set to 1 while a scan tick runs, so an overlapping Elapsed callback from the timer's
        /// thread pool returns at once instead of scanning concurrently.
        /// </summary>
        private int scanTimerLock = 0;
        /// <summary>
        /// Counts scan ticks 0 to 5; at 5 the online devices are refreshed and it resets, giving a
        /// refresh every sixth tick.
        /// </summary>
        private int devRefreshStateCounter;

        private void scanTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Interlocked.CompareExchange(ref scanTimerLock, 1, 0) != 0)
            {
                return;
            }

            try
            {
                // Runs before pruning, so CleanUnpinnedDevices sees the freshest IsInRange values.
                Scan();

                // remove devices which should not be shown (pinned=no, online=no, inRange=no, not in device tree)
                CleanUnpinnedDevices();

                // refresh the properties of all online devices every 6th time
                if (devRefreshStateCounter >= 5)
                {
                    CheckDeviceRefreshState();

                    devRefreshStateCounter = 0;
                }
                else
                {
                    devRefreshStateCounter++;
                }
            }
            finally
            {
                scanTimerLock = 0;
            }
        }

        private int scanBroadcastTimerLock = 0;
        /// <summary>
        /// Uses the same overlap guard as the scan timer. Nothing is sent until the hub is
        /// connected and the dongle's firmware version is known. The channel step runs before the
        /// broadcast, so after a hop the request goes out on the new channel.
        /// </summary>
        private void ScanBroadcastTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Interlocked.CompareExchange(ref scanBroadcastTimerLock, 1, 0) != 0)
            {
                return;
            }

            try
            {
                if (IOHub.IsConnected && USBDongle.FirmwareVersion != null)
                {
                    ProcessChannelScan();
                    SendScanPackage();
                }
            }
            finally
            {
                scanBroadcastTimerLock = 0;
            }
        }

        /// <summary>
        /// Last in-range sample kept for dongle position detection, and the time since it was
        /// stored.
        /// </summary>
        private DeviceInRangeInfo[] prevScanInRangeDevices = null;
        private Stopwatch prevScanInRangeStopwatch = new Stopwatch();

        /*
         * Update "IsInRange" states for all known devices
         */
        void Scan()
        {
            // Does nothing until the hub is connected and the dongle firmware version is known.
            if (!IOHub.IsConnected || USBDongle.FirmwareVersion == null)
            {
                return;
            }

            // Firmware below version 0.117 selects legacy mode, where in-range states come only
            // from activity timestamps.
            LegacyScanMode = USBDongle.FirmwareVersion < new Version(0, 117);
            if (LegacyScanMode)
            {
                UpdateInRangeStates();
                return;
            }

            // On a reply the list is cleaned, keyed by address and applied. USB stick, access
            // point and unknown-class devices keep their IsInRange untouched. Any non-empty list
            // pushes back the Standby restart timeout.
            if (USBDongle.RefreshDevicesInRange(false))
            {
                Dictionary<uint, DeviceInRangeInfo> inRangeDevices = new Dictionary<uint, DeviceInRangeInfo>();
                DeviceInRangeInfo[] deviceList = USBDongle.DevicesInRange;
                if (deviceList == null)
                {
                    return;
                }
                
                // remove duplicate packages, remove usb dongle
                CleanDevicesInRangeList(ref deviceList, false, true);
                
                // ToDictionary throws on a repeated key, so duplicates must already be gone from
                // the list.
                inRangeDevices = deviceList.ToDictionary(i => i.Address);

                if (inRangeDevices.Values.Count > 0)
                {
                    ChannelScanNotifyDevicesInRange();
                }

                foreach (slControlDeviceListItem d in KnownDevices)
                {
                    if (d.Device.HWDeviceClass == HWDeviceClasses.USB_Stick ||
                        d.Device.HWDeviceClass == HWDeviceClasses.AccessPoint ||
                        d.Device.HWDeviceClass == HWDeviceClasses.Unknown)
                    {
                        continue;
                    }
                    if (inRangeDevices.ContainsKey(d.Device.Address))
                    {
                        d.IsInRange = true;
                        d.RSSI = inRangeDevices[d.Device.Address].RSSI;
                    }
                    else
                    {
                        d.IsInRange = false;
                    }
                }

                // Each in-range address that is unknown or offline gets a direct hardware-type
                // request, and its response reaches IO_PackageReceived. These requests are
                // recorded, so a reply ends an Active channel scan.
                bool newDevicesDiscovered = false;
                foreach (DeviceInRangeInfo dev in deviceList)
                {
                    slControlDevice known = KnownDevices[dev.Address];

                    // If we got an answer from a unknown device and it is still offline,
                    // send a hardware type request (this results in a OnDeviceDiscovered
                    // event of the underlying SLedDevice.
                    if (known == null || !known.IsOnline)
                    {
                        Package p = new Package(new GetHWTypeRequest());
                        p.DestinationAddress = dev.Address;
                        p.TimeToLive = 0;
                        IOHub.SendPackage(p);
                        ChannelScanNotifySentPackage(p);
                        newDevicesDiscovered = true;
                    }
                }
                
                // A lazy deep scan follows when new devices were heard or the dongle appears to
                // have moved.
                if (USBDonglePositionChanged(deviceList) || newDevicesDiscovered)
                {
                    TriggerDeepScan();
                }
            }
            else
            {
                // Without a reply, falls back to activity timestamps.
                Log.Warning("USB Dongle did not reply to a in range devices request");
                UpdateInRangeStates();
            }
        }

        // every 25 seconds sample and compare devices in range with the last sample
        // if the usb stick had a position change since the last call, the in range
        // devices should be quite different otherwise it seems to be on the same
        // position
        private bool USBDonglePositionChanged(DeviceInRangeInfo[] inRangeDevices)
        {
            // The first call only stores the sample and reports a change, which triggers the
            // initial deep scan. An empty current list never counts as a move and leaves the
            // stored sample unchanged.
            if (prevScanInRangeDevices == null)
            {
                prevScanInRangeDevices = inRangeDevices;
                prevScanInRangeStopwatch.Restart();
                return true;
            }
            
            if (inRangeDevices.Length == 0)
            {
                return false;
            }

            // Samples are compared at most once per 25 s; before that the method returns false.
            // diffRatio is common over union and commonRatio is common over the current list, and
            // both must be low. Example: 10 current and 10 previous with 4 shared gives union 16,
            // diffRatio 0.25 and commonRatio 0.4, so true; with 9 shared, diffRatio 9/11 ≈ 0.82,
            // so false.
            if (prevScanInRangeStopwatch.ElapsedMilliseconds >= USBDONGLE_POSCHANGE_SAMPLE_INTERVAL)
            {
                DeviceInRangeInfoComparer comparer = new DeviceInRangeInfoComparer();
                var common = inRangeDevices.Intersect(prevScanInRangeDevices, comparer);
                int commonDevices = common.Count();

                int totalDevices = inRangeDevices.Length + prevScanInRangeDevices.Length - commonDevices;
                double diffRatio = (double)commonDevices / (double)totalDevices;
                double commonRatio = (double)commonDevices / (double)inRangeDevices.Length;

                // The sample is replaced after each comparison, whatever the result.
                prevScanInRangeDevices = inRangeDevices;
                prevScanInRangeStopwatch.Restart();

                if (diffRatio < 0.6 && commonRatio < 0.8)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes channelScanLock because the period depends on channelScanState. The lock is
        /// re-entrant, so state-change methods that already hold it can call this.
        /// </summary>
        private void UpdateScanBroadcastInterval()
        {
            lock (channelScanLock)
            {
                if (channelScanState == ChannelScanStates.Active)
                {
                    scanBroadcastTimer.Interval = CHANNELSCAN_BROADCAST_INTERVAL;
                }
                else
                {
                    scanBroadcastTimer.Interval =
                        legacyScanMode ? LEGACY_SCAN_BROADCAST_INTERVAL : SCAN_BROADCAST_INTERVAL;
                }
            }
        }

        /// <summary>
        /// Marks online devices offline and clears IsInRange; with excludeUSBStick the dongle keeps
        /// both flags.
        /// </summary>
        private void SetAllDevicesOffline(bool excludeUSBStick, bool clearInRange)
        {
            foreach (slControlDeviceListItem d in KnownDevices)
            {
                if (d.Device.IsOnline)
                {
                    if (!excludeUSBStick || d.Device != USBDongle)
                    {
                        d.Device.SetIsOffline();
                    }
                }
                if (d.IsInRange)
                {
                    if (!excludeUSBStick || d.Device != USBDongle)
                    {
                        d.IsInRange = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on each broadcast tick under channelScanLock. When Active, after
        /// CHANNELSCAN_BROADCAST_CHANNELSWITCH_RATIO ticks it moves the dongle to the next channel,
        /// read from the cached property or asked from the dongle. If the channel cannot be read
        /// the tick is skipped and the count stays reached, so the next tick retries. In Standby,
        /// hopping resumes once the restart timeout has passed.
        /// </summary>
        private void ProcessChannelScan()
        {
            lock (channelScanLock)
            {
                switch (channelScanState)
                {
                    case ChannelScanStates.Active:
                        {
                            channelScanCurrentChannelBroadcastCount++;
                            if (channelScanCurrentChannelBroadcastCount < CHANNELSCAN_BROADCAST_CHANNELSWITCH_RATIO)
                            {
                                break;
                            }

                            // read current channel
                            WirelessChannels curChannel;
                            if (!USBDongle.WirelessChannel.HasValue)
                            {
                                if (!USBDongle.GetWirelessChannel(out curChannel))
                                {
                                    break;
                                }
                            }
                            else
                            {
                                curChannel = USBDongle.WirelessChannel.Value;
                            }

                            // current channel + 1
                            curChannel = (WirelessChannels)(byte)((byte)curChannel + 1);
                            // The increment is done in byte arithmetic before this check. With 4
                            // supported channels, channel 3 becomes 4, which is not below 4, so it
                            // wraps to Channel0.
                            if ((byte)curChannel >= USBDongle.Capabilities.SupportedWirelessChannels)
                            {
                                curChannel = WirelessChannels.Channel0;
                            }

                            // Requests from the previous channel are forgotten before switching,
                            // so only answers to requests sent on the new channel count.
                            channelScanCurChannelSendRequests.Clear();

                            // Releases the lock during the dongle call, so threads waiting on
                            // channelScanLock, such as the receive path, are not held by it. It is
                            // re-entered in finally because the enclosing lock statement exits
                            // once more and would throw if the lock were not held. Another thread
                            // may change the state meanwhile.
                            Monitor.Exit(channelScanLock);
                            try
                            {
                                USBDongle.SetWirelessChannel(curChannel);
                            }
                            finally
                            {
                                Monitor.Enter(channelScanLock);
                            }

                            channelScanCurrentChannelBroadcastCount = 0;
                        }
                        break;
                    case ChannelScanStates.Standby:
                        if (channelScanRestartTimeout.ElapsedMilliseconds > CHANNELSCAN_RESTART_TIMEOUT)
                        {
                            ActivateChannelScan();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Called when the dongle reports a non-empty in-range list. In Standby it restarts the
        /// restart timeout, so hopping resumes only after 30 s with no device in range.
        /// </summary>
        private void ChannelScanNotifyDevicesInRange()
        {
            lock (channelScanLock)
            {
                if (channelScanState == ChannelScanStates.Standby)
                {
                    channelScanRestartTimeout.Restart();
                }
            }
        }

        /// <summary>
        /// Acts only while Active. A valid response from an address whose top four bits are not all
        /// set, matching by request command, subcommand and package id a request sent on the
        /// current channel, moves the scan to Standby so the dongle stays on this channel.
        /// </summary>
        private void ChannelScanNotifyPackageReceived(Package package, Command command)
        {
            lock (channelScanLock)
            {
                if (channelScanState != ChannelScanStates.Active)
                {
                    return;
                }

                if (command.IsInvalid)
                {
                    return;
                }

                // usb dongle
                if ((package.SourceAddress & 0xF0000000) == 0xF0000000)
                {
                    return;
                }

                if (command.IsResponse)
                {
                    CommandId req = command.Id.GetRequestCommandId();
                    foreach (Package p in channelScanCurChannelSendRequests)
                    {
                        if (p.Command == req.MainCommand &&
                            p.Parameter == req.SubCommand &&
                            p.PackageId == package.PackageId)
                        {
                            StandbyChannelScan();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only requests sent while Active are remembered, for matching in
        /// ChannelScanNotifyPackageReceived.
        /// </summary>
        private void ChannelScanNotifySentPackage(Package package)
        {
            lock (channelScanLock)
            {
                if (channelScanState == ChannelScanStates.Active &&
                    package.IsRequest)
                {
                    channelScanCurChannelSendRequests.Add(package);
                }
            }
        }

        /// <summary>
        /// Acts only from Disabled. Without a connection or known firmware it goes straight to
        /// Active with the count at -1. Otherwise it fetches the in-range list outside the lock,
        /// and on failure logs and stays Disabled. It checks the state again under the lock, then
        /// picks Standby if any device remains after removing dongle addresses and duplicates, else
        /// Active.
        /// </summary>
        private void EnableChannelScan()
        {
            if (channelScanState == ChannelScanStates.Disabled)
            {
                if (!IOHub.IsConnected || USBDongle.FirmwareVersion == null)
                {
                    ActivateChannelScan();
                    channelScanCurrentChannelBroadcastCount = -1;
                    return;
                }

                if (!USBDongle.RefreshDevicesInRange(false))
                {
                    Log.Error("USB Dongle did not return a devices in range list!");
                    return;
                }

                DeviceInRangeInfo[] deviceInRangeList = USBDongle.DevicesInRange;
                if (deviceInRangeList == null)
                {
                    Log.Error("USB Dongle did not return a valid devices in range list!");
                    return;
                }

                lock (channelScanLock)
                {
                    if (channelScanState != ChannelScanStates.Disabled)
                    {
                        return;
                    }

                    CleanDevicesInRangeList(ref deviceInRangeList, true, true);

                    if (deviceInRangeList.Length > 0)
                    {
                        StandbyChannelScan();
                    }
                    else
                    {
                        ActivateChannelScan();
                    }
                }
            }
        }
        
        /// <summary>
        /// Stops hopping but leaves the dongle on whatever channel it reached and does not touch
        /// the deep scanner's auto mode.
        /// </summary>
        private void DisableChannelScan()
        {
            lock (channelScanLock)
            {
                if (channelScanState != ChannelScanStates.Disabled)
                {
                    channelScanState = ChannelScanStates.Disabled;
                    channelScanCurChannelSendRequests.Clear();
                    UpdateScanBroadcastInterval();
                    NotifyChannelScanStatusChanged();
                }
            }
        }

        /// <summary>
        /// Entering Standby restarts the timeout, forgets pending requests, restores the normal
        /// broadcast period and hands deep scanning back to autoDeepScan.
        /// </summary>
        private void StandbyChannelScan()
        {
            lock (channelScanLock)
            {
                if (channelScanState != ChannelScanStates.Standby)
                {
                    channelScanState = ChannelScanStates.Standby;
                    channelScanRestartTimeout.Restart();
                    channelScanCurChannelSendRequests.Clear();
                    UpdateScanBroadcastInterval();
                    NetScanner.AutoScanEnabled = autoDeepScan;
                    NotifyChannelScanStatusChanged();
                }
            }
        }

        /// <summary>
        /// Entering Active switches off and aborts the deep scanner, resets the per-channel count
        /// and shortens the broadcast period to 4 s.
        /// </summary>
        private void ActivateChannelScan()
        {
            lock (channelScanLock)
            {
                if (channelScanState == ChannelScanStates.Active)
                {
                    return;
                }

                channelScanState = ChannelScanStates.Active;
                NetScanner.AutoScanEnabled = false;
                NetScanner.AbortScan();
                channelScanCurrentChannelBroadcastCount = 0;
                channelScanCurChannelSendRequests.Clear();
                UpdateScanBroadcastInterval();
                NotifyChannelScanStatusChanged();
            }
        }

        /// <summary>
        /// Raises the event on the thread pool, so handlers never run while channelScanLock is
        /// held. The state passed is read when the work item runs, so a later transition may
        /// already be visible.
        /// </summary>
        private void NotifyChannelScanStatusChanged()
        {
            if (ChannelScanStatusChanged != null)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (ChannelScanStatusChanged != null)
                    {
                        ChannelScanStatusChanged(this, channelScanState);
                    }
                });
            }
        }

        /// <summary>
        /// Adds the device as pinned.
        /// </summary>
        public slControlDevice AddDeviceByAddress(uint address)
        {
            return AddDeviceByAddress(address, true);
        }
        /// <summary>
        /// If the list refuses the device, the new instance is disposed and the exception rethrown.
        /// On success a lazy deep scan is requested and the device is returned.
        /// </summary>
        public slControlDevice AddDeviceByAddress(uint address, bool pinned)
        {
            slControlDevice d = new slControlDevice(address, IOHub, RefreshManager);
                try
                {
                    KnownDevices.Add(d).IsPinned = pinned;
                }
                catch (Exception)
                {
                    d.Dispose();
                    throw;
                }

            TriggerDeepScan();

            return d;
        }

        /// <summary>
        /// Broadcasts a hardware-type request and records it for the channel scan, so a matching
        /// answer counts while Active.
        /// </summary>
        public void SendScanPackage()
        {
            Package p = new Package(new GetHWTypeRequest());
            IOHub.SendBroadcastPackage(p);
            ChannelScanNotifySentPackage(p);
        }

        /// <summary>
        /// Skipped for the USB stick, devices of unknown type and offline devices.
        /// </summary>
        public void SendSuppressScanAnswerPackage(slControlDevice device)
        {
            if (device.HWDeviceClass == HWDeviceClasses.USB_Stick ||
                device.HWDeviceType == HWDeviceTypes.Unknown ||
                !device.IsOnline)
            {
                return;
            }

            LinkOKRequest suppressScan = new LinkOKRequest();
            suppressScan.SuppressTimeSeconds = SCAN_SUPPRESS_SECONDS;

            Package p = new Package(suppressScan);
            p.DestinationAddress = device.Address;
            p.TimeToLive = 0;

            IOHub.SendPackage(p);
        }

        /// <summary>
        /// Removes items that are not pinned, not in range, not online and not placed in the group
        /// tree. Returns at once while removals are suppressed.
        /// </summary>
        public void CleanUnpinnedDevices()
        {
            if (suppressRemoveDeviceCounter > 0)
            {
                return;
            }

            foreach (slControlDeviceListItem d in KnownDevices)
            {
                if (!d.IsPinned && !d.IsInRange && !d.IsOnline && !KnownDevicesTree.ContainsDevice(d))
                {
                    KnownDevices.Remove(d);
                }
            }
        }

        /// <summary>
        /// Starts an asynchronous property refresh for each online device; called on every sixth
        /// scan tick.
        /// </summary>
        private void CheckDeviceRefreshState()
        {
            foreach (slControlDeviceListItem d in KnownDevices)
            {
                if (d.Device.IsOnline)
                {
                    d.Device.RefreshDevicePropertiesAsync(false);
                }
            }
        }

        /// <summary>
        /// Activity-based in-range test. With the default 60 s, a device last active 59 s ago is in
        /// range and one active 61 s ago is not.
        /// </summary>
        public void UpdateInRangeStates()
        {
            foreach (slControlDeviceListItem d in KnownDevices)
            {
                d.IsInRange = DateTime.Now.Subtract(d.LastActivity) <= maxInRangeInactivetyTime;
            }
        }

        /// <summary>
        /// A second call returns early. Deep scanning is stopped and the hub receiver removed
        /// before the list is torn down. The disposed flag then turns the AutoScan and AutoDeepScan
        /// setters into no-ops, and nulling USBDongle detaches the dongle handler.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            NetScanner.AutoScanEnabled = false;
            NetScanner.AbortScan();

            IOHub.UnregisterCommandReceiver(IO_PackageReceived);

            disposedEvent.Set();
            disposed = true;

            NetScanner.Dispose();
            RefreshManager.Dispose();

            scanTimer.Stop();
            KnownDevices.Clear();
            USBDongle = null;

            IOHub.OnDataLinkChanged -= IOHub_OnDataLinkChanged;

            KnownDevices.ItemAdded -= KnownDevices_ItemAdded;
            KnownDevices.ItemRemoved -= KnownDevices_ItemRemoved;
            KnownDevices.BeforeItemRemoved -= KnownDevices_BeforeItemRemoved;
            scanBroadcastTimer.Elapsed -= ScanBroadcastTimer_Elapsed;
        }

        /// <summary>
        /// Opens a suppress scope and returns the new depth; each call needs a matching
        /// EndSuppressDeviceRemoving.
        /// </summary>
        public int BeginSuppressDeviceRemoving()
        {
            return Interlocked.Increment(ref suppressRemoveDeviceCounter);
        }

        /// <summary>
        /// Closes one scope and returns the remaining depth. With none open it logs a critical
        /// message and returns 0 rather than going negative.
        /// </summary>
        public int EndSuppressDeviceRemoving()
        {
            if (suppressRemoveDeviceCounter <= 0)
            {
                Log.Critical("KnownDevicesManager.EndSuppressDeviceRemoving(): Invalid suppressRemoveDeviceCounter value");
                return 0;
            }

            return Interlocked.Decrement(ref suppressRemoveDeviceCounter);
        }

        /// <summary>
        /// Adds configured devices in order until the device limit is reached. Addresses already
        /// known are left as they are, and an entry that throws is skipped while the rest still
        /// load. GPS is set only when both coordinates exist.
        /// </summary>
        private void LoadDeviceList(PinnedDeviceConfigurationItem[] items)
        {
            foreach (PinnedDeviceConfigurationItem devconfig in items)
            {
                if (!CheckBetaLimit())
                {
                    break;
                }

                try
                {
                    // prevent that the new device will be scanned by the net dep scanner
                    // thus malformed information replaces the old configuration stored values
                    if (!KnownDevices.ContainsDeviceAddress(devconfig.Address))
                    {
                        slControlDevice d = new slControlDevice(devconfig.Address, (HWDeviceTypes)devconfig.DeviceType, devconfig.Name, IOHub, RefreshManager);
                        if (devconfig.Lattitude.HasValue && devconfig.Longitude.HasValue)
                        {
                            d.GPS.SetPositionInternal(devconfig.Lattitude.Value, devconfig.Longitude.Value);
                        }
                        KnownDevices.Add(d).IsPinned = devconfig.isPinned;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Fills the root of KnownDevicesTree: the root takes the configured name and receives the
        /// configured devices and child nodes.
        /// </summary>
        private void LoadTree(TreeNodeConfiguration treeConfig)
        {
            LoadTreeNodeConfig(treeConfig, KnownDevicesTree);
        }

        /// <summary>
        /// Returns without change when config or its Items is null. The tree is replaced only when
        /// config.Tree is present; otherwise the current grouping stays.
        /// </summary>
        public void LoadDeviceListConfig(PinnedDevicesConfiguration config)
        {
            if (config == null || config.Items == null)
            {
                return;
            }

            LoadDeviceList(config.Items);
            if (config.Tree != null)
            {
                KnownDevicesTree.Nodes.Clear();
                KnownDevicesTree.Devices.Clear();
                LoadTree(config.Tree);
            }
        }

        /// <summary>
        /// Recursive. A null config node is skipped, addresses not in KnownDevices are dropped, and
        /// each child is built with its parent, filled, then appended.
        /// </summary>
        private void LoadTreeNodeConfig(TreeNodeConfiguration configNode, slControlGroupTreeNode node)
        {
            if (configNode == null)
            {
                return;
            }
            node.Name = configNode.Name;

            if (configNode.Devices != null)
            {
                foreach (uint deviceAddress in configNode.Devices)
                {
                    slControlDeviceListItem known = KnownDevices.GetItem(deviceAddress);
                    if (known != null)
                    {
                        node.Devices.Add(known);
                    }
                }
            }

            if (configNode.Nodes != null)
            {
                foreach (TreeNodeConfiguration childNode in configNode.Nodes)
                {
                    slControlGroupTreeNode childTreeNode = new slControlGroupTreeNode(node);
                    LoadTreeNodeConfig(childNode, childTreeNode);
                    node.Nodes.Add(childTreeNode);
                }
            }
        }

        /// <summary>
        /// Items come from groupNode.TotalDevices, with GPS only when a position is set. A root
        /// tree is stored as is; a subtree becomes the only child of an unnamed root, so Tree
        /// always describes a root when loaded.
        /// </summary>
        public PinnedDevicesConfiguration GetPinnedDevicesConfig(slControlGroupTreeNode groupNode)
        {
            List<PinnedDeviceConfigurationItem> items = new List<PinnedDeviceConfigurationItem>();
            foreach (slControlDevice d in groupNode.TotalDevices)
            {
                PinnedDeviceConfigurationItem item = new PinnedDeviceConfigurationItem
                {
                    Address = d.Address,
                    DeviceType = (ushort)d.HWDeviceType,
                    Name = d.Name
                };
                if (d.GPS != null && d.GPS.HasPosition)
                {
                    item.Longitude = d.GPS.Longitude;
                    item.Lattitude = d.GPS.Lattitude;
                }
                items.Add(item);
            }

            PinnedDevicesConfiguration config = new PinnedDevicesConfiguration();

            config.Items = items.ToArray();

            TreeNodeConfiguration treeConfig = GetTreeNodeConfig(groupNode);
            if (groupNode is slControlGroupTree)
            {
                config.Tree = treeConfig;
            }
            else
            {
                TreeNodeConfiguration masterNode = new TreeNodeConfiguration();
                masterNode.Nodes = new TreeNodeConfiguration[]{
                    treeConfig
                };
                config.Tree = masterNode;
            }

            return config;
        }

        public PinnedDevicesConfiguration GetPinnedDevicesConfig()
        {
            return GetPinnedDevicesConfig(KnownDevicesTree);
        }

        /// <summary>
        /// Recursive snapshot: device addresses in order, then child nodes read under
        /// node.SyncRoot. Nodes is null for a leaf rather than an empty array.
        /// </summary>
        private TreeNodeConfiguration GetTreeNodeConfig(slControlGroupTreeNode node)
        {
            TreeNodeConfiguration config = new TreeNodeConfiguration();
            config.Name = node.Name;
            config.Devices = new uint[node.Devices.Count];
            int i = 0;
            foreach (slControlDeviceListItem dev in node.Devices)
            {
                config.Devices[i] = dev.Device.Address;
                i++;
            }

            lock (node.SyncRoot)
            {
                if (node.Nodes.Count > 0)
                {
                    config.Nodes = new TreeNodeConfiguration[node.Nodes.Count];
                }
                else
                {
                    config.Nodes = null;
                }

                i = 0;
                foreach (slControlGroupTreeNode childnode in node.Nodes)
                {
                    config.Nodes[i] = GetTreeNodeConfig(childnode);
                    i++;
                }
            }

            return config;
        }


        /// <summary>
        /// Saves the group's devices and tree through iLightDeviceListConfiguration.Save.
        /// </summary>
        public void Export(slControlGroupTreeNode groupNode, string fileName)
        {
            PinnedDevicesConfiguration devConfig = GetPinnedDevicesConfig(groupNode);

            iLightDeviceListConfiguration config = new iLightDeviceListConfiguration();
            config.Devices = devConfig.Items;
            config.Tree = devConfig.Tree;

            config.Save(fileName);
        }

        public void Export(string fileName)
        {
            Export(KnownDevicesTree, fileName);
        }

        /// <summary>
        /// Without merge the tree is emptied first, under its SyncRoot. Devices are loaded in both
        /// cases with known addresses kept, and the file's tree is added to the root. Errors from
        /// loading the file are not caught here.
        /// </summary>
        public void Import(string fileName, bool merge)
        {
            iLightDeviceListConfiguration config = XmlConfiguration<iLightDeviceListConfiguration>.LoadFromFile(fileName);

            if (!merge)
            {
                lock (KnownDevicesTree.SyncRoot)
                {
                    KnownDevicesTree.Nodes.Clear();
                    KnownDevicesTree.Devices.Clear();
                }
            }

            if (config.Devices != null)
            {
                LoadDeviceList(config.Devices);
            }

            if (config.Tree != null)
            {
                LoadTree(config.Tree);
            }
        }
    }
}
