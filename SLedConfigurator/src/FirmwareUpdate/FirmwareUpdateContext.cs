/*
 * Holds the state shared by all pages of the firmware-update wizard: the target devices, mode
 * options, the chosen file, the loaded firmware, the per-device results and the last error text.
 * LoadFirmwareFromFile resolves and stores a file name, then LoadFirmwareFile parses it by
 * extension, validates it and checks it against the devices. GetOverallResult sums up the
 * per-device results once the update has run. Errors are reported both as a check result and
 * through ErrorMessage.
 */
using SLedConfigurator.FirmwareManagement;
using BridaLio;
using BridaLio.FirmwareUpdate;
using BridaLio.Sensors;
using System;
using System.Collections.Generic;
using System.IO;
using BridaLio.TeltaDor.Commands;

namespace SLedConfigurator.FirmwareUpdate
{
    public class FirmwareUpdateContext
    {
        /// <summary>
        /// Bit flags that can be combined. AllFiles (255) covers every lower bit as well.
        /// </summary>
        [Flags]
        public enum FirmwareType
        {
            slControlDevice = 1,
            RalabRadarSensor = 2,
            QuazharIRSRadarSensor = 4,
            QuazharERSRadarSensor = 8,
            AsetronicsAselight = 16,
            GalvitorRadarSensor = 32,
            GalvitorRadarSensor2 = 64,
            AllFiles = 255
        }

        public enum UpdateMode
        {
            Normal,
            StoredUpload,
            StoredFlash,
        }

        public enum OverallUpdateResult
        {
            AllSuccessful,
            AllFailed,
            Mixed
        }

        public enum FirmwareCheckResult
        {
            Successful,
            FileNotFound,
            FirmwareInvalid,
            DeviceIncompatible,
            SomeDevicesIncompatible
        }

        public struct DeviceUpdateResult
        {
            public enum UpdateResults
            {
                Ok,
                Failed,
                Ignored,
            }

            public slControlDevice Device;
            public string ErrorMessage;
            public UpdateResults UpdateResult;
            public Version OldFWVersion;
        }

        public UpdateMode Mode = UpdateMode.Normal;
        public slControlDevice RemoteDevice { get; set; }
        public List<slControlDevice> Devices = new List<slControlDevice>();
        /// <summary>
        /// When true, devices are meant to be updated only if their firmware is older. The dialog's
        /// constructors set it per device count.
        /// </summary>
        public bool UpdateOlderFWVersionOnly = true;
        public bool RefreshUpdatedDevices = true;
        public IFirmware Firmware { get; set; }
        public FirmwareInfo? FirmwareInfo { get; set; }
        public FirmwareUpdateContext.FirmwareType AllowedFirmwareTypes = FirmwareType.AllFiles;
        public FirmwareRemoteUploadMode RemoteUploadMode { get; set; }
        public List<DeviceUpdateResult> UpdateResults = new List<DeviceUpdateResult>();
        public string FileName { get; set; }
        public string ErrorMessage { get; set; }
        public bool ForceUncompressedFWUpload;

        public bool TryCompressedFWUpload;

        /// <summary>
        /// Counts Ok and Ignored results as successes and compares that count with the device
        /// count, not the result count. Example: 3 devices with Ok, Ignored, Failed gives 2, so the
        /// result is Mixed. With no results the count is 0, so AllFailed is returned even when
        /// there are no devices.
        /// </summary>
        public OverallUpdateResult GetOverallResult()
        {
            int iSucceed = 0;
            foreach (var updateResult in UpdateResults)
            {
                if (updateResult.UpdateResult == DeviceUpdateResult.UpdateResults.Ok || updateResult.UpdateResult == DeviceUpdateResult.UpdateResults.Ignored)
                {
                    iSucceed++;
                }
            }

            if (iSucceed == 0)
            {
                return OverallUpdateResult.AllFailed;
            }
            if (iSucceed == this.Devices.Count)
            {
                return OverallUpdateResult.AllSuccessful;
            }
            return OverallUpdateResult.Mixed;
        }

        public bool SetAndCheckAndRootFileName(string fileName)
        {
            if (!String.IsNullOrWhiteSpace(fileName))
            {
                // Relative names are resolved against the firmware directory. For example, "a.bin"
                // becomes that folder combined with "a.bin".
                if (!Path.IsPathRooted(fileName))
                {
                    fileName = Path.Combine(FirmwareVersionHelper.FirmwareDirectory, fileName);
                }
                // FileName changes only when the file exists. A failed call keeps the previous
                // name and returns false.
                if (File.Exists(fileName))
                {
                    this.FileName = fileName;
                    return true;
                }
            }
            return false;
        }

