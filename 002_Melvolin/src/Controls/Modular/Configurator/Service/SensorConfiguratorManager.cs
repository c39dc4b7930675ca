/*
 * Defines a manager whose Init method has an empty body, so creating it and calling Init has no
 * effect.
 */
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Manager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Controls.Modular.Configurator.Service
{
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
