/*
 * Resolvers implement this pair: SendData sends commands through a device model, and
 * PassiveReceiveData decodes bytes the device sends unprompted.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface
{
    /// <summary>
    /// 协议解析器：发送并解析回复，或解析设备主动上传的数据
    /// </summary>
    public interface IProtocolResolver
    {
        void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1);

        void PassiveReceiveData(byte[] data, DeviceModel deviceModel);
    }
}
