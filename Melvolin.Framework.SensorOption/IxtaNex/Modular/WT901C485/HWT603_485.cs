/*
 * Supplies the ISensor option for the "HWT603-485" model by handing the work to a WT901C_485 set
 * up with that model string.
 */
namespace Melvolin.IxtaNex.Modular.WT901C485
{
    using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
    using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

    /// <summary>
    /// 485型传感器
    /// </summary>
    public class HWT603_485 : ISensor
    {
        /// <summary>
        /// 获取传感器方案
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // Each call builds a new WT901C_485, and the initializer assigns Model before
            // GetSensorOption runs on it.
            return new WT901C_485 { Model = "HWT603-485" }.GetSensorOption();
        }
    }
}
