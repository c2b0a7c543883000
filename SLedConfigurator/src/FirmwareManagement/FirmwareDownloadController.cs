/*
 * Checks a server for firmware newer than the locally installed files, downloads it, and picks the
 * installed firmware that fits a device. A lazily created single instance caches the installed
 * firmware list and its newest subset. A completed download clears both caches, so the next read
 * reloads them from the firmware directory. CheckAndDownload does the work and shares a reset
 * event with CheckNow. CheckNow runs the check on a task while a progress dialog's background
 * worker waits on that event, then reports the outcome in a message box.
 */
using evraZo.WinForms.Progress;
using Logging;
using SLedConfigurator.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BridaLio;

namespace SLedConfigurator.FirmwareManagement
{
    public class FirmwareDownloadController
    {

        /// <summary>
        /// Created on the first read of Instance; the private constructor leaves this as the only
        /// way to get an object.
        /// </summary>
        private static FirmwareDownloadController instance;
        public static FirmwareDownloadController Instance
        {
            get
            {
                return instance ?? (instance = new FirmwareDownloadController());
            }
        }

        public event EventHandler FirmwareDownloadStarted;

        /// <summary>
        /// Outcome of one check; Exception is filled only by the catch path, together with the
        /// Failed type.
        /// </summary>
        public class FirmwareDownloadResult
        {
            
            public FirmwareDownloadResultType Type { get; set; }

            public Exception Exception { get; set; }

            public FirmwareDownloadResult() { }
            public FirmwareDownloadResult(FirmwareDownloadResultType type)
            {
                Type = type;
            }
        }

        public enum FirmwareDownloadResultType
        {
            Failed,
            UpToDate,
            Downloaded
        }

        public delegate void FirmwareDownloadEndedDelegate(FirmwareDownloadController sender, FirmwareDownloadResult downloadResult);

        /// <summary>
        /// Raised by CheckAndDownload with the result just before it returns, on the calling
        /// thread, which for CheckNow is a thread-pool task.
        /// </summary>
        public event FirmwareDownloadEndedDelegate FirmwareCheckEnded;

        /// <summary>
        /// Null means not loaded yet; both caches are set back to null after downloads or a forced
        /// check so the getters reload them.
        /// </summary>
        private IEnumerable<FirmwareVersion> m_allInstalledFirmware;
        private IEnumerable<FirmwareVersion> m_latestInstalledFirmware;
        
        public IEnumerable<FirmwareVersion> AllInstalledFirmware
        {
            get
            {
                return m_allInstalledFirmware ?? (m_allInstalledFirmware = FirmwareVersionHelper.LoadFromDirectory(FirmwareVersionHelper.FirmwareDirectory));
            }
        }

        public IEnumerable<FirmwareVersion> LatestInstalledFirmware
        {
            get
            {
                // Derived from AllInstalledFirmware, so clearing only the full list would leave
                // this subset stale; the code clears both together.
                return m_latestInstalledFirmware ?? (m_latestInstalledFirmware = FirmwareVersionHelper.FilterLatest(AllInstalledFirmware));
            }
        }

        /// <summary>
        /// Starts unsignalled and is set by CheckAndDownload on each outcome; only CheckNow resets
        /// it, so after Start has run once it stays set until the next CheckNow.
        /// </summary>
        private ManualResetEventSlim downloadFinishedEvent = new ManualResetEventSlim(false);

        private FirmwareDownloadController() { }

        private FirmwareDownloadResult CheckAndDownload()
        {
            // notify download started
            if (FirmwareDownloadStarted != null)
                FirmwareDownloadStarted(this, EventArgs.Empty);
            // The server fetch, the version comparison and every download share this try, so a
            // failure in any of them yields a Failed result.
            try
            {
                // fetch server firmware
                var serverVersions = FirmwareFtpHandler.Instance.FetchServerVersions();
                // select newer versions
                var newerVersions = FirmwareVersionHelper.GetNewerVersions(LatestInstalledFirmware, serverVersions);
                // With no newer versions the caches are kept, since nothing on disk changed.
                if (!newerVersions.Any())
                {
                    // nothing to download
                    downloadFinishedEvent.Set();
                    var uptoDateArgs = new FirmwareDownloadResult(FirmwareDownloadResultType.UpToDate);
                    if (FirmwareCheckEnded != null)
                        FirmwareCheckEnded(this, uptoDateArgs);
                    return uptoDateArgs;
                }
                // download newer version
                foreach (var version in newerVersions)
                    FirmwareFtpHandler.Instance.DownloadFirmware(version);
                // all installed changed
                m_allInstalledFirmware = null;
                // Cleared before the event is set and FirmwareCheckEnded is raised, so handlers
                // reading LatestInstalledFirmware already see the new files.
                m_latestInstalledFirmware = null;
                //stop waiting
                downloadFinishedEvent.Set();
                var args = new FirmwareDownloadResult(FirmwareDownloadResultType.Downloaded);
                if (FirmwareCheckEnded != null)
                    FirmwareCheckEnded(this, args);
                return args;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                // Setting the event here too lets the waiting dialog worker end instead of polling
                // forever.
                downloadFinishedEvent.Set();
                var failArgs = new FirmwareDownloadResult(FirmwareDownloadResultType.Failed) { Exception = ex };
                if (FirmwareCheckEnded != null)
                    FirmwareCheckEnded(this, failArgs);
                return failArgs;
            }
        }

