using System.Linq;
using System.Net.NetworkInformation;

namespace Pelretro.Extension
{
    public static class MACAdressProvider
    {
        /// <summary>
        /// The address of this machine's first physical network adapter (no loopback, tunnel or
        /// adapter without an address), as hex digits; empty when there is none.
        /// </summary>
        public static string GetMACAdress()
        {
            var adapter = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(networkInterface =>
                networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel
                && networkInterface.GetPhysicalAddress().GetAddressBytes().Length == 6);
            return adapter == null ? string.Empty : adapter.GetPhysicalAddress().ToString();
        }
    }
}
