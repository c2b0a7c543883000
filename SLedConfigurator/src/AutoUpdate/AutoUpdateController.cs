/*
 * Runs a NetSparkle update checker as one shared instance, with a feed URL chosen from the beta
 * licence state, the branding id and an optional settings override. Sparkle's loop-started and
 * loop-finished callbacks are passed on as the UpdateCheckStarted and UpdateCheckEnded events. The
 * finished callback also stores the result and signals a reset event. CheckNow(owner) resets that
 * event, starts an immediate check and shows a progress dialog whose worker polls the event, then
 * reports the stored result in a message box. StartUpdateCheck, StopUpdateCheck and RefreshState
 * keep the background loop in step with the AutoUpdateCheck setting.
 */
using System;
using System.ComponentModel;
using System.Threading;
using evraZo.WinForms.Progress;
using SLedConfigurator.Properties;

namespace SLedConfigurator.AutoUpdate
{

    /// <summary>
    /// The only object is reached through Instance; the private constructor builds the Sparkle
    /// object once.
    /// </summary>
    public class AutoUpdateController
    {
        public static AutoUpdateController Instance
        {
            get
            {
                return instance;
            }
        }

        public delegate void UpdateCheckEndedDelegate(AutoUpdateController sender, AppLimit.NetSparkle.UpdateCheckResult checkResult);
        public event EventHandler UpdateCheckStarted;
        public event UpdateCheckEndedDelegate UpdateCheckEnded;

        /// <summary>
        /// The static initializer creates this eagerly, so the first use of the type reads the
        /// licence, branding and settings in InitializeSparkle.
        /// </summary>
        private static AutoUpdateController instance = new AutoUpdateController();
        private AppLimit.NetSparkle.Sparkle sparkle;
        /// <summary>
        /// Starts unsignaled; the loop-finished callback sets it, and the CheckNow(owner) worker
        /// polls it.
        /// </summary>
        private ManualResetEventSlim updateFinishedEvent = new ManualResetEventSlim(false);
        /// <summary>
        /// Holds the last result reported by the loop-finished callback; it is Error until a check
        /// completes and is not cleared between checks.
        /// </summary>
        private AppLimit.NetSparkle.UpdateCheckResult updateCheckResult = AppLimit.NetSparkle.UpdateCheckResult.Error;

        private AutoUpdateController()
        {
            InitializeSparkle();
        }

        private void InitializeSparkle()
        {
            global::Logging.Log.Debug("AutoUpdateController: Initalizing");
            string versionInfoUrl;
            // Beta licences use a separate feed path; both forms insert Branding.Id, and
            // string.Format turns a null Id into an empty segment.
            if (Licence.LicenceController.Instance.IsBeta)
                versionInfoUrl = string.Format("https://www.updates.example/slConfigurator/beta/{0}/versioninfo.xml", Brandings.Branding.Id);
            else
                versionInfoUrl = string.Format("https://www.updates.example/slConfigurator/{0}/versioninfo.xml", Brandings.Branding.Id);
            // The VersionInfoUrl setting, when set, stands for the feed of the update server.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.VersionInfoUrl))
                versionInfoUrl = Properties.Settings.Default.VersionInfoUrl;
            sparkle = new AppLimit.NetSparkle.Sparkle(versionInfoUrl);
            // Do not bypass certificate trust checks for HTTPS update endpoints; this would
            // make the update check vulnerable to MITM and cert-error spoofing.
            sparkle.TrustEverySSLConnection = false;
            sparkle.EnableServiceMode = false;
            sparkle.EnableSilentMode = false;

            // Both handlers are attached during construction, before any caller can start a loop
            // or an immediate check.
            sparkle.checkLoopFinished += new AppLimit.NetSparkle.LoopFinishedOperation(sparkle_checkLoopFinished);
            sparkle.checkLoopStarted += new AppLimit.NetSparkle.LoopStartedOperation(sparkle_checkLoopStarted);
        }

        public bool IsRunning
        {
            get { return sparkle.IsUpdateLoopRunning; }
        }

        void sparkle_checkLoopStarted(object sender)
        {
            global::Logging.Log.Debug("AutoUpdateController: Started checking for updates...");
            if (UpdateCheckStarted != null)
                UpdateCheckStarted(this, new EventArgs());
        }

