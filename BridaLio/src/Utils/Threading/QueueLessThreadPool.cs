/*
 * Runs one shared callback over and over on a fixed set of dedicated threads, with no work queue:
 * the callback itself must find its work. Each worker waits for the stop event, the notify event
 * set by TriggerWorker, or CheckInterval to pass, and then invokes WorkCallback. Threads are
 * created in the constructor but only run after Start; Stop sets the terminate flag and event, may
 * abort, then joins them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Collections.Concurrent;

namespace BridaLio.Utils.Threading
{
    public class QueueLessThreadPool : IDisposable
    {
        public Action WorkCallback { get; private set; }

        public delegate void WorkerExceptionDelegate(QueueLessThreadPool sender, Exception exception);

        public event WorkerExceptionDelegate WorkerException;

        private const int DEFAULT_CHECK_INTERVAL = 2000;

        /// <summary>
        /// This value is read at each wait, so a new CheckInterval applies from a worker's next
        /// wait.
        /// </summary>
        private int checkInterval = DEFAULT_CHECK_INTERVAL;

        public int CheckInterval
        {
            get => this.checkInterval;
            set 
            {
                if(value <= 0)
                {
                    throw new ArgumentOutOfRangeException("CheckInterval");
                }

                this.checkInterval = value;
            }
        }

        private bool started = false;

        private volatile bool terminate = false;

        /// <summary>
        /// The event is created signaled, so one worker runs the callback right after Start. Being
        /// auto-reset, each Set wakes only one worker, and several Sets made while no worker waits
        /// count as one.
        /// </summary>
        private AutoResetEvent workNotifyEvent = new AutoResetEvent(true);

        private ManualResetEvent terminateEvent = new ManualResetEvent(false);

        private List<Thread> workerThreads = new List<Thread>();

        public QueueLessThreadPool(Action workCallback, int threadCount)
        {
            this.WorkCallback = workCallback;

            for (int i = 0; i < threadCount; i++)
            {
                AddThread();
            }
        }

        private ThreadPriority priority = ThreadPriority.Normal;

        /// <summary>
        /// Gets or sets the scheduling priority of the pool's threads
        /// </summary>
        public ThreadPriority Priority
        {
            get
            {
                return priority;
            }
            set
            {
                if (value != priority)
                {
                    priority = value;

                    lock (workerThreads)
                    {
                        foreach (Thread i in workerThreads)
                        {
                            i.Priority = priority;
                        }
                    }
                }
            }
        }

        private void AddThread()
        {
            // These stay foreground threads, so they keep the process alive until Stop or Dispose
            // ends them.
            Thread newThread = new Thread(new ThreadStart(WorkLoop));
            newThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            lock (workerThreads)
            {
                newThread.Priority = priority;
                workerThreads.Add(newThread);
            }
        }

        private void WorkLoop()
        {
            while (!terminate)
            {
                // The wait result is ignored: a timeout runs the callback too, and only the
                // terminate flag decides whether to leave.
                WaitHandle.WaitAny(new WaitHandle[] { terminateEvent, workNotifyEvent }, this.checkInterval);
                if(terminate)
                    break;

                try
                {
                    WorkCallback.Invoke();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    // Exceptions from the handler are only logged, so the worker keeps looping
                    // after a failing callback or handler.
                    try
                    {
                        if (WorkerException != null)
                            WorkerException(this, ex);
                        else
                            Logging.Log.Exception("QueueLessThreadPool: Unhandled exception in worker thread", ex);
                    }
                    catch (Exception x)
                    {
                        Logging.Log.Exception("QueueLessThreadPool: Exception in exception handler", x);
                    }
                }
            }
        }

        public void Dispose()
        {
            Stop(-1, true);
        }

        public void TriggerWorker()
        {
            workNotifyEvent.Set();
        }

        public void Start()
        {
            lock (workerThreads)
            {
                // The flag is checked under the lock so concurrent Start calls start each thread
                // once. Since started stays true, Start after Stop does not restart anything.
                if (started)
                    return;
                started = true;
            }

            foreach (Thread i in workerThreads)
            {
                i.Start();
            }
        }

        public void Stop()
        {
            Stop(-1, true);
        }

        public void Stop(bool abort)
        {
            Stop(-1, abort);
        }

        public bool Stop(int timeout, bool abort)
        {
            // Stop before Start returns true without setting terminate, so a later Start still
            // runs the workers.
            if (!started)
                return true;

            terminate = true;
            terminateEvent.Set();

            Stopwatch watch = Stopwatch.StartNew();
            lock (workerThreads)
            {
                if (abort)
                {
                    foreach (Thread i in workerThreads)
                    {
                        try
                        {
                            i.Abort();
                        }
                        catch (PlatformNotSupportedException)
                        {
                            // Where Abort is unavailable, workers end through the terminate flag and event.
                        }
                    }
                }

                // The timeout is a budget for all joins: with 1000 ms and 700 ms spent on the
                // first thread, the next gets 300 ms. When the budget runs out, false is returned
                // and the remaining threads are not joined; -1 waits without limit, and a timeout
                // of 0 fails before the first join.
                foreach (Thread i in workerThreads)
                {
                    int relativeTimeout;
                    if (timeout == -1)
                        relativeTimeout = -1;
                    else
                    {
                        relativeTimeout = timeout - (int)watch.ElapsedMilliseconds;
                        if (relativeTimeout <= 0)
                            return false;
                    }

                    if (!i.Join(relativeTimeout))
                        return false;
                }
            }
            return true;
        }
    }
}
