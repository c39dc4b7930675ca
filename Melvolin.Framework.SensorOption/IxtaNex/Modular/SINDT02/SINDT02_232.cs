/*
 * Describes the SINDT02-232 sensor by reusing the SINDT02-485 option set unchanged except for its
 * model name.
 */
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;

namespace Melvolin.IxtaNex.Modular.SINDT02
{
    public class SINDT02_232:ISensor
    {

        public ZalneTecOption GetSensorOption()
        {
            return new SINDT02_485() {
                Model = "SINDT02-232",
            }.GetSensorOption();
        }
    }
}
