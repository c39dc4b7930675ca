/*
 * Returns a new mutable list of an enum type's member names as given by Enum.GetNames; a type that
 * is not an enum throws ArgumentException.
 */
using System;
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 枚举工具类
    /// </summary>
    public class EnumUtils
    {
        /// <summary>
        /// 获取枚举类型名称列表
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<String> GetEnumNamesToList(Type type)
        {
            List<String> strs = new List<string>();
            strs.AddRange(Enum.GetNames(type));
            return strs;
        }
    }
}
