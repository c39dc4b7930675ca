/*
 * Returns the HWT101CT_232 configuration unchanged except for the model name, which is set on a
 * new instance.
 */
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.HWT101
{
    public class HWT101CT_TTL : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new HWT101CT_232 { Model = "HWT101CT-TTL" }.GetSensorOption();
        }
    }
}
