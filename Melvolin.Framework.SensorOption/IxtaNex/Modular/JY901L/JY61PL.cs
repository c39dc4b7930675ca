/*
 * Supplies the sensor option for the JY61PL model by creating a JY901L with Model set to "JY61PL"
 * and returning that instance's GetSensorOption result.
 */
using Melvolin.IxtaNex.Core.Modular.Sensor.Interface;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Modular.JY901;

namespace Melvolin.IxtaNex.Modular.JY901L
{
    public class JY61PL:ISensor
    {
        public ZalneTecOption GetSensorOption()
        {
            return new JY901L()
            {
                Model = "JY61PL"
            }.GetSensorOption();
        }
    }
}
