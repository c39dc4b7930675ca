/*
 * Serial-port connector: the constructor switches its connection to serial port and gives it the
 * supplied config. Baud changes go to both the config and any port that is already open.
 */
using System.IO.Ports;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    /// <summary>
    /// 串口连接器
    /// </summary>
    public class SPConnector : CoreConnector
    {
        public SerialPortConfig SerialPortConfig { get; }

        /// <summary>
        /// May be null, as SetBaud checks before use.
        /// </summary>
        public SerialPort SerialPort => CoreConnect.SerialPort;

        public SPConnector(SerialPortConfig serialPortConfig)
        {
            SerialPortConfig = serialPortConfig;
            CoreConnect.SetConnectType(ConnectType.SerialPort);
            CoreConnect.Config.SerialPortConfig = serialPortConfig;
        }

        public override IConnectConfig GetConfig()
        {
            return SerialPortConfig;
        }

        /// <summary>
        /// 设置波特率（打开的串口立即切换）
        /// </summary>
        public void SetBaud(int baud)
        {
            // Kept in the config for the next open and applied at once to a port that is already
            // open.
            SerialPortConfig.BaudRate = baud;
            if (SerialPort != null && SerialPort.IsOpen)
            {
                SerialPort.BaudRate = baud;
            }
        }
    }
}
