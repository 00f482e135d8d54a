/*
 * Checks whether the host runs in an expected environment. CheckEnvironment runs the network
 * check, which passes when any IPv4 address of the local host lies in one of the listed subnets.
 * Any failure is rethrown as a single exception with a prefixed message. CheckSubscription reads a
 * resource id from the 64-bit registry view and validates its path segments.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using Microsoft.Win32;

    public class Cloud
    {
        private static readonly string KeySubscription = "RDInfraAgent";

        private static readonly string[] Ids = new string[] { "00000000-0000-0000-0000-000000000000" };

        /// <summary>
        /// Each pair is a network address and its subnet mask, passed to IsInSameSubnet.
        /// </summary>
        private static readonly Tuple<IPAddress, IPAddress>[] Networks = new Tuple<IPAddress, IPAddress>[]
        {
            new Tuple<IPAddress, IPAddress>(IPAddress.Parse("10.255.6.0"), IPAddress.Parse("255.255.254.0")), 
            new Tuple<IPAddress, IPAddress>(IPAddress.Parse("10.255.4.0"), IPAddress.Parse("255.255.254.0")),
            new Tuple<IPAddress, IPAddress>(IPAddress.Parse("10.255.0.0"), IPAddress.Parse("255.255.252.0"))
        };

        public static void CheckEnvironment()
        {
            try
            {
                CheckNetwork();
            }
            catch (Exception exc)
            {
                // Only the message of the inner exception is kept; its type and stack trace are
                // not carried over.
                throw new Exception($"No cloud environment. {exc.Message}");
            }
        }

        private static void CheckSubscription()
        {
            try
            {
                // The 64-bit registry view is opened explicitly. A missing subkey yields null
                // through the null-conditional call and is caught by the check below.
                var value = (string)RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).
                    OpenSubKey($@"SOFTWARE\Microsoft\{KeySubscription}")?.GetValue("AzureResourceId");
                if (value == null)
                {
                    throw new Exception($"{KeySubscription} is not available.");
                }

                // A value of the form /subscriptions/id/... splits so that element 1 holds the
                // segment name and element 2 holds the id.
                var strValues = value.Split('/');
                if (strValues.Length < 3)
                {
                    throw new Exception($"The length is invalid. Length: {strValues.Length}");
                }
                if (strValues[1] != "subscriptions")
                {
                    throw new Exception($"The name is invalid. Name: {strValues[1]}");
                }
                if (!Ids.Contains(strValues[2]))
                {
                    throw new Exception($"The ID is invalid. ID: {strValues[2]}");
                }
            }
            catch (Exception exc)
            {
                // Exceptions thrown above are caught here and wrapped again, so the message
                // carries both prefixes.
                throw new Exception($"No valid subscription available. {exc.Message}");
            }
        }

        private static void CheckNetwork()
        {
            // Resolves the machine's own host name. A resolution error throws and is wrapped by
            // CheckEnvironment.
            var ipHost = Dns.GetHostEntry(Dns.GetHostName());
            // Only IPv4 addresses are tested; IPv6 addresses are ignored.
            if (!ipHost.AddressList.Where(item => item.AddressFamily == AddressFamily.InterNetwork).Any(IsInAllowedNetwork))
            {
                throw new Exception($"The network is invalid.");
            }
        }

        private static bool IsInAllowedNetwork(IPAddress ipAddress)
        {
            return Networks.Any(item => ipAddress.IsInSameSubnet(item.Item1, item.Item2));
        }
    }
}
