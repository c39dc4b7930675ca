/*
 * Default connection settings: a default id, a multi-connection flag that is off unless set, and
 * serial-port and CAN option objects created fresh for each instance.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    public class ConnectionOption
    {

        public string DefaultId { get; set; }

        public bool IsMulti { get; set; } = false;
        //默认串口配置
        public SerialPortOption SerialPortOption { get; set; } = new SerialPortOption();

        //默认can配置
        public CanOption canOption { get; set; } = new CanOption();
    }
}
