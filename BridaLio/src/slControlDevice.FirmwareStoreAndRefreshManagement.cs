/*
 * Drives firmware transfers and flashing for one device, and schedules, merges and short-cuts
 * property refreshes for it. StoreFirmwareInternal uploads an image in 64-byte packages with
 * per-package retries and a resume checkpoint, then starts flashing and polls the device until it
 * answers. ForceExternalFirmwareFlashnternal starts flashing of an image the device already holds,
 * optionally for a remote device. Both run a pool-thread progress reporter that a
 * ManualResetEventSlim stops, and both leave the log indent block and release exclusive mode in a
 * finally. The refresh part merges requests per priority under dataLoadStateLock before queuing
 * them, and uses config hashes with hash-keyed dictionaries to restore cached objects instead of
 * reading them from the device, and to store freshly read ones for reuse.
 */
using Logging;
using BridaLio.DeviceManagement;
using BridaLio.FirmwareUpdate;
using BridaLio.OperationMode;
using BridaLio.Sensors;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;

namespace BridaLio
{
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        /// <summary>
        /// Uploads firmware to the device's stored-firmware area in 64-byte packages, then starts
        /// flashing and polls the device until it answers again. A checkpoint that matches the same
        /// firmware lets an interrupted upload resume. The indent block is always left and
        /// exclusive mode is always released in the outer finally; the unknown-type return before
        /// the try releases exclusive mode itself.
        /// </summary>
        FirmwareUpdateResult StoreFirmwareInternal(IFirmware firmware, ProgressChangedEventHandler progressChangeCallback, bool enableExclusiveMode)
        {
            // Stored-firmware support is checked before exclusive mode or the indent block is
            // touched, so this early return has nothing to undo.
            if (!this.Capabilities.SupportsStoredFirmwareFiles)
            {
                Log.Error("Device does not support stored firmware files!");
                return FirmwareUpdateResult.ErrorIncompatible;
            }

            // Exclusive mode is enabled before the firmware type check. The unknown-type return
            // below happens before the try, so that path disables exclusive mode itself.
            if (enableExclusiveMode)
            { 
                IOHub.EnableExclusiveMode(this.Address);
            }

            // Only the two known firmware types open an indent block. The outer finally always
            // calls LeaveIndentBlock, so the unknown-type branch must return before the try.
            if (firmware is slControlDeviceFirmware)
            {
                // The device address is written as eight hex digits in the block label, so every
                // log line of one update can be told apart per device.
                Log.EnterIndentBlock(string.Format("[FW update {0:X8}]", this.Address));
            }
            else if (firmware is RadarFirmware)
            {
                Log.EnterIndentBlock(string.Format("[Radar FW update {0:X8}]", this.Address));
            }
            else
            {
                Log.Error("Unknown Firmware type!");
                if (enableExclusiveMode)
                {
                    IOHub.TryDisableExclusiveMode(this.Address);
                }
                return FirmwareUpdateResult.ErrorIncompatible;
            }

            try
            {
                // Static data is read again, without forcing, before anything is uploaded. A
                // failure returns ErrorNoAnswer through the finally, which still closes the indent
                // block and releases exclusive mode.
                if (!this.RefreshDeviceStaticData(false))
                {
                    Log.Warning("Refresh Device Static data failed");

                    return FirmwareUpdateResult.ErrorNoAnswer;
                }

                MemoryStream firmwareStream = firmware.Stream;
                // The position is reset so that reads start at the image's first byte, even if the
                // stream was read before.
                firmwareStream.Position = 0;

                // The segment count is the length divided by 64, rounded up. A 1000-byte image
                // gives 15 full segments plus a 40-byte tail, so 16 packages, the last of them
                // short.
                int totalSegments = (int)(firmwareStream.Length / 64);

                if (firmwareStream.Length % 64 > 0)
                {
                    ++totalSegments;
                }

                {
                    Log.Debug("Initializing FW-Update...");

                    if (progressChangeCallback != null)
                    {
                        progressChangeCallback(this, new ProgressChangedEventArgs(0, GlobalStrings.LedDevice_FWUpdate_InitializingDevice));
                    }

                    // Zero means a fresh upload that sends a header. Any other value is the first
                    // package index still to send, taken from a matching checkpoint.
                    int lastSuccessfulPackageCounter = 0;


                    //Do we already gave a checkpoint on the current firmware file?
                    if (fwUpdateCheckpoint.IsValid)
                    {
                        //Compate the checkpoint file to the file we want to send
                        if (fwUpdateCheckpoint.Equals(new FwUpdateCheckpoint()
                        {
                            FwVersion = firmware.Version,
                            Checksum = firmware.CheckSum,
                            Size = firmware.Size,
                            IsCompressed = false,
                        }))
                        {
                            // A checkpoint is reused only if version, checksum, size and the
                            // uncompressed flag all match this image. If LastPackageCounter is 49,
                            // the upload resumes at package 50, which is stream offset 3200.
                            lastSuccessfulPackageCounter = fwUpdateCheckpoint.LastPackageCounter + 1;
                        }
                    }

                    // The checkpoint is stamped with this image's identity before any data goes
                    // out. A later call can then tell whether the recorded package counter belongs
                    // to the same file.
                    fwUpdateCheckpoint.Checksum = firmware.CheckSum;
                    fwUpdateCheckpoint.FwVersion = firmware.Version;
                    fwUpdateCheckpoint.Size = firmware.Size;
                    fwUpdateCheckpoint.IsCompressed = false;


                    // The header goes out only for a fresh upload. On resume it is not sent again,
                    // and the NumberOfReceivedBlocks check in the package loop restarts the upload
                    // if the device's count does not fit.
                    if (lastSuccessfulPackageCounter == 0)
                    {
                        // FirmwareId is sent only when SubVersion has a value, otherwise zero. A
                        // missing flash target address and source offset also default to zero. The
                        // restart path below builds the same header, so both places must change
                        // together.
                        if (IsReplyNullOrFailure(SendCommand(new SetFWHeaderInfoRequest()
                        {
                            Checksum = firmware.CheckSum,
                            Size = firmware.Size,
                            Info = firmware.Info,
                            InternalFlashTargetAddress = firmware.InternalFlashTargetAddress ?? 0,
                            OffsetInFileOfSourceData = firmware.OffsetInFileOfSourceData ?? 0,
                            SourceBlockNumber = 1024,
                            Version = firmware.Version,
                            FirmwareId = firmware.SubVersion != null ? firmware.FirmwareId : ushort.MinValue,
                            SubVersion = firmware.SubVersion ?? ushort.MinValue,
                            CompressedUpload = false
                        }, SENDTOKEN_TIMEOUT, 3)))
                        {
                            Log.Warning("SetFWHeaderInfoRequest failed!");

                            // Returning here still runs the outer finally, so exclusive mode and
                            // the indent block are released even though no data was sent.
                            return FirmwareUpdateResult.ErrorInitFailed;
                        }
                    }

                    // CheckFirmwareUpdateState is polled after the header and again after every
                    // package. These are the only points at which the upload stops with
                    // UserAborted.
                    if (!CheckFirmwareUpdateState())
                    {
                        return FirmwareUpdateResult.UserAborted;
                    }

                    const int segmentSize = 64;

                    byte[] buffer = new byte[segmentSize];

                    string uploadingStr = GlobalStrings.LedDevice_FWUpdate_Uploading;

                    // Progress is reported about once per hundredth of the packages: 10000
                    // packages give an interval of 100. Below 100 packages the division yields 0,
                    // which is raised to 1 to avoid a modulo by zero, so every package then
                    // reports.
                    int progressInterval = totalSegments / 100;

                    if (progressInterval == 0)
                    {
                        progressInterval = 1;
                    }

                    // The stopwatch covers only the data transfer, including any restarts, and
                    // feeds the packages-per-second log line after the loop.
                    var clock = Stopwatch.StartNew();
                    if(lastSuccessfulPackageCounter == 0)
                    {
                        Log.Debug(string.Format("Sending Data ({0} packages)...", totalSegments));
                    }
                    else
                    {
                        Log.Debug(string.Format("Sending remaining data ({0} / {1} packages)...", totalSegments - lastSuccessfulPackageCounter, totalSegments));
                    }

                    // errorCounter counts passes of the outer loop, including the first. The
                    // upload can therefore restart from scratch at most once before the third pass
                    // returns ErrorInitFailed.
                    int errorCounter = 0;

                    bool outerLoop = true;

                    //The outer loop is repeated when the FW-Update sequence needs to be restarted after a failure
                    while (outerLoop)
                    {
                        outerLoop = false;
                        errorCounter += 1;
                        //Override the stream position based on the last successful first count, that has been stored in the checkpoint filed
                        firmwareStream.Position = lastSuccessfulPackageCounter * buffer.Length;
                        // The stream is repositioned on every pass. After a restart it rereads
                        // from offset 0, and on a resume it starts at the checkpoint offset.
                        if (errorCounter > 2)
                        {
                            return FirmwareUpdateResult.ErrorInitFailed;
                        }

                        for (int i = lastSuccessfulPackageCounter; i < totalSegments; ++i)
                        {
                            if ((i % progressInterval) == 0)
                            {
                                if (progressChangeCallback != null)
                                {
                                    // The percentage is i * 100 / totalSegments, so package 50 of
                                    // 200 reports 25. The value stays below 100 inside this loop.
                                    progressChangeCallback(this, new ProgressChangedEventArgs(i * 100 / totalSegments, uploadingStr));
                                }
                            }

                            // The last read can return fewer than 64 bytes. The package is
                            // therefore copied into an array of exactly bytesRead bytes rather
                            // than sending the whole buffer.
                            int bytesRead = firmwareStream.Read(buffer, 0, buffer.Length);
                            byte[] currentSegment = new byte[bytesRead];
                            Buffer.BlockCopy(buffer, 0, currentSegment, 0, bytesRead);

                            //Create a counter, that tracks how often we tried to upload the current package.
                            int loopCounter = 0;
                            // The retry loop sends at most FwUpdateFailureRetryCount + 1 times,
                            // and only failure replies are retried. PackageCounter is i cast to a
                            // byte, so package 300 goes out as 44, while NumberOfReceivedBlocks is
                            // compared with the full i + 1.
                            Command reply = null;

                            //Loop until the package was successfully send, or the retry count is exceeded
                            for (; loopCounter <= FwUpdateFailureRetryCount; ++loopCounter)
                            {
                                //Send the package
                                reply = this.SendCommand(new SetFWDataRequest()
                                {
                                    PackageCounter = (byte)i,
                                    Data = currentSegment
                                }, 10);

                                //Terminate the inner loop when we didnt get an reply
                                if (reply == null)
                                {
                                    // A timeout leaves reply null, and the check after the loop
                                    // turns that into ErrorNoAnswer. The checkpoint counter below
                                    // is not advanced for this package.
                                    break;
                                }

                                //Update the last successful position to the value we just have sent
                                fwUpdateCheckpoint.LastPackageCounter = (ushort)i;
                                //TRY to decode the reply
                                SetFWDataResponse setFWDataResponse = reply as SetFWDataResponse;

                                //Cast must work and result must not be null
                                if (setFWDataResponse != null && setFWDataResponse.NumberOfReceivedBlocks != null)
                                {
                                    //detect a device reboot, so we need to perform a new FW-Update
                                    if (setFWDataResponse.NumberOfReceivedBlocks == 0xFFFF ||
                                        setFWDataResponse.NumberOfReceivedBlocks != i + 1)
                                    {
                                        // A count of 0xFFFF, or any count other than i + 1, sends
                                        // the full header again and restarts from package 0. For
                                        // example, after sending package 10 the device must report
                                        // 11 blocks.
                                        var setHeaderHeaderReply = SendCommand(new SetFWHeaderInfoRequest()
                                        {
                                            Checksum = firmware.CheckSum,
                                            Size = firmware.Size,
                                            Info = firmware.Info,
                                            InternalFlashTargetAddress = firmware.InternalFlashTargetAddress ?? 0,
                                            OffsetInFileOfSourceData = firmware.OffsetInFileOfSourceData ?? 0,
                                            SourceBlockNumber = 1024,
                                            Version = firmware.Version,
                                            FirmwareId = firmware.SubVersion != null ? firmware.FirmwareId : ushort.MinValue,
                                            SubVersion = firmware.SubVersion ?? ushort.MinValue,
                                            CompressedUpload = false
                                        }, SENDTOKEN_TIMEOUT, 3);

                                        if (IsReplyNullOrFailure(setHeaderHeaderReply))
                                        {
                                            Log.Warning("SetFWHeaderInfoRequest failed!");

                                            return FirmwareUpdateResult.ErrorInitFailed;
                                        }

                                        Log.Debug("Resuming the previously interrupted update did not work. Starting from scratch.");

                                        // Setting the start back to 0 and setting outerLoop makes
                                        // the breaks leave both the retry loop and the package
                                        // loop. The next outer pass then seeks back to offset 0.
                                        lastSuccessfulPackageCounter = 0;
                                        fwUpdateCheckpoint.LastPackageCounter = ushort.MaxValue;

                                        //Will restart the upload
                                        outerLoop = true;
                                        break;
                                    }
                                }

                                //Leave the retry loop unless the device reported a failure
                                if (!reply.IsFailureResponse)
                                {
                                    break;
                                }

                                // Only a failure reply reaches this point, so the same package is
                                // sent again on the next iteration of the retry loop.
                                Log.Warning("SetFWDataRequest returned a failure... Retrying...");
                            }

                            // A restart requested inside the retry loop must skip the reply checks
                            // below, which would otherwise judge the reply that triggered the
                            // restart.
                            if (outerLoop)
                            {
                                break;
                            }

                            // After the retries, a still-null reply maps to ErrorNoAnswer and a
                            // final failure reply maps to ErrorFailureReply. The checkpoint is
                            // left in place for a later call.
                            if(IsReplyNullOrFailure(reply))
                            {
                                Log.Warning("SetFWDataRequest failed!");

                                if (reply == null)
                                {
                                    return FirmwareUpdateResult.ErrorNoAnswer;
                                }
                                else
                                {
                                    return FirmwareUpdateResult.ErrorFailureReply;
                                }                             
                            }
                            if (!CheckFirmwareUpdateState())
                            {
                                return FirmwareUpdateResult.UserAborted;
                            }
                        }
                    }

                    //Clear the update checkpoint
                    fwUpdateCheckpoint = new FwUpdateCheckpoint();


                    // Reaching this point means every package got a non-failure reply. The
                    // checkpoint has just been replaced with a new instance.
                    clock.Stop();
                    // Packages per second is computed from elapsed milliseconds. 500 packages in
                    // 10000 ms log as 10 s and 50 packages per second.
                    Log.Debug("Upload time={0}s  Packages/s={1}", clock.ElapsedMilliseconds / 1000.0, (totalSegments * 1000.0) / clock.ElapsedMilliseconds);

                    // The update info supplies the flash timeout for the progress reporter, the
                    // start-command timing and the refresh retry settings used after flashing.
                    IFirmwareUpdateInfo updateInfo = firmware.GetFirmwareUpdateInfo();

                    // The event is created only when a progress callback exists. The inner finally
                    // sets it on every exit to stop the reporter thread.
                    ManualResetEventSlim waitFinishedEvent = null;

                    try
                    {
                        if (progressChangeCallback != null)
                        {
                            waitFinishedEvent = new ManualResetEventSlim(false);

                            CultureInfo curCulture = Thread.CurrentThread.CurrentUICulture;
                            // The reporter runs on a pool thread with the caller's UI culture
                            // copied over, so culture-dependent text it builds matches the
                            // caller's.
                            ThreadPool.QueueUserWorkItem((a) =>
                            {
                                Thread.CurrentThread.CurrentUICulture = curCulture;

                                // There is one step per 500 ms of FlashTimout, so 30000 ms gives
                                // 60 reports running from 0 to 98 percent. A timeout under 500 ms
                                // gives no steps and no reports. Wait returning true ends the loop
                                // early once the event is set.
                                int step = updateInfo.FlashTimout / 500;

                                for (int i = 0; i < step; ++i)
                                {
                                    progressChangeCallback(this, new ProgressChangedEventArgs(i * 100 / step, GlobalStrings.LedDevice_FWUpdate_FlashingAndReboot));

                                    if (waitFinishedEvent.Wait(500))
                                    {
                                        break;
                                    }
                                }
                            });
                        }

                        Log.Debug("Start flashing...");

                        int flashingStartDelay;
                        int flashingStartTimeout;
                        // The delay and timeout returned here are passed as the second and third
                        // arguments of the SendCommand call that starts flashing.
                        updateInfo.GetStartFlashCommand(out flashingStartDelay, out flashingStartTimeout);

                        // A RadarFWStatusRequest starts flashing for both firmware types. The as
                        // cast turns any reply that is not a FirmwareUpdateCommand into null.
                        var reply = this.SendCommand(new RadarFWStatusRequest(), flashingStartDelay, flashingStartTimeout) as FirmwareUpdateCommand;
                        
                        FirmwareUpdateResult result = FirmwareUpdateResult.Successful;
                        // A missing reply is treated as success, and the refresh loop below has to
                        // confirm it. Of the status values only CRCError changes the result. A
                        // FirmwareUpdateCommand that is not a RadarFWStatusResponse gives
                        // Exception.
                        if (reply == null)
                        {
                            result = FirmwareUpdateResult.Successful;
                        }
                        else if (reply is RadarFWStatusResponse statusReply)
                        {
                            switch (statusReply.Status)
                            {
                                case FirmwareUpdateStatus.CRCError:
                                    result = FirmwareUpdateResult.ErrorInvalidCRC;
                                    break;
                            }
                        }
                        else
                        {
                            result = FirmwareUpdateResult.Exception;
                        }

                        // On a non-successful result the inner finally stops the reporter and the
                        // outer finally releases exclusive mode before the result reaches the
                        // caller.
                        if (result != FirmwareUpdateResult.Successful)
                        {
                            Log.Error("Flashing failed: " + EnumHelper.GetValueText(result));
                            return result;
                        }
                        else
                        {
                            Log.Information("Flashing successfull");

                            // A fixed two-second pause comes before the first poll. The retry
                            // schedule below then uses AfterUpdateRefreshInterval.
                            Thread.Sleep(TimeSpan.FromSeconds(2));

                            //refresh the firmware info after update
                            Log.Debug("Refreshing after update properties and checking new version...");

                            var clk = Stopwatch.StartNew();

                            // The first successful FirmwareInfo refresh ends the update as
                            // Successful. No version comparison is made in this method.
                            for (int i = 0; i < updateInfo.AfterUpdateRefreshPropertiesRetryCount; ++i)
                            {
                                if (this.RefreshDeviceProperties(DeviceProperties.FirmwareInfo, true, false))
                                {
                                    Log.Information("Firmware update successful!");
                                    return result;
                                }

                                // Delays are measured against the stopwatch, so attempts fall on a
                                // fixed schedule. With a 1000 ms interval, attempt 0 failing after
                                // 300 ms sleeps 700 ms, and an attempt that overran its slot does
                                // not sleep at all.
                                int delay = ((i + 1) * updateInfo.AfterUpdateRefreshInterval) - (int)clk.ElapsedMilliseconds;
                                if (delay > 0)
                                {
                                    Thread.Sleep(delay);
                                }
                            }

                            // When every attempt fails, the StaticCombiFull load flags are
                            // cleared, so a later refresh does not drop those properties as
                            // already loaded.
                            this.ClearDataLoadStateFlags(DeviceProperties.StaticCombiFull);

                            Log.Error("Device did not answer after flashing...");
                            return FirmwareUpdateResult.ErrorNoAnswerAfterFlashing;
                        }
                    }
                    finally
                    {
                        // Setting the event wakes the reporter's Wait(500) and ends its loop on
                        // every exit path, including returns and exceptions.
                        if (waitFinishedEvent != null)
                        {
                            waitFinishedEvent.Set();
                        }
                    }
                }
            }
            finally
            {
                Log.LeaveIndentBlock();

                if (enableExclusiveMode)
                {
                    IOHub.TryDisableExclusiveMode(this.Address);
                }
            }
        }


