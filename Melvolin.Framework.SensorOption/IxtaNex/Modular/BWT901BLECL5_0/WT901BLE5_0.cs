/*
 * Adds the WT901BLE5.0 model by reusing the BWT901BLECL5_0 configuration unchanged except for its
 * model string. Device, search, recording and view settings all come from that class.
 */
using Melvolin.Framework.Control.Modular.DataView.Entity;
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
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.BWT901BLECL5_0
{
    /// <summary>
    /// 对应wt901ble5.0蓝牙传感器
    /// </summary>
    public class WT901BLE5_0 : ISensor
    {
        /// <summary>
        /// Builds a new BWT901BLECL5_0 on every call, so each returned ZalneTecOption holds its own
        /// recorder and view objects instead of sharing them with earlier calls.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {
            // Model is overwritten in the initializer before GetSensorOption runs, which then
            // copies it into the result. The class default BWT901BLECL5.0 is replaced by
            // WT901BLE5.0.
            return new BWT901BLECL5_0
            {
                Model = "WT901BLE5.0"
            }.GetSensorOption();
        }
    }
}
