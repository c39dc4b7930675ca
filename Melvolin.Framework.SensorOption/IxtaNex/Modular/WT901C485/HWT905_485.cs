/*
 * Supplies the ISensor option for the "HWT905-485" model by handing the work to a WT901C_485 set
 * up with that model string.
 */
namespace Melvolin.IxtaNex.Modular.WT901C485
{
    using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
    using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

    /// <summary>
    /// 485型传感器
    /// </summary>
    public class HWT905_485 : ISensor
    {
        /// <summary>
        /// 获取传感器方案
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // No state is kept between calls, because each call creates a new WT901C_485 and sets
            // its Model first.
            return new WT901C_485 { Model = "HWT905-485" }.GetSensorOption();
        }
    }
}
