/*
 * Transport kinds a MelvolinCoreConnect can be switched to with SetConnectType.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface
{
    /// <summary>
    /// 连接方式
    /// </summary>
    public enum ConnectType
    {
        SerialPort,
        BLE,
        TCPClient,
        TCPServer,
        UDP
    }
}
