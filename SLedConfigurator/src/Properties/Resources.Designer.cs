namespace SLedConfigurator.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SLedConfigurator.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking COM port....
        /// </summary>
        internal static string CheckingComPort {
            get {
                return ResourceManager.GetString("CheckingComPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking for new firmware....
        /// </summary>
        internal static string CheckingForFirmware {
            get {
                return ResourceManager.GetString("CheckingForFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking for updates....
        /// </summary>
        internal static string CheckingForUpdate {
            get {
                return ResourceManager.GetString("CheckingForUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Energy [kWh].
        /// </summary>
        internal static string ColumnName_CumulatedEnergy {
            get {
                return ResourceManager.GetString("ColumnName_CumulatedEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current power [W].
        /// </summary>
        internal static string ColumnName_CurrentPower {
            get {
                return ResourceManager.GetString("ColumnName_CurrentPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address.
        /// </summary>
        internal static string ColumnName_DeviceAddress {
            get {
                return ResourceManager.GetString("ColumnName_DeviceAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Devices.
        /// </summary>
        internal static string ColumnName_DeviceCount {
            get {
                return ResourceManager.GetString("ColumnName_DeviceCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        internal static string ColumnName_DeviceLocation {
            get {
                return ResourceManager.GetString("ColumnName_DeviceLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device type.
        /// </summary>
        internal static string ColumnName_DeviceType {
            get {
                return ResourceManager.GetString("ColumnName_DeviceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string ColumnName_ItemType {
            get {
                return ResourceManager.GetString("ColumnName_ItemType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LED time [h].
        /// </summary>
        internal static string ColumnName_LedTime {
            get {
                return ResourceManager.GetString("ColumnName_LedTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motion count.
        /// </summary>
        internal static string ColumnName_MotionCount {
            get {
                return ResourceManager.GetString("ColumnName_MotionCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string ColumnName_Name {
            get {
                return ResourceManager.GetString("ColumnName_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation time [h].
        /// </summary>
        internal static string ColumnName_OperationTime {
            get {
                return ResourceManager.GetString("ColumnName_OperationTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saved energy [kWh].
        /// </summary>
        internal static string ColumnName_SavedEnergy {
            get {
                return ResourceManager.GetString("ColumnName_SavedEnergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saved energy [%].
        /// </summary>
        internal static string ColumnName_SavedEnergyPercent {
            get {
                return ResourceManager.GetString("ColumnName_SavedEnergyPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (unnamed).
        /// </summary>
        internal static string DeviceName_Unnamed {
            get {
                return ResourceManager.GetString("DeviceName_Unnamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware downgrade.
        /// </summary>
        internal static string Downgrade_Caption {
            get {
                return ResourceManager.GetString("Downgrade_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected firmware is older than the firmware on the device. Do you want to continue?.
        /// </summary>
        internal static string Downgrade_Warning {
            get {
                return ResourceManager.GetString("Downgrade_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export failed.
        /// </summary>
        internal static string ExportErrorMessageBox_Caption {
            get {
                return ResourceManager.GetString("ExportErrorMessageBox_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QuazharERS.vbf.
        /// </summary>
        internal static string FW_QuazharERS_FileName {
            get {
                return ResourceManager.GetString("FW_QuazharERS_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QuazharIRS.vbf.
        /// </summary>
        internal static string FW_QuazharIRS_FileName {
            get {
                return ResourceManager.GetString("FW_QuazharIRS_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to factory default.
        /// </summary>
        internal static string FactoryDefault {
            get {
                return ResourceManager.GetString("FactoryDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All files (*.*)|*.*.
        /// </summary>
        internal static string FileFilter_AllFiles {
            get {
                return ResourceManager.GetString("FileFilter_AllFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aselight firmware (*.abf)|*.abf.
        /// </summary>
        internal static string FileFilter_Asetronics {
            get {
                return ResourceManager.GetString("FileFilter_Asetronics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galvitor firmware (*.lbf)|*.lbf.
        /// </summary>
        internal static string FileFilter_Galvitor {
            get {
                return ResourceManager.GetString("FileFilter_Galvitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Galvitor 2 firmware (*.lbf2)|*.lbf2.
        /// </summary>
        internal static string FileFilter_Galvitor2 {
            get {
                return ResourceManager.GetString("FileFilter_Galvitor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quazhar firmware (*.vbf)|*.vbf.
        /// </summary>
        internal static string FileFilter_Quazhar {
            get {
                return ResourceManager.GetString("FileFilter_Quazhar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ralab firmware (*.ralab)|*.ralab.
        /// </summary>
        internal static string FileFilter_Ralab {
            get {
                return ResourceManager.GetString("FileFilter_Ralab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device firmware (*.iLightFW)|*.iLightFW.
        /// </summary>
        internal static string FileFilter_slControlDevice {
            get {
                return ResourceManager.GetString("FileFilter_slControlDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading failed.
        /// </summary>
        internal static string FileLoadException_Caption {
            get {
                return ResourceManager.GetString("FileLoadException_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be loaded: {0}.
        /// </summary>
        internal static string FileLoadException_Text {
            get {
                return ResourceManager.GetString("FileLoadException_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update check failed.
        /// </summary>
        internal static string FinishedMsgBox_FailedCaption {
            get {
                return ResourceManager.GetString("FinishedMsgBox_FailedCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update server could not be reached. Please check your network connection..
        /// </summary>
        internal static string FinishedMsgBox_NetworkAccessFailed {
            get {
                return ResourceManager.GetString("FinishedMsgBox_NetworkAccessFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are using the latest version..
        /// </summary>
        internal static string FinishedMsgBox_NoUpdateAvailable {
            get {
                return ResourceManager.GetString("FinishedMsgBox_NoUpdateAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update check.
        /// </summary>
        internal static string FinishedMsgBox_SuccessCaption {
            get {
                return ResourceManager.GetString("FinishedMsgBox_SuccessCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while downloading the firmware. Do you want to see the details?.
        /// </summary>
        internal static string FirmwareDownloadException {
            get {
                return ResourceManager.GetString("FirmwareDownloadException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware download error.
        /// </summary>
        internal static string FirmwareDownloadExceptionCaption {
            get {
                return ResourceManager.GetString("FirmwareDownloadExceptionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware could not be downloaded..
        /// </summary>
        internal static string FirmwareDownloadFailed {
            get {
                return ResourceManager.GetString("FirmwareDownloadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware download failed.
        /// </summary>
        internal static string FirmwareDownloadFailedCaption {
            get {
                return ResourceManager.GetString("FirmwareDownloadFailedCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New firmware was downloaded..
        /// </summary>
        internal static string FirmwareDownloaded {
            get {
                return ResourceManager.GetString("FirmwareDownloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware downloaded.
        /// </summary>
        internal static string FirmwareDownloadedCaption {
            get {
                return ResourceManager.GetString("FirmwareDownloadedCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ftp://firmware.invalid/.
        /// </summary>
        internal static string FirmwareFtpUrl {
            get {
                return ResourceManager.GetString("FirmwareFtpUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware is up to date..
        /// </summary>
        internal static string FirmwareUpToDate {
            get {
                return ResourceManager.GetString("FirmwareUpToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware up to date.
        /// </summary>
        internal static string FirmwareUpToDateCaption {
            get {
                return ResourceManager.GetString("FirmwareUpToDateCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        internal static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation mode.
        /// </summary>
        internal static string InfoOperationMode_Caption {
            get {
                return ResourceManager.GetString("InfoOperationMode_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operation mode was not loaded because the device does not support it..
        /// </summary>
        internal static string InfoOperationMode_Text {
            get {
                return ResourceManager.GetString("InfoOperationMode_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power profile.
        /// </summary>
        internal static string InfoPowerProfile_Caption {
            get {
                return ResourceManager.GetString("InfoPowerProfile_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The power profile was not loaded because the device does not support it..
        /// </summary>
        internal static string InfoPowerProfile_Text {
            get {
                return ResourceManager.GetString("InfoPowerProfile_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radar sensor.
        /// </summary>
        internal static string InfoRadarSensorType_Caption {
            get {
                return ResourceManager.GetString("InfoRadarSensorType_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The radar sensor settings were not loaded because the sensor type differs..
        /// </summary>
        internal static string InfoRadarSensorType_Text {
            get {
                return ResourceManager.GetString("InfoRadarSensorType_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device.
        /// </summary>
        internal static string ItemType_Device {
            get {
                return ResourceManager.GetString("ItemType_Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        internal static string ItemType_Group {
            get {
                return ResourceManager.GetString("ItemType_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication error.
        /// </summary>
        internal static string MsgBox_Caption_CommunicationError {
            get {
                return ResourceManager.GetString("MsgBox_Caption_CommunicationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System password.
        /// </summary>
        internal static string MsgBox_Caption_SystemPasswordChangeFailure {
            get {
                return ResourceManager.GetString("MsgBox_Caption_SystemPasswordChangeFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System password.
        /// </summary>
        internal static string MsgBox_Caption_SystemPasswordChangeSuccess {
            get {
                return ResourceManager.GetString("MsgBox_Caption_SystemPasswordChangeSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system password (PIN) could not be set on the USB stick..
        /// </summary>
        internal static string MsgBox_Text_SystemPasswordChangeFailure {
            get {
                return ResourceManager.GetString("MsgBox_Text_SystemPasswordChangeFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system password (PIN) could not be set on the USB stick. Do you want to try again?.
        /// </summary>
        internal static string MsgBox_Text_SystemPasswordChangeFailureRetry {
            get {
                return ResourceManager.GetString("MsgBox_Text_SystemPasswordChangeFailureRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system password (PIN) was set..
        /// </summary>
        internal static string MsgBox_Text_SystemPasswordChangeSuccess {
            get {
                return ResourceManager.GetString("MsgBox_Text_SystemPasswordChangeSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No devices selected.
        /// </summary>
        internal static string NoDevicesSelected_Caption {
            get {
                return ResourceManager.GetString("NoDevicesSelected_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No devices are selected..
        /// </summary>
        internal static string NoDevicesSelected_Text {
            get {
                return ResourceManager.GetString("NoDevicesSelected_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No devices selected.
        /// </summary>
        internal static string NoDevicesSelected_Title {
            get {
                return ResourceManager.GetString("NoDevicesSelected_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode: .
        /// </summary>
        internal static string OperationMode_Prefix {
            get {
                return ResourceManager.GetString("OperationMode_Prefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode: unknown.
        /// </summary>
        internal static string OperationMode_Unknown {
            get {
                return ResourceManager.GetString("OperationMode_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected ({0}).
        /// </summary>
        internal static string PortSelectionStatusConnected {
            get {
                return ResourceManager.GetString("PortSelectionStatusConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select COM port.
        /// </summary>
        internal static string PortSelectionStatusIdle {
            get {
                return ResourceManager.GetString("PortSelectionStatusIdle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scanning ({0})....
        /// </summary>
        internal static string PortSelectionStatusScanning {
            get {
                return ResourceManager.GetString("PortSelectionStatusScanning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resetting energy usage.
        /// </summary>
        internal static string ResetEnergyUsageProgressDialog_Text {
            get {
                return ResourceManager.GetString("ResetEnergyUsageProgressDialog_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device does not answer..
        /// </summary>
        internal static string ResetEnergyUsage_ErrorMsg_DeviceDoesNotAnswer {
            get {
                return ResourceManager.GetString("ResetEnergyUsage_ErrorMsg_DeviceDoesNotAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device does not support energy usage..
        /// </summary>
        internal static string ResetEnergyUsage_ErrorMsg_EnergyUsageNotSupported {
            get {
                return ResourceManager.GetString("ResetEnergyUsage_ErrorMsg_EnergyUsageNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving configuration.
        /// </summary>
        internal static string SaveProgressDialog_Text {
            get {
                return ResourceManager.GetString("SaveProgressDialog_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving configuration....
        /// </summary>
        internal static string SavingConfig {
            get {
                return ResourceManager.GetString("SavingConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting operation mode.
        /// </summary>
        internal static string SetLedOperationModeProgressDialog_Text {
            get {
                return ResourceManager.GetString("SetLedOperationModeProgressDialog_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting system password.
        /// </summary>
        internal static string SetSystemPasswordWaitCaption {
            get {
                return ResourceManager.GetString("SetSystemPasswordWaitCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system password (PIN) can only be changed after a waiting time. Please wait about {0:0.#} minutes..
        /// </summary>
        internal static string SetSystemPasswordWaitMsg {
            get {
                return ResourceManager.GetString("SetSystemPasswordWaitMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The configuration will be uploaded to the devices. Do you want to continue?.
        /// </summary>
        internal static string SmartWire_Warning {
            get {
                return ResourceManager.GetString("SmartWire_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;SPACE&gt;.
        /// </summary>
        internal static string SpaceTag {
            get {
                return ResourceManager.GetString("SpaceTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;TAB&gt;.
        /// </summary>
        internal static string TabTag {
            get {
                return ResourceManager.GetString("TabTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} devices.
        /// </summary>
        internal static string TotalDeviceCountLabel {
            get {
                return ResourceManager.GetString("TotalDeviceCountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading data....
        /// </summary>
        internal static string Tree_DeviceDescription_LoadingData {
            get {
                return ResourceManager.GetString("Tree_DeviceDescription_LoadingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline.
        /// </summary>
        internal static string Tree_DeviceDescription_Offline {
            get {
                return ResourceManager.GetString("Tree_DeviceDescription_Offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        internal static string Tree_GroupDescription {
            get {
                return ResourceManager.GetString("Tree_GroupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown file type.
        /// </summary>
        internal static string UnknownFileType_Caption {
            get {
                return ResourceManager.GetString("UnknownFileType_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file type is not known..
        /// </summary>
        internal static string UnknownFileType_Text {
            get {
                return ResourceManager.GetString("UnknownFileType_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploading device configuration....
        /// </summary>
        internal static string UploadingDeviceConfig {
            get {
                return ResourceManager.GetString("UploadingDeviceConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
