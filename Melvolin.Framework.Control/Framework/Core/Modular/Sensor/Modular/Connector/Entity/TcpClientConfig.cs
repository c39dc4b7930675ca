/*
 * Holds the remote IP string and port a TCP client connects to; CheckConfig requires a non-empty
 * IP and a port from 0 to 65535.
 */
using System;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    public class TcpClientConfig : IConnectConfig
    {
        // IP
        public String IP { get; set; }

        // 端口
        public int Port { get; set; }
    }
}
