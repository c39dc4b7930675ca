using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// HWT905-CAN (HWT605-CAN, HWT901B-CAN): CAN frames carry three words per group, so the chip
    /// time comes without milliseconds (50_0..50_2), acceleration, angular rate, angle and field
    /// from 51-54 and the pressure from 56_0/56_1; the temperature (register 40) and the quaternion
    /// (registers 51-54) are read as registers while the device is open.
    /// </summary>
    public class HWT905CANDataProcessor : PollingDataProcessor
    {
        protected override List<string> UpdateKeys { get; } = new List<string> { "50_0", "51_0", "52_0", "53_0", "54_0" };

        protected override void Poll()
        {
            StandardDataHelper.ReadStaticRegisters(DeviceModel, MelvolinProtocolUtils.GetRead);
            // 温度, 四元数 (each CAN reply holds three registers)
            foreach (byte reg in new byte[] { 0x40, 0x51, 0x54 })
            {
                DeviceModel.SendProtocolData(MelvolinProtocolUtils.GetRead(reg));
            }
        }

        public override void OnUpdate(DeviceModel deviceModel)
        {
            StandardDataHelper.SetVersion(deviceModel);
            StandardDataHelper.SetSerialNumber(deviceModel);
            StandardDataHelper.SetChipTime(deviceModel, "50_0", "50_1", "50_2", null);
            StandardDataHelper.SetAccAsAngle(deviceModel, new[] { "51_0", "51_1", "51_2" }, new[] { "52_0", "52_1", "52_2" }, new[] { "53_0", "53_1", "53_2" });
            StandardDataHelper.SetMagnetic(deviceModel, new[] { "54_0", "54_1", "54_2" });
            short[] raw = StandardDataHelper.Raw(deviceModel, "56_0", "56_1");
            if (raw != null) deviceModel.SetDeviceData(ZalneTecKey.P, StandardDataHelper.Int32(raw[0], raw[1]).ToString());
            raw = StandardDataHelper.Raw(deviceModel, "40");
            if (raw != null) deviceModel.SetDeviceData(ZalneTecKey.T, (raw[0] / 100.0).ToString("f2"));
            StandardDataHelper.SetQuaternion(deviceModel, "51", "52", "53", "54");
        }
    }
}
