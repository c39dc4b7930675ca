/*
 * Returns HWT101CT_485's option set for the model WT101, replacing only the model name and the
 * configurator type with WT101485Configurator; bauds, commands, recorders and views stay the same.
 */
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.HWT101485.Controls;

namespace Melvolin.IxtaNex.Modular.HWT101485
{
    public class WT101 : ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            HWT101CT_485 hWT101CT_485 = new HWT101CT_485()
            {
                Model = "WT101",
                ConfiguratorType = typeof(WT101485Configurator)
            };

            return hWT101CT_485.GetSensorOption();
        }
    }
}
