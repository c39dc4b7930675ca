/*
 * Wraps a UdpConfig as a connector: construction registers the UDP connect type and stores this
 * config in CoreConnect's UdpClientConfig slot, and GetConfig returns it.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    /// <summary>
    /// UDP连接器
    /// </summary>
    public class UdpConnector : CoreConnector
    {
        private readonly UdpConfig config;

        public UdpConnector(UdpConfig config)
        {
            this.config = config;
            // The type is set before the config slot is filled, matching the other connectors.
            CoreConnect.SetConnectType(ConnectType.UDP);
            CoreConnect.Config.UdpClientConfig = config;
        }

        public override IConnectConfig GetConfig()
        {
            return config;
        }
    }
}
