using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// BWT901BLECL5.0: acceleration, angular rate and angle from the 0x61 packet (61_0..61_8); the
    /// magnetic field (registers 3A-3C), temperature (40) and quaternion (51-54) are read as
    /// registers while the device is open.
    /// </summary>
    public class BWT901BLECL5_0DataProcessor : PollingDataProcessor
    {
        protected override void Poll()
        {
            StandardDataHelper.ReadStaticRegisters(DeviceModel, MelvolinProtocolUtils.GetRead);
            // 3A..41: field and temperature; 51..58: quaternion
            DeviceModel.SendProtocolData(MelvolinProtocolUtils.GetRead(0x3A));
            DeviceModel.SendProtocolData(MelvolinProtocolUtils.GetRead(0x51));
        }

        public override void OnUpdate(DeviceModel deviceModel)
        {
            StandardDataHelper.SetVersion(deviceModel);
            StandardDataHelper.SetSerialNumber(deviceModel);
            StandardDataHelper.SetAccAsAngle(deviceModel, new[] { "61_0", "61_1", "61_2" }, new[] { "61_3", "61_4", "61_5" }, new[] { "61_6", "61_7", "61_8" });
            StandardDataHelper.SetMagnetic(deviceModel, new[] { "3A", "3B", "3C" });
            short[] raw = StandardDataHelper.Raw(deviceModel, "40");
            if (raw != null) deviceModel.SetDeviceData(ZalneTecKey.T, (raw[0] / 100.0).ToString("f2"));
            StandardDataHelper.SetQuaternion(deviceModel, "51", "52", "53", "54");
        }
    }
}
