using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BridaLio.Utils.Threading
{
    /// <summary>
    /// ThreadPool object which allows for ordered task submission without the use of the ThreadPool's task queue.
    /// </summary>
    public class SimpleThreadPool : IDisposable
    {
        public delegate void TaskExceptionDelegate(SimpleThreadPool sender, Exception exception);

        public event TaskExceptionDelegate TaskException;

        private const int DEFAULT_CHECK_INTERVAL = 2000;

        /// <summary>
        /// Workers read these flags without a lock, so they are volatile.
        /// </summary>
        private volatile bool disposed = false;

        private volatile bool blockNewTasks = false;

        private volatile bool terminateIfNoMoreTasks = false;

        /// <summary>
        /// Starts signaled, so the first wait returns at once.
        /// </summary>
        private AutoResetEvent workNotifyEvent = new AutoResetEvent(true);

        private ManualResetEvent terminateEvent = new ManualResetEvent(false);

        private List<Thread> workerThreads = new List<Thread>();

        private ConcurrentQueue<Action> tasks = new ConcurrentQueue<Action>();

        private ThreadPriority priority = ThreadPriority.Normal;

        /// <summary>
        /// Counts the tasks running right now. Join uses it to tell when the pool is idle.
        /// </summary>
        private int workingThreadCount = 0;

        public SimpleThreadPool(int threadCount)
        {
            for (int i = 0; i < threadCount; i++)
            {
                AddThread();
            }
        }

        /// <summary>
        /// Gets or sets the threads' scheduling priority.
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
            // A background thread: a pool nobody disposed (a link whose connect failed) does not keep the process alive.
            Thread newThread = new Thread(new ThreadStart(TaskExecutionLoop)) { IsBackground = true };
            newThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            lock (workerThreads)
            {
                newThread.Priority = priority;
                workerThreads.Add(newThread);
            }

            // Unlike QueueLessThreadPool, threads start at once.
            newThread.Start();
        }

        private void TaskExecutionLoop()
        {
            while (true)
            {
                // The 2000 ms timeout acts as a periodic poll of the queue, which covers missed
                // AutoResetEvent signals when several threads compete for the event.
                WaitHandle.WaitAny(new WaitHandle[] { terminateEvent, workNotifyEvent }, DEFAULT_CHECK_INTERVAL);

                // Check termination or termination if no more tasks
                if (disposed)
                {
                    break;
                }
                // Each thread drains the queue, so the queue order sets the start order but not
                // the finish order across threads.
                while (true)
                {
                    // The counter is raised before the dequeue, so a taken task is always counted.
                    Interlocked.Increment(ref workingThreadCount);
                    if (!tasks.TryDequeue(out Action t))
                    {
                        Interlocked.Decrement(ref workingThreadCount);
                        break;
                    }
                    try
                    {
                        // The counter is lowered in finally, so an exception still leaves the
                        // count balanced.
                        try
                        {

                            t.Invoke();
                        }
                        finally 
                        {
                            Interlocked.Decrement(ref workingThreadCount);
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            if (TaskException != null)
                            {
                                TaskException.Invoke(this, ex);
                            }
                            else
                            {
                                Logging.Log.Exception("SimpleThreadPool: Unhandled exception in task", ex);
                            }
                        }
                        catch (Exception x)
                        {
                            Logging.Log.Exception("SimpleThreadPool: Exception in exception handler", x);
                        }
                    }

                    // After Dispose a thread stops between tasks, and the remaining tasks are
                    // dropped.
                    if (disposed)
                    {
                        break;
                    }
                }

                // Check if no more tasks need to be handled
                if (terminateIfNoMoreTasks)
                {
                    // An empty queue plus no running task triggers self-disposal. Dispose sets
                    // terminateEvent, which wakes the other threads so they exit too.
                    lock (tasks)
                    {
                        if (tasks.IsEmpty && Volatile.Read(ref workingThreadCount) == 0)
                        {
                            this.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a Task (Action) to the Queue to be called by the next thread available.
        /// </summary>
        /// <param name="callback">Action to call</param>
        /// <exception cref="Exception">Thrown when blockNewTask is set to true.</exception>
        public void AddTask(Action callback)
        {
            // After Dispose, new tasks are silently ignored instead of rejected.
            if (disposed)
                return;

            if (blockNewTasks)
            {
                // This exception only happens after Join(true, ...).
                throw new Exception("Adding of new Tasks blocked.");
            }

            lock (tasks)
            {
                if (disposed)
                    return;

                tasks.Enqueue(callback);
            }

            // The event wakes one waiting worker.
            workNotifyEvent.Set();
        }

        /// <summary>
        /// Adds an Action as a task for execution with one parameter.
        /// </summary>
        /// <typeparam name="T">Parameter type</typeparam>
        /// <param name="callback">Action with a single parameter</param>
        /// <param name="value">Object representing the parameter to pass to the action</param>
        public void AddTask<T>(Action<T> callback, T value)
        {
            // The arguments are captured when the task is added, not when it runs.
            this.AddTask(() => callback(value));
        }

        /// <summary>
        /// Adds an Action as a task for execution with two parameters.
        /// </summary>
        /// <typeparam name="T1">Parameter 1 type</typeparam>
        /// <typeparam name="T2">Parameter 2 type</typeparam>
        /// <param name="callback">Action with two parameters</param>
        /// <param name="value1">Object representing the first parameter to pass to the action</param>
        /// <param name="value2">Object representing the second parameter to pass to the action</param>
        public void AddTask<T1, T2>(Action<T1, T2> callback, T1 value1, T2 value2)
        {
            this.AddTask(() => callback(value1, value2));
        }

        /// <summary>
        /// Adds an Action as a task for execution with three parameters.
        /// </summary>
        /// <typeparam name="T1">Parameter 1 type</typeparam>
        /// <typeparam name="T2">Parameter 2 type</typeparam>
        /// <typeparam name="T3">Parameter 3 type</typeparam>
        /// <param name="callback">Action with three parameters</param>
        /// <param name="value1">Object representing the first parameter to pass to the action</param>
        /// <param name="value2">Object representing the second parameter to pass to the action</param>
        /// <param name="value3">Object representing the third parameter to pass to the action</param>
        public void AddTask<T1, T2, T3>(Action<T1, T2, T3> callback, T1 value1, T2 value2, T3 value3)
        {
            this.AddTask(() => callback(value1, value2, value3));
        }

        /// <summary>
        /// Terminates the ThreadPool and all ThreadPool threads without waiting for any remaining tasks to be completed.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing. Running tasks are not interrupted.
            if (disposed)
                return;

            disposed = true;

            terminateEvent.Set();
        }

        /// <summary>
        /// Terminates the ThreadPool and all ThreadPool threads after waiting for all tasks to be handled.
        /// </summary>
        /// <param name="blockNewTasks">If set to true newly submitted tasks will be rejected with exceptions. Working tasks will still be handled (and can submit new tasks if this is set to false)</param>
        /// <param name="timeout">Timeout to wait for all tasks to be finished in ms.</param>
        /// <returns>True if all tasks were finished. False if the timeout has occured.</returns>
        public bool Join(bool blockNewTasks, int timeout)
        {
            this.blockNewTasks = blockNewTasks;
            this.terminateIfNoMoreTasks = true;
            // The event wakes a worker so the idle check runs without waiting for the poll
            // interval.
            workNotifyEvent.Set();

            Stopwatch watch = Stopwatch.StartNew();
            foreach (var i in workerThreads)
            {
                int relativeTimeout;
                if (timeout == -1)
                {
                    relativeTimeout = -1;
                }
                else
                {
                    // The same total budget is shared across all threads, as in
                    // QueueLessThreadPool.Stop.
                    relativeTimeout = timeout - (int)watch.ElapsedMilliseconds;
                    if (relativeTimeout <= 0)
                    {
                        return false;
                    }
                }
                // The threads end only once the pool has disposed itself through the idle check.
                if (!i.Join(relativeTimeout))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
