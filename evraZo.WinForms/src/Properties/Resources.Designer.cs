namespace evraZo.WinForms.Properties {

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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("evraZo.WinForms.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Light switch.
        /// </summary>
        internal static string EnablingLightSwitch {
            get {
                return ResourceManager.GetString("EnablingLightSwitch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All groups.
        /// </summary>
        internal static string GroupSelectionAll {
            get {
                return ResourceManager.GetString("GroupSelectionAll", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No group.
        /// </summary>
        internal static string GroupSelectionNone {
            get {
                return ResourceManager.GetString("GroupSelectionNone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        internal static string GroupSelectionOne {
            get {
                return ResourceManager.GetString("GroupSelectionOne", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Groups.
        /// </summary>
        internal static string GroupSelectionSome {
            get {
                return ResourceManager.GetString("GroupSelectionSome", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The input is a push button.
        /// </summary>
        internal static string InputIsAPushbutton {
            get {
                return ResourceManager.GetString("InputIsAPushbutton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The input is a switch.
        /// </summary>
        internal static string InputIsASwitch {
            get {
                return ResourceManager.GetString("InputIsASwitch", resourceCulture);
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
        ///   Looks up a localized string similar to Uploading the light switch configuration....
        /// </summary>
        internal static string UploadingLightSwitchConfig {
            get {
                return ResourceManager.GetString("UploadingLightSwitchConfig", resourceCulture);
            }
        }
    }
}
