using System;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils
{
    /// <summary>
    /// 标准协议数据换算, shared by the processors that read the same values from different keys
    /// (stream groups "51_0", Modbus registers "34", CAN groups): a value is set only when all the
    /// raw keys it needs are present.
    /// </summary>
    internal static class StandardDataHelper
    {
        /// <summary>
        /// The raw 16-bit values of keys, or null when one is missing
        /// </summary>
        public static short[] Raw(DeviceModel deviceModel, params string[] keys)
        {
            short[] values = new short[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                if (!short.TryParse(deviceModel.GetDeviceData(keys[i]), out values[i])) return null;
            }
            return values;
        }

        /// <summary>
        /// Two registers, low word first, as one 32-bit value
        /// </summary>
        public static int Int32(short low, short high)
        {
            return (ushort)low | high << 16;
        }

        /// <summary>
        /// raw / 32768 * range for each key (±16 g, ±2000 °/s, ±180 °)
        /// </summary>
        public static void SetScaled(DeviceModel deviceModel, string[] rawKeys, string[] keys, double range)
        {
            short[] raw = Raw(deviceModel, rawKeys);
            for (int i = 0; raw != null && i < keys.Length; i++)
            {
                deviceModel.SetDeviceData(keys[i], (raw[i] / 32768.0 * range).ToString("f3"));
            }
        }

        public static void SetAccAsAngle(DeviceModel deviceModel, string[] acc, string[] gyro, string[] angle)
        {
            SetScaled(deviceModel, acc, new[] { ZalneTecKey.AccX, ZalneTecKey.AccY, ZalneTecKey.AccZ }, 16);
            SetScaled(deviceModel, gyro, new[] { ZalneTecKey.AsX, ZalneTecKey.AsY, ZalneTecKey.AsZ }, 2000);
            SetScaled(deviceModel, angle, new[] { ZalneTecKey.AngleX, ZalneTecKey.AngleY, ZalneTecKey.AngleZ }, 180);
        }

        /// <summary>
        /// Chip time from the words YY|MM, DD|HH, mm|ss (low byte first) and milliseconds (0 when the
        /// interface does not carry them)
        /// </summary>
        public static void SetChipTime(DeviceModel deviceModel, string yearMonth, string dayHour, string minuteSecond, string millisecond)
        {
            short[] raw = Raw(deviceModel, yearMonth, dayHour, minuteSecond);
            if (raw == null) return;
            int ms = millisecond != null && short.TryParse(deviceModel.GetDeviceData(millisecond), out short m) ? m : 0;
            deviceModel.SetDeviceData(ZalneTecKey.ChipTime, $"{2000 + (byte)raw[0]}-{(byte)(raw[0] >> 8)}-{(byte)raw[1]} {(byte)(raw[1] >> 8)}:{(byte)raw[2]}:{(byte)(raw[2] >> 8)}.{ms:000}");
        }

        /// <summary>
        /// Magnetic field in µT from the chip type in register 72, and its magnitude
        /// </summary>
        public static void SetMagnetic(DeviceModel deviceModel, string[] rawKeys)
        {
            short[] raw = Raw(deviceModel, rawKeys);
            if (raw == null || !short.TryParse(deviceModel.GetDeviceData("72"), out short magType)) return;
            double[] ut = raw.Select(v => DipSensorMagHelper.GetMagToUt(magType, v)).ToArray();
            deviceModel.SetDeviceData(ZalneTecKey.HX, ut[0].ToString("f3"));
            deviceModel.SetDeviceData(ZalneTecKey.HY, ut[1].ToString("f3"));
            deviceModel.SetDeviceData(ZalneTecKey.HZ, ut[2].ToString("f3"));
            deviceModel.SetDeviceData(ZalneTecKey.HM, Math.Sqrt(ut.Sum(v => v * v)).ToString("f3"));
        }

        /// <summary>
        /// Quaternion: each register over 32768
        /// </summary>
        public static void SetQuaternion(DeviceModel deviceModel, params string[] rawKeys)
        {
            short[] raw = Raw(deviceModel, rawKeys);
            string[] keys = { ZalneTecKey.Q0, ZalneTecKey.Q1, ZalneTecKey.Q2, ZalneTecKey.Q3 };
            for (int i = 0; raw != null && i < keys.Length; i++)
            {
                deviceModel.SetDeviceData(keys[i], (raw[i] / 32768.0).ToString("f5"));
            }
        }

        /// <summary>
        /// Version from registers 2E (low) and 2F (high): with the top bit set the 32 bits are
        /// 1|17|6|8 and read "a.b.c", otherwise 2E alone, unsigned
        /// </summary>
        public static void SetVersion(DeviceModel deviceModel)
        {
            short[] raw = Raw(deviceModel, "2E", "2F");
            if (raw == null) return;
            uint value = (uint)Int32(raw[0], raw[1]);
            string version = (value & 0x80000000) != 0
                ? $"{(value >> 14) & 0x1FFFF}.{(value >> 8) & 0x3F}.{value & 0xFF}"
                : ((ushort)raw[0]).ToString();
            deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, version);
        }

        /// <summary>
        /// Serial number: registers 7F-84, two characters each, low byte first
        /// </summary>
        public static void SetSerialNumber(DeviceModel deviceModel)
        {
            short[] raw = Raw(deviceModel, "7F", "80", "81", "82", "83", "84");
            if (raw == null) return;
            deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, Encoding.Default.GetString(raw.SelectMany(BitConverter.GetBytes).ToArray()));
        }

        /// <summary>
        /// Requests the registers read once per connection (magnetometer type 72, version 2E, serial
        /// number 7F and 82) that have no value yet; read(reg) builds the request. The read at 82 goes
        /// out while 84, the serial number's last register, has none (a four-register read at 7F fills 82)
        /// </summary>
        public static void ReadStaticRegisters(DeviceModel deviceModel, Func<byte, byte[]> read)
        {
            foreach (byte reg in new byte[] { 0x72, 0x2E, 0x7F, 0x82 })
            {
                if (deviceModel.GetDeviceData((reg == 0x82 ? 0x84 : reg).ToString("X2")) == null)
                {
                    deviceModel.SendProtocolData(read(reg));
                }
            }
        }
    }
}
