/*
 * Adapts a MelvolinCoreConnect to IConnector. Every IConnector call is forwarded to it unchanged.
 * Subclasses set the connection type and parameters in their constructors and return their config
 * from GetConfig.
 */
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    /// <summary>
    /// 基于 MelvolinCoreConnect 的连接器：连接方式和参数在构造时设定，打开、关闭、收发都交给这个连接
    /// </summary>
    public abstract class CoreConnector : IConnector
    {
        /// <summary>
        /// Each connector creates its own connection, and DeviceModel adopts it as CoreConnect when
        /// the connector is assigned.
        /// </summary>
        public MelvolinCoreConnect CoreConnect { get; } = new MelvolinCoreConnect();

        public abstract IConnectConfig GetConfig();

        public void Open()
        {
            CoreConnect.Open();
        }

        public bool IsOpen()
        {
            return CoreConnect.IsOpen();
        }

        public void Close()
        {
            CoreConnect.Close();
        }

        public void SendData(byte[] data)
        {
            CoreConnect.SendData(data);
        }

        public void RegisterReceivedObj(DataReceivedInterface recObj)
        {
            CoreConnect.RegisterReceivedObj(recObj);
        }

        public void LogoutReceivedObj(DataReceivedInterface recObj)
        {
            CoreConnect.LogoutReceivedObj(recObj);
        }
    }
}
