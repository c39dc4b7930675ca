using System.Net;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    /// <summary>
    /// Opening a TCP server fails while IPEndPoint is null.
    /// </summary>
    public class TcpServerConfig
    {
        //本地IP端点
        public IPEndPoint IPEndPoint;
    }
}
