using System.Windows;
using TeldaLix.Modular.Sensor.Device;
using TeldaLix.Modular.Sensor.Manager;
using TeldaLix.Modular.Sensor.Modular.Configurator.Interface;
using TeldaLix.Modular.Sensor.Utils;

namespace Melvolin.Controls.Modular.Configurator.Service
{
    /// <summary>
    /// Init does nothing; the class holds no state.
    /// </summary>
    public class SensorConfiguratorManager
    {

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {

        }
    }
}
