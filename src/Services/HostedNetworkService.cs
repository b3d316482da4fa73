/*
 * This class drives the Windows hosted network (software access point) through native Wlanapi
 * functions, and reads the IP Helper ARP table to find connected clients' IP addresses. Each
 * public method opens its own WLAN client handle, runs a fixed sequence of native calls on it, and
 * closes it in a finally block. Update fills a new HostedNetworkContext from the status,
 * connection and security settings and the secondary key, then merges ARP entries into the peer
 * list. Enable writes the enable flag, SSID and passphrase and restarts the network; Disable stops
 * it. Any native error code or non-success reason code becomes an Exception with a formatted
 * message.
 */
using System;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using WirelessAccessPoint.Core;
using WirelessAccessPoint.Model;
using WirelessAccessPoint.Resources;
using WirelessAccessPoint.InteropServices;

namespace WirelessAccessPoint.Services
{
    public class HostedNetworkService
    {
        /// <summary>
        /// ActiveHostedNetwork receives what the driver reports. SelectedHostedNetwork is the
        /// caller's own object; its SSID and passphrase are replaced by the reported values only
        /// when those are non-empty. All steps share one handle. GetIpNetTable must run after
        /// QueryStatus, because it only fills addresses for peers that QueryStatus added.
        /// </summary>
        public HostedNetworkContext Update(HostedNetwork selectedHostedNetwork)
        {
            // もう使うことはないのでセット時の参照用として保持しておく
            var context = new HostedNetworkContext();
            context.SelectedHostedNetwork = selectedHostedNetwork;

            // 無線LANハンドルを取得する
            var handle = IntPtr.Zero;
            // A handle that is still zero makes CloseHandle skip the native call, which covers a
            // failure before any handle was opened.
            try
            {
                OpenHandle(out handle);

                // デフォルトの設定を取得する
                // ※アクセスポイント開始時は照会できないが、結局設定時に初期設定値を適用するので実害はない
                InitSettings(handle);

                // アクセスポイント状態を照会する
                QueryStatus(handle, context);

                // アクセスポイントプロパティを照会する
                QueryProperty(handle, context);

                // アクセスポイントセカンダリキーを照会する
                QuerySecondaryKey(handle, context);

                // 現在のARPキャッシュ テーブルを取得し、接続端末の状態にマージする
                GetIpNetTable(context);
            }
            finally
            {
                // ハンドルを解放
                CloseHandle(handle);
            }
            return context;
        }
        public void Enable(HostedNetwork selectedHostedNetwork)
        {
            // 無線LANハンドルを取得する
            var handle = IntPtr.Zero;
            try
            {
                OpenHandle(out handle);

                // アクセスポイントプロパティを設定する
                SetProperty(handle, selectedHostedNetwork);

                // アクセスポイントセカンダリキーを設定する
                SetSecondaryKey(handle, selectedHostedNetwork);

                // アクセスポイントを起動する
                // 開始状態にすることでドライバをリセットして設定を反映する
                ForceStop(handle);
                // Stopping before starting means a network that is already running is restarted
                // with the settings just written. If ForceStop throws, ForceStart is not
                // attempted.
                ForceStart(handle);
            }
            finally
            {
                // ハンドルを解放
                CloseHandle(handle);
            }
        }

