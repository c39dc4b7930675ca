/*
 * Implements IProtocolResolver with methods that do nothing. Received bytes, send requests and
 * configuration are all ignored, so no device data is set and nothing is sent to the device.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Newtonsoft.Json;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 空解析器作为初始化时的默认解析器
    /// </summary>
    public class EmptyResolver : IProtocolResolver
    {
        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {

        }

        public void SendData(byte[] sendData, DeviceModel deviceModel,int delay=-1)
        {

        }

        public void SetConfig(object config)
        {
           
        }
    }
}
