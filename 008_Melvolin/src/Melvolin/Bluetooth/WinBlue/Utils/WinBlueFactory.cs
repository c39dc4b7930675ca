using Melvolin.Bluetooth.WinBlue.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Utils;

namespace Melvolin.Bluetooth.WinBlue.Utils
{
    /// <summary>
    /// 蓝牙扫描器工厂: one scanner for the program, on the program's Bluetooth manager (the one WinBleConnector
    /// connects through), so every finder and searcher shares its scan state
    /// </summary>
    public static class WinBlueFactory
    {
        private static IWinBlueManager instance;

        public static IWinBlueManager GetInstance()
        {
            if (instance == null)
            {
                instance = new WinBlueManager(MelvolinBluetoothManagerHelper.GetMelvolinBluetoothManager());
            }
            return instance;
        }

        private class WinBlueManager : IWinBlueManager
        {
            private readonly MelvolinBluetoothManager manager;

            public event OnDeviceFoundHandler OnDeviceFound;

            public WinBlueManager(MelvolinBluetoothManager manager)
            {
                this.manager = manager;
                manager.OnDeviceFound += (mac, name, dType, mType) => OnDeviceFound?.Invoke(mac, name);
            }

            public bool BolScaning => manager.BolScaning;

            public void StartScan()
            {
                manager.StartScan();
            }

            public void StopScan()
            {
                manager.StopScan();
            }
        }
    }
}
