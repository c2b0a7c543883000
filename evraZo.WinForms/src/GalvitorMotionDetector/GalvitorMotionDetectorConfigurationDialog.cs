/*
 * Lets the user edit a Galvitor motion sensor's settings for two zones: each zone has an on/off
 * checkbox, an always-trigger checkbox and a sensitivity slider. The constructor clones the
 * sensor's config into a working copy, and DefineBindings ties the controls to that copy through a
 * BindingSource. Each change raised by the BindingSource goes to ControlChanged, which refreshes
 * the controls and enables Apply. RefreshVisibility derives enabled states, row heights, the
 * sensor picture and the slider colours from the working copy. Apply and OK upload a clone of the
 * working copy behind a progress dialog. While its form is open, the dialog blocks removal of its
 * device from the application's known-device list.
 */
using evraZo.WinForms.Progress;
using BridaLio;
using BridaLio.Sensors;
using BridaLio.Sensors.Galvitor;
using BridaLio.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace evraZo.WinForms.GalvitorMotionDetector
{
    public partial class GalvitorMotionDetectorConfigurationDialog : Form
    {
        /// <summary>
        /// Owner of the sensor; it is read only to recognise this device in removal requests.
        /// </summary>
        slControlDevice device;
        GalvitorMotionSensor sensor;
        // The dialog edits the two radar zones of a GalvitorOne; other configs give no working copy.
        GalvitorOneConfig sensorConfigWorkingCopy;

        /// <summary>
        /// Recreated on every DefineBindings call, so after a restore the controls follow the new
        /// working copy.
        /// </summary>
        BindingSource bs;
        /// <summary>
        /// Row heights as laid out by the designer, captured before any row is collapsed, so
        /// ChangeControlVisibility can give a hidden row its original height back.
        /// </summary>
        float[] heightCollection;
        /// <summary>
        /// Set only in the constructor: if either zone had always-trigger on when the dialog
        /// opened, both always-trigger checkboxes stay visible outside service mode, even after the
        /// user unchecks them or restores defaults.
        /// </summary>
        bool alwaysShowZeroDbCheckbox;

        /// <summary>
        /// When true, the always-trigger checkboxes and the dB readouts with their labels are
        /// shown; otherwise their rows are collapsed.
        /// </summary>
        bool ServiceMode { get; set; } = false;

        /// <summary>
        /// The Apply button's Enabled state is the dirty flag itself, so there is no separate field
        /// to keep in sync with the button.
        /// </summary>
        bool ChangedState
        {
            get
            {
                return btnApply.Enabled;
            }
            set
            {
                if (btnApply.Enabled != value)
                {
                    btnApply.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Builds the controls only; the working copy stays null and nothing is bound.
        /// </summary>
        public GalvitorMotionDetectorConfigurationDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null device, or one whose external device is not a GalvitorMotionSensor, yields a null
        /// sensor, which the chained constructor answers by disposing the form.
        /// </summary>
        public GalvitorMotionDetectorConfigurationDialog(slControlDevice device, bool serviceMode = false)
            : this(device?.ExternalDevice as GalvitorMotionSensor, serviceMode)
        {
        }

        public GalvitorMotionDetectorConfigurationDialog(GalvitorMotionSensor sensor, bool serviceMode = false) : this()
        {
            this.sensor = sensor;
            this.device = sensor?.Owner;
            this.ServiceMode = serviceMode;
            // The dialog edits a clone, so the device's config stays untouched until a save. The
            // clone is null when there is no sensor or its config has no two radar zones.
            this.sensorConfigWorkingCopy = sensor?.Config?.Clone() as GalvitorOneConfig;

            // The caller receives a disposed form; the removal handler has not been registered
            // yet, so there is nothing to unregister.
            if (this.sensorConfigWorkingCopy == null)
            {
                Dispose();
                return;
            }

            // initialize the heightCollection table containing the height of all row styles
            this.heightCollection = new float[this.tableLayoutPanel1.RowStyles.Count];
            // One entry per row style, indexed like the rows, which is how ChangeControlVisibility
            // looks them up.
            for (int i = 0; i < this.tableLayoutPanel1.RowStyles.Count; i++)
            {
                this.heightCollection[i] = this.tableLayoutPanel1.RowStyles[i].Height;
            }

            // initialize the flag alwaysShowZeroDbCheckbox
            // this will affect the control changeability when service mode flag is unchecked
            this.alwaysShowZeroDbCheckbox = this.sensorConfigWorkingCopy.TriggerAlwaysActivatedSensor1 ||
                this.sensorConfigWorkingCopy.TriggerAlwaysActivatedSensor2;

            // extend the slider range when a stored sensitivity exceeds the default maximum
            bool showExtendedSensitivity = 
                sensorConfigWorkingCopy.SensitivitySensor1 > mediaSliderSensor1Sensitivity.Maximum ||
                sensorConfigWorkingCopy.SensitivitySensor2 > mediaSliderSensor2Sensitivity.Maximum;
            // Example: a stored SensitivitySensor2 of 140 exceeds 110, so both sliders get a
            // maximum of 170. This is set before FullRefresh binds the values, so the bound value
            // already fits the range.
            this.mediaSliderSensor1Sensitivity.Maximum = showExtendedSensitivity ? 170 : 110;
            this.mediaSliderSensor2Sensitivity.Maximum = showExtendedSensitivity ? 170 : 110;

            FullRefresh();

            // register GalvitorMotionDetectorConfigurationDialog to receive
            // notifications when the device is removed from the list
            Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved += KnownDevices_BeforeItemRemoved;
        }

        /// <summary>
        /// Setting cancel for this dialog's device vetoes its removal for as long as the handler is
        /// registered; FormClosed unregisters it.
        /// </summary>
        void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel)
        {
            if (item.Device == this.device)
            {
                // prevent the removal of the device while the dialog is open
                cancel = true;
            }
        }

        /// <summary>
        /// Without this, the application controller would keep referencing the closed dialog and
        /// keep blocking removal of its device.
        /// </summary>
        void GalvitorMotionDetectorConfigurationDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved -= KnownDevices_BeforeItemRemoved;
        }

        void btnApply_Click(object sender, EventArgs e)
        {
            SaveValues();
        }

        /// <summary>
        /// OK without changes closes without uploading; if the upload fails, the dialog stays open
        /// with its edits. Setting DialogResult is what closes the modal form.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (this.ChangedState)
            {
                // only save when state is changed
                if (!SaveValues())
                {
                    return;
                }
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs on every ListChanged of the binding source, so any bound edit, such as moving a
        /// slider, re-evaluates enabled states and enables Apply.
        /// </summary>
        void ControlChanged(object sender, EventArgs e)
        {
            // refresh control visibility
            RefreshVisibility();

            // mark changed value
            this.ChangedState = true;
        }

        /// <summary>
        /// The live sensor's config is reset first, then cloned, so the working copy is replaced by
        /// a new object. FullRefresh must rebind, because the old binding source still points at
        /// the previous copy.
        /// </summary>
        private void BtnRestoreDefaultConfiguration_Click(object sender, EventArgs e)
        {
            sensor.RestoreDefaultConfig();
            this.sensorConfigWorkingCopy = sensor.Config.Clone() as GalvitorOneConfig;

            FullRefresh();
        }

        /// <summary>
        /// Bindings come first so the controls show the current working copy; visibility is then
        /// derived from that copy, and the dirty flag is cleared last.
        /// </summary>
        void FullRefresh()
        {
            // define the bindings between configuration and controls
            DefineBindings();

            // refresh control visibility
            RefreshVisibility();

            // mark unchanged value
            this.ChangedState = false;

            // fix the issue with the cancel button being focused when launching the dialog
            this.Select(false, false);
        }

        /// <summary>
        /// Each control's bindings are cleared before adding new ones, because WinForms rejects a
        /// second binding to the same property, and this method runs again on every restore.
        /// </summary>
        void DefineBindings()
        {
            bs = new BindingSource(){ DataSource = this.sensorConfigWorkingCopy };

            #region Sensor1Activated checkbox
            // bind controls (enable/disable)
            this.fcbSensor1Activated.DataBindings.Clear();
            // OnPropertyChanged writes to the working copy on each change rather than on
            // validation, so RefreshVisibility sees the new value at once.
            this.fcbSensor1Activated.DataBindings.Add("Checked", bs, "AllowDetectionSensor1", false, DataSourceUpdateMode.OnPropertyChanged);
            #endregion

            #region Sensor1_ZeroDbSwitch checkbox
            // bind controls (enable/disable)
            this.fcbZeroDBSwitchSensor1.DataBindings.Clear();
            this.fcbZeroDBSwitchSensor1.DataBindings.Add("Checked", bs, "TriggerAlwaysActivatedSensor1", false, DataSourceUpdateMode.OnPropertyChanged);
            #endregion

            #region Sensor1Sensitivity slider
            // bind controls (slider position)
            this.mediaSliderSensor1Sensitivity.DataBindings.Clear();
            this.mediaSliderSensor1Sensitivity.DataBindings.Add("Value", bs, "SensitivitySensor1", false, DataSourceUpdateMode.OnPropertyChanged);

            // bind controls (display)
            this.lblSensor1Sensitivity.DataBindings.Clear();
            // A read-only display of the trigger delta with formatting enabled; when the source
            // value is null, the label shows "0 dB".
            this.lblSensor1Sensitivity.DataBindings.Add("Text", bs, "TriggerDeltaSensor1", true, DataSourceUpdateMode.OnPropertyChanged, null, string.Format("{0} dB", 0));
            #endregion

            #region Sensor2Activated checkbox
            // bind controls (enable/disable)
            this.fcbSensor2Activated.DataBindings.Clear();
            this.fcbSensor2Activated.DataBindings.Add("Checked", bs, "AllowDetectionSensor2", false, DataSourceUpdateMode.OnPropertyChanged);
            #endregion

            #region Sensor2_ZeroDbSwitch checkbox
            // bind controls (enable/disable)
            this.fcbZeroDBSwitchSensor2.DataBindings.Clear();
            this.fcbZeroDBSwitchSensor2.DataBindings.Add("Checked", bs, "TriggerAlwaysActivatedSensor2", false, DataSourceUpdateMode.OnPropertyChanged);
            #endregion

            #region Sensor2Sensitivity slider
            // bind controls (slider position)
            this.mediaSliderSensor2Sensitivity.DataBindings.Clear();
            this.mediaSliderSensor2Sensitivity.DataBindings.Add("Value", bs, "SensitivitySensor2", false, DataSourceUpdateMode.OnPropertyChanged);

            // bind controls (display)
            this.lblSensor2Sensitivity.DataBindings.Clear();
            this.lblSensor2Sensitivity.DataBindings.Add("Text", bs, "TriggerDeltaSensor2", true, DataSourceUpdateMode.OnPropertyChanged, null, string.Format("{0} dB", 0));
            #endregion

            // bind events to ControlChanged
            this.bs.ListChanged += ControlChanged;
        }

        /// <summary>
        /// Hides each control and collapses its whole table row to height 0, or restores the
        /// designer height. Controls sharing a row are affected together, e.g. label6 and
        /// lblSensor1Sensitivity both sit in row 4.
        /// </summary>
        void ChangeControlVisibility(bool isVisible, Control[] list)
        {
            foreach (Control item in list)
            {
                item.Visible = isVisible;

                int controlRow = this.tableLayoutPanel1.GetRow(item);
                this.tableLayoutPanel1.RowStyles[controlRow].Height = isVisible ? this.heightCollection[controlRow] : 0;
            }
        }

        /// <summary>
        /// Must run after the sliders' Enabled flags are set: a disabled slider is drawn with a
        /// gray progress bar on a light-gray track.
        /// </summary>
        void RefreshColors()
        {
            this.mediaSliderSensor1Sensitivity.TrackProgressColor = this.mediaSliderSensor1Sensitivity.Enabled ? Color.Lime : Color.Gray;
            this.mediaSliderSensor1Sensitivity.TrackFillColor = this.mediaSliderSensor1Sensitivity.Enabled ? Color.Transparent : Color.LightGray;

            this.mediaSliderSensor2Sensitivity.TrackProgressColor = this.mediaSliderSensor2Sensitivity.Enabled ? Color.Lime : Color.Gray;
            this.mediaSliderSensor2Sensitivity.TrackFillColor = this.mediaSliderSensor2Sensitivity.Enabled ? Color.Transparent : Color.LightGray;
        }

        /// <summary>
        /// All states are taken from the working copy, not the controls. The always-trigger box is
        /// enabled only while its zone is active, and the slider only while the zone is active and
        /// not always triggering.
        /// </summary>
        void RefreshVisibility()
        {
            // refresh control visibility (sensor1)
            bool sensor1Activated = this.sensorConfigWorkingCopy.AllowDetectionSensor1;
            bool sensor1AlwaysActivated = this.sensorConfigWorkingCopy.TriggerAlwaysActivatedSensor1;

            this.fcbZeroDBSwitchSensor1.Enabled = sensor1Activated;
            ChangeControlVisibility(ServiceMode || alwaysShowZeroDbCheckbox, new Control[] {
                this.fcbZeroDBSwitchSensor1
            });

            this.mediaSliderSensor1Sensitivity.Enabled = sensor1Activated && !sensor1AlwaysActivated;
            ChangeControlVisibility(ServiceMode, new Control[] {
                this.lblSensor1Sensitivity,
                this.label6
            });

            // refresh control visibility (sensor2)
            bool sensor2Activated = this.sensorConfigWorkingCopy.AllowDetectionSensor2;
            bool sensor2AlwaysActivated = this.sensorConfigWorkingCopy.TriggerAlwaysActivatedSensor2;

            this.fcbZeroDBSwitchSensor2.Enabled = sensor2Activated;
            ChangeControlVisibility (ServiceMode || alwaysShowZeroDbCheckbox, new Control[] {
                this.fcbZeroDBSwitchSensor2
            });

            this.mediaSliderSensor2Sensitivity.Enabled = sensor2Activated && !sensor2AlwaysActivated;
            ChangeControlVisibility(ServiceMode, new Control[] {
                this.lblSensor2Sensitivity,
                this.label9
            });

            // refresh sensor picture
            if (sensor1Activated && !sensor2Activated)
            {
                this.pBoxActivatedSensors.Image = Pictures.galvitor_right_sensors;
            }
            else if (!sensor1Activated && sensor2Activated)
            {
                this.pBoxActivatedSensors.Image = Pictures.galvitor_left_sensors;
            }
            else if (sensor1Activated && sensor2Activated)
            {
                this.pBoxActivatedSensors.Image = Pictures.galvitor_both_sensors;
            }
            else
            {
                this.pBoxActivatedSensors.Image = Pictures.galvitor_no_sensors;
            }

            // refresh colors
            RefreshColors();
        }

        /// <summary>
        /// Returns true only when the progress dialog reports OK. An exception that reaches here is
        /// shown as a message box, the method returns false, and Apply stays enabled so the user
        /// can retry.
        /// </summary>
        bool SaveValues()
        {
            DialogResult result = DialogResult.None;
            try 
            {
                result = ProgressDialog.ExecuteTaskAndShow(
                    this,
                    Resources.UploadingGalvitorSensorConfig,
                    ProgressDialog.IconTypes.USBStickSending,
                    () => SaveValues_Worker());
            }
            catch (Exception ex) 
            { 
                MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }

            // mark unchanged value
            if (result == DialogResult.OK)
            {
                this.ChangedState = false;
            }

            return result == DialogResult.OK;
        }

        private void SaveValues_Worker()
        {
            // The assignment is routed to the UI thread and waited for, so an error it raises
            // reaches SaveValues, which shows it.
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the assignment, so the progress task
                // ends only after the config is set.
                this.Invoke(new Action(() => SaveValues_Worker()));
                return;
            }

            if (this.sensorConfigWorkingCopy != null)
            {
                // Cloning again keeps the sensor from sharing an object with the bound working
                // copy, so further edits in the dialog do not change sensor.Config before the next
                // save.
                sensor.Config = this.sensorConfigWorkingCopy.Clone();
            }
        }
    }
}
