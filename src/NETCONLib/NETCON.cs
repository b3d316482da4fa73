/*
 * Declares local copies of two NETCON enumerations, one for the status of a network connection and
 * one for the public or private side of connection sharing.
 */
using System.Runtime.InteropServices;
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
}