        /// <summary>
        /// Starts flashing of an image the device already holds, identified by firmwareInfo.Id, and
        /// can name a remote device by its RF address. Unlike the upload path, the indent block is
        /// entered before exclusive mode, and the unsupported-firmware return sits inside the try
        /// so the finally cleans up after it.
        /// </summary>
        FirmwareUpdateResult ForceExternalFirmwareFlashnternal(FirmwareInfo firmwareInfo, slControlDevice remoteDevice, FirmwareRemoteUploadMode mode, ProgressChangedEventHandler progressChangeCallback, bool enableExclusiveMode)
        {
            if (!this.Capabilities.SupportsStoredFirmwareFiles)
            {
                Log.Error("Device does not support stored firmware files!");
                return FirmwareUpdateResult.ErrorIncompatible;
            }

            Log.EnterIndentBlock(string.Format("[Flashing Stored FW {0:X8}]", this.Address));

            if (enableExclusiveMode)
            {
                IOHub.EnableExclusiveMode(this.Address);
            }

            try
            {
                // The IFirmware object is used here only for its update info. No image data is
                // sent in this method.
                IFirmware firmware = firmwareInfo.GetFirmware();

                if(firmware == null)
                {
                    Log.Error("The FirmwareInfo is not supported");

                    return FirmwareUpdateResult.ErrorIncompatible;
                }

                // The update info supplies the flash timeout, the start-command timing, the wait
                // after flashing, the properties to refresh and the final check.
                IFirmwareUpdateInfo updateInfo = firmware.GetFirmwareUpdateInfo();

                ManualResetEventSlim waitFinishedEvent = null;

                try
                {
                    if (progressChangeCallback != null)
                    {
                        waitFinishedEvent = new ManualResetEventSlim(false);

                        CultureInfo curCulture = Thread.CurrentThread.CurrentUICulture;
                        // This is the same pool-thread progress reporter as in the upload path:
                        // FlashTimout / 500 steps, each waiting 500 ms on the event, stopped by
                        // the inner finally.
                        ThreadPool.QueueUserWorkItem((a) =>
                        {
                            Thread.CurrentThread.CurrentUICulture = curCulture;

                            int step = updateInfo.FlashTimout / 500;

                            for (int i = 0; i < step; ++i)
                            {
                                progressChangeCallback(this, new ProgressChangedEventArgs(i * 100 / step, GlobalStrings.LedDevice_FWUpdate_FlashingAndReboot));

                                if (waitFinishedEvent.Wait(500))
                                {
                                    break;
                                }
                            }
                        });
                    }

                    Log.Debug("Start flashing...");

                    int flashingStartDelay;
                    int flashingStartTimeout;
                    updateInfo.GetStartFlashCommand(out flashingStartDelay, out flashingStartTimeout);

                    // RfAddress falls back to 0 when no remote device is given. The mode is passed
                    // on unchanged and also decides below whether this method waits for the
                    // device.
                    var reply = this.SendCommand(new ForceExternalFirmwareUpdateRequest()
                        {
                            FirmwareId = firmwareInfo.Id,
                            RfAddress = remoteDevice?.RFAddress ?? 0x00U, 
                            Mode = mode 
                        }, 
                        flashingStartDelay, flashingStartTimeout) as FirmwareUpdateCommand;

                    FirmwareUpdateResult result = FirmwareUpdateResult.Successful;
                    // Reply handling matches the upload path. No reply counts as success, only a
                    // CRCError status changes a status reply, and any other reply type gives
                    // Exception.
                    if (reply == null)
                    {
                        result = FirmwareUpdateResult.Successful;
                    }
                    else if (reply is RadarFWStatusResponse statusReply)
                    {
                        switch (statusReply.Status)
                        {
                            case FirmwareUpdateStatus.CRCError:
                                result = FirmwareUpdateResult.ErrorInvalidCRC;
                                break;
                        }
                    }
                    else
                    {
                        result = FirmwareUpdateResult.Exception;
                    }

                    if (result != FirmwareUpdateResult.Successful)
                    {
                        Log.Error("Flashing failed: " + EnumHelper.GetValueText(result));
                        return result;
                    }
                    else
                    {
                        Log.Information("Flashing successfull");

                        // For any mode other than None, the method returns Successful right after
                        // the start command, without waiting or polling this device.
                        if (mode != FirmwareRemoteUploadMode.None)
                        {
                            Log.Debug("Firmware update is Remote Upload, returning instantly...");
                            return FirmwareUpdateResult.Successful;
                        }

                        // WaitTimeAfterUpdate takes the place of the upload path's fixed
                        // two-second pause. Zero or a negative value skips the sleep.
                        if (updateInfo.WaitTimeAfterUpdate > 0)
                        {
                            Thread.Sleep(updateInfo.WaitTimeAfterUpdate);
                        }

                        //refresh all properties after update
                        Log.Debug("Refreshing after update properties and checking new version...");

                        var clk = Stopwatch.StartNew();

                        for (int i = 0; i < updateInfo.AfterUpdateRefreshPropertiesRetryCount; ++i)
                        {
                            DeviceProperties refreshedProperties;
                            // An attempt succeeds only if the call returns true and every flag in
                            // AfterUpdateRefreshProperties came back. Asking for A|B and getting
                            // only A counts as a failed attempt, which then waits for the next
                            // slot.
                            if (this.RefreshDeviceProperties(updateInfo.AfterUpdateRefreshProperties, true, false, out refreshedProperties))
                            {
                                if ((updateInfo.AfterUpdateRefreshProperties & refreshedProperties) == updateInfo.AfterUpdateRefreshProperties)
                                {
                                    // AfterUpdateCheck from the update info decides the final
                                    // result. A device that refreshed can still fail here, and
                                    // that result is returned without further retries.
                                    result = updateInfo.AfterUpdateCheck(this);

                                    if (result == FirmwareUpdateResult.Successful)
                                    {
                                        Log.Information("Firmware update successful!");
                                    }
                                    else
                                    {
                                        Log.Error("Flashing failed: " + EnumHelper.GetValueText(result));
                                    }

                                    return result;
                                }
                            }

                            // This uses the same fixed schedule as the upload path: attempt i
                            // waits until (i + 1) * AfterUpdateRefreshInterval ms after the
                            // stopwatch started.
                            int delay = ((i + 1) * updateInfo.AfterUpdateRefreshInterval) - (int)clk.ElapsedMilliseconds;
                            if (delay > 0)
                            {
                                Thread.Sleep(delay);
                            }
                        }

                        // The StaticCombiFull flags are cleared so that later refresh requests are
                        // not filtered out as already loaded.
                        this.ClearDataLoadStateFlags(DeviceProperties.StaticCombiFull);

                        Log.Error("Device did not answer after flashing...");
                        return FirmwareUpdateResult.ErrorNoAnswerAfterFlashing;
                    }
                }
                finally
                {
                    if (waitFinishedEvent != null)
                    {
                        waitFinishedEvent.Set();
                    }
                }
            }
            finally
            {
                Log.LeaveIndentBlock();

                if (enableExclusiveMode)
                {
                    IOHub.TryDisableExclusiveMode(this.Address);
                }
            }
        }


