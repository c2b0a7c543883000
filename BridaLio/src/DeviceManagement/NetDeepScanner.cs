/*
 * Scans a device mesh breadth-first, starting at the USB dongle. Each reachable known device is
 * asked for its in-range neighbour list. Known neighbours are queued one hop deeper, and unknown
 * addresses get a GetHWTypeRequest. A ThreadTimer runs Scan, which builds a ScanContext, hands
 * ScanTimeSliceWorker to the DeviceRefreshScheduler and blocks on the shared finishedEvent until
 * the scan ends or times out. Each worker slice works through queued items until its time slice or
 * task quota runs out, then re-enqueues itself. Afterwards SetTimerInterval picks the next run:
 * immediate for blocked TriggerScan callers, lazy, short, long, or stopped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BridaLio.DeviceList;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils.Threading;
using Logging;

namespace BridaLio.DeviceManagement
{
	public class NetDeepScanner : IDisposable
	{
		#region Constructor

		/// <summary>
		/// ScanTaskPriority starts as High and only applies to re-enqueued slices; the first slice
		/// of every scan is enqueued as High regardless.
		/// </summary>
		public NetDeepScanner(IOHub netHub, IslControlDeviceList knownDevicesList, DeviceRefreshScheduler deviceRefreshManager, slControlDevice usbDongle)
		{
			NetHub = netHub;
			KnownDevices = knownDevicesList;
			RefreshManager = deviceRefreshManager;
			USBDongle = usbDongle;
			ScanTaskPriority = DeviceRefreshScheduler.TaskPriority.High;
			timer = new ThreadTimer(Scan, shortScanInterval, ThreadPriority.BelowNormal); 
		}
		
		#endregion

		#region Public properties

		public IOHub NetHub { get; private set; }
		public DeviceRefreshScheduler RefreshManager { get; private set; }
		public IslControlDeviceList KnownDevices { get; private set; }
		public slControlDevice USBDongle { get; private set; }

		/// <summary>
		/// Turning this on enables the timer at once. Turning it off does not stop the timer here;
		/// the timer is stopped by SetTimerInterval at the end of the next Scan, unless a lazy
		/// trigger is pending.
		/// </summary>
		public bool AutoScanEnabled
		{
			get { return autoScanEnabled; }
			set
			{
				if (value != autoScanEnabled)
				{
					autoScanEnabled = value;
					if (autoScanEnabled)
						timer.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Clamped to 1..MAX_MAX_DEPTH, so 0 becomes 1 and 500 becomes 200. Because ScanNextDevice
		/// drops items with Depth &gt;= maxDepth, a value of 1 queries only the dongle at depth 0.
		/// </summary>
		public int MaxScanDepth
		{
			get { return maxDepth; }
			set
			{
				if (value <= 0)
					maxDepth = 1;
				else if (value > MAX_MAX_DEPTH)
					maxDepth = MAX_MAX_DEPTH;
				else
					maxDepth = value;
			}
		}
		
		public DeviceRefreshScheduler.TaskPriority ScanTaskPriority { get; set; }
		
		/// <summary>
		/// Negative values become 0, and 0 disables the time limit: a slice then keeps scanning
		/// until the queue is empty or the quota check stops it.
		/// </summary>
		public int ScanTimeSliceDuration
		{
			get { return timeSliceDuration; }
			set
			{
				if (value < 0)
					value = 0;
				if (value != timeSliceDuration)
					timeSliceDuration = value;
			}
		}
		
		/// <summary>
		/// The running timer is only shortened if it currently uses the short interval. Long is
		/// raised when needed so that short &lt;= long always holds; for example, with long =
		/// 120000, setting short = 300000 also makes long 300000.
		/// </summary>
		public int ShortScanInterval
		{
			get { return shortScanInterval; }
			set
			{
				if(value < MIN_SCAN_INTERVAL || value > MAX_SCAN_INTERVAL)
					throw new ArgumentOutOfRangeException("ShortScanInterval");
				
				if (value != shortScanInterval)
				{
					if (timer.Interval == shortScanInterval && value < shortScanInterval)
						timer.Interval = value;
					
					shortScanInterval = value;
					if (shortScanInterval > longScanInterval)
						longScanInterval = shortScanInterval;
				}
			}
		}
		
		/// <summary>
		/// A running interval above the new long value is cut down at once, and short is lowered if
		/// needed to keep short &lt;= long.
		/// </summary>
		public int LongScanInterval
		{
			get { return longScanInterval; }
			set
			{
				if(value < MIN_SCAN_INTERVAL || value > MAX_SCAN_INTERVAL)
					throw new ArgumentOutOfRangeException("LongScanInterval");
				
				if (value != longScanInterval)
				{
					longScanInterval = value;
					if (timer.Interval > longScanInterval)
						timer.Interval = longScanInterval;
					if (longScanInterval < shortScanInterval)
						shortScanInterval = longScanInterval;
				}
			}
		}

		
		#endregion
		
		#region Private properties

		private const int DEFAULT_MAX_DEPTH = 80;
		private const int MAX_MAX_DEPTH = 200;
		
		/// <summary>
		/// All intervals and delays in this block are milliseconds.
		/// </summary>
		private const int MIN_SCAN_INTERVAL = 2000;
		private const int MAX_SCAN_INTERVAL = 86400000; // 24h
		
		private const int DEFAULT_SHORT_SCAN_INTERVAL = 10000;
		private const int DEFAULT_LONG_SCAN_INTERVAL = 120000;
		
		private const int LAZY_TRIGGER_DELAY = 2000;
		
		/// <summary>
		/// Scan waits this long (five minutes) on finishedEvent before it sets terminate on the
		/// context.
		/// </summary>
		private const int SCAN_TIMEOUT = 300000;
		
		private const int DEFAULT_TIME_SLICE_DURATION = 10000;
		/// <summary>
		/// Delay passed to the scheduler each time a worker slice re-enqueues itself.
		/// </summary>
		private const int TIME_SLICE_LOWPRIORITY_DELAY = 2000;
		
		private int maxDepth = DEFAULT_MAX_DEPTH;
		private bool autoScanEnabled = false;
		private bool disposed = false;
		
		/// <summary>
		/// Shared with every ScanContext. Scan resets it, and a worker sets it when the queue is
		/// empty or the scan is aborted.
		/// </summary>
		private ManualResetEventSlim finishedEvent = new ManualResetEventSlim(false);
		
		private int shortScanInterval = DEFAULT_SHORT_SCAN_INTERVAL;
		private int longScanInterval = DEFAULT_LONG_SCAN_INTERVAL;
		private int timeSliceDuration = DEFAULT_TIME_SLICE_DURATION;
		
		/// <summary>
		/// Counts blocking TriggerScan callers that are waiting for a scan to start. While it is
		/// non-zero, SetTimerInterval schedules the next scan at once.
		/// </summary>
		private int waitingTriggerCount = 0;
		private volatile bool lazyTriggered = false;
		/// <summary>
		/// Set only while Scan runs. scanFinishedEvent starts signalled so that a first blocking
		/// trigger does not wait for a scan that never ran.
		/// </summary>
		private ManualResetEvent scanStartedEvent = new ManualResetEvent(false);
		private ManualResetEvent scanFinishedEvent = new ManualResetEvent(true);
		/// <summary>
		/// Non-null only during Scan; IsScanning and AbortScan rely on this.
		/// </summary>
		private ScanContext currentScanContext = null;
		private ManualResetEvent disposedEvent = new ManualResetEvent(false);
		private ThreadTimer timer;
		
		#endregion
		
		#region Private methods
		
		/// <summary>
		/// Drops address 0, addresses with all top four bits set, addresses already scanned and
		/// repeats within the same list. For example, [0, 0x12, 0x12, 0xF0000001] yields just 0x12
		/// if it has not been scanned yet.
		/// </summary>
		private List<DeviceInRangeInfoItem> CleanDevicesInRangeList(DeviceInRangeInfo[] list, ISet<uint> scannedDevices)
		{
			List<DeviceInRangeInfoItem> result = new List<DeviceInRangeInfoItem>();
			HashSet<uint> addedAddresses = new HashSet<uint>();
			foreach (DeviceInRangeInfo curItem in list)
			{
				// Always ignore some addresses - treat them as empty item
				if (curItem.Address == 0)
					continue;
				if ((curItem.Address & 0xF0000000) == 0xF0000000)
					continue;
				
				// Is already scanned?
				if (scannedDevices.Contains(curItem.Address))
					continue;
				
				// Has item been added allready?
				if (!addedAddresses.Add(curItem.Address))
					continue;
				
				result.Add(new DeviceInRangeInfoItem(curItem, KnownDevices));
			}
			
			return result;
		}
		
		/// <summary>
		/// Handles one dequeued item. An empty queue signals finishedEvent. Each early return skips
		/// this device's neighbours but still leaves the rest of the queue to the worker loop.
		/// </summary>
		private void ScanNextDevice(ScanContext scanContext)
		{
			ScanItem curScanItem = scanContext.DequeueNextScanItem();
			if (curScanItem == null)
			{
				Log.Debug("No more devices in queue => finished");
				scanContext.finishedEvent.Set();
				return;
			}

			Log.EnterIndentBlock(string.Format("[Scan {0:X8}]", curScanItem.Device.Address));
			try
			{
				slControlDevice curDevice = curScanItem.Device;
				
				scanContext.UpdateMaxDepth(curScanItem.Depth);
				// The dongle is at depth 0, so with the default of 80, devices at depth 79 are
				// still queried while items at depth 80 are dropped.
				if (curScanItem.Depth >= maxDepth)
				{
					Log.Warning("Maximum scan depth reached, abort scan branch...");
					return;
				}
				
				// CheckOnlineStatus is only called when IsOnline is false.
				if (!(curDevice.IsOnline || curDevice.CheckOnlineStatus(0, 0)))
				{
					Interlocked.Increment(ref scanContext.failedDeviceCount);
					Log.Warning("Could not reach device (online check)");
					return;
				}
				
				if (!curDevice.StaticDataMinLoaded)
				{
					Interlocked.Increment(ref scanContext.notReadyDevCount);
					Log.Debug("Device static data not loaded yet");
					return;
				}
				
				if (!curDevice.Capabilities.SupportsInRangeDevices)
				{
					Interlocked.Increment(ref scanContext.notSupportedDevCount);
					Log.Warning("Device does not support in range devices");
					return;
				}
				
				// The dongle and legacy devices need at least 15 free routing entries along the
				// branch before they are queried. The legacy refresh reports no empty count, so
				// EmptyRoutingTableItems keeps its value from the constructor.
				if (curDevice == USBDongle || curScanItem.UseLegacyScanMethod)
				{
					if(curScanItem.BranchEmptyRoutingTableItems < 15)
					{
						Log.Warning("Maximum routable device count reached, abort branch...");
						return;
					}
				
					if (!curDevice.RefreshDevicesInRange(true))
					{
						Interlocked.Increment(ref scanContext.failedDeviceCount);
						return;
					}
				}
				else
				{
					byte pageCount;
					byte devInRangeListTotalItemCount;
					byte emptyItemCount;
					if (curDevice.RefreshDevicesInRangeEx(out pageCount, out devInRangeListTotalItemCount, out emptyItemCount))
						curScanItem.EmptyRoutingTableItems = emptyItemCount;
					else
					{
						// A partial page read still uses the entries that were received. Only a
						// failure with no pages at all counts as a failed device.
						if (pageCount > 0)
						{
							Log.Debug("Could not retrieve all device in range pages: Pages={0} TotalItemCount={1}, emptyItemCount={2}", pageCount, devInRangeListTotalItemCount, emptyItemCount);
							curScanItem.EmptyRoutingTableItems = emptyItemCount;
						}
						else
						{
							Interlocked.Increment(ref scanContext.failedDeviceCount);
							return;
						}
					}
				}
				
				// Records this device's neighbours and lowers each ancestor's free count for every
				// address that ancestor had not yet recorded.
				curScanItem.UpdateEmptyRoutingTableItems();
				
				// The branch value is the minimum along the path back to the dongle, so one full
				// ancestor stops the whole subtree.
				if (curScanItem.BranchEmptyRoutingTableItems <= 0)
				{
					Log.Warning("Maximum routable device count reached, abort branch...");
					return;
				}

				DeviceInRangeInfo[] devicesInRange = curDevice.DevicesInRange;
				if (devicesInRange == null)
				{
					Interlocked.Increment(ref scanContext.failedDeviceCount);
					Log.Warning("The device returned a null devices in range list => failure");
					return;
				}

				List<DeviceInRangeInfoItem> cleanedList = CleanDevicesInRangeList(devicesInRange, scanContext.ScannedDevices);
				// Orders known-and-online devices first, then by strongest RSSI, so better links
				// are queued first within this hop.
				cleanedList.Sort();
				
				foreach (DeviceInRangeInfoItem curInRangeDev in cleanedList)
				{
					if (scanContext.terminate)
						break;
					if(NetHub.IsExclusiveModeEnabled)
						return;	// Exit immediately
					
					if (curInRangeDev.IsKnown)
					{
						// Add returns false for repeats, so each known address is queued once per
						// scan, as the child of the first device that reported it.
						if (scanContext.ScannedDevices.Add(curInRangeDev.Device.Address))
							scanContext.AddNewScanItem(curInRangeDev.Device, curScanItem);
					}
					else
					{
						// Each unknown address gets one request per scan. The NewFoundDevices
						// count later chooses the short or long interval.
						if (scanContext.NewFoundDevices.Add(curInRangeDev.Address))
							NetHub.SendRequestPackage(new GetHWTypeRequest(), curInRangeDev.Address, 1500);
					}
				}
			}
			finally
			{
				Log.LeaveIndentBlock();
			}
		}
		
		/// <summary>
		/// Depth maps to a quota group: 0 and 1 to Hop0, 2 to Hop1, 3 and deeper to Hop2. The loop
		/// ends when CurrentTaskQuota compares below the group the next item needs. The slice then
		/// re-enqueues itself with that item's group.
		/// </summary>
		private void ScanTimeSliceWorker(ScanContext context)
		{
			Log.EnterIndentBlock("[NETSCAN_WORKER]");
			try
			{
				Stopwatch sw = Stopwatch.StartNew();
				
				ScanItem curScanItem = context.PeekScanItem();
				while (!context.finishedEvent.IsSet
				       && curScanItem != null && !context.terminate
				       && !NetHub.IsExclusiveModeEnabled
				       && (timeSliceDuration == 0 || sw.ElapsedMilliseconds < timeSliceDuration))
				{
					DeviceRefreshScheduler.TaskQuotaGroups curTaskQuotaGroup = DeviceRefreshScheduler.TaskQuotaGroups.Hop2;
					if (curScanItem.Depth <= 1)
						curTaskQuotaGroup = DeviceRefreshScheduler.TaskQuotaGroups.Hop0;
					else if (curScanItem.Depth == 2)
						curTaskQuotaGroup = DeviceRefreshScheduler.TaskQuotaGroups.Hop1;
					if (context.CurrentTaskQuota < curTaskQuotaGroup)
						break;

					ScanNextDevice(context);
					
					curScanItem = context.PeekScanItem();
				}
				
				// Abort paths set finishedEvent themselves, because the queue may still hold
				// items.
				if (context.terminate)
				{
					context.finishedEvent.Set();
					context.aborted = true;
					return;
				}
				if (NetHub.IsExclusiveModeEnabled)
				{
					Log.Information("Exclusive mode is activated => Aborting scan");
					context.finishedEvent.Set();
					context.aborted = true;
					return;
				}

				// The next item's depth sets the quota used for the next slice.
				curScanItem = context.PeekScanItem();
				if (curScanItem != null)
				{
					if(curScanItem.Depth <= 1)
						context.CurrentTaskQuota = DeviceRefreshScheduler.TaskQuotaGroups.Hop0;
					else if(curScanItem.Depth == 2)
						context.CurrentTaskQuota = DeviceRefreshScheduler.TaskQuotaGroups.Hop1;
					else
						context.CurrentTaskQuota = DeviceRefreshScheduler.TaskQuotaGroups.Hop2;
					
					RefreshManager.EnqueueTask(() => ScanTimeSliceWorker(context), ScanTaskPriority, TIME_SLICE_LOWPRIORITY_DELAY, context.CurrentTaskQuota);
				}
				else
				{
					context.finishedEvent.Set();
				}
			}
			finally
			{
				Log.LeaveIndentBlock();
			}
		}
		
		/// <summary>
		/// Precedence: waiting blocking triggers get a 1 ms interval. Otherwise a lazy trigger gets
		/// LAZY_TRIGGER_DELAY, and auto-scan then replaces it with the short or long interval. The
		/// timer is stopped only when neither auto-scan nor a lazy trigger applies.
		/// </summary>
		private void SetTimerInterval(bool shortInterval)
		{
			if (waitingTriggerCount > 0)
			{
				timer.Interval = 1;
				timer.Start();
			}
			else
			{
				if (lazyTriggered)
				{
					timer.Interval = LAZY_TRIGGER_DELAY;
					timer.Enabled = true;
				}
				
				if (autoScanEnabled)
				{
					if (shortInterval)
						timer.Interval = shortScanInterval;
					else
						timer.Interval = longScanInterval;
					
					timer.Enabled = true;
				}
				else if (!lazyTriggered)
					timer.Stop();
			}
		}

		/// <summary>
		/// Runs from the timer. The start and finish events are flipped first, so blocked
		/// TriggerScan callers see the start. lazyTriggered is cleared early, so a lazy trigger
		/// that arrives during this scan survives into SetTimerInterval.
		/// </summary>
		private void Scan()
		{
			scanFinishedEvent.Reset();
			scanStartedEvent.Set();
			try
			{
				lazyTriggered = false;
				
				// Without a connection, with exclusive mode on, or with unknown dongle firmware,
				// no scan runs and a retry is scheduled at the short interval.
				if (!NetHub.IsConnected || NetHub.IsExclusiveModeEnabled || USBDongle.FirmwareVersion == null)
				{
					SetTimerInterval(true);
					return;
				}
			
				Log.Debug("Starting net deep scan...");
				Stopwatch sw = Stopwatch.StartNew();
			
				// Each scan gets a fresh context with the dongle as the only root item at depth 0.
				currentScanContext = new ScanContext(finishedEvent);
				finishedEvent.Reset();
				
				currentScanContext.AddNewScanItem(USBDongle, null);
				currentScanContext.CurrentTaskQuota = DeviceRefreshScheduler.TaskQuotaGroups.Hop0;
				
				DeviceRefreshScheduler.DeviceRefreshTask scanTask = RefreshManager.EnqueueTask(() => ScanTimeSliceWorker(currentScanContext), DeviceRefreshScheduler.TaskPriority.High, DeviceRefreshScheduler.TaskQuotaGroups.Hop0);

				// On timeout, terminate makes any running or later slice stop, both at its loop
				// check and for each neighbour.
				if (!finishedEvent.Wait(SCAN_TIMEOUT))
				{
					currentScanContext.terminate = true;
					Log.Warning("Net deep scan timeout: Aborted (took longer than " + (SCAN_TIMEOUT / 1000).ToString() + " seconds");
				}
				else if (currentScanContext.aborted)
					Log.Debug("Net deep scan aborted");

				// Only the first slice's task handle is held here; later slices end by seeing
				// terminate or an empty queue.
				RefreshManager.AbortTask(scanTask);
			
				Log.Information("Net deep scan finished: Took {0}s ScannedDevices={1} NewDevicesFound={2} MaxDepth={3} NotReadyDev={4} FailedDev={5} NotSupportedDev={6}",
				                sw.ElapsedMilliseconds / 1000, currentScanContext.ScannedDevices.Count, currentScanContext.NewFoundDevices.Count, currentScanContext.maxDepth,
				                currentScanContext.notReadyDevCount, currentScanContext.failedDeviceCount, currentScanContext.notSupportedDevCount);
				
				// New unknown addresses suggest the mesh is still changing, so the next scan uses
				// the short interval; otherwise it uses the long one.
				SetTimerInterval(currentScanContext.NewFoundDevices.Count > 0);
			}
			catch (Exception ex)
			{
				Log.Exception("Exception in NetDeepScanner.Scan()", ex);
			}
			finally
			{
				// Runs even after an exception, so IsScanning turns false and blocked callers are
				// released.
				currentScanContext = null;
				scanStartedEvent.Reset();
				scanFinishedEvent.Set();
			}
		}
		
		#endregion
		
		#region Public properties
		
		public bool IsScanning { get { return currentScanContext != null; } }
		
		#endregion
				
		#region Public methods
		
		public void AbortScan()
		{
			// The local copy keeps a concurrent Scan from clearing the field between the null
			// check and the write.
			ScanContext contextCopy = currentScanContext;
			if (contextCopy != null)
				contextCopy.terminate = true;
		}
		
		public void TriggerScanLazy()
		{
			lazyTriggered = true;
			
			timer.Interval = LAZY_TRIGGER_DELAY;
			timer.Start();
		}
		
		public void TriggerScan()
		{
			TriggerScan(false);
		}
		
		/// <summary>
		/// The non-blocking form sets a 1 ms interval so the scan starts almost at once. Passing
		/// true waits without an abort handle or timeout.
		/// </summary>
		public void TriggerScan(bool block)
		{
			if (block)
				TriggerScan(null, -1);
			else
			{
				timer.Interval = 1;
				timer.Start();
			}
		}
		
		public bool TriggerScan(WaitHandle abortEvent)
		{
			return TriggerScan(abortEvent, -1);
		}
		
		/// <summary>
		/// Three waits: for any running scan to finish, for the triggered scan to start, and for it
		/// to finish. Each wait gets the full timeout, so the total can reach three times the
		/// timeout. Returns false on timeout, abort or dispose, because those handles sit after
		/// index 0; a negative timeout means infinite.
		/// </summary>
		public bool TriggerScan(WaitHandle abortEvent, int timeout)
		{
			if (timeout < 0)
				timeout = Timeout.Infinite;
			
			WaitHandle[] triggeredWaithandles;
			WaitHandle[] waitWaithandles;
			if (abortEvent != null)
			{
				triggeredWaithandles = new WaitHandle[] { scanStartedEvent, abortEvent, disposedEvent };
				waitWaithandles = new WaitHandle[] { scanFinishedEvent, abortEvent, disposedEvent };
			}
			else
			{
				triggeredWaithandles = new WaitHandle[] { scanStartedEvent, disposedEvent };
				waitWaithandles = new WaitHandle[] { scanFinishedEvent, disposedEvent };
			}
			
			int triggeredHandle = WaitHandle.WaitAny(waitWaithandles, timeout);
			if (triggeredHandle == WaitHandle.WaitTimeout || triggeredHandle > 0)
				return false;
			
			// Counting this caller keeps the 1 ms interval in place if another Scan calls
			// SetTimerInterval before this trigger fires.
			Interlocked.Increment(ref waitingTriggerCount);
			try
			{
				timer.Interval = 1;
				timer.Start();
				
				// Scan start signal has been received now
				triggeredHandle = WaitHandle.WaitAny(triggeredWaithandles, timeout);
				
				if (triggeredHandle == WaitHandle.WaitTimeout || triggeredHandle > 0)
					return false;
			}
			finally
			{
				Interlocked.Decrement(ref waitingTriggerCount);
			}
			
			// Wait until scan has been finished
			triggeredHandle = WaitHandle.WaitAny(waitWaithandles, timeout);
			if (triggeredHandle == WaitHandle.WaitTimeout || triggeredHandle > 0)
				return false;
			
			return true;
		}
		
		#endregion

		#region IDisposable implementation
		
		/// <summary>
		/// disposedEvent is set first so blocked TriggerScan callers return false before the
		/// handles are disposed.
		/// </summary>
		public void Dispose()
		{
			if (disposed)
				return;
			disposed = true;
			
			disposedEvent.Set();
			
			AbortScan();
			
			timer.Stop();
			timer.Dispose();
			
			finishedEvent.Dispose();
			
			disposedEvent.Dispose();
			scanStartedEvent.Dispose();
			scanFinishedEvent.Dispose();
		}
		
		#endregion
		#region Inner classes

		/// <summary>
		/// One node of the scan tree, linked to the device it was found through.
		/// </summary>
		private class ScanItem
		{
			#region Constructors
			
			public ScanItem(slControlDevice device, ScanItem parent)
			{
				Device = device;
				Parent = parent;
				Depth = parent != null ? parent.Depth + 1 : 0;
				// A USB stick is given 250 routing entries; other devices use their reported
				// MaxRoutingItemCount.
				EmptyRoutingTableItems = Device.HWDeviceClass == HWDeviceClasses.USB_Stick ? 250 : device.Capabilities.MaxRoutingItemCount;
			}
			
			#region Public properties
			
			public readonly ScanItem Parent;
			public readonly slControlDevice Device;
			public readonly int Depth;
			
			public int EmptyRoutingTableItems { get; set; }
			
			/// <summary>
			/// Example: root 250, child 20, grandchild 40 gives the grandchild a branch value of
			/// 20.
			/// </summary>
			public int BranchEmptyRoutingTableItems
			{
				get
				{
					if (Parent != null)
						return Math.Min(EmptyRoutingTableItems, Parent.BranchEmptyRoutingTableItems);
					else
						return EmptyRoutingTableItems;
				}
			}
			
			#endregion
			
			public readonly HashSet<uint> RoutingTableItems = new HashSet<uint>();
			
			/// <summary>
			/// Legacy mode passes down the tree: a non-USB device whose ancestor used legacy also
			/// uses it. The dongle is forced onto the legacy path in ScanNextDevice.
			/// </summary>
			public bool UseLegacyScanMethod
			{
				get
				{
					if (Device.HWDeviceClass == HWDeviceClasses.USB_Stick)
						return false;
					
					return !Device.Capabilities.SupportsInRangeDevicesEx || (Parent != null && Parent.UseLegacyScanMethod);
				}
			}
			
			#endregion
			
			#region Private methods
			
			/// <summary>
			/// Each address new to this item's set costs one free entry; the walk then continues up
			/// to the root.
			/// </summary>
			private void UpdateEmptyRoutingTableItemsInternal(DeviceInRangeInfo[] items)
			{
				foreach (DeviceInRangeInfo curItem in items)
				{
					if (RoutingTableItems.Add(curItem.Address))
						EmptyRoutingTableItems--;
				}
				
				if (Parent != null)
					Parent.UpdateEmptyRoutingTableItemsInternal(items);
			}
			
			#endregion

			#region Public methods

			/// <summary>
			/// The item's own set is rebuilt without changing its own count, which came from the
			/// device. Only ancestors are decremented.
			/// </summary>
			public void UpdateEmptyRoutingTableItems()
			{
				RoutingTableItems.Clear();
				
				if (Device.DevicesInRange != null)
				{
					foreach (DeviceInRangeInfo curItem in Device.DevicesInRange)
						RoutingTableItems.Add(curItem.Address);
					
					if (Parent != null)
						Parent.UpdateEmptyRoutingTableItemsInternal(Device.DevicesInRange);
				}
			}
			
			#endregion
		}
		
		private class ScanContext
		{
			public ScanContext(ManualResetEventSlim finishedEvent)
			{
				this.finishedEvent = finishedEvent;
			}
			
			#region Public fields
			
			/// <summary>
			/// The counters are incremented with Interlocked, and Scan reads them once
			/// finishedEvent is set.
			/// </summary>
			public int maxDepth = 0;
			public int failedDeviceCount = 0;
			public int notSupportedDevCount = 0;
			public int notReadyDevCount = 0;
			
			public volatile bool terminate = false;	// Termination requested
			public bool aborted = false;			// Termination was successfull - set to true when terminated
			
			public ManualResetEventSlim finishedEvent;
			
			#endregion
			
			#region Private fields
			
			private readonly Queue<ScanItem> scanQueue = new Queue<ScanItem>();
			
			#endregion
			
			#region Public read-only fields
			
			public DeviceRefreshScheduler.TaskQuotaGroups CurrentTaskQuota = DeviceRefreshScheduler.TaskQuotaGroups.Hop0;
			
			public readonly HashSet<uint> ScannedDevices = new HashSet<uint>();
			public readonly HashSet<uint> NewFoundDevices = new HashSet<uint>();
			
			#endregion

			public void AddNewScanItem(slControlDevice device, ScanItem parent)
			{
				ScanItem item = new ScanItem(device, parent);
				scanQueue.Enqueue(item);
			}
			
			public ScanItem DequeueNextScanItem()
			{
				if (scanQueue.Count > 0)
					return scanQueue.Dequeue();
				return null;
			}
			
			public ScanItem PeekScanItem()
			{
				if (scanQueue.Count > 0)
					return scanQueue.Peek();
				return null;
			}
			
			public void UpdateMaxDepth(int depth)
			{
				if (depth > maxDepth)
					maxDepth = depth;
			}
		}
		
		/// <summary>
		/// Looks up the known device once per item and caches the result, including null, through
		/// deviceLookupChecked.
		/// </summary>
		private class DeviceInRangeInfoItem : IComparable<DeviceInRangeInfoItem>
		{
			private slControlDevice device;
			private bool deviceLookupChecked;
			
			public readonly DeviceInRangeInfo InRangeInfo;
			public readonly IslControlDeviceList KnownDevices;
			
			public slControlDevice Device
			{
				get
				{
					if (!deviceLookupChecked)
					{
						device = KnownDevices[InRangeInfo.Address];
						deviceLookupChecked = true;
					}
					return device;
				}
			}
			
			public bool IsKnown { get { return Device != null; } }
			
			public bool IsKnownAndOnline
			{
				get
				{
					slControlDevice d = Device;
					if (d == null)
						return false;
					return d.IsOnline;
				}
			}

			public uint Address { get { return InRangeInfo.Address; } }
			public sbyte RSSI { get { return InRangeInfo.RSSI; } }

			public DeviceInRangeInfoItem(DeviceInRangeInfo inRangeInfo, IslControlDeviceList knownDevices)
			{
				this.InRangeInfo = inRangeInfo;
				this.KnownDevices = knownDevices;
			}

			/// <summary>
			/// Online known devices sort first. Comparing other to this sorts RSSI in descending
			/// order, so -40 comes before -70.
			/// </summary>
			public int CompareTo(DeviceInRangeInfoItem other)
			{
				if (IsKnownAndOnline != other.IsKnownAndOnline)
				{
					if (IsKnownAndOnline)
						return -1;
					else
						return 1;
				}
				
				return other.InRangeInfo.RSSI.CompareTo(InRangeInfo.RSSI);
			}
		}
		
		#endregion
	}
}
