using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// WTLC01 LoRa collector: the slaves' lines ("WT…") are stored by WTLCProtocolResolver and shown
    /// as they are; this reads the collector's version (2E/2F, the model's listener key) while the
    /// device is open and shows it.
    /// </summary>
    public class WTLCDataProcessor : PollingDataProcessor
    {
        protected override int PollInterval => 1000;

        protected override void Poll()
        {
            DeviceModel.SendProtocolData(MelvolinProtocolUtils.GetRead(0x2E));
        }

        public override void OnUpdate(DeviceModel deviceModel)
        {
            StandardDataHelper.SetVersion(deviceModel);
        }
    }
}
