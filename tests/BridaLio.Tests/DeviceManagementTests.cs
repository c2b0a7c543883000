using System;
using System.Collections.Generic;
using System.Threading;
using BridaLio.DeviceList;
using BridaLio.DeviceManagement;
using BridaLio.TeltaDor;
using BridaLio.Utils.Threading;
using Xunit;
using Priority = BridaLio.DeviceManagement.DeviceRefreshScheduler.TaskPriority;
using Quota = BridaLio.DeviceManagement.DeviceRefreshScheduler.TaskQuotaGroups;

namespace BridaLio.Tests
{
    public class DeviceRefreshSchedulerTests : IDisposable
    {
        readonly DeviceRefreshScheduler scheduler = new DeviceRefreshScheduler(1);
        readonly List<string> order = new List<string>();
        readonly CountdownEvent done = new CountdownEvent(1);
        readonly ManualResetEventSlim release = new ManualResetEventSlim();

        public void Dispose() => scheduler.Dispose();

        /// <summary>Occupies the single worker until release is set.</summary>
        void BlockWorker()
        {
            var started = new ManualResetEventSlim();
            scheduler.EnqueueTask(() => { started.Set(); release.Wait(); }, Priority.Realtime, Quota.None);
            Assert.True(started.Wait(5000));
        }

        DeviceRefreshScheduler.DeviceRefreshTask Enqueue(string name, Priority priority, int delay = 0)
        {
            done.AddCount();
            return scheduler.EnqueueTask(() => { lock (order) order.Add(name); done.Signal(); }, priority, delay, Quota.Hop0);
        }

        void RunAll()
        {
            release.Set();
            done.Signal();
            Assert.True(done.Wait(5000));
        }

        [Fact]
        public void WaitingTasksRunByPriorityThenInQueueOrder()
        {
            BlockWorker();
            Enqueue("low", Priority.RefreshLow);
            Enqueue("normal 1", Priority.Normal);
            Enqueue("user", Priority.UserAction);
            Enqueue("normal 2", Priority.Normal);
            Enqueue("realtime", Priority.Realtime);

            RunAll();

            Assert.Equal(new[] { "realtime", "user", "normal 1", "normal 2", "low" }, order);
        }

        [Fact]
        public void DelayedTaskWaitsWhileLowerPrioritiesRun()
        {
            BlockWorker();
            Enqueue("high, delayed", Priority.High, 1000);
            Enqueue("low", Priority.RefreshLow);

            RunAll();

            Assert.Equal(new[] { "low", "high, delayed" }, order);
        }

        [Fact]
        public void AbortedTaskDoesNotRun()
        {
            BlockWorker();
            var aborted = Enqueue("aborted", Priority.High);
            Enqueue("kept", Priority.Normal);

            Assert.True(scheduler.AbortTask(aborted));
            done.Signal();
            RunAll();

            Assert.Equal(new[] { "kept" }, order);
        }

        [Fact]
        public void BlockingNetScanTriggerBeforeAnyScanReturnsOnceTheScanRan()
        {
            using (var hub = new IOHub())
            using (var scanner = new NetDeepScanner(hub, new slControlDeviceList(), scheduler, null))
            {
                Assert.True(scanner.TriggerScan(null, 5000));
            }
        }
    }

    public class ThreadTimerTests
    {
        int running, mostAtOnce, finished;
        readonly ManualResetEventSlim entered = new ManualResetEventSlim();

        void Callback()
        {
            int now = Interlocked.Increment(ref running);
            lock (entered)
                mostAtOnce = Math.Max(mostAtOnce, now);
            entered.Set();
            Thread.Sleep(300);
            Interlocked.Decrement(ref running);
            Interlocked.Increment(ref finished);
        }

        [Fact]
        public void IntervalOfZeroIsRefused()
        {
            var timer = new ThreadTimer(() => { });
            Assert.Throws<ArgumentOutOfRangeException>(() => timer.Interval = 0);
        }

        /// <summary>A timer stopped while its worker runs the callback.</summary>
        ThreadTimer StoppedInTheCallback()
        {
            var timer = new ThreadTimer(Callback, 50);
            timer.Start();
            Assert.True(entered.Wait(5000));
            timer.Stop();
            return timer;
        }

        [Fact]
        public void RestartWhileTheStoppedWorkerRunsItsCallbackKeepsOneWorker()
        {
            var timer = StoppedInTheCallback();
            timer.Start();
            Thread.Sleep(1500);
            timer.Dispose();

            Assert.Equal(1, mostAtOnce);
        }

        [Fact]
        public void DisposeRightAfterStopLetsTheRunningCallbackFinish()
        {
            StoppedInTheCallback().Dispose();

            Assert.Equal(1, finished);
        }
    }

    public class DeviceRefreshSchedulerQuotaTests
    {
        [Fact]
        public void TasksWithACostWaitForTheQuota()
        {
            using (var scheduler = new DeviceRefreshScheduler(3))
            {
                scheduler.LoadSerializeQuotaSettings();
                int running = 0, maxRunning = 0;
                var done = new CountdownEvent(3);
                for (int i = 0; i < 3; i++)
                {
                    scheduler.EnqueueTask(() =>
                    {
                        int now = Interlocked.Increment(ref running);
                        lock (done) maxRunning = Math.Max(maxRunning, now);
                        Thread.Sleep(100);
                        Interlocked.Decrement(ref running);
                        done.Signal();
                    }, Priority.Normal, Quota.Hop2);
                }

                Assert.True(done.Wait(5000));
                Assert.Equal(1, maxRunning);
            }
        }
    }

    public class slControlDeviceListTests : IDisposable
    {
        readonly IOHub hub = new IOHub();
        readonly slControlDeviceList list = new slControlDeviceList();
        readonly List<string> events = new List<string>();

        public slControlDeviceListTests()
        {
            list.ItemAdded += (s, item) => events.Add("added " + item.Device.Address.ToString("X"));
            list.ItemRemoved += (s, item) => events.Add("removed " + item.Device.Address.ToString("X"));
        }

        public void Dispose()
        {
            foreach (slControlDeviceListItem item in list)
                item.Device.Dispose();
            hub.Dispose();
        }

        slControlDevice NewDevice(uint address) => new slControlDevice(address, hub);

        [Fact]
        public void AddAndRemoveRaiseTheirEvents()
        {
            var device = NewDevice(0x101);
            slControlDeviceListItem item = list.Add(device);

            Assert.Same(device, list[0x101]);
            Assert.Same(item, list.GetItem(0x101));
            Assert.True(list.Remove(item));
            Assert.False(list.ContainsDeviceAddress(0x101));
            Assert.Equal(new[] { "added 101", "removed 101" }, events);
            device.Dispose();
        }

        [Fact]
        public void SecondDeviceWithTheSameAddressIsRefused()
        {
            list.Add(NewDevice(0x102));
            var twin = NewDevice(0x102);

            Assert.Throws<ArgumentException>(() => list.Add(twin));
            Assert.Equal(1, list.Count);
            Assert.Equal(new[] { "added 102" }, events);
            twin.Dispose();
        }

        [Fact]
        public void CancelledRemovalKeepsTheItem()
        {
            slControlDeviceListItem item = list.Add(NewDevice(0x103));
            list.BeforeItemRemoved += (object s, slControlDeviceListItem i, ref bool cancel) => cancel = true;

            Assert.False(list.Remove(item));
            Assert.True(list.ContainsDeviceAddress(0x103));
            Assert.Equal(new[] { "added 103" }, events);
        }
    }
}
