using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;

namespace Melvolin.Framework.SensorOption.CP.Pridavex
{
    /// <summary>
    /// PridavexSINRT-232 two-axis tilt sensor: angles from the standard angle frame (53_0, 53_1)
    /// </summary>
    public class PridavexSINRTDataProcessor : JY901SDataProcessor
    {
    }
}
