using System;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Tests.Fakes;

namespace Melvolin.Tests.MagCal
{
    /// <summary>A device on the fake sensor over TCP, and the frames the calibration writes.</summary>
    public sealed class MagCalRig : IDisposable
    {
        public FakeSensor Sensor { get; } = FakeSensor.TcpServer();
        public DeviceModel Device { get; }

        public MagCalRig(IProtocolResolver resolver)
        {
            Device = new DeviceModel("mag", "mag", resolver, null, "");
            Sensor.Connect(Device.CoreConnect);
            Device.CoreConnect.Config.SerialPortConfig.BaudRate = 115200;
            Device.OpenDevice();
        }

        public void Dispose()
        {
            Device.CloseDevice();
            Sensor.Dispose();
        }

        /// <summary>The standard protocol's register write FF AA reg lo hi.</summary>
        public static byte[] Write(byte reg, short value) => new byte[] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) };

        public static readonly byte[] Unlock = { 0xFF, 0xAA, 0x69, 0x88, 0xB5 };
        public static readonly byte[] Save = { 0xFF, 0xAA, 0x00, 0x00, 0x00 };

        /// <summary>The commands received that are not register reads (FF AA 27 ..).</summary>
        public List<byte[]> Writes() => Sensor.Commands.Where(c => !(c.Length >= 3 && c[0] == 0xFF && c[1] == 0xAA && c[2] == 0x27)).ToList();
    }
}
