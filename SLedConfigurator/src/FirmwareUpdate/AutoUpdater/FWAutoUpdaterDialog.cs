/*
 * Runs firmware updates for known devices through one FirmwareUpdateController and shows their
 * progress in a task list bound to the controller's task manager. The constructor picks the
 * layout. In service mode the user picks a file or ticks the "latest" box. Otherwise the bundled
 * Gen1 and Gen2 versions are looked up and shown, and the dialog closes itself if either is
 * missing. Start asks Windows to keep the system awake and saves the previous state in
 * fPreviousExecutionState; Stop and FormClosed restore it. LoadFW sets
 * updateController.NewFirmware, which the enable logic and the info buttons then read.
 */
namespace SLedConfigurator.FirmwareUpdate.AutoUpdater
{
    using Logging;
    using SLedConfigurator.FirmwareManagement;
    using SLedConfigurator.TaskProgress;
    using BridaLio;
    using BridaLio.FirmwareUpdate;
    using BridaLio.Utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that runs firmware updates for all known devices and keeps the system awake while
    /// they run. In service mode a user-picked file or "latest" is used; otherwise only the bundled
    /// per-generation versions are shown.
    /// </summary>
    public class FWAutoUpdaterDialog : Form
    {
        /// <summary>
        /// Win32 SetThreadExecutionState flags. ES_CONTINUOUS keeps the request active until it is
        /// replaced, so it is not needed again for each update.
        /// </summary>
        public const uint ES_CONTINUOUS = 2147483648;
        /// <summary>
        /// Combined with ES_CONTINUOUS, this keeps the system from sleeping while updates run; on
        /// its own it does not keep the display on.
        /// </summary>
        public const uint ES_SYSTEM_REQUIRED = 1;
        /// <summary>
        /// The state returned by the first successful call, restored on disable. Zero means
        /// prevention is not active or the call failed.
        /// </summary>
        private uint fPreviousExecutionState;
        /// <summary>
        /// Created once in the constructor and used by every handler; it owns the task manager, the
        /// chosen firmware and the Start/Stop calls.
        /// </summary>
        private FirmwareUpdateController updateController;

        /// <summary>
        /// Bundled firmware for the LightPoint class. It is read only by the constructor text and
        /// btnFirmwareGen1_Click.
        /// </summary>
        private FirmwareVersion m_gen1Firmware;

        /// <summary>
        /// Both bundled versions stay null in service mode. The click handlers below guard for
        /// that.
        /// </summary>
        private FirmwareVersion m_gen2Firmware;

        /// <summary>
        /// Owns the two table panels, which are created with it, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SLedConfigurator.TaskProgress.TaskProgressList taskProgressList;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnClose;
        private evneRo.FlatButton btnInfo;
        private evneRo.FlatButton btnStart;
        private evneRo.FlatButton btnStop;
        private System.Windows.Forms.PictureBox picRunning;
        private evneRo.FlatCheckBox cbxUpdateAllToLatest;
        private evneRo.FlatButton btnFirmware;
        private evneRo.DoubleBufferedTableLayoutPanel tableFirmwareSelection;
        private evneRo.FlatButton btnUpload;
        private evneRo.DoubleBufferedTableLayoutPanel tableFirmwareVersions;
        private System.Windows.Forms.Label lblAutoUpdateInfo;
        private evneRo.FlatButton btnFirmwareGen2;
        private evneRo.FlatButton btnFirmwareGen1;

        /// <summary>
        /// Returns the thread's previous execution state, or zero if the call fails, which is why
        /// zero doubles as "not held" in fPreviousExecutionState.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
        public static extern uint SetThreadExecutionState(uint esFlags);

        /// <summary>
        /// This is idempotent. A second Start while the state is held keeps the first saved state,
        /// so disabling restores the state from before the first call.
        /// </summary>
        private bool EnableStandbyPrevention()
        {
            // A saved state already exists, so the request is still active and nothing needs
            // calling.
            if (fPreviousExecutionState != 0)
            {
                return true;
            }

            fPreviousExecutionState = SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED);
            if (fPreviousExecutionState == 0)
            {
                Log.Warning("Could not set the thread execution state to prevent system standby");
            }

            // True only when the request is now held. A failed call leaves the field at zero, so
            // the next Start tries again.
            return fPreviousExecutionState != 0;
        }

        private void DisableStandbyPrevention()
        {
            if (fPreviousExecutionState != 0)
            {
                // Restores the saved flags instead of only clearing ours, so any earlier request
                // from this thread survives.
                SetThreadExecutionState(fPreviousExecutionState);
            }
            // Reset even on failure, so the next enable calls the API again.
            fPreviousExecutionState = 0;
        }

