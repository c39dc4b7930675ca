using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// HWT9073-485 (and HWT6053-485): the standard Modbus register map (0x30-0x5F, polled with the
    /// model's ReadCmdList), decoded as for the WT901C-485
    /// </summary>
    public class HWT9073485DataProcessor : WT901C485DataProcessor
    {
    }
}
