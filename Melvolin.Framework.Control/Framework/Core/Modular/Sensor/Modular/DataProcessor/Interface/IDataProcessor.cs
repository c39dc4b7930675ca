/*
 * PollingDataProcessor implements this contract: OnOpen stores the device and starts a poll
 * thread, OnClose stops it, and OnUpdate sets derived keys.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface
{
    /// <summary>
    /// 数据处理器：设备打开时开始（可开线程轮询），每批数据更新后计算，设备关闭时结束
    /// </summary>
    public interface IDataProcessor
    {
        void OnOpen(DeviceModel deviceModel);

        void OnClose();

        void OnUpdate(DeviceModel deviceModel);
    }
}
