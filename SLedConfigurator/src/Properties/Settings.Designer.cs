namespace SLedConfigurator.Properties {
    
    
    // The user settings of the program, stored per user and version by the settings provider.
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ConfigUpdatePending {
            get {
                return ((bool)(this["ConfigUpdatePending"]));
            }
            set {
                this["ConfigUpdatePending"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ConfigAppVersion {
            get {
                return ((string)(this["ConfigAppVersion"]));
            }
            set {
                this["ConfigAppVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public byte MaxTTL {
            get {
                return ((byte)(this["MaxTTL"]));
            }
            set {
                this["MaxTTL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NewDesignDeviceProperties {
            get {
                return ((bool)(this["NewDesignDeviceProperties"]));
            }
            set {
                this["NewDesignDeviceProperties"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowVersionInfoMsgBox {
            get {
                return ((bool)(this["ShowVersionInfoMsgBox"]));
            }
            set {
                this["ShowVersionInfoMsgBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowAutoUpdaterInfoMsgBox {
            get {
                return ((bool)(this["ShowAutoUpdaterInfoMsgBox"]));
            }
            set {
                this["ShowAutoUpdaterInfoMsgBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowGroupOpModeInfoMsgBox {
            get {
                return ((bool)(this["ShowGroupOpModeInfoMsgBox"]));
            }
            set {
                this["ShowGroupOpModeInfoMsgBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowGroupManualOverrideSwitchInfoMsgBox {
            get {
                return ((bool)(this["ShowGroupManualOverrideSwitchInfoMsgBox"]));
            }
            set {
                this["ShowGroupManualOverrideSwitchInfoMsgBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowOnlineDevicesGroup {
            get {
                return ((bool)(this["ShowOnlineDevicesGroup"]));
            }
            set {
                this["ShowOnlineDevicesGroup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowInRangeGroup {
            get {
                return ((bool)(this["ShowInRangeGroup"]));
            }
            set {
                this["ShowInRangeGroup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SortRSSIRatherThanName {
            get {
                return ((bool)(this["SortRSSIRatherThanName"]));
            }
            set {
                this["SortRSSIRatherThanName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoConnect {
            get {
                return ((bool)(this["AutoConnect"]));
            }
            set {
                this["AutoConnect"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoConnectGPS {
            get {
                return ((bool)(this["AutoConnectGPS"]));
            }
            set {
                this["AutoConnectGPS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GPSComPort {
            get {
                return ((string)(this["GPSComPort"]));
            }
            set {
                this["GPSComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string GPSReceiverInterfaceType {
            get {
                return ((string)(this["GPSReceiverInterfaceType"]));
            }
            set {
                this["GPSReceiverInterfaceType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SaveMainWindowState {
            get {
                return ((bool)(this["SaveMainWindowState"]));
            }
            set {
                this["SaveMainWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MapAutoPosition {
            get {
                return ((bool)(this["MapAutoPosition"]));
            }
            set {
                this["MapAutoPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GMap.Net.Extensions.Markers.iLightMarkerCollectionSerializeWrapper MapMarker_Devices {
            get {
                return ((global::GMap.Net.Extensions.Markers.iLightMarkerCollectionSerializeWrapper)(this["MapMarker_Devices"]));
            }
            set {
                this["MapMarker_Devices"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::GMap.Net.Extensions.Markers.iLightMarkerIconSerializeWrapper MapMarker_LocalPosition {
            get {
                return ((global::GMap.Net.Extensions.Markers.iLightMarkerIconSerializeWrapper)(this["MapMarker_LocalPosition"]));
            }
            set {
                this["MapMarker_LocalPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoWirelessChannel {
            get {
                return ((bool)(this["AutoWirelessChannel"]));
            }
            set {
                this["AutoWirelessChannel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte WirelessChannel {
            get {
                return ((byte)(this["WirelessChannel"]));
            }
            set {
                this["WirelessChannel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::BridaLio.Configuration.WirelessPassword SystemPassword {
            get {
                return ((global::BridaLio.Configuration.WirelessPassword)(this["SystemPassword"]));
            }
            set {
                this["SystemPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoUpdateCheck {
            get {
                return ((bool)(this["AutoUpdateCheck"]));
            }
            set {
                this["AutoUpdateCheck"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoDownloadFirmware {
            get {
                return ((bool)(this["AutoDownloadFirmware"]));
            }
            set {
                this["AutoDownloadFirmware"] = value;
            }
        }
        
        // Where firmware is downloaded from; empty takes Resources.FirmwareFtpUrl.
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FirmwareFtpUrl {
            get {
                return ((string)(this["FirmwareFtpUrl"]));
            }
            set {
                this["FirmwareFtpUrl"] = value;
            }
        }
        
        // The feed the update check reads; empty takes the update server's (AutoUpdateController).
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VersionInfoUrl {
            get {
                return ((string)(this["VersionInfoUrl"]));
            }
            set {
                this["VersionInfoUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoDetectKnownProblems {
            get {
                return ((bool)(this["AutoDetectKnownProblems"]));
            }
            set {
                this["AutoDetectKnownProblems"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LightSwitchButtons {
            get {
                return ((string)(this["LightSwitchButtons"]));
            }
            set {
                this["LightSwitchButtons"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::evraZo.WinForms.WindowState.WindowStateConfig LightSwitchWindowState {
            get {
                return ((global::evraZo.WinForms.WindowState.WindowStateConfig)(this["LightSwitchWindowState"]));
            }
            set {
                this["LightSwitchWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::evraZo.WinForms.WindowState.WindowStateConfig MainWindowState {
            get {
                return ((global::evraZo.WinForms.WindowState.WindowStateConfig)(this["MainWindowState"]));
            }
            set {
                this["MainWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::BridaLio.Configuration.PinnedDevicesConfiguration PinnedDevices {
            get {
                return ((global::BridaLio.Configuration.PinnedDevicesConfiguration)(this["PinnedDevices"]));
            }
            set {
                this["PinnedDevices"] = value;
            }
        }
    }
}
