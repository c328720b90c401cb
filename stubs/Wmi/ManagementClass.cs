// A stand-in for WMI's ManagementClass: serves Win32_NetworkAdapterConfiguration from this
// machine's interfaces through System.Net.NetworkInformation.
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            // Other paths throw, unlike the real class.
            if (_path != "Win32_NetworkAdapterConfiguration")
            {
                throw new NotSupportedException(_path);
            }
            var instances = new List<ManagementObject>();
            foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                var ip = ni.GetIPProperties();
                var v4 = ip.UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).ToArray();
                var mo = new ManagementObject();
                mo.Properties["Description"] = ni.Description;
                // IPEnabled here means an IPv4 address exists, and only IPv4 is listed; WMI means
                // TCP/IP is bound and lists IPv6 too.
                mo.Properties["IPEnabled"] = v4.Length > 0;
                mo.Properties["IPAddress"] = OrNull(v4.Select(a => a.Address.ToString()));
                mo.Properties["IPSubnet"] = OrNull(v4.Select(a => a.IPv4Mask.ToString()));
                mo.Properties["DefaultIPGateway"] = OrNull(ip.GatewayAddresses.Select(g => g.Address.ToString()));
                mo.Properties["DNSServerSearchOrder"] = OrNull(ip.DnsAddresses.Select(d => d.ToString()));
                instances.Add(mo);
            }
            return new ManagementObjectCollection(instances);
        }

        // WMI gives null, not an empty array, where an adapter has none.
        private static string[] OrNull(IEnumerable<string> values)
        {
            var array = values.ToArray();
            return array.Length > 0 ? array : null;
        }
    }
}
