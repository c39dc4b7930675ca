/*
 * Exposes the HWT901B-CAN model by reusing the whole HWT905_CAN option set with only the model
 * name changed.
 */
using Melvolin.Framework.Control.Modular.DataView.Modular.MoreSensorDataGridView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitDataView.Entity;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.HWT905CAN
{
    /// <summary>
    /// Holds no fields of its own; every setting comes from HWT905_CAN.
    /// </summary>
    public class HWT901B_CAN : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            // The object initializer sets Model after HWT905_CAN's field initializers have run, so
            // "HWT901B-CAN" replaces "HWT905-CAN" before GetSensorOption reads it; a new
            // HWT905_CAN is built on every call.
            return new HWT905_CAN { Model = "HWT901B-CAN" }.GetSensorOption();
        }
    }
}
