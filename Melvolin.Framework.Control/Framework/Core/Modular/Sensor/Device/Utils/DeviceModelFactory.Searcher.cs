/*
 * Overloads that turn a SearcherOption into a DeviceOption holding resolver type, processor type
 * and listener key, then call the general factory with the name as the id.
 */
using System;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;

namespace Melvolin.Framework.Core.Modular.Sensor.Device.Utils
{
    /// <summary>
    /// 按搜索选项创建设备
    /// </summary>
    public static partial class DeviceModelFactory
    {
        public static DeviceModel CreateDeviceModel(string deviceName, SearcherOption searcherOption)
        {
            // 设备名同时是key和显示名，不能为空
            if (string.IsNullOrEmpty(deviceName))
            {
                // Empty names are rejected here, while the overload without a name passes
                // "Unknown".
                throw new Exception("无法创建设备, 设备未命名");
            }
            // The new option copies no default data from the search, so the device starts with an
            // empty data map.
            return CreateDeviceModel(deviceName, deviceName, new DeviceOption()
            {
                ProtocolResolverType = searcherOption.ProtocolResolverType,
                DataProcessorType = searcherOption.DataProcessorType,
                ListenerKey = searcherOption.ListenerKey
            });
        }

        public static DeviceModel CreateDeviceModel(SearcherOption searcherOption)
        {
            return CreateDeviceModel("Unknown", searcherOption);
        }
    }
}
