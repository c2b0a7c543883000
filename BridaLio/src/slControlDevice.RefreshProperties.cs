/*
 * Stores values read from the device into the device's fields and raises property-change
 * notifications, reporting through the return value whether anything changed. Most setters follow
 * one rule: the wrapper's SetValue result is OR-ed with "the matching dataLoadState flag is not
 * yet set". That way the first load always notifies, even when the value equals the initial one.
 * InternalSetServiceConfig fans one configuration record out to several of these setters. The
 * remaining methods build sensor-sensitivity and configuration requests and interpret the replies.
 */
using System;
using System.Linq;
using SEledMsg = BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    public partial class slControlDevice
    {
        /// <summary>
        /// Null becomes an empty string. Only over-long names are cut to MaxNameLength and then
        /// trimmed. With a limit of 7, "Street 01" becomes "Street " and then "Street". Shorter
        /// names keep any surrounding spaces.
        /// </summary>
        private bool InternalSetDeviceTypeName(string value)
        {
            if (value == null)
                value = "";
            value = value.Length > Capabilities.MaxNameLength ? value.Substring(0, Capabilities.MaxNameLength).Trim() : value;
            bool valueChanged = deviceTypeName.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.DeviceTypeName);
            if (valueChanged)
                NotifyPropertyChanged(nameof(DeviceTypeName));
            return valueChanged;
        }

        private bool InternalSetLedBrightness(byte[] values)
        {
            // The loaded flag is set before the comparison, so an unchanged reply still marks the
            // brightness data as loaded.
            SetDataLoadStateFlags(DeviceProperties.LedBrightness);
            // A null current array is treated as empty, so the first reply never matches it.
            if (values.SequenceEqual(LedBrightnesses ?? Enumerable.Empty<byte>()))
                return false;

            const int OutputCount = 4;
            const byte PaddingValue = 254;

            // Pads to exactly four outputs with 254 and drops entries past the fourth. For
            // example, [10, 20] is stored as [10, 20, 254, 254].
            int paddingCount = Math.Max(0, OutputCount - values.Length);

            ledBrightnesses = values.Take(OutputCount).Concat(Enumerable.Repeat(PaddingValue, paddingCount)).ToArray();
            NotifyPropertyChanged(nameof(LedBrightnesses));
            // Power usage is derived from the brightnesses, so it is announced alongside them.
            NotifyPropertyChanged(nameof(CurrentPowerUsage));

            return true;
        }

        /// <summary>
        /// These three setters store and notify on every call, with no change or load-flag check.
        /// </summary>
        private void InternalSetLedOperationMode(OperationMode.LedOperationMode value)
        {
            ledOperationMode = value;
            NotifyPropertyChanged(nameof(LedOperationMode));
        }

        private void InternalSetCellularConfig(Gen2Cellular value)
        {
            gen2Cellular = value;
            NotifyPropertyChanged(nameof(Gen2Cellular));
        }

        private void InternalSetExtSwitchOperationMode(ExtSwitchOperationMode value)
        {
            extSwitchOpMode = value;
            NotifyPropertyChanged(nameof(ExtSwitchOperationMode));
        }

        /// <summary>
        /// Both power-profile setters use the PowerProfile load flag and announce the saved-energy
        /// values derived from the profile.
        /// </summary>
        private bool InternalSetPowerProfile(PowerProfile value)
        {
            bool valueChanged = powerProfile.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.PowerProfile);
            if (valueChanged)
            {
                NotifyPropertyChanged(nameof(PowerProfile));
                NotifyPropertyChanged(nameof(SavedEnergy));
                NotifyPropertyChanged(nameof(SavedEnergyPercent));
            }
            return valueChanged;
        }

        private bool InternalSetMinimalizedPowerProfile(MinimalizedPowerProfile value)
        {
            bool valueChanged = minimalizedPowerProfile.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.PowerProfile);
            if (valueChanged)
            {
                NotifyPropertyChanged(nameof(PowerProfile));
                NotifyPropertyChanged(nameof(SavedEnergy));
                NotifyPropertyChanged(nameof(SavedEnergyPercent));
            }
            return valueChanged;
        }

        /// <summary>
        /// Dali2EvgNameOrType depends on the type functions, so it is re-announced with them.
        /// </summary>
        private bool InternalSetEvgTypeFunctions(EvgTypeFunctionCollection value)
        {
            bool valueChanged = evgTypeFunctions.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.Dali2TypeFunctionalities);
            if (valueChanged)
            {
                NotifyPropertyChanged(nameof(EvgTypeFunctions));
                NotifyPropertyChanged(nameof(Dali2EvgNameOrType));
            }
            return valueChanged;
        }

        private bool InternalSetLFCProfile(LuminousFluxCompensationProfile value)
        {
            bool valueChanged = lfcProfile.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.LFC);
            if (valueChanged)
                NotifyPropertyChanged(nameof(LFCProfile));
            return valueChanged;
        }

        private bool InternalSetDateTime(DateTime value)
        {
            bool valueChanged = dateTime.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.DateTime);
            if (valueChanged)
                NotifyPropertyChanged(nameof(DateTime));
            return valueChanged;
        }

        private bool InternalSetTimeZone(TimeZone.SLedTimeZoneInfo value)
        {
            bool valueChanged = timeZoneInfo.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.Timezone);
            if (valueChanged)
                NotifyPropertyChanged(nameof(TimeZone));
            return valueChanged;
        }

        private bool InternalSetNeighborDevices(uint[] value)
        {
            bool valueChanged = neighborDevices.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.NeighborDevices);
            if (valueChanged)
                NotifyPropertyChanged(nameof(NeighborDevices));
            return valueChanged;
        }

        /// <summary>
        /// Uses the non-short-circuit | operator, so every setter runs and notifies even after an
        /// earlier one has returned true. With || the later setters would be skipped.
        /// </summary>
        private bool InternalSetServiceConfig(ServiceConfig value)
        {
            bool changed = false;

            changed = changed
                | InternalSetMaxLedTemperature(value.MaxLedTemperature)
                | InternalSetOutputConfig(value.OutputConfig)
                | InternalSetDimmInterfaceConfig(value.DimmInterfaceConfig)
                | InternalSetLFCProfile(value.LFCProfile)
                | InternalSetDeviceTypeName(value.DeviceTypeName)
                | InternalSetSensorConfig(value.SensorConfig)
                | InternalSetExtDIOInitConfig(value.ExtDIOInitConfig);

            // Stored without a notification and without affecting the returned result.
            initialReplyTTL = value.InitialReplyTTL;

            return changed;
        }

        /// <summary>
        /// Any change or a first load also re-announces IsEnvBrightnessMaster and
        /// IsGatewayLightSwitchEnabled, which derive from the sensor configuration.
        /// </summary>
        private bool InternalSetSensorConfig(DeviceSensorConfig value)
        {
            if (sensorConfig != value || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.SensorConfig))
            {
                sensorConfig = value;
                NotifyPropertyChanged(nameof(SensorConfig));
                NotifyPropertyChanged(nameof(IsEnvBrightnessMaster));
                NotifyPropertyChanged(nameof(IsGatewayLightSwitchEnabled));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only equality decides here; no load flag is consulted.
        /// </summary>
        private bool InternalSetExternalInputConfig(SEledMsg.ExternalInputConfiguration value)
        {
            if (externalInputConfiguration == value)
                return false;
            else
            {
                externalInputConfiguration = value;
                NotifyPropertyChanged(nameof(ExternalInputConfiguration));
                return true;
            }
        }

        private bool InternalSetMaxLedTemperature(byte value)
        {
            // Interlocked.Exchange stores the new byte atomically and returns the previous one, so
            // the test compares old against new.
            if (System.Threading.Interlocked.Exchange(ref maxLedTemperature, value) != value
                    || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.MaxLedTemperature))
            {
                NotifyPropertyChanged(nameof(MaxLedTemperature));
                return true;
            }
            return false;
        }

        private bool InternalSetOutputConfig(DeviceOutputConfiguration value)
        {
            bool valueChanged = outputConfig.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.OutputConfig);
            if (valueChanged)
                NotifyPropertyChanged(nameof(OutputConfig));
            return valueChanged;
        }

        /// <summary>
        /// Uses the OutputConfig load flag, the same one InternalSetOutputConfig checks. It keeps
        /// notifying on every call until that flag is set.
        /// </summary>
        private bool InternalSetDimmInterfaceConfig(DimmInterfaceConfiguration config)
        {
            bool valueChanged = dimmInterfaceConfig.SetValue(config);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.OutputConfig);
            if (valueChanged)
                NotifyPropertyChanged(nameof(DimmInterfaceConfig));
            return valueChanged;
        }

        private bool InternalSetAPLightSwitchMode(APLightSwitchModes value)
        {
            var oldValue = apLightSwitchMode;
            apLightSwitchMode = value;
            // SetDataLoadStateFlags itself raises the APLightSwitchMode notification when the flag
            // is newly set. The first load can therefore announce the mode from both places.
            SetDataLoadStateFlags(DeviceProperties.APLightSwitchMode);

            if (value != oldValue)
            {
                NotifyPropertyChanged(nameof(APLightSwitchMode));
                return true;
            }
            return false;
        }

        private bool InternalSetAPConstantBrightnessConfig(APLightSwitch.APConstantBrightnessConfig value)
        {
            bool valueChanged = apConstantBrightnessConfig.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.APConstantBrightnessConfig);
            if (valueChanged)
                NotifyPropertyChanged(nameof(APConstantBrightnessConfig));
            return valueChanged;
        }

        private bool InternalSetLightSwitchBoxConfiguration(APLightSwitch.LightSwitchBoxConfiguration value)
        {
            bool valueChanged = lightSwitchBoxConfiguration.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.APLightSwitchBoxConfig);
            if (valueChanged)
                NotifyPropertyChanged(nameof(LightSwitchBoxConfiguration));
            return valueChanged;
        }

        private bool InternalSetLightSwitchStatus(APLightSwitch.LightSwitchStatus value)
        {
            bool valueChanged = lightSwitchStatus.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.LightSwitchStatus);
            if (valueChanged)
                NotifyPropertyChanged(nameof(LightSwitchStatus));
            return valueChanged;
        }

        /// <summary>
        /// Uses the LightSwitchStatus load flag, shared with InternalSetLightSwitchStatus.
        /// </summary>
        private bool InternalSetPersistentLightSwitch(LightSwitchSetting value)
        {
            bool valueChanged = persistentLightSwitch.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.LightSwitchStatus);
            if (valueChanged)
                NotifyPropertyChanged(nameof(PersistenLightSwitch));
            return valueChanged;
        }

        private bool InternalSetExtDIOInitConfig(ExtDIOInitConfiguration value)
        {
            bool valueChanged = extDIOInitConfig.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.ExtDIOInitConfig);
            if (valueChanged)
                NotifyPropertyChanged(nameof(ExtDIOInitConfiguration));
            return valueChanged;
        }

        private bool InternalSetWirelessOutputPower(WirelessOutputPower value)
        {
            bool valueChanged = wirelessOutputPower.SetValue(value);
            valueChanged = valueChanged || EnumExtensions.NoFlagsSet(dataLoadState, DeviceProperties.WirelessOutputPower);
            if (valueChanged)
                NotifyPropertyChanged(nameof(WirelessOutputPower));
            return valueChanged;
        }

        /// <summary>
        /// Requests only the sensor-sensitivity sub-command and ignores the value returned by
        /// SendCommand.
        /// </summary>
        private void RefreshGalsariaSensorSensitivity()
        {
            SEledMsg.GetConfigParamsRequest req = new SEledMsg.GetConfigParamsRequest();
            req.DataSelect = new ushort[] { (ushort)SEledMsg.SpecificConfigSubCommands.SensorSensitivity };
            SendCommand(req);
        }

        /// <summary>
        /// Requests only the external-input sub-command and ignores the value returned by
        /// SendCommand.
        /// </summary>
        private void RefreshExternalInputs()
        {
            SEledMsg.GetConfigParamsRequest req = new SEledMsg.GetConfigParamsRequest();
            req.DataSelect = new ushort[] { (ushort)SEledMsg.SpecificConfigSubCommands.ExternalInput };
            SendCommand(req);    
        }

        /// <summary>
        /// Only applies to the DaliMotionGalsariaBURRHF24ME sensor. Values above 100 and replies that
        /// do not echo a Read are dropped silently. The field is set without a change notification.
        /// </summary>
        private void RefreshGalsariaSensorSensitivityLegacy()
        {
            if (ExternalDeviceHardwareType != ExternalDeviceType.DaliMotionGalsariaBURRHF24ME)
                return;
            var reply = SendCommand(new SEledMsg.GalsariaSensitivityRequest() { RequestType = SEledMsg.GalsariaSensitivityRequest.CommandRequestType.Read });
            if (IsReplyNullOrFailure(reply))
            {
                Logging.Log.Warning("Failed to get Galsaria sensor sensitivity.");
                return;
            }
            // Any reply type other than GalsariaSensitivityResponse is ignored.
            if (!(reply is SEledMsg.GalsariaSensitivityResponse response))
                return;
            if (response.RequestType != SEledMsg.GalsariaSensitivityRequest.CommandRequestType.Read)
                return;
            byte sensitivity = response.Sensitivity;
            if (sensitivity > 100)
                return;
            sensorSensitivityConfig = new DeviceConfiguration.SensorSensitivityConfig(sensitivity);
        }

        /// <summary>
        /// Stores and notifies unconditionally.
        /// </summary>
        private void InternalSetSensorSensitivity(DeviceConfiguration.SensorSensitivityConfig value)
        {
            sensorSensitivityConfig = value;
            NotifyPropertyChanged(nameof(SensorSensitivity));
        }

        private bool UpdateSensorSensitivityLegacy(byte value)
        {
            if (ExternalDeviceHardwareType != ExternalDeviceType.DaliMotionGalsariaBURRHF24ME && value >= 0 && value <= 100)
                return false;

            // Sends a Write request carrying the new sensitivity byte.
            var reply = SendCommand(new SEledMsg.GalsariaSensitivityRequest() { RequestType = SEledMsg.GalsariaSensitivityRequest.CommandRequestType.Write, Sensitivity = value });
            
            if (IsReplyNullOrFailure(reply))
            {
                Logging.Log.Warning("Failed to set sensor sensitivity.");
                return false;
            }

            // Success means the reply is a GalsariaSensitivityResponse that echoes the Write
            // request type. A reply of any other type yields false without logging.
            var response = reply as SEledMsg.GalsariaSensitivityResponse;
            return response != null && response.RequestType == SEledMsg.GalsariaSensitivityRequest.CommandRequestType.Write;
        }

        /// <summary>
        /// A null config returns false without sending anything. Otherwise it sends a
        /// SetConfigParamsRequest limited to the sensor-sensitivity sub-command, carrying both mode
        /// and sensitivity.
        /// </summary>
        private bool UpdateSensorSensitivity(DeviceConfiguration.SensorSensitivityConfig value)
        {
            if (value == null)
                return false;

            SEledMsg.Command command;

            command = new SEledMsg.SetConfigParamsRequest()
            {
                SensorSensitivity = new SEledMsg.SensorSensitivityConfiguration() { Mode = value.Mode, Sensitivity = value.Sensitivity},
                CommandsToSend = {SEledMsg.SpecificConfigSubCommands.SensorSensitivity}
            };

            var reply = SendCommand(command);

            if (IsReplyNullOrFailure(reply))
            {
                Logging.Log.Warning("Failed to set sensor sensitivity.");
                return false;
            }

            // A reply that passed the failure check but is not a SetConfigParamsResponse yields
            // false without a warning.
            return reply is SEledMsg.SetConfigParamsResponse;
        }

    }
}
