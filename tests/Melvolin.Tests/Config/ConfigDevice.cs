using System.Linq;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Tests.Fakes;

namespace Melvolin.Tests.Config
{
    /// <summary>
    /// Test resolver for the 0xFF 0xAA register protocol: commands go out as they are; a 0x55 0x5F reply carries
    /// the four registers from the last requested one, stored under their "XX" hex keys.
    /// </summary>
    public class RegisterResolver : IProtocolResolver
    {
        private int lastRead;

        public void SetConfig(object config) { }

        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            if (sendData.Length == 5 && sendData[2] == 0x27) lastRead = sendData[3];
            deviceModel.SendData(sendData, out _, false, delay);
        }

        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            for (int i = 0; i + 11 <= data.Length; i += 11)
            {
                if (data[i] != 0x55 || data[i + 1] != 0x5F) continue;
                for (int r = 0; r < 4; r++)
                    deviceModel.SetDeviceData((lastRead + r).ToString("X2"), ((short)(data[i + 2 + 2 * r] | data[i + 3 + 2 * r] << 8)).ToString());
            }
        }
    }

    /// <summary>A device on the fake sensor over TCP on 127.0.0.1, and small WinForms helpers.</summary>
    public static class ConfigDevice
    {
        public static DeviceModel Open(FakeSensor sensor)
        {
            var device = new DeviceModel("dev", "dev", new RegisterResolver(), null, "50");
            sensor.Connect(device.CoreConnect);
            device.OpenDevice();
            return device;
        }

        /// <summary>Unlock, the register write (value low byte first) and, if asked, the save.</summary>
        public static byte[] Write(byte reg, short value, bool save)
        {
            var frame = new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5, 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) };
            return save ? frame.Concat(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 }).ToArray() : frame;
        }

        public static byte[] Read(byte reg) => new byte[] { 0xFF, 0xAA, 0x27, reg, 0x00 };

        public static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
    }
}
