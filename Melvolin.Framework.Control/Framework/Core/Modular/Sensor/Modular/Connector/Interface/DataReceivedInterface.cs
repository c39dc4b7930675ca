/*
 * Callback contract: a connection hands received chunks of bytes to its registered receivers.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface
{
    /// <summary>
    /// 接收数据的对象，注册到连接上
    /// </summary>
    public interface DataReceivedInterface
    {
        void OnDataReceived(byte[] data);
    }
}
