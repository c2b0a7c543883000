/*
 * Applies configuration parameters received from the device to this device's properties, and
 * provides the helpers that report or throw communication and property errors. It also runs the
 * firmware upload. `UpdateFirmwareInternal` checks compatibility and sends a header. It then
 * streams 64-byte packages, resuming from a stored checkpoint when the same image is sent again.
 * Finally it starts flashing and polls the device until its properties reload.
 * `CheckFirmwareUpdateState` runs between steps, so a pause blocks the upload and an abort ends
 * it. `NotifyPropertyChanged` can defer change events while a refresh holds its counter above
 * zero.
 */
using Logging;
using BridaLio.Colors;
using BridaLio.DeviceManagement;
using BridaLio.FirmwareUpdate;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.Sensors;
using BridaLio.Utils;
using BridaLio.Utils.Compression;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Management;

namespace BridaLio
{
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        /// <summary>
        /// Copies only the fields of config that carry a value; absent fields leave the current
        /// property values unchanged. A null config does nothing.
        /// </summary>
        protected void ProcessReceivedConfigParams(ConfigParams config)
        {
            if (config == null)
                return;
            // When the extended data did not fit into this reply, a follow-up request is sent to
            // fetch it. The CRC variant is used when the device supports CRC commands.
            if (config.ExtendedDataPayloadOversize)
            {
                Command request = Capabilities.SupportsCRCCommands ? (Command)new GetVolatileCombi2CRCRequest() : (Command)new GetVolatileCombi2Request();
                this.SendCommand(request);
            }
            // One tilt angle is computed per axis, so AccelerationData is read at indexes 0 to 2.
            if (config.AccelerationData != null)
                this.TiltAngles = new double[3]
                {
          GetAngleFromAccelerationData(config.AccelerationData[0]),
          GetAngleFromAccelerationData(config.AccelerationData[1]),
          GetAngleFromAccelerationData(config.AccelerationData[2])
                };
            // Cellular status is applied only when provider, network mode and RSSI quality are all
            // present. An existing Gen2Cellular object is reused; otherwise a new one is created
            // for this device.
            if (config.CellularProvider != null && config.CellularNetworkMode.HasValue && config.CellularRssiQualtity.HasValue)
            {
                Gen2Cellular cellular = this.Gen2Cellular ?? new Gen2Cellular(this);
                if (cellular.Status == null)
                    cellular.Status = new Gen2Cellular.Info();
                cellular.Status.CellularProvider = config.CellularProvider;
                cellular.Status.NetworkMode = config.CellularNetworkMode.Value;
                cellular.Status.RssiQualtityForEMTC = config.CellularRssiQualtity.Value;
                this.InternalSetCellularConfig(cellular);
            }
            if (config.PrimaryCurrentConsumptionInWatt.HasValue)
                this.CurrentPowerConsumptionDeliveredByDevice = new float?(config.PrimaryCurrentConsumptionInWatt.Value);
            // An existing status object is updated in place, so existing references to it see the
            // new values. The first status received is stored as a clone rather than the received
            // instance.
            if (config.AdnexoSensorStatus != null)
            {
                if (this.AdnexoSensorStatus != null)
                    this.AdnexoSensorStatus.Update(config.AdnexoSensorStatus);
                else
                    this.AdnexoSensorStatus = config.AdnexoSensorStatus.Clone();
                this.NotifyPropertyChanged("AdnexoSensorStatus");
            }
            if (config.AstroClockTimeOn.HasValue && config.AstroClockTimeOff.HasValue)
                this.AstroClockCalculatedTimes = new DateTime[2]
                {
          config.AstroClockTimeOn.Value,
          config.AstroClockTimeOff.Value
                };
            if (config.EvgTypeFunctions != null)
                this.InternalSetEvgTypeFunctions(new EvgTypeFunctionCollection(config.EvgTypeFunctions));
            if (config.FirmwareId.HasValue)
                this.FirmwareId = new FirmwareIdentification?(config.FirmwareId.Value);
            if (config.GpsLatitude.HasValue && config.GpsLongitude.HasValue)
                this.GPS.SetPositionInternal(config.GpsLatitude.Value, config.GpsLongitude.Value);
            if (config.PeripheryError.HasValue)
                this.ExtPeripheryHwStatus = config.PeripheryError.Value;
            if (config.GlobalConfigHash.HasValue)
                this.InternalReceivedGlobalConfigHash(config.GlobalConfigHash.Value);
            if (config.InRangeDevices != null)
                this.DevicesInRange = config.InRangeDevices;
            EnvironmentalSensorStatus receivedSensorStatus = config.EnvironmentalSensorStatus;
            if (receivedSensorStatus != null)
            {
                // A null current status gives a null sensor type, which never matches, so the
                // received status is cloned in.
                EnvironmentalSensorType? currentSensorType = this.EnvironmentalSensorStatus?.SensorType;
                EnvironmentalSensorType sensorType = receivedSensorStatus.SensorType;
                // With the same sensor type, the status is updated in place and the change is
                // announced explicitly. A different or missing type replaces the whole object.
                if (currentSensorType.GetValueOrDefault() == sensorType && currentSensorType.HasValue)
                {
                    this.EnvironmentalSensorStatus.Update(receivedSensorStatus);
                    this.NotifyPropertyChanged("EnvironmentalSensorStatus");
                }
                else
                    this.EnvironmentalSensorStatus = receivedSensorStatus.Clone();
            }
            // The received list holds only the extra LEDs, so the current first brightness is kept
            // in front. It is 0 if there is none. Example: current [200, 5] and extras [10, 20]
            // give [200, 10, 20].
            if (config.ExtraLedBrightnesses != null)
                this.InternalSetLedBrightness((new byte[1]
                {
          this.LedBrightnesses.FirstOrDefault<byte>()
                }).Concat<byte>(config.ExtraLedBrightnesses).ToArray<byte>());
            if (config.ActiveLightSwitchStates != null)
                this.ActiveLightSwitchStates = config.ActiveLightSwitchStates;
            if (config.SwitchOutputStates != null)
                this.SwitchOutputStates = config.SwitchOutputStates;
            if (config.AmbientLightRefValue.HasValue)
                this.AmbientLightRefValue = config.AmbientLightRefValue;
            if (config.HardwareSubType.HasValue)
                this.HardwareSubType = config.HardwareSubType;
            // ColorOutputs is the last field handled, so returning here when it is null skips
            // nothing else.
            if (config.ColorOutputs == null)
                return;
            this.ColorOutputs = config.ColorOutputs;
        }

