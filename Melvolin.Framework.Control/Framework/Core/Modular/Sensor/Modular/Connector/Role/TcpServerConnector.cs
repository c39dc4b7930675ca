/*
 * Wraps a TcpServerConfig as a connector: construction registers the TCP-server connect type and
 * this config on CoreConnect, and GetConfig returns the same instance.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    /// <summary>
    /// TCP服务端连接器（设备作为客户端连进来）
    /// </summary>
    public class TcpServerConnector : CoreConnector
    {
        private readonly TcpServerConfig config;

        public TcpServerConnector(TcpServerConfig config)
        {
            this.config = config;
            // The connect type is set first, then the TcpServerConfig slot; GetConfig returns the
            // field, not CoreConnect's copy.
            CoreConnect.SetConnectType(ConnectType.TCPServer);
            CoreConnect.Config.TcpServerConfig = config;
        }

        public override IConnectConfig GetConfig()
        {
            return config;
        }
    }
}
