/*
 * Binds a broadcast-enabled UDP socket to a local endpoint, reads datagrams on a background thread
 * and raises OnReceive for each one. Send replies through the same socket, and Close ends the
 * reading loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Melvolin.Framework.Core.Sensor.Connector.Modular.Udp
{
    /// <summary>
    /// UDP监听（WiFi传感器搜索用）：收到的数据连同来源端点通过OnReceive送出
    /// </summary>
    public class UdpServerProxy
    {
        public delegate void OnReceiveHandler(IPEndPoint remoteEP, byte[] data);

        public event OnReceiveHandler OnReceive;

        private readonly IPEndPoint localIpPoint;

        private UdpClient udpClient;

        public UdpServerProxy(IPEndPoint localIpPoint)
        {
            this.localIpPoint = localIpPoint;
        }

        public void Open()
        {
            udpClient = new UdpClient();
            // Address reuse must be set before Bind to take effect; it lets other sockets share
            // the port.
            udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udpClient.EnableBroadcast = true;
            udpClient.Client.Bind(localIpPoint);
            // The thread keeps its own reference, so Close setting the field to null does not
            // affect it. Closing the socket makes Receive throw, which ends the loop.
            var client = udpClient;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                        byte[] data = client.Receive(ref remoteEP);
                        // Runs on the reading thread, not the caller's.
                        OnReceive?.Invoke(remoteEP, data);
                    }
                }
                catch (Exception)
                {
                    // 已关闭
                }
            })
            { IsBackground = true }.Start();
        }

        public void Send(byte[] data, IPEndPoint remoteEP)
        {
            udpClient.Send(data, data.Length, remoteEP);
        }

        public void Close()
        {
            udpClient?.Close();
            udpClient = null;
        }
    }
}
