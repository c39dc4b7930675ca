/*
 * Reads display values from a device-data map and keeps zero offsets in that same map under
 * derived keys. InitKeyOffset or SetKeyOffset writes the offset, and UpdateKeyOffsetValue stores
 * value minus offset. GetDateSourceKeyValue then prefers that stored result over the raw value.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Device.Utils
{
    /// <summary>
    /// 数据表格的取值和零点偏移（把当前值设为零）。偏移和偏移后的值也存在设备数据中：key_Offset、key_OffsetValue
    /// </summary>
    public static class DeviceDataSourceUtils
    {
        private const string OffsetSuffix = "_Offset";

        private const string OffsetValueSuffix = "_OffsetValue";

        /// <summary>
        /// 取显示的值：有脚本时计算脚本，有偏移时取偏移后的值，没有这个key时返回null
        /// </summary>
        public static string GetDateSourceKeyValue(Dictionary<string, string> data, string key, string csScript)
        {
            if (!string.IsNullOrEmpty(csScript))
            {
                // A non-empty script wins outright: the key and any offset are ignored.
                return CsScriptUtils.Eval(csScript, data);
            }
            if (key == null)
            {
                return null;
            }
            // Example: with T=25.0 and T_OffsetValue=0.5, key "T" returns "0.5"; without the
            // offset entry it returns "25.0".
            if (data.TryGetValue(key + OffsetValueSuffix, out string offsetValue))
            {
                return offsetValue;
            }
            return data.TryGetValue(key, out string value) ? value : null;
        }

        /// <summary>
        /// 还没有偏移时设为0
        /// </summary>
        public static void InitKeyOffset(Dictionary<string, string> data, string key)
        {
            // An existing offset is kept, so calling this again never resets a key that was
            // already zeroed.
            if (!data.ContainsKey(key + OffsetSuffix))
            {
                data[key + OffsetSuffix] = "0";
            }
        }

        public static void SetKeyOffset(Dictionary<string, string> data, string key, string offset)
        {
            data[key + OffsetSuffix] = offset;
        }

        /// <summary>
        /// 按当前值和偏移算出偏移后的值
        /// </summary>
        public static void UpdateKeyOffsetValue(Dictionary<string, string> data, string key)
        {
            // Both strings must parse as double, or the stored result is left as it was; value
            // 25.5 with offset 20 stores 5.5.
            if (data.TryGetValue(key, out string value) && double.TryParse(value, out double v)
                && data.TryGetValue(key + OffsetSuffix, out string offset) && double.TryParse(offset, out double o))
            {
                data[key + OffsetValueSuffix] = (v - o).ToString();
            }
        }
    }
}
