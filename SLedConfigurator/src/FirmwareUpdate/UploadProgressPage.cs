/*
 * Runs a firmware update, store or flash on each selected device in turn, showing per-device and
 * overall progress. On activation, Initialize sorts the devices by descending hop count and
 * creates a list row and nested task per device. It also marks incompatible or already current
 * devices in advance. StartNextTask takes the next Pending row, picks a compression preference and
 * starts the operation for the context's mode. The finish callback, run on the UI thread, records
 * the result and calls StartNextTask again until no row is left, then results go to the shared
 * context and the wizard moves on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Wizard.UI;
using BridaLio;
using BridaLio.Utils;
using System.ComponentModel;
using BridaLio.TeltaDor.Commands;
using BridaLio.Sensors;
using SLedConfigurator.Brandings;

namespace SLedConfigurator.FirmwareUpdate {
    public class UploadProgressPage : InternalWizardPage {
        /// <summary>
        /// Pairs a device with its list row; the row's Tag points back to the task so rows can be
        /// mapped to tasks later, and every state setter refreshes the row at once.
        /// </summary>
        private class DeviceUpdateTask {

            public enum UpdateStates {
                Pending,
                InProgress,
                FinisedOk,
                FinishedFailed,
                Ignored,
            }

            public slControlDevice Device { get; private set; }
            public string FailedMsg { get; private set; }
            public UpdateStates State { get; private set; }

            public ListViewItem ListViewItem { get; private set; }
            public Version OldFWVersion { get; private set; }

            /// <summary>
            /// Captures the version before the update so it can still be reported after the
            /// device's version changes.
            /// </summary>
            public DeviceUpdateTask(ListViewItem lvi, slControlDevice device) {
                this.ListViewItem = lvi;
                this.Device = device;
                OldFWVersion = device.FirmwareVersion;
                State = UpdateStates.Pending;

                InitializeItem();
            }
            /// <summary>
            /// Sub-items are named so UpdateItem can address them by key; a device without a known
            /// version gets an empty old-version cell.
            /// </summary>
            private void InitializeItem() {
                ListViewItem.Tag = this;
                ListViewItem.Text = Device.Name;
                if(OldFWVersion != null) ListViewItem.SubItems.Add(OldFWVersion.ToFirmwareString()).Name = "OldFWVersion";
                else ListViewItem.SubItems.Add("").Name = "OldFWVersion";
                ListViewItem.SubItems.Add("").Name = "NewFWVersion";
                ListViewItem.SubItems.Add(GetStateText()).Name = "State";
                UpdateItem();
            }
            /// <summary>
            /// The new version is filled in only after success. Selection highlights the running
            /// row; the list is single-select and keeps its selection visible without focus.
            /// </summary>
            private void UpdateItem() {
                ListViewItem.ImageKey = GetImageKey();
                if(State == UpdateStates.FinisedOk) ListViewItem.SubItems["NewFWVersion"].Text = Device.FirmwareVersionAsString;
                this.ListViewItem.SubItems["State"].Text = GetStateText();
                this.ListViewItem.Selected = State == UpdateStates.InProgress;
            }
            /// <summary>
            /// Keys must match the names set on ilStates2's images; an unknown state gives null and
            /// no image.
            /// </summary>
            private string GetImageKey() {
                switch (State) {
                    case DeviceUpdateTask.UpdateStates.Pending: return "waiting";
                    case DeviceUpdateTask.UpdateStates.InProgress: return "running";
                    case DeviceUpdateTask.UpdateStates.FinisedOk: return "ok";
                    case DeviceUpdateTask.UpdateStates.FinishedFailed: return "failed";
                    case DeviceUpdateTask.UpdateStates.Ignored: return "skipped";
                    default: return null;
                }
            }
            /// <summary>
            /// Failed and Ignored texts have FailedMsg formatted in, which both setters assign
            /// before refreshing the row.
            /// </summary>
            private string GetStateText() {
                switch (State) {
                    case DeviceUpdateTask.UpdateStates.Pending: return FirmwareUpdateResources.State_Pending;
                    case DeviceUpdateTask.UpdateStates.InProgress: return FirmwareUpdateResources.State_InProgress;
                    case DeviceUpdateTask.UpdateStates.FinisedOk: return FirmwareUpdateResources.State_Successful;
                    case DeviceUpdateTask.UpdateStates.FinishedFailed: return String.Format(FirmwareUpdateResources.State_Failed, FailedMsg);
                    case DeviceUpdateTask.UpdateStates.Ignored: return String.Format(FirmwareUpdateResources.State_Ignored, FailedMsg);
                    default: return null;
                }
            }

            public void SetStateFailed(string failedMsg) {
                State = DeviceUpdateTask.UpdateStates.FinishedFailed;
                this.FailedMsg = failedMsg;
                UpdateItem();
            }
            public void SetStateSuccessful() {
                State = DeviceUpdateTask.UpdateStates.FinisedOk;
                UpdateItem();
            }
            public void SetStateInProgress() {
                State = DeviceUpdateTask.UpdateStates.InProgress;
                UpdateItem();
            }
            public void SetStateIgnored(string message) {
                State = DeviceUpdateTask.UpdateStates.Ignored;
                this.FailedMsg = message;
                UpdateItem();
            }
        }

        /// <summary>
        /// -1 means no row yet, so the first pre-increment in GetNextTaskItem lands on 0.
        /// </summary>
        private int curItemIndex = -1;
        /// <summary>
        /// Started in the constructor; limits network rescans to one per 60 s while tasks are
        /// picked.
        /// </summary>
        private Stopwatch deepScanTimer;
        private FirmwareUpdateContext context;
        private DeviceUpdateTask currentTask;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar deviceProgressBar;
        private System.Windows.Forms.Label lblDeviceProgress;
        private System.Windows.Forms.ListView lstDeviceStates;
        private System.Windows.Forms.ColumnHeader colDeviceName;
        private System.Windows.Forms.ColumnHeader colOldVersion;
        private System.Windows.Forms.ColumnHeader colNewVersion;
        private System.Windows.Forms.ColumnHeader colResult;
        private System.Windows.Forms.ProgressBar overallProgressBar;
        private System.Windows.Forms.Label lblOverallProgress;
        private System.Windows.Forms.ImageList ilStates2;

        public UploadProgressPage(FirmwareUpdateContext context) {
            this.context = context;
            InitializeComponent();
            deepScanTimer = new Stopwatch();
            deepScanTimer.Start();
        }

        /// <summary>
        /// Orders by hop count, largest first: hops 1, 3, 2 become 3, 2, 1, so the farthest devices
        /// are handled first.
        /// </summary>
        private int CompareDeviceHops(slControlDevice x, slControlDevice y) {
            return y.HopCount.CompareTo(x.HopCount);
        }

        /// <summary>
        /// Runs on each activation. The overall bar and list are shown only for more than one
        /// device, with one bar step per device. The pre-check runs only when the mode is not
        /// StoredUpload and RemoteUploadMode is not Upload. Incompatible firmware marks a row
        /// Failed, and with UpdateOlderFWVersionOnly a current version at or above the file's, such
        /// as 2.1 against 2.1, marks it Ignored.
        /// </summary>
        private void Initialize() {
            this.curItemIndex = -1;
            this.overallProgressBar.Value = 0;
            this.overallProgressBar.Visible = context.Devices.Count > 1;
            this.lblOverallProgress.Visible = this.overallProgressBar.Visible;
            this.lstDeviceStates.Visible = this.overallProgressBar.Visible;
            this.overallProgressBar.Maximum = context.Devices.Count;

            this.lstDeviceStates.BeginUpdate();
            try {
                this.lstDeviceStates.Items.Clear();
                this.context.Devices.Sort(CompareDeviceHops);
                foreach(slControlDevice d in context.Devices) {
                    DeviceUpdateTask t = new DeviceUpdateTask(this.lstDeviceStates.Items.Add(d.Name), d);
                    if(context.Mode != FirmwareUpdateContext.UpdateMode.StoredUpload && context.RemoteUploadMode != FirmwareRemoteUploadMode.Upload) {
                        // Compatibility is tested against the remote device when one is set,
                        // otherwise against the listed device.
                        if(!context.Firmware.IsDeviceCompatible(context.RemoteDevice ?? d)) t.SetStateFailed(FirmwareUpdateResources.FailedMsg_IncompatibleFirmware);
                        else if(context.UpdateOlderFWVersionOnly && context.Firmware.GetCurrentFirmwareVersion(d) >= context.Firmware.Version) t.SetStateIgnored(FirmwareUpdateResources.FailedMsg_NewerFW);
                    }
                }
            }
            finally { this.lstDeviceStates.EndUpdate(); }
        }
        /// <summary>
        /// Skips rows that are not Pending, such as those marked in Initialize. Before handing out
        /// a task, triggers a network scan if at least 60000 ms have passed since the last one,
        /// then restarts the timer. Past the last row currentTask becomes null, which StartNextTask
        /// treats as the end.
        /// </summary>
        private void GetNextTaskItem() {
            while(++curItemIndex < lstDeviceStates.Items.Count) {
                DeviceUpdateTask task = (DeviceUpdateTask)lstDeviceStates.Items[curItemIndex].Tag;
                if(task.State == DeviceUpdateTask.UpdateStates.Pending) {
                    if(deepScanTimer.ElapsedMilliseconds >= 60000) {
                        SLedApplicationController.Instance.KnownDevicesManager.NetScanner.TriggerScan(true);
                        deepScanTimer.Restart();
                    }
                    currentTask = task;
                    return;
                }
            }
            currentTask = null;
        }


        private void UploadProgressPage_SetActive(object sender, CancelEventArgs e) {
            this.SetWizardButtons(WizardButtons.None);
            Initialize();
            StartNextTask();
        }

        /// <summary>
        /// Each call either starts one device operation and returns, leaving the finish callback to
        /// call again, or finishes the page when nothing is left.
        /// </summary>
        private void StartNextTask() {
            GetNextTaskItem();
            // Columns are fitted to their headers only once the window handle exists.
            if(this.IsHandleCreated) this.lstDeviceStates.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            if(currentTask != null) {
                this.deviceProgressBar.Value = 0;
                currentTask.SetStateInProgress();

                // Order of precedence: a special sensor with radar firmware always gets Uncompressed,
                // even ahead of branding. If branding forbids uncompressed uploads, Compressed
                // wins over the context flags. After that, ForceUncompressed is checked before
                // TryCompressed. Otherwise the default is Auto.
                slControlDevice.FirmwareUploadCompressionPreference prefComp = slControlDevice.FirmwareUploadCompressionPreference.Auto;
                if(currentTask.Device.HWDeviceClass == HWDeviceClasses.SpecialSensor && context.Firmware is RadarFirmware) {
                    prefComp = slControlDevice.FirmwareUploadCompressionPreference.Uncompressed;
                } else if(!Branding.AllowUncompressedFWUpload) {
                    prefComp = slControlDevice.FirmwareUploadCompressionPreference.Compressed;
                } else if(context.ForceUncompressedFWUpload) {
                    prefComp = slControlDevice.FirmwareUploadCompressionPreference.Uncompressed;
                } else if(context.TryCompressedFWUpload) {
                    prefComp = slControlDevice.FirmwareUploadCompressionPreference.Compressed;
                }

                // Only Normal mode uses the chosen compression preference; StoredFlash also needs
                // FirmwareInfo to have a value.
                switch (context.Mode) {
                    case FirmwareUpdateContext.UpdateMode.Normal:
                        currentTask.Device.StartFirmwareUpdate(context.Firmware, ProgressChangedCallback, FirmwareUpdateFinishedCallback, prefComp);
                        break;
                    case FirmwareUpdateContext.UpdateMode.StoredUpload:
                        currentTask.Device.StartFirmwareStore(context.Firmware, ProgressChangedCallback, FirmwareUpdateFinishedCallback);
                        break;
                    case FirmwareUpdateContext.UpdateMode.StoredFlash:
                        currentTask.Device.StartForceExternalFirmwareFlash(context.FirmwareInfo.Value, context.RemoteDevice, context.RemoteUploadMode, ProgressChangedCallback, FirmwareUpdateFinishedCallback);
                        break;
                }
            } else {
                // Results must be written before the overall result is read from the context.
                FillResultsList();

                // With a single failed device, its error message is copied and the wizard jumps to
                // its last page. Otherwise Next is enabled and pressed so the page advances by
                // itself.
                if(context.GetOverallResult() == FirmwareUpdateContext.OverallUpdateResult.AllFailed && context.Devices.Count == 1) {
                    context.ErrorMessage = context.UpdateResults[0].ErrorMessage;
                    WizardSheet wizard = this.GetWizard();
                    wizard.SetActivePage(wizard.Pages.Count - 1);
                } else {
                    this.SetWizardButtons(WizardButtons.Next);
                    this.PressButton(WizardButtons.Next);
                }
            }
        }
        /// <summary>
        /// Adds one result per row in list order; a row still Pending or InProgress gets no
        /// UpdateResult and keeps the default.
        /// </summary>
        private void FillResultsList() {
            foreach(ListViewItem lvi in lstDeviceStates.Items) {
                DeviceUpdateTask task = (DeviceUpdateTask)lvi.Tag;
                FirmwareUpdateContext.DeviceUpdateResult r = new FirmwareUpdateContext.DeviceUpdateResult();
                r.Device = task.Device;
                r.ErrorMessage = task.FailedMsg;
                r.OldFWVersion = task.OldFWVersion;
                switch (task.State) {
                    case DeviceUpdateTask.UpdateStates.FinisedOk: r.UpdateResult = FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Ok; break;
                    case DeviceUpdateTask.UpdateStates.FinishedFailed: r.UpdateResult = FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Failed; break;
                    case DeviceUpdateTask.UpdateStates.Ignored: r.UpdateResult = FirmwareUpdateContext.DeviceUpdateResult.UpdateResults.Ignored; break;
                }
                context.UpdateResults.Add(r);
            }
        }

        /// <summary>
        /// BeginInvoke queues the update on the UI thread without blocking the caller, and is
        /// skipped while the page has no handle, is disposed or hidden. A negative percentage
        /// resets the bar to 0 but still shows the status text.
        /// </summary>
        private void ProgressChangedCallback(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
            if(this.IsHandleCreated && !this.IsDisposed && this.Visible) {
                this.BeginInvoke(new Action(() => {
                    if(e.ProgressPercentage >= 0) {
                        this.deviceProgressBar.Value = e.ProgressPercentage;
                        this.deviceProgressBar.Visible = true;
                    } else {
                        this.deviceProgressBar.Value = 0;
                        this.deviceProgressBar.Visible = true;
                    }
                    this.lblDeviceProgress.Text = e.UserState.ToString();
                }));
            }
        }
        /// <summary>
        /// UserAborted is dropped here because QueryCancel handles the abort. Invoke runs the rest
        /// on the UI thread and waits for it. A failed USB stick gets an extra hint and the
        /// application disconnects. Each finished task advances the overall bar by one and starts
        /// the next, so the queue runs as a chain of callbacks.
        /// </summary>
        private void FirmwareUpdateFinishedCallback(slControlDevice sender, slControlDevice.FirmwareUpdateResult reason, string message) {
            if(reason != slControlDevice.FirmwareUpdateResult.UserAborted && this.IsHandleCreated && !this.IsDisposed) {
                this.Invoke(new Action(() => {
                    if(reason == slControlDevice.FirmwareUpdateResult.Successful) this.currentTask.SetStateSuccessful();
                    else {
                        if(sender.HWDeviceClass == HWDeviceClasses.USB_Stick) {
                            message += Environment.NewLine + FirmwareUpdateResources.USBStickFailedInfo;
                            SLedApplicationController.Instance.Disconnect();
                        }
                        this.currentTask.SetStateFailed(message);
                    }
                    this.overallProgressBar.Value++;
                    if(reason != slControlDevice.FirmwareUpdateResult.UserAborted) StartNextTask();
                }));
            }
        }

        /// <summary>
        /// Relies on currentTask being set. The update is paused while the question is shown; Yes
        /// aborts it and lets the wizard cancel, No resumes it and keeps the page open.
        /// </summary>
        private void UploadProgressPage_QueryCancel(object sender, CancelEventArgs e) {
            this.currentTask.Device.PauseFirmwareUpdate();
            if(MessageBox.Show(this, GlobalStrings.AbortFirmwareUpdateMsgBox_Question, GlobalStrings.AbortFirmwareUpdateMsgBox_Title, MessageBoxButtons.YesNo) == DialogResult.Yes) {
                this.currentTask.Device.AbortFirmwareUpdate();
                e.Cancel = false;
            } else {
                this.currentTask.Device.ResumeFirmwareUpdate();
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image keys waiting, running, ok, failed and skipped are the ones GetImageKey
        /// returns, and SetActive and QueryCancel are wired to this page's handlers.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadProgressPage));
            this.deviceProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblDeviceProgress = new System.Windows.Forms.Label();
            this.lstDeviceStates = new System.Windows.Forms.ListView();
            this.colDeviceName = new System.Windows.Forms.ColumnHeader();
            this.colOldVersion = new System.Windows.Forms.ColumnHeader();
            this.colNewVersion = new System.Windows.Forms.ColumnHeader();
            this.colResult = new System.Windows.Forms.ColumnHeader();
            this.ilStates2 = new System.Windows.Forms.ImageList(this.components);
            this.overallProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblOverallProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // deviceProgressBar
            // 
            resources.ApplyResources(this.deviceProgressBar, "deviceProgressBar");
            this.deviceProgressBar.Name = "deviceProgressBar";
            // 
            // lblDeviceProgress
            // 
            resources.ApplyResources(this.lblDeviceProgress, "lblDeviceProgress");
            this.lblDeviceProgress.Name = "lblDeviceProgress";
            // 
            // lstDeviceStates
            // 
            resources.ApplyResources(this.lstDeviceStates, "lstDeviceStates");
            this.lstDeviceStates.BackColor = System.Drawing.SystemColors.Control;
            this.lstDeviceStates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstDeviceStates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.colDeviceName,
                this.colOldVersion,
                this.colNewVersion,
                this.colResult});
            this.lstDeviceStates.FullRowSelect = true;
            this.lstDeviceStates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstDeviceStates.HideSelection = false;
            this.lstDeviceStates.MultiSelect = false;
            this.lstDeviceStates.Name = "lstDeviceStates";
            this.lstDeviceStates.ShowGroups = false;
            this.lstDeviceStates.SmallImageList = this.ilStates2;
            this.lstDeviceStates.UseCompatibleStateImageBehavior = false;
            this.lstDeviceStates.View = System.Windows.Forms.View.Details;
            // 
            // colDeviceName
            // 
            resources.ApplyResources(this.colDeviceName, "colDeviceName");
            // 
            // colOldVersion
            // 
            resources.ApplyResources(this.colOldVersion, "colOldVersion");
            // 
            // colNewVersion
            // 
            resources.ApplyResources(this.colNewVersion, "colNewVersion");
            // 
            // colResult
            // 
            resources.ApplyResources(this.colResult, "colResult");
            // 
            // ilStates2
            // 
            this.ilStates2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStates2.ImageStream")));
            this.ilStates2.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStates2.Images.SetKeyName(0, "waiting");
            this.ilStates2.Images.SetKeyName(1, "running");
            this.ilStates2.Images.SetKeyName(2, "ok");
            this.ilStates2.Images.SetKeyName(3, "failed");
            this.ilStates2.Images.SetKeyName(4, "warning");
            this.ilStates2.Images.SetKeyName(5, "skipped");
            // 
            // overallProgressBar
            // 
            resources.ApplyResources(this.overallProgressBar, "overallProgressBar");
            this.overallProgressBar.Name = "overallProgressBar";
            // 
            // lblOverallProgress
            // 
            resources.ApplyResources(this.lblOverallProgress, "lblOverallProgress");
            this.lblOverallProgress.Name = "lblOverallProgress";
            // 
            // UploadProgressPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.overallProgressBar);
            this.Controls.Add(this.lblOverallProgress);
            this.Controls.Add(this.lstDeviceStates);
            this.Controls.Add(this.deviceProgressBar);
            this.Controls.Add(this.lblDeviceProgress);
            this.Name = "UploadProgressPage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.UploadProgressPage_SetActive);
            this.QueryCancel += new System.ComponentModel.CancelEventHandler(this.UploadProgressPage_QueryCancel);
            this.Controls.SetChildIndex(this.lblDeviceProgress, 0);
            this.Controls.SetChildIndex(this.deviceProgressBar, 0);
            this.Controls.SetChildIndex(this.lstDeviceStates, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.lblOverallProgress, 0);
            this.Controls.SetChildIndex(this.overallProgressBar, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
