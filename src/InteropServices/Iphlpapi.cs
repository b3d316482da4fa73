/*
 * Declares the IPv4 ARP table types and GetIpNetTable, which pair hardware addresses with IP
 * addresses. The usual call pattern is twice: first with a small size, which returns
 * ERROR_INSUFFICIENT_BUFFER and sets pdwSize, then with a buffer that large.
 */
using System;
using System.Runtime.InteropServices;
namespace WirelessAccessPoint.InteropServices
{
    public enum MIB_IPNET_TYPE : uint
    {
        MIB_IPNET_TYPE_OTHER = 1,
        MIB_IPNET_TYPE_INVALID = 2,
        MIB_IPNET_TYPE_DYNAMIC = 3,
        MIB_IPNET_TYPE_STATIC = 4
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIB_IPNETROW
    {
        public uint dwIndex;
        public uint dwPhysAddrLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] bPhysAddr;
        public uint dwAddr;
        public MIB_IPNET_TYPE dwType;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIB_IPNETTABLE
    {
        public uint dwNumEntries;
        /// <summary>
        /// Only the first row is marshaled; row i lies at 4 + 24 * i, for example row 2 at 52.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public MIB_IPNETROW[] table;
    }

    public static class Iphlpapi
    {
        [DllImport("Iphlpapi.dll", CharSet = CharSet.Auto, SetLastError = false)]
        public static extern uint GetIpNetTable(
            IntPtr pIpNetTable,
            ref uint pdwSize,
            bool bOrder);
    }
}
