/*
 * Finds devices on the local network by UDP broadcast. Start opens a UDP endpoint on port 1399
 * and, every 100 ms for up to 30 rounds, broadcasts "MELVOLIN" plus each local IPv4 address to
 * port 9250. Replies go to UdpClient_OnReceive, which adds each new device once, keyed on the
 * first 12 characters of the reply. Each device gets a UdpConnector that pairs the same local
 * endpoint with the sender's endpoint. Stop raises a flag that the send loop checks and then waits
 * for Start to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Searcher.Utils;
using Melvolin.Framework.Core.Sensor.Connector.Modular.Udp;

namespace Melvolin.Framework.Core.Searcher.Roles
{
    /// <summary>
    /// WIFI UDP 广播 搜索器
    /// </summary>
    public class WifiUdpSearcher : ISearcher
    {
        /// <summary>
        /// 搜索成功提示
        /// </summary>
        public Lang DeviceFoundSuccessTips { get; private set; } = new Lang() { ZHCN = "找到设备 {0}", EN = "Find the device {0}" };
        /// <summary>
        /// 是否正在搜索
        /// </summary>
        private bool Searching = false;
        /// <summary>
        /// 是否停止搜索
        /// </summary>
        public bool Stoping { get; private set; } = false;
        /// <summary>
        /// 已经找到的wifi设备列表
        /// </summary>
        private List<string> findDeviceList = new List<string>();
        /// <summary>
        /// 本地IP地址和端口
        /// </summary>
        private IPEndPoint localIpPoint = new IPEndPoint(IPAddress.Any, 1399);
        /// <summary>
        /// 本机是否搜索中
        /// </summary>
        /// <returns></returns>
        public override bool IsSearching()
        {
            return Searching;
        }

        /// <summary>
        /// 停止搜索
        /// </summary>
        public override void Stop()
        {
            // Waits in 1 ms steps until Start clears Searching, so a call during a search blocks
            // until the current round ends. If no search is running, it returns at once.
            Stoping = true;
            while (Searching)
            {
                Thread.Sleep(1);
            }
        }
        /// <summary>
        /// 启动搜索
        /// </summary>
        protected override void Start()
        {
            Searching = true;
            Stoping = false;
            findDeviceList.Clear(); 

            UdpServerProxy udpServerProxy = new UdpServerProxy(localIpPoint);
            udpServerProxy.Open();
            // The handler is attached after Open, so only replies received after this line are
            // handled.
            udpServerProxy.OnReceive += UdpClient_OnReceive;

            // 发送搜索数据，最多 30 次，每次间隔 100 毫秒
            for (int i = 0; i < 30 && !Stoping; i++)
            {
                Thread.Sleep(100);
                // The local addresses are read again each round, so an adapter that comes up
                // during the search is included.
                string[] localIps = GetLocalIpList();
                foreach (var localIp in localIps)
                {
                    byte[] dataToSend = Encoding.Default.GetBytes("MELVOLIN" + localIp + "\r\n");
                    udpServerProxy.Send(dataToSend, new IPEndPoint(IPAddress.Broadcast, 9250));
                }
            }

            udpServerProxy.Close();
            this.Searching = false;
        }

        /// <summary>
        /// 收到数据
        /// </summary>
        /// <param name="remoteEP"></param>
        /// <param name="data"></param>
        private void UdpClient_OnReceive(IPEndPoint remoteEP, byte[] data)
        {
            string msg = Encoding.Default.GetString(data);

            // A reply must be longer than 12 bytes and start with 'W','T'; its first 12 characters
            // are used as the device's key and name.
            if (data.Length > 12)
            {
                if (data[0] == 'W' && data[1] == 'T')
                {
                    string mac = msg.Substring(0, 12);
                    if (findDeviceList.Contains(mac))
                    {
                        return;
                    }
                    findDeviceList.Add(mac);
                    DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(mac, this.SearcherOption);
                    this.ResultList.Add(deviceModel);
                    UdpConfig udpConfig = new UdpConfig()
                    {
                        localIpPoint = this.localIpPoint,
                        remoteIpPoint = remoteEP,
                    };
                    deviceModel.Connector = new UdpConnector(udpConfig);
                    this.InvokeSearchLog(this.DeviceFoundSuccessTips.ToString(), mac);
                }
            }
        }

        /// <summary>
        /// 获取本地IP列表
        /// </summary>
        /// <returns></returns>
        private string[] GetLocalIpList()
        {
            // Only IPv4 addresses are kept, since each one is sent as text in the broadcast.
            List<string> localIps = new List<string>();
            string hostName = Dns.GetHostName();
            IPAddress[] addresses = Dns.GetHostAddresses(hostName);
            foreach (IPAddress ip in addresses)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    localIps.Add(ip.ToString());
                }
            }
            return localIps.ToArray();
        }
    }
}
