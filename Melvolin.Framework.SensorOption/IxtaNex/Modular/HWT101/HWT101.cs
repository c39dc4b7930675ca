/*
 * Gets this sensor's option by building an HWT101CT_232, setting its Model to "HWT101", and
 * returning that object's option.
 */
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.HWT101
{
    public class HWT101 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            var hwtCt=new HWT101CT_232();
            hwtCt.Model = "HWT101";
            return hwtCt.GetSensorOption();
        }
    }
}
