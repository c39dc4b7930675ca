/*
 * Carries the device name and MAC address used to open a Windows Bluetooth LE connection.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Sensor.Connector.Entity
{
    /// <summary>
    /// Windows蓝牙连接参数
    /// </summary>
    public class WinBleConfig : IConnectConfig
    {
        public string DeviceName { get; set; }

        public string Mac { get; set; }
    }
}
