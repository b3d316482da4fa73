/*
 * Reads and changes Internet Connection Sharing through the NETCONLib COM interfaces. Each public
 * method creates the sharing manager and walks every connection it enumerates, fetching each one's
 * properties and sharing configuration. Update turns them into NetSharing models, Enable turns
 * sharing on for the hosted network and the chosen public connection, and Disable turns it off
 * everywhere. Every COM object obtained is released in nested finally blocks, per connection
 * inside the loop and for the collection and manager after it, so references are dropped even when
 * a call throws.
 */
using System;
using System.Linq;
using WirelessAccessPoint.Model;
using WirelessAccessPoint.Core;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using WirelessAccessPoint.Resources;
using NETCONLib;
using System.Net.Sockets;

namespace WirelessAccessPoint.Services
{
    public class NetSharingService
    {
        /// <summary>
        /// Builds a fresh snapshot; the passed selection is kept unless a connection is found
        /// already sharing publicly, in which case that connection replaces it.
        /// </summary>
        public NetSharingContext Update(NetSharing selectedPublicNetSharing)
        {
            var netSharingContext = new NetSharingContext();
            netSharingContext.SelectedPublicNetSharing = selectedPublicNetSharing;

            NetSharingManager    manager     = null;
            INetSharingEveryConnectionCollection connections = null;
            try
            {
                // Creates the COM class for this class ID and casts it to NetSharingManager;
                // Enable and Disable use the same ID.
                manager = (NetSharingManager)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("5C63C1AD-3956-4FF8-8486-40034758315B")));
                connections = manager.EnumEveryConnection;
                foreach (INetConnection connection in connections)
                {
                    INetConnectionProps property = null;
                    INetSharingConfiguration configuration = null;
                    try
                    {
                        property = manager.get_NetConnectionProps(connection);
                        configuration = manager[connection];

                        // IPv4 addresses come from the .NET network interface whose Id string
                        // equals the connection's Guid string; with no such interface the array is
                        // empty, not null.
                        var netSharing = new NetSharing
                        {
                            GUID = property.Guid,
                            Name = property.Name,
                            DeviceName = property.DeviceName,
                            Characteristics = property.Characteristics,
                            Status = property.Status,
                            MediaType = property.MediaType,
                            SharingEnabled = configuration.SharingEnabled,
                            SharingConnectionType = configuration.SharingConnectionType,
                            IPAddresses = NetworkInterface.GetAllNetworkInterfaces()
                                .Where(n => n.Id == property.Guid)
                                .SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(u => u.Address))
                                .Where(a => a.AddressFamily == AddressFamily.InterNetwork)
                                .ToArray()
                        };

                        if (configuration.SharingEnabled)
                        {
                            // A connection marked private becomes the active private side; if
                            // several are, the last one enumerated wins.
                            if (configuration.SharingConnectionType == tagSHARINGCONNECTIONTYPE.ICSSHARINGTYPE_PRIVATE)
                            {
                                netSharingContext.ActivePrivateNetSharing = netSharing;
                            }

                            // A public connection both records the active public side and
                            // overrides the caller's selection, so the selection reflects what is
                            // really shared.
                            if (configuration.SharingConnectionType == tagSHARINGCONNECTIONTYPE.ICSSHARINGTYPE_PUBLIC)
                            {
                                netSharingContext.ActivePublicNetSharing = netSharing;
                                netSharingContext.SelectedPublicNetSharing = netSharing;
                            }
                        }

                        // Every connection is listed, shared or not, in enumeration order.
                        netSharingContext.NetSharings.Add(netSharing);
                    }
                    finally
                    {
                        // Released in reverse order of acquisition; the helper skips any that
                        // stayed null because an earlier call threw.
                        this.ReleaseComObject(configuration);
                        this.ReleaseComObject(property);
                        this.ReleaseComObject(connection);
                    }
                }
            }
            finally
            {
                this.ReleaseComObject(connections);
                this.ReleaseComObject(manager);
            }

            return netSharingContext;
        }

        /// <summary>
        /// Does not turn anything off first, so connections other than the two matches keep their
        /// current sharing state.
        /// </summary>
        public void Enable(HostedNetwork activeHostedNetwork, NetSharing selectedPublicNetSharing)
        {
            NetSharingManager    manager     = null;
            INetSharingEveryConnectionCollection connections = null;
            try
            {
                manager = (NetSharingManager)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("5C63C1AD-3956-4FF8-8486-40034758315B")));
                connections = manager.EnumEveryConnection;
                foreach (INetConnection connection in connections)
                {
                    INetConnectionProps property = null;
                    INetSharingConfiguration configuration = null;
                    try
                    {
                        property = manager.get_NetConnectionProps(connection);
                        configuration = manager[connection];

                        // DeviceID is compared with the parsed Guid value, so case and brace
                        // differences in the string don't matter; Guid.Parse throws
                        // FormatException on an unreadable string.
                        if (activeHostedNetwork.DeviceID == Guid.Parse(property.Guid))
                        {
                            configuration.EnableSharing(tagSHARINGCONNECTIONTYPE.ICSSHARINGTYPE_PRIVATE);
                        }

                        // The public side is matched by exact comparison of the two GUID strings,
                        // unlike the parsed comparison above.
                        if (selectedPublicNetSharing.GUID == property.Guid)
                        {
                            configuration.EnableSharing(tagSHARINGCONNECTIONTYPE.ICSSHARINGTYPE_PUBLIC);
                        }
                    }
                    finally
                    {
                        this.ReleaseComObject(configuration);
                        this.ReleaseComObject(property);
                        this.ReleaseComObject(connection);
                    }
                }
            }
            finally
            {
                this.ReleaseComObject(connections);
                this.ReleaseComObject(manager);
            }
        }

        /// <summary>
        /// Calls DisableSharing on every enumerated connection, whether or not it was sharing.
        /// </summary>
        public void Disable()
        {
            NetSharingManager    manager     = null;
            INetSharingEveryConnectionCollection connections = null;
            try
            {
                manager = (NetSharingManager)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("5C63C1AD-3956-4FF8-8486-40034758315B")));
                connections = manager.EnumEveryConnection;
                foreach (INetConnection connection in connections)
                {
                    INetConnectionProps property = null;
                    INetSharingConfiguration configuration = null;
                    try
                    {
                        property = manager.get_NetConnectionProps(connection);
                        configuration = manager[connection];

                        configuration.DisableSharing();
                    }
                    finally
                    {
                        this.ReleaseComObject(configuration);
                        this.ReleaseComObject(property);
                        this.ReleaseComObject(connection);
                    }
                }
            }
            finally
            {
                this.ReleaseComObject(connections);
                this.ReleaseComObject(manager);
            }
        }

        /// <summary>
        /// Marshal.ReleaseComObject decrements the runtime wrapper's reference count; null is
        /// skipped because variables stay null when acquisition fails early.
        /// </summary>
        private void ReleaseComObject(object o)
        {
            if (o != null)
            {
                Marshal.ReleaseComObject(o);
            }
        }
    }
}
