/*
 * Fills the device properties panel from the selected device. Each Refresh method reads the
 * `device` field (or the `Device` property) and its `Capabilities`, then sets visibility,
 * enablement, images and texts on designer controls. Several calls chain.
 * `UpdateServiceModeStatus` ends in `RefreshLoadingDataState`. `RefreshCapabilities` starts with
 * `RefreshVisibility`, which ends in `RefreshOnlineStateIcon`. So a value set earlier, such as
 * `btnFlash.Visible`, is overwritten later in the chain. Most methods treat a null device as
 * "nothing selected" and hide or clear controls. Only `RefreshSavedEnergyChart` moves itself onto
 * the UI thread, so the other methods must be called on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using SLedConfigurator.FirmwareManagement;
using SLedConfigurator.GPS;
using BridaLio;
using BridaLio.Utils;
using SLedConfigurator.Brandings;
using BridaLio.DeviceList;
using BridaLio.Sensors;

namespace SLedConfigurator.DeviceProperties
{
    public partial class DevicePropertiesControl : UserControl
    {
        /// <summary>
        /// Switches the power profile button between service-mode wording and its normal wording,
        /// then re-evaluates which editors are enabled.
        /// </summary>
        private void UpdateServiceModeStatus()
        {
            if (serviceMode)
            {
                btnEditPowerProfile.Text = Strings.PowerProfile_ServiceMode_Text;
                btnEditPowerProfile.DescriptionText = Strings.PowerProfile_ServiceMode_Description;
            }
            else
            {
                // Reads the button's designer-localized text back from this control's resources,
                // keyed by control name, for example "btnEditPowerProfile.Text". This restores the
                // normal wording after service mode replaced it.
                ComponentResourceManager res = new ComponentResourceManager(typeof(DevicePropertiesControl));
                btnEditPowerProfile.Text = res.GetString(btnEditPowerProfile.Name + ".Text");
                btnEditPowerProfile.DescriptionText = res.GetString(btnEditPowerProfile.Name + ".DescriptionText");
            }

            // Called last so that button enablement reflects the current load state, whichever
            // wording was chosen.
            RefreshLoadingDataState();
        }

        private void RefreshGPSStatus()
        {
            // With no device the GPS controls keep whatever they showed before.
            if (device == null)
                return;

            btnGPSPositionCoords.Enabled = Device.Capabilities.CanSetManualGPSPosition;

            // A device with its own GPS module shows reception quality and GPS time, and the
            // manual position is worded as a backup. Without a module a map pin is shown, time is
            // hidden and the manual position is offered under the no-GPS wording.
            if (device.Capabilities.HasGPSModule)
            {
                if (device.GPS.HasLock)
                {
                    picGPSStatus.Image = Icons.SatelliteGood32;
                }
                else
                {
                    picGPSStatus.Image = Icons.SatelliteNoReception32;
                }

                lblGPSTime.Visible = true;
                lblGPSTimeCaption.Visible = true;

                btnSetManualGPSPosition.Text = Strings.SetMapPosition_GPSBackup_Caption;
                btnSetManualGPSPosition.DescriptionText = Strings.SetMapPosition_GPSBackup_Description;
            }
            else
            {
                picGPSStatus.Image = Icons.MapPin32;

                lblGPSTime.Visible = false;
                lblGPSTimeCaption.Visible = false;

                btnSetManualGPSPosition.Text = Strings.SetMapPosition_NoGPS_Caption;
                btnSetManualGPSPosition.DescriptionText = Strings.SetMapPosition_NoGPS_Description;
            }
        }

        private void RefreshMotionActivityPictures()
        {
            // A missing device shows the "no movement" picture for both local and neighbor
            // activity.
            picLocalMotionActivity.Image = ((Device != null) && Device.LocalMotionActivity) ? Pictures.Movement : Pictures.NoMovement;
            picNeighborMotionActivity.Image = ((Device != null) && Device.NeighborMotionActivity) ? Pictures.Movement : Pictures.NoMovement;
        }

        private void RefreshSavedEnergyChart()
        {
            // Chart updates can be requested from a non-UI thread. The call re-posts itself
            // asynchronously to the UI thread and returns, so the chart is only touched there.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => RefreshSavedEnergyChart()));
                return;
            }

            float savedPercentage = Device != null ? Device.SavedEnergyPercent : float.NaN;
            // An unknown value (NaN, or no device) is drawn as 0 % saved rather than leaving the
            // chart points undefined.
            if (float.IsNaN(savedPercentage))
                savedPercentage = 0;
            // The two points split the pie. For example, 35 gives 35 saved and 65 remaining,
            // always summing to 100.
            chartSavedEnergy.Series[0].Points[0].YValues[0] = savedPercentage;
            chartSavedEnergy.Series[0].Points[1].YValues[0] = 100 - savedPercentage;
            chartSavedEnergy.Invalidate();
        }

        /// <summary>
        /// Visibility is refreshed first, then each action button is enabled only when a device is
        /// present and reports the matching capability.
        /// </summary>
        private void RefreshCapabilities()
        {
            RefreshVisibility();

            // `RefreshLoadingDataState` also sets this button's enablement and additionally
            // requires the profile data to be loaded, so whichever of the two runs later decides.
            btnEditPowerProfile.Enabled = Device != null && Device.Capabilities.SupportsPowerProfile;
            btnResetEnergyUsageCounter.Enabled = Device != null && Device.Capabilities.SupportsEnergyUsage;
            btnResetMotionDetectionCounter.Enabled = Device != null && Device.Capabilities.SupportsExtendedCounters;
            btnSetManualGPSPosition.Enabled = Device != null && Device.Capabilities.CanSetManualGPSPosition;
            // Using the current GPS position additionally requires `GPSController` to report a
            // position at the moment of refreshing.
            btnSetPositionCurrentGPS.Enabled = Device != null && Device.Capabilities.CanSetManualGPSPosition && GPSController.HasPosition;
            btnManualOverrideSwitchGroups.Enabled = Device != null && device.Capabilities.SupportsManualOverrideSwitch;
        }

        private void RefreshVisibility()
        {
            bool isDevice = device != null;

            // Every device whose hardware class is not the USB stick counts as a remote device and
            // gets the operation, energy, GPS and sensor panels.
            bool isRcDevice = isDevice && device.HWDeviceClass != HWDeviceClasses.USB_Stick;

            btnFlash.Visible = isRcDevice;
            panDeviceOperation.Visible = isRcDevice;
            panEnergy.Visible = isRcDevice && device.Capabilities.SupportsEnergyUsage;
            panGPS.Visible = isRcDevice;
            panSensors.Visible = isRcDevice;

            lblWeightedLEDOperationTime.Visible = isRcDevice;
            lblWeightedLEDOperationTimeName.Visible = isRcDevice;
            lblTotalLedOperationTime.Visible = isRcDevice;
            lblTotalLedOperationTimeName.Visible = isRcDevice;
            lblTotalOperationTime.Visible = isRcDevice;
            lblTotalOperationTimeName.Visible = isRcDevice;

            pbTitle.Visible = isDevice;
            lblDeviceType.Visible = isDevice;
            picOnlineState.Visible = isDevice;
            btnDeviceName.Visible = isDevice;
            panDeviceInformation.Visible = isDevice;

            // With no device the title image is left unchanged, because the title box is hidden
            // anyway.
            if (isRcDevice)
            {
                pbTitle.Image = Icons.TitleLamp;
            }
            else if (isDevice)
            {
                // A branding-supplied USB stick image takes precedence over the default icon.
                pbTitle.Image = Branding.USBStick ?? Icons.TitleUSB;
            }
            
            // The outdated-firmware hint needs an online device with a known firmware version
            // before the download controller is asked whether an update is needed.
            btnOldFirmware.Visible = isDevice && device.IsOnline && (device.FirmwareVersion != null) && FirmwareDownloadController.Instance.NeedsUpdate(device);

            // This runs after `btnFlash.Visible` was set from `isRcDevice` above and sets it
            // again, so the online-state rules are what finally apply.
            RefreshOnlineStateIcon();
            RefreshMotionVolumeControl();
        }

        private void RefreshDeviceType()
        {
            if (device != null)
            {
                bool isUSBStick = device.HWDeviceClass == HWDeviceClasses.USB_Stick;
                bool isRcSwitch = device.HWDeviceType.IsRcSwitch();
                bool hasType = !String.IsNullOrWhiteSpace(device.DeviceTypeName);

                // Label text priority: the device-reported type name if supported and not blank,
                // then the branding name for USB sticks, then the display text of the hardware
                // type enum.
                if (device.Capabilities.SupportsDeviceTypeName && hasType)
                {
                    lblDeviceType.Text = device.DeviceTypeName;
                }
                else if (isUSBStick && Branding.USBStickName != null)
                {
                    lblDeviceType.Text = Branding.USBStickName;
                }
                else
                {
                    lblDeviceType.Text = device.HWDeviceType.GetValueText();
                }

                // The type-name row is shown only when the device has a non-blank type name. This
                // does not depend on whether that name was used for `lblDeviceType` above.
                label36.Visible = label17.Visible = hasType;

                // Setting the row's height to 0 collapses it in the table layout, so no empty gap
                // remains when the labels are hidden.
                doubleBufferedTableLayoutPanel20.RowStyles[doubleBufferedTableLayoutPanel20.GetRow(label36)].Height = hasType ? 20 : 0;

                label36.Text = isRcSwitch ? GlobalStrings.DeviceTypeName_Text : GlobalStrings.LampTypeName_Text;

            }
        }

        private void RefreshOnlineStateIcon()
        {
            if (device != null)
            {
                // Radio state comes from the known-devices list entry for this address, while the
                // panel visibility below follows the device's own `IsOnline`. If the entry is
                // missing or offline, the icon and tooltip keep their previous values.
                slControlDeviceListItem item = SLedApplicationController.Instance.KnownDevices.GetItem(device.Address);
                bool isOnline = device.IsOnline;

                if (item != null && item.IsOnline)
                {
                    // Devices in direct radio range are rated by signal strength. The others are
                    // rated by the device's network quality value.
                    if (item.IsInRange)
                    {
                        sbyte rssi = item.RSSI;

                        // RSSI bands: -85 or above is good, -92 to -86 medium, -95 to -93 weak,
                        // below -95 poor. For example, -90 gives the medium icon.
                        if (rssi >= -85)
                        {
                            picOnlineState.Image = Icons.ReceptionGood32;
                        }
                        else if (rssi >= -92)
                        {
                            picOnlineState.Image = Icons.ReceptionMedium32;
                        }
                        else if (rssi >= -95)
                        {
                            picOnlineState.Image = Icons.ReceptionWeak32;
                        }
                        else
                        {
                            picOnlineState.Image = Icons.ReceptionPoor32;
                        }

                        toolTip.SetToolTip(picOnlineState, string.Format("RSSI: {0} dbm", rssi));
                    }
                    else
                    {
                        int quality = device.NetworkQuality;
                        // Quality bands use strict comparisons: above 85 good, 71 to 85 medium, 61
                        // to 70 weak, 60 or below poor. For example, exactly 85 gives medium.
                        if (quality > 85)
                        {
                            picOnlineState.Image = Icons.NetConnGood32;
                        }
                        else if (quality > 70)
                        {
                            picOnlineState.Image = Icons.NetConnMedium32;
                        }
                        else if (quality > 60)
                        {
                            picOnlineState.Image = Icons.NetConnWeak32;
                        }
                        else
                        {
                            picOnlineState.Image = Icons.NetConnPoor32;
                        }

                        toolTip.SetToolTip(picOnlineState, string.Format(Strings.TooltipNetworkQuality, quality));
                    }

                    
                }

                // The main groups are visible when online, the no-connection info when offline.
                // Renaming is only possible while the device is online.
                xpPanelGroup1.Visible = isOnline;
                panNoConnectionInfo.Visible = !isOnline;
                btnDeviceName.Enabled = isOnline;

                // Only online light points of either generation can be flashed.
                bool isBlinkableDevice = isOnline && (device.HWDeviceClass == HWDeviceClasses.LightPoint || device.HWDeviceClass == HWDeviceClasses.LightPointGen2);
                // Identify is offered only for online switch-type devices other than the plain
                // light switch; every other device keeps the flashing text and picture. The
                // device types know no light switch or power pack type, so both comparisons are
                // made against Unknown, which no switch or light-class device has.
                bool isIdentifiableDevice = isOnline && device.HWDeviceType.IsRcSwitch() && Device.HWDeviceType != HWDeviceTypes.Unknown;

                // This overrides the visibility that `RefreshVisibility` assigned just before
                // calling this method.
                btnFlash.Visible = isBlinkableDevice && Device.HWDeviceType != HWDeviceTypes.Unknown;
                btnFlash.Image = isIdentifiableDevice ? Icons.BlinkingLed32 : Pictures.Blink;
                btnFlash.Text = isIdentifiableDevice ? Strings.IdentifyDevice : Strings.LightSwitchModeFlashing;

                picOnlineState.Visible = isOnline;
            }
            else
            {
                // Without a device every status panel, including the error panel, is hidden.
                picOnlineState.Image = null;

                xpPanelGroup1.Visible = false;
                panNoConnectionInfo.Visible = false;
                panDeviceError.Visible = false;
            }
        }

        /// <summary>
        /// Builds one error or warning message for the device and shows it in the error panel. The
        /// panel is hidden whenever no title was produced.
        /// </summary>
        private void RefreshDeviceStatus()
        {
            Image deviceErrorImage = null;
            string deviceErrorTitle = null;
            string deviceErrorMessage = null;

            if (device != null)
            {
                DeviceStates states = device.DeviceStatus;
                ExtDIOInitConfiguration extDIOConfiguration = device.ExtDIOInitConfiguration;

                // Hardware failure bits take precedence over warning bits. The external digital
                // I/O pins are only examined when neither is set.
                if ((states & (DeviceStates.HWFailures | DeviceStates.Warnings)) != 0)
                {
                    if ((states & DeviceStates.HWFailures) > 0)
                    {
                        deviceErrorImage = Pictures.Error24;
                        deviceErrorTitle = Strings.HWFailureText_Failure;
                        String str = GetHardWareFailureText(device);
                        // The state text is flattened to one line and the detailed failure text is
                        // appended in parentheses if present. For example, "A\r\nB" plus "x" gives
                        // "A, B (x)".
                        deviceErrorMessage = GetDeviceStateText(states).Replace("\r\n", ", ") + (string.IsNullOrWhiteSpace(str) ? string.Empty : " (" + str + ")");
                    }
                    else //only warning bits are set
                    {
                        deviceErrorImage = Pictures.warning24;
                        deviceErrorTitle = Strings.HWFailureText_Warning;
                        deviceErrorMessage = GetDeviceStateText(states).Replace("\r\n", ", ");
                    }
                }
                else if(extDIOConfiguration != null && device.Capabilities.SupportsExtDIO)
                {
                    // A missing status reading becomes the default flag value, so every pin is
                    // read from that default.
                    ExtDIOFlags extDIOStatus = device.ExtDIOStatus.GetValueOrDefault();

                    // Every pin is checked in enum order and each match overwrites the previous
                    // one, so the last pin whose notifying function is active decides the message.
                    foreach (ExtDIOPin extDIOPin in Enum.GetValues(typeof(ExtDIOPin)))
                    {
                        ExtDIOInitConfiguration.PinConfiguration pinConfiguration = extDIOConfiguration[extDIOPin];
                        ExtDIOFunctionAttribute functionAttribute = pinConfiguration.Function.GetFunctionAttribute();

                        // Only pin functions whose attribute marks them as warning or error
                        // notifications can raise a message. Other functions are ignored.
                        if (functionAttribute != null && (functionAttribute.NotifcationType == ExtDIOFunctionNotificationType.Warn || functionAttribute.NotifcationType == ExtDIOFunctionNotificationType.Error))
                        {
                            bool status = extDIOStatus.GetPinStatus(extDIOPin);
                            // A pin counts as active when its current level equals the level
                            // configured as active for it.
                            if(status == pinConfiguration.ActivePinStatus)
                            {
                                deviceErrorImage = GetExtDIOStatusImage(functionAttribute.ActiveNotificationPicture, false);
                                // Falls back from the function name to the pin description, then
                                // to an empty string, so the message is never null.
                                deviceErrorMessage = pinConfiguration.Function.GetFunctionName() ?? extDIOPin.GetDescription() ?? string.Empty;
                                deviceErrorTitle = GetExtDIOStatusMsg(functionAttribute.ActiveStatusText, status);
                            }
                            
                        }
                    }
                }
            }

            if (deviceErrorTitle != null)
            {
                picDeviceError.Image = deviceErrorImage;
                lblDeviceErrorMessageTitle.Text = deviceErrorTitle;
                lblDeviceErrorMessage.Text = deviceErrorMessage;
                panDeviceError.Visible = true;
            }
            else
            {
                panDeviceError.Visible = false;
            }
        }

        /// <summary>
        /// Expects a device to be set. It is dereferenced without a null check, and nothing changes
        /// when no analog voltage reading is present.
        /// </summary>
        private void RefreshAnalogVoltageStatus()
        {
            if (device.AnalogInputVoltage != null)
            {
                double voltage = (double)device.AnalogInputVoltage;

                // The voltage is turned into a percentage step for this device type. The enum
                // value is used directly as the meter value.
                BatteryPercentage percentage = BatteryPercentageExtensions.GetPercentage(device.DeviceTypeName, voltage);

                msAnalogVoltage.Value = (int)percentage;

                switch (BatteryPercentageExtensions.GetChargeState(percentage, device.DeviceTypeName))
                {
                    case BatteryChargeStates.Full:
                        msAnalogVoltage.TrackProgressColor = Color.Green;
                        break;
                    case BatteryChargeStates.Mid:
                        msAnalogVoltage.TrackProgressColor = Color.Orange;
                        break;
                    // Empty and any charge state not listed show red.
                    case BatteryChargeStates.Empty:
                    default:
                        msAnalogVoltage.TrackProgressColor = Color.Red;
                        break;
                }
            }
        }

        /// <summary>
        /// Expects a device to be set. The three values are read as the X, Y and Z angles in that
        /// order.
        /// </summary>
        private void RefreshTiltAngles()
        {
            if (device.TiltAngles != null)
            {
                double xAxisTltAngle = device.TiltAngles[0];
                double yAxisTltAngle = device.TiltAngles[1];
                double zAxisTltAngle = device.TiltAngles[2];

                lblXAxisTiltAngle.Text = (Math.Round(xAxisTltAngle)).ToString() + " °";
                lblYAxisTiltAngle.Text = (Math.Round(yAxisTltAngle)).ToString() + " °";
                lblZAxisTiltAngle.Text = (Math.Round(zAxisTltAngle)).ToString() + " °";

                // Per axis, an absolute angle below 15 is neutral, above 55 is profile (X) or
                // front-up (Y), and 15 to 55 inclusive is the in-between band. For example,
                // exactly 15 or 55 falls in the in-between band.
                double minVal = 15.0;
                double maxVal = 55.0;

                bool xAxisTltAngleNegativ = xAxisTltAngle < 0;
                bool xAxisTltAngleNeutral = Math.Abs(xAxisTltAngle) < minVal;
                bool xAxisTltAngleProfil = Math.Abs(xAxisTltAngle) > maxVal;
                bool xAxisTltAngleFohlow = !xAxisTltAngleNeutral && !xAxisTltAngleProfil;

                bool yAxisTltAngleNegativ = yAxisTltAngle < 0;
                bool yAxisTltAngleNeutral = Math.Abs(yAxisTltAngle) < minVal;
                bool yAxisTltAngleFrontUp = Math.Abs(yAxisTltAngle) > maxVal;
                bool yAxisTltAngleFohlow = !yAxisTltAngleNeutral && !yAxisTltAngleFrontUp;

                bool zAxisTltAngleNeg = zAxisTltAngle < 0;

                // Branches are tested in order and the first match picks the picture. For example,
                // X=10, Y=70 is neutral/front-up and shows the top view, while X=30, Y=30, Z=-5 is
                // in-between on both axes with positive signs and shows the 315° back view.
                if (xAxisTltAngleNeutral && yAxisTltAngleNeutral)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Profile_180_60px : Pictures.Hub_Profile_0_60px;

                }
                else if (xAxisTltAngleNeutral && yAxisTltAngleFrontUp)
                {
                    pbHubWithAngles.Image = yAxisTltAngleNegativ ? Pictures.Hub_Bottom_60px : Pictures.Hub_Top_60px;

                }
                else if (xAxisTltAngleProfil && yAxisTltAngleNeutral)
                {
                    pbHubWithAngles.Image = xAxisTltAngleNegativ ? Pictures.Hub_Profile_90_60px : Pictures.Hub_Profile_270_60px;

                }
                else if (xAxisTltAngleFohlow && yAxisTltAngleFrontUp || xAxisTltAngleProfil && yAxisTltAngleFohlow && !xAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = yAxisTltAngleNegativ ? Pictures.Hub_Back_0_60px : Pictures.Hub_Front_0_60px;

                }
                else if (xAxisTltAngleFohlow && yAxisTltAngleFrontUp || xAxisTltAngleProfil && yAxisTltAngleFohlow)
                {
                    pbHubWithAngles.Image = yAxisTltAngleNegativ ? Pictures.Hub_Back_180_60px : Pictures.Hub_Front_180_60px;

                }
                else if (xAxisTltAngleNeutral && yAxisTltAngleFohlow && !yAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Back_270_60px : Pictures.Hub_Front_90_60px;

                }
                else if (xAxisTltAngleNeutral && yAxisTltAngleFohlow && yAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Front_270_60px : Pictures.Hub_Back_90_60px;

                }
                else if (xAxisTltAngleFohlow && yAxisTltAngleNeutral && !xAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Profile_225_60px : Pictures.Hub_Profile_315_60px;

                }
                else if (xAxisTltAngleFohlow && yAxisTltAngleNeutral && xAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Profile_135_60px : Pictures.Hub_Profile_45_60px;


                }
                else if (xAxisTltAngleFohlow && yAxisTltAngleFohlow && !xAxisTltAngleNegativ && !yAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Back_315_60px : Pictures.Hub_Front_45_60px;

                }
                else if (xAxisTltAngleFohlow && yAxisTltAngleFohlow && xAxisTltAngleNegativ && !yAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Back_225_60px : Pictures.Hub_Front_135_60px;

                }
                else if (xAxisTltAngleFohlow && yAxisTltAngleFohlow && !xAxisTltAngleNegativ && yAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Front_315_60px : Pictures.Hub_Back_45_60px;

                }
                else if (xAxisTltAngleFohlow && yAxisTltAngleFohlow && xAxisTltAngleNegativ && yAxisTltAngleNegativ)
                {
                    pbHubWithAngles.Image = zAxisTltAngleNeg ? Pictures.Hub_Front_225_60px : Pictures.Hub_Back_135_60px;
                    
                }
                else
                {
                    // Combinations not covered above, for example profile X together with front-up
                    // Y, show no picture.
                    pbHubWithAngles.Image = null;
                }
            }
            else
            {
                lblXAxisTiltAngle.Text = "";
                lblYAxisTiltAngle.Text = "";
                lblZAxisTiltAngle.Text = "";

                pbHubWithAngles.Image = null;
            }
        }

        /// <summary>
        /// Writes the display text for a light switch mode into the given label. Fixed and sensor
        /// variants share one text, and so do their relative variants.
        /// </summary>
        private void SetLightSwitchModeString(APLightSwitchOnlyModes? mode, Label lbl)
        {
            if (lbl == null)
                return;

            if (mode == null)
            {
                // Null clears the label. A mode not listed in the switch leaves the label's
                // previous text unchanged.
                lbl.Text = String.Empty;
            }

            if (mode != null)
            {
                switch (mode)
                {
                    case APLightSwitchOnlyModes.Off:
                        lbl.Text = Strings.LightSwitchModeOff;
                        break;

                    case APLightSwitchOnlyModes.BurningFixed:
                    case APLightSwitchOnlyModes.BurningSensor:
                        lbl.Text = Strings.LightSwitchModeBrightness;
                        break;

                    case APLightSwitchOnlyModes.BurningFixedRelative:
                    case APLightSwitchOnlyModes.BurningSensorRelative:
                        lbl.Text = Strings.LightSwitchModeBrightnessRelative;
                        break;

                    case APLightSwitchOnlyModes.Flashing:
                    case APLightSwitchOnlyModes.FlashingRelative:
                        lbl.Text = Strings.LightSwitchModeFlashing;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The mode only chooses how the brightness is read. The values themselves come from
        /// `Device.LightSwitchStatus`, so a device must be set for the burning modes. Every other
        /// mode clears all three labels.
        /// </summary>
        private void SetLightSwitchStatusStrings(APLightSwitchOnlyModes? mode, Label brightness, Label timeoutActive, Label timeoutValue)
        {
            string brightnessText = string.Empty;
            string timeoutActiveText = string.Empty;
            string timeoutText = string.Empty;

            if (mode == APLightSwitchOnlyModes.BurningFixed || mode == APLightSwitchOnlyModes.BurningSensor)
            {
                // Absolute brightness is a percentage. Values above 100 are treated as not shown
                // and leave the text empty.
                if (Device.LightSwitchStatus.Brightness <= 100)
                {
                    brightnessText = String.Format("{0} %", Device.LightSwitchStatus.Brightness);
                }

                // A timeout of 0 means no timeout: "no" and an empty duration. Otherwise, for
                // example, 30 gives "yes" and "30 s".
                timeoutActiveText = Device.LightSwitchStatus.Timeout != 0 ? Strings.ConfirmYes : Strings.ConfirmNo;
                timeoutText = Device.LightSwitchStatus.Timeout != 0 ? string.Format("{0} s", Device.LightSwitchStatus.Timeout) : string.Empty;
            }
            else if (mode == APLightSwitchOnlyModes.BurningFixedRelative || mode == APLightSwitchOnlyModes.BurningSensorRelative)
            {
                if (Device.LightSwitchStatus.Brightness <= 120)
                {
                    // Relative brightness is scaled by 0.025 per step, so the accepted range 0 to
                    // 120 maps to a factor of 0 to 3. For example, 40 gives "1.000 x" in the
                    // current culture's number format.
                    brightnessText = String.Format("{0:F3} x", Device.LightSwitchStatus.Brightness * 0.025f);
                }

                timeoutActiveText = Device.LightSwitchStatus.Timeout != 0 ? Strings.ConfirmYes : Strings.ConfirmNo;
                timeoutText = Device.LightSwitchStatus.Timeout != 0 ? string.Format("{0} s", Device.LightSwitchStatus.Timeout) : string.Empty;

            }

            // Any label passed as null is skipped, so callers can fill only some of the fields.
            if (brightness != null) brightness.Text = brightnessText;
            if (timeoutActive != null) timeoutActive.Text = timeoutActiveText;
            if (timeoutValue != null) timeoutValue.Text = timeoutText;
        }

        /// <summary>
        /// Maps a raw input reading to a picture and a text: 1 is closed, 3 is open, and every
        /// other value is shown as bouncing. Null clears both the picture and the text.
        /// </summary>
        private void SetLightSwitchInputRepresentations(byte? state, PictureBox pb, Label lbl)
        {
            string stateText = String.Empty;
            Image inputPicture = null;

            if (state != null)
            {
                switch (state)
                {
                    case 1:
                        stateText = Strings.InputClosed;
                        inputPicture = Pictures.input_on;
                        break;

                    case 3:
                        stateText = Strings.InputOpen;
                        inputPicture = Pictures.input_off;
                        break;

                    case 0:
                    case 2:
                    case 4:
                    default:
                        stateText = Strings.InputBouncing;
                        inputPicture = Pictures.input_toggle;
                        break;
                }
            }


            if (pb != null) pb.Image = inputPicture;
            if (lbl != null) lbl.Text = stateText;
        }

        /// <summary>
        /// Shows whether the device is still loading and enables the editors whose data has
        /// arrived. Also shows the panels of the parts the device has (tilt sensor, light switch,
        /// cellular modem, stored firmware, meters, environmental sensor) and the DALI driver rows.
        /// </summary>
        private void RefreshLoadingDataState()
        {
            bool isDevice = device != null;

            // The refresh indicator spins only while an online device still has automatically
            // loaded properties outstanding.
            picRefreshing.Visible = isDevice && device.IsOnline && !device.AllAutoLoadPropertiesLoaded;

            // Each editor is enabled only after its data has arrived from the device.
            // Capability-dependent editors also require the capability.
            btnModifyOperationMode.Enabled = isDevice && device.LedOperationModeDataLoaded;
            btnModifyDateTime.Enabled = isDevice && device.DateTimeDataLoaded;
            btnEditNeighbors.Enabled = isDevice && device.NeighborDevicesDataLoaded;
            btnEditPowerProfile.Enabled = isDevice && device.Capabilities.SupportsPowerProfile && device.PowerProfileDataLoaded;
            btnManualOverrideSwitchGroups.Enabled = isDevice && device.Capabilities.SupportsManualOverrideSwitch && device.ManualOverrideSwitchGroupsLoaded;

            panTiltSensors.Visible = isDevice && device.Capabilities.SupportsTiltSensor;
            panLightSwitchStatus.Visible = isDevice && device.Capabilities.SupportsLightSwitchStatus;
            panCellular.Visible = isDevice && device.Capabilities.SupportsCellularModem;
            panStoredFirmware.Visible = isDevice && device.Capabilities.SupportsStoredFirmwareFiles;
            panSwitchOneMeter.Visible = isDevice && device.Capabilities.SupportsSwitchOneMeter;
            panAdnexoSensor.Visible = isDevice && device.AdnexoSensorStatus != null;

            // Null when there is no device, no environmental sensor capability or no sensor
            // status, which hides every sensor panel below.
            EnvironmentalSensorType? sensorType = isDevice && device.Capabilities.SupportsEnvironmentalSensor ? device.EnvironmentalSensorStatus?.SensorType : null;
            panThebenWeatherStation.Visible = sensorType == EnvironmentalSensorType.ThebenWeatherStation;
            panThebenTheRonda.Visible = sensorType == EnvironmentalSensorType.ThebenTheRondaP360_300;
            panHolykellWaterLevelSensor.Visible = sensorType == EnvironmentalSensorType.HolykellWaterLevelSensor;
            panNoiseLevelSensor.Visible = sensorType == EnvironmentalSensorType.NoiseLevelSensor;
            // Power meter and Sensirion panels also accept any type listed in the static type
            // sets, so new sensor types can be shown by extending those sets.
            panPowerMeter.Visible = sensorType.HasValue && s_powerMeterSensorTypes.Contains(sensorType.Value);
            panSensirionSensor.Visible = sensorType == EnvironmentalSensorType.SensirionCO2Sensor
                || sensorType == EnvironmentalSensorType.SensirionParticalMatterSensor
                || (sensorType.HasValue && s_sensirionSensorTypes.Contains(sensorType.Value));

            // One row per DALI driver: its type and its functions, in channel order.
            var evgs = isDevice && device.Dali2EvgInfoDataLoaded ? device.EvgTypeFunctions : null;
            // The title is shown only when the driver data is loaded and lists at least one
            // driver.
            grpEvgTitle.Visible = evgs != null && evgs.Any();
            // `evgFuncGroups`, `evgTypeLabels` and `evgFuncLabels` are indexed in parallel by
            // slot. A slot with no driver of that index is hidden and its texts are set to null.
            for (int i = 0; i < evgFuncGroups.Length; i++)
            {
                var evg = evgs?.FirstOrDefault(e => e.Index == i);
                evgFuncGroups[i].Visible = evg != null;
                evgTypeLabels[i].Text = evg?.GetEvgTypeName();
                // The combined functionality value is split into single flags and zero entries are
                // dropped before they are joined with commas.
                evgFuncLabels[i].Text = evg == null ? null : string.Join(", ", evg.Functionalities.GetSingleFunctionalities().Where(f => f != 0));
            }
        }

        /// <summary>
        /// Shows the panel of the external sensor the device has and binds it to that sensor.
        /// </summary>
        private void RefreshRadarSensorStatus()
        {
            ExternalDevice sensor = device?.ExternalDevice;
            // Without a device both values fall back, to null and `Unknown`, which hides every
            // panel below.
            ExternalDeviceType type = device?.ExternalDeviceHardwareType ?? ExternalDeviceType.Unknown;

            panRadarMotionDetector.Visible = sensor is RalabMotionSensor;
            panGalvitorMotionSensor.Visible = sensor is BridaLio.Sensors.Galvitor.GalvitorMotionSensor;
            panQuazharMotionSensor.Visible = sensor is QuazharMotionSensor;
            // This panel follows the reported hardware type, while most of the others follow the
            // runtime type of the sensor object.
            panASELightSensor.Visible = type == ExternalDeviceType.AsetronicsAselight;
            panRgbwLight.Visible = sensor is RgbwController;
            panNordicFireFlyConv.Visible = sensor is NordicFireFlyConverter;
            panPhotinus.Visible = sensor is PhotinusPilg;
            // Relies on the DALI entries forming one contiguous range of the enum, bounds
            // included.
            panDaliSensor.Visible = type >= ExternalDeviceType.DaliUnknown && type <= ExternalDeviceType.DaliMotionTeLumawiseMotion;
            // Must run after the DALI panel's visibility is set, because an unknown external
            // device is only shown here when it is not a DALI sensor.
            panUnknownRadarDetector.Visible = sensor is UnknownExternalDevice && !panDaliSensor.Visible;

            // Each binding source gets the sensor object when it has the matching type. Otherwise
            // it gets the sensor type itself, so the bound controls keep their property schema
            // with an empty list.
            radarSensorBindingSource.DataSource = (object)(sensor as RalabMotionSensor) ?? typeof(RalabMotionSensor);
            galvitorSensorBindingSource.DataSource = (object)(sensor as BridaLio.Sensors.Galvitor.GalvitorMotionSensor) ?? typeof(BridaLio.Sensors.Galvitor.GalvitorMotionSensor);
            quazharSensorBindingSource.DataSource = (object)(sensor as QuazharMotionSensor) ?? typeof(QuazharMotionSensor);
            aselightSensorBindingSource.DataSource = (object)(sensor as ASELightMotionSensor) ?? typeof(ASELightMotionSensor);
            rgbwLightBindingSource.DataSource = (object)(sensor as RgbwController) ?? typeof(RgbwController);
            nordicSensorBindingSource.DataSource = (object)(sensor as NordicFireFlyConverter) ?? typeof(NordicFireFlyConverter);
            photinusPilgBindingSource.DataSource = (object)(sensor as PhotinusPilg) ?? typeof(PhotinusPilg);
        }
    }
}
