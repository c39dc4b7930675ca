/*
 * Supplies the ISensor option for the "WT61PC-485" model by handing the work to a WT901C_485 set
 * up with that model string.
 */
namespace Melvolin.IxtaNex.Modular.WT901C485
{
    using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
    using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

    /// <summary>
    /// 485型传感器
    /// </summary>
    public class WT61PC_485 : ISensor
    {
        /// <summary>
        /// 获取传感器方案
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // Whatever the new WT901C_485 returns is passed back unchanged, with only the Model
            // string differing from the sibling wrappers.
            return new WT901C_485 { Model = "WT61PC-485" }.GetSensorOption();
        }
    }
}
