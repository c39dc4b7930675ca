/*
 * Deep-copies an object by serializing it to JSON with Newtonsoft.Json and reading it back as T,
 * so only what the serializer writes survives; null input returns default(T).
 */
using Newtonsoft.Json;
using System;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 复制对象工具类
    /// </summary>
    public class CopyObjectUtils
    {
        /// <summary>
        /// 复制对象
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="obj">对象</param>
        /// <returns></returns>
        public static T CopyOjbect<T>(Object obj)
        {
            if (obj == null)
            {
                return default(T);
            }
            else
            {
                string value = JsonConvert.SerializeObject(obj);
                return JsonConvert.DeserializeObject<T>(value);
            }
        }
    }
}