        /// <summary>
        /// Hashes the UTF-8 password bytes followed by the MAC address bytes in reverse order with
        /// SHA-256. The reversal is done in place on the array passed in, so the caller's
        /// macAddress is reversed afterwards.
        /// </summary>
        private byte[] CalcDistributorPasswordHash(string password, byte[] macAddress)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(password);
            byte[] hashInput = new byte[bytes.Length + macAddress.Length];
            bytes.CopyTo(hashInput, 0);
            Array.Reverse(macAddress);
            macAddress.CopyTo(hashInput, bytes.Length);
            return new SHA256Managed().ComputeHash(hashInput);
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // While a refresh holds the counter above zero, names are collected in the pending
            // list instead of raising events. The event itself is raised outside the lock.
            lock (this.propertyRefreshNotifcationLock)
            {
                if (this.propertyRefreshNotifyLockCounter > 0)
                {
                    this.propertyRefreshPendingNotifications.Add(propertyName);
                    return;
                }
            }
            // The handler is copied to a local so that a subscriber removed between the check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged == null)
                return;
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Reports a failed save through the OnCommunicationException event without throwing; the
        /// Raise variants below throw instead.
        /// </summary>
        private void NotifyPropertySaveException(string propertyName)
        {
            Logging.Log.Warning("Could not save the device property \"{0}\"", propertyName);
            if (this.OnCommunicationException == null)
                return;
            this.OnCommunicationException(this, CommunicationErrorReason.DeviceNotResponding, string.Format(GlobalStrings.PropertySave_Error, propertyName));
        }

        /// <summary>
        /// Logs the failed save, then throws DeviceNotRespondingException through
        /// RaiseDeviceDoesNotRespondException.
        /// </summary>
        private void RaisePropertySaveException(string propertyName)
        {
            Logging.Log.Warning("Could not save the device property \"{0}\"", propertyName);
            this.RaiseDeviceDoesNotRespondException();
        }

        private void RaiseDeviceDoesNotRespondException()
        {
            Logging.Log.Warning("Communication error: Device does not answer!");
            throw new DeviceNotRespondingException(this);
        }

