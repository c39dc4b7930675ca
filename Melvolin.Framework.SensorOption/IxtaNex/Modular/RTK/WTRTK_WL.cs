/*
 * Supplies the sensor option for the WTRTK-WL model by reusing WTRTK_M's option building instead
 * of defining its own.
 */
using System.IO.Ports;
using Melvolin.Framework.Configurator.Modular.RTK_Configurator.Controls;
using Melvolin.Framework.Control.Modular.DataView.Modular.OriginalDataView.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
namespace Melvolin.IxtaNex.Modular.RTK
{
    ///入口方法类
    public class WTRTK_WL : ISensor
    {
        /// <summary>
        /// Each call creates a new WTRTK_M, so nothing is kept between calls. The returned option
        /// is whatever WTRTK_M builds, and this class adds only the Model value it sets first.
        /// </summary>
        public ZalneTecOption GetSensorOption()
        {

         // Model is set before GetSensorOption runs, because that method copies Model into the
         // returned option.
         return new WTRTK_M(){Model= "WTRTK-WL" }.GetSensorOption();

        }
    }

}
