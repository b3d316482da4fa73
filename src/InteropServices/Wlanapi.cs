/*
 * Declares the Native Wi-Fi hosted network functions with their enums, structs and Win32 error
 * codes, plus FormatMessage to turn a code into text. A client opens a handle with WlanOpenHandle,
 * passes it to every hosted network call and closes it with WlanCloseHandle. Each call returns a
 * WinError code, and most also give a WLAN_HOSTED_NETWORK_REASON with the cause. Buffers that the
 * query calls return are native memory, read through the structs here and released with
 * WlanFreeMemory.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace WirelessAccessPoint.InteropServices
{
    /// <summary>
    /// These codes travel in the uint NotificationCode field of WLAN_NOTIFICATION_DATA when its
    /// source is HNWK, so comparing the two needs a cast between int and uint.
    /// </summary>
    public enum WLAN_HOSTED_NETWORK_NOTIFICATION_CODE
    {
        wlan_hosted_network_state_change = 0x00001000, 
        wlan_hosted_network_peer_state_change = 0x00001001, 
        wlan_hosted_network_radio_state_change = 0x00001002
    }

    /// <summary>
    /// Selects the property that WlanHostedNetworkQueryProperty and WlanHostedNetworkSetProperty
    /// work on, and so the layout of their data buffer: connection settings use
    /// WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS and security settings use
    /// WLAN_HOSTED_NETWORK_SECURITY_SETTINGS.
    /// </summary>
    public enum WLAN_HOSTED_NETWORK_OPCODE
    {
        wlan_hosted_network_opcode_connection_settings = 0, 
        wlan_hosted_network_opcode_security_settings = 1,
        wlan_hosted_network_opcode_station_profile = 2,
        wlan_hosted_network_opcode_enable = 3,
    }

    public enum WLAN_HOSTED_NETWORK_PEER_AUTH_STATE
    {
        wlan_hosted_network_peer_state_invalid = 0,
        wlan_hosted_network_peer_state_authenticated = 1,
    }

    /// <summary>
    /// Filled through the out pFailReason parameter of the hosted network calls to explain a
    /// failing return code; for example, 5 means the call needed elevation.
    /// </summary>
    public enum WLAN_HOSTED_NETWORK_REASON
    {
        wlan_hosted_network_reason_success = 0,
        wlan_hosted_network_reason_unspecified = 1,
        wlan_hosted_network_reason_bad_parameters = 2,
        wlan_hosted_network_reason_service_shutting_down = 3,
        wlan_hosted_network_reason_insufficient_resources = 4,
        wlan_hosted_network_reason_elevation_required = 5,
        wlan_hosted_network_reason_read_only = 6,
        wlan_hosted_network_reason_persistence_failed = 7,
        wlan_hosted_network_reason_crypt_error = 8,
        wlan_hosted_network_reason_impersonation = 9,
        wlan_hosted_network_reason_stop_before_start = 10,
        wlan_hosted_network_reason_interface_available = 11,
        wlan_hosted_network_reason_interface_unavailable = 12,
        wlan_hosted_network_reason_miniport_stopped = 13,
        wlan_hosted_network_reason_miniport_started = 14,
        wlan_hosted_network_reason_incompatible_connection_started = 15,
        wlan_hosted_network_reason_incompatible_connection_stopped = 16,
        wlan_hosted_network_reason_user_action = 17,
        wlan_hosted_network_reason_client_abort = 18,
        wlan_hosted_network_reason_ap_start_failed = 19,
        wlan_hosted_network_reason_peer_arrived = 20,
        wlan_hosted_network_reason_peer_departed = 21,
        wlan_hosted_network_reason_peer_timeout = 22,
        wlan_hosted_network_reason_gp_denied = 23,
        wlan_hosted_network_reason_service_unavailable = 24,
        wlan_hosted_network_reason_device_change = 25,
        wlan_hosted_network_reason_properties_change = 26,
        wlan_hosted_network_reason_virtual_station_blocking_use = 27,
        wlan_hosted_network_reason_service_available_on_virtual_station = 28,
    }

    public enum WLAN_HOSTED_NETWORK_STATE
    {
        wlan_hosted_network_unavailable = 0,
        wlan_hosted_network_idle,
        wlan_hosted_network_active,
    }

    /// <summary>
    /// Each source is a single bit, so sources can be OR-ed together; ALL sets the low 16 bits.
    /// </summary>
    public enum WLAN_NOTIFICATION_SOURCE : uint
    {
        NONE = 0,
        ONEX = 0X00000004,
        ACM = 0X00000008,
        MSM = 0X00000010,
        SECURITY = 0X00000020,
        IHV = 0X00000040,
        HNWK = 0X00000080,
        ALL = 0x0000FFFF
    }

    public enum WLAN_OPCODE_VALUE_TYPE
    {
        wlan_opcode_value_type_query_only = 0,
        wlan_opcode_value_type_set_by_group_policy = 1,
        wlan_opcode_value_type_set_by_user = 2,
        wlan_opcode_value_type_invalid = 3,
    }

    /// <summary>
    /// The Wlanapi and Iphlpapi functions report failure in their return value. ERROR_SUCCESS (0)
    /// means success, and ERROR_INSUFFICIENT_BUFFER (122) asks the caller for a larger buffer.
    /// </summary>
    public static class WinError
    {
        public const uint ERROR_SUCCESS = 0;
        public const uint ERROR_ACCESS_DENIED = 5;
        public const uint ERROR_INVALID_HANDLE = 6;
        public const uint ERROR_NOT_ENOUGH_MEMORY = 8;
        public const uint ERROR_OUTOFMEMORY = 14;
        public const uint ERROR_NOT_SUPPORTED = 50;
        public const uint ERROR_INVALID_PARAMETER = 87;
        public const uint ERROR_INSUFFICIENT_BUFFER = 122;
        public const uint ERROR_NO_DATA = 232;
        public const uint ERROR_SERVICE_NOT_ACTIVE = 1062;
        public const uint ERROR_BAD_PROFILE = 1206;
        public const uint ERROR_REMOTE_SESSION_LIMIT_EXCEEDED = 1220;
        public const uint ERROR_BAD_CONFIGURATION = 1610;
        public const uint ERROR_INVALID_STATE = 5023;
    }

    /// <summary>
    /// The uint underlying type lets vendor values from 0x80000000 upward fit, which an int enum
    /// could not hold.
    /// </summary>
    public enum DOT11_AUTH_ALGORITHM : uint
    {
        DOT11_AUTH_ALGO_80211_OPEN = 1,
        DOT11_AUTH_ALGO_80211_SHARED_KEY = 2,
        DOT11_AUTH_ALGO_WPA = 3,
        DOT11_AUTH_ALGO_WPA_PSK = 4,
        DOT11_AUTH_ALGO_WPA_NONE = 5,
        DOT11_AUTH_ALGO_RSNA = 6,
        DOT11_AUTH_ALGO_RSNA_PSK = 7,
        DOT11_AUTH_ALGO_IHV_START = 0X80000000,
        DOT11_AUTH_ALGO_IHV_END = 0Xffffffff,
    }

    public enum DOT11_CIPHER_ALGORITHM : uint
    {
        DOT11_CIPHER_ALGO_NONE = 0x00,
        DOT11_CIPHER_ALGO_WEP40 = 0x01,
        DOT11_CIPHER_ALGO_TKIP = 0x02,
        DOT11_CIPHER_ALGO_CCMP = 0x04,
        DOT11_CIPHER_ALGO_WEP104 = 0x05,
        DOT11_CIPHER_ALGO_WPA_USE_GROUP = 0x100,
        DOT11_CIPHER_ALGO_RSN_USE_GROUP = 0x100,
        DOT11_CIPHER_ALGO_WEP = 0x101,
        DOT11_CIPHER_ALGO_IHV_START = 0x80000000,
        DOT11_CIPHER_ALGO_IHV_END = 0xffffffff,
    }

    public enum DOT11_PHY_TYPE : uint
    {
        dot11_phy_type_unknown = 0,
        /// <summary>
        /// Shares the value 0 with dot11_phy_type_unknown, so converting 0 to text may give either
        /// name.
        /// </summary>
        dot11_phy_type_any = dot11_phy_type_unknown,
        dot11_phy_type_fhss = 1,
        dot11_phy_type_dsss = 2,
        dot11_phy_type_irbaseband = 3,
        dot11_phy_type_ofdm = 4,
        dot11_phy_type_hrdsss = 5,
        dot11_phy_type_erp = 6,
        dot11_phy_type_ht = 7,
        dot11_phy_type_IHV_start = 0x80000000,
        dot11_phy_type_IHV_end = 0xffffffff,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DOT11_MAC_ADDRESS
    {
        /// <summary>
        /// Marshaled inline as exactly six bytes, so an array read back always has length 6.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] ucDot11MacAddress;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DOT11_SSID
    {
        /// <summary>
        /// Holds the SSID length in bytes; the native side goes by this count rather than a
        /// terminator, so it must be set to match ucSSID.
        /// </summary>
        public uint uSSIDLength;
        /// <summary>
        /// Under the struct's default ANSI char set this field is 32 single-byte characters, but
        /// ByValTStr keeps at most 31 of them plus a null, so a 32-character SSID is cut to 31.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ucSSID;
    }

    // <summary>
    // Wrapper for Kernel32.dll functions
    // </summary>
    public static class Kernel32
    {
        /// <summary>
        /// CharSet.Auto binds the Unicode FormatMessageW. nSize is the capacity of lpBuffer in
        /// characters, and the result is the number of characters written, or 0 on failure.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = false)]
        public static extern uint FormatMessage(
            uint dwFlags,
            IntPtr lpSource,
            uint dwMessageId,
            uint dwLanguageId,
            StringBuilder lpBuffer,
            int nSize,
            IntPtr Arguments);
    }

    public static class WinBase
    {
        public const uint FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
        public const uint FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
        public const uint FORMAT_MESSAGE_FROM_STRING = 0x00000400;
        public const uint FORMAT_MESSAGE_FROM_HMODULE = 0x00000800;
        public const uint FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
        public const uint FORMAT_MESSAGE_ARGUMENT_ARRAY = 0x00002000;
        public const uint FORMAT_MESSAGE_MAX_WIDTH_MASK = 0x000000FF;
    }

    // <summary>
    // Wrapper for Wlanapi.dll functions
    // </summary>
    public static class Wlanapi
    {
        /// <summary>
        /// Releases each buffer that a query call hands back through an out IntPtr; call it once,
        /// after the data has been copied into managed structs.
        /// </summary>
        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern void WlanFreeMemory(
           IntPtr pMemory);

        /// <summary>
        /// dwClientVersion requests an API level and pdwNegotiatedVersion returns the level
        /// granted; the hosted network calls need version 2. The handle written to phClientHandle
        /// is passed to every other call.
        /// </summary>
        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanOpenHandle(
            uint dwClientVersion,
            IntPtr pReserved,
            out uint pdwNegotiatedVersion,
            ref IntPtr phClientHandle);

        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanCloseHandle(
            IntPtr hClientHandle,
            IntPtr pReserved);

        /// <summary>
        /// Creates and saves default hosted network settings if none are configured yet.
        /// </summary>
        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanHostedNetworkInitSettings(
            IntPtr hClientHandle,
            out WLAN_HOSTED_NETWORK_REASON pFailReason,
            IntPtr pReserved);

        /// <summary>
        /// On success the out pointer refers to a native WLAN_HOSTED_NETWORK_STATUS that must be
        /// freed with WlanFreeMemory.
        /// </summary>
        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanHostedNetworkQueryStatus(
            IntPtr hClientHandle,
            out IntPtr ppWlanHostedNetworkStatus,
            IntPtr pReserved);

        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanHostedNetworkForceStart(
            IntPtr hClientHandle,
            out WLAN_HOSTED_NETWORK_REASON pFailReason,
            IntPtr pReserved);

        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanHostedNetworkForceStop(
            IntPtr hClientHandle,
            out WLAN_HOSTED_NETWORK_REASON pFailReason,
            IntPtr pReserved);

        /// <summary>
        /// Reads the property chosen by OpCode into a native buffer of pdwDataSize bytes, which is
        /// freed with WlanFreeMemory; pWlanOpcodeValueType tells whether a user or group policy set
        /// the value.
        /// </summary>
        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanHostedNetworkQueryProperty(
            IntPtr hClientHandle,
            WLAN_HOSTED_NETWORK_OPCODE OpCode,
            out uint pdwDataSize,
            out IntPtr ppvData,
            out WLAN_OPCODE_VALUE_TYPE pWlanOpcodeValueType,
            IntPtr pReserved);

        /// <summary>
        /// pvData must point to unmanaged memory holding the struct that OpCode selects, with
        /// dwDataSize as its size, for example 40 bytes for the connection settings. The caller
        /// allocates and frees this memory itself.
        /// </summary>
        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanHostedNetworkSetProperty(
            IntPtr hClientHandle,
            WLAN_HOSTED_NETWORK_OPCODE OpCode,
            uint dwDataSize,
            IntPtr pvData,
            out WLAN_HOSTED_NETWORK_REASON pFailReason,
            IntPtr pReserved);

        /// <summary>
        /// The key bytes come back in a native buffer freed with WlanFreeMemory. The out bools
        /// marshal as 4-byte Win32 BOOLs, and pbIsPassPhrase says whether the bytes are a
        /// passphrase or a raw key.
        /// </summary>
        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanHostedNetworkQuerySecondaryKey(
            IntPtr hClientHandle,
            out uint pdwKeyLength,
            out IntPtr ppucKeyData,
            out bool pbIsPassPhrase,
            out bool pbPersistent,
            out WLAN_HOSTED_NETWORK_REASON pFailReason,
            IntPtr pReserved);

        /// <summary>
        /// pucKeyData is sent as a null-terminated ANSI string, and for a passphrase dwKeyLength
        /// counts that null, so an 8-character passphrase is passed as 9. bPersistent keeps the key
        /// across restarts of the hosted network.
        /// </summary>
        [DllImport("Wlanapi.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        public static extern uint WlanHostedNetworkSetSecondaryKey(
            IntPtr hClientHandle,
            uint dwKeyLength,
            [MarshalAs(UnmanagedType.LPStr)]
            string pucKeyData,
            bool bIsPassPhrase,
            bool bPersistent,
            out WLAN_HOSTED_NETWORK_REASON pFailReason,
            IntPtr pReserved);
    }

    /// <summary>
    /// Marshals to 40 bytes: a 36-byte DOT11_SSID followed by the peer limit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS
    {
        public DOT11_SSID hostedNetworkSSID;
        public uint dwMaxNumberOfPeers;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_PEER_STATE
    {
        /// <summary>
        /// The 6-byte MAC is followed by 2 bytes of padding so the 4-byte state aligns at offset 8,
        /// which makes each entry 12 bytes.
        /// </summary>
        public DOT11_MAC_ADDRESS PeerMacAddress;
        public WLAN_HOSTED_NETWORK_PEER_AUTH_STATE PeerAuthState;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_SECURITY_SETTINGS
    {
        public DOT11_AUTH_ALGORITHM dot11AuthAlgo;
        public DOT11_CIPHER_ALGORITHM dot11CipherAlgo;
    }

    /// <summary>
    /// The fields after HostedNetworkState hold meaningful values only while the network is active.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_STATUS
    {
        public WLAN_HOSTED_NETWORK_STATE HostedNetworkState;
        public Guid IPDeviceID;
        /// <summary>
        /// Starts at offset 20, after the 4-byte state and the 16-byte Guid; 2 padding bytes then
        /// put dot11PhyType at offset 28.
        /// </summary>
        public DOT11_MAC_ADDRESS wlanHostedNetworkBSSID;
        public DOT11_PHY_TYPE dot11PhyType;
        public uint ulChannelFrequency;
        /// <summary>
        /// Counts the entries of the peer array that starts at offset 40; when the count is 0,
        /// PeerList[0] holds nothing meaningful.
        /// </summary>
        public uint dwNumberOfPeers;
        /// <summary>
        /// Declared with one element, so Marshal.PtrToStructure fills in only the first peer; peer
        /// i must be read at offset 40 + 12 * i, for example the third peer at 64.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public WLAN_HOSTED_NETWORK_PEER_STATE[] PeerList;
    }

    /// <summary>
    /// NotificationSource and NotificationCode together decide how the dwDataSize bytes at pData
    /// are to be read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_NOTIFICATION_DATA
    {
        public WLAN_NOTIFICATION_SOURCE NotificationSource;
        public uint NotificationCode;
        public Guid InterfaceGuid;
        public uint dwDataSize;
        /// <summary>
        /// The pointer sits at offset 28 in a 32-bit process and at offset 32 in a 64-bit one,
        /// where it is aligned to 8 bytes.
        /// </summary>
        public IntPtr pData;
    }
}
