namespace evraZo.WinForms.BrightnessSensor {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("evraZo.WinForms.BrightnessSensor.Resources", typeof(Resources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disabled.
        /// </summary>
        public static string EnvBrightnessSensor_Description_Disabled {
            get {
                return ResourceManager.GetString("EnvBrightnessSensor_Description_Disabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        public static string EnvBrightnessSensor_Description_Enabled {
            get {
                return ResourceManager.GetString("EnvBrightnessSensor_Description_Enabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Master.
        /// </summary>
        public static string EnvBrightnessSensor_Description_Master {
            get {
                return ResourceManager.GetString("EnvBrightnessSensor_Description_Master", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Slave.
        /// </summary>
        public static string EnvBrightnessSensor_Description_Slave {
            get {
                return ResourceManager.GetString("EnvBrightnessSensor_Description_Slave", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Communication error.
        /// </summary>
        public static string MsgBox_Caption_CommunicationError {
            get {
                return ResourceManager.GetString("MsgBox_Caption_CommunicationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Uploading the brightness sensor configuration....
        /// </summary>
        public static string UploadingBrightnessSensorConfig {
            get {
                return ResourceManager.GetString("UploadingBrightnessSensorConfig", resourceCulture);
            }
        }
    }
}
