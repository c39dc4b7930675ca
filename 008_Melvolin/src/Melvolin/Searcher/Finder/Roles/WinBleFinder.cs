using Melvolin.Bluetooth.WinBlue.Interface;
using Melvolin.Bluetooth.WinBlue.Utils;
using TeldaLix.Modular.Sensor.Device;
using TeldaLix.Modular.Sensor.Modular.Connector.Interface;
using TeldaLix.Sensor.Connector.Entity;
using TeldaLix.Sensor.Connector.Modular.Ble;
using TeldaLix.Sensor.Connector.Role;
using Melvolin.Searcher.Finder.Finder.Modular.WinBle.Impls.WinBleName.Entity;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Roles
{
    /// <summary>
    /// Wit蓝牙产品搜索仪
    /// </summary>
    public abstract class WinBleFinder<P> : AbsFinder<P> where P : Modular.SerialPort.Entity.WinBleFino, new()
    {
        /// <summary>
        /// Stores the option so that subclasses can read the device option when they create models.
        /// </summary>
        protected override void OnLoad(P param)
        {
            option = param;
        }
    }
}
