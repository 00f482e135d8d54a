/*
 * Extension methods for subnet tests. GetNetworkAddress ANDs each address byte with the matching
 * mask byte. IsInSameSubnet compares the two resulting network addresses.
 */
using System;
using System.Net;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public static class IPAddressExtensions
    {
        public static IPAddress GetNetworkAddress(this IPAddress ipAddress, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = ipAddress.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            // An IPv4 address has 4 bytes and an IPv6 address has 16, so mixing the two families
            // throws.
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
            {
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");
            }

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (byte)(ipAdressBytes[i] & subnetMaskBytes[i]);
            }

            return new IPAddress(broadcastAddress);
        }

        public static bool IsInSameSubnet(this IPAddress ipAddress, IPAddress ipAddressOther, IPAddress subnetMask)
        {
            IPAddress address2 = ipAddressOther.GetNetworkAddress(subnetMask);
            IPAddress address1 = ipAddress.GetNetworkAddress(subnetMask);

            return address2.Equals(address1);
        }
    }
}
