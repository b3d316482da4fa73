/*
 * Static helpers for MAC address formatting, pointer-to-struct marshalling, and enum-to-label
 * lookup in a resource class.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using WirelessAccessPoint.InteropServices;
using System.Reflection;

namespace WirelessAccessPoint.Core
{
    public static class Extensions
    {
        public static string ToStringMacAddress(this DOT11_MAC_ADDRESS dot11MacAddress)
        {
            // Each byte becomes two upper-case hex digits joined by hyphens, so the bytes 00, 1A
            // and FF give 00-1A-FF.
            return String.Join("-", dot11MacAddress.ucDot11MacAddress.Select(b => b.ToString("X2")));
        }

        public static string ToStringMacAddress(this byte[] byteArray, int length)
        {
            return String.Join("-", byteArray.Take(length).Select(b => b.ToString("X2")));
        }

        public static T ToStructure<T>(this IntPtr pointer)
        {
            return (T)Marshal.PtrToStructure(pointer, typeof(T));
        }

        public static string ToLabel<T>(this Enum value)
        {
            // A null nullable enum boxes to null, so an unset value gives an empty label.
            if (value == null)
            {
                return String.Empty;
            }

            // A value with no matching property, such as a combined flags value whose name
            // contains commas, falls back to its plain name.
            var property = typeof(T).GetProperty(value.ToString(),
                BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (property != null)
            {
                return property.GetValue(typeof(T), null) as string;
            }
            else
            {
                return value.ToString();
            }
        }
    }
}
