/*
 * Keeps a list of firmware update tasks in step with a device list. It creates one
 * DeviceUpdateTask for each device address of the two light point hardware classes that is seen
 * online, and adds it to an FWAutoUpdateTaskManager, which runs the tasks. Events from the
 * KnownDevicesManager drive this: a device that is added or comes online gets a task or has its
 * stale task rebound, a removed device leaves its task without a device, and removing the device
 * of the active task is cancelled. Start reloads the online devices before starting the manager,
 * and Dispose releases the tasks, the manager and the event subscriptions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BridaLio;
using BridaLio.DeviceManagement;
using BridaLio.FirmwareUpdate;
using SLedConfigurator.TaskProgress;

namespace SLedConfigurator.FirmwareUpdate.AutoUpdater
{
    class FirmwareUpdateController : IDisposable
    {
        /// <summary>
        /// Set once by Dispose, after which Start and Stop return without doing anything.
        /// </summary>
        private volatile bool isDisposed = false;

        private FWAutoUpdateTaskManager taskManager;
        /// <summary>
        /// Maps device address to task, so a device that goes offline and comes back reuses its
        /// task instead of getting a second one. Entries are never removed here, so the map also
        /// holds tasks whose device was cleared.
        /// </summary>
        private ConcurrentDictionary<uint, DeviceUpdateTask> taskLookupDictionary = new ConcurrentDictionary<uint, DeviceUpdateTask>();

        public KnownDevicesManager KnownDevicesManager { get; private set; }
        public slControlDeviceFirmware NewFirmware
        {
            get
            {
                return this.taskManager.NewFirmware;
            }
            set
            {
                this.taskManager.NewFirmware = value;
            }
        }
        public bool UpdateAllDevices
        {
            get
            {
                return this.taskManager.UpdateAllToLatest;
            }
            set
            {
                this.taskManager.UpdateAllToLatest = value;
            }
        }
        public DeviceUpdateTask ActiveTask { get { return this.taskManager.ActiveTask; } }
        public FWAutoUpdateTaskManager TaskManager { get { return this.taskManager; } }

        public FirmwareUpdateController(KnownDevicesManager knownDevicesManager) 
        {
            if(knownDevicesManager == null)
            {
                throw new ArgumentNullException("knownDevicesManger");
            }

            this.taskManager = new FWAutoUpdateTaskManager(knownDevicesManager);
            this.KnownDevicesManager = knownDevicesManager;

            this.KnownDevicesManager.KnownDevices.ItemAdded += KnownDevices_ItemAdded;
            this.KnownDevicesManager.KnownDevices.BeforeItemRemoved += KnownDevices_BeforeItemRemoved;
            this.KnownDevicesManager.KnownDevices.ItemRemoved += KnownDevices_ItemRemoved;

            this.KnownDevicesManager.DeviceIsOnlineStatusUpdated += KnownDevicesManager_DeviceIsOnlineStatusUpdated;
            
            // Covers devices that are already online when the controller is built, since the
            // events only report later changes.
            this.LoadDevices();
        }

        /// <summary>
        /// Matching tasks keep their place in the task list with their device cleared; AddTask
        /// treats a null Device as replaceable, so the task can be rebound if the device returns.
        /// </summary>
        private void KnownDevices_ItemRemoved(object sender, slControlDeviceListItem item)
        {
            foreach(DeviceUpdateTask task in this.taskManager.Tasks)
            {
                if(task.Device == item)
                {
                    task.SetEmptyDevice();
                }
            }
        }
        /// <summary>
        /// Setting cancel keeps the device in the list while the active task is working on it.
        /// </summary>
        private void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel)
        {
            DeviceUpdateTask activeTask = this.taskManager.ActiveTask;
            if (activeTask != null && item == activeTask.Device)
            {
                cancel = true;
            }
        }

        private void KnownDevices_ItemAdded(object sender, slControlDeviceListItem item)
        {
            if (item.IsOnline)
            {
                this.AddTask(item);
            }
        }

        /// <summary>
        /// Only a device coming online matters here; a device going offline leaves its task
        /// unchanged.
        /// </summary>
        private void KnownDevicesManager_DeviceIsOnlineStatusUpdated(KnownDevicesManager sender, slControlDeviceListItem device)
        {
            if (device.IsOnline)
            {
                this.AddTask(device);
            }
        }

        private void AddTask(slControlDeviceListItem device)
        {
            if (device.Device.HWDeviceClass == HWDeviceClasses.LightPoint || device.Device.HWDeviceClass == HWDeviceClasses.LightPointGen2)
            {
                DeviceUpdateTask newTask;
                // If another thread adds the same address between ContainsKey and TryAdd, TryAdd
                // fails and the unused new task is disposed. This means the manager only receives
                // the task that is stored in the map.
                if (!this.taskLookupDictionary.ContainsKey(device.Device.Address))
                {
                    newTask = new DeviceUpdateTask(device);
                    if (this.taskLookupDictionary.TryAdd(device.Device.Address, newTask))
                    {
                        this.taskManager.Tasks.Add(newTask);
                        return;
                    }
                    else
                    {
                        newTask.Dispose();
                        return;
                    }
                }
                else
                {
                    DeviceUpdateTask existingTask = this.taskLookupDictionary[device.Device.Address];
                    // An existing task is pointed at the current list item only when it has no
                    // device or ended Aborted, Failed, Ignored or Skipped; a task in any other
                    // state is left alone.
                    if (existingTask.Device == null || existingTask.State == Task.TaskStates.Aborted || existingTask.State == Task.TaskStates.Failed ||
                        existingTask.State == Task.TaskStates.Ignored || existingTask.State == Task.TaskStates.Skipped)
                    {
                        existingTask.SetDevice(device);
                    }
                }
            }
        }

        private void LoadDevices() 
        {
            foreach (slControlDeviceListItem device in this.KnownDevicesManager.KnownDevices)
            {
                if (device.IsOnline)
                {
                    AddTask(device);
                }
            }
        }

        public void Start()
        {
            if (this.isDisposed || this.taskManager.IsRunning)
            {
                return;
            }

            // Calling AddTask again for devices that already have tasks does not create
            // duplicates; it only rebinds stale tasks under the rule in AddTask.
            this.LoadDevices();
            this.taskManager.Start();
        }
        public void Stop()
        {
            if (this.isDisposed)
            {
                return;
            }

            this.taskManager.Stop();
        }

        public void Dispose()
        {
            if (this.isDisposed)
            {
                return;
            }

            this.isDisposed = true;
            this.Stop();

            // Iterates the map rather than the manager's list, because the map holds every task
            // this controller created.
            foreach (DeviceUpdateTask task in this.taskLookupDictionary.Values)
            {
                task.Dispose();
            }

            this.taskManager.Dispose();

            // Removing the handlers stops the events from creating or changing tasks after
            // disposal.
            this.KnownDevicesManager.KnownDevices.ItemAdded -= KnownDevices_ItemAdded;
            this.KnownDevicesManager.KnownDevices.BeforeItemRemoved -= KnownDevices_BeforeItemRemoved;
            this.KnownDevicesManager.KnownDevices.ItemRemoved -= KnownDevices_ItemRemoved;
            this.KnownDevicesManager.DeviceIsOnlineStatusUpdated -= KnownDevicesManager_DeviceIsOnlineStatusUpdated;
        }
    }
}
