/*
 * Runs a job while a small modal window is open and reports the outcome as a DialogResult. The
 * private constructor only builds the window. The static methods create the window, start the job
 * from its Shown event, and close it by setting DialogResult when the job ends. The job runs
 * either on a plain background thread or on a BackgroundWorker the caller supplies. Any exception
 * from the job is stored and thrown again to the caller after the window has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace evraZo.WinForms.Progress
{
    /// <summary>
    /// Small modal window shown while a job runs, for example while settings are sent to a device.
    /// </summary>
    public class ProgressDialog : Form
    {
        /// <summary>
        /// Information and Information_Blue show the system information icon; every other value
        /// shows the system application icon.
        /// </summary>
        public enum IconTypes
        {
            Information,
            Information_Blue,
            USBStickSending,
            Save,
            Connect,
            Hourglass,
            Device,
            Search
        }

        private readonly Label lblText;
        private readonly ProgressBar progressBar;
        private readonly Button btnCancel;
        /// <summary>
        /// Set only by the BackgroundWorker overload, so it stays null for ExecuteTaskAndShow and a
        /// Cancel click then does nothing.
        /// </summary>
        private BackgroundWorker worker;

        private ProgressDialog(string caption, string title, string text, bool showProgress, bool canCancel, IconTypes icon)
        {
            Text = caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // With no control box the user cannot close the window; it closes only when one of the
            // static methods sets DialogResult.
            ControlBox = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // The extra 30 pixels hold the Cancel button (top 92, height 25, bottom 117); the
            // 100-pixel window leaves that row out.
            ClientSize = new Size(360, canCancel ? 130 : 100);

            var picture = new PictureBox
            {
                Image = (icon == IconTypes.Information || icon == IconTypes.Information_Blue ? SystemIcons.Information : SystemIcons.Application).ToBitmap(),
                Location = new Point(12, 12),
                Size = new Size(32, 32),
                SizeMode = PictureBoxSizeMode.Zoom
            };
            lblText = new Label
            {
                Text = string.IsNullOrEmpty(title) || title == text ? text : title + Environment.NewLine + text,
                Location = new Point(56, 12),
                Size = new Size(292, 40)
            };
            progressBar = new ProgressBar
            {
                Location = new Point(12, 60),
                Size = new Size(336, 20),
                Style = showProgress ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee
            };
            btnCancel = new Button
            {
                Text = "Cancel",
                Location = new Point(273, 92),
                Size = new Size(75, 25),
                Visible = canCancel
            };
            btnCancel.Click += (s, e) =>
            {
                // The window stays open until the worker reports completion, so disabling the
                // button stops repeated clicks from sending more cancel requests in the meantime.
                btnCancel.Enabled = false;
                worker?.CancelAsync();
            };
            Controls.AddRange(new Control[] { picture, lblText, progressBar, btnCancel });
        }

        /// <summary>
        /// Shows the window and runs work on a worker thread while it is open, so the window's
        /// thread keeps handling its messages (the work must not touch the caller's controls); an
        /// exception it throws is thrown again here once the window is closed.
        /// </summary>
        public static DialogResult ExecuteTaskAndShow(IWin32Window owner, string text, IconTypes icon, Action work)
        {
            Exception error = null;
            using (var dialog = new ProgressDialog(text, null, text, false, false, icon))
            {
                // Starting the thread in Shown means the window handle exists and the modal loop
                // is running before the work can finish, so the BeginInvoke below has somewhere to
                // post.
                dialog.Shown += (s, e) => new System.Threading.Thread(() =>
                {
                    try
                    {
                        work();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    // Setting DialogResult on the window's thread ends ShowDialog; Abort marks a
                    // failure, but the caller never gets it because the stored error is thrown
                    // again below.
                    dialog.BeginInvoke(new Action(() => dialog.DialogResult = error == null ? DialogResult.OK : DialogResult.Abort));
                }) { IsBackground = true }.Start();
                DialogResult result = dialog.ShowDialog(owner);
                // Rethrowing through ExceptionDispatchInfo keeps the stack trace from the worker
                // thread.
                if (error != null)
                    ExceptionDispatchInfo.Capture(error).Throw();
                return result;
            }
        }

        public static DialogResult ExecuteTaskAndShowProgress(IWin32Window owner, string text, IconTypes icon, BackgroundWorker worker)
        {
            // The progress bar and Cancel button follow the worker's own flags, and the text
            // serves as both caption and body.
            return ExecuteTaskAndShowProgress(owner, text, null, text, worker.WorkerReportsProgress, worker.WorkerSupportsCancellation, icon, worker);
        }

        /// <summary>
        /// Shows the window while the worker runs: its progress reports move the bar, Cancel asks
        /// it to stop. Gives Cancel when the worker was cancelled, OK when it finished; an
        /// exception it threw is thrown again here.
        /// </summary>
        public static DialogResult ExecuteTaskAndShowProgress(IWin32Window owner, string caption, string title, string text,
            bool showProgress, bool canCancel, IconTypes icon, BackgroundWorker worker)
        {
            Exception error = null;
            using (var dialog = new ProgressDialog(caption, title, text, showProgress, canCancel, icon))
            {
                dialog.worker = worker;
                // Percentages are clamped into the bar's range because Value throws outside it:
                // with the default range, 150 becomes 100 and -5 becomes 0.
                ProgressChangedEventHandler progressChanged = (s, e) =>
                    dialog.progressBar.Value = Math.Max(dialog.progressBar.Minimum, Math.Min(dialog.progressBar.Maximum, e.ProgressPercentage));
                // Cancelled is checked first, so a cancelled run gives Cancel; an error gives
                // Abort and is kept to be thrown again after ShowDialog returns.
                RunWorkerCompletedEventHandler completed = (s, e) =>
                {
                    error = e.Error;
                    dialog.DialogResult = e.Cancelled ? DialogResult.Cancel : e.Error != null ? DialogResult.Abort : DialogResult.OK;
                };
                worker.ProgressChanged += progressChanged;
                worker.RunWorkerCompleted += completed;
                // RunWorkerAsync is called on the window's thread, so the progress and completion
                // handlers run there and may touch the controls.
                dialog.Shown += (s, e) => worker.RunWorkerAsync();
                try
                {
                    DialogResult result = dialog.ShowDialog(owner);
                    if (error != null)
                        ExceptionDispatchInfo.Capture(error).Throw();
                    return result;
                }
                finally
                {
                    // Unhooking lets the same worker run again later without these handlers
                    // touching this disposed window.
                    worker.ProgressChanged -= progressChanged;
                    worker.RunWorkerCompleted -= completed;
                }
            }
        }
    }
}
