/*
 * Shows and edits a device's ambient brightness sensor settings: master or slave role, sensor on
 * or off, filtering and sync timeout. The constructor copies the device's values into an embedded
 * sensor control, limited by the device's capabilities, and any change the control reports enables
 * Apply. Apply, or OK with pending changes, uploads the values under a progress dialog, and OK
 * closes only if that upload succeeds. While the dialog is open, it blocks removal of its device
 * from the application's known-device list.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BridaLio;
using System;
using evneRo;
using static evraZo.WinForms.BrightnessSensor.BrightnessSensorControl;
using evraZo.WinForms.Progress;

namespace evraZo.WinForms.BrightnessSensor
{
    public class BrightnessSensorDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// The device being edited, read by LoadValues and written by SaveValues_Worker. It is null
        /// when the parameterless constructor is used, and SaveValues_Worker then writes nothing.
        /// </summary>
        slControlDevice device;
        private System.ComponentModel.IContainer components;
        private BrightnessSensorControl brightnessSensorControl;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;

        /// <summary>
        /// The Apply button's enabled state is the only dirty flag, so enabling or disabling Apply
        /// elsewhere changes what OK saves.
        /// </summary>
        private bool ChangedState
        {
            get { return btnApply.Enabled; }
            set
            {
                if (btnApply.Enabled != value)
                {
                    btnApply.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Set once by the constructor and passed on to the control in LoadValues.
        /// </summary>
        private bool ServiceMode { get; set; }

        /// <summary>
        /// Parameterless constructor; it leaves device unset.
        /// </summary>
        public BrightnessSensorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The device must be non-null, because LoadValues reads its Capabilities without a check.
        /// </summary>
        public BrightnessSensorDialog(slControlDevice device, bool serviceMode) : this()
        {
            this.device = device;
            this.ServiceMode = serviceMode;
            LoadValues();
            // This handler is registered on an application-wide singleton. It must be removed in
            // FormClosed, or the singleton keeps this dialog alive and keeps vetoing removal.
            BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved += KnownDevices_BeforeItemRemoved;
        }

        private void LoadValues()
        {
            this.brightnessSensorControl.ServiceMode = ServiceMode;

            // These three flags decide which settings the control offers. SaveValues_Worker checks
            // the same flags, so an unsupported setting is neither loaded nor written.
            this.brightnessSensorControl.SupportsOffMode = device.Capabilities.SupportsDisablingLocalEnvBrightnessSensor;
            this.brightnessSensorControl.SupportsFiltering = device.Capabilities.SupportsDisablingLocalEnvBrightnessSensorFilter;
            this.brightnessSensorControl.SupportsTimeout = device.Capabilities.SupportsLocalEnvBrightnessSensorSyncTimeout;

            // The device's boolean maps onto the two modes, and SaveValues_Worker maps them back:
            // only Master writes true.
            if (device.IsEnvBrightnessMaster)
            {
                this.brightnessSensorControl.Mode = EnvBrightnessSensorConfig.Master;
            }
            else
            {
                this.brightnessSensorControl.Mode = EnvBrightnessSensorConfig.Slave;
            }

            // Without off-mode support the sensor is always shown as enabled, whatever the device
            // reports. SaveValues_Worker matches this by always writing true.
            if (!this.brightnessSensorControl.SupportsOffMode || device.IsEnvBrightnessSensorActive)
            {
                this.brightnessSensorControl.Sensor = EnvBrightnessSensorSensor.Enabled;
            }
            else
            {
                this.brightnessSensorControl.Sensor = EnvBrightnessSensorSensor.Disabled;
            }

            if (this.brightnessSensorControl.SupportsFiltering)
            {
                // The device value is a plain bool, while the control holds a nullable one.
                brightnessSensorControl.Filtering = device.IsEnvBrightnessSensorFiltering;
            }

            if (brightnessSensorControl.SupportsTimeout)
            {
                // The timeout is loaded only when an operation mode exists. Otherwise the control
                // keeps its previous Timeout.
                if (device?.LedOperationMode != null)
                {
                    brightnessSensorControl.Timeout = device.LedOperationMode.EnvBrightnessSyncTimeout;
                }
            }

            // Setting the control's properties above raises PropertyChanged, which enables Apply.
            // Resetting here makes a freshly loaded dialog start unchanged.
            ChangedState = false;
        }

        private bool SaveValues()
        {
            DialogResult dialogResult = DialogResult.None;
            try
            {
                // The upload runs as a task shown in a progress dialog, and its DialogResult is
                // the success signal. An exception from it is reported with its message in an
                // error box.
                dialogResult = ProgressDialog.ExecuteTaskAndShow(this, Resources.UploadingBrightnessSensorConfig, ProgressDialog.IconTypes.USBStickSending, () => { SaveValues_Worker(); });
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (dialogResult == DialogResult.OK)
            {
                // Clearing the flag disables Apply, so OK will not upload the same values again.
                ChangedState = false;
            }

            // Any result other than OK counts as failure, including an exception, where
            // dialogResult stays None. Apply then stays enabled.
            return dialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Device properties are written only on the UI thread. When called from any other thread,
        /// the call is marshalled there with Invoke and this invocation waits until it completes.
        /// </summary>
        private void SaveValues_Worker()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { SaveValues_Worker(); }));
                return;
            }

            if (device != null)
            {
                // Any mode other than Master writes false.
                device.IsEnvBrightnessMaster = this.brightnessSensorControl.Mode == EnvBrightnessSensorConfig.Master;

                if (!this.brightnessSensorControl.SupportsOffMode)
                {
                    // This matches LoadValues, which always shows the sensor as enabled when
                    // off-mode is not supported.
                    device.IsEnvBrightnessSensorActive = true;
                }
                else
                {
                    device.IsEnvBrightnessSensorActive = this.brightnessSensorControl.Sensor == EnvBrightnessSensorSensor.Enabled;
                }
                if (brightnessSensorControl.SupportsFiltering)
                {
                    // A null Filtering leaves the device's current filtering setting
                    // untouched.
                    if (this.brightnessSensorControl.Filtering.HasValue)
                    {
                        device.IsEnvBrightnessSensorFiltering = this.brightnessSensorControl.Filtering.Value;
                    }
                }
                if (brightnessSensorControl.SupportsTimeout)
                {
                    if (this.brightnessSensorControl.Timeout.HasValue)
                    {
                        // The timeout is changed on a copy and the whole mode is assigned
                        // back, so the LedOperationMode setter sees the change. Editing the
                        // returned object in place would bypass that setter.
                        var tempOpMode = device.LedOperationMode.Clone();
                        tempOpMode.EnvBrightnessSyncTimeout = this.brightnessSensorControl.Timeout.Value;
                        device.LedOperationMode = tempOpMode;
                    }
                }
            }
        }

        /// <summary>
        /// Vetoes removal of the device being edited, while leaving removal of other devices alone.
        /// </summary>
        private void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel)
        {
            // The check uses == against this dialog's device. A removal of any other item leaves
            // cancel as it was passed in.
            if (item.Device == device)
            {
                cancel = true;
            }
        }

        /// <summary>
        /// FormClosed fires however the dialog closes, whether by OK, Cancel or the window's close
        /// box, so the handler is removed on every path.
        /// </summary>
        private void BrightnessSensorDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved -= KnownDevices_BeforeItemRemoved;
        }

        /// <summary>
        /// A change to any of the control's properties marks the dialog dirty, whichever property
        /// it is.
        /// </summary>
        private void brightnessSensorControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ChangedState = true;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // The result is not used here. After a failed upload Apply stays enabled, so the user
            // can retry.
            SaveValues();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (ChangedState)
            {
                var result = SaveValues();
                // On a failed upload the dialog stays open, so the user's edits are kept.
                if (!result)
                    return;
            }
            // Assigning DialogResult closes the modal form. With no pending changes, OK closes
            // without uploading.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The components container owns the table layout panel, which was created with it, so that
        /// panel is disposed here too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The sensor control spans all six columns of row 0, with OK, Cancel and Apply in row 1.
        /// Cancel closes the form through its DialogResult and has no Click handler. The Supports
        /// flags start false until LoadValues sets them. The control's PropertyChanged drives
        /// ChangedState, and FormClosed removes the singleton handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrightnessSensorDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.brightnessSensorControl = new evraZo.WinForms.BrightnessSensor.BrightnessSensorControl();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnOk, 1, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.brightnessSensorControl, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnApply, 5, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnCancel, 3, 1);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // brightnessSensorControl
            // 
            resources.ApplyResources(this.brightnessSensorControl, "brightnessSensorControl");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.brightnessSensorControl, 6);
            this.brightnessSensorControl.Name = "brightnessSensorControl";
            this.brightnessSensorControl.ServiceMode = false;
            this.brightnessSensorControl.SupportsFiltering = false;
            this.brightnessSensorControl.SupportsOffMode = false;
            this.brightnessSensorControl.SupportsTimeout = false;
            this.brightnessSensorControl.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.brightnessSensorControl_PropertyChanged);
            // 
            // BrightnessSensorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BrightnessSensorDialog";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BrightnessSensorDialog_FormClosed);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