        private void RaisePropertyNotSupportedException(string propertyName)
        {
            Logging.Log.Error("Property \"{0}\"not supported by the device or firmware version!", propertyName);
            throw new DeviceFWPropertyNotSupportedException(this, propertyName);
        }

        /// <summary>
        /// Like NotifyPropertySaveException, but for a failed load; only logs and raises the event,
        /// never throws.
        /// </summary>
        private void NotifyPropertyLoadException(string propertyName)
        {
            Logging.Log.Warning("Could not load device property \"{0}\"", propertyName);
            if (this.OnCommunicationException == null)
                return;
            this.OnCommunicationException(this, CommunicationErrorReason.DeviceNotResponding, string.Format(GlobalStrings.PropertyLoad_Error, propertyName));
        }

        private void NotifyDeviceNotAnsweringException()
        {
            Logging.Log.Warning("Communication error: Device does not answer!");
            if (this.OnCommunicationException == null)
                return;
            this.OnCommunicationException(this, CommunicationErrorReason.DeviceNotResponding, GlobalStrings.DeviceDoesNotRespond);
        }

        /// <summary>
        /// Called between upload steps. While paused, it blocks by rechecking the state at least
        /// every 500 ms, or sooner when the event is signalled. Returns false only for Aborting,
        /// after resetting the state to None so a later update can start.
        /// </summary>
        private bool CheckFirmwareUpdateState()
        {
            while (this.firmwareUpdateState == slControlDevice.FirmwareUpdateStates.Paused)
                this.firmwareUpdateEvent.WaitOne(500);
            if (this.firmwareUpdateState != slControlDevice.FirmwareUpdateStates.Aborting)
                return true;
            Logging.Log.Information("Aborted (by user)");
            this.firmwareUpdateState = slControlDevice.FirmwareUpdateStates.None;
            return false;
        }