        void sparkle_checkLoopFinished(object sender, AppLimit.NetSparkle.UpdateCheckResult checkResult)
        {
            // With auto-checking switched off, the loop is stopped as soon as this pass reports,
            // so no further periodic passes follow.
            if (!Properties.Settings.Default.AutoUpdateCheck)
            {
                sparkle.StopLoop();
            }
            global::Logging.Log.Debug("AutoUpdateController: Checking for updates finished (Result={0})", checkResult);
            updateCheckResult = checkResult;
            // The result is stored before the event is set, so the polling worker and the code
            // after the dialog read this pass's value.
            updateFinishedEvent.Set();
            if (UpdateCheckEnded != null)
                UpdateCheckEnded(this, checkResult);
        }

        public void StartUpdateCheck()
        {
            // Starts nothing when the setting is off or a loop already runs, so a second loop is
            // never started.
            if (Properties.Settings.Default.AutoUpdateCheck && !sparkle.IsUpdateLoopRunning)
            {
                global::Logging.Log.Debug("AutoUpdateController: Starting check loop");
                sparkle.StartLoop(true);
            }
        }

        public void CheckNow(System.Windows.Forms.IWin32Window owner)
        {
            // Reset before the check starts, so a signal left over from an earlier pass cannot end
            // the wait at once.
            updateFinishedEvent.Reset();

            System.Windows.Forms.DialogResult dialogResult;
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                worker.DoWork += (object sender, DoWorkEventArgs e) =>
                {
                    BackgroundWorker senderworker = sender as BackgroundWorker;
                    // Waits in 50 ms slices, so a cancel from the dialog is seen within about 50
                    // ms instead of only when the check finishes.
                    do
                    {
                        if (senderworker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    } while (!updateFinishedEvent.Wait(50));
                };

                worker.WorkerSupportsCancellation = true;
                worker.WorkerReportsProgress = false;
                // The check starts before the dialog; if it finishes first, the event is already
                // set and the worker returns on its first wait.
                CheckNow();
                dialogResult = ProgressDialog.ExecuteTaskAndShowProgress(owner, Resources.CheckingForUpdate, ProgressDialog.IconTypes.Information, worker);
            }
            // A cancelled dialog shows no message, whatever result arrives later.
            if (dialogResult != System.Windows.Forms.DialogResult.Cancel)
            {
                switch(updateCheckResult)
                {
                    // Error and Started are both reported as failed network access, and
                    // UpdateAvailable shows no message here.
                    case AppLimit.NetSparkle.UpdateCheckResult.Error:
                    case AppLimit.NetSparkle.UpdateCheckResult.Started:
                        System.Windows.Forms.MessageBox.Show(owner, Resources.FinishedMsgBox_NetworkAccessFailed, Resources.FinishedMsgBox_FailedCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;
                    case AppLimit.NetSparkle.UpdateCheckResult.UpdateAvailable:
                        break;
                    case AppLimit.NetSparkle.UpdateCheckResult.NoUpdateAvailable:
                        System.Windows.Forms.MessageBox.Show(owner, Resources.FinishedMsgBox_NoUpdateAvailable, Resources.FinishedMsgBox_SuccessCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                }
            }
        }

        /// <summary>
        /// Only asks Sparkle for an immediate check and returns without waiting; the outcome
        /// arrives through UpdateCheckEnded.
        /// </summary>
        public void CheckNow()
        {
            global::Logging.Log.Debug("AutoUpdateController: CheckNow()");
            sparkle.CheckNow(true);
        }

        public void StopUpdateCheck()
        {
            if (sparkle.IsUpdateLoopRunning)
            {
                global::Logging.Log.Debug("AutoUpdateController: Stopping check loop");
                sparkle.StopLoop();
            }
        }

        /// <summary>
        /// Brings the loop in line with the setting, for example after it changes: on with no loop
        /// starts it, off with a running loop stops it, and any other case does nothing.
        /// </summary>
        public void RefreshState()
        {
            if (Properties.Settings.Default.AutoUpdateCheck)
            {
                if (!sparkle.IsUpdateLoopRunning)
                    StartUpdateCheck();
            }
            else
            {
                if (sparkle.IsUpdateLoopRunning)
                    StopUpdateCheck();
            }
        }
    }
}
