/*
 * Describes one device connected to the hosted network, for binding: its MAC address, IP address
 * and authentication state. Each value is stored in a backing field and announced through
 * ModelBase only when it changes. Two read-only properties format these for display: the IP
 * address as text with an empty fallback, and the auth state as a resource label via ToLabel.
 */
namespace WirelessAccessPoint.Model
{
    using System;
    using System.Linq.Expressions;
    using System.Net;
    using WirelessAccessPoint.Core;
    using WirelessAccessPoint.InteropServices;

    /// <summary>
    /// hosted network peer model
    /// </summary>
    public class HostedNetworkPeer : ModelBase
    {
        #region Private

        private string peerMacAddress;
        /// <summary>
        /// Stays null until an address is assigned; PeerIPAddressString turns null into an empty
        /// string.
        /// </summary>
        private IPAddress peerIPAddress;
        private WLAN_HOSTED_NETWORK_PEER_AUTH_STATE? peerAuthState;
        #endregion


        #region Public Properties

        /// <summary>
        /// peer mac address
        /// </summary>
        public string PeerMacAddress
        {
            get { return this.peerMacAddress; }
            set
            {
                if (value != this.peerMacAddress)
                {
                    this.peerMacAddress = value;
                    this.OnPropertyChanged(() => this.PeerMacAddress);
                }
            }
        }

        /// <summary>
        /// peer ip address
        /// </summary>
        public IPAddress PeerIPAddress
        {
            get { return this.peerIPAddress; }
            set
            {
                // IPAddress does not overload the equality operator, so this compares references:
                // a new instance holding the same address still counts as a change and notifies.
                if (value != this.peerIPAddress)
                {
                    this.peerIPAddress = value;
                    this.OnPropertyChanged(() => this.PeerIPAddress);
                    // PeerIPAddressString is derived from this value and has no setter, so it is
                    // announced here too.
                    this.OnPropertyChanged(() => this.PeerIPAddressString);
                }
            }
        }

        /// <summary>
        /// peer auth state
        /// </summary>
        public WLAN_HOSTED_NETWORK_PEER_AUTH_STATE? PeerAuthState
        {
            get { return this.peerAuthState; }
            set
            {
                if (value != this.peerAuthState)
                {
                    this.peerAuthState = value;
                    this.OnPropertyChanged(() => this.PeerAuthState);
                    // PeerAuthStateString is derived from this value and has no setter, so it is
                    // announced here too.
                    this.OnPropertyChanged(() => this.PeerAuthStateString);
                }
            }
        }
        #endregion

        #region Public readonly Properties

        /// <summary>
        /// peer ip address string
        /// </summary>
        public string PeerIPAddressString
        {
            get
            {
                if (this.PeerIPAddress != null)
                    return this.PeerIPAddress.ToString();

                return String.Empty;
            }
        }

        /// <summary>
        /// peer auth state string
        /// </summary>
        public string PeerAuthStateString
        {
            // The label is recomputed on each read; the nullable state is passed to ToLabel as is,
            // so the null case is handled there.
            get { return this.PeerAuthState.ToLabel<Resources.WlanHostedNetworkPeerAuthStateResource>(); }
        }
        #endregion
    }
}
