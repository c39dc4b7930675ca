/*
 * Key names for values the device keeps for internal use.
 */
namespace Melvolin.Framework.Core.Sensor.Device.Constant
{
    /// <summary>
    /// 设备内部使用的数据key
    /// </summary>
    public static class InnerKeys
    {
        public static string CanBaud { get; } = "CanBaud";
    }
}