        public FWAutoUpdaterDialog(bool serviceMode)
        {
            InitializeComponent();
            // The controller works on the device list held by the application-wide singleton, so
            // this dialog updates the same devices the rest of the program knows.
            this.updateController = new FirmwareUpdateController(BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevicesManager);

            this.openFileDialog1.InitialDirectory = FirmwareVersionHelper.FirmwareDirectory;

            // Binding here lets the list show and track the tasks the controller creates on Start.
            this.taskProgressList.TaskManager = this.updateController.TaskManager;

            // The two modes show disjoint controls: service mode hides the bundled versions, and
            // normal mode hides the file picker and upload button.
            if (serviceMode)
            {
                this.tableFirmwareVersions.Visible = false;
            }
            else
            {
                this.tableFirmwareSelection.Visible = false;
                this.btnUpload.Visible = false;

                // Each generation is looked up by device class alone; either lookup may return
                // null if no bundled file exists.
                m_gen1Firmware = FirmwareDownloadController.Instance.GetFirmware(HWDeviceClasses.LightPoint, HWDeviceTypes.Unknown, ExternalDeviceType.None);
                m_gen2Firmware = FirmwareDownloadController.Instance.GetFirmware(HWDeviceClasses.LightPointGen2, HWDeviceTypes.Unknown, ExternalDeviceType.None);
                if (m_gen1Firmware == null || m_gen2Firmware == null)
                {
                    MessageBox.Show(Resources.FirmwareMissing, Resources.FirmwareMissingCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Close cannot take effect before the form is shown, so it is deferred to
                    // Load. The return skips the button texts, which would dereference null.
                    Load += (o, s) => { Close(); return; };
                    return;
                }

                // The button texts show the bundled version numbers so the user sees what will be
                // flashed.
                btnFirmwareGen1.Text = "Gen1 Firmware: V" + m_gen1Firmware.Version.ToFirmwareString();
                btnFirmwareGen2.Text = "Gen2 Firmware: V" + m_gen2Firmware.Version.ToFirmwareString();
            }
            // A name that is not an existing file clears NewFirmware and shows the "no firmware"
            // text.
            LoadFW(string.Empty);
        }

        private void FWAutoUpdaterTestDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Also runs when the window is closed during an update, so the system is not left
            // awake and the tasks do not keep running.
            DisableStandbyPrevention();
            updateController.Stop();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            EnableStandbyPrevention();
            // Read from the box at each Start, so toggling it while updates run has no effect
            // until the next Start.
            updateController.UpdateAllDevices = cbxUpdateAllToLatest.Checked;
            // Aborted tasks from an earlier Stop are reset before Start, so they run again.
            // UpdateAllDevices must be set first, because Start reads it.
            updateController.TaskManager.RestartAborted();
            updateController.Start();

            // Start and Stop swap visibility, so only the action that fits the current state is
            // offered. The wait wheel shows while updates are active.
            btnStart.Visible = false;
            btnStop.Visible = true;
            picRunning.Enabled = true;
            picRunning.Visible = true;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Standby prevention is released before stopping, so it is dropped even if Stop takes
            // a while.
            DisableStandbyPrevention();
            updateController.Stop();

            btnStart.Visible = true;
            btnStop.Visible = false;
            picRunning.Enabled = false;
            picRunning.Visible = false;
        }

        private void LoadFW(string fileName)
        {
            // A null, empty or missing path all take the else branch. For example, the constructor
            // passes "", which File.Exists rejects, so NewFirmware becomes null.
            if (fileName != null && File.Exists(fileName))
            {
                slControlDeviceFirmware fw = slControlDeviceFirmware.LoadFromFile(fileName);
                this.updateController.NewFirmware = fw;
                // SelectedFWText is a format string whose first placeholder receives the version,
                // for example "V" plus the result of ToFirmwareString.
                this.btnFirmware.Text = string.Format(Resources.SelectedFWText, fw.Version.ToFirmwareString());
            }
            else
            {
                this.updateController.NewFirmware = null;
                this.btnFirmware.Text = Resources.NoSelectedFWText;
            }
        }

