namespace Melvolin.Bluetooth.WinBlue.Interface
{
    public delegate void OnDeviceFoundHandler(string mac, string name);

    /// <summary>
    /// Windows 蓝牙(BLE)扫描器: 扫描状态, 开始/停止扫描, 发现设备时给出 MAC 和名称
    /// </summary>
    public interface IWinBlueManager
    {
        bool BolScaning { get; }

        void StartScan();

        void StopScan();

        event OnDeviceFoundHandler OnDeviceFound;
    }
}
