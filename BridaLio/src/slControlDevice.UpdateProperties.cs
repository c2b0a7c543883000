/*
 * Pushes single configuration values to the device and tracks how requests turn out for network
 * quality and offline detection. Each Update method builds one or more request commands, sends
 * them in order through SendCommand, and returns true when every reply is good. When
 * IsReplyNullOrFailure flags a reply, the method reports a save exception under a property label
 * and returns false. Multi-command updates stop at the first bad reply, so commands sent before it
 * stay applied on the device. NotifyRequestResult wraps the base result handling to raise a change
 * event when NetworkQuality moves, and to set the device offline after a full buffer of failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logging;
using BridaLio.APLightSwitch;
using BridaLio.Colors;
using BridaLio.DeviceManagement;
using BridaLio.OperationMode;
using BridaLio.TeltaDor.Commands;
using BridaLio.TimeZone;
using BridaLio.Utils;

namespace BridaLio
{
    public partial class slControlDevice : slControlNetDeviceBase, System.ComponentModel.INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        /// <summary>
        /// Runs after each request. The base call takes in the outcome, then this override raises
        /// NetworkQuality change events and checks whether the device should be set offline.
        /// </summary>
        protected override void NotifyRequestResult(bool successful, int replyTime, int retryCount, int maxRetryCount)
        {
            // Snapshot taken before the base call. Reading it afterwards would always match the
            // new value, and no change event would be raised.
            byte networkQuality = NetworkQuality;

            base.NotifyRequestResult(successful, replyTime, retryCount, maxRetryCount);

            if (NetworkQuality != networkQuality)
            {
                NotifyPropertyChanged(nameof(NetworkQuality));
            }

            // Checked only on a failed request. It needs at least BufferSize samples, so a few
            // failures right after startup cannot set the device offline. The buffer average must
            // also be below 1.
            if (!successful && netQualityBuffer.SampleCount >= netQualityBuffer.BufferSize && netQualityBuffer.Average < 1)
            {
                Logging.Log.Debug("Device \"{0}\" ({1:X8}): {2} successive requests have failed (no reply) => Set device offline",
                    name.Value ?? "", Address, netQualityBuffer.SampleCount);
                SetIsOffline();
            }
        }

        /// <summary>
        /// Sends the new name with the capability-reported MaxNameLength. The reply is only checked
        /// for null or failure, and its content is not read.
        /// </summary>
        private bool UpdateDeviceName(string deviceName)
        {
            SetDeviceNameRequest setDeviceNameRequest = new SetDeviceNameRequest
            {
                DeviceName = deviceName,
                MaxLength = Capabilities.MaxNameLength,
            };
            Command reply;
            // The reply is assigned but used only for this check. The same pattern repeats in
            // every Update method below.
            if (IsReplyNullOrFailure(reply = SendCommand(setDeviceNameRequest)))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_DeviceName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same flow as UpdateDeviceName, but it reports failures under the device type name label.
        /// </summary>
        private bool UpdateDeviceTypeName(string deviceTypeName)
        {
            SetDeviceTypeNameRequest setDeviceTypeNameRequest = new SetDeviceTypeNameRequest
            {
                DeviceTypeName = deviceTypeName,
                MaxLength = Capabilities.MaxNameLength,
            };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(setDeviceTypeNameRequest)))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_DeviceTypeName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the given DateTime in one request. Any conversion to device time is left to
        /// SetDateTimeRequest.
        /// </summary>
        private bool UpdateDateTime(DateTime dateTime)
        {
            SetDateTimeRequest set_dateTime_request = new SetDateTimeRequest
            {
                DateTime = dateTime,
            };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(set_dateTime_request)))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_DateTime);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the time zone info in one request and reports failures under the time zone label.
        /// </summary>
        private bool UpdateTimezone(SLedTimeZoneInfo timezone)
        {
            SetTimeZoneRequest setTimezoneRequest = new SetTimeZoneRequest
            {
                TimeZoneInfo = timezone
            };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(setTimezoneRequest)))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_Timezone);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends every command produced by the operation mode, limited by the device capabilities.
        /// If all succeed, it forces a brightness reread so the cached value follows the new mode.
        /// </summary>
        private bool UpdateLedOperationMode(LedOperationMode ledOperationMode)
        {
            // True only when Gen2 external inputs are supported, the external input configuration
            // is loaded, and at least one item has a nonzero InputMode.
            bool hasExtInputs = this.Capabilities.SupportsExternalInputsGen2 && ExternalInputConfiguration != null && ExternalInputConfiguration.Items.Any(item => item.InputMode != 0);

            // Compares only the motion-related fields against the cached this.ledOperationMode. A
            // null cache counts as changed, so the first write always sends motion parameters.
            bool hasConfigChanged = this.ledOperationMode == null ||
                this.ledOperationMode.MotionDetectionEnabled != ledOperationMode.MotionDetectionEnabled ||
                this.ledOperationMode.MotionHoldTime != ledOperationMode.MotionHoldTime ||
                this.ledOperationMode.MotionLedBrightness != ledOperationMode.MotionLedBrightness ||
                this.ledOperationMode.DisableLocalMotionDetector != ledOperationMode.DisableLocalMotionDetector ||
                this.ledOperationMode.MotionInterpreteSteadyLowSignalAsObject != ledOperationMode.MotionInterpreteSteadyLowSignalAsObject ||
                this.ledOperationMode.MotionTurnOnTime != ledOperationMode.MotionTurnOnTime ||
                this.ledOperationMode.MotionTurnOffTime != ledOperationMode.MotionTurnOffTime;

            bool motionDetectionEnabled = ledOperationMode.MotionDetectionEnabled;
            // Without external inputs, detection parameters are always written. With them, they
            // are written only if the motion settings changed and motion detection is enabled.
            // Example: hasExtInputs true, hasConfigChanged true, motionDetectionEnabled false
            // gives false, so the motion detection flag below is false.
            bool updateDetectionConfigParams = !hasExtInputs || (hasConfigChanged && motionDetectionEnabled);

            // Flags are passed by position and must stay in this order. The coloring flag is true
            // if any EVG type function has a coloring functionality, and false when
            // EvgTypeFunctions is null.
            foreach (Command updateCommand in ledOperationMode.GetUpdateCommands(this.Capabilities.SupportsLedOpExtendedDimModes,
                this.Capabilities.SupportsLedOpMotionDimSteps,
                this.Capabilities.SupportsLedOpMotionVolumeControl || this.Capabilities.SupportsLedOpLightSwitchMode,
                this.Capabilities.SupportsLocalEnvBrightnessSensorSyncTimeout,
                this.Capabilities.SupportsMotionDetectionCommand && updateDetectionConfigParams,
                this.Capabilities.SupportsAstroClockMode,
                this.Capabilities.SupportsLedOpModeConfigParams,
                this.Capabilities.SupportsAstroClockFallbackOffsetTimeWindow,
                this.EvgTypeFunctions?.Any(evg => evg.Functionalities.IsColoringFunctionality()) ?? false,
                this.Capabilities.SupportsCalendar))
            {
                Command reply;
                // Returning here skips the brightness refresh below, so cached brightness is left
                // unchanged after a partial write.
                if (IsReplyNullOrFailure(reply = SendCommand(updateCommand)))
                {
                    NotifyPropertySaveException(GlobalStrings.PropertyName_LedOpMode);
                    return false;
                }
            }
            // Brightness is refreshed after a successful write so the cached value matches the
            // device. The refresh is forced, so the brightness loaded before the write is read again.
            RefreshDevicePropertiesInternal(DeviceProperties.LedBrightness, force: true);
            return true;
        }

        /// <summary>
        /// Sends each external switch command in order. Failures are reported under the LED
        /// operation mode label, not a label of their own.
        /// </summary>
        private bool UpdateExtSwitchOperationMode(ExtSwitchOperationMode extSwitchOpMode)
        {
            foreach (ExtSwitchCommand updateCommand in extSwitchOpMode.GetUpdateCommands())
            {
                Command reply;
                if (IsReplyNullOrFailure(reply = SendCommand(updateCommand)))
                {
                    NotifyPropertySaveException(GlobalStrings.PropertyName_LedOpMode);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The profile builds its own set command. The two capability flags decide whether EVG
        /// power mode and disabling EVG power measurement are included.
        /// </summary>
        private bool UpdatePowerProfile(PowerProfile profile)
        {
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(profile.GetProfileSetCommand(Capabilities.SupportsPowerProfileEVGPowerMode, Capabilities.SupportsDisablingEVGPowerMeasurement))))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_PowerProfile);
                return false;
            }
            return true;
        }

        /// <summary>
        /// One command from the minimized profile with no capability input. Failures share the
        /// power profile label.
        /// </summary>
        private bool UpdateMinimalizedPowerProfile(MinimalizedPowerProfile profile)
        {
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(profile.GetProfileSetCommand())))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_PowerProfile);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The address list is passed to the request as given.
        /// </summary>
        private bool UpdateNeighborDevices(uint[] list)
        {
            SetNeighborDevicesRequest set_neigbordevices_request = new SetNeighborDevicesRequest { NeighborDevices = list };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(set_neigbordevices_request)))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_Neighbors);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the compensation profile's own update command. Failures are reported under the
        /// power profile label.
        /// </summary>
        private bool UpdateLFCProfile(LuminousFluxCompensationProfile profile)
        {
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(profile.GetUpdateRequestCommand())))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_PowerProfile);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wraps the whole sensor configuration in one request.
        /// </summary>
        private bool UpdateSensorConfig(DeviceSensorConfig config)
        {
            SetSensorConfigRequest request = new SetSensorConfigRequest { SensorConfig = config };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_SensorConfig);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The config is attached to a SetConfigParamsRequest. ExternalInputConfig is the only
        /// sub-command added to CommandsToSend here.
        /// </summary>
        private bool UpdateExternalInputConfig(BridaLio.TeltaDor.Commands.ExternalInputConfiguration config)
        {
            SetConfigParamsRequest request = new SetConfigParamsRequest { ExternalInputConfiguration = config };
            request.CommandsToSend.Add(SpecificConfigSubCommands.ExternalInputConfig);
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_ExternalInputConfig);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The save-exception label is a literal string rather than a GlobalStrings entry.
        /// </summary>
        private bool UpdateMaxLedTemperature(byte maxLedTemperature)
        {
            SetMaxLedTemperatureRequest request = new SetMaxLedTemperatureRequest { MaxLedTemperature = maxLedTemperature };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException("Max. Led Temperature");
                return false;
            }
            return true;
        }

        /// <summary>
        /// OutputType is narrowed to a byte for the request. Fade on/off times and MinDimStep are
        /// carried in a nested timing object.
        /// </summary>
        private bool UpdateOutputConfig(DeviceOutputConfiguration config)
        {
            SetOutputConfigRequest request = new SetOutputConfigRequest
            {
                OutputType = (byte)config.OutputType,
                FadeTimings = new SetOutputConfigRequest.FadeTiminig
                {
                    FadeOffTime = config.FadeOffTime,
                    FadeOnTime = config.FadeOnTime,
                    MinDimStep = config.MinDimStep,
                },
            };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException(GlobalStrings.PropertyName_OutputConfig);
                return false;
            }
            return true;
        }

        private bool UpdateDimmInterfaceConfig(DimmInterfaceConfiguration config)
        {
            // A null or empty FadeTimes array throws before anything is sent, so no partial write
            // happens in that case.
            if (config.FadeTimes == null || config.FadeTimes.Length == 0)
            {
                throw new ArgumentException($"{nameof(config.FadeTimes)} must be an array of 4 elements.");
            }
            // Write requests are gathered through ConfigParamsHelpers.GetWriteRequest. The base
            // sub-command is always added, and a second one is added for multi-channel devices.
            // Example: 4 fade times on a device that supports multiple channels gives two
            // requests, while 1 fade time gives one.
            List<SetConfigParamsRequest> requests = new List<SetConfigParamsRequest>();
            ConfigParamsHelpers.GetWriteRequest(requests, SpecificConfigSubCommands.DimmInterfaceConfig).DimmInterfaceConfig = config;
            if (config.FadeTimes.Length > 1 && this.Capabilities.SupportsMultipleChannels)
            {
                ConfigParamsHelpers.GetWriteRequest(requests, SpecificConfigSubCommands._4C_DimmInterfaceConfigFromC2).DimmInterfaceConfig = config;
            }

            // Requests go out in list order. A failure on the second request leaves the first one
            // applied.
            foreach (SetConfigParamsRequest request in requests)
            {
                Command reply;
                if (IsReplyNullOrFailure(reply = SendCommand(request)))
                {
                    NotifyPropertySaveException(GlobalStrings.PropertyName_OutputConfig);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends the mode in one request. The save-exception label is the property name taken by
        /// nameof.
        /// </summary>
        private bool UpdateAPLightSwitchMode(APLightSwitchModes mode)
        {
            SetAPLightSwitchModeRequest request = new SetAPLightSwitchModeRequest { Mode = mode };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException(nameof(APLightSwitchMode));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps TargetBrightnessLux and ControlParameter onto the request's fields.
        /// </summary>
        private bool UpdateAPConstantBrightnessConfig(APConstantBrightnessConfig config)
        {
            SetAPConstantBrightnessConfigRequest request = new SetAPConstantBrightnessConfigRequest
            {
                TargetBrightnessLux = config.TargetBrightnessLux,
                ControlParam = config.ControlParameter,
            };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException(nameof(APConstantBrightnessConfig));
                return false;
            }
            return true;
        }

        /// <summary>
        /// The configuration object builds its own write request. This method only sends it and
        /// checks the reply.
        /// </summary>
        private bool UpdateLightSwitchBoxConfiguration(LightSwitchBoxConfiguration config)
        {
            WriteLightSwitchBoxConfigurationRequest request = config.GetUpdateCommand();
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException(nameof(LightSwitchBoxConfiguration));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies directions, the auto-config output type flag and initial output status into the
        /// request.
        /// </summary>
        private bool UpdateExtDIOInitConfig(ExtDIOInitConfiguration config)
        {
            SetExtDIOInitConfigRequest request = new SetExtDIOInitConfigRequest
            {
                Directions = config.Directions,
                AutoConfigOutputType = config.UseAutoConfigOutputTypes.Value,
                InitOutStatus = config.InitOutStatus,
            };
            // Functions are copied into the request's existing array starting at index 0. That
            // array must be at least as long as config.Functions.
            config.Functions.CopyTo(request.Functions, 0);
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException(nameof(ExtDIOInitConfiguration));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the chosen RF output power in one request.
        /// </summary>
        private bool UpdateWirelessOutputPower(WirelessOutputPower value)
        {
            var request = new SetRfOutputPowerRequest { OutputPower = value };
            Command reply;
            if (IsReplyNullOrFailure(reply = SendCommand(request)))
            {
                NotifyPropertySaveException(nameof(WirelessOutputPower));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends each cellular command in order and stops at the first null or failed reply.
        /// </summary>
        private bool UpdateCellularConfig(Gen2Cellular config)
        {
            foreach (Command request in config.GetUpdateCommands())
            {
                Command reply;
                if (IsReplyNullOrFailure(reply = SendCommand(request)))
                {
                    NotifyPropertySaveException(GlobalStrings.PropertyName_Gen2Cellular);
                    return false;
                }
            }
            return true;
        }
    }
}
