using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Melvolin.Framework.Core.Sensor.Connector.Modular.Tcp
{
    /// <summary>
    /// TCP监听（WiFi传感器搜索用）：接受连进来的设备，收到的数据连同来源端点通过OnReceive送出
    /// </summary>
    public class TcpServerProxy
    {
        public delegate void OnReceiveHandler(EndPoint remoteEP, byte[] data);

        public event OnReceiveHandler OnReceive;

        private readonly IPEndPoint localIpPoint;

        private TcpListener listener;

        private readonly List<Socket> clients = new List<Socket>();

        public TcpServerProxy(IPEndPoint localIpPoint)
        {
            this.localIpPoint = localIpPoint;
        }

        public void Open()
        {
            listener = new TcpListener(localIpPoint);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            var server = listener;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Socket client = server.AcceptSocket();
                        lock (clients)
                        {
                            clients.Add(client);
                        }
                        new Thread(() => Receive(client)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception)
                {
                    // 已关闭
                }
            })
            { IsBackground = true }.Start();
        }

        private void Receive(Socket client)
        {
            var buffer = new byte[1024];
            try
            {
                EndPoint remoteEP = client.RemoteEndPoint;
                int len;
                while ((len = client.Receive(buffer)) > 0)
                {
                    OnReceive?.Invoke(remoteEP, buffer.Take(len).ToArray());
                }
            }
            catch (Exception)
            {
                // 断开
            }
            lock (clients)
            {
                clients.Remove(client);
            }
            client.Close();
        }

        public void Close()
        {
            listener?.Stop();
            listener = null;
            lock (clients)
            {
                clients.ForEach(o => o.Close());
                clients.Clear();
            }
        }
    }
}
