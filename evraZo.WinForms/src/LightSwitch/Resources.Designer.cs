#pragma warning disable 1591

namespace evraZo.WinForms.LightSwitch {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // この class は StronglyTypedResourceBuilder というツールによって、ResGen
    // または Visual Studio のようなツールを使って自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、
    // /str オプションを指定して ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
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
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("evraZo.WinForms.LightSwitch.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        
        internal static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        internal static string AllGroups {
            get {
                return ResourceManager.GetString("AllGroups", resourceCulture);
            }
        }
        
        internal static string AnotherIsActive {
            get {
                return ResourceManager.GetString("AnotherIsActive", resourceCulture);
            }
        }
        
        internal static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        internal static string Deactivated {
            get {
                return ResourceManager.GetString("Deactivated", resourceCulture);
            }
        }
        
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        internal static string ExecutionEnd_Text {
            get {
                return ResourceManager.GetString("ExecutionEnd_Text", resourceCulture);
            }
        }
        
        internal static string ExecutionNeverStarts_Text {
            get {
                return ResourceManager.GetString("ExecutionNeverStarts_Text", resourceCulture);
            }
        }
        
        internal static string Expired {
            get {
                return ResourceManager.GetString("Expired", resourceCulture);
            }
        }
        
        internal static string FactoryDefault {
            get {
                return ResourceManager.GetString("FactoryDefault", resourceCulture);
            }
        }
        
        internal static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        internal static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }
        
        internal static string Mode_Description_Flashing {
            get {
                return ResourceManager.GetString("Mode_Description_Flashing", resourceCulture);
            }
        }
        
        internal static string Mode_Description_Off {
            get {
                return ResourceManager.GetString("Mode_Description_Off", resourceCulture);
            }
        }
        
        internal static string Mode_Description_On {
            get {
                return ResourceManager.GetString("Mode_Description_On", resourceCulture);
            }
        }
        
        internal static string MsgBox_Caption_CommunicationError {
            get {
                return ResourceManager.GetString("MsgBox_Caption_CommunicationError", resourceCulture);
            }
        }
        
        internal static string MsgBox_GroupInfo_Caption {
            get {
                return ResourceManager.GetString("MsgBox_GroupInfo_Caption", resourceCulture);
            }
        }
        
        internal static string MsgBox_GroupInfo_CheckBox {
            get {
                return ResourceManager.GetString("MsgBox_GroupInfo_CheckBox", resourceCulture);
            }
        }
        
        internal static string MsgBox_GroupInfo_Text {
            get {
                return ResourceManager.GetString("MsgBox_GroupInfo_Text", resourceCulture);
            }
        }
        
        internal static string Persistent {
            get {
                return ResourceManager.GetString("Persistent", resourceCulture);
            }
        }
        
        internal static string Unnamed {
            get {
                return ResourceManager.GetString("Unnamed", resourceCulture);
            }
        }
        
        internal static string UploadingIgnoreFlagsForLightSwitch {
            get {
                return ResourceManager.GetString("UploadingIgnoreFlagsForLightSwitch", resourceCulture);
            }
        }
        
        internal static string UploadingManualOverrideSwitchGroups {
            get {
                return ResourceManager.GetString("UploadingManualOverrideSwitchGroups", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
