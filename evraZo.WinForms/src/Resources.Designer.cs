namespace evraZo.WinForms {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("evraZo.WinForms.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Blue.
        /// </summary>
        internal static string COLORBLUE {
            get {
                return ResourceManager.GetString("COLORBLUE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Green.
        /// </summary>
        internal static string COLORGREEN {
            get {
                return ResourceManager.GetString("COLORGREEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Red.
        /// </summary>
        internal static string COLORRED {
            get {
                return ResourceManager.GetString("COLORRED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to White.
        /// </summary>
        internal static string COLORWHITE {
            get {
                return ResourceManager.GetString("COLORWHITE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 0-10 V dimming.
        /// </summary>
        internal static string DIM_0_10_VOLT {
            get {
                return ResourceManager.GetString("DIM_0_10_VOLT", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Brightness reference value.
        /// </summary>
        internal static string Gen2ExternalInputs_Description_BrightnessReferenceValue {
            get {
                return ResourceManager.GetString("Gen2ExternalInputs_Description_BrightnessReferenceValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inactive.
        /// </summary>
        internal static string Gen2ExternalInputs_Description_Inactiv {
            get {
                return ResourceManager.GetString("Gen2ExternalInputs_Description_Inactiv", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manual switch control.
        /// </summary>
        internal static string Gen2ExternalInputs_Description_ManualSwitchControl {
            get {
                return ResourceManager.GetString("Gen2ExternalInputs_Description_ManualSwitchControl", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operation mode not saved.
        /// </summary>
        internal static string IndependendSaveWarning_MsgBox_Caption {
            get {
                return ResourceManager.GetString("IndependendSaveWarning_MsgBox_Caption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The operation mode was changed but has not been saved to a file or to the local storage. Close anyway?.
        /// </summary>
        internal static string IndependendSaveWarning_MsgBox_Text {
            get {
                return ResourceManager.GetString("IndependendSaveWarning_MsgBox_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Blind down.
        /// </summary>
        internal static string JALOUSIE_DOWN {
            get {
                return ResourceManager.GetString("JALOUSIE_DOWN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Blind up.
        /// </summary>
        internal static string JALOUSIE_UP {
            get {
                return ResourceManager.GetString("JALOUSIE_UP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Brightness.
        /// </summary>
        internal static string LegendTitleBrightness {
            get {
                return ResourceManager.GetString("LegendTitleBrightness", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Motion brightness.
        /// </summary>
        internal static string LegendTitleMotionBrightness {
            get {
                return ResourceManager.GetString("LegendTitleMotionBrightness", resourceCulture);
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
        ///   Looks up a localized string similar to Operation mode of a group.
        /// </summary>
        internal static string MsgBox_GroupOpModeInfo_Caption {
            get {
                return ResourceManager.GetString("MsgBox_GroupOpModeInfo_Caption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do not show this message again.
        /// </summary>
        internal static string MsgBox_GroupOpModeInfo_CheckBox {
            get {
                return ResourceManager.GetString("MsgBox_GroupOpModeInfo_CheckBox", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The operation mode set here is sent to every device of the group. A device that does not support a setting leaves it out..
        /// </summary>
        internal static string MsgBox_GroupOpModeInfo_Text {
            get {
                return ResourceManager.GetString("MsgBox_GroupOpModeInfo_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 3 steps.
        /// </summary>
        internal static string PROFILE_MODE_3_ITEMS {
            get {
                return ResourceManager.GetString("PROFILE_MODE_3_ITEMS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 4 steps.
        /// </summary>
        internal static string PROFILE_MODE_4_ITEMS {
            get {
                return ResourceManager.GetString("PROFILE_MODE_4_ITEMS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Light switch.
        /// </summary>
        internal static string PROFILE_MODE_LIGHT_SWITCH {
            get {
                return ResourceManager.GetString("PROFILE_MODE_LIGHT_SWITCH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Motion.
        /// </summary>
        internal static string Relay_Motion_ON_Text {
            get {
                return ResourceManager.GetString("Relay_Motion_ON_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        internal static string Relay_OFF_Text {
            get {
                return ResourceManager.GetString("Relay_OFF_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        internal static string Relay_ON_Text {
            get {
                return ResourceManager.GetString("Relay_ON_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RGBW blue.
        /// </summary>
        internal static string RGBW_BLUE {
            get {
                return ResourceManager.GetString("RGBW_BLUE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RGBW green.
        /// </summary>
        internal static string RGBW_GREEN {
            get {
                return ResourceManager.GetString("RGBW_GREEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RGBW red.
        /// </summary>
        internal static string RGBW_RED {
            get {
                return ResourceManager.GetString("RGBW_RED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RGBW white.
        /// </summary>
        internal static string RGBW_WHITE {
            get {
                return ResourceManager.GetString("RGBW_WHITE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name of the configuration:.
        /// </summary>
        internal static string SaveToLocalStorage_Prompt {
            get {
                return ResourceManager.GetString("SaveToLocalStorage_Prompt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save to local storage.
        /// </summary>
        internal static string SaveToLocalStorage_Title {
            get {
                return ResourceManager.GetString("SaveToLocalStorage_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene .
        /// </summary>
        internal static string SCENE {
            get {
                return ResourceManager.GetString("SCENE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Relay.
        /// </summary>
        internal static string SMART_WIRE_RELAY {
            get {
                return ResourceManager.GetString("SMART_WIRE_RELAY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        internal static string UNDEFINED {
            get {
                return ResourceManager.GetString("UNDEFINED", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unsaved changes.
        /// </summary>
        internal static string UnsavedChanges_Caption {
            get {
                return ResourceManager.GetString("UnsavedChanges_Caption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please apply or undo the changes of the operation mode first..
        /// </summary>
        internal static string UnsavedChanges_Text {
            get {
                return ResourceManager.GetString("UnsavedChanges_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uploading the cellular connection configuration....
        /// </summary>
        internal static string UploadingCellularConnectionConfig {
            get {
                return ResourceManager.GetString("UploadingCellularConnectionConfig", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uploading the external input configuration....
        /// </summary>
        internal static string UploadingExternalInputConfig {
            get {
                return ResourceManager.GetString("UploadingExternalInputConfig", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uploading the motion sensor configuration....
        /// </summary>
        internal static string UploadingGalvitorSensorConfig {
            get {
                return ResourceManager.GetString("UploadingGalvitorSensorConfig", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uploading the operation mode....
        /// </summary>
        internal static string UploadingLedOperationMode {
            get {
                return ResourceManager.GetString("UploadingLedOperationMode", resourceCulture);
            }
        }
    }
}
