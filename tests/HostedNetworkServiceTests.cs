/*
 * Drives HostedNetworkService through Enable, Disable and Update and checks the
 * HostedNetworkContext that Update returns. Enable takes the SSID and pass phrase. Update fills
 * ActiveHostedNetwork and HostedNetworkPeers and copies the active settings into the HostedNetwork
 * passed in as the selection. A failing call surfaces as an Exception whose message names the
 * function, the error code and the reason. xUnit builds a new class instance for each test, so
 * each test gets its own service object.
 */
using System;
using System.IO;
using System.Linq;
using WirelessAccessPoint.InteropServices;
using WirelessAccessPoint.Model;
using WirelessAccessPoint.Resources;
using WirelessAccessPoint.Services;
using Xunit;

namespace WirelessAccessPoint.Tests
{
    /// <summary>
    /// Runs the service against the stand-in in stubs/winapi.c, which holds one hosted network per
    /// process, so these tests stay in one class and each sets the state it needs.
    /// </summary>
    public class HostedNetworkServiceTests
    {
        private readonly HostedNetworkService service = new HostedNetworkService();

        [Fact]
        public void StartMakesTheNetworkActiveWithItsSettings()
        {
            // Only the SSID and pass phrase are given; the peer limit of 100, RSNA-PSK and CCMP
            // asserted below come back from the query, not from this input.
            this.service.Enable(new HostedNetwork { SSID = "MyAccessPoint", PassPhrase = "correcthorse" });
            var selected = new HostedNetwork();

            // Update writes into the object it is given: that object comes back as
            // SelectedHostedNetwork and receives the active SSID and pass phrase.
            var context = this.service.Update(selected);

            var active = context.ActiveHostedNetwork;
            Assert.Equal(WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active, active.HostedNetworkState);
            Assert.Equal("MyAccessPoint", active.SSID);
            Assert.Equal(100u, active.MaxNumberOfPeers);
            Assert.Equal("correcthorse", active.PassPhrase);
            Assert.Equal(DOT11_AUTH_ALGORITHM.DOT11_AUTH_ALGO_RSNA_PSK, active.AuthAlgorithm);
            Assert.Equal(DOT11_CIPHER_ALGORITHM.DOT11_CIPHER_ALGO_CCMP, active.CipherAlgorithm);
            // BSSID is six upper-case hex pairs joined by hyphens, the same format as
            // ToStringMacAddress.
            Assert.Matches("^([0-9A-F]{2}-){5}[0-9A-F]{2}$", active.BSSID);
            Assert.Same(selected, context.SelectedHostedNetwork);
            Assert.Equal("MyAccessPoint", selected.SSID);
            Assert.Equal("correcthorse", selected.PassPhrase);
        }

        [Fact]
        public void PeersGetTheirAddressFromTheArpTable()
        {
            var arp = Path.GetTempFileName();
            // Only the first of the two peer MACs set below has a row here, so peers[1] is
            // expected to end with no address.
            File.WriteAllText(arp,
                "IP address       HW type     Flags       HW address            Mask     Device\n" +
                "192.168.137.23   0x1         0x2         3c:a9:f4:11:22:33     *        wlan0\n");
            Environment.SetEnvironmentVariable("WLAN_STUB_ARP", arp);
            // Lower-case, colon-separated MACs are expected back upper-case and hyphen-joined, in
            // the listed order.
            Environment.SetEnvironmentVariable("WLAN_STUB_PEERS", "3c:a9:f4:11:22:33,3c:a9:f4:44:55:66");
            try
            {
                this.service.Enable(new HostedNetwork { SSID = "MyAccessPoint", PassPhrase = "correcthorse" });

                var peers = this.service.Update(new HostedNetwork()).HostedNetworkPeers;

                Assert.Equal(new[] { "3C-A9-F4-11-22-33", "3C-A9-F4-44-55-66" }, peers.Select(p => p.PeerMacAddress));
                Assert.All(peers, p => Assert.Equal(WLAN_HOSTED_NETWORK_PEER_AUTH_STATE.wlan_hosted_network_peer_state_authenticated, p.PeerAuthState));
                Assert.Equal("192.168.137.23", peers[0].PeerIPAddressString);
                Assert.Null(peers[1].PeerIPAddress);
            }
            finally
            {
                // Cleared in finally, so the other tests in this class run without these variables
                // even when an assertion fails.
                Environment.SetEnvironmentVariable("WLAN_STUB_PEERS", null);
                Environment.SetEnvironmentVariable("WLAN_STUB_ARP", null);
                File.Delete(arp);
            }
        }

        [Fact]
        public void StopLeavesTheNetworkIdleWithNoPeers()
        {
            this.service.Enable(new HostedNetwork { SSID = "MyAccessPoint", PassPhrase = "correcthorse" });
            // Disable after Enable must leave the state idle and the peer list empty.
            this.service.Disable();

            var context = this.service.Update(new HostedNetwork());

            Assert.Equal(WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_idle, context.ActiveHostedNetwork.HostedNetworkState);
            Assert.Empty(context.HostedNetworkPeers);
        }

        [Fact]
        public void AFailingCallThrowsWithFunctionMessageAndReason()
        {
            var error = Assert.Throws<Exception>(() =>
                this.service.Enable(new HostedNetwork { SSID = "MyAccessPoint", PassPhrase = "1234567" }));

            Assert.Contains(MessageResource.CommandNotExecuteMessage, error.Message);
            Assert.Contains("WlanHostedNetworkSetSecondaryKey", error.Message);
            Assert.Contains("Error 87.", error.Message);
            Assert.Contains("wlan_hosted_network_reason_bad_parameters", error.Message);
        }
    }
}
