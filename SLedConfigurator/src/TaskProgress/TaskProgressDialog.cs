using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AutoUpdaterRes = SLedConfigurator.FirmwareUpdate.AutoUpdater.Resources;

namespace SLedConfigurator.TaskProgress
{
    /// <summary>
    /// Runs one job per added item (through ExecuteTask) once shown, and lists each item's state.
    /// Cancel stops before the next item; the button turns to Close when all jobs have ended.
    /// </summary>
    public class TaskProgressDialog : Form
    {
        private readonly TaskManager taskManager = new TaskManager();
        private readonly TaskProgressList taskProgressList;
        private readonly Button btnClose;
        private bool finished;

        public TaskProgressDialog()
        {
            taskProgressList = new TaskProgressList { Name = "taskProgressList", Dock = DockStyle.Fill, ShowTaskProgress = false };
            btnClose = new Button { Name = "btnClose", Text = AutoUpdaterRes.TaskProgressDialog_Cancel, Size = new Size(90, 26) };
            var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(0, 6, 0, 0) };
            buttonPanel.Controls.Add(btnClose);
            Controls.Add(taskProgressList);
            Controls.Add(buttonPanel);
            Padding = new Padding(8);
            ClientSize = new Size(480, 320);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            CancelButton = btnClose;
            btnClose.Click += (s, e) => Close();
            taskProgressList.TaskManager = taskManager;
            taskManager.Finished += TaskManager_Finished;
        }

        public event ExecuteTaskDelegate ExecuteTask
        {
            add { taskManager.ExecuteTask += value; }
            remove { taskManager.ExecuteTask -= value; }
        }

        public TaskManager TaskManager
        {
            get { return taskManager; }
        }

        /// <summary>
        /// Adds a pending job for the item and returns its task.
        /// </summary>
        public Task AddNewTask(object item)
        {
            var task = new Task(item, true);
            taskManager.Tasks.Add(task);
            return task;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            taskProgressList.AutoResizeListView();
            taskManager.Start();
        }

        /// <summary>
        /// While jobs run, closing only asks them to stop; the dialog closes when they have.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!finished && taskManager.IsRunning)
            {
                taskManager.Stop();
                btnClose.Enabled = false;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void TaskManager_Finished(object sender, EventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke((Action)(() =>
            {
                finished = true;
                if (!btnClose.Enabled)
                {
                    Close();
                    return;
                }
                btnClose.Text = AutoUpdaterRes.TaskProgressDialog_Close;
            }));
        }
    }
}
