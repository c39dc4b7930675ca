/*
 * Supplies the ISensor option for the "HWT901B-485" model by handing the work to a WT901C_485 set
 * up with that model string.
 */
namespace Melvolin.IxtaNex.Modular.WT901C485
{
    using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
    using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

    /// <summary>
    /// 485型传感器
    /// </summary>
    public class HWT901B_485 : ISensor
    {
        /// <summary>
        /// 获取传感器方案
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // The initializer sets Model to "HWT901B-485" before GetSensorOption is called, and a
            // fresh instance is made on every call.
            return new WT901C_485 { Model = "HWT901B-485" }.GetSensorOption();
        }
    }
}
