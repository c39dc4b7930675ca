/*
 * Wraps a TcpServer bound to a fixed local endpoint and re-raises each block of data it receives,
 * with the sender's endpoint, as OnReceive. Open and Close start and stop the server.
 */
using System.Net;
using System.Net.Sockets;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;

namespace Melvolin.Framework.Core.Sensor.Connector.Modular.Tcp
{
    /// <summary>
    /// TCP监听（WiFi传感器搜索用）：接受连进来的设备，收到的数据连同来源端点通过OnReceive送出
    /// （监听、接受和接收由TcpServer完成）
    /// </summary>
    public class TcpServerProxy
    {
        public delegate void OnReceiveHandler(EndPoint remoteEP, byte[] data);

        public event OnReceiveHandler OnReceive;

        private readonly IPEndPoint localIpPoint;

        private readonly TcpServer server = new TcpServer();

        public TcpServerProxy(IPEndPoint localIpPoint)
        {
            this.localIpPoint = localIpPoint;
            // The lambda reads OnReceive each time it runs, so subscribers added after
            // construction still get later data.
            server.ClientDataReceivedFrom += (remoteEP, data) => OnReceive?.Invoke(remoteEP, data);
        }

        public void Open()
        {
            // 等待接受的连接数不设限（与 TcpListener.Start() 相同）
            server.Open(localIpPoint, (int)SocketOptionName.MaxConnections);
        }

        public void Close()
        {
            server.CloseServer();
        }
    }
}
