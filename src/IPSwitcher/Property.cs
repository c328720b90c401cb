/*
 * Holds one network profile: adapter, addressing with its DHCP flag, DNS with its automatic flag,
 * and proxy settings. The four lists have no setters and are filled in place, as GetProperty does.
 */
using System.Collections.Generic;

namespace IPSwitcher
{
    /// <summary>
    /// 描    述：网卡配置
    /// </summary>
    public class Property
    {
        public string Name { get; set; }

        public string NetcardName { get; set; }

        public bool DHCPEnabled { get; set; }

        public List<string> Ip { get; } = new List<string>();

        public List<string> SubnetMask { get; } = new List<string>();

        public List<string> Gateway { get; } = new List<string>();

        public bool AutoDNS { get; set; }

        public List<string> Dns { get; } = new List<string>();

        public bool proxy_enable { get; set; }

        public string proxy_ip { get; set; }

        public string proxy_port { get; set; }
    }
}
