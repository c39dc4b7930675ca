/*
 * Lazily creates one wrapper around the shared MelvolinBluetoothManager and hands out the same
 * instance afterwards. The wrapper forwards scan start, stop and state to the manager and relays
 * its device events, keeping only found-device messages and dropping the device type.
 */
using Melvolin.Bluetooth.WinBlue.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Utils;

namespace Melvolin.Bluetooth.WinBlue.Utils
{
    /// <summary>
    /// 给出共用的蓝牙扫描器（基于程序共用的 MelvolinBluetoothManager，WinBleConnector 也经它连接）
    /// </summary>
    public static class WinBlueFactory
    {
        private static IWinBlueManager Instance;

        public static IWinBlueManager GetInstance()
        {
            // The first call creates the instance and later calls return the cached one.
            if (Instance == null)
            {
                Instance = new WinBlueManager(MelvolinBluetoothManagerHelper.GetMelvolinBluetoothManager());
            }
            return Instance;
        }

        private class WinBlueManager : IWinBlueManager
        {
            private readonly MelvolinBluetoothManager manager;

            public event DeviceFoundHandler OnDeviceFound;

            /// <summary>
            /// The subscription is made once, in the constructor, so each manager event reaches
            /// this wrapper's handler once per wrapper.
            /// </summary>
            public WinBlueManager(MelvolinBluetoothManager manager)
            {
                this.manager = manager;
                // mType 1 = 找到设备；其它是搜索状态
                manager.OnDeviceFound += (macAddr, sName, dType, mType) =>
                {
                    if (mType == 1)
                    {
                        // `?.Invoke` skips the call when nobody has subscribed.
                        OnDeviceFound?.Invoke(macAddr, sName);
                    }
                };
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
