namespace WirelessAccessPoint.Resources {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。文字列などを検索したりします。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NetconStatusResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NetconStatusResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WirelessAccessPoint.Resources.NetconStatusResource", typeof(NetconStatusResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   Disconnected に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_DISCONNECTED {
            get {
                return ResourceManager.GetString("NCS_DISCONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Connecting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_CONNECTING {
            get {
                return ResourceManager.GetString("NCS_CONNECTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Connected に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_CONNECTED {
            get {
                return ResourceManager.GetString("NCS_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Disconnecting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_DISCONNECTING {
            get {
                return ResourceManager.GetString("NCS_DISCONNECTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hardware Not Present に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_HARDWARE_NOT_PRESENT {
            get {
                return ResourceManager.GetString("NCS_HARDWARE_NOT_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hardware Disabled に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_HARDWARE_DISABLED {
            get {
                return ResourceManager.GetString("NCS_HARDWARE_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hardware Malfunction に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_HARDWARE_MALFUNCTION {
            get {
                return ResourceManager.GetString("NCS_HARDWARE_MALFUNCTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Media Disconnected に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_MEDIA_DISCONNECTED {
            get {
                return ResourceManager.GetString("NCS_MEDIA_DISCONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Authenticating に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_AUTHENTICATING {
            get {
                return ResourceManager.GetString("NCS_AUTHENTICATING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Authentication Succeeded に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_AUTHENTICATION_SUCCEEDED {
            get {
                return ResourceManager.GetString("NCS_AUTHENTICATION_SUCCEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Authentication Failed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_AUTHENTICATION_FAILED {
            get {
                return ResourceManager.GetString("NCS_AUTHENTICATION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Address に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_INVALID_ADDRESS {
            get {
                return ResourceManager.GetString("NCS_INVALID_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Credentials Required に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCS_CREDENTIALS_REQUIRED {
            get {
                return ResourceManager.GetString("NCS_CREDENTIALS_REQUIRED", resourceCulture);
            }
        }
    }
}
