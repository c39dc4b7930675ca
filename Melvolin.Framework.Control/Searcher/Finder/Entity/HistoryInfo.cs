using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;

namespace Melvolin.Searcher.Finder.Entity
{
    /// <summary>
    /// 一个类的实例,用与存储相关的历史信息
    /// </summary>
    [Serializable]
    public class HistoryInfo
    {
        /// <summary>
        /// 设备的Id,唯一的
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// 设备的名字
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public Type Type { get; set; }

        /// <summary>
        /// 搜索的类型对应的对象
        /// </summary>
        public object Obj { get; set; }

        /// <summary>
        /// 设备数据
        /// </summary>
        public Dictionary<string, string> DeviceData = new Dictionary<string, string>();

        /// <summary>
        /// 记录上次设备打开的配置对象
        /// </summary>
        public DeviceOption DeviceOption { get; internal set; }
    }
}