        public void Start()
        {
            // When the setting is off, no check runs and neither event is raised.
            if (!Settings.Default.AutoDownloadFirmware)
                return;
            CheckAndDownload();
        }

        public void CheckNow(IWin32Window window, bool force = false)
        {
            // set wait to true so progress works
            downloadFinishedEvent.Reset();
            // Forcing drops the caches so the comparison uses a fresh read of the firmware
            // directory rather than the earlier list.
            if (force)
            {
                m_allInstalledFirmware = null;
                m_latestInstalledFirmware = null;
            }
            DialogResult dialogResult;
            FirmwareDownloadResult downloadResult;
            using (var worker = new BackgroundWorker())
            {
                // wait until the download has finished
                worker.DoWork += (sender, e) =>
                {
                    // Polls every 50 ms: Wait(50) returns true once the event is set, ending the
                    // loop; between waits a cancel from the dialog marks the work cancelled and
                    // leaves.
                    var bgWorker = sender as BackgroundWorker;
                    do
                    {
                        // check if the check was cancelled
                        if (bgWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                    } while (!downloadFinishedEvent.Wait(50));
                };
                worker.WorkerSupportsCancellation = true;
                worker.WorkerReportsProgress = false;
                // check download
                var checkTask = Task.Factory.StartNew(() => CheckAndDownload());
                // show dialog
                dialogResult = ProgressDialog.ExecuteTaskAndShowProgress(window,
                    Resources.CheckingForFirmware, ProgressDialog.IconTypes.Search, worker);
                // Result blocks until the task returns, which can be a moment after the event is
                // set because FirmwareCheckEnded handlers run in between. On Cancel the task is
                // not awaited and keeps running.
                downloadResult = dialogResult == DialogResult.Cancel ? null : checkTask.Result;
            }
            // abort
            if (dialogResult == DialogResult.Cancel || downloadResult == null)
                return;
            // result
            switch (downloadResult.Type)
            {
                case FirmwareDownloadResultType.Failed:
                    // show exception object
                    if (downloadResult.Exception != null)
                    {
                        var showException = MessageBox.Show(Resources.FirmwareDownloadException, 
                            Resources.FirmwareDownloadExceptionCaption, 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Warning);
                        if (showException == DialogResult.Yes)
                            MessageBox.Show(downloadResult.Exception.ToString(),
                                Resources.FirmwareDownloadExceptionCaption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        return;
                    }
                    MessageBox.Show(Resources.FirmwareDownloadFailed,
                        Resources.FirmwareDownloadFailedCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;
                case FirmwareDownloadResultType.UpToDate:
                    MessageBox.Show(Resources.FirmwareUpToDate,
                        Resources.FirmwareUpToDateCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    break;
                case FirmwareDownloadResultType.Downloaded:
                    MessageBox.Show(Resources.FirmwareDownloaded,
                        Resources.FirmwareDownloadedCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    break;
            }
        }

        public FirmwareVersion GetFirmwareForDevice(slControlDevice device)
        {
            return GetFirmware(device.HWDeviceClass, device.RawHWDeviceType);
        }

        public FirmwareVersion GetFirmwareForExternalDevice(slControlDevice device)
        {
            return GetFirmware(device.HWDeviceClass, device.RawHWDeviceType, device.ExternalDeviceHardwareType);
        }

        /// <summary>
        /// Defaults let callers match on device class alone; the search covers only the newest
        /// installed versions.
        /// </summary>
        public FirmwareVersion GetFirmware(HWDeviceClasses deviceClass, HWDeviceTypes deviceType = HWDeviceTypes.Unknown, ExternalDeviceType externalDeviceType = ExternalDeviceType.None)
        {
            return FirmwareVersionHelper.FindMatchingVersion(LatestInstalledFirmware, deviceClass, deviceType, externalDeviceType);
        }

        public bool NeedsUpdate(slControlDevice device)
        {
            // Matches on class and type without the external device type. For example, a device
            // reporting firmware 1.2 against an installed 1.3 needs an update; with no matching
            // file, false is returned.
            var firmware = GetFirmware(device.HWDeviceClass, device.RawHWDeviceType);
            if (firmware == null)
                return false;
            return device.FirmwareVersion < firmware.Version;
        }

    }
}
