/*
 * Holds one network connection's details as read from Internet Connection Sharing: identity, type,
 * status, sharing state and IPv4 addresses. Every setter stores a value and raises a change
 * notification only when the value differs. A setter whose value feeds a display string also
 * raises that string's notification, so bound labels refresh together with their source.
 * MediaTypeString and StatusString turn the enum values into localized labels through ToLabel, and
 * IPAddressesString joins the addresses. Equality and the hash code use only GUID, so an instance
 * from one enumeration matches its counterpart from a later one.
 */
using System;
using System.Linq;
using System.Net;
using WirelessAccessPoint.Resources;
using NETCONLib;
using WirelessAccessPoint.Core;
namespace WirelessAccessPoint.Model
{
    public class NetSharing : ModelBase
    {
        private string guid;

        public string GUID
        {
            get { return this.guid; }
            set
            {
                if (value != this.guid)
                {
                    this.guid = value;
                    this.OnPropertyChanged(() => this.GUID);
                }
            }
        }

        private string name;

        public string Name
        {
            get { return this.name; }
            set
            {
                if (value != this.name)
                {
                    this.name = value;
                    this.OnPropertyChanged(() => this.Name);
                }
            }
        }

        private string deviceName;

        public string DeviceName
        {
            get { return this.deviceName; }
            set
            {
                if (value != this.deviceName)
                {
                    this.deviceName = value;
                    this.OnPropertyChanged(() => this.DeviceName);
                }
            }
        }

        private uint? characteristics;

        public uint? Characteristics
        {
            get { return this.characteristics; }
            set
            {
                if (value != this.characteristics)
                {
                    this.characteristics = value;
                    this.OnPropertyChanged(() => this.Characteristics);
                }
            }
        }

        /// <summary>
        /// Nullable so an instance can exist before a connection's type is known; a null value
        /// gives an empty MediaTypeString.
        /// </summary>
        private tagNETCON_MEDIATYPE? mediaType;

        public tagNETCON_MEDIATYPE? MediaType
        {
            get { return this.mediaType; }
            set
            {
                if (value != this.mediaType)
                {
                    this.mediaType = value;
                    this.OnPropertyChanged(() => this.MediaType);
                    // MediaTypeString has no field of its own, so it is announced here whenever
                    // its source changes.
                    this.OnPropertyChanged(() => this.MediaTypeString);
                }
            }
        }

        private tagNETCON_STATUS? status;

        public tagNETCON_STATUS? Status
        {
            get { return this.status; }
            set
            {
                if (value != this.status)
                {
                    this.status = value;
                    this.OnPropertyChanged(() => this.Status);
                    this.OnPropertyChanged(() => this.StatusString);
                }
            }
        }

        private bool? sharingEnabled;

        public bool? SharingEnabled
        {
            get { return this.sharingEnabled; }
            set
            {
                if (value != this.sharingEnabled)
                {
                    this.sharingEnabled = value;
                    this.OnPropertyChanged(() => this.SharingEnabled);
                }
            }
        }

        private tagSHARINGCONNECTIONTYPE? sharingConnectionType;

        public tagSHARINGCONNECTIONTYPE? SharingConnectionType
        {
            get { return this.sharingConnectionType; }
            set
            {
                if (value != this.sharingConnectionType)
                {
                    this.sharingConnectionType = value;
                    this.OnPropertyChanged(() => this.SharingConnectionType);
                }
            }
        }

        /// <summary>
        /// Compared by reference in the setter: assigning a new array with the same addresses still
        /// raises both notifications.
        /// </summary>
        private IPAddress[] ipAddresses;

        public IPAddress[] IPAddresses
        {
            get { return this.ipAddresses; }
            set
            {
                if (value != this.ipAddresses)
                {
                    this.ipAddresses = value;
                    this.OnPropertyChanged(() => this.IPAddresses);
                    this.OnPropertyChanged(() => this.IPAddressesString);
                }
            }
        }

        /// <summary>
        /// Looks up a static property on NetconMediaTypeResource named after the enum value, and
        /// falls back to the value's own name when no such property exists.
        /// </summary>
        public string MediaTypeString
        {
            get { return this.MediaType.ToLabel<NetconMediaTypeResource>(); }
        }

        public string StatusString
        {
            get { return this.Status.ToLabel<NetconStatusResource>(); }
        }

        /// <summary>
        /// Places one address per line; no array or an empty one gives an empty string, and two
        /// addresses give two lines with no trailing newline.
        /// </summary>
        public string IPAddressesString
        {
            get { return this.IPAddresses == null ? String.Empty : String.Join("\n", this.IPAddresses.Select(i => i.ToString())); }
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as NetSharing);
        }

        /// <summary>
        /// Two instances are equal when their GUID strings match, including when both are null.
        /// </summary>
        public bool Equals(NetSharing other)
        {
            return other != null && this.GUID == other.GUID;
        }

        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares, with 0 for a null GUID, so equal
            // instances always share a hash.
            return this.GUID != null ? this.GUID.GetHashCode() : 0;
        }
    }
}
