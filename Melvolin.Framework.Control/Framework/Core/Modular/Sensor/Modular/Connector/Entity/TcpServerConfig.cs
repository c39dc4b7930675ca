using System.Net;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    /// <summary>
    /// Opening a TCP server fails while IPEndPoint is null.
    /// </summary>
    public class TcpServerConfig : IConnectConfig
    {
        //本地IP端点
        public IPEndPoint IPEndPoint;
        //远程端点 (the device the TCP finder heard from)
        public EndPoint RemoteEP;
    }
}
