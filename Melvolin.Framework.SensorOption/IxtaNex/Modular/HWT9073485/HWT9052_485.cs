/*
 * Returns the option built by a new HWT9073_485 whose Model is set to "HWT9052-485" before its
 * GetSensorOption runs.
 */
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.HWT9073485;

public class HWT9052_485 : ISensor
{
    public ZalneTecOption GetSensorOption()
    {
        return new HWT9073_485
        {
            Model = "HWT9052-485"
        }.GetSensorOption();
    }
}