        /// <summary>
        /// Only the running state changes here; the stored SSID and passphrase are not touched.
        /// </summary>
        public void Disable()
        {
            // 無線LANハンドルを取得する
            var handle = IntPtr.Zero;
            try
            {
                OpenHandle(out handle);

                // アクセスポイントを停止する
                ForceStop(handle);
            }
            finally
            {
                // ハンドルを解放
                CloseHandle(handle);
            }
        }
        /// <summary>
        /// This requests client version 2 of the WLAN API and discards the negotiated version.
        /// Every public method passes the returned handle to CloseHandle in its finally block.
        /// </summary>
        private void OpenHandle(out IntPtr handle)
        {
            handle = IntPtr.Zero;

            // 無線LANハンドルを要求する
            uint negotiatedVersion;
            var error = Wlanapi.WlanOpenHandle(2, IntPtr.Zero, out negotiatedVersion, ref handle);
            if (error != WinError.ERROR_SUCCESS)
            {
                throw new Exception(FormatMessage("WlanOpenHandle", error));
            }
        }
        /// <summary>
        /// Zero means nothing was opened. A close failure throws from inside a finally block, which
        /// in C# replaces any exception already propagating from the try block.
        /// </summary>
        private void CloseHandle(IntPtr handle)
        {
            if (handle != IntPtr.Zero)
            {
                var error = Wlanapi.WlanCloseHandle(handle, IntPtr.Zero);
                if (error != WinError.ERROR_SUCCESS)
                {
                    throw new Exception(FormatMessage("WlanCloseHandle", error));
                }
            }
        }
        /// <summary>
        /// Both the return code and the separate reason code must indicate success. The return code
        /// is checked first, and which check fails decides the FormatMessage overload. The Set,
        /// ForceStart and ForceStop methods below use the same two-step check.
        /// </summary>
        private void InitSettings(IntPtr handle)
        {
            // 初期値を設定する
            WLAN_HOSTED_NETWORK_REASON failReason;
            var error = Wlanapi.WlanHostedNetworkInitSettings(handle, out failReason, IntPtr.Zero);
            if (error != WinError.ERROR_SUCCESS)
            {
                throw new Exception(FormatMessage("WlanHostedNetworkInitSettings", error, failReason));
            }
            else if (failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
            {
                throw new Exception(FormatMessage("WlanHostedNetworkInitSettings", failReason));
            }
        }
        /// <summary>
        /// The status block is allocated by the API. It must be released with WlanFreeMemory, which
        /// the finally block does even when reading the structure throws.
        /// </summary>
        private void QueryStatus(IntPtr handle, HostedNetworkContext context)
        {
            // アクセスポイント状態を照会する
            // ※WlanHostedNetworkInitSettingsを呼んだタイミングではアクセスポイントの開始前
            var unmanatgedData = IntPtr.Zero;
            try
            {
                var error = Wlanapi.WlanHostedNetworkQueryStatus(handle, out unmanatgedData, IntPtr.Zero);
                if (error != WinError.ERROR_SUCCESS)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkQueryStatus", error));
                }

                var networkStatus = unmanatgedData.ToStructure<WLAN_HOSTED_NETWORK_STATUS>();
                context.ActiveHostedNetwork.HostedNetworkState = networkStatus.HostedNetworkState;
                if (networkStatus.HostedNetworkState != WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_unavailable)
                {
                    // 停止中以外は適時の状態を保持する
                    context.ActiveHostedNetwork.DeviceID = networkStatus.IPDeviceID;
                    context.ActiveHostedNetwork.BSSID = networkStatus.wlanHostedNetworkBSSID.ToStringMacAddress();
                }
                if (networkStatus.HostedNetworkState == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active)
                {
                    // 動作中はさらに状態を保持する
                    context.ActiveHostedNetwork.ChannelFrequency = networkStatus.ulChannelFrequency;
                    context.ActiveHostedNetwork.PhyType = networkStatus.dot11PhyType;

                    // 接続中端末の情報を取得する
                    var offsetPeerList = Marshal.OffsetOf(typeof(WLAN_HOSTED_NETWORK_STATUS), "PeerList");
                    // PeerList is a variable-length array at the end of the status block. Its
                    // address is the block start plus the field offset, and peer i sits at that
                    // address plus i times the peer structure size. dwNumberOfPeers bounds the
                    // walk: three peers mean reads at 0, one size and two sizes past PeerList.
                    var ptrPeerList = new IntPtr(unmanatgedData.ToInt64() + offsetPeerList.ToInt64());
                    var sizePeerState = Marshal.SizeOf(typeof(WLAN_HOSTED_NETWORK_PEER_STATE));
                    for (int i = 0; i < networkStatus.dwNumberOfPeers; i++)
                    {
                        var peerState = ptrPeerList.ToStructure<WLAN_HOSTED_NETWORK_PEER_STATE>();
                        ptrPeerList = IntPtr.Add(ptrPeerList, sizePeerState);
                        context.HostedNetworkPeers.Add(new HostedNetworkPeer()
                        {
                            PeerMacAddress = peerState.PeerMacAddress.ToStringMacAddress(),
                            PeerAuthState = peerState.PeerAuthState,
                        });
                    }
                }
            }
            finally
            {
                // 確保したリソースを破棄する
                if (unmanatgedData != IntPtr.Zero)
                {
                    Wlanapi.WlanFreeMemory(unmanatgedData);
                    unmanatgedData = IntPtr.Zero;
                }
            }
        }
        /// <summary>
        /// Connection settings and security settings are queried in two separate blocks, each
        /// freeing its own API-allocated buffer. An exception in the first block means the second
        /// query never runs.
        /// </summary>
        private void QueryProperty(IntPtr handle, HostedNetworkContext context)
        {
            // アクセスポイントプロパティを照会する
            // ※WlanHostedNetworkInitSettingsを呼んだタイミングではアクセスポイントの開始前
            var unmanatgedData1 = IntPtr.Zero;
            var unmanatgedData2 = IntPtr.Zero;
            try
            {
                WLAN_OPCODE_VALUE_TYPE type;
                uint datalen;
                var error = Wlanapi.WlanHostedNetworkQueryProperty(handle, WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_connection_settings, out datalen, out unmanatgedData1, out type, IntPtr.Zero);
                if (error != WinError.ERROR_SUCCESS)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkQueryProperty", error));
                }

                var connectionSetting = unmanatgedData1.ToStructure<WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS>();
                // ActiveHostedNetwork always takes the reported SSID, even an empty one, while
                // SelectedHostedNetwork keeps the caller's SSID in that case.
                context.ActiveHostedNetwork.SSID = connectionSetting.hostedNetworkSSID.ucSSID;
                context.ActiveHostedNetwork.MaxNumberOfPeers = connectionSetting.dwMaxNumberOfPeers;
                if (string.IsNullOrEmpty(connectionSetting.hostedNetworkSSID.ucSSID) == false)
                {
                    context.SelectedHostedNetwork.SSID = connectionSetting.hostedNetworkSSID.ucSSID;
                }
            }
            finally
            {
                // 確保したリソースを破棄する
                if (unmanatgedData1 != IntPtr.Zero)
                {
                    Wlanapi.WlanFreeMemory(unmanatgedData1);
                    unmanatgedData1 = IntPtr.Zero;
                }
            }
            try
            {
                WLAN_OPCODE_VALUE_TYPE type;
                uint datalen;
                var error = Wlanapi.WlanHostedNetworkQueryProperty(handle, WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_security_settings, out datalen, out unmanatgedData2, out type, IntPtr.Zero);
                if (error != WinError.ERROR_SUCCESS)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkQueryProperty", error));
                }

