/*
 * Two states a connection reports through GetConnectStatus.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface
{
    /// <summary>
    /// 连接状态
    /// </summary>
    public enum ConnectStatus
    {
        Opened,
        Closed
    }
}