        private void btnFirmware_Click(object sender, EventArgs e)
        {
            // The checkbox and upload handlers enable this button only while LoadFW has stored a
            // firmware.
            FirmwareInfoDialog firmwareInfoDialog = new FirmwareInfoDialog(this.updateController.NewFirmware);
            firmwareInfoDialog.ShowDialog();
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Resources.AssistantInfoMsgBox_Text, Resources.AssistantInfoMsgBox_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void taskProgressList_Load(object sender, EventArgs e)
        {
            // Column widths are fitted once the list is loaded.
            this.taskProgressList.AutoResizeListView();
        }

        /// <summary>
        /// Worked cases: checked with no file gives Start on, upload off and info off. Unchecked
        /// with no file gives Start off and upload on. Unchecked with a file gives all three on.
        /// </summary>
        private void cbxUpdateAllToLatest_CheckedChanged(object sender, EventArgs e)
        {
            var loadLatest = this.cbxUpdateAllToLatest.Checked;
            // Start needs either the latest mode or a loaded file. The info button only applies to
            // a loaded file.
            this.btnStart.Enabled = loadLatest || this.updateController.NewFirmware != null;
            this.btnUpload.Enabled = !loadLatest;
            this.btnFirmware.Enabled = !loadLatest && this.updateController.NewFirmware != null;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Shown with this form as owner, so it stays modal over the dialog.
            if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.LoadFW(this.openFileDialog1.FileName);
                // Null here means the chosen path did not exist when LoadFW checked it, so no info
                // dialog opens.
                if (this.updateController.NewFirmware != null)
                {
                    FirmwareInfoDialog firmwareInfoDialog = new FirmwareInfoDialog(this.updateController.NewFirmware);
                    firmwareInfoDialog.ShowDialog();
                }
            }
            // Runs even if the file dialog was cancelled, so the buttons match the current
            // selection.
            this.btnFirmware.Enabled = this.updateController.NewFirmware != null;
            this.btnStart.Enabled = this.updateController.NewFirmware != null || this.cbxUpdateAllToLatest.Checked;
        }

        private void btnFirmwareGen1_Click(object sender, EventArgs e)
        {
            string path = m_gen1Firmware?.Path;
            // File.Exists returns false for null, which covers service mode, where no bundled
            // version is loaded.
            if (File.Exists(path))
            {
                // The file is read from disk again on every click, not cached from the
                // constructor.
                FirmwareInfoDialog firmwareInfoDialog = new FirmwareInfoDialog(slControlDeviceFirmware.LoadFromFile(path));
                firmwareInfoDialog.ShowDialog();
            }
        }

