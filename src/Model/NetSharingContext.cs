/*
 * Holds the connection-sharing state for binding: the selected public connection, the active
 * public and private connections, and the list of connections. Each setter stores a new value and
 * raises a change notification only when that value differs from the stored one.
 */
using System.Collections.ObjectModel;
using WirelessAccessPoint.Core;

namespace WirelessAccessPoint.Model
{
    public class NetSharingContext : ModelBase
    {
        private NetSharing selectedPublicNetSharing;
        public NetSharing SelectedPublicNetSharing
        {
            get
            {
                return selectedPublicNetSharing;
            }

            set
            {
                // Assigning a value that compares equal to the stored one leaves it unchanged and
                // raises no notification, so bound views are not refreshed for nothing.
                if (value != selectedPublicNetSharing)
                {
                    selectedPublicNetSharing = value;
                    OnPropertyChanged(() => SelectedPublicNetSharing);
                }
            }
        }

        private NetSharing activePublicNetSharing;
        public NetSharing ActivePublicNetSharing
        {
            get
            {
                return activePublicNetSharing;
            }

            set
            {
                if (value != activePublicNetSharing)
                {
                    activePublicNetSharing = value;
                    OnPropertyChanged(() => ActivePublicNetSharing);
                }
            }
        }

        private NetSharing activePrivateNetSharing;
        public NetSharing ActivePrivateNetSharing
        {
            get
            {
                return activePrivateNetSharing;
            }

            set
            {
                if (value != activePrivateNetSharing)
                {
                    activePrivateNetSharing = value;
                    OnPropertyChanged(() => ActivePrivateNetSharing);
                }
            }
        }

        private ObservableCollection<NetSharing> netSharings;
        public ObservableCollection<NetSharing> NetSharings
        {
            get
            {
                // Created on first read, so callers never get null. There is no setter, so this
                // one instance stays for the object's lifetime and bindings follow its items
                // through collection-change events.
                if (netSharings == null)
                {
                    netSharings = new ObservableCollection<NetSharing>();
                    // Raised inside the getter on the first read, so listeners hear of the
                    // collection as soon as anything asks for it.
                    OnPropertyChanged(() => NetSharings);
                }
                return netSharings;
            }
        }
    }
}
