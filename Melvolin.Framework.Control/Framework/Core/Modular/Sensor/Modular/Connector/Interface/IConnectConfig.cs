namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface
{
    /// <summary>
    /// 连接参数（可序列化保存到历史设备中）
    /// </summary>
    public interface IConnectConfig
    {
    }
}
