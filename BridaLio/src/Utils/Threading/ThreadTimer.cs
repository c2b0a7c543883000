/*
 * Runs a callback on a dedicated worker thread once per Interval milliseconds until stopped. The
 * worker waits on two events. terminateEvent ends its loop. resetEvent either restarts its
 * stopwatch (after Reset or an Interval change) or, when Trigger has set the triggered flag, makes
 * it run the callback at once. Start, Stop and Dispose create, signal, join and, if needed, abort
 * that thread. Callback exceptions are logged and swallowed, except thread aborts.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Logging;

namespace BridaLio.Utils.Threading;

public class ThreadTimer : ISimpleTimer
{
    /// <summary>
    /// Created signalled, so the worker's first wait returns at once and restarts its stopwatch, or
    /// runs the callback immediately if Trigger was called before Start.
    /// </summary>
    private AutoResetEvent resetEvent = new AutoResetEvent(true);
    private Thread workerThread;
    private ManualResetEvent terminateEvent = new ManualResetEvent(false);
    private volatile bool disposed = false;
    private volatile int interval = 1000;
    private Action callback;
    private volatile bool triggered = false;
    private String threadName;

    public int Interval
    {
        get { return interval; }
        set
        {
            if (interval != value)
            {
                if (value <= 0) throw new ArgumentOutOfRangeException("interval", value, "The timer interval has to be bigger than 0.");
                interval = value;
                // Wakes the worker, which restarts its stopwatch, so the new interval counts from
                // now rather than from the last callback.
                resetEvent.Set();
            }
        }
    }

    public bool Enabled
    {
        // A set terminateEvent counts as disabled even while the worker is still finishing its
        // last callback or pause.
        get => workerThread != null && workerThread.IsAlive && !terminateEvent.WaitOne(0);
        set
        {
            if (value) Start();
            else
            {
                Stop();
            }
        }
    }

    public String ThreadName
    {
        get => threadName;
        set
        {
            if (value != threadName)
            {
                threadName = value;
                if (workerThread != null)
                {
                    workerThread.Name = value;
                }
            }
        }
    }
    public ThreadPriority ThreadPriority { get; private set; }


    public ThreadTimer(Action callback) : this(callback, 1000) { }
    public ThreadTimer(Action callback, int interval) : this(callback, interval, ThreadPriority.Normal) { }
    public ThreadTimer(Action callback, int interval, ThreadPriority threadPriority) : this(callback, interval, threadPriority, null) { }
    public ThreadTimer(Action callback, int interval, ThreadPriority threadPriority, string threadName)
    {
        if (callback == null) throw new ArgumentNullException("callback");
        if (interval <= 0) throw new ArgumentOutOfRangeException("interval", interval, "The timer interval has to be bigger than 0.");

        this.callback = callback;
        this.interval = interval;
        this.threadName = threadName;
        ThreadPriority = threadPriority;
    }


    private void ThreadWorkerMethod()
    {
        Stopwatch sw = Stopwatch.StartNew();
        do
        {
            // The wait is capped at interval and never negative. For example, with interval 1000,
            // 300 ms elapsed waits 700 ms, and 1200 ms elapsed does not wait.
            var hWaitTime = Math.Min(interval - sw.ElapsedMilliseconds, interval);
            var hWaitResult = WaitHandle.WaitAny(new WaitHandle[] { terminateEvent, resetEvent }, hWaitTime > 0 ? (int)hWaitTime : 0);
            if (hWaitResult == 0)
            {
                // terminateEvent signaled -> quit
                break;
            }
            if (hWaitResult == 1 && !triggered)
            {
                // resetEvent signaled but not triggered -> restart interval
                sw.Restart();
            }
            else
            {
                // Reached on a timeout, or on a reset signal with triggered set. The stopwatch
                // restarts before the callback, so each period is measured from the callback's
                // start. Since this branch then pauses up to 500 ms, an interval of 200 still
                // yields callbacks only about every 500 ms.
                if (sw.ElapsedMilliseconds >= interval || triggered)
                {
                    // Timer elapsed or trigger was raised
                    triggered = false;
                    try
                    {
                        sw.Restart();
                        callback.Invoke();
                    }
                    catch (Exception ex)
                    {
                        Log.Exception("Exception in ThreadWorker callback method", ex);
                        if (ex is ThreadAbortException) throw;
                    }
                }
                // prevent CPU from 100% usage; a Stop ends the pause, so a Start waiting for this
                // worker is not held up by it
                terminateEvent.WaitOne(500);
            }
        } while (true);
    }

    public void Start()
    {
        if (Enabled) return;
        // A stopped worker that has not ended yet is waited for, so two workers never run the
        // callback. Started again from its own callback, that worker simply goes on.
        if (workerThread != null && workerThread != Thread.CurrentThread) workerThread.Join();
        terminateEvent.Reset();
        if (workerThread != null && workerThread.IsAlive) return;
        workerThread = new Thread(ThreadWorkerMethod);
        workerThread.Priority = ThreadPriority;
        if (threadName != null)
        {
            workerThread.Name = threadName;
        }
        workerThread.Start();
    }

    public void Stop()
    {
        Stop(0, false);
    }
    public bool Stop(int waitMs)
    {
        return Stop(waitMs, false);
    }
    public bool Stop(int waitMs, bool abort)
    {
        // A worker that was stopped before but is still finishing is waited for too.
        if (workerThread == null || !workerThread.IsAlive) return true;

        terminateEvent.Set();
        // A thread cannot join itself. Called from the callback, the loop ends once the callback
        // returns, because the following waits see terminateEvent.
        if (Thread.CurrentThread == workerThread) return true;

        // With waitMs of 0 or less, Stop only signals and reports true without waiting for the
        // thread to end.
        if (waitMs > 0)
        {
            if (!workerThread.Join(waitMs))
            {
                if (abort)
                {
                    workerThread.Abort();
                    // Reports whether the aborted thread ended within one more second.
                    return workerThread.Join(1000);
                }
                else
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Resets the current time in the timerthread. This does not trigger the callback.
    /// </summary>
    public void Reset()
    {
        if (!Enabled) return;
        resetEvent.Set();
    }

    /// <summary>
    /// Resets timerthread and calls callback delegate.
    /// </summary>
    public void Trigger()
    {
        // The flag is set before the signal so the woken worker sees it. On a stopped timer it
        // stays set, and the callback runs as soon as the next worker starts.
        triggered = true;
        resetEvent.Set();
    }

    public void Dispose()
    {
        // Repeated Dispose calls return here at once.
        if (disposed) return;
        disposed = true;

        Stop(1000);

        // A worker still alive after a second of waiting is aborted. The events are disposed
        // afterwards either way.
        if (workerThread != null && workerThread.IsAlive)
        {
            workerThread.Abort();
            if (!workerThread.Join(1000))
            {
                Log.Critical("TimerThread: Workerthread did not abort! {0}", threadName ?? "");
            }
        }

        resetEvent.Dispose();
        terminateEvent.Dispose();
    }

}
