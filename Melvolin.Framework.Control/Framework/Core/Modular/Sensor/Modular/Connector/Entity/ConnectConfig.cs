namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    /// <summary>
    /// Every sub-config is created up front, so only the one matching ConnectType needs filling in.
    /// The null checks in CheckConfig fire only if a caller assigns null.
    /// </summary>
    public class ConnectConfig
    {
        /// <summary>
        /// 串口配置参数
        /// </summary>
        public SerialPortConfig SerialPortConfig { get; set; } = new SerialPortConfig();

        /// <summary>
        /// TcpClient 配置参数
        /// </summary>
        public TcpClientConfig TcpClientConfig { get; set; } = new TcpClientConfig();

        /// <summary>
        /// TcpServer 配置参数
        /// </summary>
        public TcpServerConfig TcpServerConfig { get; set; } = new TcpServerConfig();

        /// <summary>
        /// UdpClient 配置
        /// </summary>
        public UdpClientConfig UdpClientConfig { get; set; } = new UdpClientConfig();

        /// <summary>
        /// Ble 参数配置
        /// </summary>
        public BleConfig BleConfig { get; set; } = new BleConfig();

    }
}
