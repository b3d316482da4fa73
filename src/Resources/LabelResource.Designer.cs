namespace WirelessAccessPoint.Resources {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは ResGen または Visual Studio のようなツールを使用して StronglyTypedResourceBuilder
    // クラスから自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に ResGen を
    // 実行し直すか、または VS プロジェクトをビルドし直してください。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LabelResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LabelResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WirelessAccessPoint.Resources.LabelResource", typeof(LabelResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、現在のスレッドの CurrentUICulture プロパティをすべての
        ///   リソース検索でオーバーライドします。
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
        ///   Auth Algorithm: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string AuthAlgorithmLabel {
            get {
                return ResourceManager.GetString("AuthAlgorithmLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   BSSID: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string BSSIDLabel {
            get {
                return ResourceManager.GetString("BSSIDLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Channel Frequency: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ChannelFrequencyLabel {
            get {
                return ResourceManager.GetString("ChannelFrequencyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cipher Algorithm: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string CipherAlgorithmLabel {
            get {
                return ResourceManager.GetString("CipherAlgorithmLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Config: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ConfigLabel {
            get {
                return ResourceManager.GetString("ConfigLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Device Name / Version: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string DeviceNameLabel {
            get {
                return ResourceManager.GetString("DeviceNameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Display: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string DisplayLabel {
            get {
                return ResourceManager.GetString("DisplayLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hosted Network: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string HostedNetworkLabel {
            get {
                return ResourceManager.GetString("HostedNetworkLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Peer - Hosted Network: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string HostedNetworkPeerLabel {
            get {
                return ResourceManager.GetString("HostedNetworkPeerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IP Address: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IPAddressLabel {
            get {
                return ResourceManager.GetString("IPAddressLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Max Number Of Peers: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MaxNumberOfPeersLabel {
            get {
                return ResourceManager.GetString("MaxNumberOfPeersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Media Type: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaTypeLabel {
            get {
                return ResourceManager.GetString("MediaTypeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Name: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string NameLabel {
            get {
                return ResourceManager.GetString("NameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Private - Net Sharing: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string NetSharingPrivateLabel {
            get {
                return ResourceManager.GetString("NetSharingPrivateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Public - Net Sharing: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string NetSharingPublicLabel {
            get {
                return ResourceManager.GetString("NetSharingPublicLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Pass Phrase: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PassPhraseLabel {
            get {
                return ResourceManager.GetString("PassPhraseLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pass Phrase: (8-63): に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PassPhraseWithLengthLabel {
            get {
                return ResourceManager.GetString("PassPhraseWithLengthLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Peer Authentication: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PeerAuthenticationLabel {
            get {
                return ResourceManager.GetString("PeerAuthenticationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Peer IP Address: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PeerIPAddressLabel {
            get {
                return ResourceManager.GetString("PeerIPAddressLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Peer MAC Address: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PeerMacAddressLabel {
            get {
                return ResourceManager.GetString("PeerMacAddressLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PHY Type: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PhyTypeLabel {
            get {
                return ResourceManager.GetString("PhyTypeLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Selected Public - Net Sharing: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SelectedPublicNetSharingLabel {
            get {
                return ResourceManager.GetString("SelectedPublicNetSharingLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   SSID: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SSIDLabel {
            get {
                return ResourceManager.GetString("SSIDLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SSID: (1-32) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SSIDWithLengthLabel {
            get {
                return ResourceManager.GetString("SSIDWithLengthLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Start に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string StartLabel {
            get {
                return ResourceManager.GetString("StartLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Status: {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string StatusLabel {
            get {
                return ResourceManager.GetString("StatusLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Stop に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string StopLabel {
            get {
                return ResourceManager.GetString("StopLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Update に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string UpdateLabel {
            get {
                return ResourceManager.GetString("UpdateLabel", resourceCulture);
            }
        }
    }
}
