using System;
using System.ComponentModel;
using AutoUpdaterRes = SLedConfigurator.FirmwareUpdate.AutoUpdater.Resources;

namespace SLedConfigurator.TaskProgress
{
    /// <summary>
    /// One job of a task manager on one item (a device), with its state, its progress and the
    /// message of a failure. A task starts Pending; the manager sets it in progress and the job
    /// ends it. Changes are announced through PropertyChanged, from the thread that makes them.
    /// </summary>
    public class Task : INotifyPropertyChanged
    {
        public enum TaskStates
        {
            Pending,
            InProgress,
            Successful,
            Failed,
            Aborted,
            Ignored,
            Skipped
        }

        private TaskStates state = TaskStates.Pending;

        public Task(object item, bool supportsTaskProgress)
        {
            Item = item;
            SupportsTaskProgress = supportsTaskProgress;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The item the job works on.</summary>
        public object Item { get; protected set; }

        /// <summary>False for jobs that report no progress of their own.</summary>
        public bool SupportsTaskProgress { get; set; }

        public TaskStates State
        {
            get { return state; }
        }

        /// <summary>Percent, 0 to 100.</summary>
        public byte Progress { get; private set; }

        public string ProgressText { get; private set; }

        /// <summary>Why the task failed, was ignored or was skipped.</summary>
        public string Message { get; private set; }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void SetProgress(byte progress, string progressText)
        {
            Progress = Math.Min(progress, (byte)100);
            ProgressText = progressText;
            NotifyPropertyChanged("Progress");
        }

        private void SetState(TaskStates newState, string message)
        {
            state = newState;
            Message = message;
            NotifyPropertyChanged("State");
        }

        public void SetStatePending()
        {
            Progress = 0;
            SetState(TaskStates.Pending, null);
        }

        public void SetStateInProgress()
        {
            SetState(TaskStates.InProgress, null);
        }

        public void SetStateSuccessful()
        {
            Progress = 100;
            SetState(TaskStates.Successful, null);
        }

        public virtual void SetStateFailed(string failedMsg)
        {
            SetState(TaskStates.Failed, failedMsg);
        }

        public void SetStateAborted()
        {
            SetState(TaskStates.Aborted, null);
        }

        public void SetStateIgnored(string message)
        {
            SetState(TaskStates.Ignored, message);
        }

        public void SetStateSkipped(string message)
        {
            SetState(TaskStates.Skipped, message);
        }

        public string GetStateText()
        {
            switch (State)
            {
                case TaskStates.Pending: return AutoUpdaterRes.TaskState_Pending;
                case TaskStates.InProgress: return SupportsTaskProgress && ProgressText != null ? ProgressText : AutoUpdaterRes.TaskState_InProgress;
                case TaskStates.Successful: return AutoUpdaterRes.TaskState_Successful;
                case TaskStates.Failed: return string.Format(AutoUpdaterRes.TaskState_Failed, Message);
                case TaskStates.Aborted: return AutoUpdaterRes.TaskState_Aborted;
                case TaskStates.Ignored: return string.Format(AutoUpdaterRes.TaskState_Ignored, Message);
                default: return string.Format(AutoUpdaterRes.TaskState_Skipped, Message);
            }
        }

        /// <summary>
        /// The value of a list column (ColumnHeader.Name of the manager's GetColumns), matched
        /// without regard to case.
        /// </summary>
        public virtual object GetColumnValue(string columnName)
        {
            switch (columnName.ToUpper())
            {
                case "NAME": return ToString();
                case "PROGRESS": return SupportsTaskProgress ? Progress + " %" : "";
                case "STATETEXT": return GetStateText();
                default: return null;
            }
        }

        public override string ToString()
        {
            return Item != null ? Item.ToString() : "";
        }
    }
}
