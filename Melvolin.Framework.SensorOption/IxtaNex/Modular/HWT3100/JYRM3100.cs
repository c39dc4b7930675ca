/*
 * Supplies the JYRM3100 option set by running HWT3100_TTL's configuration with Model replaced.
 * Every other setting, including the HWT3100_TTLConfigurator type, the bauds, the searcher, the
 * recorders and the views, comes unchanged from that class.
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
    /// 磁场模组
    /// </summary>
    public class JYRM3100 : ISensor
    {
        /// <summary>
        /// Holds no state; each call builds a new HWT3100_TTL and returns its result.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The object initializer runs after HWT3100_TTL's field initializers, so "JYRM3100"
            // replaces the default Model before GetSensorOption reads it into the result.
            return new HWT3100_TTL()
            {
                Model = "JYRM3100",
            }.GetSensorOption();
        }
    }
}
