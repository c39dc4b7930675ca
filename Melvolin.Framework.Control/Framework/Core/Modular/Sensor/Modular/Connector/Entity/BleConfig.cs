/*
 * Holds the MAC address used to open a BLE connection; it starts empty rather than null.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    public class BleConfig
    {
        public string MacAddr { get; set; } = "";
    }
}
