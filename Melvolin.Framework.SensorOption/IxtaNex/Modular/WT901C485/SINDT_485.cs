/*
 * Supplies the ISensor option for the "SINDT-485" model by handing the work to a WT901C_485 set up
 * with that model string.
 */
namespace Melvolin.IxtaNex.Modular.WT901C485
{
    using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
    using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

    /// <summary>
    /// Sindt型传感器
    /// </summary>
    public class SINDT_485 : ISensor
    {
        /// <summary>
        /// 获取传感器方案
        /// </summary>
        /// <returns></returns>
        public ZalneTecOption GetSensorOption()
        {
            // The result comes from WT901C_485 unchanged; this class only sets Model to
            // "SINDT-485" before the call.
            return new WT901C_485 { Model = "SINDT-485" }.GetSensorOption();
        }
    }
}
