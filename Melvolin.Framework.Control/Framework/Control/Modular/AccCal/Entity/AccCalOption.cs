/*
 * Two option holders, AccCalOption and AlarmOption, each pairing a device model with a protocol;
 * neither adds behavior.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Framework.Control.Modular.AccCal.Entity
{
    public class AccCalOption
    {
        public DeviceModel DeviceModel;
        public ZalneTecProtocol Protocol;

    }
    public class AlarmOption
    {
        public DeviceModel DeviceModel;
        public ZalneTecProtocol Protocol;
    }
}
