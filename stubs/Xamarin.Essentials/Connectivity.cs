/*
 * Stand-in for Xamarin.Essentials' Connectivity, whose served build throws outside a phone. It
 * answers from this machine's network interfaces: Internet when a non-loopback interface is up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public enum ConnectionProfile { Unknown, Bluetooth, Cellular, Ethernet, WiFi }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> profiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = profiles;
        }

        public NetworkAccess NetworkAccess { get; }
        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        static IEnumerable<NetworkInterface> Attive => NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);

        public static NetworkAccess NetworkAccess => Attive.Any() ? NetworkAccess.Internet : NetworkAccess.Local;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles => Attive
            .Select(n => n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? ConnectionProfile.WiFi : ConnectionProfile.Ethernet)
            .Distinct().ToList();

        // Mono closes its netlink socket when the last handler leaves, with a receive still pending
        // on it; a socket opened later on the same descriptor then loses its data. Listen once.
        static Connectivity() => NetworkChange.NetworkAddressChanged += Cambiata;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        static void Cambiata(object sender, EventArgs e) =>
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess, ConnectionProfiles));
    }
}
