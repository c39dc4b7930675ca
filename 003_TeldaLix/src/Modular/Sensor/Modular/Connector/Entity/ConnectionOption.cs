/*
 * Bundles a per-instance SerialPortOption, an IsMulti flag that starts false, and a DefaultId
 * string.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    public class ConnectionOption
    {
        public SerialPortOption SerialPortOption { get; set; } = new SerialPortOption();

        public bool IsMulti { get; set; } = false;

        public string DefaultId { get; set; }
    }
}