        #region Refresh Managment

        // just for internal use. don't call this directly!
        protected void RefreshDevicePropertiesAsyncInternal(DeviceProperties properties, DeviceRefreshScheduler.TaskPriority priority, int retryCount, bool includeHashCheckUpdates = false)
        {
            // The method merges a refresh request into the pending entry for its priority and
            // queues a task for it, all under dataLoadStateLock so concurrent callers see one
            // consistent pending set. A disposed device queues nothing.
            if (this.disposed)
            {
                return;
            }

            RefreshTaskInfo taskInfo;

            lock (this.dataLoadStateLock)
            {
                DeviceProperties alreadyRefreshing = DeviceProperties.None;

                // Flags pending in an active entry at this priority value or any higher value are
                // collected so they are not requested twice. Entries with smaller enum values are
                // not considered.
                foreach (DeviceRefreshScheduler.TaskPriority lowerPriority in Enum.GetValues(typeof(DeviceRefreshScheduler.TaskPriority)))
                {
                    if (lowerPriority >= priority)
                    {
                        RefreshTaskInfo lowerPriorityTaskInfo = this.asyncPendingRefreshProperties[(int)lowerPriority];

                        if (!lowerPriorityTaskInfo.isActive)
                        {
                            continue;
                        }

                        alreadyRefreshing |= lowerPriorityTaskInfo.properties;
                    }
                }

                // Until static data has loaded, the supported set is not applied, so flags for
                // unsupported properties can still be queued.
                if (this.StaticDataLoaded)
                {
                    properties &= this.SupportedProperties;
                }

                // Pending and already loaded flags are removed. If nothing is left, for example a
                // request for A|B with A pending and B loaded, no task is queued.
                properties &= ~alreadyRefreshing;
                properties &= ~this.dataLoadState;

                if (properties == DeviceProperties.None)
                {
                    return;
                }

                taskInfo = this.asyncPendingRefreshProperties[(int)priority];

                // An active entry takes in the new flags, ORs in the hash-check option and keeps
                // the larger retry count. An inactive entry is overwritten with this request.
                if (taskInfo.isActive)
                {
                    taskInfo.properties |= properties;
                    taskInfo.includeHashCheckUpdates |= includeHashCheckUpdates;

                    if (taskInfo.retryCount < retryCount)
                    {
                        taskInfo.retryCount = retryCount;
                    }
                }
                else
                {
                    taskInfo.properties = properties;
                    taskInfo.isActive = true;
                    taskInfo.retryCount = retryCount;
                    taskInfo.includeHashCheckUpdates = includeHashCheckUpdates;
                }
                // A task is queued in both branches. Inside the task the entry is copied and
                // marked inactive under the lock before the refresh runs, so requests that arrive
                // during the refresh open a new entry instead of merging into a set already being
                // read.
                this.RefreshManager.EnqueueTask(() =>
                {
                    DeviceProperties props;
                    int rc;
                    bool ihcu;

                    lock (this.dataLoadStateLock)
                    {
                        taskInfo.isActive = false;
                        props = taskInfo.properties;
                        rc = taskInfo.retryCount;
                        ihcu = taskInfo.includeHashCheckUpdates;
                    }

                    // A failed refresh is queued again only while the device is online, the retry
                    // count is positive and not every requested flag has loaded. The requeue
                    // re-enters this method after REFRESH_REQUEUE_DELAY with one retry fewer,
                    // where loaded and pending flags are filtered out again.
                    if (!this.RefreshDevicePropertiesInternal(props, false, ihcu) && this.IsOnline && (retryCount > 0) && (!this.IsDataLoadStateAllFlagsSet(props)))
                    {
                        this.RefreshManager.EnqueueTask(() => this.RefreshDevicePropertiesAsyncInternal(props, taskInfo.priority, rc - 1, taskInfo.includeHashCheckUpdates), taskInfo.priority, REFRESH_REQUEUE_DELAY, this);
                    }
                }, taskInfo.priority, this);
            }
        }

