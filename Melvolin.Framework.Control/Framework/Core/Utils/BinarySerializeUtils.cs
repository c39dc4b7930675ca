/*
 * Round-trips objects through BinaryFormatter in memory; DeepCopy chains both calls, so the copy
 * shares no object references with the source.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// 二进制序列化（历史设备保存到配置中）
    /// </summary>
    public static class BinarySerializeUtils
    {
        /// <summary>
        /// BinaryFormatter throws SerializationException when any object in the graph is not marked
        /// serializable.
        /// </summary>
        public static byte[] Serialize(object obj)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public static object Deserialize(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                // Returns object; callers cast it to the type they stored.
                return new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>
        /// 深拷贝（经过一次序列化）
        /// </summary>
        public static T DeepCopy<T>(T obj)
        {
            return (T)Deserialize(Serialize(obj));
        }
    }
}
