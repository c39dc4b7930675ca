using System;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Tests.Fakes;

namespace Melvolin.Tests.Models
{
    /// <summary>
    /// A device built as the host builds it from a model (GetSensorOption builds WPF views, so the model's
    /// resolver and processor types are read from its fields), connected as a TCP client to a fake sensor.
    /// </summary>
    internal static class ModelRig
    {
        public static DeviceModel Device(object model, string listenerKey, FakeSensor sensor, string addr = null)
        {
            return Device(ModelType(model, "ProtocolResolverType"), ModelType(model, "DataProcessorType"), listenerKey, sensor, addr);
        }

        public static DeviceModel Device(Type resolverType, Type processorType, string listenerKey, FakeSensor sensor, string addr = null)
        {
            var resolver = (IProtocolResolver)Activator.CreateInstance(resolverType);
            var processor = processorType == null ? null : (IDataProcessor)Activator.CreateInstance(processorType);
            var device = new DeviceModel("dev", "dev", resolver, processor, listenerKey);
            if (addr != null) device.SetAddr(addr);
            sensor.Connect(device.CoreConnect);
            return device;
        }

        public static Type ModelType(object model, string field)
        {
            return Members.Field<Type>(model, field);
        }

        public static string Text(byte[] data) => System.Text.Encoding.ASCII.GetString(data);
    }
}
