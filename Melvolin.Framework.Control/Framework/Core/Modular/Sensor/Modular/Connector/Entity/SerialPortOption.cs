/*
 * Plain holders for serial and CAN link options: lists of offered baud rates, a DTR flag and a CAN
 * flag that are both off by default, and a default serial baud of 9600. Each instance gets its own
 * lists, so editing one never changes another.
 */
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    public class SerialPortOption
    {
        //串口支持的波特率
        public List<int> SupportBauds { get; set; } = new List<int> { 921600, 38400, 9600, 115200, 460800 };

        public bool DTREnable { get; set; } = false;

        public int DefaultBaud { get; set; } = 9600;
    }

    public class CanOption
    {

        //can支持的波特率
        public List<int> SupportCanBauds { get; set; } = new List<int> { 250000, 1000000, 800000, 500000, 400000, 200000, 125000, 100000, 80000, 50000, 40000, 20000, 10000, 5000, 3000 };

        public bool IsCan { get; set; } = false;
    }
}