        private void btnFirmwareGen2_Click(object sender, EventArgs e)
        {
            string path = m_gen2Firmware?.Path;
            // Same guard as the Gen1 handler: a null path in service mode skips the dialog.
            if (File.Exists(path))
            {
                FirmwareInfoDialog firmwareInfoDialog = new FirmwareInfoDialog(slControlDeviceFirmware.LoadFromFile(path));
                firmwareInfoDialog.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container holds only non-control parts; the child controls are
            // disposed by the base Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies texts, sizes and positions from the form's resources.
        /// cbxUpdateAllToLatest is set to checked before its CheckedChanged handler is attached, so
        /// that handler does not run during construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FWAutoUpdaterDialog));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnClose = new System.Windows.Forms.Button();
            this.picRunning = new System.Windows.Forms.PictureBox();
            this.btnUpload = new evneRo.FlatButton();
            this.tableFirmwareSelection = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.btnFirmware = new evneRo.FlatButton();
            this.cbxUpdateAllToLatest = new evneRo.FlatCheckBox();
            this.btnInfo = new evneRo.FlatButton();
            this.taskProgressList = new SLedConfigurator.TaskProgress.TaskProgressList();
            this.btnStart = new evneRo.FlatButton();
            this.btnStop = new evneRo.FlatButton();
            this.tableFirmwareVersions = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblAutoUpdateInfo = new System.Windows.Forms.Label();
            this.btnFirmwareGen1 = new evneRo.FlatButton();
            this.btnFirmwareGen2 = new evneRo.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.picRunning)).BeginInit();
            this.tableFirmwareSelection.SuspendLayout();
            this.tableFirmwareVersions.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "iLightFW";
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // picRunning
            // 
            resources.ApplyResources(this.picRunning, "picRunning");
            this.picRunning.Image = global::Pictures.WaitWheel32;
            this.picRunning.Name = "picRunning";
            this.picRunning.TabStop = false;
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.Color.Transparent;
            this.btnUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpload.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnUpload.Image = global::Pictures.UploadConfig32;
            this.btnUpload.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnUpload.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnUpload.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnUpload.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // tableFirmwareSelection
            // 
            resources.ApplyResources(this.tableFirmwareSelection, "tableFirmwareSelection");
            this.tableFirmwareSelection.Controls.Add(this.btnFirmware, 0, 2);
            this.tableFirmwareSelection.Controls.Add(this.cbxUpdateAllToLatest, 0, 0);
            this.tableFirmwareSelection.Name = "tableFirmwareSelection";
            // 
            // btnFirmware
            // 
            this.btnFirmware.BackColor = System.Drawing.Color.Transparent;
            this.btnFirmware.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFirmware.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnFirmware, "btnFirmware");
            this.btnFirmware.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnFirmware.Image = global::Pictures.firmware24;
            this.btnFirmware.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnFirmware.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnFirmware.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnFirmware.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnFirmware.Name = "btnFirmware";
            this.btnFirmware.UseVisualStyleBackColor = false;
            this.btnFirmware.Click += new System.EventHandler(this.btnFirmware_Click);
            // 
            // cbxUpdateAllToLatest
            // 
            this.cbxUpdateAllToLatest.BackColor = System.Drawing.Color.Transparent;
            this.cbxUpdateAllToLatest.Checked = true;
            this.cbxUpdateAllToLatest.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxUpdateAllToLatest.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.cbxUpdateAllToLatest, "cbxUpdateAllToLatest");
            this.cbxUpdateAllToLatest.DisabledForeColor = System.Drawing.Color.Gray;
            this.cbxUpdateAllToLatest.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.cbxUpdateAllToLatest.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.cbxUpdateAllToLatest.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.cbxUpdateAllToLatest.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.cbxUpdateAllToLatest.Name = "cbxUpdateAllToLatest";
            this.cbxUpdateAllToLatest.UseVisualStyleBackColor = false;
            this.cbxUpdateAllToLatest.CheckedChanged += new System.EventHandler(this.cbxUpdateAllToLatest_CheckedChanged);
            // 
            // btnInfo
            // 
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfo.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnInfo.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnInfo.Image = global::Pictures.info24;
            this.btnInfo.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnInfo.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnInfo.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnInfo.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.UseVisualStyleBackColor = false;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // taskProgressList
            // 
            resources.ApplyResources(this.taskProgressList, "taskProgressList");
            this.taskProgressList.Name = "taskProgressList";
            this.taskProgressList.ShowTaskProgress = false;
            this.taskProgressList.TaskManager = null;
            this.taskProgressList.Load += new System.EventHandler(this.taskProgressList_Load);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStart.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnStart.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnStart.Image = global::Pictures.play24;
            this.btnStart.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnStart.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnStart.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnStart.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStop.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnStop.Image = global::Pictures.stop24;
            this.btnStop.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnStop.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnStop.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnStop.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // tableFirmwareVersions
            // 
            resources.ApplyResources(this.tableFirmwareVersions, "tableFirmwareVersions");
            this.tableFirmwareVersions.Controls.Add(this.btnFirmwareGen2, 1, 1);
            this.tableFirmwareVersions.Controls.Add(this.btnFirmwareGen1, 0, 1);
            this.tableFirmwareVersions.Controls.Add(this.lblAutoUpdateInfo, 0, 0);
            this.tableFirmwareVersions.Name = "tableFirmwareVersions";
            // 
            // lblAutoUpdateInfo
            // 
            resources.ApplyResources(this.lblAutoUpdateInfo, "lblAutoUpdateInfo");
            this.tableFirmwareVersions.SetColumnSpan(this.lblAutoUpdateInfo, 2);
            this.lblAutoUpdateInfo.Name = "lblAutoUpdateInfo";
            // 
            // btnFirmwareGen1
            // 
            this.btnFirmwareGen1.BackColor = System.Drawing.Color.Transparent;
            this.btnFirmwareGen1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFirmwareGen1.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnFirmwareGen1, "btnFirmwareGen1");
            this.btnFirmwareGen1.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnFirmwareGen1.Image = global::Pictures.firmware24;
            this.btnFirmwareGen1.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnFirmwareGen1.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnFirmwareGen1.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnFirmwareGen1.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnFirmwareGen1.Name = "btnFirmwareGen1";
            this.btnFirmwareGen1.UseVisualStyleBackColor = false;
            this.btnFirmwareGen1.Click += new System.EventHandler(this.btnFirmwareGen1_Click);
            // 
            // btnFirmwareGen2
            // 
            this.btnFirmwareGen2.BackColor = System.Drawing.Color.Transparent;
            this.btnFirmwareGen2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFirmwareGen2.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnFirmwareGen2, "btnFirmwareGen2");
            this.btnFirmwareGen2.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnFirmwareGen2.Image = global::Pictures.firmware24;
            this.btnFirmwareGen2.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnFirmwareGen2.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnFirmwareGen2.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnFirmwareGen2.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnFirmwareGen2.Name = "btnFirmwareGen2";
            this.btnFirmwareGen2.UseVisualStyleBackColor = false;
            this.btnFirmwareGen2.Click += new System.EventHandler(this.btnFirmwareGen2_Click);
            // 
            // FWAutoUpdaterDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableFirmwareVersions);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.tableFirmwareSelection);
            this.Controls.Add(this.picRunning);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.taskProgressList);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnStop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FWAutoUpdaterDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FWAutoUpdaterTestDialog_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picRunning)).EndInit();
            this.tableFirmwareSelection.ResumeLayout(false);
            this.tableFirmwareVersions.ResumeLayout(false);
            this.tableFirmwareVersions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
