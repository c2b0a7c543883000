/*
 * Provides the opening page of an update wizard and a task that updates one device. BeginPage only
 * enables Next when shown. DeviceUpdateTask follows the device's property changes to keep its old
 * and new firmware versions and its state current. Execute starts the update on the device and
 * blocks until the device's finish callback or an abort handle fires. Each failure is counted and
 * timestamped so a caller can decide whether a retry is due.
 */
using System;
using System.Collections.Generic;
using BridaLio;
using Wizard.UI;
using System.Windows.Forms;
using SLedConfigurator.TaskProgress;
using System.Threading;
using BridaLio.Utils;
using BridaLio.FirmwareUpdate;

namespace SLedConfigurator.FirmwareUpdate.AutoUpdater {
    public class BeginPage : ExternalWizardPage {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;

        public BeginPage()
            : base() {
            InitializeComponent();
        }
        /// <summary>
        /// Only the Next button is enabled while this page is active.
        /// </summary>
        private void BeginPage_SetActive(object sender, System.ComponentModel.CancelEventArgs e) {
            SetWizardButtons(WizardButtons.Next);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeginPage));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Pictures.warning16;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // BeginPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Name = "BeginPage";
            resources.ApplyResources(this, "$this");
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.BeginPage_SetActive);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class DeviceUpdateTask : Task, IDisposable {
        /// <summary>
        /// Each failure restarts the stopwatch, so IsFailedRetryTimeoutElapsed turns true 60000 ms
        /// after the latest failure and stays false before any failure.
        /// </summary>
        private const int FAILED_RETRY_TIMEOUT = 60000; /// <summary>ms</summary>
        /// <summary>
        /// IsRetryCountExceeded compares strictly, so it becomes true only after the fourth
        /// failure.
        /// </summary>
        private const int MAX_RETRY_COUNT = 3; /// <summary>times</summary>

        /// <summary>Verbundenes Gerät</summary>
        public slControlDeviceListItem Device { get; private set; }
        /// <summary>Firmwareversion vor dem Aktualisierungsversuch</summary>
        public Version OldFWVersion { get; private set; }
        /// <summary>Firmwareversion nach dem Aktualisierungsversuch</summary>
        public Version NewFWVersion { get; private set; }

        /// <summary>War no kein erneuter Aktualisierungsversuch zulässig?</summary>
        public bool IsFailedRetryTimeoutElapsed { get { return failedRetryStopwatch.ElapsedMilliseconds >= FAILED_RETRY_TIMEOUT; } }
        /// <summary>Ist der maximale Aktualisierungsversuch übrschritten</summary>
        public bool IsRetryCountExceeded { get { return retryCount > MAX_RETRY_COUNT; } }

        /// <summary>Gibt an, ob die aktualisierung auf ein Aktualisierungsende wartet</summary>
        private ManualResetEvent updateFinishedEvent = new ManualResetEvent(false);
        /// <summary>Zeitmessung des Fehlschlags</summary>
        private System.Diagnostics.Stopwatch failedRetryStopwatch = new System.Diagnostics.Stopwatch();
        /// <summary>Anzahl durchgeführter Versuche zum Aktualisieren</summary>
        private int retryCount;

        /// <summary>
        /// Subscribes to the device's PropertyChanged and records the version found before any
        /// update; SetEmptyDevice and Dispose remove the subscription.
        /// </summary>
        public DeviceUpdateTask(slControlDeviceListItem device)
            : base(device.Device, true) {
            if(device == null) throw new ArgumentNullException("device");
            this.Device = device;
            Device.Device.PropertyChanged += Device_PropertyChanged;
            OldFWVersion = device.Device.FirmwareVersion;
        }

        /// <summary>
        /// A FirmwareVersion change is stored as NewFWVersion once Successful, or refreshes
        /// OldFWVersion while still Pending. IsOnline is not forwarded: going offline marks the
        /// task Ignored, and coming back online resets an Aborted, Failed, Ignored or Skipped task
        /// to Pending so it can run again.
        /// </summary>
        private void Device_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            bool update = false;
            switch (e.PropertyName) {
                case "Name": update = true; break;
                case "FirmwareVersion": if(State == TaskStates.Successful) NewFWVersion = Device.Device.FirmwareVersion; else if(State == TaskStates.Pending) OldFWVersion = Device.Device.FirmwareVersion; update = true; break;
                case "IsOnline": if(!Device.IsOnline) SetStateIgnored(Resources.DeviceNoLongerAvailable); else if(State == TaskStates.Aborted || State == TaskStates.Failed || State == TaskStates.Ignored || State == TaskStates.Skipped) SetStatePending(); break;
            }
            if(update) NotifyPropertyChanged(e.PropertyName);
        }
        private void FirmwareUpdateProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
            SetProgress((byte)e.ProgressPercentage, e.UserState.ToString());
        }
        /// <summary>
        /// Successful also records the new version, UserAborted becomes Aborted, and every other
        /// result becomes Failed with the device's message. The event is set last so Execute wakes
        /// only after the state is recorded.
        /// </summary>
        private void FirmwareUpdateFinished(slControlDevice sender, slControlDevice.FirmwareUpdateResult reason, string message) {
            switch (reason) {
                case slControlDevice.FirmwareUpdateResult.Successful:
                    NewFWVersion = Device.Device.FirmwareVersion;
                    NotifyPropertyChanged("FirmwareVersion");
                    SetStateSuccessful();
                    break;
                case slControlDevice.FirmwareUpdateResult.UserAborted:
                    SetStateAborted();
                    break;
                default:
                    SetStateFailed(message);
                    break;
            }
            updateFinishedEvent.Set();
        }

        /// <summary>
        /// A task still Pending is marked Ignored because it has no device left to run on; other
        /// states are kept.
        /// </summary>
        internal void SetEmptyDevice() {
            if(Device != null) Device.Device.PropertyChanged -= Device_PropertyChanged;
            Device = null;
            if(State == TaskStates.Pending) SetStateIgnored(Resources.DeviceNoLongerAvailable);
        }
        /// <summary>
        /// Drops the old subscription first, points the base task's Item at the new device,
        /// re-reads the old version and resets to Pending, raising Name and OldFWVersion so bound
        /// rows refresh.
        /// </summary>
        internal void SetDevice(slControlDeviceListItem device) {
            SetEmptyDevice();
            Device = device;
            Item = device.Device;
            Device.Device.PropertyChanged += Device_PropertyChanged;
            NotifyPropertyChanged("Name");
            OldFWVersion = device.Device.FirmwareVersion;
            NotifyPropertyChanged("OldFWVersion");
            SetStatePending();
        }

        /// <summary>
        /// Führt die Aktualisierung durch
        /// </summary>
        /// <param name="firmware">Zu ladende Firmware</param>
        /// <param name="abortHandle">Dieses Handle signalisiert eine Abbruchanforderung durch die GUI</param>
        /// <returns>True wenn die Aktualisierung erfolgreich verlaufen ist</returns>
        public bool Execute(slControlDeviceFirmware firmware, WaitHandle abortHandle) {
            // Runs only for a Pending or InProgress task on an online device; every other case
            // becomes Ignored and returns false.
            slControlDevice d = Device != null ? Device.Device : null;
            if(d == null || !d.IsOnline || (State != TaskStates.Pending && State != TaskStates.InProgress)) {
                SetStateIgnored(Resources.DeviceNoLongerAvailable);
                return false;
            }

            // Reset before starting so a signal left over from an earlier run cannot end this wait
            // at once.
            updateFinishedEvent.Reset();
            d.StartFirmwareUpdate(firmware, FirmwareUpdateProgressChanged, FirmwareUpdateFinished, slControlDevice.FirmwareUploadCompressionPreference.Auto);
            // WaitAny returns the lowest signalled index, so if both handles are set the finished
            // event wins and the result is read from State.
            if(WaitHandle.WaitAny(new WaitHandle[] { updateFinishedEvent, abortHandle }) == 1) { // 1 falls auf abortHandle gewartet wird
                d.AbortFirmwareUpdate(); // dann soll noch die Aktualisierung unterbrochen werden
                // Gives FirmwareUpdateFinished up to 2000 ms to record Aborted; the result is
                // false either way.
                updateFinishedEvent.WaitOne(2000); // nun warten auf das FirmwareUpdateFinished
                return false;
            }

            return State==TaskStates.Successful;
        }

        /// <summary>
        /// Besides setting the base state, every failure restarts the retry stopwatch and adds one
        /// to retryCount.
        /// </summary>
        public override void SetStateFailed(string failedMsg) {
            base.SetStateFailed(failedMsg);
            this.failedRetryStopwatch.Restart();
            retryCount++;
        }

        /// <summary>
        /// Matching is case-insensitive; the keys match the Name values from GetColumns, and Name
        /// falls through to the base task.
        /// </summary>
        public override object GetColumnValue(string columnName) {
            switch (columnName.ToUpper()) {
                case "OLDFWVERSION": return this.OldFWVersion;
                case "NEWFWVERSION": return NewFWVersion;
                case "STATETEXT": return GetStateText();
                default: return base.GetColumnValue(columnName);
            }
        }
        public static ColumnHeader[] GetColumns() {
            List<ColumnHeader> cols = new List<ColumnHeader>(new ColumnHeader[]{
                new ColumnHeader(){ Name="Name", Text=Resources.ColumnText_Name, Width=150},
                new ColumnHeader(){ Name="OldFWVersion", Text=Resources.ColumnText_OldFWVersion, Width=80, TextAlign=HorizontalAlignment.Center},
                new ColumnHeader(){ Name="NewFWVersion", Text=Resources.ColumnText_NewFWVersion, Width=80, TextAlign=HorizontalAlignment.Center},
                new ColumnHeader(){ Name="StateText", Text=Resources.ColumnText_State, Width=200},
            });
            return cols.ToArray();
        }

        /// <summary>
        /// Only unhooks from the device, which also turns a Pending task Ignored.
        /// </summary>
        public void Dispose() {
            this.SetEmptyDevice();
        }
    }
}
