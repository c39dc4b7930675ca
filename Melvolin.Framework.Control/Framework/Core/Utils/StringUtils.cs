using System;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 字符串工具类
    /// </summary>
    public class StringUtils
    {
        /// <summary>
        /// 判断是否为空
        /// </summary> 
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool isBlank(String str)
        {
            // True only for null or an empty string. A string of whitespace counts as not blank.
            return string.IsNullOrEmpty(str) ? true : false;
        }
        /// <summary>
        /// 判断是否为非空
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool isNotBlank(String str)
        {
            // Always the exact inverse of isBlank.
            return str != null && str.Length > 0 ? true : false;
        }
    }
}
