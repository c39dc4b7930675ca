/*
 * Abstract base for Bluetooth finders that only implements OnLoad, storing the WinBleFino-derived
 * options in option; WinBleNameFinder reads option.DeviceOption from there when it builds device
 * models.
 */
using Melvolin.Bluetooth.WinBlue.Interface;
using Melvolin.Bluetooth.WinBlue.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Sensor.Connector.Entity;
using Melvolin.Framework.Core.Sensor.Connector.Role;
using Melvolin.Searcher.Finder.Finder.Modular.WinBle.Impls.WinBleName.Entity;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Roles
{
    /// <summary>
    /// Wit蓝牙产品搜索仪
    /// </summary>
    public abstract class WinBleFinder<P> : AbsFinder<P> where P : Modular.SerialPort.Entity.WinBleFino, new()
    {
        protected override void OnLoad(P param)
        {
            option = param;
        }
    }
}
