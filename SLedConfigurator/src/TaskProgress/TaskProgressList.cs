/*
 * Displays a task manager's tasks as a details list, one row per task, below a label and a
 * progress bar for the overall progress. Setting TaskManager subscribes to the manager's
 * collection, to its PropertyChanged and to every task's PropertyChanged. A collection change
 * rebuilds the whole list, a manager change updates only the overall progress, and a task change
 * refills just that task's row. All handlers go through OnUIThread, because the manager and its
 * tasks may raise events from worker threads.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AutoUpdaterRes = SLedConfigurator.FirmwareUpdate.AutoUpdater.Resources;

namespace SLedConfigurator.TaskProgress
{
    /// <summary>
    /// Shows the tasks of a task manager, one row each with the manager's columns, under the
    /// overall progress bar and text. Changes from any thread are shown on the UI thread.
    /// </summary>
    public class TaskProgressList : UserControl
    {
        private readonly Label lblOverallProgress;
        private readonly ProgressBar prgOverallProgress;
        private readonly ListView lstTasks;
        private TaskManagerBase taskManager;
        private bool showTaskProgress = true;

        public TaskProgressList()
        {
            lblOverallProgress = new Label { Name = "lblOverallProgress", Dock = DockStyle.Top, Height = 20, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            prgOverallProgress = new ProgressBar { Name = "prgOverallProgress", Dock = DockStyle.Top, Height = 18 };
            lstTasks = new ListView
            {
                Name = "lstTasks",
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                UseCompatibleStateImageBehavior = false
            };
            // The Fill control is added first and the label last, because docking lays out the
            // last-added control first. The label therefore ends up topmost, the bar sits under
            // it, and the list takes the remaining space.
            Controls.Add(lstTasks);
            Controls.Add(prgOverallProgress);
            Controls.Add(lblOverallProgress);
            Size = new System.Drawing.Size(450, 250);
        }

        /// <summary>Adds a progress column to the manager's columns.</summary>
        [DefaultValue(true)]
        public bool ShowTaskProgress
        {
            get { return showTaskProgress; }
            set
            {
                // A rebuild is needed because the progress column is only added while the columns
                // are built.
                showTaskProgress = value;
                RefreshList();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TaskManagerBase TaskManager
        {
            get { return taskManager; }
            set
            {
                // Unhook the old manager and each of its tasks before switching, so the old
                // manager no longer updates this control.
                if (taskManager != null)
                {
                    taskManager.Tasks.CollectionChanged -= Tasks_CollectionChanged;
                    taskManager.PropertyChanged -= TaskManager_PropertyChanged;
                    foreach (var task in taskManager.Tasks)
                        task.PropertyChanged -= Task_PropertyChanged;
                }
                taskManager = value;
                if (taskManager != null)
                {
                    taskManager.Tasks.CollectionChanged += Tasks_CollectionChanged;
                    taskManager.PropertyChanged += TaskManager_PropertyChanged;
                    foreach (var task in taskManager.Tasks)
                        task.PropertyChanged += Task_PropertyChanged;
                }
                RefreshList();
            }
        }

        public void AutoResizeListView()
        {
            lstTasks.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void OnUIThread(Action action)
        {
            // Events that arrive after disposal are dropped.
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // BeginInvoke needs a window handle, so before the handle exists the update is
                // skipped; otherwise it is queued and the calling thread does not wait.
                if (IsHandleCreated)
                    BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void Tasks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Task hooks change at once on the raising thread; only the rebuild is moved to the UI
            // thread.
            if (e.OldItems != null)
                foreach (Task task in e.OldItems)
                    task.PropertyChanged -= Task_PropertyChanged;
            if (e.NewItems != null)
                foreach (Task task in e.NewItems)
                    task.PropertyChanged += Task_PropertyChanged;
            OnUIThread(RefreshList);
        }

        private void TaskManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnUIThread(RefreshOverallProgress);
        }

        private void Task_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var task = (Task)sender;
            OnUIThread(() =>
            {
                // The row is found by its Tag, which is the task object itself; if the list has no
                // row for that task, the change is ignored.
                var item = lstTasks.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag == task);
                if (item != null)
                    FillItem(item, task);
            });
        }

        private void RefreshOverallProgress()
        {
            // ProgressBar rejects values outside its 0 to 100 range, so the value is clamped: 130
            // becomes 100 and -5 becomes 0. Without a manager the bar shows 0.
            prgOverallProgress.Value = taskManager != null ? Math.Max(0, Math.Min(100, taskManager.OverallProgress)) : 0;
            lblOverallProgress.Text = taskManager != null ? taskManager.OverallProgressText : "";
        }

        private void RefreshList()
        {
            // BeginUpdate suppresses redraws while the rows are rebuilt; the finally block ends it
            // even on the early return for a missing manager.
            lstTasks.BeginUpdate();
            try
            {
                lstTasks.Items.Clear();
                lstTasks.Columns.Clear();
                if (taskManager == null)
                    return;
                // The Names of the manager's columns are the keys that FillItem passes to
                // Task.GetColumnValue.
                lstTasks.Columns.AddRange(taskManager.GetColumns());
                // The extra column is named Progress, so a task's GetColumnValue receives
                // "Progress" as its key.
                if (showTaskProgress)
                    lstTasks.Columns.Add(new ColumnHeader { Name = "Progress", Text = AutoUpdaterRes.ColumnText_Progress, Width = 70, TextAlign = HorizontalAlignment.Right });
                // The loop runs over a copy, so adding rows does not depend on Tasks staying
                // unchanged meanwhile.
                foreach (var task in taskManager.Tasks.ToList())
                {
                    var item = new ListViewItem { Tag = task };
                    // A new ListViewItem already holds one sub-item for the first column, so one
                    // empty sub-item is added for each further column: five columns give four.
                    for (int i = 1; i < lstTasks.Columns.Count; i++)
                        item.SubItems.Add("");
                    FillItem(item, task);
                    lstTasks.Items.Add(item);
                }
            }
            finally
            {
                lstTasks.EndUpdate();
            }
            RefreshOverallProgress();
        }

        private void FillItem(ListViewItem item, Task task)
        {
            // Both counts bound the loop, so an item with fewer sub-items than columns is filled
            // only in part; a null value shows as empty text.
            for (int i = 0; i < lstTasks.Columns.Count && i < item.SubItems.Count; i++)
            {
                object value = task.GetColumnValue(lstTasks.Columns[i].Name);
                item.SubItems[i].Text = value != null ? value.ToString() : "";
            }
        }
    }
}
