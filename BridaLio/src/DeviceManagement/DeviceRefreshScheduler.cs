/*
 * Workers take tasks under one lock (syncRoot), which guards the queues, the quota costs and the
 * counters. Enqueue adds a task and wakes the workers. Each worker loops: under the lock it asks
 * TakeNextTask for a runnable task, or waits until woken or until the next delayed task is due. It
 * then runs the action outside the lock, and afterwards gives back the task's cost and wakes the
 * others. Dispose empties the queues, so the workers find nothing more to run and return.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Logging;

namespace BridaLio.DeviceManagement
{
    /// <summary>
    /// Runs the refresh jobs of the devices on a few worker threads. The waiting task of the
    /// highest priority runs first, tasks of the same priority in the order they were queued. A
    /// task may be delayed. Each task belongs to a quota group with a cost (the radio load it
    /// causes, growing with the hop count); the costs of the running tasks may not exceed the
    /// quota limit, except that a task may always start when nothing else with a cost runs.
    /// </summary>
    public class DeviceRefreshScheduler : IDisposable
    {
        /// <summary>
        /// Task priorities, lowest first.
        /// </summary>
        public enum TaskPriority
        {
            /// <summary>
            /// The member value is the queue index, and TakeNextTask scans from the highest index
            /// down, so the order of the members here is the order of priority.
            /// </summary>
            RefreshLow,
            Normal,
            AboveNormal,
            Above,
            High,
            VeryHigh,
            ActionRequested,
            UserAction,
            Realtime,
            /// <summary>
            /// An alias with the same value as UserAction, so it shares that queue; priorityCount
            /// takes the maximum value, so the alias adds no slot.
            /// </summary>
            UserActionNeeded = UserAction,
        }

        public enum TaskQuotaGroups
        {
            None,
            Low,
            Hop0,
            Hop1,
            Hop2,
            Ping,
            PingWithClockSync,
            PingWithClockSyncAndRefresh,
        }

        /// <summary>
        /// A queued task; AbortTask removes it from the queue if it has not started yet.
        /// </summary>
        public class DeviceRefreshTask
        {
            internal readonly Action Action;
            /// <summary>
            /// Milliseconds on the scheduler's stopwatch at which the task may start at the
            /// earliest.
            /// </summary>
            internal readonly long DueTime;
            /// <summary>
            /// When null, the group is asked from QuotaRequestHandler anew each time the task is
            /// considered, so it can change while the task waits.
            /// </summary>
            internal readonly TaskQuotaGroups? QuotaGroup;
            internal readonly IDeviceRefreshQuotaRequestHandler QuotaRequestHandler;
            /// <summary>
            /// Fixed when the task is taken and subtracted again after it ran, so a cost changed
            /// meanwhile cannot unbalance quotaCounter.
            /// </summary>
            internal int QuotaCost;

            internal DeviceRefreshTask(Action action, TaskPriority priority, long dueTime, TaskQuotaGroups? quotaGroup, IDeviceRefreshQuotaRequestHandler handler)
            {
                Action = action;
                Priority = priority;
                DueTime = dueTime;
                QuotaGroup = quotaGroup;
                QuotaRequestHandler = handler;
            }

            public TaskPriority Priority { get; private set; }
            public bool IsAborted { get; internal set; }
            public bool IsStarted { get; internal set; }
        }

        /// <summary>
        /// Snapshot of the scheduler state; the arrays are indexed by TaskPriority.
        /// </summary>
        public class DebugInfo
        {
            public int ThreadCount;
            public int quotaCounter;
            public int quotaHighCounter;
            public int waitingForQuotaTasks;
            public int[] QueueLengths;
            public int[] RunningJobs;
        }

        private const int DEFAULT_THREAD_COUNT = 4;

        /// <summary>
        /// Realtime (8) + 1 gives 9 queues and running counters.
        /// </summary>
        private static readonly int priorityCount = (int)Enum.GetValues(typeof(TaskPriority)).Cast<TaskPriority>().Max() + 1;

        private readonly object syncRoot = new object();
        private readonly List<DeviceRefreshTask>[] queues = new List<DeviceRefreshTask>[priorityCount];
        private readonly int[] runningJobs = new int[priorityCount];
        private readonly Dictionary<TaskQuotaGroups, int> quotaCosts = new Dictionary<TaskQuotaGroups, int>();
        private readonly Thread[] workers;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private int quotaLimit;
        /// <summary>
        /// Sum of the QuotaCost of the running tasks; quotaHighCounter keeps its peak.
        /// </summary>
        private int quotaCounter;
        private int quotaHighCounter;
        /// <summary>
        /// Number of due tasks skipped for quota in the last scan.
        /// </summary>
        private int waitingForQuotaTasks;
        private volatile bool disposed;

        public DeviceRefreshScheduler() : this(0)
        {
        }

        /// <param name="threadCount">Number of worker threads; 0 for the default.</param>
        public DeviceRefreshScheduler(int threadCount)
        {
            for (int i = 0; i < queues.Length; i++)
                queues[i] = new List<DeviceRefreshTask>();

            // Runs before any worker starts, so quotaCosts holds every group when TakeNextTask
            // indexes it.
            LoadDefaultQuotaSettings();

            // A count of zero or below gives the default of 4 threads.
            workers = new Thread[threadCount > 0 ? threadCount : DEFAULT_THREAD_COUNT];
            for (int i = 0; i < workers.Length; i++)
            {
                // Background threads do not keep the process alive.
                workers[i] = new Thread(WorkerLoop) { IsBackground = true, Name = "DeviceRefreshScheduler #" + i };
                workers[i].Start();
            }
        }

        public DeviceRefreshTask EnqueueTask(Action action, TaskPriority priority, IDeviceRefreshQuotaRequestHandler quotaRequestHandler)
            => Enqueue(action, priority, 0, null, quotaRequestHandler);

        public DeviceRefreshTask EnqueueTask(Action action, TaskPriority priority, int delay, IDeviceRefreshQuotaRequestHandler quotaRequestHandler)
            => Enqueue(action, priority, delay, null, quotaRequestHandler);

        public DeviceRefreshTask EnqueueTask(Action action, TaskPriority priority, TaskQuotaGroups quotaGroup)
            => Enqueue(action, priority, 0, quotaGroup, null);

        public DeviceRefreshTask EnqueueTask(Action action, TaskPriority priority, int delay, TaskQuotaGroups quotaGroup)
            => Enqueue(action, priority, delay, quotaGroup, null);

        private DeviceRefreshTask Enqueue(Action action, TaskPriority priority, int delay, TaskQuotaGroups? quotaGroup, IDeviceRefreshQuotaRequestHandler handler)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            lock (syncRoot)
            {
                // A negative delay counts as 0, so the task is due at once.
                DeviceRefreshTask task = new DeviceRefreshTask(action, priority, clock.ElapsedMilliseconds + Math.Max(0, delay), quotaGroup, handler);
                // After Dispose nothing runs any more; the task is returned as aborted.
                if (disposed)
                {
                    task.IsAborted = true;
                    return task;
                }
                queues[(int)priority].Add(task);
                // Wakes every waiting worker to rescan; a worker sleeping until a later due time
                // would otherwise miss the new task.
                Monitor.PulseAll(syncRoot);
                return task;
            }
        }

        /// <summary>
        /// Removes a task that has not started yet.
        /// </summary>
        /// <returns>True if the task was removed before it started.</returns>
        public bool AbortTask(DeviceRefreshTask task)
        {
            if (task == null)
                return false;
            lock (syncRoot)
            {
                // Also set for a task that already started; then Remove finds nothing and false is
                // returned, while the action still runs to its end.
                task.IsAborted = true;
                return queues[(int)task.Priority].Remove(task);
            }
        }

        public ushort GetTaskQuotaCost(TaskQuotaGroups group)
        {
            // Throws for a group not in quotaCosts; all groups are set by LoadQuotaSettings.
            lock (syncRoot) return (ushort)quotaCosts[group];
        }

        public void SetTaskQuotaCost(TaskQuotaGroups group, ushort cost)
        {
            lock (syncRoot)
            {
                quotaCosts[group] = cost;
                // A lower cost may let tasks now waiting for quota start.
                Monitor.PulseAll(syncRoot);
            }
        }

        /// <summary>
        /// With these defaults, two Hop2 tasks (50 each) fill the limit of 100 and a third waits;
        /// ten Low tasks fit side by side.
        /// </summary>
        public void LoadDefaultQuotaSettings() => LoadQuotaSettings(100, 10, 25, 35, 50);
        public void LoadAggressiveQuotaSettings() => LoadQuotaSettings(200, 10, 25, 35, 50);
        public void LoadVeryAggressiveQuotaSettings() => LoadQuotaSettings(400, 10, 25, 35, 50);
        public void LoadSlowQuotaSettings() => LoadQuotaSettings(50, 10, 25, 35, 50);

        /// <summary>
        /// Only one task with a cost runs at a time.
        /// </summary>
        public void LoadSerializeQuotaSettings() => LoadQuotaSettings(1, 1, 1, 1, 1);

        private void LoadQuotaSettings(int limit, int low, int hop0, int hop1, int hop2)
        {
            lock (syncRoot)
            {
                quotaLimit = limit;
                quotaCosts[TaskQuotaGroups.None] = 0;
                quotaCosts[TaskQuotaGroups.Low] = low;
                quotaCosts[TaskQuotaGroups.Hop0] = hop0;
                quotaCosts[TaskQuotaGroups.Hop1] = hop1;
                quotaCosts[TaskQuotaGroups.Hop2] = hop2;
                quotaCosts[TaskQuotaGroups.Ping] = low;
                quotaCosts[TaskQuotaGroups.PingWithClockSync] = low;
                // A ping with clock sync and refresh costs as much as a Hop0 task.
                quotaCosts[TaskQuotaGroups.PingWithClockSyncAndRefresh] = hop0;
                Monitor.PulseAll(syncRoot);
            }
        }

        public DebugInfo GetDebugInfo()
        {
            lock (syncRoot)
            {
                return new DebugInfo
                {
                    ThreadCount = workers.Length,
                    quotaCounter = quotaCounter,
                    quotaHighCounter = quotaHighCounter,
                    waitingForQuotaTasks = waitingForQuotaTasks,
                    QueueLengths = queues.Select(q => q.Count).ToArray(),
                    RunningJobs = (int[])runningJobs.Clone(),
                };
            }
        }

        /// <summary>
        /// Takes the next task that may run now, or returns null and the time to wait for the next
        /// delayed task (-1 for none). Called under the lock.
        /// </summary>
        private DeviceRefreshTask TakeNextTask(out int waitTime)
        {
            long now = clock.ElapsedMilliseconds;
            long nextDue = long.MaxValue;
            int waitingForQuota = 0;
            DeviceRefreshTask result = null;

            // Queues are scanned from the highest priority down; the scan stops at the first task
            // that may run, so the queues below are not looked at.
            for (int p = queues.Length - 1; p >= 0 && result == null; p--)
            {
                foreach (DeviceRefreshTask task in queues[p])
                {
                    // A task not yet due is passed over, but its due time bounds how long the
                    // worker may sleep.
                    if (task.DueTime > now)
                    {
                        nextDue = Math.Min(nextDue, task.DueTime);
                        continue;
                    }

                    // The fixed group wins, then the handler's answer, then None (cost 0).
                    TaskQuotaGroups group = task.QuotaGroup ?? task.QuotaRequestHandler?.GetTaskQuotaGroup(this) ?? TaskQuotaGroups.None;
                    int cost = quotaCosts[group];
                    // Limit 100, running 90: a Hop0 task (25) would reach 115 and waits, a Low
                    // task (10) reaches exactly 100 and starts. With nothing running (counter 0)
                    // any cost starts, even above the limit.
                    if (cost > 0 && quotaCounter > 0 && quotaCounter + cost > quotaLimit)
                    {
                        waitingForQuota++;
                        // A skipped task keeps its place, so a cheaper task of lower priority can
                        // start ahead of it.
                        continue;
                    }

                    task.QuotaCost = cost;
                    result = task;
                    break;
                }
            }

            waitingForQuotaTasks = waitingForQuota;
            if (result != null)
            {
                // Removed after the loop because the list cannot be changed while foreach walks
                // it.
                queues[(int)result.Priority].Remove(result);
                result.IsStarted = true;
                quotaCounter += result.QuotaCost;
                quotaHighCounter = Math.Max(quotaHighCounter, quotaCounter);
                runningJobs[(int)result.Priority]++;
            }

            // Infinite when no task is delayed; tasks blocked by quota are woken by the PulseAll
            // after a task ends. Otherwise, e.g. due at 1500 and now 1200, the wait is 300 ms, at
            // least 1 ms and at most int.MaxValue.
            waitTime = nextDue == long.MaxValue ? Timeout.Infinite : (int)Math.Max(1, Math.Min(int.MaxValue, nextDue - now));
            return result;
        }

        private void WorkerLoop()
        {
            while (true)
            {
                DeviceRefreshTask task;
                lock (syncRoot)
                {
                    int waitTime;
                    while ((task = TakeNextTask(out waitTime)) == null)
                    {
                        // Checked only when nothing can be taken; Dispose has emptied the queues
                        // and Enqueue no longer adds, so a worker reaches this once its current
                        // task is done.
                        if (disposed)
                            return;
                        // Wait releases the lock until a PulseAll or the timeout, then the loop
                        // scans again.
                        Monitor.Wait(syncRoot, waitTime);
                    }
                }

                try
                {
                    // Runs outside the lock so other workers, Enqueue and AbortTask are not held
                    // up by a long action.
                    task.Action();
                }
                catch (ThreadAbortException)
                {
                    // Passed on unlogged; this exception is raised again at the end of the catch
                    // anyway.
                    throw;
                }
                catch (Exception e)
                {
                    // Any other failure is only logged, and the worker goes on with the next task.
                    Log.Exception("DeviceRefreshScheduler: task failed", e);
                }
                finally
                {
                    // In finally so the cost is given back even after a failure; without it the
                    // quota would stay taken and block tasks for good.
                    lock (syncRoot)
                    {
                        quotaCounter -= task.QuotaCost;
                        runningJobs[(int)task.Priority]--;
                        Monitor.PulseAll(syncRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Drops all waiting tasks and ends the worker threads once their running tasks are done.
        /// </summary>
        public void Dispose()
        {
            lock (syncRoot)
            {
                // A second Dispose does nothing.
                if (disposed)
                    return;
                disposed = true;
                // Waiting tasks are marked aborted and dropped; running tasks are left to finish.
                foreach (List<DeviceRefreshTask> queue in queues)
                {
                    foreach (DeviceRefreshTask task in queue)
                        task.IsAborted = true;
                    queue.Clear();
                }
                // Wakes every sleeping worker so it sees the empty queues and disposed, and
                // returns.
                Monitor.PulseAll(syncRoot);
            }
        }
    }
}
