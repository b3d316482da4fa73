/*
 * Checks the text the models build for display: labels looked up from the resources by enum value,
 * MAC and IP address text, the newline-joined sharing addresses, and that NetSharing equality and
 * hash code follow the GUID alone.
 */
using System.Collections.Generic;
using System.Net;
using WirelessAccessPoint.Core;
using WirelessAccessPoint.InteropServices;
using WirelessAccessPoint.Model;
using Xunit;

namespace WirelessAccessPoint.Tests
{
    /// <summary>
    /// The texts the window shows for the models.
    /// </summary>
    public class DisplayTextTests
    {
        [Fact]
        public void LabelsComeFromTheResourceElseTheNameElseEmpty()
        {
            var network = new HostedNetwork
            {
                HostedNetworkState = WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active,
                PhyType = DOT11_PHY_TYPE.dot11_phy_type_dsss,
            };

            // The active state has a resource entry, so its label is "Active"; dsss has no entry
            // in the PHY resource, so PhyTypeString falls back to the enum member name, and a
            // NetSharing with no status gives the empty string.
            Assert.Equal("Active", network.HostedNetworkStateString);
            Assert.Equal("dot11_phy_type_dsss", network.PhyTypeString);
            Assert.Equal("", new NetSharing().StatusString);
        }

        [Fact]
        public void MacAddressIsUpperCaseHexJoinedByHyphens()
        {
            // Each byte becomes two upper-case hex digits, so 0x0B gives "0B" and not "B", and
            // 0xFF gives "FF".
            var mac = new DOT11_MAC_ADDRESS { ucDot11MacAddress = new byte[] { 0x00, 0x1A, 0xFF, 0x0B, 0xC4, 0x7E } };

            Assert.Equal("00-1A-FF-0B-C4-7E", mac.ToStringMacAddress());
        }

        [Fact]
        public void PeerWithoutAddressShowsEmptyText()
        {
            Assert.Equal("", new HostedNetworkPeer().PeerIPAddressString);
        }

        [Fact]
        public void PeerAnnouncesItsAddressTextWhenTheAddressChanges()
        {
            var peer = new HostedNetworkPeer();
            var announced = new List<string>();
            // Records every change notification, so the test can see that setting PeerIPAddress
            // also notifies for the derived PeerIPAddressString, which a binding needs in order to
            // refresh.
            peer.PropertyChanged += (sender, e) => announced.Add(e.PropertyName);

            peer.PeerIPAddress = IPAddress.Parse("192.168.137.23");

            Assert.Contains("PeerIPAddressString", announced);
        }

        [Fact]
        public void SharingShowsOneAddressALine()
        {
            var sharing = new NetSharing { IPAddresses = new[] { IPAddress.Parse("192.168.137.1"), IPAddress.Parse("10.0.0.5") } };

            // Addresses are joined by a bare \n in input order with no trailing newline; no
            // addresses gives the empty string.
            Assert.Equal("192.168.137.1\n10.0.0.5", sharing.IPAddressesString);
            Assert.Equal("", new NetSharing().IPAddressesString);
        }

        [Fact]
        public void SharingsAreEqualByGuid()
        {
            var one = new NetSharing { GUID = "{5C63C1AD-0000-0000-0000-000000000001}", Name = "Wi-Fi" };
            // Name differs between one and same to show that it takes no part in equality; other
            // differs from one only in its GUID.
            var same = new NetSharing { GUID = "{5C63C1AD-0000-0000-0000-000000000001}", Name = "Ethernet" };
            var other = new NetSharing { GUID = "{5C63C1AD-0000-0000-0000-000000000002}", Name = "Wi-Fi" };

            Assert.True(one.Equals(same));
            Assert.Equal(one.GetHashCode(), same.GetHashCode());
            Assert.False(one.Equals(other));
        }
    }
}
