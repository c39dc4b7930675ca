/*
 * Searches over UDP by broadcasting a request that carries each local IPv4 address, then turns
 * every new reply into a device model with a UdpConnector. OnStart opens a UDP server on port 1399
 * and broadcasts to port 9250 for up to 30 passes of 100 ms. Its finally block always closes the
 * server and clears Searching. OnStop sets Stoping and waits for Searching to drop, so it returns
 * after the socket is closed. UdpClient_OnReceive filters and deduplicates replies the same way as
 * the TCP finder, but keys models with "_Udp".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Sensor.Connector.Entity;
using Melvolin.Framework.Core.Sensor.Connector.Modular.Udp;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.Udp.Interfaces;
using Melvolin.Searcher.Finder.Finder.Modular.Udp.Udp901Wifi.Entity;

namespace Melvolin.Searcher.Finder.Finder.Modular.Udp.Udp901Wifi
{
    /// <summary>
    /// Wit旧版901 WiFi产品搜索仪
    /// </summary>
    public class UdpOld901WifiFinder : UdpFinder<UdpOld901WifiFino>
    {
        private volatile bool Searching = false;

        public bool Stoping { get; private set; } = false;

        public Lang DeviceFoundSuccessTips { get; private set; } = new Lang
        {
            ZHCN = "找到设备 {0}",
            EN = "Find the device {0}"
        };

        List<string> findDeviceList = new List<string>();

        /// <summary>
        /// Shared local endpoint: the search server binds it, and each found device's UdpConfig
        /// reuses it as its local point.
        /// </summary>
        System.Net.IPEndPoint localIpPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 1399);



        /// <summary>
        /// 是否搜索
        /// </summary>
        /// <returns></returns>
        public override bool IsOpen()
        {
            return Searching;
        }

        /// <summary>
        /// 停止搜索
        /// </summary>
        public override void OnStop()
        {
            Stoping = true;
            while (Searching)
            {
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// 开始搜索
        /// </summary>
        protected override void OnStart()
        {
            Searching = true;
            Stoping = false;

            findDeviceList.Clear();


            var udpClient = new UdpServerProxy(localIpPoint);
            try
            {
                udpClient.Open();
            }
            catch
            {
                // Searching is reset before rethrowing so that OnStop does not wait on a search
                // that never started; the open failure still reaches the caller.
                Searching = false;
                throw;
            }

            // The handler is attached to a fresh proxy on each start, so handlers do not pile up
            // across searches.
            udpClient.OnReceive += UdpClient_OnReceive;

            try
            {
                // At most 30 passes, about 3 s in all; each pass sleeps first and then broadcasts.
                // Stoping is checked only between passes.
                for (int i = 0; i < 30 && !Stoping; i++)
                {
                    Thread.Sleep(100);

                    // Local addresses are read again on every pass, so an interface that comes up
                    // mid-search is included. A host with two IPv4 addresses sends two datagrams
                    // per pass, up to 60 in all.
                    string[] localIps = GetLocalIpList();
                    foreach (var localIp in localIps)
                    {
                        var data = Encoding.Default.GetBytes("MELVOLIN" + localIp + "\r\n");
                        udpClient.Send(data, new IPEndPoint(IPAddress.Broadcast, 9250));
                    }
                }
            }
            finally
            {
                udpClient.Close();
                Searching = false;
            }
        }

        private void UdpClient_OnReceive(IPEndPoint remoteEP, byte[] data)
        {
            string strData = Encoding.Default.GetString(data);
            // Same acceptance rule as the TCP finder: more than 12 bytes starting with 0x57, 0x54.
            // The first 12 characters name the device, and a name already seen in this search is
            // dropped.
            if (data.Length > 12 && data[0] == 0x57 && data[1] == 0x54)
            {
                string deviceName = strData.Substring(0, 12);
                if (findDeviceList.Contains(deviceName))
                {
                    return;
                }
                findDeviceList.Add(deviceName);

                var dm = DeviceModelFactory.CreateDeviceModel(deviceName + "_Udp", deviceName, option.DeviceOption);

                var config = new UdpConfig
                {
                    localIpPoint = localIpPoint,
                    remoteIpPoint = remoteEP,
                };

                dm.Connector = new UdpConnector(config);
                InvokeOnFoundDevice(dm);
                InvokeSearchLog(DeviceFoundSuccessTips.ToString(), deviceName);
            }
        }

        /// <summary>
        /// Resolves the host's own name through DNS and keeps only IPv4 addresses, skipping IPv6
        /// entries; an empty result means that pass broadcasts nothing.
        /// </summary>
        private string[] GetLocalIpList()
        {
            List<string> IpList = new List<string>();
            string hostname = Dns.GetHostName();
            IPAddress[] ipadrlist = Dns.GetHostAddresses(hostname);
            foreach (IPAddress ipa in ipadrlist)
            {
                if (ipa.AddressFamily == AddressFamily.InterNetwork)
                {
                    IpList.Add(ipa.ToString());
                }
            }
            return IpList.ToArray();
        }
    }
}
