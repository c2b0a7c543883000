/*
 * Base for the task managers: it holds the observable Tasks collection and watches each task in
 * it. It recomputes the overall progress through the derived RefreshOverallProgress whenever tasks
 * are added or removed, or when a task changes its State. Derived managers implement Start, Stop,
 * Pause and GetNextTask, and they set OverallProgress and OverallProgressText. They raise
 * BeforeTaskExecution and AfterTaskExecution around each task through the protected On methods.
 * Every property change is reported through PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace SLedConfigurator.TaskProgress
{
    /// <summary>
    /// The sender is the manager that runs the task.
    /// </summary>
    public delegate void TaskEventHandler(TaskManagerBase sender, Task task);

    /// <summary>
    /// Runs the jobs of its Tasks list (each derived manager in its own way) and keeps the overall
    /// progress (percent and text) that a TaskProgressList shows above the list.
    /// </summary>
    public abstract class TaskManagerBase : INotifyPropertyChanged
    {
        private int overallProgress;
        private string overallProgressText;

        protected TaskManagerBase()
        {
            // Subscribing here means every later change of Tasks, whether by the manager or by any
            // caller, goes through Tasks_CollectionChanged.
            Tasks = new ObservableCollection<Task>();
            Tasks.CollectionChanged += Tasks_CollectionChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event TaskEventHandler BeforeTaskExecution;
        public event TaskEventHandler AfterTaskExecution;

        public ObservableCollection<Task> Tasks { get; private set; }

        public int OverallProgress
        {
            get { return overallProgress; }
            protected set
            {
                // Only a real change raises PropertyChanged, so setting the same value again does
                // not notify the listeners.
                if (value != overallProgress)
                {
                    overallProgress = value;
                    NotifyPropertyChanged("OverallProgress");
                }
            }
        }

        public string OverallProgressText
        {
            get { return overallProgressText; }
            protected set
            {
                if (value != overallProgressText)
                {
                    overallProgressText = value;
                    NotifyPropertyChanged("OverallProgressText");
                }
            }
        }

        public abstract bool IsRunning { get; }

        public abstract void Start();

        public abstract void Stop();

        public abstract void Pause();

        /// <summary>The list columns; their Names are the keys of Task.GetColumnValue.</summary>
        public abstract ColumnHeader[] GetColumns();

        protected abstract Task GetNextTask();

        protected abstract void RefreshOverallProgress();

        /// <summary>
        /// Follows the state of added tasks, so the overall progress stays current.
        /// </summary>
        protected virtual void Tasks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removed tasks are unhooked and added ones hooked, so a task taken out of the list no
            // longer triggers a refresh.
            if (e.OldItems != null)
                foreach (Task task in e.OldItems)
                    task.PropertyChanged -= Task_PropertyChanged;
            if (e.NewItems != null)
                foreach (Task task in e.NewItems)
                    task.PropertyChanged += Task_PropertyChanged;
            // Runs after the handlers are updated, so the derived code works with the new
            // collection.
            RefreshOverallProgress();
        }

        private void Task_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only State changes are passed on to the overall progress; other task properties are
            // ignored here.
            if (e.PropertyName == "State")
                RefreshOverallProgress();
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            // Listeners run on the thread that changed the property; TaskProgressList moves its
            // work to the UI thread itself.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnBeforeTaskExecution(Task task)
        {
            BeforeTaskExecution?.Invoke(this, task);
        }

        protected void OnAfterTaskExecution(Task task)
        {
            AfterTaskExecution?.Invoke(this, task);
        }
    }
}
