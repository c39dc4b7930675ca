/*
 * Searches for 901 WiFi devices over UDP. OnStart binds a UdpServerProxy on local port 1399 and,
 * for about 3 s, sends a text probe for each local IPv4 address to port 9250, both by broadcast
 * and to every address in that address's /24. Replies reach UdpServer_OnReceive, which turns each
 * new device into a DeviceModel with a UdpConnector and reports it. OnStop sets Stoping and blocks
 * until OnStart clears Searching. The server stays open for 5 s more, unless the next OnStart
 * closes it first.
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
    /// Melvolin 901 WiFi产品搜索仪
    /// </summary>
    public class Udp901WifiFinder : UdpFinder<Udp901WifiFino>
    {
        /// <summary>
        /// Volatile because OnStop polls it from another thread.
        /// </summary>
        private volatile bool Searching = false;

        /// <summary>
        /// Set by OnStop and read by the probe loop, which checks it before each 100 ms step, so a
        /// stop takes effect within one step.
        /// </summary>
        public bool Stoping { get; private set; } = false;

        public Lang DeviceFoundSuccessTips { get; private set; } = new Lang
        {
            ZHCN = "找到设备 {0}",
            EN = "Find the device {0}"
        };

        /// <summary>
        /// Keys of devices already reported in this search. OnStart clears it, so the same device
        /// is reported again in a later search.
        /// </summary>
        List<string> findDeviceList = new List<string>();

        int port = 1399;
        /// <summary>
        /// Probes go to this port, while replies are expected at the local port above.
        /// </summary>
        int clientPort = 9250;

        /// <summary>
        /// Server from the previous search that is still waiting for late replies.
        /// </summary>
        private UdpServerProxy lingeringServer;

        public override bool IsOpen()
        {
            return Searching;
        }

        /// <summary>
        /// 停止搜索
        /// </summary>
        public override void OnStop()
        {
            // Blocks the caller for up to about one probe step plus the sends already under way,
            // and never longer than the whole probe phase.
            Stoping = true;
            while(Searching)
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

            // The previous server is closed before the new one binds port 1399, so the old one
            // does not still hold the port.
            var previousServer = Interlocked.Exchange(ref lingeringServer, null);
            previousServer?.Close();

            IPEndPoint localIpPoint = new IPEndPoint(IPAddress.Any, port);
            var udpServer = new UdpServerProxy(localIpPoint);
            try
            {
                udpServer.Open();
            }
            catch(Exception e)
            {
                // Searching is cleared before the return, so the wait in OnStop ends and IsOpen
                // reports false.
                Searching = false;
                System.Diagnostics.Debug.WriteLine(e);
                return;
            }
           
            // The handler is attached to this search's own server, so each server gets it only
            // once.
            udpServer.OnReceive += UdpServer_OnReceive;

           

            // About 3 s of probing at 100 ms steps. In each step every local address is broadcast
            // and its whole /24 is also polled.
            for (int i = 0; i < 30 && !Stoping; i++)
            {
                Thread.Sleep(100);

                // The address list is read again in every step, so an interface that comes up
                // during the search is probed too. An empty list sends nothing in that step.
                string[] localIps = GetLocalIpList();
                foreach (var localIp in localIps)
                {
                    var data = Encoding.Default.GetBytes("MELVOLIN" + localIp + "\r\n");
                    // A failed send is only logged, so one unreachable target does not end the
                    // search.
                    try
                    {
                        udpServer.Send(data, new IPEndPoint(IPAddress.Broadcast, clientPort));
                    }
                    catch(Exception e)
                    {
                        System.Diagnostics.Debug.WriteLine(e);
                    }
                  
                    // Unicast polls reach devices that the broadcast may not reach.
                    var POLL_IPs = GetPollList(localIp);

                    for (int j = 0; j < POLL_IPs.Count; j++)
                    {
                        try
                        {
                            udpServer.Send(data, new IPEndPoint(IPAddress.Parse(POLL_IPs[j]), clientPort));
                        }
                        catch (Exception e)
                        {
                            System.Diagnostics.Debug.WriteLine(e);
                        }
                    }
                }
            }

            // The server closes 5 s after probing ends, so replies still in flight can register
            // devices.
            lingeringServer = udpServer;
            new Thread(()=>{
                Thread.Sleep(5000);
                // The server is closed only if the field still holds it. If a newer OnStart has
                // already taken it through Exchange, that OnStart has closed it and this thread
                // does nothing.
                if (Interlocked.CompareExchange(ref lingeringServer, null, udpServer) == udpServer)
                {
                    udpServer.Close();
                }
            })
            { IsBackground = true }.Start();
            // Searching is cleared only after the close timer starts, so OnStop can return while
            // this server may still accept replies for up to 5 s.
            Searching = false;
        }

        private List<string> GetPollList(string ip)
        {
            List<string> pollIpList = new List<string>();

            var prefix = ip.Remove(ip.LastIndexOf('.'));
            for (int i = 0; i < 255; i++)
            {
                var newIp = prefix + "." + i.ToString();
                pollIpList.Add(newIp);
            }
            return pollIpList;
        }

        private void UdpServer_OnReceive(IPEndPoint remoteEP, byte[] data)
        {
            string strData = Encoding.Default.GetString(data);
            // Replies must be longer than 12 bytes and start with 0x57 0x54. The 12-character
            // prefix is used as the key, so each device is reported once per search.
            if (data.Length > 12 && data[0]==0x57 && data[1] == 0x54)
            {
                string deviceName = strData.Substring(0, 12);
                if(findDeviceList.Contains(deviceName))
                {
                    return;
                }
                findDeviceList.Add(deviceName);

                var localIpPoint = new IPEndPoint(IPAddress.Any, port);

                // The model key adds "_UDP" to the 12-character prefix, while the display name is
                // the prefix alone.
                var dm = DeviceModelFactory.CreateDeviceModel(deviceName + "_UDP", deviceName, option.DeviceOption);
               
                // The sender's endpoint becomes the remote end, so the connector addresses the
                // device at the endpoint its reply came from.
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

        private string[] GetLocalIpList()
        {
            List<string> IpList = new List<string>();
            string hostname = Dns.GetHostName();
            IPAddress[] ipadrlist = Dns.GetHostAddresses(hostname);
            foreach (IPAddress ipa in ipadrlist)
            {
                if(ipa.AddressFamily == AddressFamily.InterNetwork)
                {
                    IpList.Add(ipa.ToString());
                }
            }
            return IpList.ToArray();
        }
    }
}
