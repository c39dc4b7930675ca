/*
 * Serial settings that MelvolinCoreConnect.Open applies: baud rate and port name before opening,
 * and the RTS and DTR flags after the port is open.
 */
using System;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    [Serializable]
    public class SerialPortConfig : IConnectConfig
    {
        //波特率
        public int BaudRate;

        //串口名称
        public string PortName = "";

        //启用请求发送信号
        public bool RtsEnable;

        //数据终端就绪
        public bool DTREnable;
    }
}
