using System;
using System.Collections.Generic;
using System.Linq;
using BridaLio.TeltaDor.Commands;
using System.Threading;
using BridaLio.Utils;
using System.Net.NetworkInformation;
using Logging;
using BridaLio.DeviceManagement;
using System.ComponentModel;
#if !WINDOWS_UWP && !NETSTANDARD
using System.Management;
#endif
using BridaLio.FirmwareUpdate;
using System.Runtime.CompilerServices;

#nullable enable

namespace BridaLio
{
    /// <summary>
    /// Wrapper class for LED Control devices
    /// </summary>
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        #region Public methods
        /// <summary>
        /// Returns true if LED device is online
        /// </summary>
        /// <returns></returns>
        public bool CheckOnlineStatus(int retryCount = 0, int timeout = 0)
        {
            if (retryCount <= 0)
                retryCount = DefaultPackageRetryCount;

            Command reply;
            if (timeout <= 0)
            {
                if (IsActivated && !IsLocalDevice)
                    reply = SendCommand(new GetLedBrightnessRequest(), retryCount);
                else
                    reply = SendCommand(new GetDeviceStatusRequest(), retryCount);
            }
            else
            {
                if (IsActivated && !IsLocalDevice)
                    reply = SendCommand(new GetLedBrightnessRequest(), timeout, retryCount);
                else
                    reply = SendCommand(new GetDeviceStatusRequest(), timeout, retryCount);
            }

            if (reply == null)
            {
                SetIsOffline();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Refreshes the InRangeDevice property using the GetInRangeDeviceRequest command, if supported by the device.
        /// </summary>
        /// <returns></returns>
        public bool RefreshDevicesInRange(bool forceLegacyCall = false)
        {
            if (StaticDataMinLoaded && !Capabilities.SupportsInRangeDevices)
                return false;

            if (Capabilities.SupportsInRangeDevicesEx && !forceLegacyCall)
            {
                byte totalItemCount; byte itemCount; byte emptyItemCount;
                return RefreshDevicesInRangeEx(out itemCount, out emptyItemCount, out totalItemCount);
            }
            else
            {
                GetInRangeDevicesResponse resp = SendCommand(new GetInRangeDevicesRequest()) as GetInRangeDevicesResponse;

                if (IsReplyNullOrFailure(resp))
                {
                    DevicesInRange = null;
                    return false;
                }
                else
                    return true;
            }
        }

        public bool RefreshDevicesInRangeEx(out byte pages, out byte totalItemCount, out byte emptyItemCount)
        {
            if (!Capabilities.SupportsInRangeDevicesEx)
                throw new NotSupportedException("This device (firmware) does not support extended devices in range functionality.");

            var RetList = new List<DeviceInRangeInfo>();
            totalItemCount = 0;
            pages = 0;
            emptyItemCount = 0;

            var totalPages = (byte)Math.Ceiling(Convert.ToDouble(Capabilities.MaxDevInRangeCount) / Convert.ToDouble(Capabilities.MaxInRangeDevicesPageSize)); ;

            while (pages < totalPages)
            {
                var resp = SendCommand(new GetInRangeDevicesExRequest() { Page = pages }) as GetInRangeDevicesExResponse;

                if (IsReplyNullOrFailure(resp))
                {
                    if (RetList.Count > 0 && (DevicesInRange is null || RetList.Count >= DevicesInRange.Length))
                    {
                        DevicesInRange = RetList.ToArray();
                    }
                    else
                    {
                        DevicesInRange = null;
                    }

                    return false;
                }


                emptyItemCount = resp.EmptyItemCount;
                totalItemCount = resp.TotalItemCount;
                pages++;
                RetList.AddRange(resp.InRangeDevices);

                if (resp.TotalItemCount <= RetList.Count() || resp.InRangeDevices.Length == 0) break;
            }

            DevicesInRange = RetList.ToArray();
            return true;
        }

        public bool GetRoutingTableStatsEx(out byte totalItemCount, out byte emptyItemCount)
        {
            if (!Capabilities.SupportsInRangeDevicesEx)
                throw new NotSupportedException("This device (firmware) does not support extended devices in range functionality.");

            var resp = SendCommand(new GetInRangeDevicesExRequest() { Page = 0 }) as GetInRangeDevicesExResponse;

            if (IsReplyNullOrFailure(resp))
            {
                totalItemCount = 0;
                emptyItemCount = 0;
                return false;
            }

            totalItemCount = resp.TotalItemCount;
            emptyItemCount = resp.EmptyItemCount;
            return true;
        }

        /// <summary>
        /// Refreshes the LoadedProperties
        /// </summary>
        /// <param name="Properties"></param>
        /// <param name="Force"></param>
        /// <param name="includeHashCheckUpdates"></param>
        /// <returns></returns>
        public bool RefreshDeviceProperties(DeviceProperties properties, bool force, bool includeHashCheckUpdates)
        {
            return RefreshDevicePropertiesInternal(properties, force, includeHashCheckUpdates);
        }

        /// <summary>
        /// Refreshes the LoadedProperties
        /// </summary>
        /// <param name="Properties"></param>
        /// <param name="Force"></param>
        /// <returns></returns>
        public bool RefreshDeviceProperties(DeviceProperties properties, bool force)
        {
            return RefreshDevicePropertiesInternal(properties, force, false);
        }


        /// <summary>
        /// Refreshes the given properties and returns them as a new instance.
        /// </summary>
        /// <param name="Properties"></param>
        /// <param name="refreshedProperties"></param>
        /// <returns></returns>
        public bool RefreshDeviceProperties(DeviceProperties properties, bool force, bool includeHashCheckUpdates, out DeviceProperties refreshedProperties)
        {
            return RefreshDevicePropertiesInternal(properties, force, includeHashCheckUpdates, out refreshedProperties);
        }

        /// <summary>
        /// Refreshes the given properties and returns them as a new instance.
        /// </summary>
        /// <param name="Properties"></param>
        /// <param name="refreshedProperties"></param>
        /// <returns></returns>
        public bool RefreshDeviceProperties(DeviceProperties properties, bool force, out DeviceProperties refreshedProperties)
        {
            return RefreshDevicePropertiesInternal(properties, force, false, out refreshedProperties);
        }

        /// <summary>
        /// Refreshes the LoadedProperties using the properties of <see cref="AutoLoadDeviceProperties"/>
        /// </summary>
        /// <param name="Force"></param>
        /// <returns></returns>
        public bool RefreshDeviceProperties(bool force)
        {
            return RefreshDeviceProperties(AutoLoadDeviceProperties, force);
        }

        public void RefreshDevicePropertiesAsync(bool force)
        {
            RefreshDevicePropertiesAsync(AutoLoadDeviceProperties, force);
        }

        public void RefreshDevicePropertiesAsync(DeviceProperties properties)
        {
            RefreshDevicePropertiesAsync(properties, DeviceRefreshScheduler.TaskPriority.Normal, true);
        }

        public void RefreshDevicePropertiesAsync(DeviceProperties properties, DeviceRefreshScheduler.TaskPriority priority)
        {
            RefreshDevicePropertiesAsync(properties, priority, true);
        }

        public void RefreshDevicePropertiesAsync(DeviceProperties properties, bool force)
        {
            RefreshDevicePropertiesAsync(properties, DeviceRefreshScheduler.TaskPriority.Normal, force);
        }

        /// <summary>
        /// Triggers a refresh of the specified properties asynchronously
        /// </summary>
        /// <param name="properties">specified device properties to load</param>
        /// <param name="priority">Since devices are refreshed in an appropriate order and dued to a network traffic throttling agent, this parameter sets the task priority</param>
        /// <param name="force">Forces to reload data, regardless of whether they were already loaded or not.</param>
        public void RefreshDevicePropertiesAsync(DeviceProperties properties, DeviceRefreshScheduler.TaskPriority priority, bool force)
        {
            if (force)
                ClearDataLoadStateFlags(properties);

            RefreshDevicePropertiesAsyncInternal(properties, priority, 4, false);
        }

        /// <summary>
        /// Triggers a refresh of the specified properties asynchronously
        /// </summary>
        /// <param name="properties">specified device properties to load</param>
        /// <param name="priority">Since devices are refreshed in an appropriate order and dued to a network traffic throttling agent, this parameter sets the task priority</param>
        /// <param name="force">Forces to reload data, regardless of whether they were already loaded or not.</param>
        /// <param name="includeHashCheckUpdates">Specifies whether to refresh properties, which are checked for changes regularly by hash value checking.</param>
        public void RefreshDevicePropertiesAsync(DeviceProperties properties, DeviceRefreshScheduler.TaskPriority priority, bool force, bool includeHashCheckUpdates)
        {
            if (force)
                ClearDataLoadStateFlags(properties);

            RefreshDevicePropertiesAsyncInternal(properties, priority, 4, includeHashCheckUpdates);
        }

        public bool SetWirelessPassword(ushort password)
        {
            if (this?.FirmwareVersion == null)
            {
                RaiseDeviceDoesNotRespondException();
                return false;
            }

            // On USB sticks with firmware <= 0.115 the password is only sent if it differs from the current one
            if (HWDeviceClass == HWDeviceClasses.USB_Stick && FirmwareVersion <= new Version(0, 115))
            {
                // Check if password already is set, so we do nothing
                if (!GetWirelessPassword(out ushort currentPassword))
                    return false;

                if (currentPassword == password)
                    return true;
            }

            var resp = SendCommand(new SetWirelessPWRequest { Password = password });

            if (IsLocalDevice && resp != null && resp.IsInvalidOrFailureResponse)
                throw new WirelessPasswordChangeBlockedException();

            if (resp is null || !(resp is SetWirelessPWResponse) || resp.IsInvalidOrFailureResponse)
                return false;

            HasWirelessPasswordSet = password != 0;
            return true;
        }

        /// <summary>
        /// Gets the current wireless password. Returns true, if the password was read successfully. 
        /// The password has to be 0 to connect to a net without a wireless password.
        /// </summary>
        public bool GetWirelessPassword(out ushort password)
        {
            var resp = SendCommand(new GetWirelessPWRequest());
            password = 0;

            if (resp is null || !(resp is GetWirelessPWResponse) || resp.IsInvalidOrFailureResponse)
                return false;
            password = ((GetWirelessPWResponse)resp).Password;
            HasWirelessPasswordSet = password != 0;

            return true;
        }

        /// <summary>
        /// Sets the wireless channel.
        /// </summary>
        public bool SetWirelessChannel(WirelessChannels channel)
        {
            if ((byte)channel >= Capabilities.SupportedWirelessChannels)
                throw new ArgumentOutOfRangeException(nameof(channel));

            var req = new SetWirelessChannelRequest { Channel = (byte)channel };

            // USB sticks with loaded static data and firmware >= 0.124 get the channel without saving it to flash.
            if (HWDeviceClass == HWDeviceClasses.USB_Stick && StaticDataMinLoaded && FirmwareVersion >= new Version(0, 124))
                req.SaveToFlash = false;

            var resp = SendCommand(req);

            if (resp is null || !(resp is SetWirelessChannelResponse) || resp.IsInvalidOrFailureResponse)
                return false;
            WirelessChannel = channel;
            return true;
        }

        /// <summary>
        /// Gets the wirelesschannel.
        /// </summary>
        public bool GetWirelessChannel(out WirelessChannels channel)
        {
            var resp = SendCommand(new GetWirelessChannelRequest());
            channel = WirelessChannels.Channel0;

            if (resp is null || !(resp is GetWirelessChannelResponse) || resp.IsInvalidOrFailureResponse)
                return false;
            channel = (WirelessChannels)((GetWirelessChannelResponse)resp).Channel;
            return true;
        }

        /// <summary>
        /// Sets the distributor password of the device.
        /// </summary>
        public bool SetDistributorPassword(string password)
        {
            if (FirmwareVersion < new Version(0, 121))
                throw new DeviceFWPropertyNotSupportedException(this, "Distributor Password");

            // if mac is null, get it first
            if (MacAddress == null)
            {
                var macResp = SendCommand(new GetMacAddressRequest()) as GetMacAddressResponse;
                if (macResp is null || macResp.IsInvalidOrFailureResponse)
                    return false;

                var macAddressBytes = new byte[macResp.Mac!.Length];
                Array.Copy(macResp.Mac, macAddressBytes, macResp.Mac.Length);
                Array.Reverse(macAddressBytes);
                MacAddress = new PhysicalAddress(macAddressBytes);
            }

            var req = new SetDistributorPasswordRequest()
            {
                Hash = CalcDistributorPasswordHash(password, MacAddress!.GetAddressBytes()),
                CommandPassword = DISTRIBUTORPASSWORD_SET_PASSWORD
            };

            var resp = SendCommand(req);

            if (resp is null || !(resp is SetDistributorPasswordResponse) || resp.IsInvalidOrFailureResponse)
                return false;

            return true;
        }

        /// <summary>
        /// Gets the wireless password, using the distributor password, if previously one was set from the device.
        /// Requires firmware 0.121
        /// </summary>
        public bool GetWirelessPassword(string distributorPassword, out ushort wirelessPassword)
        {
            if (FirmwareVersion != null && FirmwareVersion < new Version(0, 121))
                throw new DeviceFWPropertyNotSupportedException(this, "Distributor Password");

            GetMacAddressResponse macResp;
            Command resp;
            GetWirelessPasswordByDistributorRequest req;

            // if mac is null, get it first
            if (MacAddress == null)
            {
                resp = SendCommand(new GetMacAddressRequest());
                if (resp is null || !(resp is GetMacAddressResponse) || resp.IsInvalidOrFailureResponse)
                {
                    wirelessPassword = 0;
                    return false;
                }

                macResp = (GetMacAddressResponse)resp;
                var macAddressBytes = new byte[macResp.Mac!.Length];
                Array.Copy(macResp.Mac, macAddressBytes, macResp.Mac.Length);
                Array.Reverse(macAddressBytes);
                MacAddress = new PhysicalAddress(macAddressBytes);

            }
            req = new GetWirelessPasswordByDistributorRequest { Hash = CalcDistributorPasswordHash(distributorPassword, MacAddress!.GetAddressBytes()) };
            resp = SendCommand(req, 150, 1);
            if (resp is null || !(resp is GetWirelessPasswordByDistributorResponse) || resp.IsInvalidOrFailureResponse)
            {
                wirelessPassword = 0;
                return false;
            }

            wirelessPassword = ((GetWirelessPasswordByDistributorResponse)resp).WirelessPassword;
            return true;
        }

        /// <summary>
        /// Sets the routing settings of the device. This only effects messages of the internal network, like pairing and data exchange between meshed devices, etc.
        /// </summary>
        /// <param name="settings"></param>
        public bool SetRoutingSettings(DeviceRoutingSettings settings)
        {
            if (!StaticDataMinLoaded)
                return false;

            if (!Capabilities.SupportsRoutingSettings)
                throw new DeviceFWPropertyNotSupportedException(this, "RoutingSettings");

            var resp = SendCommand(new SetRoutingSettingsRequest { Settings = settings }) as SetRoutingSettingsResponse;

            if (resp is null || resp.IsInvalidOrFailureResponse)
            {
                RoutingSettings = null;
                return false;
            }
            else
            {
                RoutingSettings = settings;
                return true;
            }
        }

        /// <summary>
        /// Sets the simulated environment brightness. This also automatically sets the <seealso cref="SensorConfig"/> property to
        /// <see cref="DeviceSensorConfig.DisableLocalBrightnessSensor"/> and <see cref="DeviceSensorConfig.IsEnvBrightnessMaster"/>.
        /// </summary>
        /// <param name="envBrightness"></param>
        public bool SetSimulatedEnvBrightness(byte envBrightness)
        {
            if (!StaticDataMinLoaded)
                return false;

            if (!Capabilities.SupportsSettingSimulatedEnvironmentBrightness)
                throw new DeviceFWPropertyNotSupportedException(this, "EnvBrightness");

            SensorConfig |= DeviceSensorConfig.IsEnvBrightnessMaster | DeviceSensorConfig.DisableLocalBrightnessSensor;
            return !IsReplyNullOrFailure(SendCommand(new SetEnvBrightnessRequest { Enabled = true, EnvironmentBrightness = envBrightness }) as SetEnvBrightnessResponse);
        }

        /// <summary>
        /// Disables using a simulated environment brightness.
        /// </summary>
        public bool DisableSimulatedEnvBrightness()
        {
            if (!StaticDataMinLoaded)
                return false;

            if (!Capabilities.SupportsSettingSimulatedEnvironmentBrightness)
                throw new DeviceFWPropertyNotSupportedException(this, "EnvBrightness");

            return !IsReplyNullOrFailure(SendCommand(new SetEnvBrightnessRequest { Enabled = false, EnvironmentBrightness = 0 }) as SetEnvBrightnessResponse);
        }

        /// <summary>
        /// Resets the device to its default factory settings. The device will restart afterwards.
        /// </summary>
        /// <returns>True, if the request was sent and the refresh phase was started, else false.</returns>
        public bool ResetToFactorySettings()
        {
            SLedApplicationController.Instance.USBDongle.GetWirelessChannel(out var dongleChannel);
            var sendFreshRefreshRequest = dongleChannel == WirelessChannels.Channel0;

            if (IsReplyNullOrFailure(SendCommand(new FactoryResetRequest { Password = FACTORYRESET_PASSWORD })))
            {
                NotifyDeviceNotAnsweringException();
                return false;
            }
            else
            {
                // Save copy of properties, which should be refreshed
                var properties = LoadedProperties;

                // reset all load state flags to trigger a full refresh after the device restarted
                ClearDataLoadStateFlags(DeviceProperties.All);

                // Refresh the device properties after the restart
                if (sendFreshRefreshRequest)
                    return RefreshDevicePropertiesInternal(properties, true, false);
                else
                {
                    // If the dongle is not on the default channel, the device is no longer reachable, so remove it from the known devices.
                    SLedApplicationController.Instance.KnownDevices.Remove(this);
                    return true;
                }
            }
        }

        /// <summary>
        /// Restarts the device.
        /// </summary>
        /// <returns>True, if the request was sent and the refresh phase was started, else false.</returns>
        public bool Restart()
        {
            if (IsReplyNullOrFailure(SendCommand(new RestartDeviceRequest { Password = 0x90D })))
            {
                NotifyDeviceNotAnsweringException();
                return false;
            }
            else
                return true;
        }

        public FirmwareUpdateResult UpdateFirmware(IFirmware firmware, ProgressChangedEventHandler progressChangedCallback, FirmwareUploadCompressionPreference compressionPref = FirmwareUploadCompressionPreference.Auto)
        {
            return UpdateFirmware(firmware, progressChangedCallback, true, compressionPref);
        }

        /// <summary>
        /// Starts the selected Firmware file as an OTA Firmware Update with the firmware file
        /// </summary>
        /// <param name="Firmware"></param>
        /// <param name="progressChangedCallback"></param>
        /// <returns></returns>
        public FirmwareUpdateResult UpdateFirmware(IFirmware firmware, ProgressChangedEventHandler progressChangedCallback, bool enableExclusiveMode = true, FirmwareUploadCompressionPreference compressionPref = FirmwareUploadCompressionPreference.Auto)
        {
            if (firmwareUpdateState != FirmwareUpdateStates.None)
                throw new Exception(GlobalStrings.LedDevice_FWUpdate_ActiveUpdate);

            firmwareUpdateState = FirmwareUpdateStates.Running;

            try
            {
                return UpdateFirmwareInternal(firmware, progressChangedCallback, enableExclusiveMode, compressionPref);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                throw ex;
            }
            finally
            {
                firmwareUpdateState = FirmwareUpdateStates.None;
            }
        }

        private void StartFirmwareInternal(Func<FirmwareUpdateResult> updateFunction, FirmwareUpdateFinishedDelegate finishedCallback)
        {
            if (firmwareUpdateState != FirmwareUpdateStates.None)
                throw new Exception(GlobalStrings.LedDevice_FWUpdate_ActiveUpdate);

            firmwareUpdateState = FirmwareUpdateStates.Running;

            var curCulture = Thread.CurrentThread.CurrentUICulture;
            ThreadPool.QueueUserWorkItem(a =>
           {
               try
               {
                   Thread.CurrentThread.CurrentCulture = curCulture;
                   Thread.CurrentThread.CurrentUICulture = curCulture;
                   var res = updateFunction.Invoke();

                   if (finishedCallback != null)
                   {
                       string? errMsg = null;
                       switch (res)
                       {
                           case FirmwareUpdateResult.ErrorInvalidCRC:
                               errMsg = GlobalStrings.LedDevice_FWUpdate_InvalidCRC;
                               break;
                           case FirmwareUpdateResult.ErrorNoAnswer:
                           case FirmwareUpdateResult.ErrorInitFailed:
                               errMsg = GlobalStrings.LedDevice_FWUpdate_DeviceNotAnswering;
                               break;
                           case FirmwareUpdateResult.ErrorIncompatible:
                               errMsg = GlobalStrings.LedDevice_FWUpdate_DeviceIncompatible;
                               break;
                           case FirmwareUpdateResult.ErrorNoAnswerAfterFlashing:
                               errMsg = GlobalStrings.LedDevice_FWUpdate_NotAnsweringAfterFlashing;
                               break;
                           case FirmwareUpdateResult.ErrorWrongVersionReply:
                               errMsg = GlobalStrings.LedDevice_FWUpdate_WrongVersionReply;
                               break;
                       }

                       finishedCallback.Invoke(this, res, errMsg);
                   }
               }
               catch (Exception ex)
               {
                   Log.Exception(ex);
                   finishedCallback?.Invoke(this, FirmwareUpdateResult.Exception, ex.Message);
               }
               finally
               {
                   firmwareUpdateState = FirmwareUpdateStates.None;
               }
           });
        }


        public void StartFirmwareUpdate(IFirmware firmware, ProgressChangedEventHandler progressChangeCallback, FirmwareUpdateFinishedDelegate finishedCallback, FirmwareUploadCompressionPreference compressionPref = FirmwareUploadCompressionPreference.Auto)
        {
            StartFirmwareInternal(() => { return UpdateFirmwareInternal(firmware, progressChangeCallback, true, compressionPref); }, finishedCallback);
        }

        public void StartFirmwareStore(IFirmware firmware, ProgressChangedEventHandler progressChangeCallback, FirmwareUpdateFinishedDelegate finishedCallback)
        {
            StartFirmwareInternal(() => { return StoreFirmwareInternal(firmware, progressChangeCallback, true); }, finishedCallback);
        }

        public void StartForceExternalFirmwareFlash(FirmwareInfo firmware, slControlDevice remoteDevice, FirmwareRemoteUploadMode mode, ProgressChangedEventHandler progressChangeCallback, FirmwareUpdateFinishedDelegate finishedCallback)
        {
            StartFirmwareInternal(() => ForceExternalFirmwareFlashnternal(firmware, remoteDevice, mode, progressChangeCallback, true), finishedCallback);
        }

        public void AbortFirmwareUpdate()
        {
            if (firmwareUpdateState == FirmwareUpdateStates.Running || firmwareUpdateState == FirmwareUpdateStates.Paused)
            {
                firmwareUpdateState = FirmwareUpdateStates.Aborting;
                firmwareUpdateEvent.Set();
            }
        }

        public void PauseFirmwareUpdate()
        {
            if (firmwareUpdateState == FirmwareUpdateStates.Paused || firmwareUpdateState == FirmwareUpdateStates.None)
                return;

            if (firmwareUpdateState == FirmwareUpdateStates.Running)
                firmwareUpdateState = FirmwareUpdateStates.Paused;
            else
                throw new Exception(GlobalStrings.LedDevice_FWUpdate_PausingNotPossible);

        }

        public void ResumeFirmwareUpdate()
        {
            if (firmwareUpdateState == FirmwareUpdateStates.Paused)
            {
                firmwareUpdateState = FirmwareUpdateStates.Running;
                firmwareUpdateEvent.Set();
            }
        }

        public bool IsPropertiesLoaded(DeviceProperties properties)
        {
            return IsDataLoadStateAllFlagsSet(properties);
        }

        public bool IsPropertiesLoaded(DeviceProperties properties, bool ignoreUnsupportedProperties)
        {
            if (ignoreUnsupportedProperties)
                properties &= SupportedProperties;

            return IsPropertiesLoaded(properties);
        }

        public bool SetManualOverrideSwitchGroups(ManualOverrideSwitchGroupSelection groups, bool? ignoreLightSwitchForDimm, bool? ignoreLightSwitchForExtSwitch)
        {
            if (!Capabilities.SupportsManualOverrideSwitch)
                throw new DeviceFWPropertyNotSupportedException(this, "Manual override switch groups");

            var req = new SetManualOverrideSwitchGroupsRequest { Groups = groups, IgnoreLightSwitchIfOpModeNotActiveForDimmInterface = ignoreLightSwitchForDimm, IgnoreLightSwitchIfOpModeNotActiveForExtSwitch = ignoreLightSwitchForExtSwitch };

            // Send request
            if (SendCommand(req) == null)
            {
                NotifyDeviceNotAnsweringException();
                return false;
            }

            //Save changed settings
            ManualOverrideSwitchGroups = groups;
            if (ignoreLightSwitchForDimm.HasValue)
                IgnoreLightSwitchIfOpModeNotActiveForDimmInterface = ignoreLightSwitchForDimm.Value;
            if (ignoreLightSwitchForExtSwitch.HasValue)
                IgnoreLightSwitchIfOpModeNotActiveForExtSwitch = ignoreLightSwitchForExtSwitch.Value;
            return true;
        }

        /// <summary>
        /// Tells the device to flash its channels. If a channel id is given, only the specified channel flashes.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns>True if the request was sent successfully, else false.</returns>
        public bool Blink(byte? channel = null)
        {
            return SendCommand(new LedBlinkRequest { Channel = channel }) != null;
        }

        /// <summary>
        /// Resets the LEDs operation time in hours and modifies our measured <see cref="LedEnergyUsage"/> property.
        /// </summary>
        public bool ResetLedEnergyUsage()
        {
            // Remove value from list of loaded properties to toggle reloading it again
            ClearDataLoadStateFlags(DeviceProperties.Measurements);

            // Send request
            if (SendCommand(new SetLedEnergyUsageRequest { Password = ENERGYUSAGERESET_PASSWORD, LedEnergyHours = 0.0F }) == null)
            {
                NotifyDeviceNotAnsweringException();
                return false;
            }

            // LightPoint Gen2 devices with firmware <= 1.47 need a restart to apply the reset
            if (HWDeviceClass == HWDeviceClasses.LightPointGen2 && FirmwareVersion <= new Version(1, 47))
            {
                if (!Restart())
                    return false;
            }

            //Save changed settings
            LedEnergyUsage = 0.0F;
            return true;
        }

        public bool ResetOperationTimeCounter()
        {
            // Remove value from list of loaded properties to toggle reloading it again
            ClearDataLoadStateFlags(DeviceProperties.Measurements);

            // Send request
            if (SendCommand(new ResetOperationTimeRequest { Password = USERCOUNTERRESET_PASSWORD }) == null)
            {
                NotifyDeviceNotAnsweringException();
                return false;
            }

            //Save changed settings
            OperationTime = new TimeSpan(0, 0, 0);
            return true;
        }

        /// <summary>
        /// Resets the LED Operation Time
        /// </summary>
        public bool ResetLedOperationTime()
        {
            // Remove value from list of loaded properties to toggle reloading it again
            ClearDataLoadStateFlags(DeviceProperties.Measurements);

            // Send request
            var req = new SetLedTimeRequest { Password = LEDTIMERESET_PASSWORD, Time = TimeSpan.Zero };
            if (Capabilities.SupportsWeightedLedOperationTime)
                req.WeightedOperationTime = TimeSpan.Zero;

            if (SendCommand(req) == null)
            {
                NotifyDeviceNotAnsweringException();
                return false;
            }

            //Save changed settings
            LedTime = new TimeSpan(0, 0, 0);
            if (Capabilities.SupportsWeightedLedOperationTime)
                LedWeightedOperationTime = new TimeSpan(0, 0, 0);
            return true;
        }

        /// <summary>
        /// Sets the LED Operation Time
        /// </summary>
        public bool SetLedOperationTime(TimeSpan ledOperationTime, TimeSpan? weightedLedOperationTime)
        {
            // Remove value from list of loaded properties to toggle reloading it again
            ClearDataLoadStateFlags(DeviceProperties.Measurements);

            if (!Capabilities.SupportsWeightedLedOperationTime && weightedLedOperationTime.HasValue)
                throw new DeviceFWPropertyNotSupportedException(this, "WeightedLedOperationTime");

            // Send request
            var req = new SetLedTimeRequest { Password = LEDTIMERESET_PASSWORD, Time = ledOperationTime, WeightedOperationTime = weightedLedOperationTime };
            if (SendCommand(req) == null)
            {
                NotifyDeviceNotAnsweringException();
                return false;
            }

            //Save changed settings
            LedTime = ledOperationTime;
            if (weightedLedOperationTime.HasValue)
                LedWeightedOperationTime = weightedLedOperationTime.Value;
            return true;
        }

        /// <summary>
        /// Resets only the MotionDetectionCount
        /// </summary>
        public bool ResetMotionDetectionCounter()
        {
            // Remove value from list of loaded properties to toggle reloading it again
            ClearDataLoadStateFlags(DeviceProperties.Measurements);

            // Send request
            if (SendCommand(new SetMotionDetectionCounterRequest { Password = MOTIONDETECTONCOUNTERRESET_PASSWORD, Count = 0 }) == null)
            {
                NotifyDeviceNotAnsweringException();
                return false;
            }

            MotionDetectionCount = 0;

            return true;
        }

        /// <summary>
        /// Tell the device to reset the given set of counters
        /// </summary>
        /// <param name="energyUsage"></param>
        /// <param name="operationTime"></param>
        /// <param name="motionDetection"></param>
        public bool ResetCounters(bool energyUsage, bool operationTime, bool motionDetection)
        {
            // Remove value from list of loaded properties to toggle reloading it again
            ClearDataLoadStateFlags(DeviceProperties.Measurements);

            if (energyUsage && !ResetLedEnergyUsage())
                return false;

            if (operationTime && !ResetOperationTimeCounter())
                return false;

            if (motionDetection && !ResetMotionDetectionCounter())
                return false;

            return true;
        }

        /// <summary>
        /// Returns the local motion detector state.
        /// </summary>
        /// <returns></returns>
        public bool GetRawMotionDetectorState()
        {
            var response = SendCommand(new GetRawMotionDetectorStateRequest());
            if (response == null)
            {
                throw new DeviceNotRespondingException(this);
            }

            return ((GetRawMotionDetectorStateResponse)response).LocalMotionActivity;
        }

        /// <summary>
        /// Manually sets IsOnline= true
        /// </summary>
        public void SetIsOnline()
        {
            ResetActivityStopwatch();
        }
        /// <summary>
        /// Manually sets IsOnline to false
        /// </summary>
        public void SetIsOffline()
        {
            lastActivityStopwatch.Stop();
            RefreshOnlineStatus();
        }

        #endregion
    }

}
