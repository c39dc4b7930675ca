/*
 * Describes one display or logging column: its data key or an expression that computes it, label,
 * unit, value type, and whether an offset is allowed.
 */
using Melvolin.Framework.Core.Sensor.Device.Enum;

namespace Melvolin.Framework.Core.Modular.Sensor.Device.Entity
{
    /// <summary>
    /// 一列可显示、可记录的数据
    /// </summary>
    public class CalcOption
    {
        // 数据key
        public string Key { get; set; }

        // 显示名称
        public string Name { get; set; }

        // 单位
        public string Suffix { get; set; }

        // 计算脚本（以设备数据为变量的C#表达式）
        public string CsScript { get; set; }

        public DataType DataType { get; set; }

        // 允许设置零点偏移
        public bool EnableOffset { get; set; }
    }
}
