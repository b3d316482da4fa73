/*
 * Declares local copies of two NETCON enumerations, one for the status of a network connection and
 * one for the public or private side of connection sharing.
 * Also declares the NETCONLib COM interfaces that NetSharingService calls, with only the members it
 * calls, in vtable order; slots it never calls are skipped with _VtblGap placeholders.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
namespace NETCONLib
{
    /// <summary>
    /// TypeIdentifier lets the runtime treat this enum as the same type as the COM library's, so
    /// members must keep their implicit order: NCS_DISCONNECTED is 0 and NCS_CREDENTIALS_REQUIRED
    /// is 12.
    /// </summary>
    [TypeIdentifier("43e734ca-043d-4a70-9a2c-a8f254063d91", "NETCONLib.tagNETCON_STATUS")]
    public enum tagNETCON_STATUS
    {
        NCS_DISCONNECTED,
        NCS_CONNECTING,
        NCS_CONNECTED,
        NCS_DISCONNECTING,
        NCS_HARDWARE_NOT_PRESENT,
        NCS_HARDWARE_DISABLED,
        NCS_HARDWARE_MALFUNCTION,
        NCS_MEDIA_DISCONNECTED,
        NCS_AUTHENTICATING,
        NCS_AUTHENTICATION_SUCCEEDED,
        NCS_AUTHENTICATION_FAILED,
        NCS_INVALID_ADDRESS,
        NCS_CREDENTIALS_REQUIRED
    }

    [TypeIdentifier("43e734ca-043d-4a70-9a2c-a8f254063d91", "NETCONLib.tagSHARINGCONNECTIONTYPE")]
    public enum tagSHARINGCONNECTIONTYPE
    {
        ICSSHARINGTYPE_PUBLIC,
        ICSSHARINGTYPE_PRIVATE
    }

    [TypeIdentifier("43e734ca-043d-4a70-9a2c-a8f254063d91", "NETCONLib.tagNETCON_MEDIATYPE")]
    public enum tagNETCON_MEDIATYPE
    {
        NCM_NONE,
        NCM_DIRECT,
        NCM_ISDN,
        NCM_LAN,
        NCM_PHONE,
        NCM_TUNNEL,
        NCM_PPPOE,
        NCM_BRIDGE,
        NCM_SHAREDACCESSHOST_LAN,
        NCM_SHAREDACCESSHOST_RAS
    }

    /// <summary>
    /// The default interface of the NetSharingManager coclass (CLSID
    /// 5C63C1AD-3956-4FF8-8486-40034758315B), INetSharingManager.
    /// </summary>
    [ComImport, Guid("C08956B7-1CD3-11D1-B1C5-00805FC1270E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface NetSharingManager
    {
        /// <summary>
        /// SharingInstalled, EnumPublicConnections and EnumPrivateConnections.
        /// </summary>
        void _VtblGap1_3();

        [IndexerName("INetSharingConfigurationForINetConnection")]
        INetSharingConfiguration this[[In, MarshalAs(UnmanagedType.Interface)] INetConnection pNetConnection]
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        INetSharingEveryConnectionCollection EnumEveryConnection
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetConnectionProps get_NetConnectionProps([In, MarshalAs(UnmanagedType.Interface)] INetConnection pNetConnection);
    }

    [ComImport, Guid("33C4643C-7811-46FA-A89A-768597BD7223"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INetSharingEveryConnectionCollection : IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("C08956A1-1CD3-11D1-B1C5-00805FC1270E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetConnection
    {
    }

    [ComImport, Guid("F4277C95-CE5B-463D-8167-5662D9BCAA72"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INetConnectionProps
    {
        string Guid
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        string Name
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        string DeviceName
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        tagNETCON_STATUS Status
        {
            [DispId(4)]
            get;
        }

        tagNETCON_MEDIATYPE MediaType
        {
            [DispId(5)]
            get;
        }

        uint Characteristics
        {
            [DispId(6)]
            get;
        }
    }

    [ComImport, Guid("C08956B6-1CD3-11D1-B1C5-00805FC1270E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INetSharingConfiguration
    {
        bool SharingEnabled
        {
            [DispId(1)]
            get;
        }

        tagSHARINGCONNECTIONTYPE SharingConnectionType
        {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        void DisableSharing();

        [DispId(4)]
        void EnableSharing([In] tagSHARINGCONNECTIONTYPE Type);
    }
}
