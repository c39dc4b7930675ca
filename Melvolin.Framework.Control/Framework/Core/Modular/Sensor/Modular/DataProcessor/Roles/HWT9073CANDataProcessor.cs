namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// HWT9073-CAN: the same CAN groups and registers as the HWT905-CAN
    /// </summary>
    public class HWT9073CANDataProcessor : HWT905CANDataProcessor
    {
    }
}
