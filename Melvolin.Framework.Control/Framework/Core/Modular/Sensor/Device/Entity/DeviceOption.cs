using System;
using System.Collections.Generic;

namespace Melvolin.Framework.Core.Modular.Sensor.Device.Entity
{
    /// <summary>
    /// 设备选项：创建设备时用的解析器、处理器类型和监听key（随历史设备序列化保存）
    /// </summary>
    [Serializable]
    public class DeviceOption
    {
        // 协议解析器的类型
        public Type ProtocolResolverType { get; set; }

        // 数据处理器的类型
        public Type DataProcessorType { get; set; }

        // 收到这个key时表示一帧数据完整（记录、刷新界面）
        public string ListenerKey { get; set; }

        // 设备的默认数据，创建设备时放入设备数据
        public Dictionary<string, string> DefaultData { get; set; } = new Dictionary<string, string>();
    }
}