        #endregion



        /// <summary>
        /// Sends each request of the call item in order and stops at the first missing, failed or
        /// invalid reply, so later requests are not sent. A null request list counts as empty,
        /// which leaves only the extra refresh call to run.
        /// </summary>
        CallRefreshPropertyResult CallRefreshProperty(PropertyRefreshCallItem call, out DeviceProperties refreshedProperties)
        {
            refreshedProperties = DeviceProperties.None;

            System.Collections.Generic.IEnumerable<Command> requests = call.GetRequestCommands(this) ?? new Command[0];

            foreach (var request in requests)
            {
                Command reply = this.SendCommand(request);

                if (reply == null)
                {
                    return CallRefreshPropertyResult.NoReply;
                }
                if (reply.IsFailureResponse)
                {
                    return CallRefreshPropertyResult.FailureResponse;
                }
                if (reply.IsInvalid)
                {
                    return CallRefreshPropertyResult.Invalid;
                }

                // With a per-reply callback, only the flags it reports are collected. Without one,
                // the item's whole DeviceProperties set is claimed once everything succeeds.
                if (call.GetCallRefreshedProperties != null)
                {
                    refreshedProperties |= call.GetCallRefreshedProperties(this, reply);
                }
            }
            // The extra refresh call runs after all requests. Its failure is reported as NoReply,
            // and refreshedProperties then keeps whatever was collected from the replies.
            if (call.ExtRefreshCall != null)
            {
                if (!call.ExtRefreshCall(this))
                {
                    return CallRefreshPropertyResult.NoReply;
                }
            }

            if (call.GetCallRefreshedProperties == null)
            {
                refreshedProperties = call.DeviceProperties;
            }

            return CallRefreshPropertyResult.Successful;
        }

