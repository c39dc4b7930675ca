/*
 * Pairs a device with a protocol setting as two public fields with no logic of their own.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Framework.Control.Modular.GyroAutoCalPerms.Entity
{
    public class FrmGyroAutoCalPermsOption 
    {
        public DeviceModel DeviceModel;
        public ZalneTecProtocol Protocol;
    }
}
