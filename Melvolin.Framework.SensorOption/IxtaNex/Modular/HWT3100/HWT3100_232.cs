/*
 * Produces the option set for the "HWT3100-232" model by borrowing the whole configuration that
 * HWT3100_TTL builds and changing only its model string. Serial bauds, searcher, recorders, views,
 * upgrade commands and configurator type are therefore exactly those of HWT3100_TTL.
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
    /// Holds no fields of its own; every call to GetSensorOption makes a new HWT3100_TTL and
    /// returns what that instance builds.
    /// </summary>
    public class HWT3100_232 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            // HWT3100_TTL's field initializers run before this object initializer, so Model is
            // overwritten after its default "HWT3100-TTL" is set. ConfiguratorType is left alone
            // and stays HWT3100_TTLConfigurator.
            return new HWT3100_TTL()
            {
                Model = "HWT3100-232",
            }.GetSensorOption();
        }
    }
}
