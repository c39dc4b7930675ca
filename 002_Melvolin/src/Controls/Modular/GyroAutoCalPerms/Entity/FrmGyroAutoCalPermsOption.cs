/*
 * Plain holder pairing a DeviceModel with a ZalneTecProtocol value in two public fields.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;

namespace Melvolin.Controls.Modular.GyroAutoCalPerms.Entity
{
   public class FrmGyroAutoCalPermsOption
   {
        public DeviceModel DeviceModel;

        public ZalneTecProtocol Protocol;
   }
}
