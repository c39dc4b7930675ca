/*
 * Transport abstraction that DeviceModel uses when one is set: open, close, state, sending, and
 * registering receivers for incoming bytes.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface
{
    /// <summary>
    /// 连接器
    /// </summary>
    public interface IConnector
    {
        IConnectConfig GetConfig();

        void Open();

        bool IsOpen();

        void Close();

        void SendData(byte[] data);

        void RegisterReceivedObj(DataReceivedInterface recObj);

        void LogoutReceivedObj(DataReceivedInterface recObj);
    }
}
