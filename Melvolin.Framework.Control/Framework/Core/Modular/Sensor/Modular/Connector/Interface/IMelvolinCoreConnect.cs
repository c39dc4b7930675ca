/*
 * Contract for a connection that can switch among transport kinds, exposes its config and serial
 * port, reports status, and sends bytes. It keeps separate registries for DataReceivedInterface
 * receivers and SendDataInterface objects.
 */
using System.IO.Ports;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface
{
    /// <summary>
    /// 多种连接方式的连接（MelvolinCoreConnect）
    /// </summary>
    public interface IMelvolinCoreConnect
    {
        ConnectConfig Config { get; }

        SerialPort SerialPort { get; set; }

        bool SetConnectType(ConnectType connectType);

        ConnectType GetConnectType();

        ConnectStatus GetConnectStatus();

        void Open();

        bool IsOpen();

        void Close();

        void SendData(byte[] data);

        void RegisterReceivedObj(DataReceivedInterface recObj);

        void LogoutReceivedObj(DataReceivedInterface recObj);

        void InvokeOnSendData(byte[] data);

        void RegisterDataDisplayObj(SendDataInterface obj);

        void LogoutDataDisplayObj(SendDataInterface obj);
    }
}
