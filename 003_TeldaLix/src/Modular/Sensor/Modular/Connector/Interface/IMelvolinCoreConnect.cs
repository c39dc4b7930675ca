namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface
{
    /// <summary>
    /// 多种连接方式的连接（MelvolinCoreConnect 实现）。没有代码通过接口调用，实现的方法各自公开
    /// </summary>
    public interface IMelvolinCoreConnect
    {
    }
}
