/*
 * Callback contract for objects registered through RegisterDataDisplayObj.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface
{
    /// <summary>
    /// 显示发送数据的对象，注册到连接上
    /// </summary>
    public interface SendDataInterface
    {
        void OnSendData(byte[] data);
    }
}
