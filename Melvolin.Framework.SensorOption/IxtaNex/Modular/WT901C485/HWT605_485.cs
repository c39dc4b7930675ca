/*
 * Supplies the ISensor option for the "HWT605-485" model by handing the work to a WT901C_485 set
 * up with that model string.
 */
namespace Melvolin.IxtaNex.Modular.WT901C485
{
    using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
    using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

    /// <summary>
    /// 485型传感器
    /// </summary>
    public class HWT605_485 : ISensor
    {
        /// <summary>
        /// 获取传感器方案
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // Only the Model string sets this class apart from the other wrappers; the WT901C_485
            // instance lives only for this call.
            return new WT901C_485 { Model = "HWT605-485" }.GetSensorOption();
        }
    }
}
