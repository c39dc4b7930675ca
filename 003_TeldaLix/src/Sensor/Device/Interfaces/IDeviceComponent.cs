using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Core.Sensor.Device.Interfaces
{
    /// <summary>
    /// 挂到设备上的组件，收到设备的收发、打开关闭和数据更新通知
    /// </summary>
    public interface IDeviceComponent
    {
        void OnReceiveData(DeviceModel deviceModel, byte[] data);

        void OnSend(DeviceModel deviceModel, byte[] data);

        void OnOpen(DeviceModel deviceModel);

        void OnClose(DeviceModel deviceModel);

        void OnRemove();

        void OnKeyUpdate(DeviceModel deviceModel, string key, string value);

        void OnUpdate(DeviceModel deviceModel);
    }
}
