/*
 * Plain holder for one device found by a Bluetooth 5.0 adapter on a serial port: port, baud,
 * index, name, signal and MAC address.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    /// <summary>
    /// 串口上的蓝牙5.0适配器扫描到的一个设备
    /// </summary>
    public class Ble5SerialPortConfig
    {
        public string PortName { get; set; }

        public int BaudRate { get; set; }

        public int DeviceIndex { get; set; }

        public string DeviceName { get; set; }

        public int DeviceSignal { get; set; }

        public string MacAddr { get; set; }
    }
}
