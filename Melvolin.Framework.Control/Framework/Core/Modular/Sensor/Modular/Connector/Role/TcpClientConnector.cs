/*
 * Wraps a TcpClientConfig as a connector: construction registers the TCP-client connect type and
 * this config on CoreConnect, and GetConfig returns the same instance.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    /// <summary>
    /// TCP客户端连接器
    /// </summary>
    public class TcpClientConnector : CoreConnector
    {
        private readonly TcpClientConfig config;

        public TcpClientConnector(TcpClientConfig config)
        {
            this.config = config;
            // The connect type is set first, then the matching config slot; GetConfig still
            // returns the field, not what CoreConnect holds.
            CoreConnect.SetConnectType(ConnectType.TCPClient);
            CoreConnect.Config.TcpClientConfig = config;
        }

        public override IConnectConfig GetConfig()
        {
            return config;
        }
    }
}
