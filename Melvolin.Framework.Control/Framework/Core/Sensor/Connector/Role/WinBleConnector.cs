/*
 * Configures the shared connector core for BLE using the MAC from a WinBleConfig, and hands that
 * same config back from GetConfig.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Sensor.Connector.Entity;

namespace Melvolin.Framework.Core.Sensor.Connector.Role
{
    /// <summary>
    /// Windows蓝牙连接器（按MAC地址连接BLE设备）
    /// </summary>
    public class WinBleConnector : CoreConnector
    {
        private readonly WinBleConfig config;

        public WinBleConnector(WinBleConfig config)
        {
            this.config = config;
            CoreConnect.SetConnectType(ConnectType.BLE);
            // Only the MAC is passed on; the device name stays in config and is returned by
            // GetConfig.
            CoreConnect.Config.BleConfig = new BleConfig() { MacAddr = config.Mac };
        }

        public override IConnectConfig GetConfig()
        {
            return config;
        }
    }
}
