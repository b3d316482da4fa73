/*
 * Holds the hosted network state for binding: the selected settings, the active hosted network
 * and its connected peers. Each setter stores a new value and raises a change notification only
 * when that value differs from the stored one.
 */
using System.Collections.ObjectModel;
using WirelessAccessPoint.Core;

namespace WirelessAccessPoint.Model
{
    public class HostedNetworkContext : ModelBase
    {
        private HostedNetwork selectedHostedNetwork;
        public HostedNetwork SelectedHostedNetwork
        {
            get
            {
                return selectedHostedNetwork;
            }

            set
            {
                if (value != selectedHostedNetwork)
                {
                    selectedHostedNetwork = value;
                    OnPropertyChanged(() => SelectedHostedNetwork);
                }
            }
        }

        private HostedNetwork activeHostedNetwork;
        public HostedNetwork ActiveHostedNetwork
        {
            get
            {
                // Created on first read, so the service can fill it in straight away.
                if (activeHostedNetwork == null)
                {
                    activeHostedNetwork = new HostedNetwork();
                    OnPropertyChanged(() => ActiveHostedNetwork);
                }
                return activeHostedNetwork;
            }
        }

        private ObservableCollection<HostedNetworkPeer> hostedNetworkPeers;
        public ObservableCollection<HostedNetworkPeer> HostedNetworkPeers
        {
            get
            {
                // Created on first read, so callers never get null.
                if (hostedNetworkPeers == null)
                {
                    hostedNetworkPeers = new ObservableCollection<HostedNetworkPeer>();
                    OnPropertyChanged(() => HostedNetworkPeers);
                }
                return hostedNetworkPeers;
            }
        }
    }
}
