/*
 * Builds a DeviceModel from a search option. The option's protocol resolver and data processor
 * types are created by reflection, and the given name is used as both the first and second
 * argument of the DeviceModel constructor. The one-argument overload calls the two-argument one
 * with the name "Unknown".
 */
using System;
using System.Reflection;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Searcher.Utils
{
    public class CreateDeviceUtils
    {
        /// <summary>
        /// 创建设备模型
        /// </summary>
        /// <param name="deviceName"></param>
        /// <param name="searcherConfig"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static DeviceModel CreateDeviceModel(string deviceName, SearcherOption searcherConfig)
        {
            if (string.IsNullOrEmpty(deviceName))
            {
                // A null or empty name throws before anything else is created.
                throw new Exception("无法创建设备, 设备未命名");
            }
            IProtocolResolver protocolResolver = null;
            IDataProcessor dataProcessor = null;
            if (searcherConfig.ProtocolResolverType != null)
            {
                try
                {
                    // Assembly.CreateInstance uses the type's public parameterless constructor and
                    // returns null if no type with that name is found, which leaves the resolver
                    // null.
                    protocolResolver = (IProtocolResolver)searcherConfig.ProtocolResolverType.Assembly.CreateInstance(searcherConfig.ProtocolResolverType.FullName);
                }
                catch
                {
                    // Any failure, including a type that doesn't implement IProtocolResolver, is
                    // rethrown as a plain Exception without the original error.
                    throw new Exception("无法创建协议解析器");
                }
            }
            if (searcherConfig.DataProcessorType != null)
            {
                try
                {
                    dataProcessor = (IDataProcessor)searcherConfig.DataProcessorType.Assembly.CreateInstance(searcherConfig.DataProcessorType.FullName);
                }
                catch
                {
                    throw new Exception("无法创建数据处理器");
                }
            }
            // A null ProtocolResolverType or DataProcessorType leaves that part null in the model.
            return new DeviceModel(deviceName, deviceName, protocolResolver, dataProcessor, searcherConfig.ListenerKey);
        }


        /// <summary>
        /// 创建设备模型
        /// </summary>
        /// <param name="searcherConfig"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static DeviceModel CreateDeviceModel(SearcherOption searcherConfig)
        {
            // Serial searchers call this overload and then set DeviceName themselves.
            return CreateDeviceModel("Unknown", searcherConfig);
        }
    }
}
