namespace Melvolin.Framework.Core.Modular.ZalneTecApi.Interface
{
    /// <summary>
    /// 姿态传感器的对外接口（HWT9073-485、HWT9073-CAN 实现）。没有代码通过接口调用，各实现的方法各自公开
    /// </summary>
    public interface IAttitudeSensorApi
    {
    }
}
