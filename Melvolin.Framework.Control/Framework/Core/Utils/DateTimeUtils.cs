using System;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 日期时间工具类
    /// </summary>
    public class DateTimeUtils
    {
        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        public static long GetTimeStamp()
        {
            // Milliseconds since 1970-01-01 00:00 UTC, taken from DateTime.UtcNow.
            // Convert.ToInt64 rounds the fractional milliseconds to the nearest whole number
            // instead of truncating them.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }
        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string Format(DateTime dateTime, string format)
        {
            return dateTime.ToString(format);
        }
    }
}