        /// <summary>
        /// Looks up a cached object by the received hash of this dictionary's hash type, together
        /// with the firmware version and the supported properties. It does so only when
        /// propertiesToLoad overlaps that hash's affected properties. A hit returns those
        /// properties and hands out a clone rather than the cached instance; a miss returns None
        /// with obj null.
        /// </summary>
        DeviceProperties CheckHashDictionary<T>(DevicePropertyHashDictionary<T> dict, DeviceProperties propertiesToLoad, out T obj) where T : class, ICloneable<T>
        {
            obj = default(T);

            var properties = ConfigHashProperties.GetAffectedProperties(dict.HashType);

            if ((propertiesToLoad & properties) > 0)
            {
                T cachedObject;
                if (dict.TryGetValue(this.configHashes[dict.HashType].ReceivedHash, this.FirmwareVersion, this.supportedProperties, out cachedObject))
                {
                    if (cachedObject != null)
                    {
                        obj = cachedObject.Clone();
                        Log.Debug("Successfully loaded {0} from dictionary (Hash={1:X8})", typeof(T).Name, this.configHashes[dict.HashType].ReceivedHash);
                        return properties;
                    }
                }
            }

            return DeviceProperties.None;
        }

        /// <summary>
        /// Each cached configuration object found through its hash is applied through its internal
        /// setter, and the restored properties are ORed together. The order of the five lookups is
        /// also the order of the setter calls.
        /// </summary>
        DeviceProperties CheckHashDictionaries(DeviceProperties propertiesToLoad)
        {
            DeviceProperties refreshedProperties = DeviceProperties.None;

            LedOperationMode cachedLedOperationMode;
            refreshedProperties |= this.CheckHashDictionary(HashDictLedOperationMode, propertiesToLoad, out cachedLedOperationMode);
            if (cachedLedOperationMode != null)
            {
                this.InternalSetLedOperationMode(cachedLedOperationMode);
            }

            ExtSwitchOperationMode cachedExtSwitchOperationMode;
            refreshedProperties |= this.CheckHashDictionary(HashDictExtSwitchOperationMode, propertiesToLoad, out cachedExtSwitchOperationMode);
            if (cachedExtSwitchOperationMode != null)
            {
                this.InternalSetExtSwitchOperationMode(cachedExtSwitchOperationMode);
            }

            PowerProfile cachedPowerProfile;
            refreshedProperties |= this.CheckHashDictionary(HashDictPowerProfile, propertiesToLoad, out cachedPowerProfile);
            if (cachedPowerProfile != null)
            {
                this.InternalSetPowerProfile(cachedPowerProfile);
            }

            EvgTypeFunctionCollection cachedEvgTypeFunctions;
            refreshedProperties |= this.CheckHashDictionary(HashDictEvgTypeFunctions, propertiesToLoad, out cachedEvgTypeFunctions);
            if (cachedEvgTypeFunctions != null)
            {
                this.InternalSetEvgTypeFunctions(cachedEvgTypeFunctions);
            }

            ServiceConfig cachedServiceConfig;
            refreshedProperties |= this.CheckHashDictionary(HashDictServiceConfig, propertiesToLoad, out cachedServiceConfig);
            if (cachedServiceConfig != null)
            {
                this.InternalSetServiceConfig(cachedServiceConfig);
            }

            // User config and remote devices have no cached object. Their properties count as
            // refreshed only when the stored hash is valid and equal to the received one.
            var userConfigHash = this.configHashes[ConfigHashType.UserConfig];

            if (userConfigHash.IsValid)
            {
                if (userConfigHash.ReceivedHash == userConfigHash.Hash)
                {
                    refreshedProperties |= ConfigHashProperties.GetAffectedProperties(userConfigHash.HashType);
                }
            }

            var remoteConfigHash = this.configHashes[ConfigHashType.DimRemoteDevices];

            if (remoteConfigHash.IsValid)
            {
                if (remoteConfigHash.ReceivedHash == remoteConfigHash.Hash)
                {
                    refreshedProperties |= ConfigHashProperties.GetAffectedProperties(remoteConfigHash.HashType);
                }
            }
            return refreshedProperties;
        }