                // Only the authentication and cipher algorithms are copied from the security
                // settings.
                var securitySetting = unmanatgedData2.ToStructure<WLAN_HOSTED_NETWORK_SECURITY_SETTINGS>();
                context.ActiveHostedNetwork.AuthAlgorithm = securitySetting.dot11AuthAlgo;
                context.ActiveHostedNetwork.CipherAlgorithm = securitySetting.dot11CipherAlgo;
            }
            finally
            {
                // 確保したリソースを破棄する
                if (unmanatgedData2 != IntPtr.Zero)
                {
                    Wlanapi.WlanFreeMemory(unmanatgedData2);
                    unmanatgedData2 = IntPtr.Zero;
                }
            }
        }

        private void QuerySecondaryKey(IntPtr handle, HostedNetworkContext context)
        {
            // アクセスポイントセカンダリキーを照会する
            // ※WlanHostedNetworkInitSettingsを呼んだタイミングではアクセスポイントの開始前
            uint keyLength;
            var unmanatgedData = IntPtr.Zero;
            try
            {
                bool isPassPhrase;
                bool persistent;
                WLAN_HOSTED_NETWORK_REASON failReason;
                var error = Wlanapi.WlanHostedNetworkQuerySecondaryKey(handle, out keyLength, out unmanatgedData, out isPassPhrase, out persistent, out failReason, IntPtr.Zero);
                if (error != WinError.ERROR_SUCCESS)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkQuerySecondaryKey", error, failReason));
                }
                else if (failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkQuerySecondaryKey", failReason));
                }

                // The key is read as an ANSI string up to its terminating null. When the pointer
                // is zero, PtrToStringAnsi returns null, and the selected passphrase stays as the
                // caller set it.
                var passPhrase = Marshal.PtrToStringAnsi(unmanatgedData);
                context.ActiveHostedNetwork.PassPhrase = passPhrase;
                if (string.IsNullOrEmpty(passPhrase) == false)
                {
                    context.SelectedHostedNetwork.PassPhrase = passPhrase;
                }
            }
            finally
            {
                // 確保したリソースを破棄する
                if (unmanatgedData != IntPtr.Zero)
                {
                    Wlanapi.WlanFreeMemory(unmanatgedData);
                    unmanatgedData = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Two properties are written in order: the enable flag, then the connection settings
        /// carrying the selected SSID. Each uses its own CoTaskMem buffer, freed in its own finally
        /// block. A failure while writing the enable flag skips the SSID write.
        /// </summary>
        private void SetProperty(IntPtr handle, HostedNetwork selectedHostedNetwork)
        {
            // アクセスポイントプロパティを設定する（Enabledプロパティ）
            var enabled = true;
            var unmanatgedData1 = IntPtr.Zero;
            var unmanatgedData2 = IntPtr.Zero;
            try
            {
                // The buffer is sized to the marshalled form of bool, and the same size is passed
                // to the API as the data length.
                unmanatgedData1 = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(bool)));
                Marshal.StructureToPtr(enabled, unmanatgedData1, false);

                WLAN_HOSTED_NETWORK_REASON failReason;
                var error = Wlanapi.WlanHostedNetworkSetProperty(handle, WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_enable, (uint)Marshal.SizeOf(typeof(bool)), unmanatgedData1, out failReason, IntPtr.Zero);
                if (error != WinError.ERROR_SUCCESS)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkSetProperty", error, failReason));
                }
                else if (failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkSetProperty", failReason));
                }
            }
            finally
            {
                // 確保したリソースを破棄する
                if (unmanatgedData1 != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(unmanatgedData1);
                    unmanatgedData1 = IntPtr.Zero;
                }
            }

            // アクセスポイントプロパティを設定する（Connection Settingsプロパティ）
            try
            {
                // dwMaxNumberOfPeers is fixed at 100 whatever the selected network says.
                // uSSIDLength is the SSID's character count, for example 4 for "Home".
                // SelectedHostedNetwork.SSID must not be null, because its Length is read.
                var connectionSetting = new WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS()
                {
                    dwMaxNumberOfPeers = 100,
                    hostedNetworkSSID = new DOT11_SSID()
                    {
                        ucSSID = selectedHostedNetwork.SSID,
                        uSSIDLength = (uint)selectedHostedNetwork.SSID.Length,
                    },
                };
                // Sizing with Marshal.SizeOf of the instance makes the buffer and the declared
                // data length both match the marshalled layout.
                unmanatgedData2 = Marshal.AllocCoTaskMem(Marshal.SizeOf(connectionSetting));
                Marshal.StructureToPtr(connectionSetting, unmanatgedData2, false);

                WLAN_HOSTED_NETWORK_REASON failReason;
                var error = Wlanapi.WlanHostedNetworkSetProperty(handle, WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_connection_settings, (uint)Marshal.SizeOf(connectionSetting), unmanatgedData2, out failReason, IntPtr.Zero);
                if (error != WinError.ERROR_SUCCESS)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkSetProperty", error, failReason));
                }
                else if (failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
                {
                    throw new Exception(FormatMessage("WlanHostedNetworkSetProperty", failReason));
                }
            }
            finally
            {
                // 確保したリソースを破棄する
                if (unmanatgedData2 != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(unmanatgedData2);
                    unmanatgedData2 = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// The key length is the character count plus one for the terminating null, so 9 characters
        /// give 10. The two true arguments mark the key as a passphrase and ask for it to be
        /// persisted. PassPhrase must not be null.
        /// </summary>
        private void SetSecondaryKey(IntPtr handle, HostedNetwork selectedHostedNetwork)
        {
            // アクセスポイントセカンダリキーを設定する
            WLAN_HOSTED_NETWORK_REASON failReason;
            var error = Wlanapi.WlanHostedNetworkSetSecondaryKey(handle, (uint)selectedHostedNetwork.PassPhrase.Length + 1, selectedHostedNetwork.PassPhrase, true, true, out failReason, IntPtr.Zero);
            if (error != WinError.ERROR_SUCCESS)
            {
                throw new Exception(FormatMessage("WlanHostedNetworkSetSecondaryKey", error, failReason));
            }
            else if (failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
            {
                throw new Exception(FormatMessage("WlanHostedNetworkSetSecondaryKey", failReason));
            }
        }
        /// <summary>
        /// This is called only after ForceStop in Enable, so a stopped network is started with the
        /// newly written settings.
        /// </summary>
        private void ForceStart(IntPtr handle)
        {
            // アクセスポイントを起動する
            WLAN_HOSTED_NETWORK_REASON failReason;
            var error = Wlanapi.WlanHostedNetworkForceStart(handle, out failReason, IntPtr.Zero);
            if (error != WinError.ERROR_SUCCESS)
            {
                throw new Exception(FormatMessage("WlanHostedNetworkForceStart", error, failReason));
            }
            else if (failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
            {
                throw new Exception(FormatMessage("WlanHostedNetworkForceStart", failReason));
            }
        }
        private void ForceStop(IntPtr handle)
        {
            // アクセスポイントを停止する
            WLAN_HOSTED_NETWORK_REASON failReason;
            var error = Wlanapi.WlanHostedNetworkForceStop(handle, out failReason, IntPtr.Zero);
            if (error != WinError.ERROR_SUCCESS)
            {
                throw new Exception(FormatMessage("WlanHostedNetworkForceStop", error, failReason));
            }
            else if (failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
            {
                throw new Exception(FormatMessage("WlanHostedNetworkForceStop", failReason));
            }
        }
        /// <summary>
        /// Nothing happens when QueryStatus found no peers. Otherwise GetIpNetTable is called
        /// twice: first with no buffer, so dwSize reports the size needed, then with a buffer of
        /// that size to fill it. ERROR_NO_DATA means the ARP cache is empty, and every peer address
        /// stays unset. Any other code from the first call throws.
        /// </summary>
        private void GetIpNetTable(HostedNetworkContext context)
        {
            if (context.HostedNetworkPeers.Count != 0)
            {
                // 現在のARPキャッシュ テーブルを取得する
                var table = IntPtr.Zero;
                try
                {
                    uint dwSize = 0;
                    // The true argument requests the table in sorted order.
                    var error = Iphlpapi.GetIpNetTable(IntPtr.Zero, ref dwSize, true);
                    switch (error)
                    {
                        case WinError.ERROR_INSUFFICIENT_BUFFER:
                        case WinError.ERROR_SUCCESS:
                            // dwSize にバッファのサイズが設定される
                            table = Marshal.AllocCoTaskMem((int)dwSize);
                            error = Iphlpapi.GetIpNetTable(table, ref dwSize, true);
                            if (error != WinError.ERROR_SUCCESS)
                            {
                                throw new Exception(FormatMessage("GetIpNetTable", error));
                            }

                            // テーブルを構造体にマーシャリングしてテーブルのネットエントリ数だけループする
                            var ipNetTable = table.ToStructure<MIB_IPNETTABLE>();
                            var offsetTable = Marshal.OffsetOf(typeof(MIB_IPNETTABLE), "table");
                            var ptrTable = new IntPtr(table.ToInt64() + offsetTable.ToInt64());
                            var sizeIpNetRow = Marshal.SizeOf(typeof(MIB_IPNETROW));
                            var ipnets = new Dictionary<string, IPAddress>();
                            // Rows with no physical address, or of invalid type, are skipped. Keys
                            // come from the same ToStringMacAddress helper used for peer MACs, so
                            // the two formats match. When two rows share a MAC, the later row's
                            // address wins.
                            for (int i = 0; i < ipNetTable.dwNumEntries; i++)
                            {
                                var ipNetRow = ptrTable.ToStructure<MIB_IPNETROW>();
                                ptrTable = IntPtr.Add(ptrTable, sizeIpNetRow);
                                if (ipNetRow.dwPhysAddrLen == 0 || ipNetRow.dwType == MIB_IPNET_TYPE.MIB_IPNET_TYPE_INVALID)
                                {
                                    continue;
                                }
                                var phyAddress = ipNetRow.bPhysAddr.ToStringMacAddress((int)ipNetRow.dwPhysAddrLen);
                                // IPAddress(long) treats the low-order byte as the first octet, so
                                // a dwAddr of 0x0100A8C0 gives 192.168.0.1.
                                var hipAddress = new IPAddress(ipNetRow.dwAddr);
                                ipnets[phyAddress] = hipAddress;
                            }

                            // 各接続端末の物理アドレスと一致するIPアドレスを取得する
                            foreach (var peer in context.HostedNetworkPeers)
                            {
                                IPAddress peerAddress;
                                // Peers with no matching ARP entry are left unchanged.
                                if (ipnets.TryGetValue(peer.PeerMacAddress, out peerAddress))
                                {
                                    peer.PeerIPAddress = peerAddress;
                                }
                            }
                            break;
                        case WinError.ERROR_NO_DATA:
                            // ARPキャッシュが空なので、接続端末のIPアドレスは不明のまま
                            break;
                        default:
                            throw new Exception(FormatMessage("GetIpNetTable", error));
                    }
                }
                finally
                {
                    // 確保したメモリを開放
                    if (table != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(table);
                        table = IntPtr.Zero;
                    }
                }
            }
        }
        /// <summary>
        /// Exception text starts with the resource's header line, followed by labelled Function,
        /// Message and/or Reason lines. A reason code is printed as its enum member name.
        /// </summary>
        private string FormatMessage(string function, uint error)
        {
            return string.Format("{0}\nFunction: {1}\nMessage: {2}",
                MessageResource.CommandNotExecuteMessage, function, FormatMessage(error));
        }

        private string FormatMessage(string function, WLAN_HOSTED_NETWORK_REASON failReason)
        {
            return string.Format("{0}\nFunction: {1}\nReason: {2}",
                MessageResource.CommandNotExecuteMessage, function, failReason);
        }

        private string FormatMessage(string function, uint error, WLAN_HOSTED_NETWORK_REASON failReason)
        {
            return string.Format("{0}\nFunction: {1}\nMessage: {2}\nReason: {3}",
                MessageResource.CommandNotExecuteMessage, function, FormatMessage(error), failReason);
        }

        /// <summary>
        /// The system's text for a Win32 error code is read into a 256-character buffer. CR and LF
        /// are then removed so the text stays on the single Message line of the composed string.
        /// </summary>
        private string FormatMessage(uint error)
        {
            var builder = new StringBuilder(256);
            Kernel32.FormatMessage(WinBase.FORMAT_MESSAGE_FROM_SYSTEM,
                                 IntPtr.Zero,
                                 error, 0, builder, builder.Capacity, IntPtr.Zero);

            var formated = builder.ToString();
            formated = formated.Replace("\r", string.Empty);
            formated = formated.Replace("\n", string.Empty);
            return formated;
        }
    }
}