        /// <summary>
        /// Returns a FirmwareUpdateResult instead of throwing for the device-level failures it
        /// checks. The default enum value is treated as success, both for the flash command and for
        /// the after-update check.
        /// </summary>
        private slControlDevice.FirmwareUpdateResult UpdateFirmwareInternal(
          IFirmware firmware,
          ProgressChangedEventHandler progressChangeCallback,
          bool enableExclusiveMode,
          slControlDevice.FirmwareUploadCompressionPreference compressionPref)
        {
            // Exclusive mode is enabled before the type check, so the unknown-type branch below
            // has to disable it itself. That branch returns before the try whose finally normally
            // does it.
            if (enableExclusiveMode)
                IOHub.EnableExclusiveMode(this.Address);
            if (firmware is slControlDeviceFirmware)
                Log.EnterIndentBlock(string.Format("[FW update {0:X8}]", this.Address));
            else if (firmware is RadarFirmware)
                Log.EnterIndentBlock(string.Format("[Radar FW update {0:X8}]", this.Address));
            else
            {
                Log.Error("Unknown Firmware type!");
                if (enableExclusiveMode)
                    IOHub.TryDisableExclusiveMode(this.Address);
                return slControlDevice.FirmwareUpdateResult.ErrorIncompatible;
            }
            try
            {
                // Static data is reloaded first so that compatibility and capability checks below
                // use current values.
                if (!this.RefreshDeviceStaticData(false))
                {
                    Log.Warning("Refresh Device Static data failed");
                    return slControlDevice.FirmwareUpdateResult.ErrorNoAnswer;
                }
                if (!firmware.IsDeviceCompatible(this))
                {
                    Log.Warning("Device {0} not compatible with this Firmware Version {1}!", new object[2]
                    {
            this.Address,
            firmware.Version.ToString()
                    });
                    return slControlDevice.FirmwareUpdateResult.ErrorIncompatible;
                }
                // Devices with a GPS module on firmware 0.114 or 0.115 that move to 0.116 or later
                // first get their LED time checked. The time is reset when it is outside the range
                // 0 to 1,000,000 hours.
                if (firmware is slControlDeviceFirmware && this.Capabilities.HasGPSModule && (this.FirmwareVersion == new Version(0, 114) || this.FirmwareVersion == new Version(0, 115)))
                {
                    if (firmware.Version >= new Version(0, 116))
                    {
                        if (progressChangeCallback != null)
                            progressChangeCallback(this, new ProgressChangedEventArgs(0, GlobalStrings.LedDevice_FWUpdate_CheckLedCounter));
                        // The LED time is requested with a 4000 timeout value and 5 as the last
                        // argument. Any null or failure reply ends the update as ErrorNoAnswer.
                        if (slControlNetDeviceBase.IsReplyNullOrFailure(this.SendCommand(new GetLedTimeRequest(), 4000, 5)))
                            return slControlDevice.FirmwareUpdateResult.ErrorNoAnswer;
                        // ledTime is read after the request above has been answered.
                        if ((TimeSpan)this.ledTime < TimeSpan.Zero || (TimeSpan)this.ledTime > new TimeSpan(1000000, 0, 0))
                        {
                            if (slControlNetDeviceBase.IsReplyNullOrFailure(this.SendCommand(new SetLedTimeRequest()
                            {
                                Password = LEDTIMERESET_PASSWORD,
                                Time = TimeSpan.Zero
                            }, 4000, 5)))
                                return slControlDevice.FirmwareUpdateResult.ErrorNoAnswer;
                        }
                    }
                }
                bool compressedUpload = false;
                // Auto compresses only when the device supports compressed upload and is reached
                // over at least one hop. Compressed still falls back to uncompressed when the
                // capability is missing.
                switch (compressionPref)
                {
                    case slControlDevice.FirmwareUploadCompressionPreference.Auto:
                        compressedUpload = this.Capabilities.SupportsCompressedFWUpload && this.HopCount >= 1;
                        break;
                    case slControlDevice.FirmwareUploadCompressionPreference.Compressed:
                        compressedUpload = this.Capabilities.SupportsCompressedFWUpload;
                        break;
                    case slControlDevice.FirmwareUploadCompressionPreference.Uncompressed:
                        compressedUpload = false;
                        break;
                }
                Stream source = firmware.Stream;
                if (compressedUpload)
                {
                    Log.Information("Uploading compressed firmware");
                    // Compression converts the stream with a cast to MemoryStream, so the firmware
                    // stream must be a MemoryStream whenever compressedUpload is set.
                    source = new MemoryStream(TinyCompress.Compress(((MemoryStream)source).ToArray()));
                }
                // The package count rounds up. Example: a 1000-byte image gives 15 full packages
                // plus 40 bytes, so 16 packages. An empty stream gives 0 packages and the send
                // loop does not run.
                source.Position = 0L;
                int totalSegments = (int)(source.Length / 64L);
                if (source.Length % 64L > 0L)
                    ++totalSegments;
                Log.Debug("Initializing FW-Update...");

                if (progressChangeCallback != null)
                    progressChangeCallback(this, new ProgressChangedEventArgs(0, GlobalStrings.LedDevice_FWUpdate_InitializingDevice));
                int lastSuccessfulPackageCounter = 0;
                // Resumes only when the stored checkpoint is valid and equals one built from this
                // firmware's version, checksum, size and compression choice. The next package
                // after the last acknowledged one becomes the start, and the header is not sent
                // again.
                if (this.fwUpdateCheckpoint.IsValid && this.fwUpdateCheckpoint.Equals(new slControlDevice.FwUpdateCheckpoint()
                {
                    FwVersion = firmware.Version,
                    Checksum = firmware.CheckSum,
                    Size = firmware.Size,
                    IsCompressed = compressedUpload
                }))
                    lastSuccessfulPackageCounter = this.fwUpdateCheckpoint.LastPackageCounter + 1;
                // The checkpoint is overwritten with this upload's identity before any data is
                // sent, so an interruption from here on can be resumed by the same image.
                this.fwUpdateCheckpoint.Checksum = firmware.CheckSum;
                this.fwUpdateCheckpoint.FwVersion = firmware.Version;
                this.fwUpdateCheckpoint.Size = firmware.Size;
                this.fwUpdateCheckpoint.IsCompressed = compressedUpload;
                if (lastSuccessfulPackageCounter == 0)
                {
                    // A fresh upload starts with a header describing the image. CompressedUpload
                    // is left null for devices without the compression capability.
                    SetFWHeaderInfoRequest request = new SetFWHeaderInfoRequest()
                    {
                        Checksum = firmware.CheckSum,
                        Size = firmware.Size,
                        Info = firmware.Info,
                        CompressedUpload = this.Capabilities.SupportsCompressedFWUpload ? new bool?(compressedUpload) : null,
                        InternalFlashTargetAddress = firmware.InternalFlashTargetAddress,
                        OffsetInFileOfSourceData = firmware.OffsetInFileOfSourceData,
                        SourceBlockNumber = firmware.SourceBlockNumber,
                        FirmwareId = new ushort?(firmware.FirmwareId),
                        Version = firmware.Version,
                        SubVersion = firmware.SubVersion
                    };
                    if (slControlNetDeviceBase.IsReplyNullOrFailure(this.SendCommand(request, SENDTOKEN_TIMEOUT, 3)))
                    {
                        Log.Warning("SetFWHeaderInfoRequest failed!");
                        return slControlDevice.FirmwareUpdateResult.ErrorInitFailed;
                    }
                }
                if (!this.CheckFirmwareUpdateState())
                    return slControlDevice.FirmwareUpdateResult.UserAborted;

                byte[] buffer = new byte[64];
                string uploadingStr = GlobalStrings.LedDevice_FWUpdate_Uploading;
                // A progress report is sent every totalSegments/100 packages, with a floor of 1.
                // For example, 250 packages report every 2, and anything under 200 reports every
                // package.
                int progressInterval = totalSegments / 100;
                if (progressInterval == 0)
                    progressInterval = 1;
                Stopwatch stopwatch = Stopwatch.StartNew();
                if (lastSuccessfulPackageCounter == 0)
                    Log.Debug(string.Format("Sending Data ({0} packages)...", totalSegments));
                else
                    Log.Debug(string.Format("Sending remaining data ({0} / {1} packages)...", totalSegments - lastSuccessfulPackageCounter, totalSegments));
                int errorCounter = 0;
                bool restartUpload = true;
                // Runs the upload at most twice. errorCounter becomes 1 on the first pass and 2
                // after one restart; a second restart makes it 3 and ends the update as
                // ErrorInitFailed.
                while (restartUpload)
                {
                    restartUpload = false;
                    ++errorCounter;
                    // The stream is repositioned on every pass so that a restart after a failed
                    // resume reads from package lastSuccessfulPackageCounter. That is 0 after a
                    // restart, or 64 × lastSuccessfulPackageCounter bytes into the stream when
                    // resuming.
                    source.Position = lastSuccessfulPackageCounter * buffer.Length;

                    if (errorCounter > 2)
                        return slControlDevice.FirmwareUpdateResult.ErrorInitFailed;
                    for (int index = lastSuccessfulPackageCounter; index < totalSegments; ++index)
                    {
                        // Example: 16 packages give an interval of 1, so progress is reported for
                        // each package as index×100/16, from 0 up to 93.
                        if (index % progressInterval == 0)
                        {
                            if (progressChangeCallback != null)
                                progressChangeCallback(this, new ProgressChangedEventArgs(index * 100 / totalSegments, uploadingStr));
                        }
                        // The last package may be shorter than 64 bytes, so only the bytes
                        // actually read are copied into the segment that is sent.
                        int count = source.Read(buffer, 0, buffer.Length);
                        byte[] currentSegment = new byte[count];
                        Buffer.BlockCopy(buffer, 0, currentSegment, 0, count);
                        int loopCounter = 0;
                        Command command = null;
                        // Each package is sent up to FwUpdateFailureRetryCount + 1 times,
                        // repeating only on failure replies. A null reply stops retrying at once.
                        for (; loopCounter <= slControlDevice.FwUpdateFailureRetryCount; ++loopCounter)
                        {
                            // The package counter is cast to byte, so it wraps after 255. Example:
                            // package 300 is sent with counter 44. Compressed uploads use a
                            // dynamic package timeout and a different send overload.
                            command = !compressedUpload ? this.SendCommand(new SetFWDataRequest()
                            {
                                PackageCounter = (byte)index,
                                Data = currentSegment
                            }, 10) : this.SendCommand(new SetFWDataRequest()
                            {
                                PackageCounter = (byte)index,
                                Data = currentSegment
                            }, GetDynamicPackageTimeout(true), 6);
                            if (command == null)
                                break;
                            // The checkpoint records this index as soon as any reply arrives,
                            // before the reply is checked for failure.
                            this.fwUpdateCheckpoint.LastPackageCounter = (ushort)index;
                            if (command is SetFWDataResponse setFWDataResponse)
                            {
                                int? receivedBlocks = setFWDataResponse.NumberOfReceivedBlocks;
                                // The device reports how many blocks it holds. A value of
                                // ushort.MaxValue, or anything other than index + 1, means the
                                // resumed state does not match. Example: after sending package 5
                                // the device must report 6.
                                if (receivedBlocks.HasValue && (receivedBlocks.Value == ushort.MaxValue || receivedBlocks.Value != index + 1))
                                {
                                    // On a mismatch the header is sent again and the upload
                                    // restarts from package 0. The checkpoint's last counter is
                                    // set to ushort.MaxValue for the restart.
                                    SetFWHeaderInfoRequest request = new SetFWHeaderInfoRequest()
                                    {
                                        Checksum = firmware.CheckSum,
                                        Size = firmware.Size,
                                        Info = firmware.Info,
                                        CompressedUpload = this.Capabilities.SupportsCompressedFWUpload ? new bool?(compressedUpload) : null,
                                        InternalFlashTargetAddress = firmware.InternalFlashTargetAddress,
                                        OffsetInFileOfSourceData = firmware.OffsetInFileOfSourceData,
                                        SourceBlockNumber = firmware.SourceBlockNumber,
                                        FirmwareId = new ushort?(firmware.FirmwareId),
                                        Version = firmware.Version,
                                        SubVersion = firmware.SubVersion
                                    };
                                    if (slControlNetDeviceBase.IsReplyNullOrFailure(this.SendCommand(request, SENDTOKEN_TIMEOUT, 3)))
                                    {
                                        Log.Warning("SetFWHeaderInfoRequest failed!");
                                        return slControlDevice.FirmwareUpdateResult.ErrorInitFailed;
                                    }
                                    Log.Debug("Resuming the previously interrupted update did not work. Starting from scratch.");
                                    lastSuccessfulPackageCounter = 0;
                                    this.fwUpdateCheckpoint.LastPackageCounter = ushort.MaxValue;
                                    restartUpload = true;
                                    break;
                                }
                            }
                            if (!command.IsFailureResponse)
                                break;
                            Log.Warning("SetFWDataRequest returned a failure... Retrying...");
                        }
                        // A restart leaves the package loop so that the outer loop can
                        // repositionite the stream and start over.
                        if (restartUpload)
                            break;
                        // A null reply means no answer; a reply that still failed after all
                        // retries is reported as ErrorFailureReply.
                        if (slControlNetDeviceBase.IsReplyNullOrFailure(command))
                        {
                            Log.Warning("SetFWDataRequest failed!");
                            if (command == null)
                                return slControlDevice.FirmwareUpdateResult.ErrorNoAnswer;
                            return slControlDevice.FirmwareUpdateResult.ErrorFailureReply;
                        }
                        if (!this.CheckFirmwareUpdateState())
                            return slControlDevice.FirmwareUpdateResult.UserAborted;
                    }
                }
                // After all packages are sent, the checkpoint is reset, so a later update of any
                // image starts with a new header.
                this.fwUpdateCheckpoint = new slControlDevice.FwUpdateCheckpoint();
                stopwatch.Stop();
                Log.Debug("Upload time={0}s  Packages/s={1}", new object[2]
                {
          stopwatch.ElapsedMilliseconds / 1000.0,
          totalSegments * 1000.0 / stopwatch.ElapsedMilliseconds
                });
                IFirmwareUpdateInfo updateInfo = firmware.GetFirmwareUpdateInfo();
                // The event is created only when there is a progress callback. The finally block
                // sets it, which stops the progress thread however flashing ends.
                System.Threading.ManualResetEventSlim waitFinishedEvent = null;
                try
                {
                    if (progressChangeCallback != null)
                    {
                        waitFinishedEvent = new System.Threading.ManualResetEventSlim(false);
                        System.Globalization.CultureInfo curCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                        // The worker copies the caller's UI culture so that the progress strings
                        // it reports are localised the same way.
                        ThreadPool.QueueUserWorkItem(state =>
                        {
                            System.Threading.Thread.CurrentThread.CurrentUICulture = curCulture;
                            // Reports flashing progress every 500 ms over the expected flash time.
                            // Example: FlashTimout 30000 gives 60 steps reporting 0 to 98 percent.
                            // A time under 500 gives no reports.
                            int num = updateInfo.FlashTimout / 500;
                            for (int index = 0; index < num; ++index)
                            {
                                progressChangeCallback(this, new ProgressChangedEventArgs(index * 100 / num, GlobalStrings.LedDevice_FWUpdate_FlashingAndReboot));
                                if (waitFinishedEvent.Wait(500))
                                    break;
                            }
                        });
                    }
                    Log.Debug("Start flashing...");
                    int commandInterval;
                    int commandTimeoutInSeconds;
                    // The firmware update info supplies the command that starts flashing, together
                    // with the values passed to SendCommand. It also interprets the reply, which
                    // may be null if no FirmwareUpdateCommand came back.
                    FirmwareUpdateCommand startFlashCommand = updateInfo.GetStartFlashCommand(out commandInterval, out commandTimeoutInSeconds);
                    FirmwareUpdateCommand startFlashReply = this.SendCommand(startFlashCommand, commandInterval, commandTimeoutInSeconds) as FirmwareUpdateCommand;
                    slControlDevice.FirmwareUpdateResult updateResult = updateInfo.GetStartFlashCommandResult(startFlashReply);
                    if (updateResult != default(slControlDevice.FirmwareUpdateResult))
                    {
                        Log.Error("Flashing failed: " + EnumHelper.GetValueText(updateResult));
                        return updateResult;
                    }
                    Log.Information("Flashing successfull");
                    // The USB stick is the link itself, so after its own update the serial link is
                    // closed for 12 seconds and reopened. Errors here are only logged, and the
                    // after-update checks still run.
                    if (firmware is slControlDeviceFirmware && this.HWDeviceClass == HWDeviceClasses.USB_Stick)
                    {
                        try
                        {
                            Log.Debug("Disconnecting USB Serial link...");
                            IOHub.DataLink.Close();
                            System.Threading.Thread.Sleep(12000);
                            Log.Debug("Reconnecting USB Serial link...");
                            IOHub.DataLink.Open();
                        }
                        catch (Exception ex)
                        {
                            Log.Exception("USB-Stick FW-Update: Disconnect DataLink", ex);
                        }
                    }
                    if (updateInfo.WaitTimeAfterUpdate > 0) {
                        Thread.Sleep(updateInfo.WaitTimeAfterUpdate);
                    }
                    Log.Debug("Refreshing after update properties and checking new version...");
                    Stopwatch refreshStopwatch = Stopwatch.StartNew();
                    // Retries are scheduled against the total elapsed time rather than a fixed
                    // pause. Example: with an interval of 2000 ms, an attempt that ends at 2500 ms
                    // is followed at once by the next one. An attempt ending at 1200 ms sleeps 800
                    // ms.
                    for (int index = 0; index < updateInfo.AfterUpdateRefreshPropertiesRetryCount; ++index)
                    {
                        DeviceProperties alreadyLoadedProps;
                        // Success requires both a successful refresh and every requested property
                        // being reported as loaded. Only then is the new firmware checked.
                        if (this.RefreshDeviceProperties(updateInfo.AfterUpdateRefreshProperties, true, false, out alreadyLoadedProps) && (updateInfo.AfterUpdateRefreshProperties & alreadyLoadedProps) == updateInfo.AfterUpdateRefreshProperties)
                        {
                            updateResult = updateInfo.AfterUpdateCheck(this);
                            if (updateResult == default(slControlDevice.FirmwareUpdateResult))
                                Log.Information("Firmware update successful!");
                            else
                                Log.Error("Flashing failed: " + EnumHelper.GetValueText(updateResult));
                            return updateResult;
                        }
                        int millisecondsTimeout = (index + 1) * updateInfo.AfterUpdateRefreshInterval - (int)refreshStopwatch.ElapsedMilliseconds;
                        if (millisecondsTimeout > 0)
                            System.Threading.Thread.Sleep(millisecondsTimeout);
                    }
                    // After all retries fail, the static data load flags are cleared so that this
                    // data is loaded again on a later access.
                    this.ClearDataLoadStateFlags(DeviceProperties.StaticCombiFull);
                    Log.Error("Device did not answer after flashing...");
                    return slControlDevice.FirmwareUpdateResult.ErrorNoAnswerAfterFlashing;
                }
                finally
                {
                    if (waitFinishedEvent != null)
                        waitFinishedEvent.Set();
                }
            }
            finally
            {
                // Runs for every exit inside the try, including early returns. It closes the log
                // indent block opened above and releases exclusive mode if this call enabled it.
                Log.LeaveIndentBlock();
                if (enableExclusiveMode)
                    IOHub.TryDisableExclusiveMode(this.Address);
            }
        }
    }
}
