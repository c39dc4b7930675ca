/*
 * Supplies the ISensor option for the "SINRT-485" model by handing the work to a WT901C_485 set up
 * with that model string.
 */
namespace Melvolin.IxtaNex.Modular.WT901C485
{
    using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
    using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

    /// <summary>
    /// Sinrt型传感器
    /// </summary>
    public class SINRT_485 : ISensor
    {
        /// <summary>
        /// 获取传感器方案
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // The initializer assigns Model before GetSensorOption runs, so the new instance
            // already carries "SINRT-485" when it builds the option.
            return new WT901C_485 { Model = "SINRT-485" }.GetSensorOption();
        }
    }
}
