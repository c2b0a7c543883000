/*
 * Fills the device-properties page's status panels from the current Device state: light-switch
 * mode and schedule, motion volume control, external digital I/O pins and Gen2 external inputs,
 * plus the device-name and GPS-position editors. Each Refresh method reads Device (or the device
 * field), writes label texts, then collapses or expands TableLayoutPanel rows by setting their
 * heights to 0 or 20. It then resizes the surrounding panel from the table height, so row heights
 * must be set before the panel height is computed. The Accept methods hide their editor and write
 * the new value to the device through ProgressDialog, showing any exception that reaches them in a
 * message box.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using BridaLio.TeltaDor.Commands;
using evraZo.WinForms.Progress;
using BridaLio.Utils;
using BridaLio.Sensors;

namespace SLedConfigurator.DeviceProperties
{
    /// <summary>
    /// This class represents the Device Peroperties subpage.
    /// </summary>
    public partial class DevicePropertiesControl : UserControl
    {
        /// <summary>
        /// Update light switch status panel
        /// </summary>
        private void RefreshLightSwitchStatus()
        {
            // When the device or its light-switch status is null, the whole method is skipped, so
            // the panel keeps whatever it showed before.
            if (Device?.LightSwitchStatus != null)
            {
                // The overall mode and its brightness, deactivation and timeout texts go to the
                // top rows; the two switch inputs get the same treatment further down.
                SetLightSwitchModeString(Device.LightSwitchStatus.Mode, lblLightSwitchStatusCurrentModeValue);
                SetLightSwitchStatusStrings(Device.LightSwitchStatus.Mode, lblLightSwitchStatusBrightnessValue, lblLightSwitchStatusDeactivationValue, lblLightSwitchStatusTimeoutValue);

                // Without a persistent light-switch entry there is no schedule to describe, and
                // the scheduled value falls back to the "No" text in the else branch.
                if(Device.PersistenLightSwitch != null)
                {
                    // A date config counts only when it exists and is not unset; every later date
                    // flag is ANDed with this one, so all of them are false when it is missing.
                    var isDateConfigValid = Device.PersistenLightSwitch.DateConfig != null && !Device.PersistenLightSwitch.DateConfig.IsUnset;
                    // Single day is decided by comparing day and month only, so the year is
                    // ignored: Start 10.05.2024 and End 10.05.2025 both give "10.05" and count as
                    // a single-day entry.
                    var isSingleDayEntry = isDateConfigValid && Device.PersistenLightSwitch.DateConfig.Start.ToString("dd.MM").Equals(Device.PersistenLightSwitch.DateConfig.End.ToString("dd.MM"));
                    var isDateConfigRepeating = isDateConfigValid && Device.PersistenLightSwitch.DateConfig.Repeat;

                    var isTimeConfigValid = Device.PersistenLightSwitch.TimeConfig != null && !Device.PersistenLightSwitch.TimeConfig.IsUnset;
                    // All day means the serialized times are exactly "00:00" and "23:59"; any
                    // other pair, such as "00:00" to "23:58", is treated as a timed entry.
                    var isAllDayEntry = isTimeConfigValid && Device.PersistenLightSwitch.TimeConfig.SerializationStart == "00:00" && Device.PersistenLightSwitch.TimeConfig.SerializationEnd == "23:59";
                    // True when the entry is limited to some weekdays, not Everyday.
                    var isWeekdaySubsetEntry = isTimeConfigValid && Device.PersistenLightSwitch.TimeConfig.WeekDays != WeekDays.Everyday;

                    // Stays empty when there is no valid date config; the four branches below
                    // cover each combination of single-day and repeating.
                    string scheduleDateString = String.Empty;
                    if (isDateConfigValid)
                    {
                        if (!isSingleDayEntry && !isDateConfigRepeating)
                        {
                            // Non-repeating range, for example Start 10.05.2024 and End 14.05.2024
                            // gives the DateTime_Between, DateTime_And and DateTime_Until words
                            // around "10.05", "14.05" and "2024".
                            scheduleDateString = Strings.DateTime_Between + " " + Device.PersistenLightSwitch.DateConfig.Start.ToString("dd.MM") + " " + Strings.DateTime_And + " " + Device.PersistenLightSwitch.DateConfig.End.ToString("dd.MM") + " " + Strings.DateTime_Until + " " + Device.PersistenLightSwitch.DateConfig.End.ToString("yyyy");
                        }
                        else if (!isSingleDayEntry & isDateConfigRepeating)
                        {
                            // Repeating range: the year is left out and DateTime_Yearly is put in
                            // front, since the entry applies every year.
                            scheduleDateString = Strings.DateTime_Yearly + " " + Strings.DateTime_Between + " " + Device.PersistenLightSwitch.DateConfig.Start.ToString("dd.MM") + " " + Strings.DateTime_And + " " + Device.PersistenLightSwitch.DateConfig.End.ToString("dd.MM");
                        }
                        else if (isSingleDayEntry && !isDateConfigRepeating)
                        {
                            // Single, non-repeating day: only the start day and month are shown.
                            scheduleDateString = Strings.DateTime_On + " " + Device.PersistenLightSwitch.DateConfig.Start.ToString("dd.MM");
                        }
                        else if (isSingleDayEntry & isDateConfigRepeating)
                        {
                            // Single day every year: DateTime_Yearly followed by DateTime_On and
                            // the start day and month.
                            scheduleDateString = Strings.DateTime_Yearly + " " + Strings.DateTime_On + " " + Device.PersistenLightSwitch.DateConfig.Start.ToString("dd.MM");
                        }
                    }

                    // Built from the serialized start and end strings, for example "00:00" and
                    // "18:30" placed after DateTime_From and DateTime_To.
                    var scheduleTimeString = isTimeConfigValid ? Strings.DateTime_From + " " + Device.PersistenLightSwitch.TimeConfig.SerializationStart + " " + Strings.DateTime_To + " " + Device.PersistenLightSwitch.TimeConfig.SerializationEnd : String.Empty;
                    // The weekday part is the WeekDays enum's ToString output with "@ " in front;
                    // it is empty when there is no valid time config.
                    var scheduleWeekdayString = isTimeConfigValid ? $"@ {Device.PersistenLightSwitch.TimeConfig.WeekDays}" : String.Empty;

                    if (isDateConfigValid)
                    {
                        // Date config is for example:
                        // "on 10.05 (2024)", "on 10.05 (yearly)", "between 10.05 and 14.05 (2024)", "between 10.05 and 14.05 (yearly)"
                        if (!isAllDayEntry & isWeekdaySubsetEntry)
                        {
                            // Date & weekday config with time values
                            lblLightSwitchStatusIsScheduledValue.Text = scheduleDateString + " " + scheduleWeekdayString + " " + scheduleTimeString; 
                        }
                        else if (!isAllDayEntry && !isWeekdaySubsetEntry && !isSingleDayEntry)
                        {
                            // Date & time config on longer duration
                            lblLightSwitchStatusIsScheduledValue.Text = scheduleDateString + ", " + Strings.DateTime_Daily + " " + scheduleTimeString;
                        }
                        else if(!isAllDayEntry && !isWeekdaySubsetEntry && isSingleDayEntry && isTimeConfigValid)
                        {
                            // Date config on only one date, i.e. only time 
                            lblLightSwitchStatusIsScheduledValue.Text = scheduleDateString + ", " + scheduleTimeString;
                        }
                        else if (isAllDayEntry & isWeekdaySubsetEntry)
                        {
                            // Date & weekday config with all day on selected weekday(s)
                            // i.e. there is no time configuration
                            lblLightSwitchStatusIsScheduledValue.Text = scheduleDateString + " " + scheduleWeekdayString;
                        }
                        else
                        {
                            // Date config only; every day on selected date(s), all day
                            lblLightSwitchStatusIsScheduledValue.Text = scheduleDateString;
                        }
                    }
                    else
                    {
                        // No date config
                        if (!isAllDayEntry & isWeekdaySubsetEntry)
                        {
                            // Weekday & time config only, but same every day
                            lblLightSwitchStatusIsScheduledValue.Text = scheduleWeekdayString + " " + scheduleTimeString;
                        }
                        else if (!isAllDayEntry && !isWeekdaySubsetEntry)
                        {
                            // Time config only; every day, same time
                            lblLightSwitchStatusIsScheduledValue.Text = Strings.DateTime_Daily + " " + scheduleTimeString;
                        }
                        else if (isAllDayEntry & isWeekdaySubsetEntry)
                        {
                            // Only weekday config every day, all day
                            lblLightSwitchStatusIsScheduledValue.Text = scheduleWeekdayString;
                        }
                        else
                        {
                            // Neither date nor weekday nor time has been configured; all day event
                            lblLightSwitchStatusIsScheduledValue.Text = Strings.LightSwitchAllDayEvent;
                        }
                    }
                }
                else
                {
                    // A device with status but no persistent light-switch entry shows the "No"
                    // text as its scheduled value.
                    lblLightSwitchStatusIsScheduledValue.Text = Strings.ConfirmNo;
                }

                // The two switch inputs are handled one after the other with the same three
                // helpers, each writing to its own set of labels.
                SetLightSwitchModeString(Device.LightSwitchStatus.Switch1ActiveMode, lblLightSwitchStatusMode1Value);
                SetLightSwitchInputRepresentations(Device.LightSwitchStatus.Switch1State, lblLightSwitchStatus1Image, lblLightSwitchStatusInput1Value);
                SetLightSwitchStatusStrings(Device.LightSwitchStatus.Switch1ActiveMode, lblLightSwitchStatusBrightness1Value, lblLightSwitchStatusDeactivation1Value, lblLightSwitchStatusTimeout1Value);

                SetLightSwitchModeString(Device.LightSwitchStatus.Switch2ActiveMode, lblLightSwitchStatusMode2Value);
                SetLightSwitchInputRepresentations(Device.LightSwitchStatus.Switch2State, lblLightSwitchStatus2Image, lblLightSwitchStatusInput2Value);
                SetLightSwitchStatusStrings(Device.LightSwitchStatus.Switch2ActiveMode, lblLightSwitchStatusBrightness2Value, lblLightSwitchStatusDeactivation2Value, lblLightSwitchStatusTimeout2Value);

                // At least one of the switches/inputs has an active mode
                bool isStatusValid = Device.LightSwitchStatus.Mode != APLightSwitchOnlyModes.Off
                    || (Device.LightSwitchStatus.Switch1ActiveMode.HasValue && Device.LightSwitchStatus.Switch1ActiveMode != APLightSwitchOnlyModes.Off)
                    || (Device.LightSwitchStatus.Switch2ActiveMode.HasValue && Device.LightSwitchStatus.Switch2ActiveMode != APLightSwitchOnlyModes.Off);

                // Background schedule is shown if the status is persistent or scheduled
                var isBackgroundScheduleValid = isStatusValid && (Device.LightSwitchStatus.IsPersistent || 
                                                                  Device.LightSwitchStatus.IsScheduled); 

                // Determine which time-schedule containers are visible
                bool isScheduleTimeVisible = lblLightSwitchStatusTimeoutValue.Text != string.Empty
                    || lblLightSwitchStatusTimeout1Value.Text != string.Empty
                    || lblLightSwitchStatusTimeout2Value.Text != string.Empty;

                // Layout is suspended so the row height changes below are applied in one pass when
                // ResumeLayout is called.
                tlpLightSwitchStatus.SuspendLayout();
                // Without any active mode the current-mode row is made taller (32 instead of 20)
                // while the brightness and deactivation rows collapse to 0.
                tlpLightSwitchStatus.RowStyles[tlpLightSwitchStatus.GetRow(lblLightSwitchStatusCurrentModeText)].Height = isStatusValid ? 20 : 32;
                // Brightness of active mode
                tlpLightSwitchStatus.RowStyles[tlpLightSwitchStatus.GetRow(lblLightSwitchStatusBrightnessText)].Height = isStatusValid ? 20 : 0;
                // Deactivation of sensors of active mode
                tlpLightSwitchStatus.RowStyles[tlpLightSwitchStatus.GetRow(lblLightSwitchStatusDeactivationText)].Height = isStatusValid ? 20 : 0;
                // Time schedules of active mode that has time schedules (always visible if there is at least one active mode with time schedule configured)
                tlpLightSwitchStatus.RowStyles[tlpLightSwitchStatus.GetRow(lblLightSwitchStatusTimeoutText)].Height = isStatusValid && isScheduleTimeVisible ? 20 : 0;
                // Input pictures
                tlpLightSwitchStatus.RowStyles[tlpLightSwitchStatus.GetRow(lblLightSwitchStatusInputText)].Height = 0;
                // Background schedules of possible mode
                lblLightSwitchStatusIsScheduledText.Visible = lblLightSwitchStatusIsScheduledValue.Visible = isBackgroundScheduleValid;
                // The scheduled row is both hidden and set to height 0, so it takes no space when
                // there is no background schedule.
                tlpLightSwitchStatus.RowStyles[tlpLightSwitchStatus.GetRow(lblLightSwitchStatusIsScheduledText)].Height = isBackgroundScheduleValid ? 20 : 0;
                tlpLightSwitchStatus.ResumeLayout();
                // The panel height follows the table plus a fixed 76-pixel margin; this must come
                // after ResumeLayout so the table height reflects the new row heights.
                panLightSwitchStatus.Height = tlpLightSwitchStatus.Height + 76;
            }
        }

        /// <summary>
        /// Updates the motion and volume control
        /// </summary>
        private void RefreshMotionVolumeControl()
        {
            // Device is read once into a local so every check and read below uses the same
            // instance.
            slControlDevice device = Device;
            bool supportsMotion = false;

            // Motion support is only evaluated when the capability flag is set and an LED
            // operation mode is present; otherwise supportsMotion stays false and the rows below
            // collapse.
            if (device != null && device.Capabilities.SupportsLedOpMotionVolumeControl && device.LedOperationMode != null)
            {
                // With one channel, or no extra-channel data, only the main channel is checked;
                // otherwise the main channel plus the three XtraChannels entries give four
                // elements.
                int channelCount = device.Capabilities.SupportedChannelCount;

                var opModes = channelCount == 1 || device.LedOperationMode.XtraChannels == null ?
                    new[] { device.LedOperationMode.Mode } :
                    new[] { device.LedOperationMode.Mode, device.LedOperationMode.XtraChannels.Mode[0], device.LedOperationMode.XtraChannels.Mode[1], device.LedOperationMode.XtraChannels.Mode[2] };
                // Built with the same condition as opModes, so index i refers to the same channel
                // in both arrays.
                var profileModes = channelCount == 1 || device.LedOperationMode.XtraChannels == null ?
                    new[] { device.LedOperationMode.ProfileMode } :
                    new[] { device.LedOperationMode.ProfileMode, device.LedOperationMode.XtraChannels.ProfileMode[0], device.LedOperationMode.XtraChannels.ProfileMode[1], device.LedOperationMode.XtraChannels.ProfileMode[2] };

                // Motion is offered if any channel runs its main profile with an operation mode
                // other than Off (mode 11). Min keeps the index within both arrays.
                supportsMotion = Enumerable.Range(0, Math.Min(profileModes.Length, opModes.Length)).Any(
                    i => profileModes[i] == OpModeProfileModes.DimItems
                         && opModes[i] != BridaLio.OperationMode.OperationModes.Off);
            }

            // When motion is supported but MotionVolumeControl is null, the master and street
            // labels are left as they were.
            if (device != null && supportsMotion)
            {
                if (device.LedOperationMode?.MotionVolumeControl != null)
                {
                    // The master flag selects between the MasterSensor and Slave strings; the
                    // street number is shown as plain digits.
                    lblMotionVolumeControlMaster.Text = device.LedOperationMode.MotionVolumeControl.IsMaster ? Strings.MasterSensor : Strings.Slave;
                    lblMotionVolumeControlStreetID.Text = device.LedOperationMode.MotionVolumeControl.StreetNumber.ToString();
                }
            }

            // Both motion rows share one visibility decision: 20 pixels when supported, 0
            // otherwise.
            tlpSensors.RowStyles[tlpSensors.GetRow(lblMotionVolumeControlMaster)].Height = supportsMotion ? 20 : 0;
            tlpSensors.RowStyles[tlpSensors.GetRow(label69)].Height = supportsMotion ? 20 : 0;

            // Same 76-pixel margin as the light-switch panel, computed after the row heights are
            // set.
            panSensors.Height = tlpSensors.Height + 76;
        }

        /// <summary>
        /// Error and None share the error image; Cross and Check have a single image used for both
        /// sizes; any other value yields null, which clears the picture box.
        /// </summary>
        private Image GetExtDIOStatusImage(ExtDIOStatusPicture picType, bool small = true)
        {
            switch (picType)
            {
                case ExtDIOStatusPicture.Info:
                    return small ? Pictures.info16 : Pictures.info24;
                case ExtDIOStatusPicture.Warning:
                    return small ? Pictures.warning16 : Pictures.warning24;
                case ExtDIOStatusPicture.Error:
                case ExtDIOStatusPicture.None:
                    return small ? Pictures.Error16 : Pictures.Error24;
                case ExtDIOStatusPicture.Cross:
                    return small ? Pictures.cross : Pictures.cross;
                case ExtDIOStatusPicture.Check:
                    return small ? Pictures.check : Pictures.check;
                default:
                    return null;
            }
        }

        /// <summary>
        /// HighLow returns the literal "High" or "Low" chosen by isHigh, not a Strings resource;
        /// None and unknown values give an empty string.
        /// </summary>
        private string GetExtDIOStatusMsg(ExtDIOStatusText txtType, bool isHigh)
        {
            switch (txtType)
            {
                case ExtDIOStatusText.Warning:
                    return Strings.ExtDIOStatusMsgWarning;
                case ExtDIOStatusText.Error:
                    return Strings.ExtDIOStatusMsgError;
                case ExtDIOStatusText.Ok:
                    return Strings.ExtDIOStatusMsgOK;
                case ExtDIOStatusText.HighLow:
                    return isHigh ? "High" : "Low";
                case ExtDIOStatusText.On:
                    return Strings.ExtDIOStatusMsgOn;
                case ExtDIOStatusText.Off:
                    return Strings.ExtDIOStatusMsgOff;
                case ExtDIOStatusText.None:
                default:
                    return "";
            }
        }

        private void UpdateExtDIOStatusNotification(ExtDIOPin pin, ExtDIOInitConfiguration.PinConfiguration pinConfig, bool pinStatus, Label nameLabel, Label statusLabel, Label statusMsgLabel, PictureBox statusPic)
        {
            // Name and status are made visible first; the else branch below hides the status again
            // when the pin function has no attribute.
            nameLabel.Visible = true;
            statusLabel.Visible = true;

            var fa = pinConfig.Function.GetFunctionAttribute();
            if (fa != null)
            {
                // A pin is active when its reported level equals the level configured as active,
                // so an active-low pin reading false counts as active.
                var isActive = (pinStatus == pinConfig.ActivePinStatus);
                statusPic.Image = GetExtDIOStatusImage(isActive ? fa.ActiveNotificationPicture : fa.InactiveNotificationPicture, true);
                // pinStatus is passed as isHigh so that a HighLow text shows the raw pin level
                // rather than the active or inactive state.
                statusLabel.Text = GetExtDIOStatusMsg(isActive ? fa.ActiveStatusText : fa.InactiveStatusText, pinStatus);
                statusPic.Visible = true;
            }
            else
            {
                // Without a function attribute there is no picture or text to choose, so both are
                // hidden and only the name label remains.
                statusPic.Visible = false;
                statusLabel.Visible = false;
            }

            // The name reads "<pin description>: <function name>", or only the description and
            // colon when the function has no name.
            if (pinConfig.Function.GetFunctionName() != null)
                nameLabel.Text = $"{pin.GetDescription()}: {pinConfig.Function.GetFunctionName()}";
            else
                nameLabel.Text = $"{pin.GetDescription()}:";
        }

        private void RefreshExtDIOStatus()
        {
            var config = this.device?.ExtDIOInitConfiguration;
            // The panel is hidden when there is no init configuration, the device is offline or it
            // lacks ExtDIO support.
            if (config == null || !device.IsOnline || !device.Capabilities.SupportsExtDIO)
            {
                panIOExtension.Visible = false;
                return;
            }
            // A missing status is replaced by the type's default value, so GetPinStatus still gets
            // a value to read.
            var devStatus = this.device?.ExtDIOStatus ?? default;
            // Pins are walked until their integer value passes 3, matching the four display rows.
            const int lastPinIndex = 3;

            var pinRows = new[]
            {
                (nameLabel: lblDIONameDIO0, statusLabel: lblDIOStatusDIO0, statusMsgLabel: lblDIOStatusMsgDIO0, statusPic : picDIOStatusDIO0), 
                (nameLabel: lblDIONameDIO1, statusLabel: lblDIOStatusDIO1, statusMsgLabel: lblDIOStatusMsgDIO1, statusPic: picDIOStatusDIO1),
                (nameLabel: lblDIONameDIO2, statusLabel: lblDIOStatusDIO2, statusMsgLabel: lblDIOStatusMsgDIO2, statusPic: picDIOStatusDIO2),
                (nameLabel: lblDIONameDIO3, statusLabel: lblDIOStatusDIO3, statusMsgLabel: lblDIOStatusMsgDIO3, statusPic: picDIOStatusDIO3)
            };
            // pin and pos live outside the row loop: each row resumes the search just after the
            // last pin shown, and pos counts filled rows.
            var pin = ExtDIOPin.P0_0;
            int pos = 0;
            foreach (var x in pinRows)
            {
                // Skip inactive pins
                for (; (int)pin <= lastPinIndex; pin++)
                {
                    // The loop stops on the first pin with a defined function; if none is left,
                    // pin ends past lastPinIndex.
                    if (config[pin].Function != ExtDIOFunction.Undefined)
                        break;
                }
                // Check if we have more pins to display
                if ((int)pin <= lastPinIndex && (!config.UseAutoConfigOutputTypes.Value || pin == ExtDIOPin.P0_0))
                {
                    // Defined pins fill rows in order with no gaps. For example, if only the first
                    // and third pins have a function, row 0 shows the first, row 1 the third, rows
                    // 2 and 3 are hidden and pos ends at 2. With auto-config output types only
                    // P0_0 is ever shown.
                    UpdateExtDIOStatusNotification(pin, config[pin], devStatus.GetPinStatus(pin), x.nameLabel, x.statusLabel, x.statusMsgLabel, x.statusPic);
                    pin++;
                    pos++;
                }
                else
                {
                    // Rows with no pin left to show are hidden completely, picture and message
                    // included.
                    x.nameLabel.Visible = false;
                    x.statusLabel.Visible = false;
                    x.statusMsgLabel.Visible = false;
                    x.statusPic.Visible = false;
                }
            }

            // The panel is shown only when at least one pin row was filled.
            panIOExtension.Visible = pos > 0;
            if (pos > 0)
            {
                float height = 0;
                // Because filled rows are always the top pos rows, summing the first pos row
                // heights gives the used table height; the panel adds 16 pixels and the table's
                // top offset.
                for (var i = 0; i < pos; ++i)
                    height += tlpExtDIO.RowStyles[i].Height;
                panIOExtension.Height = (int)height + 16 + tlpExtDIO.Top;
            }
        }

        private void RefreshExtDIOStatusRCSwitch()
        {
            // Gen2 external inputs are only shown for online devices that report this capability.
            if (!device.IsOnline || !device.Capabilities.SupportsExternalInputsGen2)
            {
                panGen2ExtInputs.Visible = false;
                return;
            }
            panGen2ExtInputs.Visible = true;
            var devStatus = this.device?.ExtDIOStatus;
            // Each input shows On or Off from its own flag bit in the status; without any status
            // all three show "-".
            if (devStatus.HasValue)
            {
                lblExternalInputsValue1.Text = ((devStatus & ExtDIOFlags.CoreDIO1) > 0) ? Strings.ExtDIOStatusMsgOn : Strings.ExtDIOStatusMsgOff;
                lblExternalInputsValue2.Text = ((devStatus & ExtDIOFlags.CoreDIO2) > 0) ? Strings.ExtDIOStatusMsgOn : Strings.ExtDIOStatusMsgOff;
                lblExternalInputsValue3.Text = ((devStatus & ExtDIOFlags.CoreDIO3) > 0) ? Strings.ExtDIOStatusMsgOn : Strings.ExtDIOStatusMsgOff;
            }
            else
            {
                lblExternalInputsValue1.Text = "-";
                lblExternalInputsValue2.Text = "-";
                lblExternalInputsValue3.Text = "-";
            }
        }

        /// <summary>
        /// Generic method that create a thread for a delegate
        /// </summary>
        /// <param name="method">The delegated method</param>
        private void CallAsync(Delegate method)
        {
            // The delegate runs on a thread-pool thread and the caller does not wait for it; it is
            // invoked with no arguments, so it must take no parameters.
            System.Threading.ThreadPool.QueueUserWorkItem((a) => method.DynamicInvoke());
        }

        /// <summary>
        /// Accepts a name change of the device and stores the new name to the device
        /// </summary>
        private void AcceptDeviceNameChange()
        {
            // The editor is switched back to display mode before the write, so the UI returns to
            // the plain name view whether or not the write succeeds.
            txbDeviceName.Visible = false;
            btnDeviceName.Visible = true;
            btnNameOk.Visible = false;
            btnNameCancel.Visible = false;

            try
            {
                // The trimmed text is taken on the UI thread and captured, so the task only sets
                // Device.Name to that value.
                var newName = txbDeviceName.Text.Trim();
                ProgressDialog.ExecuteTaskAndShow(this, Strings.SettingDeviceName, ProgressDialog.IconTypes.Information,
                    () => { Device.Name = newName; });
            }
            catch (Exception ex)
            {
                // Any exception reaching this point is shown in the communication-error message
                // box.
                ShowPropertySetException(ex);
            }
        }

        /// <summary>
        /// Cancels a name change
        /// </summary>
        private void CancelDeviceNameChange()
        {
            // Hides the editor and its buttons without writing anything to the device.
            txbDeviceName.Visible = false;
            btnDeviceName.Visible = true;
            btnNameOk.Visible = false;
            btnNameCancel.Visible = false;
        }

        private void ShowPropertySetException(Exception exception)
        {
            // The exception message is shown with the communication-error caption, modal to this
            // control.
            MessageBox.Show(this, exception.Message, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Cancels a position coordinates change
        /// </summary>
        private void CancelPositionCoordinatesChange()
        {
            // hide editor
            panEditPosition.Visible = false;
        }


        /// <summary>
        /// Accepts a position coordinates change, and stores the new position coordinates to the device
        /// </summary>
        private void AcceptPositionCoordinatesChange()
        {
            // The wait cursor is restored and the editor hidden in the finally block, on success
            // and on failure alike.
            Cursor = Cursors.WaitCursor;

            try
            {
                ProgressDialog.ExecuteTaskAndShow(this, Strings.SettingGPSPosition, ProgressDialog.IconTypes.Information, () =>
                {
                // The decimal values of the numeric up-down controls are converted to float before
                // being sent as latitude and longitude.
                Device.GPS.SetPosition(
                (float)nudPositionLatitude.Value,
                (float)nudPositionLongitude.Value
                );
                });
            }
            catch (Exception x)
            {
                // Shows the same message box as ShowPropertySetException, written out inline.
                MessageBox.Show(this, x.Message, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                panEditPosition.Visible = false;
            }
        }
    }
}
