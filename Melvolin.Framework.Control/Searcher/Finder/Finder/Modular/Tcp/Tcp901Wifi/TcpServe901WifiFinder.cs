/*
 * Listens for devices by running a TCP server on port 1399 for a search window and turning each
 * first reply into a device model. OnStart opens the server and waits up to ten seconds, or until
 * OnStop sets Stoping. It then leaves the server lingering briefly and clears Searching. OnStop
 * spins on Searching, so it returns only after OnStart has finished. Replies arrive through
 * TcpServer_OnReceive, which filters them by header bytes, drops names already in findDeviceList
 * and reports each new device with a TcpServerConnector aimed at the sender.
 */
using Melvolin.Searcher.Finder.Finder.Base.TcpServe;
using Melvolin.Searcher.Finder.Finder.Modular.Tcp.Tcp901Wifi.Entity;
using System;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using System.Net;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Sensor.Connector.Modular.Tcp;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using System.Diagnostics;

namespace Melvolin.Searcher.Finder.Finder.Modular.Tcp.Tcp901Wifi
{
    /// <summary>
    /// Tcp901Wifi搜索仪
    /// </summary>
    public class TcpServe901WifiFinder : TcpServeFinder<TcpServe901WifiFino>
    {
        /// <summary>
        /// Set for the whole of OnStart and cleared on each of its exits; IsOpen reports it and
        /// OnStop waits on it.
        /// </summary>
        private volatile bool Searching = false;

        public bool Stoping { get; private set; } = false;

        public Lang DeviceFoundSuccessTips { get; private set; } = new Lang
        {
            ZHCN = "找到设备 {0}",
            EN = "Find the device {0}"
        };

        /// <summary>
        /// Device names already reported in the current search; cleared at each start so the same
        /// device can be found again in the next search.
        /// </summary>
        List<string> findDeviceList = new List<string>();

        /// <summary>
        /// Used both for the listening server and as the local endpoint in each found device's
        /// connector config.
        /// </summary>
        int port = 1399;

        /// <summary>
        /// Server from the previous search, still open for its grace period; it is swapped
        /// atomically so that exactly one party closes it.
        /// </summary>
        private TcpServerProxy lingeringServer;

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

            // Closes a previous search's server that is still lingering, before the same port is
            // bound again. Nulling the field makes that server's timer thread fail its
            // CompareExchange, so it is not closed twice.
            Interlocked.Exchange(ref lingeringServer, null)?.Close();

            IPEndPoint localIpPoint = new IPEndPoint(IPAddress.Any, port);
            var tcpServer = new TcpServerProxy(localIpPoint);
            try
            {
                tcpServer.Open();
            }
            catch (Exception e)
            {
                // Clearing Searching here keeps a later OnStop from spinning forever on a search
                // that never opened; the exception is only written to debug output.
                Searching = false;
                Debug.WriteLine(e);
                return;
            }

            // Removing before adding keeps exactly one subscription on this server.
            tcpServer.OnReceive -= TcpServer_OnReceive;
            tcpServer.OnReceive += TcpServer_OnReceive;



            // 100 sleeps of 100 ms give a window of about 10 s; setting Stoping ends it at the
            // next check.
            for (int i = 0; i < 100 && !Stoping; i++)
            {
                Thread.Sleep(100);
            }

            // The server stays open for another 5 s on a background thread, so late replies can
            // still arrive after IsOpen already reports false, unless a new search closes it first.
            lingeringServer = tcpServer;
            // The timer thread closes the server only if lingeringServer still holds this exact
            // instance, so a newer search that already took and closed it wins.
            new Thread(() => {
                Thread.Sleep(5000);
                if (Interlocked.CompareExchange(ref lingeringServer, null, tcpServer) == tcpServer)
                {
                    tcpServer.Close();
                }
            })
            { IsBackground = true }.Start();
            Searching = false;
        }

        private void TcpServer_OnReceive(EndPoint remoteEP, byte[] data)
        {
            string strData = Encoding.Default.GetString(data);
            // Only replies longer than 12 bytes whose first two bytes are 0x57 and 0x54 count;
            // anything else is ignored without a log.
            if (data.Length > 12 && data[0] == 0x57 && data[1] == 0x54)
            {
                // The first 12 characters are both the device name and the dedupe key; e.g. a
                // 20-byte reply and a later 15-byte reply sharing those characters give one
                // device.
                string deviceName = strData.Substring(0, 12);
                if (findDeviceList.Contains(deviceName))
                {
                    return;
                }
                findDeviceList.Add(deviceName);

                var localIpPoint = new IPEndPoint(IPAddress.Any, port);

                // The model key is the name plus "_Tcp", and the display name is the bare name.
                var dm = DeviceModelFactory.CreateDeviceModel(deviceName + "_Tcp", deviceName, option.DeviceOption);

                var config = new TcpServerConfig
                {
                    IPEndPoint = localIpPoint,
                    RemoteEP = remoteEP
                };

                dm.Connector = new TcpServerConnector(config);
                InvokeOnFoundDevice(dm);
                InvokeSearchLog(DeviceFoundSuccessTips.ToString(), deviceName);
            }
        }
    }
}
