/*
 * Supplies the QMC5883 option set by running HWT3100_TTL's configuration with Model replaced.
 * Bauds, searcher, recorders, views, upgrade commands and the HWT3100_TTLConfigurator type all
 * come unchanged from that class.
 */
using System.Windows;
using System.Windows.Controls;

using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;

using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.HWT3100.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;

namespace Melvolin.IxtaNex.Modular.HWT3100
{
    /// <summary>
    /// QMC5883磁力传感器
    /// </summary>
    public class QMC5883 : ISensor
    {
        /// <summary>
        /// Holds no state of its own; every call makes a new HWT3100_TTL and returns what it
        /// builds.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // HWT3100_TTL's field initializers run first, then this initializer sets Model to
            // "QMC5883", which GetSensorOption copies into the returned option.
            return new HWT3100_TTL()
            {
                Model = "QMC5883",
            }.GetSensorOption();
        }
    }
}
