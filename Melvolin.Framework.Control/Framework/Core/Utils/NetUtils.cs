/*
 * Lists every address the DNS resolver returns for this machine's host name, IPv4 and IPv6 alike,
 * as strings in the returned order; a failed lookup throws from Dns.GetHostAddresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 网络工具类
    /// </summary>
    public class NetUtils
    {
        /// <summary>
        /// 获取本机所有IP
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllIP()
        {
            System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            int ipCount = ips.Length;
            List<String> ipList = new List<string>();
            for (int i = 0; i < ipCount; i++)
            {
                ipList.Add(ips[i].ToString());
            }
            return ipList.ToArray();
        }
    }
}
