/*
 * Holds a device's values as a string-to-string map and locks that map for every read, write and
 * removal done through these methods. Writing is virtual so subclasses can react to each change.
 * The device address is simply the entry under the ADDR key.
 */
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Modular.Sensor.Device
{
    /// <summary>
    /// 设备数据：key → value（寄存器地址的两位十六进制、或数据key）
    /// </summary>
    public class DeviceDataSource
    {
        /// <summary>
        /// 设备数据
        /// </summary>
        public Dictionary<string, string> DeviceData { get; } = new Dictionary<string, string>();

        /// <summary>
        /// 获得数据，没有这个key时返回null
        /// </summary>
        public string GetDeviceData(string key)
        {
            lock (DeviceData)
            {
                // A null key returns null here instead of reaching TryGetValue, which throws on a
                // null key.
                return key != null && DeviceData.TryGetValue(key, out string value) ? value : null;
            }
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        public virtual void SetDeviceData(string key, string value)
        {
            lock (DeviceData)
            {
                // Indexer assignment adds or overwrites, so a repeated key keeps only the latest
                // value.
                DeviceData[key] = value;
            }
        }

        /// <summary>
        /// 移除数据（重新读取寄存器前清掉旧值）
        /// </summary>
        public void RemoveKey(string key)
        {
            lock (DeviceData)
            {
                // Removing a key that is not present does nothing.
                DeviceData.Remove(key);
            }
        }

        /// <summary>
        /// 设置设备地址
        /// </summary>
        public void SetAddr(string addr)
        {
            SetDeviceData("ADDR", addr);
        }

        /// <summary>
        /// 获得设备地址
        /// </summary>
        public string GetAddr()
        {
            return GetDeviceData("ADDR");
        }
    }
}
