/*
 * Builds a DeviceModel from a DeviceOption: the resolver and processor are created by reflection
 * from their types, the option is attached, and its default data is copied in. Each device gets
 * fresh collaborator instances.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Device.Utils
{
    /// <summary>
    /// 创建设备：每个设备新建自己的协议解析器和数据处理器（类型由选项给出）
    /// </summary>
    public static partial class DeviceModelFactory
    {
        public static DeviceModel CreateDeviceModel(string deviceId, string deviceName, DeviceOption deviceOption)
        {
            // A null type yields a null collaborator, which DeviceModel tolerates; a type that
            // cannot be created throws with the given message and the cause as inner exception.
            var deviceModel = new DeviceModel(deviceId, deviceName,
                (IProtocolResolver)CreateInstance(deviceOption.ProtocolResolverType, "无法创建协议解析器"),
                (IDataProcessor)CreateInstance(deviceOption.DataProcessorType, "无法创建数据处理器"),
                deviceOption.ListenerKey);
            deviceModel.DeviceOption = deviceOption;
            // A null DefaultData is treated as empty.
            foreach (KeyValuePair<string, string> item in deviceOption.DefaultData ?? new Dictionary<string, string>())
            {
                // Written straight into the map, bypassing SetDeviceData, so no OnKeyUpdate fires
                // and the listener flag stays unset.
                deviceModel.DeviceData[item.Key] = item.Value;
            }
            return deviceModel;
        }

        public static DeviceModel CreateDeviceModel(string deviceName, DeviceOption deviceOption)
        {
            return CreateDeviceModel(deviceName, deviceName, deviceOption);
        }

        public static DeviceModel CreateDeviceModel(DeviceOption deviceOption)
        {
            return CreateDeviceModel("Unknown", deviceOption);
        }

        private static object CreateInstance(Type type, string error)
        {
            if (type == null)
            {
                return null;
            }
            try
            {
                // Activator.CreateInstance needs a public parameterless constructor.
                return Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                throw new Exception(error, ex);
            }
        }
    }
}
