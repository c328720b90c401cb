/*
 * Reads adapter settings from WMI's Win32_NetworkAdapterConfiguration into a snapshot in _moc,
 * taken by the constructor and replaced only by ReManagementClass. GetNetCards and GetProperty
 * both walk that snapshot, so adapter changes show only after ReManagementClass runs again;
 * GetProperty finds an adapter by the same Description text that GetNetCards lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace IPSwitcher
{
    /// <summary>
    /// 描    述：通过 WMI 读取网卡配置
    /// </summary>
    public class IPSwitcher
    {
        private ManagementObjectCollection _moc;

        public IPSwitcher()
        {
            ReManagementClass();
        }

        /// <summary>
        /// 重新读取网卡配置
        /// </summary>
        public void ReManagementClass()
        {
            _moc = new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances();
        }

        /// <summary>
        /// 启用了 IP 的网卡
        /// </summary>
        public string[] GetNetCards()
        {
            var cards = new List<string>();
            foreach (ManagementObject mo in _moc)
            {
                if ((bool)mo["IPEnabled"])
                {
                    cards.Add(mo["Description"].ToString());
                }
            }
            return cards.ToArray();
        }

        /// <summary>
        /// 是不是 IP 地址
        /// </summary>
        public static bool IsIP(string ip)
        {
            var parts = ip.Split('.');
            return parts.Length == 4 && parts.All(p => p.Length >= 1 && p.Length <= 3
                                                       && p.All(c => c >= '0' && c <= '9')
                                                       && int.Parse(p) <= 255);
        }

        /// <summary>
        /// 网卡的当前配置：一个 IP、子网掩码、网关，两个 DNS，没有的为空串
        /// </summary>
        public Property GetProperty(string netcardName)
        {
            var pro = new Property();
            foreach (ManagementObject mo in _moc)
            {
                // The first adapter with a matching Description wins; an unknown name leaves all
                // four lists empty before padding.
                if (mo["Description"].ToString() == netcardName)
                {
                    pro.Ip.AddRange(mo["IPAddress"] as string[] ?? new string[0]);
                    pro.SubnetMask.AddRange(mo["IPSubnet"] as string[] ?? new string[0]);
                    pro.Gateway.AddRange(mo["DefaultIPGateway"] as string[] ?? new string[0]);
                    pro.Dns.AddRange(mo["DNSServerSearchOrder"] as string[] ?? new string[0]);
                    break;
                }
            }
            // Padding lets callers read Ip[0], SubnetMask[0], Gateway[0], Dns[0] and Dns[1]
            // without checking counts; a missing value reads as "".
            Pad(pro.Ip, 1);
            Pad(pro.SubnetMask, 1);
            Pad(pro.Gateway, 1);
            Pad(pro.Dns, 2);
            return pro;
        }

        private static void Pad(List<string> list, int count)
        {
            while (list.Count < count)
            {
                list.Add("");
            }
        }
    }
}
