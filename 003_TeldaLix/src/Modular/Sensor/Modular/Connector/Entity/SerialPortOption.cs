/*
 * Lists the baud rates offered for a serial port, not sorted, with 9600 as the default and a DTR
 * flag that starts false.
 */
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    public class SerialPortOption
    {
        public List<int> SupportBauds { get; set; } = new List<int>() { 921600,38400,9600, 115200, 460800 };

        public int DefaultBaud { get; set; } = 9600;

        public bool DTREnable { get; set; }
    }
}
