/*
 * Shows one device's properties through data bindings and keeps the parts bindings can't handle in
 * step with it: group visibility, button enabling, the brightness slider and the motion pictures.
 * Assigning Device points the binding sources at the new device and moves the PropertyChanged
 * subscription to it. Each change event is queued onto the UI thread and routed by property name
 * to the matching Refresh method. Buttons either ask the device to refresh groups of properties at
 * ActionRequested priority with force set, or open modal dialogs and then request a refresh.
 * Editing the name pauses the text box's binding so device updates don't overwrite what the user
 * is typing.
 */
#pragma warning disable CS8632 // Anmerkung für die Verwendung von NULL-Werten ist nur im Anmerkungskontext "#nullable" zulässig.
using evraZo.WinForms.LedOperationMode;
using iLightUIHelper;
using SLedConfigurator.DateTimeSettings;
using SLedConfigurator.NeighborDevices;
using SLedConfigurator.PowerGraph;
using BridaLio;
using BridaLio.DeviceManagement;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace SLedConfigurator
{
    /// <summary>
    /// UserControl for displaying and configuring the basic properties of a SLedDevice instance.
    /// </summary>
    public partial class SLedDeviceControl : UserControl
    {
        /// <summary>
        /// Backing field for Device; null means no device is shown. Set it only through the Device
        /// setter, which also moves the event subscription.
        /// </summary>
        private BridaLio.slControlDevice device;

        /// <summary>
        /// The device whose properties should be displayed by this control.
        /// </summary>
        public BridaLio.slControlDevice Device
        {
            get { return this.device; }
            set
            {
                // Assigning the same instance again does nothing, so the handler is never
                // subscribed twice to one device.
                if( value != this.device )
                {
                    // Detach from the old device so its events no longer reach this control.
                    if( this.device != null )
                    {
                        // Unsubscribe from PropertyChanged event of old device
                        this.device.PropertyChanged -= this.Device_PropertyChanged;
                    }

                    // Set property value
                    this.device = value;

                    // Refresh visibility and color
                    this.RefreshCapabilities();
                    // These run before the null check so that clearing the device also updates the
                    // UI. With no device, groups are hidden, the capability buttons are disabled
                    // and both motion pictures show no movement. RefreshBrightness returns early
                    // and leaves the slider as it was.
                    this.RefreshBrightness();
                    this.RefreshMotionActivityPictures();

                    // The old subscription is already removed here, so returning leaves the
                    // control listening to no device.
                    if( this.device == null )
                    {
                        // No more device -> nothing more to do
                        return;
                    }

                    // Set default values for binding source instances
                    this.ledDeviceBindingSource.DataSource = value;
                    // The GPS labels bind to the device's GPS object rather than to the device
                    // itself, so that object is read again on every device change.
                    this.GPSBindingSource.DataSource = value.GPS;

                    // Listen to property changed events
                    this.device.PropertyChanged += this.Device_PropertyChanged;
                }
            }
        }

        private void Device_OnCommunicationException(slControlDevice sender, CommunicationErrorReason reason, string message)
        {
        }

        private delegate void AsyncCallDelegate();

        /// <summary>
        /// Calls the specified method through the thread pool.
        /// </summary>
        /// <param name="method">The method to call asynchronously.</param>
        private void CallAsync(Delegate method)
        {
            // DynamicInvoke is called with no arguments, so the delegate must take none. The
            // caller returns at once without waiting for it to finish.
            ThreadPool.QueueUserWorkItem(a => method.DynamicInvoke());
        }

        /// <summary>
        /// Called asynchronously by the device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke needs a live window handle, so events that arrive after disposal are
            // dropped.
            if (this.IsDisposed)
            {
                return;
            }

            // BeginInvoke queues the work without waiting, so the device's thread is not blocked
            // while the UI updates.
            this.BeginInvoke((Action)(() =>
            {
                switch( e.PropertyName )
                {
                    // Both properties affect the slider: the value comes from the brightnesses,
                    // and the enabled state comes from the mode.
                    case nameof(Device.LedBrightnesses):
                    case nameof(Device.LedOperationMode):
                        {
                            this.RefreshBrightness();
                            break;
                        }
                    // Group visibility depends on the device class, which RefreshVisibility reads
                    // again.
                    case nameof(Device.HWDeviceType):
                        {
                            this.RefreshVisibility();
                            break;
                        }
                    case nameof(Device.LocalMotionActivity):
                    case nameof(Device.NeighborMotionActivity):
                        {
                            this.RefreshMotionActivityPictures();
                            break;
                        }
                    // Capabilities drive both GPS visibility and the enabled state of the power
                    // profile and energy reset buttons.
                    case nameof(Device.Capabilities):
                        {
                            this.RefreshCapabilities();
                            break;
                        }
                    // Other properties reach their labels through data binding alone.
                    default:
                        {
                            // Do nothing
                            break;
                        }
                }
            }));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SLedDeviceControl"/> class.
        /// This constructor can be used to create a new SLedDeviceControl in the designer.
        /// </summary>
        public SLedDeviceControl()
        {
            // Must come first, because the binding sources and controls used below are created
            // there.
            this.InitializeComponent();

            // All three binding sources share one handler, so any binding failure is reported the
            // same way.
            this.GPSBindingSource.BindingComplete += this.BindingSource_BindingComplete;
            this.ledDeviceBindingSource.BindingComplete += this.BindingSource_BindingComplete;
            this.neighborDevicesBindingSource.BindingComplete += this.BindingSource_BindingComplete;
            // With no device yet, these hide every group and disable the capability buttons.
            this.RefreshCapabilities();
            this.RefreshBrightness();
            this.RefreshMotionActivityPictures();
        }

        private void BindingSource_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            // Check if an exception occured -> show message to user
            if( e.BindingCompleteState != BindingCompleteState.Success )
            {
                // Any state other than Success, including data errors, is shown as a communication
                // error dialog.
                this.ShowPropertySetException(e.Exception);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SLedDeviceControl"/> class.
        /// </summary>
        /// <param name="device">The device whose properties should be shown.</param>
        public SLedDeviceControl(slControlDevice device)
            : this()
        {
            // Goes through the property setter so the binding sources and the event subscription
            // are set up.
            this.Device = device;
        }


        private void RefreshCapabilities()
        {
            this.RefreshVisibility();

            // The && short-circuits, so Capabilities is only read when a device is present.
            this.btnEditPowerProfile.Enabled = (this.Device != null) && this.Device.Capabilities.SupportsPowerProfile;
            this.btnResetEnergyUsageCounter.Enabled = (this.Device != null) && this.Device.Capabilities.SupportsEnergyUsage;
        }

        private void RefreshVisibility()
        {
            this.grbDeviceProperties.Visible = this.Device != null;
            // A USB_Stick device shows only the device properties group; the date, sensor and LED
            // groups need any other class.
            this.grbDateTime.Visible = (this.Device != null) && (this.Device.HWDeviceClass != HWDeviceClasses.USB_Stick);
            this.grbSensorData.Visible = (this.Device != null) && (this.Device.HWDeviceClass != HWDeviceClasses.USB_Stick);
            this.grbLedControl.Visible = (this.Device != null) && (this.Device.HWDeviceClass != HWDeviceClasses.USB_Stick);

            // The GPS group depends only on the capability, whatever the device class.
            this.grbGPS.Visible = (this.Device != null) && (this.Device.Capabilities.HasGPSModule);

            this.btnBlink.Visible = (this.Device != null) && (this.Device.HWDeviceClass != HWDeviceClasses.USB_Stick);
        }

        private void RefreshBrightness()
        {
            // Returns when there is no device or its operation mode is not known yet.
            if( this.Device?.LedOperationMode == null )
            {
                return;
            }

            // Show and enable value only when in fixed brightness mode
            this.tbBrightness.Enabled = this.Device.LedOperationMode.Mode == BridaLio.OperationMode.OperationModes.Manual;

            // Only the first entry of LedBrightnesses is shown, so the array must have at least
            // one element. For example, 40 puts the slider at 40 and the label at "40 %".
            byte brightness = this.Device.LedBrightnesses[0];

            // Update trackbar
            this.tbBrightness.Value = brightness;

            // Update percentage text
            this.lblBrightnessPercentage.Text = String.Format("{0} %", brightness);
        }

        private void RefreshMotionActivityPictures()
        {
            // Each picture shows movement only when a device is present and its flag is true.
            this.picLocalMotionActivity.Image = ((this.Device != null) && this.Device.LocalMotionActivity) ? Pictures.Movement : Pictures.NoMovement;
            this.picNeighborMotionActivity.Image = ((this.Device != null) && this.Device.NeighborMotionActivity) ? Pictures.Movement : Pictures.NoMovement;
        }


        #region DeviceName

        /// <summary>
        /// Switches to edit mode: the text box becomes writable, and Accept and Cancel replace the
        /// Edit button.
        /// </summary>
        private void btnNameLock_Click(object sender, EventArgs e)
        {
            this.txbDeviceName.ReadOnly = false;
            this.btnDeviceNameEdit.Visible = false;
            this.btnDeviceNameAccept.Visible = true;
            this.btnDeviceNameCancel.Visible = true;
            this.txbDeviceName.Focus();

            // Stops the binding from pushing the device name into the text box while the user
            // types. The binding's DataSourceUpdateMode.Never means edits never flow back on their
            // own either.
            this.txbDeviceName.DataBindings[0].ControlUpdateMode = ControlUpdateMode.Never;
        }

        private void btnDeviceNameCancel_Click(object sender, EventArgs e)
        {
            this.CancelDeviceNameChange();
        }

        private void btnDeviceNameAccept_Click(object sender, EventArgs e)
        {
            this.AcceptDeviceNameChange();
        }

        private void AcceptDeviceNameChange()
        {
            this.txbDeviceName.ReadOnly = true;
            this.btnDeviceNameEdit.Visible = true;
            this.btnDeviceNameAccept.Visible = false;
            this.btnDeviceNameCancel.Visible = false;

            // Send name to device
            try
            {
                // The name is written explicitly, trimmed so that "  Lamp 1 " becomes "Lamp 1". A
                // throwing setter is caught and reported.
                this.Device.Name = this.txbDeviceName.Text.Trim();
            }
            catch( Exception ex )
            {
                this.ShowPropertySetException(ex);
            }

            // Lets the binding update the text box from the device again.
            this.txbDeviceName.DataBindings[0].ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
        }

        private void ShowPropertySetException(Exception exception)
        {
            // Every exception is shown under the communication error caption, whatever its source.
            MessageBox.Show(this, exception.Message, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void CancelDeviceNameChange()
        {
            this.txbDeviceName.ReadOnly = true;
            this.btnDeviceNameEdit.Visible = true;
            this.btnDeviceNameAccept.Visible = false;
            this.btnDeviceNameCancel.Visible = false;

            // Restores the text straight from the device, because the paused binding did not keep
            // it current.
            this.txbDeviceName.Text = this.Device.Name;
            this.txbDeviceName.DataBindings[0].ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
        }

        private void txbDeviceName_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys only act while the name is being edited.
            if( this.txbDeviceName.ReadOnly )
            {
                return;
            }

            // Return accepts and Escape cancels; Handled keeps the key from being processed
            // further.
            if( (e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Return) )
            {
                this.AcceptDeviceNameChange();
                e.Handled = true;
            }
            else if( e.KeyCode == Keys.Escape )
            {
                this.CancelDeviceNameChange();
                e.Handled = true;
            }
        }

        #endregion DeviceName

        private void btnRefreshDeviceProperties_Click(object sender, EventArgs e)
        {
            if( this.Device != null )
            {
                // The two flags are combined so both property groups are refreshed in one request.
                this.Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.StaticCombi | BridaLio.DeviceProperties.UserConfig, DeviceRefreshScheduler.TaskPriority.ActionRequested, force: true);
            }
        }

        private void btnRefreshSensorData_Click(object sender, EventArgs e)
        {
            if( this.Device != null )
            {
                this.Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.SensorData, DeviceRefreshScheduler.TaskPriority.ActionRequested, force: true);
            }
        }

        private void btnRefreshGPS_Click(object sender, EventArgs e)
        {
            if( this.Device != null )
            {
                this.Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.GPS, DeviceRefreshScheduler.TaskPriority.ActionRequested, force: true);
            }
        }

        private void btnEditDateTime_Click(object sender, EventArgs e)
        {
            this.ShowDateTimeSettingsDialog();
        }

        public void ShowDateTimeSettingsDialog()
        {
            if( this.Device != null )
            {
                // Only the two LightPoint classes get the dialog; for any other class the call
                // does nothing.
                if( (this.Device.HWDeviceClass == HWDeviceClasses.LightPoint) || (this.Device.HWDeviceClass == HWDeviceClasses.LightPointGen2) )
                {
                    DateTimeDialog dialog = new DateTimeDialog(this.Device);

                    dialog.ShowDialog();
                    // ShowDialog is modal, so this refresh runs after the dialog closes. Passing
                    // null sender and args works because that handler doesn't read them.
                    this.btnRefreshDateTime_Click(null, null); // Refresh now
                }
            }
        }

        private void btnRefreshDateTime_Click(object sender, EventArgs e)
        {
            if( this.Device != null )
            {
                this.Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.DateTime | BridaLio.DeviceProperties.Timezone, DeviceRefreshScheduler.TaskPriority.ActionRequested, force: true);
            }
        }

        private void btnEditLedOperationMode_Click(object sender, EventArgs e)
        {
            this.ShowLedOperationModeDialog();
        }

        public void ShowLedOperationModeDialog()
        {
            LedOperationModeDialog dialog = new LedOperationModeDialog(this.Device);

            dialog.ShowDialog();

            if( this.Device != null )
            {
                // Re-reads the operation mode after the modal dialog closes, so changes made in it
                // are shown.
                this.Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.LedOperationMode, DeviceRefreshScheduler.TaskPriority.ActionRequested, force: true);
            }
        }

        private void SLedDeviceControl_Load(object sender, EventArgs e)
        {
            // Runs on Load, when the binding created in InitializeComponent exists. It formats a
            // TimeSpan as whole hours and minutes: 1 day 2 h 30 m has TotalHours 26.5, truncated
            // to 26, giving "26 h 30 m".
            this.lblLedTime.DataBindings["Text"].Format += delegate (object o, ConvertEventArgs a)
            {
                if( (a.DesiredType == typeof(string)) && (a.Value.GetType() == typeof(TimeSpan)) )
                {
                    TimeSpan ts = (TimeSpan)a.Value;

                    a.Value = $"{(int)ts.TotalHours} h {ts.Minutes} m";
                }
            };
        }

        private void btnRefeshLedOpMode_Click(object sender, EventArgs e)
        {
            if( this.Device != null )
            {
                // Also refreshes the pre-check data together with the mode.
                this.Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.LedOperationMode | BridaLio.DeviceProperties.LedOperationModePreCheck, DeviceRefreshScheduler.TaskPriority.ActionRequested, force: true);
            }
        }

        private void btnBlink_Click(object sender, EventArgs e)
        {
            // Blink runs on a pool thread so the UI stays responsive; its result is discarded.
            this.CallAsync((Action)delegate
            {
                _ = this.Device.Blink();
            });
        }

        private void btnEditNeighborDevices_Click(object sender, EventArgs e)
        {
            this.ShowNeighborDevicesDialog();
        }

        public void ShowNeighborDevicesDialog()
        {
            NeighborDevicesDialog dialog = new NeighborDevicesDialog(this.Device);

            dialog.ShowDialog();

            if( this.Device != null )
            {
                // Re-reads the neighbor list after the dialog closes so the count label updates.
                this.Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.NeighborDevices, DeviceRefreshScheduler.TaskPriority.ActionRequested, force: true);
            }
        }

        private void btnResetEnergyUsageCounter_Click(object sender, EventArgs e)
        {
            if( MessageBox.Show(this,
                                 GlobalStrings.DeviceResetEnergyUsageMsgBox_Question,
                                 GlobalStrings.DeviceResetEnergyUsageMsgBox_Title,
                                 MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Exclamation) == DialogResult.Yes )
            {
                // The reset runs synchronously on the UI thread, so the wait cursor is shown. The
                // finally block restores the cursor even if the reset throws.
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // A false result shows the failure message, but the measurements refresh is
                    // requested either way.
                    if( !this.Device.ResetLedEnergyUsage() )
                    {
                        MessageBox.Show(this, GlobalStrings.MsgBox_Text_CommandExecutionFailed, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // Refresh device properties
                    this.Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.Measurements, DeviceRefreshScheduler.TaskPriority.ActionRequested, force: true);
                }
                finally
                {
                    Cursor.Current = Cursors.Default; // Reset cursor
                }
            }
        }

        private void btnEditPowerProfile_Click(object sender, EventArgs e)
        {
            this.EditPowerProfile();
        }

        private void EditPowerProfile()
        {
            // The dialog is modal; unlike the other edit dialogs, no refresh is requested after it
            // closes.
            PowerGraphDialog dialog = new PowerGraphDialog(this.Device);

            dialog.ShowDialog();
        }
    }
}
#pragma warning restore CS8632 // Anmerkung für die Verwendung von NULL-Werten ist nur im Anmerkungskontext "#nullable" zulässig.
