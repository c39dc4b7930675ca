/*
 * Two-member enum marking a data column as holding numbers or time values.
 */
namespace Melvolin.Framework.Core.Sensor.Device.Enum
{
    /// <summary>
    /// 数据列的类型
    /// </summary>
    public enum DataType
    {
        DOUBLE,
        TIME
    }
}
