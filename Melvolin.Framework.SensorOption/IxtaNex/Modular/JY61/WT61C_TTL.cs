/*
 * Supplies the option set for the WT61C_TTL model by delegating to JY61. It creates a JY61
 * instance, overwrites its Model field with "WT61C_TTL" and returns that instance's
 * GetSensorOption result. The serial baud rates, listener key, resolver and processor types,
 * views, recorders and upgrade commands are the same as for JY61, and only the Model on the
 * returned ZalneTecOption differs.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.ConfigurableChartView.Entity.Config;
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.SensorOption;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.JY61.Controls;

namespace Melvolin.IxtaNex.Modular.JY61
{
    /// <summary>
    /// Holds no state, so this ISensor implementation is only a relabelled JY61.
    /// </summary>
    public class WT61C_TTL : ISensor
    {
        /// <summary>
        /// Builds the option graph anew on every call, because a new JY61 is constructed each time.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // The object initializer sets Model after JY61's field initializer has assigned
            // "JY61", so "WT61C_TTL" is the value copied into the returned option.
            return new JY61() { Model = "WT61C_TTL" }.GetSensorOption();
        }
    }
}
