/*
 * Updates a device properties panel from device, GPS and data-binding events and runs the actions
 * behind its buttons. Device property-change notifications come in on any thread and are passed to
 * the UI thread, then dispatched by property name to the matching Refresh method. The Load handler
 * attaches Format handlers to existing Text bindings so raw values such as TimeSpan, enum and
 * measurement objects appear as readable text. Button handlers either open configuration dialogs,
 * start the inline name or coordinate editors, or queue a realtime property refresh on the device
 * for one group of properties. Several handlers read both `device` and `Device`, so both must
 * point at the shown device.
 */
using GMap.NET;
using evraZo.WinForms.BrightnessSensor;
using evraZo.WinForms.Progress;
using SLedConfigurator.FirmwareManagement;
using SLedConfigurator.GPS;
using SLedConfigurator.Properties;
using BridaLio;
using BridaLio.DeviceManagement;
using BridaLio.Sensors;
using BridaLio.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SLedConfigurator.DeviceProperties
{
    public partial class DevicePropertiesControl : UserControl
    {
        /// <summary>
        /// Writes the power-meter readings into their labels. Nothing changes while the meter panel
        /// is hidden or the device has no meter, so the labels keep their last text.
        /// </summary>
        private void RefreshSwitchOneMeter()
        {
            // Read once so that every label in this pass shows the same meter object.
            SwitchOneMeter meter = Device.SwitchOneMeter;

            if (panSwitchOneMeter.Visible && (meter != null))
            {
                // Each reading is formatted with "0.###", which keeps up to three decimals and
                // drops trailing zeros. For example, 230.5 shows as "230.5 V".
                lblSOVoltage.Text = meter.Voltage.ToString("0.###") + " V";

                // The value is divided by 1000 only when Current exceeds 1000. For example, 1500
                // shows as "1.5 A" and 800 shows as "800 mA".
                if (meter.Current > 1000)
                    lblSOCurrent.Text = (meter.Current / 1000).ToString("0.###") + " A";
                else lblSOCurrent.Text = meter.Current.ToString("0.###") + " mA";

                lblSOFrequency.Text = meter.Frequency.ToString("0.###") + " Hz";
                lblSORealPower.Text = meter.RealPower.ToString("0.###") + " W";
                lblSOReactivePower.Text = meter.ReactivePower.ToString("0.###") + " VAR";
                lblSOApparentPower.Text = meter.ApparentPower.ToString("0.###") + " VA";
                lblSOPowerFactor.Text = meter.PowerFactor.ToString("0.###");

                // Energy values use the same strictly-greater-than-1000 rule as current but keep
                // up to four decimals. A value of exactly 1000 stays in the base unit as "1000
                // Wh".
                if (meter.ActiveEnergyImport > 1000)
                    lblSOActiveEnergyImport.Text = (meter.ActiveEnergyImport / 1000).ToString("0.####") + " kWh";
                else lblSOActiveEnergyImport.Text = meter.ActiveEnergyImport.ToString("0.####") + " Wh";

                if (meter.ActiveEnergyExport > 1000)
                    lblSOActiveEnergyExport.Text = (meter.ActiveEnergyExport / 1000).ToString("0.####") + " kWh";
                else lblSOActiveEnergyExport.Text = meter.ActiveEnergyExport.ToString("0.####") + " Wh";

                // Only the imported reactive energy is shown here. The label carries no export
                // value.
                if (meter.ReactiveEnergyImport > 1000)
                    lblSOReactiveEnergy.Text = (meter.ReactiveEnergyImport / 1000).ToString("0.####") + " kVARh";
                else lblSOReactiveEnergy.Text = meter.ReactiveEnergyImport.ToString("0.####") + " VARh";
            }
        }

        /// <summary>
        /// Colours a status picture and label in three bands relative to max. Above max is red,
        /// above half of max is orange, and anything else is green. For example, with max 1000 the
        /// value 1200 is red, 600 is orange and 500 is green, because 500 is not greater than 500.
        /// For sensor types outside s_sensirionSensorTypes the picture and colour are left as they
        /// were.
        /// </summary>
        private void ShowTrafficLight(float value, float max, PictureBox pb, Label lb)
        {

            if (s_sensirionSensorTypes.Contains(Device.EnvironmentalSensorStatus.SensorType))
            {
                if (value > max)
                {
                    pb.Image = Pictures.signal_red;
                    lb.ForeColor = Color.Red;
                }
                else if (value > max / 2)
                {
                    pb.Image = Pictures.signal_orange;
                    lb.ForeColor = Color.Orange;
                }
                else
                {
                    pb.Image = Pictures.signal_green;
                    lb.ForeColor = Color.Green;
                }
            }
        }


        /// <summary>
        /// Picks the hint text and icon for the light-switch state. The scheduled state takes
        /// precedence over the persistent state. Both share the same hint text and differ only in
        /// the icon.
        /// </summary>
        private void RefreshActiveLightSwitchStatus()
        {
            // consider the status of the light switch outputs and present some text on the screen

            bool isOnline = (device != null) && device.IsOnline && (device.LightSwitchStatus != null);

            // Both flags are false when the device is offline or has no switch status, which falls
            // through to the ordinary-switch display.
            bool isScheduled = isOnline && device.LightSwitchStatus.IsScheduled;
            bool isPersistent = isOnline && device.LightSwitchStatus.IsPersistent;

            if (isScheduled)
            {
                lblLightSwitchHint.Text = Strings.ScheduledLightSwitch;
                picBoxSwitchIsOn.Image = Pictures.OnOff32Scheduled;
            }
            else if (isPersistent)
            {
                lblLightSwitchHint.Text = Strings.ScheduledLightSwitch;
                picBoxSwitchIsOn.Image = Pictures.On32Scheduled;
            }
            else
            {
                lblLightSwitchHint.Text = Strings.OrdinaryLightSwitch;
                picBoxSwitchIsOn.Image = Pictures.On32;
            }
            // Visibility depends only on the manual override flag, so the hint is hidden whenever
            // that flag is off, whatever the scheduled or persistent state.
            lblLightSwitchHint.Visible = device.ManualOverrideSwitchStatus;
            picBoxSwitchIsOn.Visible = device.ManualOverrideSwitchStatus;
        }

        /// <summary>
        /// Sets two independent labels: whether the ambient brightness sensor is enabled, and
        /// whether this device acts as master or slave for it.
        /// </summary>
        private void RefreshEnvBrightnessMode()
        {
            if (device.IsEnvBrightnessSensorActive)
            {
                lblEnvBrightnessSensor.Text = evraZo.WinForms.BrightnessSensor.Resources.EnvBrightnessSensor_Description_Enabled;
            }
            else
            {
                lblEnvBrightnessSensor.Text = evraZo.WinForms.BrightnessSensor.Resources.EnvBrightnessSensor_Description_Disabled;
            }

            if (device.IsEnvBrightnessMaster)
            {
                lblEnvBrightnessSensorMode.Text = evraZo.WinForms.BrightnessSensor.Resources.EnvBrightnessSensor_Description_Master;
            }
            else
            {
                lblEnvBrightnessSensorMode.Text = evraZo.WinForms.BrightnessSensor.Resources.EnvBrightnessSensor_Description_Slave;
            }
        }

        #region Event Handlers
        /// <summary>
        /// May be raised off the UI thread. It re-posts itself through BeginInvoke and does the
        /// work on the second pass.
        /// </summary>
        private void GPSController_HasPositionChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => GPSController_HasPositionChanged(sender, e)));
                return;
            }

            // The button is enabled only when a device is shown, it can accept a manual position,
            // and the local GPS currently has a fix.
            btnSetPositionCurrentGPS.Enabled = (Device != null) && Device.Capabilities.CanSetManualGPSPosition && GPSController.HasPosition;
        }

        /// <summary>
        /// Central dispatcher for device property changes. Each property name selects one or more
        /// Refresh methods, and unlisted properties are ignored.
        /// </summary>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Checked before marshalling so that no call is posted to a control that has already
            // been disposed.
            if (IsDisposed)
                return;

            // BeginInvoke queues the same handler on the UI thread without blocking the device
            // thread. The handler runs again there with the same arguments.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => Device_PropertyChanged(sender, e)));
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(slControlDevice.LedOperationMode):
                    RefreshMotionVolumeControl();
                    break;
                // A hardware type change can show or hide whole sections, so visibility is
                // refreshed before the type text.
                case nameof(slControlDevice.HWDeviceType):
                    RefreshVisibility();
                    RefreshDeviceType();
                    break;
                case nameof(slControlDevice.DeviceTypeName):
                    RefreshDeviceType();
                    break;
                case nameof(slControlDevice.LocalMotionActivity):
                case nameof(slControlDevice.NeighborMotionActivity):
                    RefreshMotionActivityPictures();
                    break;
                case nameof(slControlDevice.Capabilities):
                    RefreshCapabilities();
                    RefreshGPSStatus();
                    break;
                case nameof(slControlDevice.NetworkQuality):
                case nameof(slControlDevice.IsOnline):
                    RefreshOnlineStateIcon();
                    break;
                case nameof(slControlDevice.SavedEnergyPercent):
                    RefreshSavedEnergyChart();
                    break;
                case nameof(slControlDevice.FirmwareVersion):
                    RefreshVisibility();
                    break;
                // Every "...Loaded" flag in the next group funnels into one loading-state refresh.
                case nameof(slControlDevice.DeviceStatus):
                    RefreshDeviceStatus();
                    break;
                case nameof(slControlDevice.EvgTypeFunctions):
                case nameof(slControlDevice.PowerProfileDataLoaded):
                case nameof(slControlDevice.Dali2EvgInfoDataLoaded):
                case nameof(slControlDevice.DateTimeDataLoaded):
                case nameof(slControlDevice.AllAutoLoadPropertiesLoaded):
                case nameof(slControlDevice.LedOperationModeDataLoaded):
                case nameof(slControlDevice.NeighborDevicesDataLoaded):
                case nameof(slControlDevice.ManualOverrideSwitchGroupsLoaded):
                    RefreshLoadingDataState();
                    break;
                case nameof(slControlDevice.ManualOverrideSwitchStatus):
                    RefreshActiveLightSwitchStatus();
                    break;
                // Extended I/O changes affect the I/O panel, the remote-control switch view and
                // the overall device status. All three are refreshed together.
                case nameof(slControlDevice.ExtDIOStatus):
                case nameof(slControlDevice.ExtDIOInitConfiguration):
                    RefreshExtDIOStatus();
                    RefreshExtDIOStatusRCSwitch();
                    RefreshDeviceStatus();
                    break;
                case nameof(slControlDevice.AnalogInputVoltage):
                    RefreshAnalogVoltageStatus();
                    break;
                case nameof(slControlDevice.TiltAngles):
                    RefreshTiltAngles();
                    break;
                // A switch status change updates both the manual-override hint and the switch
                // panel. A persistent-switch change updates only the switch panel.
                case nameof(slControlDevice.LightSwitchStatus):
                    RefreshActiveLightSwitchStatus();
                    RefreshLightSwitchStatus();
                    break;
                case nameof(slControlDevice.PersistenLightSwitch):
                    RefreshLightSwitchStatus();
                    break;
                // A new external device can change both the loading state and the radar panel.
                case nameof(slControlDevice.ExternalDevice):
                    RefreshLoadingDataState();
                    RefreshRadarSensorStatus();
                    break;

                case nameof(slControlDevice.IsEnvBrightnessSensorActive):
                case nameof(slControlDevice.IsEnvBrightnessMaster):
                    // Update environmental brightness sensor mode label
                    RefreshEnvBrightnessMode();
                    break;

                case nameof(slControlDevice.EnvironmentalSensorStatus):
                    RefreshEnvironmentalSensorStatus();
                    break;
                case nameof(slControlDevice.SwitchOneMeter):
                    RefreshSwitchOneMeter();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Reacts only to changes of the GPS lock flag. Other GPS properties are ignored here.
        /// </summary>
        private void GPS_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(GPSModule.HasLock))
            {
                // Unlike the device handler, this one marshals a direct call to RefreshGPSStatus
                // rather than re-entering itself.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => RefreshGPSStatus()));
                    return;
                }
                RefreshGPSStatus();
            }
        }

        /// <summary>
        /// Customises how bound values are turned into label and button text. Each block expects
        /// the control to already have a binding on its Text property.
        /// </summary>
        private void DevicePropertiesControl_Load(object sender, EventArgs e)
        {
            // lblTotalOperationTime     
            #region
            lblTotalOperationTime.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                // Only TimeSpan values going to string are converted. Any other value passes
                // through unchanged.
                if ((a.DesiredType != typeof(string)) || (a.Value.GetType() != typeof(TimeSpan))) return;

                // Hours are the total hours truncated to an integer, not the hour component. For
                // example, 1 day 2 h 35 m gives TotalHours 26.58 and shows "26 h 35 m".
                a.Value = $"{(int)((TimeSpan)a.Value).TotalHours} h {((TimeSpan)a.Value).Minutes} m";
            };
            #endregion

            // lblOperationTime
            #region
            lblOperationTime.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                if ((a.DesiredType != typeof(string)) || (a.Value.GetType() != typeof(TimeSpan))) return;

                a.Value = $"{(int)((TimeSpan)a.Value).TotalHours} h {((TimeSpan)a.Value).Minutes} m";
            };
            #endregion

            // lblTotalLedOperationTime     
            #region
            lblTotalLedOperationTime.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                if ((a.DesiredType != typeof(string)) || (a.Value.GetType() != typeof(TimeSpan))) return;

                a.Value = $"{(int)((TimeSpan)a.Value).TotalHours} h {((TimeSpan)a.Value).Minutes} m";
            };
            #endregion

            // lblWeightedLEDOperationTime
            #region
            lblWeightedLEDOperationTime.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                if ((a.DesiredType != typeof(string)) || (a.Value.GetType() != typeof(TimeSpan))) return;

                a.Value = $"{(int)((TimeSpan)a.Value).TotalHours} h {((TimeSpan)a.Value).Minutes} m";
            };
            #endregion

            // btnManualOverrideSwitchGroups
            #region
            btnManualOverrideSwitchGroups.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                if (a.DesiredType != typeof(string)) return;


                // The device is taken from the binding source rather than the field, so the text
                // follows the object that is actually bound.
                slControlDevice dev = deviceBindingSource.DataSource as slControlDevice;
                if ((dev != null) && dev.Capabilities.SupportsManualOverrideSwitch)
                {
                    // Supports manual switch groups (expose the masked groups)
                    a.Value = string.Format(Strings.ManualOverrideSwitchGroups_TextFormat, dev.ManualOverrideSwitchGroupsString);
                }
                else
                {
                    // NOT Supports manual switch groups (due old firmware - indicate that the group selection is unavailable)
                    a.Value = string.Format(Strings.ManualOverrideSwitchGroups_TextFormat, Strings.UnavailableOldFirmware);
                }
            };
            #endregion

            // btnDeviceName
            #region
            btnDeviceName.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                if (a.DesiredType != typeof(string)) return;

                string name = (string)a.Value;
                // A null, empty or whitespace-only name is replaced by the placeholder text. Any
                // other name is shown as it is.
                if (string.IsNullOrWhiteSpace(name))
                {
                    a.Value = Strings.UnnamedDevice_Text;
                }
            };
            #endregion

            // label19        
            #region
            label19.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                // Converts the hardware type enum into its display text through EnumHelper.
                if ((a.DesiredType != typeof(string)) || (a.Value.GetType() != typeof(HWDeviceTypes))) return;
                a.Value = EnumHelper.GetValueText((HWDeviceTypes)a.Value);
            };
            #endregion

            // lblEVGPowerUsage
            #region
            lblEVGPowerUsage.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                // Null or non-measurement values are left untouched. When the object has no power
                // reading, the value is set to null instead of a text.
                if ((a.DesiredType != typeof(string)) || (a.Value == null) || (a.Value.GetType() != typeof(Dali2Measurements))) return;

                double? power = ((Dali2Measurements)a.Value).PowerUsage;

                if (power.HasValue)
                {
                    a.Value = $"{power.Value:0.0} W";
                }
                else a.Value = null;
            };
            #endregion

            // lblEVGSecVoltageCurrent
            #region
            lblEVGSecVoltageCurrent.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                if ((a.DesiredType != typeof(string)) || (a.Value == null) || (a.Value.GetType() != typeof(Dali2Measurements))) return;

                // Either reading may be missing. The output holds whichever readings are present.
                double? current = ((Dali2Measurements)a.Value).SecCurrent;
                double? voltage = ((Dali2Measurements)a.Value).SecVoltage;

                if (current.HasValue || voltage.HasValue)
                {
                    string curStr = null;

                    if (current.HasValue)
                    {
                        // Currents below 1 A are scaled to milliamps. For example, 0.35 becomes
                        // "350.0 mA" and 1.2 becomes "1.2 A".
                        curStr = current.Value >= 1 ?
                            $"{current.Value:0.0} A" : $"{(current.Value * 1000):0.0} mA";
                    }

                    string volStr = voltage.HasValue ? $"{voltage.Value:0.0} V" : null;

                    if (volStr != null)
                    {
                        if (curStr != null)
                        {
                            // Voltage comes first, separated from current by four spaces. For
                            // example, 24 V with 0.35 A shows "24.0 V    350.0 mA".
                            a.Value = $"{volStr}    {curStr}";
                        }
                        else a.Value = volStr;
                    }
                    else a.Value = curStr;
                }
                else a.Value = null;
            };

            // btnRadarFWUpdate
            btnRadarFWUpdate.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                if (a.DesiredType != typeof(string)) return;

                // The button text is rewritten with firmware, hardware and serial data only for
                // this external device type. For other types the bound value stays as it is.
                if (device.ExternalDeviceHardwareType == ExternalDeviceType.TS_ZMotion)
                {
                    a.Value = string.Format(Strings.RadarFWUpdateButton_TextFormat, device.ExternalDevice.FirmwareVersion,
                    device.ExternalDevice.HardwareVersion, device.ExternalDevice.SerialNumber);
                }
            };
            #endregion

            // label69
            #region
            label69.DataBindings["Text"].Format += (object o, ConvertEventArgs a) =>
            {
                // The bound value is unboxed as a nullable ushort and widened to int for the
                // comparison.
                int? val = (ushort?)a.Value;
                // 0xFFFF is treated as "no value available" and shown as the corresponding
                // message.
                if (val == 0xFFFF)
                {
                    a.Value = Strings.MotionVolumeControlNoValueAvailable;
                }
            };
            #endregion

            map.DeviceList = SLedApplicationController.Instance.KnownDevices;
            // Subscribes to position updates and then calls the handler once with the current
            // position, so the map shows it without waiting for the next update.
            GPSController.PositionChanged += GPSController_PositionChanged;
            GPSController_PositionChanged(new DotSpatial.Positioning.PositionEventArgs(GPSController.Position));

            // Positions are fixed in code. The map sits 4 pixels below the bottom of the GPS
            // table.
            tlpGPS.Location = new Point(5, 73);
            map.Location = new Point(5, tlpGPS.Bottom + 4);
        }

        private void btnModifyOperationMode_Click(object sender, EventArgs e)
        {
            ShowLedOperationModeDialog();
        }

        private void btnModifyDateTime_Click(object sender, EventArgs e)
        {
            ShowDateTimeSettingsDialog();
        }

        private void btnResetEnergyUsageCounter_Click(object sender, EventArgs e)
        {
            ResetEnergyUsageCounters();
        }

        private void btnEditPowerProfile_Click(object sender, EventArgs e)
        {
            ShowPowerProfileDialog();
        }

        private void btnFlash_Click(object sender, EventArgs e)
        {
            Flash();
        }

        private void btnEditNeighbors_Click(object sender, EventArgs e)
        {
            ShowNeighborDevicesDialog();
        }

        /// <summary>
        /// Switches the name area into edit mode by swapping the name button for the text box and
        /// the OK and Cancel buttons. The text box starts with the current name, fully selected.
        /// </summary>
        private void btnDeviceName_Click(object sender, EventArgs e)
        {
            if (Device == null)
                return;

            txbDeviceName.Visible = true;
            btnDeviceName.Visible = false;
            btnNameOk.Visible = true;
            btnNameCancel.Visible = true;

            txbDeviceName.Text = string.IsNullOrEmpty(Device.Name) ? "" : Device.Name;
            txbDeviceName.SelectAll();
            txbDeviceName.Focus();
        }

        private void btnNameOk_Click(object sender, EventArgs e)
        {
            AcceptDeviceNameChange();
        }

        private void btnNameCancel_Click(object sender, EventArgs e)
        {
            CancelDeviceNameChange();
        }

        /// <summary>
        /// Enter accepts and Esc cancels the name edit. Handled stops the text box from processing
        /// the key further.
        /// </summary>
        private void txbDeviceName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' ||            // 'Enter' key
                e.KeyChar == (char)Keys.Escape) // 'Esc' key
            {
                if (e.KeyChar == '\r')                   // 'Enter' key
                {
                    AcceptDeviceNameChange();
                    e.Handled = true;
                }
                else if (e.KeyChar == (char)Keys.Escape) // 'Esc' key
                {
                    CancelDeviceNameChange();
                    e.Handled = true;
                }
            }
            // The key event is passed on to this control's own KeyPress subscribers whether or not
            // it was handled.
            base.OnKeyPress(e);
        }

        #region miscellaneous Sensors

        /// <summary>
        /// Each refresh button queues one group of device properties at Realtime priority. The
        /// results arrive later through Device_PropertyChanged.
        /// </summary>
        private void RefreshSensors_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.SensorData,
                    DeviceRefreshScheduler.TaskPriority.Realtime, true);
            }
        }

        private void btnRefreshEnergy_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.Measurements,
                    DeviceRefreshScheduler.TaskPriority.Realtime, true);
            }
        }

        private void btnRefreshDeviceOperation_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.DeviceStatus,
                    DeviceRefreshScheduler.TaskPriority.Realtime, true);
            }
        }

        /// <summary>
        /// Only re-checks reachability. The result shows through the IsOnline and NetworkQuality
        /// notifications.
        /// </summary>
        private void btnRefreshOnlineStatus_Click(object sender, EventArgs e)
        {
            if (device != null)
            {
                device.CheckOnlineStatusAsync(DeviceRefreshScheduler.TaskPriority.Realtime);
            }
        }
        #endregion

        #region GPS
        private void btnSetManualGPSPosition_Click(object sender, EventArgs e)
        {
            // Starts interactive position picking on the map, but only when the device supports
            // manually set positions.
            if ((device != null) && device.Capabilities.CanSetManualGPSPosition)
            {
                map.StartSetPosition();
            }
        }

        private void btnRefreshGPS_Click(object sender, EventArgs e)
        {
            if (device != null)
            {
                Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.GPS,
                    DeviceRefreshScheduler.TaskPriority.Realtime, true);
            }
        }

        /// <summary>
        /// Opens the coordinate editor filled with the device position. When the device has no
        /// position, both fields start at 0.
        /// </summary>
        private void btnGPSPositionCoords_Click(object sender, EventArgs e)
        {
            if ((Device == null))
                return;

            panEditPosition.Visible = true;

            if (Device.GPS.HasPosition)
            {
                // The stored float coordinates are converted to decimal because NumericUpDown
                // values are decimal.
                nudPositionLatitude.Value = (decimal)Device.GPS.Lattitude;
                nudPositionLongitude.Value = (decimal)Device.GPS.Longitude;
            }
            else
            {
                nudPositionLatitude.Value = 0.0M;
                nudPositionLongitude.Value = 0.0M;
            }

            nudPositionLatitude.Focus();
        }

        private void btnRefreshIOExt_Click(object sender, EventArgs e)
        {
            if (device != null)
            {
                Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.ExtPeripheryStatus,
                                                                    DeviceRefreshScheduler.TaskPriority.Realtime, true);
            }
        }
        private void BtnTiltSensors_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.TiltSensor,
                    DeviceRefreshScheduler.TaskPriority.Realtime, true);
            }
        }


        private void btnPositionCancel_Click(object sender, EventArgs e)
        {
            CancelPositionCoordinatesChange();
        }

        /// <summary>
        /// Enter applies and Esc discards the coordinate edit. The longitude field below uses the
        /// same handling.
        /// </summary>
        private void nudPositionLatitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' ||            // 'Enter' key
                e.KeyChar == (char)Keys.Escape) // 'Esc' key
            {
                if (e.KeyChar == '\r')                   // 'Enter' key
                {
                    AcceptPositionCoordinatesChange();
                    e.Handled = true;
                }
                else if (e.KeyChar == (char)Keys.Escape) // 'Esc' key
                {
                    CancelPositionCoordinatesChange();
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        private void nudPositionLongitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' ||            // 'Enter' key
                e.KeyChar == (char)Keys.Escape) // 'Esc' key
            {
                if (e.KeyChar == '\r')                   // 'Enter' key
                {
                    AcceptPositionCoordinatesChange();
                    e.Handled = true;
                }
                else if (e.KeyChar == (char)Keys.Escape) // 'Esc' key
                {
                    CancelPositionCoordinatesChange();
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        private void btnPositionAccept_Click(object sender, EventArgs e)
        {
            AcceptPositionCoordinatesChange();
        }

        /// <summary>
        /// Mirrors the local GPS position on the map. An invalid position clears it to
        /// PointLatLng.Empty.
        /// </summary>
        private void GPSController_PositionChanged(DotSpatial.Positioning.PositionEventArgs e)
        {
            if (!e.Position.IsInvalid)
            {
                map.CurrentPosition = new PointLatLng(e.Position.Latitude.DecimalDegrees, e.Position.Longitude.DecimalDegrees);
            }
            else
            {
                map.CurrentPosition = PointLatLng.Empty;
            }
        }

        /// <summary>
        /// Writes the local GPS position to the device while showing a progress dialog. The wait
        /// cursor is restored in finally even when the write fails.
        /// </summary>
        private void btnSetPositionCurrentGPS_Click(object sender, EventArgs e)
        {
            if (!GPSController.Position.IsInvalid && (Device != null))
            {
                Cursor prevCursor = Cursor;
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ProgressDialog.ExecuteTaskAndShow(this, Strings.SettingGPSPosition, ProgressDialog.IconTypes.Information_Blue,
                        () =>
                        {
                            // The double-precision degrees are narrowed to float for the device
                            // call.
                            Device.GPS.SetPosition((float)GPSController.Position.Latitude.DecimalDegrees, (float)GPSController.Position.Longitude.DecimalDegrees);
                        });
                }
                catch (Exception x)
                {
                    // Any failure during the transfer is shown to the user as a communication
                    // error instead of propagating.
                    MessageBox.Show(this, x.Message, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = prevCursor;
                }
            }
        }
        #endregion

        private void btnResetMotionDetectionCounter_Click(object sender, EventArgs e)
        {
            ResetMotionDetectionCounter();
        }

        private void btnOldFirmware_Click(object sender, EventArgs e)
        {
            // Needs a known firmware version. The dialog is preloaded with the firmware file path
            // that the download controller selects for this device.
            if ((device != null) && (device.FirmwareVersion != null))
            {
                FirmwareUpdate.FirmwareUpdateDialog dlg = new FirmwareUpdate.FirmwareUpdateDialog(device, FirmwareUpdate.FirmwareUpdateContext.FirmwareType.AllFiles);

                string fileName = FirmwareDownloadController.Instance.GetFirmwareForDevice(device).Path;
                dlg.SetFirmwareFileName(fileName);
                // Show the form modal...
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Repeated refresh of the online icon, so it updates even without a property change.
        /// </summary>
        private void timNetQualityImageTimer_Tick(object sender, EventArgs e)
        {
            RefreshOnlineStateIcon();
        }

        /// <summary>
        /// Devices that can ignore the light switch get the extended dialog. Others get the plain
        /// group selection dialog.
        /// </summary>
        private void btnManualOverrideSwitchGroups_Click(object sender, EventArgs e)
        {
            if (Device.Capabilities.SupportsIgnoringOfLightSwitch)
            {
                ShowExtendedManualOverrideSwitchDialog();
            }
            else
            {
                ShowManualOverrideSwitchGroupsDialog();
            }
        }

        private void btnAmbientBrightnessSensorConfig_Click(object sender, EventArgs e)
        {
            ShowAmbientBrightnessSensorConfigDialog();
        }

        private void btnExternalInputs_Click(object sender, EventArgs e)
        {
            ShowExternalInputConfigDialog();
        }

        private void btnExtInputsRefresh_Click(object sender, EventArgs e)
        {
            if (device != null)
            {
                // The flags are combined with a bitwise OR so that periphery status and initial
                // I/O configuration are requested in one refresh.
                Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.ExtPeripheryStatus | BridaLio.DeviceProperties.ExtDIOInitConfig,
                    DeviceRefreshScheduler.TaskPriority.Realtime, true);
            }
        }

        private void btnRefreshNordicFireflyConverter_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                Device.RefreshDevicePropertiesAsync(BridaLio.DeviceProperties.ExternalDeviceVolatile,
                    DeviceRefreshScheduler.TaskPriority.Realtime, true);
            }
        }

        private void btnRadarSensorConfig_Click(object sender, EventArgs e)
        {
            ShowRalabMotionDetectorConfigDialog();
        }

        /// <summary>
        /// Shows the class and direction of the radar event that is currently bound. Class values
        /// without a case keep the previous picture, and so do unmatched directions.
        /// </summary>
        private void radarSensorLastEventBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            RalabMotionSensorLastEvent evt = ralabSensorLastEventBindingSource.Current as RalabMotionSensorLastEvent;

            if (evt != null)
            {
                // The class description is looked up in the current UI culture.
                lblRadarLastEventClass.Text = EnumHelper.GetDescription(evt.DetectionClass, Thread.CurrentThread.CurrentUICulture);

                switch (evt.DetectionClass)
                {
                    case RalabMotionSensorLastEvent.DetectionClasses.Undefined:
                        picRadarLastEventClass.Image = Pictures.QuestionMark32;
                        break;
                    case RalabMotionSensorLastEvent.DetectionClasses.Person:
                        picRadarLastEventClass.Image = Pictures.PersonWalking2_32;
                        break;
                    case RalabMotionSensorLastEvent.DetectionClasses.Bicycle:
                        picRadarLastEventClass.Image = Pictures.Bicycle32;
                        break;
                    case RalabMotionSensorLastEvent.DetectionClasses.Motorbike:
                        picRadarLastEventClass.Image = Pictures.Bike32;
                        break;
                    case RalabMotionSensorLastEvent.DetectionClasses.Car:
                        picRadarLastEventClass.Image = Pictures.Car32;
                        break;
                    case RalabMotionSensorLastEvent.DetectionClasses.Bus:
                        picRadarLastEventClass.Image = Pictures.Truck32;
                        break;
                    default: break;
                }


                switch (evt.Direction)
                {
                    case RalabMotionSensorLastEvent.Directions.Approaching:
                        picRadarLastEventDir.Image = Pictures.DirApproaching24;
                        break;
                    case RalabMotionSensorLastEvent.Directions.Receding:
                        picRadarLastEventDir.Image = Pictures.DirReceding24;
                        break;
                    case RalabMotionSensorLastEvent.Directions.Both:
                        picRadarLastEventDir.Image = Pictures.DirBoth24;
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Builds one image with an icon for each active status flag, plus a tooltip listing the
        /// same events one per line. Without status, or with no flag set, the image is cleared and
        /// the tooltip shows the no-events text.
        /// </summary>
        private void nordicSensorConverterStatusBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            List<string> events = new List<string>();

            NordicFireFlyConverterStatus status = nordicSensorConverterStatusBindingSource.Current as NordicFireFlyConverterStatus;
            if (status != null)
            {
                Bitmap bmp = new Bitmap(pbNordicEvents.Width, pbNordicEvents.Height);
                // pos is the x offset for the next icon. It stays 0 only when no flag is set.
                int pos = 0;

                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    if (status.IsLightOn)
                    {
                        // Each icon is preceded by a 6-pixel gap, drawn at 32 by 32 pixels, and
                        // followed by an advance of the image's own width. With 32-pixel-wide
                        // images, light-on and night land at x=6 and x=44.
                        pos += 6;
                        gr.DrawImage(Pictures.LightOn_32px, pos, 0, 32, 32);
                        events.Add(Strings.Nordic_LightIsOn);
                        pos += Pictures.LightOn_32px.Width;
                    }

                    if (status.IsItNight)
                    {
                        pos += 6;
                        gr.DrawImage(Pictures.itsnight_32px, pos, 0, 32, 32);
                        events.Add(Strings.Nordic_ItsNight);
                        pos += Pictures.itsnight_32px.Width;
                    }

                    if (status.IsPvCovered)
                    {
                        pos += 6;
                        gr.DrawImage(Pictures.solar_panel_covered_32px, pos, 0, 32, 32);
                        events.Add(Strings.Nordic_PvCovered);
                        pos += Pictures.solar_panel_covered_32px.Width;
                    }

                    if (status.IsBatteryFull)
                    {
                        pos += 6;
                        gr.DrawImage(Pictures.battery_full_32px, pos, 0, 32, 32);
                        events.Add(Strings.Nordic_BatteryFull);
                        pos += Pictures.battery_full_32px.Width;
                    }

                    if (status.IsBatteryLow)
                    {
                        pos += 6;
                        gr.DrawImage(Pictures.battery_empty_32px, pos, 0, 32, 32);
                        events.Add(Strings.Nordic_BatteryEmpty);
                        pos += Pictures.battery_empty_32px.Width;
                    }

                    if (status.IsBatteryDepleted)
                    {
                        pos += 6;
                        gr.DrawImage(Pictures.battery_depleted_32px, pos, 0, 32, 32);
                        events.Add(Strings.Nordic_BatteryDepleted);
                        pos += Pictures.battery_depleted_32px.Width;
                    }
                }

                // pos greater than 0 means at least one icon was drawn.
                if (pos > 0)
                {
                    pbNordicEvents.Image = bmp;
                }
                else
                {
                    pbNordicEvents.Image = null;
                    events.Add(Strings.Nordic_NoEvents);
                }
            }
            else
            {
                pbNordicEvents.Image = null;
                events.Add(Strings.Nordic_NoEvents);
            }

            // The event texts are joined with newlines so that each one appears on its own tooltip
            // line.
            toolTipNordicEvents.SetToolTip(pbNordicEvents, string.Join("\n", events));
        }
        #endregion
    }
}
