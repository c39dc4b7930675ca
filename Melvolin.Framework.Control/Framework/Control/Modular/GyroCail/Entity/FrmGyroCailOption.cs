using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Framework.Control.Modular.GyroCail.Entity
{
    /// <summary>
    /// Holds the device and protocol the gyro calibration window works on.
    /// </summary>
    public class FrmGyroCailOption
    {
        public DeviceModel DeviceModel;
        public ZalneTecProtocol Protocol;
    }
}
