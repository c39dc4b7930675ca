using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Utils
{
    /// <summary>
    /// Gives out a single MelvolinBluetoothManager, so all BLE searches share its events and scan
    /// state.
    /// </summary>
    public class MelvolinBluetoothManagerHelper
    {
        private static MelvolinBluetoothManager MelvolinBluetoothManager;

        /// <summary>
        /// The manager is created lazily on the first call and reused afterwards.
        /// </summary>
        public static MelvolinBluetoothManager GetMelvolinBluetoothManager()
        {
            if (MelvolinBluetoothManager == null)
            {
                MelvolinBluetoothManager = new MelvolinBluetoothManager();
            }
            return MelvolinBluetoothManager;
        }
    }
}
