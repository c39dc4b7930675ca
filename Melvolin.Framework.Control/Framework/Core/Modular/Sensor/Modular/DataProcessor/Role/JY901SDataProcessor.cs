using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// 标准协议九轴设备 (JY901S and its family): the frames 0x50-0x5A are the ones
    /// HWT905_422DataProcessor decodes; these devices also carry the chip temperature in the
    /// fourth word of the acceleration frame (51_3, hundredths), used when no 54_3 comes.
    /// </summary>
    public class JY901SDataProcessor : HWT905_422DataProcessor, IDataProcessor
    {
        void IDataProcessor.OnUpdate(DeviceModel deviceModel)
        {
            OnUpdate(deviceModel);
            string temperature = deviceModel.GetDeviceData("51_3");
            if (string.IsNullOrEmpty(deviceModel.GetDeviceData("54_3")) && short.TryParse(temperature, out short t))
            {
                deviceModel.SetDeviceData(ZalneTecKey.T, (t / 100.0).ToString("f2"));
            }
        }
    }
}
