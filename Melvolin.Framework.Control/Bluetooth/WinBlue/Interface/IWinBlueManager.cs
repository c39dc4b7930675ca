/*
 * Scanner contract: start and stop a search, query its state, and get each found device's address
 * and name.
 */
namespace Melvolin.Bluetooth.WinBlue.Interface
{
    /// <summary>
    /// 蓝牙扫描：找到设备时给出MAC地址和名称
    /// </summary>
    public interface IWinBlueManager
    {
        bool BolScaning { get; }

        void StartScan();

        void StopScan();

        event DeviceFoundHandler OnDeviceFound;
    }

    public delegate void DeviceFoundHandler(string mac, string name);
}
