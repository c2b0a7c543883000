using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AutoUpdaterRes = SLedConfigurator.FirmwareUpdate.AutoUpdater.Resources;

namespace SLedConfigurator.TaskProgress
{
    public delegate void ExecuteTaskDelegate(TaskManager sender, Task task);

    /// <summary>
    /// Runs the pending tasks one after another on a worker thread, each through the ExecuteTask
    /// handler. A task the handler leaves in progress is successful; an exception from the handler
    /// fails it with the exception's message. Stop lets the running task end and aborts the
    /// pending ones; Finished is raised when the worker ends.
    /// </summary>
    public class TaskManager : TaskManagerBase
    {
        private Thread workerThread;
        private volatile bool stopping;
        private volatile bool paused;

        public event ExecuteTaskDelegate ExecuteTask;
        public event EventHandler Finished;

        public override bool IsRunning
        {
            get { return workerThread != null && workerThread.IsAlive; }
        }

        public override void Start()
        {
            paused = false;
            if (IsRunning)
                return;
            stopping = false;
            workerThread = new Thread(Run)
            {
                IsBackground = true,
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
            workerThread.Start();
        }

        public override void Stop()
        {
            stopping = true;
        }

        /// <summary>The running task ends; the next one starts after Start.</summary>
        public override void Pause()
        {
            paused = true;
        }

        private void Run()
        {
            Task task;
            while (!stopping && !paused && (task = GetNextTask()) != null)
            {
                task.SetStateInProgress();
                OnBeforeTaskExecution(task);
                try
                {
                    ExecuteTask?.Invoke(this, task);
                    if (task.State == Task.TaskStates.InProgress)
                        task.SetStateSuccessful();
                }
                catch (Exception ex)
                {
                    global::Logging.Log.Exception(ex);
                    task.SetStateFailed(ex.Message);
                }
                OnAfterTaskExecution(task);
            }
            if (stopping)
                foreach (var pending in Tasks.Where(t => t.State == Task.TaskStates.Pending).ToList())
                    pending.SetStateAborted();
            Finished?.Invoke(this, EventArgs.Empty);
        }

        protected override Task GetNextTask()
        {
            return Tasks.FirstOrDefault(t => t.State == Task.TaskStates.Pending);
        }

        /// <summary>
        /// The share of finished tasks (whatever their result).
        /// </summary>
        protected override void RefreshOverallProgress()
        {
            int done = Tasks.Count(t => t.State != Task.TaskStates.Pending && t.State != Task.TaskStates.InProgress);
            OverallProgress = Tasks.Count > 0 ? done * 100 / Tasks.Count : 0;
            OverallProgressText = string.Format("{0} / {1}", done, Tasks.Count);
        }

        public override ColumnHeader[] GetColumns()
        {
            return new[]
            {
                new ColumnHeader() { Name = "Name", Text = AutoUpdaterRes.ColumnText_Name, Width = 200 },
                new ColumnHeader() { Name = "StateText", Text = AutoUpdaterRes.ColumnText_State, Width = 250 },
            };
        }
    }
}
