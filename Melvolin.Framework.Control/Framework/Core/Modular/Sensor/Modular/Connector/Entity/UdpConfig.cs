using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    /// <summary>
    /// UDP连接参数（localIpPoint 本地监听、remoteIpPoint 设备）
    /// </summary>
    public class UdpConfig : UdpClientConfig, IConnectConfig
    {
    }
}
