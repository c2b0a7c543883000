/*
 * Runs firmware updates for a queue of device tasks on one background worker. The firmware is
 * either one image for every device or, when updating all to latest, a per-generation image. The
 * worker loops: it refreshes task states, picks the pending online device with the best hop sort
 * value, executes its update with the shared abort event, and otherwise sleeps until tasks are
 * added or replaced, an abort is signalled, or ten seconds pass. The firmware choice may change
 * only while the worker is stopped, guarded by threadLock. Stop and Dispose reach the worker
 * through the aborting flag and abortEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Logging;
using SLedConfigurator.FirmwareManagement;
using SLedConfigurator.TaskProgress;
using BridaLio;
using BridaLio.DeviceManagement;
using BridaLio.FirmwareUpdate;
using AutoUpdaterRes = SLedConfigurator.FirmwareUpdate.AutoUpdater.Resources;

namespace SLedConfigurator.FirmwareUpdate.AutoUpdater
{
  public class FWAutoUpdateTaskManager : TaskManagerBase, IDisposable
  {
    /// <summary>
    /// Keys the per-generation firmware table: Gen2ID1 serves second-generation devices whose raw
    /// type reports cellular, and Gen2ID2 serves all other second-generation devices.
    /// </summary>
    private enum FirmwareType
    {
      Gen1,
      Gen2ID1,
      Gen2ID2
    }

    public slControlDeviceFirmware NewFirmware
    {
      get { return newFirmware; }
      set
      {
        // Assigning the current value does nothing and never throws, even while running; any other
        // change is rejected while the worker is alive.
        if (value != newFirmware)
        {
          lock (threadLock)
          {
            if (IsRunning)
              throw new Exception("NewFirmware cannot be changed while running");
            newFirmware = value;
          }
        }
      }
    }

    public bool UpdateAllToLatest
    {
      get
      {
        return m_updateAllToLatest;
      }
      set
      {
        // Turning the mode off drops the table. Turning it on loads the three images at once from
        // the download controller's file paths, so those files must already exist.
        lock (threadLock)
        {
          if (IsRunning)
            throw new Exception("UpdateAllToLatest cannot be changed while running");
          m_updateAllToLatest = value;
          if (!m_updateAllToLatest)
          {
            firmwares = null;
            return;
          }
          firmwares = new Dictionary<FirmwareType, slControlDeviceFirmware> {
            { FirmwareType.Gen1, slControlDeviceFirmware.LoadFromFile(FirmwareDownloadController.Instance.GetFirmware(HWDeviceClasses.LightPoint, HWDeviceTypes.Unknown, ExternalDeviceType.None).Path) },
            { FirmwareType.Gen2ID1, slControlDeviceFirmware.LoadFromFile(FirmwareDownloadController.Instance.GetFirmware(HWDeviceClasses.LightPointGen2, HWDeviceTypes.SLC_Hub200C, ExternalDeviceType.None).Path) },
            { FirmwareType.Gen2ID2, slControlDeviceFirmware.LoadFromFile(FirmwareDownloadController.Instance.GetFirmware(HWDeviceClasses.LightPointGen2, HWDeviceTypes.SLC_Hub203, ExternalDeviceType.None).Path) }
          };
          // Clearing NewFirmware here takes threadLock again on the same thread, which works
          // because the monitor lock is re-entrant.
          NewFirmware = null;
        }
      }
    }

    public override bool IsRunning
    {
      // A worker that has exited on its own, for example after an abort, counts as not running, so
      // the settings may change again.
      get { return workerThread != null && workerThread.IsAlive; }
    }

    public DeviceUpdateTask ActiveTask
    {
      get { return activeTask; }
      set
      {
        if (value != activeTask)
        {
          activeTask = value;
          NotifyPropertyChanged("ActiveTask");
        }
      }
    }

    public KnownDevicesManager KnownDevicesManager { get; private set; }

    private bool isDisposed;

    private readonly object threadLock = new object();
    private Thread workerThread;
    /// <summary>
    /// Read by the worker loop on every pass without locking; volatile keeps the write made in Stop
    /// visible to it.
    /// </summary>
    private volatile bool aborting;
    /// <summary>
    /// Manual reset, so once set it stays signalled for every wait the worker makes (DeepScan,
    /// update execution, idle sleep) until Start resets it.
    /// </summary>
    private readonly ManualResetEvent abortEvent = new ManualResetEvent(false);
    /// <summary>
    /// Created signalled so the first idle wait returns at once; because it auto-resets, each Set
    /// wakes the idle worker one time.
    /// </summary>
    private readonly AutoResetEvent workNotifyEvent = new AutoResetEvent(true);

    private DeviceUpdateTask activeTask;

    private Dictionary<FirmwareType, slControlDeviceFirmware> firmwares;
    private slControlDeviceFirmware newFirmware;
    private bool m_updateAllToLatest;
    
    public FWAutoUpdateTaskManager(KnownDevicesManager knownDevicesManager)
    {
      if (knownDevicesManager == null)
        throw new ArgumentNullException("knownDevicesManager");
      KnownDevicesManager = knownDevicesManager;
    }

    private slControlDeviceFirmware GetFirmwareForDevice(slControlDevice device)
    {
      // In single-firmware mode every device, including a null one, gets NewFirmware.
      if (!UpdateAllToLatest)
        return NewFirmware;

      if (firmwares == null || device == null)
        return null;

      switch (device.HWDeviceClass)
      {
        case HWDeviceClasses.LightPoint:
          return firmwares[FirmwareType.Gen1];
        case HWDeviceClasses.LightPointGen2:
          // Device classes other than these two generations fall through and yield null.
          return device.RawHWDeviceType.IsGen2WithCellular() ? firmwares[FirmwareType.Gen2ID1] : firmwares[FirmwareType.Gen2ID2];
      }

      return null;
    }

    protected override void Tasks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      base.Tasks_CollectionChanged(sender, e);
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
        case NotifyCollectionChangedAction.Replace:
          // Only additions and replacements wake the worker; removals and resets leave it asleep
          // until its ten-second timeout.
          workNotifyEvent.Set();
          break;
      }
    }

    private void RefreshTaskStates()
    {
      foreach (DeviceUpdateTask task in Tasks)
      {
        var device = task.Device;
        switch (task.State)
        {
          case Task.TaskStates.Pending:
            // A pending task is skipped once the device's static data shows a version at or above
            // the target, e.g. a device on 2.1 against a 2.0 target.
            if (device != null && device.Device.StaticDataLoaded && device.Device.FirmwareVersion >= GetFirmwareForDevice(device.Device).Version)
            {
              task.SetStateSkipped(AutoUpdaterRes.DeviceFWUpToDate);
            }
            break;
          case Task.TaskStates.Failed:
            // A failed task returns to pending only after its retry timeout and while retries
            // remain, so GetNextTask can pick it again.
            if (task.IsFailedRetryTimeoutElapsed && !task.IsRetryCountExceeded)
              task.SetStatePending();
            break;
        }
      }
      RefreshOverallProgress();
    }

    private void TaskProcessingThread()
    {
      // Starting at int.MaxValue means the first task can never trigger the hop-count wait; the
      // stopwatch starts only after a successful update.
      var lastHopCount = int.MaxValue;
      var stopWatch = new Stopwatch();

      while (!aborting)
      {
        // refresh task states and remove done tasks
        RefreshTaskStates();
        var task = GetNextTask() as DeviceUpdateTask; 

        if (task != null)
        {
          try
          {
            // check if the hop count increased since the last update task. If so we need to wait a while and run
            // DeepScan before proceeding. This is necessary because the hop count might decrease sometime in the near
            // future, resulting in a longer update process than necessary.
            if (lastHopCount < task.Device.Device.HopCount)
            {
              Log.Debug("FWAutoUpdate: Task hop count increased ({0} => {1})", lastHopCount, task.Device.Device.HopCount);

              OverallProgressText = AutoUpdaterRes.OverallProgress_DeepScan;
              // The wait is measured from the last successful update: if 45000 ms have elapsed,
              // 15000 ms remain. Once 60000 ms have passed, the task runs without a DeepScan.
              var remainingWaitTime = 60000 - stopWatch.ElapsedMilliseconds;
              if (remainingWaitTime > 0)
              {
                Log.Debug("FWAutoUpdate: Wait {0} ms before triggering DeepScan...", remainingWaitTime);
                // Waiting on abortEvent instead of sleeping lets Stop end the wait immediately.
                if (abortEvent.WaitOne((int)remainingWaitTime))
                  break; // aborted
                Log.Debug("FWAutoUpdate: TriggerDeepScan...");
                KnownDevicesManager.NetScanner.TriggerScan(abortEvent, -1);
                Log.Debug("FWAutoUpdate: TriggerDeepScan finished");
                // After the scan the loop starts over, so task states and the chosen task are
                // recomputed with fresh hop counts.
                continue;
              }
            }
            // execute
            if (task.Device.IsInRange)
            {
              Log.Debug("FWAutoUpdate: Updating device \"{0}\". Hop count={1} RSSI={2}", task.Device.Device.Name != null ?  task.Device.Device.Name : "", task.Device.Device.HopCount, task.Device.RSSI);
            }
            else
            {
              Log.Debug("FWAutoUpdate: Updating device \"{0}\". Hop count={1}", task.Device.Device.Name != null ? task.Device.Device.Name : "", task.Device.Device.HopCount);
            }

            OverallProgressText = string.Format(AutoUpdaterRes.OverallProgress_UpdatingDevice, task);
            task.SetStateInProgress();
            ActiveTask = task;
            OnBeforeTaskExecution(task);      
            // The firmware is looked up again at execution time, so in all-to-latest mode it
            // follows the device's current class and raw type.
            if (task.Execute(GetFirmwareForDevice(task.Device.Device), abortEvent))
            {
              Log.Information("FWAutoUpdate: Device \"{0}\" successfully updated", task.Device.Device.Name != null ? task.Device.Device.Name : "<No name>");
              // A success is recorded only while the task is still in progress, so a state set
              // elsewhere during execution is kept.
              if (task.State == Task.TaskStates.InProgress)
                task.SetStateSuccessful();
              // Recording the hop count and restarting the stopwatch arms the hop-count check and
              // the 60-second wait for the next task.
              lastHopCount = task.Device.Device.HopCount;
              stopWatch.Restart();
            }
            else
            {
              Log.Information("FWAutoUpdate: Device \"{0}\" update failed", task.Device.Device.Name != null ? task.Device.Device.Name : "<No name>");
              // run a second check on the state. If the scantask showed that the update was successful and thus already changed the tasks state then we wouldn't
              // want to overwrite that because of a race condition or whatever where the devive might still have failed.
              if (task.State == Task.TaskStates.InProgress)
                task.SetStateFailed("Unknown");
            }
          }
          catch (Exception ex)
          {
            if (ex is ThreadAbortException)
              break; // another desperate try to stop the thread execution while the process is closing
            Log.Exception("FWAutoUpdate: Task failed", ex);
            task.SetStateFailed(ex.Message);
          }
          // ActiveTask is cleared and the after-execution hook runs for successes, failures and
          // caught exceptions alike.
          ActiveTask = null;
          OnAfterTaskExecution(task);
        }
        else
        {
          // no more work
          if(OverallProgress >= 100)
            OverallProgressText = AutoUpdaterRes.OverallProgress_Waiting_Finished;
          else
            OverallProgressText = AutoUpdaterRes.OverallProgress_Waiting;

          // wait for any event
          WaitHandle.WaitAny(new WaitHandle[] { workNotifyEvent, abortEvent }, 10000);
        }
      }
    }

    private int GetHopSortValue(int hopCount)
    {
      // The high 16 bits hold the rounded value of 0.84 times hopCount^0.61, and the low bits hold
      // 65535 minus the hop count. Lower values win, bucket first; within a bucket, larger hop
      // counts sort lower. For example, hop 0 gives 65535. Hops 1 and 2 both fall in bucket 1,
      // giving 131070 and 131069. Hop 3 falls in bucket 2 and gives 196604.
      return (((int)Math.Round(Math.Pow(hopCount, 0.61) * 0.84, 0)) << 16) | (ushort.MaxValue - hopCount);
    }

    /// <summary>
    /// Picks the pending task of an online device whose properties are fully loaded and whose hop
    /// sort value is lowest. Tasks already up to date are marked ignored along the way. Returns
    /// null when no task qualifies.
    /// </summary>
    protected override Task GetNextTask()
    {
      DeviceUpdateTask selectedTask = null;
      var selectedHopCount = int.MaxValue;
      sbyte selectedRSSI = sbyte.MinValue;

      foreach (DeviceUpdateTask task in Tasks)
      {
        var deviceListItem = task.Device;

        if (deviceListItem != null && deviceListItem.IsOnline && task.State == Task.TaskStates.Pending)
        {
          // only process devices when all properties are loaded so we can decide whether
          // a update is really necessary.
          if (deviceListItem.Device.AllAutoLoadPropertiesLoaded)
          {
            if (deviceListItem.Device.FirmwareVersion >= GetFirmwareForDevice(deviceListItem.Device).Version)
            {
              task.SetStateIgnored("Device firmware is already up to date");
              continue;
            }

            var hopCount = deviceListItem.Device.HopCount;
            var hopSortValue = GetHopSortValue(hopCount);
            if (hopSortValue <= selectedHopCount)
            {
              // An out-of-range candidate, or the first candidate, replaces the pick only with a
              // strictly lower sort value. An in-range candidate, once a pick exists, replaces it
              // only with a higher RSSI, at an equal or lower sort value.
              if (!deviceListItem.IsInRange || selectedTask == null)
              {
                if (hopSortValue < selectedHopCount)
                {
                  selectedTask = task;
                  selectedHopCount = hopSortValue;
                  // RSSI is recorded only for in-range devices; otherwise the earlier value,
                  // initially sbyte.MinValue, stays for later comparisons.
                  if (deviceListItem.IsInRange)
                    selectedRSSI = deviceListItem.RSSI;
                }
              }
              else if (deviceListItem.RSSI > selectedRSSI)
              {
                selectedTask = task;
                selectedHopCount = hopSortValue;
                selectedRSSI = deviceListItem.RSSI;
              }
            }
          }
        }
      }

      return selectedTask;
    }

    protected override void RefreshOverallProgress()
    {
      int successfulTasksCount = 0, finishedAndUpdatedTasksCount = 0, skippedTasksCount = 0;
      foreach (Task task in Tasks)
      {
        if (task.State == Task.TaskStates.Successful)
          successfulTasksCount++;

        // The denominator counts successful, failed, in-progress and pending tasks, leaving out
        // skipped, ignored and aborted ones. For example, 3 successful, 1 failed and 2 pending
        // give 300/6 = 50 percent.
        if (task.State == Task.TaskStates.Successful ||
            task.State == Task.TaskStates.Failed ||
            task.State == Task.TaskStates.InProgress ||
            task.State == Task.TaskStates.Pending)
        {
          finishedAndUpdatedTasksCount++;
        }

        if (task.State == Task.TaskStates.Skipped)
        {
          skippedTasksCount++;
        }
      }

      if (finishedAndUpdatedTasksCount > 0)
      {
        OverallProgress = (successfulTasksCount*100)/finishedAndUpdatedTasksCount;
      }
      else
      {
        // When only skipped tasks remain, the run counts as complete.
        if (skippedTasksCount > 0)
        {
          OverallProgress = 100;
        }
        else
        {
          OverallProgress = 0;
        }
      }
    }

    public override void Start()
    {
      // A disposed manager never starts again, and calling Start while the worker is alive does
      // nothing.
      if (isDisposed)
        return;
      lock (threadLock)
      {
        if (!IsRunning)
        {
          // With no firmware source, GetFirmwareForDevice would return null, so Start refuses.
          if (NewFirmware == null && !UpdateAllToLatest)
            throw new ArgumentNullException("Firmware", "No firmware specified");
          // (re)start work thread
          workerThread = new Thread(TaskProcessingThread)
          {
            CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
            CurrentCulture = Thread.CurrentThread.CurrentCulture
          };
          // The abort signal left by a previous Stop must be cleared before the worker starts, or
          // the new worker would exit at once.
          abortEvent.Reset(); // make sure we can wait for it later
          aborting = false;
          workerThread.Start();
        }
      }
    }

    public override void Stop()
    {
      // The flag and event are set before the disposed check, so even a disposed manager signals
      // its worker; waiting for the thread happens only when not disposed.
      aborting = true;
      abortEvent.Set(); // trigger abort for possible DeepScan step
      if (isDisposed)
        return;
      lock (threadLock)
      {
        if (workerThread != null)
        {
          // The worker gets two seconds to notice the abort; after that it is aborted and then
          // joined without a timeout.
          if (!workerThread.Join(2000))
          {
            workerThread.Abort();
            workerThread.Join();
          }
        }
      }
    }

    public override void Pause()
    {
      // not supported
    }

    public override ColumnHeader[] GetColumns()
    {
      return DeviceUpdateTask.GetColumns();
    }

    /// <summary>
    /// Restarts all aborted tasks
    /// </summary>
    public void RestartAborted()
    {
      foreach (DeviceUpdateTask task in Tasks)
      {
        // Only aborted tasks are reset. This method does not signal workNotifyEvent, so an idle
        // worker picks them up on its next wake-up.
        if (task.State == Task.TaskStates.Aborted)
          task.SetStatePending();
      }
    }

    public void Dispose()
    {
      if (isDisposed)
        return;
      // Because isDisposed is set before Stop, Stop only signals the worker and returns without
      // joining it.
      isDisposed = true;
      Stop();
    }
  }
}
