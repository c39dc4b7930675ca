using System.IO.Ports;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;

namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
    /// <summary>
    /// 串口工具: 按波特率的应答等待时间, 串口列表
    /// </summary>
    public static class SerialPortUtils
    {
        /// <summary>
        /// 发送后等待应答的毫秒数 (慢波特率等得更久)
        /// </summary>
        public static int GetBaudAutoDelay(int baud)
        {
            return SPModbus16Searcher.GetBaudAutoDelay(baud);
        }

        /// <summary>
        /// Modbus 应答等待: the base wait plus the time a 48-register reply (101 bytes, 10 bits each)
        /// takes on the line
        /// </summary>
        public static int GetModbusAutoDelay(int baud)
        {
            return GetBaudAutoDelay(baud) + (baud > 0 ? 101 * 10 * 1000 / baud : 0);
        }

        /// <summary>
        /// 本机串口名, 排序
        /// </summary>
        public static string[] GetPortNames()
        {
            return SerialPort.GetPortNames().Distinct().OrderBy(p => p).ToArray();
        }

        /// <summary>
        /// 能打开的 (未被占用的) 串口名
        /// </summary>
        public static string[] GetUnoccupiedPortNames()
        {
            return GetPortNames().Where(name =>
            {
                try
                {
                    using (SerialPort port = new SerialPort(name))
                    {
                        port.Open();
                        port.Close();
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }).ToArray();
        }
    }
}
