/*
 * Returns HWT101CT_485's option set under the model name HWT101DT-485; everything else, including
 * configurator, bauds, commands and views, is reused unchanged.
 */
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.HWT101485
{
    public class HWT101DT_485 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            HWT101CT_485 hWT101CT_485 = new HWT101CT_485()
            {
                Model = "HWT101DT-485",
            };

            return hWT101CT_485.GetSensorOption();
        }
    }
}
