/*
 * Prints a console table of MAC, IP address and netmask for each address on adapters that are up
 * and have at least one unicast address. Only adapters whose type name is exactly "Ethernet" or
 * starts with "Wireless" are included. IPv6 link-local addresses are skipped. Each row follows a
 * line giving the adapter name and description.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;  

namespace TalsaVia
{
    public class ListNetworkInterfaceInfo     
    {
        public void ShowNetworkInterfaceInfo()
        {
            // Right-aligned columns of 8 and 18 characters for the titles; data rows use 13 and
            // 18.
            Console.WriteLine("{0,8:S}{1,18:S}{2,18:S}", "MAC", "IP", "Netmask");
            Console.WriteLine("===================================================");
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                // Matches on the enum's name text, so only the plain Ethernet type and wireless
                // types such as Wireless80211 qualify.
                bool useful = adapter.NetworkInterfaceType.ToString().Equals("Ethernet") ||
                    adapter.NetworkInterfaceType.ToString().StartsWith("Wireless");
                if (useful)
                {
                    IPInterfaceProperties tcpipProperties = adapter.GetIPProperties();
                    if (adapter.OperationalStatus == OperationalStatus.Up && tcpipProperties.UnicastAddresses.Count > 0)
                    {
                        for (int i = 0; i < tcpipProperties.UnicastAddresses.Count; i++)
                        {
                            // IPv4 addresses and non-link-local IPv6 addresses both produce a row.
                            if (!tcpipProperties.UnicastAddresses[i].Address.IsIPv6LinkLocal)
                            {
                                PhysicalAddress adapterMAC = adapter.GetPhysicalAddress();
                                string adapterName = adapter.Name;
                                string adapterDescription = adapter.Description;
                                string adapterIPAddress = tcpipProperties.UnicastAddresses[i].Address.ToString();
                                string adapterAddressMask = tcpipProperties.UnicastAddresses[i].IPv4Mask.ToString();
                                Console.WriteLine(adapterName + ":" + adapterDescription);
                                Console.WriteLine("{0,13:S}{1,18:S}{2,18:S}", adapterMAC, adapterIPAddress, adapterAddressMask);
                            }
                        }
                    }
                }
            }
        }
    }
}
