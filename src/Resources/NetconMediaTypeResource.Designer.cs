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
    internal class NetconMediaTypeResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NetconMediaTypeResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WirelessAccessPoint.Resources.NetconMediaTypeResource", typeof(NetconMediaTypeResource).Assembly);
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
        ///   None に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_NONE {
            get {
                return ResourceManager.GetString("NCM_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Direct に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_DIRECT {
            get {
                return ResourceManager.GetString("NCM_DIRECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ISDN に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_ISDN {
            get {
                return ResourceManager.GetString("NCM_ISDN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LAN に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_LAN {
            get {
                return ResourceManager.GetString("NCM_LAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Phone に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_PHONE {
            get {
                return ResourceManager.GetString("NCM_PHONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tunnel に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_TUNNEL {
            get {
                return ResourceManager.GetString("NCM_TUNNEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PPPoE に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_PPPOE {
            get {
                return ResourceManager.GetString("NCM_PPPOE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bridge に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_BRIDGE {
            get {
                return ResourceManager.GetString("NCM_BRIDGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Shared Access Host (LAN) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_SHAREDACCESSHOST_LAN {
            get {
                return ResourceManager.GetString("NCM_SHAREDACCESSHOST_LAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Shared Access Host (RAS) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NCM_SHAREDACCESSHOST_RAS {
            get {
                return ResourceManager.GetString("NCM_SHAREDACCESSHOST_RAS", resourceCulture);
            }
        }
    }
}