        /// <summary>
        /// Collects the properties of every hash that is invalid or whose received value differs
        /// from the stored one, limited to supported properties.
        /// </summary>
        DeviceProperties CheckHashChangeUpdates()
        {
            DeviceProperties refreshedProperties = DeviceProperties.None;

            foreach (DevicePropertyHash hash in this.configHashes)
            {
                if ((!hash.IsValid) || (hash.Hash != hash.ReceivedHash))
                {
                    refreshedProperties |= ConfigHashProperties.GetAffectedProperties(hash.HashType);
                }
            }

            return refreshedProperties & this.supportedProperties;
        }

        /// <summary>
        /// Returns true when propertiesToLoad contains every affected flag of at least one hash
        /// type in HashGlobalDictSupport. A partial overlap does not count.
        /// </summary>
        bool CheckIfHashesLoadRequired(DeviceProperties propertiesToLoad)
        {
            foreach (var hashType in HashGlobalDictSupport)
            {
                if (propertiesToLoad.AllFlagsSet(ConfigHashProperties.GetAffectedProperties(hashType)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A hash becomes valid when all its supported affected properties were refreshed together,
        /// becomes invalid when only some were, and stays as it was when none were. After that,
        /// each dictionary's CheckAdd receives the current object with its hash and firmware
        /// version.
        /// </summary>
        void HandleLoadedHashProperties(DeviceProperties refreshedProperties)
        {
            foreach (DevicePropertyHash hash in this.configHashes)
            {
                DeviceProperties affectedProperties = ConfigHashProperties.GetAffectedProperties(hash.HashType) & this.supportedProperties;
                
                if(refreshedProperties.AllFlagsSet(affectedProperties))
                {
                    hash.SetValid();
                }
                else if (refreshedProperties.AnyFlagSet(affectedProperties))
                {
                    hash.SetInvalid();
                }
            }

            // The first four CheckAdd calls pass the device's current objects, and a true return
            // is only logged.
            if(HashDictLedOperationMode.CheckAdd(this.configHashes[ConfigHashType.LedOperationMode], refreshedProperties, this.supportedProperties, this.LedOperationMode, this.FirmwareVersion))
            {
                Log.Debug("Added a led operation mode (Hash={0:X8} FWVersion={1}) into the dictionary", this.configHashes[ConfigHashType.LedOperationMode].Hash, this.FirmwareVersionAsString);
            }

            if (HashDictExtSwitchOperationMode.CheckAdd(this.configHashes[ConfigHashType.ExtSwitchMode], refreshedProperties, this.supportedProperties, this.ExtSwitchOperationMode, this.FirmwareVersion))
            {
                Log.Debug("Added a ExtSwitch operation mode (Hash={0:X8} FWVersion={1}) into the dictionary", this.configHashes[ConfigHashType.ExtSwitchMode].Hash, this.FirmwareVersionAsString);
            }

            if (HashDictPowerProfile.CheckAdd(this.configHashes[ConfigHashType.PowerProfile], refreshedProperties, this.supportedProperties, this.PowerProfile, this.FirmwareVersion))
            {
                Log.Debug("Added a Power profile (Hash={0:X8} FWVersion={1}) into the dictionary", this.configHashes[ConfigHashType.PowerProfile].Hash, this.FirmwareVersionAsString);
            }

            if (HashDictEvgTypeFunctions.CheckAdd(this.configHashes[ConfigHashType.PeripheryDaliConfig], refreshedProperties, this.supportedProperties, EvgTypeFunctions, this.FirmwareVersion))
            {
                Log.Debug("Added a DALI2 EVG Info profile (Hash={0:X8} FWVersion={1}) into the dictionary", this.configHashes[ConfigHashType.PeripheryDaliConfig].Hash, this.FirmwareVersionAsString);
            }

            // The service config is passed as a factory that builds a ServiceConfig from this
            // device, unlike the other calls, which pass existing objects.
            if (HashDictServiceConfig.CheckAdd(this.configHashes[ConfigHashType.ServiceConfig], refreshedProperties, this.supportedProperties, () => new ServiceConfig(this), this.FirmwareVersion))
            {
                Log.Debug("Added a service configuration (Hash={0:X8} FWVersion={1}) into the dictionary", this.configHashes[ConfigHashType.ServiceConfig].Hash, this.FirmwareVersionAsString);
            }
        }

        /// <summary>
        /// This overload discards which properties were actually refreshed and returns only the
        /// overall success.
        /// </summary>
        private bool RefreshDevicePropertiesInternal(DeviceProperties properties, bool force, bool includeHashCheckUpdates = false)
        {
            return RefreshDevicePropertiesInternal(properties, force, includeHashCheckUpdates, out _);
        }


    }
}
