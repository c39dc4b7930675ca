/*
 * Supplies the sensor configuration for the SINDT01-232 variant by reusing the SINDT01_485 setup
 * unchanged except for the model string, so protocol, baud rates, recorders, commands and views
 * all match that class.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.SINDT01.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.DataGridView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.GPSMapView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;

namespace Melvolin.IxtaNex.Modular.SINDT01
{
    /// <summary>
    /// Holds no state of its own; every setting it reports comes from a SINDT01_485 built on each
    /// call, so any change made there reaches this variant as well.
    /// </summary>
    public class SINDT01_232 : ISensor
    {
        /// <summary>
        /// Returns a new ZalneTecOption on every call with nothing cached, and each call uses a
        /// fresh SINDT01_485, so results from separate calls share no lists.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The object initializer assigns Model before GetSensorOption runs, and that method
            // reads the field while building its result, so the returned option carries
            // SINDT01-232 instead of the default SINDT01-485.
            return new SINDT01_485() { Model = "SINDT01-232" }.GetSensorOption();
        }
    }
}