        public FirmwareCheckResult LoadFirmwareFromFile(string fileName)
        {
            if (this.SetAndCheckAndRootFileName(fileName))
            {
                return this.LoadFirmwareFile();
            }
            return FirmwareCheckResult.FileNotFound;
        }

        /// <summary>
        /// Works on the FileName already stored, so SetAndCheckAndRootFileName or a direct
        /// assignment must come first.
        /// </summary>
        public FirmwareCheckResult LoadFirmwareFile()
        {
            if (String.IsNullOrWhiteSpace(FileName) || !File.Exists(FileName))
            {
                return FirmwareCheckResult.FileNotFound;
            }
            try
            {
                // The extension is lower-cased, so ".VBF" and ".vbf" pick the same parser. Any
                // unlisted extension falls through to the controller firmware loader.
                string ext = Path.GetExtension(this.FileName).ToLowerInvariant();
                if (ext == ".ralab")
                {
                    this.Firmware = new BridaLio.Sensors.RalabFirmware();
                    ((BridaLio.Sensors.RalabFirmware)this.Firmware).CreateFromRawImage(this.FileName);
                }
                else if (ext == ".vbf")
                {
                    this.Firmware = new QuazharIRSFirmware();
                    ((QuazharIRSFirmware)Firmware).CreateFromRawImage(FileName);
                    // A .vbf file is first parsed as IRS to read its hardware type. Any type other
                    // than the IRS sensor reloads the file as ERS.
                    if (((QuazharIRSFirmware.UpdateInfo)((QuazharIRSFirmware)this.Firmware).GetFirmwareUpdateInfo()).HardwareType != ExternalDeviceType.QuazharIRS)
                    {
                        this.Firmware = new QuazharERSFirmware();
                        ((QuazharERSFirmware)this.Firmware).CreateFromRawImage(FileName);
                    }
                }
                else if (ext == ".abf")
                {
                    this.Firmware = new AselightFirmware();
                    ((AselightFirmware)this.Firmware).CreateFromRawImage(this.FileName);
                }
                else if (ext == ".lbf")
                {
                    this.Firmware = new BridaLio.Sensors.GalvitorFirmware();
                    ((BridaLio.Sensors.GalvitorFirmware)this.Firmware).CreateFromRawImage(this.FileName);
                }
                else if (ext == ".lbf2")
                {
                    this.Firmware = new Galvitor2Firmware();
                    ((Galvitor2Firmware)this.Firmware).CreateFromRawImage(this.FileName);
                }
                else
                {
                    this.Firmware = slControlDeviceFirmware.LoadFromFile(FileName);
                }
                // A parse or validation exception is stored in ErrorMessage, logged and reported
                // as FirmwareInvalid. Firmware may already hold the newly created object at that
                // point.
                this.Firmware.Validate();
            }
            catch (Exception exc)
            {
                this.ErrorMessage = exc.Message;
                global::Logging.Log.Exception(exc);
                return FirmwareCheckResult.FirmwareInvalid;
            }
            if (Devices.Count == 1)
            {
                // With one device, RemoteDevice, when set, is checked in place of the listed
                // device.
                if (!this.Firmware.IsDeviceCompatible(RemoteDevice ?? Devices[0]))
                {
                    return FirmwareCheckResult.DeviceIncompatible;
                }
            }
            else
            {
                // With zero devices this loop does nothing, so the method returns Successful.
                // Example: 3 devices with 1 incompatible gives SomeDevicesIncompatible, while 3 of
                // 3 gives DeviceIncompatible.
                int iIncompatible = 0;
                foreach (slControlDevice device in Devices)
                {
                    if (!this.Firmware.IsDeviceCompatible(device))
                    {
                        iIncompatible++;
                    }
                }
                if (iIncompatible > 0)
                {
                    if (iIncompatible == Devices.Count)
                    {
                        return FirmwareCheckResult.DeviceIncompatible;
                    }
                    else
                    {
                        return FirmwareCheckResult.SomeDevicesIncompatible;
                    }
                }
            }
            return FirmwareCheckResult.Successful;
        }
    }
}
