/*
 * Converts the raw register values that a WITIMU-protocol device stores in a DeviceModel into
 * serial number, chip time, acceleration with temperature, angular rate, angle and version fields.
 * OnOpen stores the model and starts a background thread that requests the serial-number registers
 * while they are still unset. OnUpdate reads raw strings by key, scales or reassembles them, and
 * writes each group under ZalneTecKey names only when every input of that group is non-empty.
 * Unlike the elevator processor, the version here comes from 53_3 and 52_3, and temperature uses a
 * linear offset.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// JY61 数据处理器(私协议WITIMU)
    /// </summary>
    public class JY61DataProcessor : IDataProcessor
    {
        /// <summary>
        /// Set in OnOpen before the reading thread starts, because the thread reads this property.
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        public void OnOpen(DeviceModel deviceModel)
        {
            this.DeviceModel = deviceModel;
            // Background thread, so it does not keep the process alive after the main threads end.
            new System.Threading.Thread(ReadDataThread) { IsBackground = true }.Start();
        }
        private void ReadDataThread()
        {
            // Up to ten rounds of serial-number requests. A round sends nothing once 7F or 82 has
            // a value.
            for (int i = 0; i < 10; i++)
            {
                ReadSerialNumberReg(DeviceModel);
            }

        }
        /// <summary>
        /// Nothing is opened in OnOpen that needs closing, so this is empty.
        /// </summary>
        public void OnClose()
        {
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
           
            string serialNumber1 = deviceModel.GetDeviceData("7F");
            string serialNumber2 = deviceModel.GetDeviceData("80");
            string serialNumber3 = deviceModel.GetDeviceData("81");
            string serialNumber4 = deviceModel.GetDeviceData("82");
            string serialNumber5 = deviceModel.GetDeviceData("83");
            string serialNumber6 = deviceModel.GetDeviceData("84");
            if (!string.IsNullOrEmpty(serialNumber1) && !string.IsNullOrEmpty(serialNumber2)
                && !string.IsNullOrEmpty(serialNumber3) && !string.IsNullOrEmpty(serialNumber4)
                && !string.IsNullOrEmpty(serialNumber5) && !string.IsNullOrEmpty(serialNumber6)
               )
            {
                // Six 16-bit registers from 7F to 84 become 12 bytes in machine byte order, which
                // are then decoded with Encoding.Default.
                byte[] result = BitConverter.GetBytes(Int16.Parse(serialNumber1))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber2)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber3)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber4)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber5)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber6)))
                    .ToArray();
                string serialNumber = Encoding.Default.GetString(result);
                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, serialNumber);
            }

            string year = deviceModel.GetDeviceData("50_0");
            string month = deviceModel.GetDeviceData("50_1");
            string day = deviceModel.GetDeviceData("50_2");
            string millisecond = deviceModel.GetDeviceData("50_3");
            if (!string.IsNullOrEmpty(year) && !string.IsNullOrEmpty(month) && !string.IsNullOrEmpty(day) && !string.IsNullOrEmpty(millisecond))
            {
                // Each 50_x word packs low byte then high byte: 50_0 gives 2000 + year offset and
                // month, 50_1 gives day and hour, 50_2 gives minute and second. 50_3 is
                // milliseconds, zero-padded to three digits.
                int _year = 2000 + (byte)int.Parse(year);
                byte _month = (byte)(int.Parse(year) >> 8);
                byte _day = (byte)int.Parse(month);
                byte hour = (byte)(int.Parse(month) >> 8);
                byte minute = (byte)int.Parse(day);
                byte second = (byte)(int.Parse(day) >> 8);
                string _millisecond = int.Parse(millisecond).ToString("000");

                deviceModel.SetDeviceData(ZalneTecKey.ChipTime, $"{_year}-{_month}-{_day} {hour}:{minute}:{second}.{_millisecond}");
            }
            string AccX_L = deviceModel.GetDeviceData("51_0");
            string AccY_L = deviceModel.GetDeviceData("51_1");
            string AccZ_L = deviceModel.GetDeviceData("51_2");
            string AccTEMPT_L = deviceModel.GetDeviceData("51_3");
            if (!string.IsNullOrEmpty(AccX_L) && !string.IsNullOrEmpty(AccY_L) && !string.IsNullOrEmpty(AccZ_L) && !string.IsNullOrEmpty(AccTEMPT_L))
            {
                // Scale ±16: raw 16384 gives "8.000". Temperature is written only together with
                // the three axes.
                deviceModel.SetDeviceData(ZalneTecKey.AccX, (double.Parse(AccX_L) / 32768 * 16).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AccY, (double.Parse(AccY_L) / 32768 * 16).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AccZ, (double.Parse(AccZ_L) / 32768 * 16).ToString("f3"));
                // Linear conversion: raw 0 gives "36.53", and 32768 would give "132.91".
                deviceModel.SetDeviceData(ZalneTecKey.T, (double.Parse(AccTEMPT_L) / 32768 * 96.38 + 36.53).ToString("f2"));
            }
            string AsX_L = deviceModel.GetDeviceData("52_0");
            string AsY_L = deviceModel.GetDeviceData("52_1");
            string AsZ_L = deviceModel.GetDeviceData("52_2");
            if (!string.IsNullOrEmpty(AsX_L) && !string.IsNullOrEmpty(AsY_L) && !string.IsNullOrEmpty(AsZ_L))
            {
                // Scale ±2000: raw 16384 gives "1000.000".
                deviceModel.SetDeviceData(ZalneTecKey.AsX, (double.Parse(AsX_L) / 32768 * 2000).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AsY, (double.Parse(AsY_L) / 32768 * 2000).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AsZ, (double.Parse(AsZ_L) / 32768 * 2000).ToString("f3"));
            }
            string AngleX_L = deviceModel.GetDeviceData("53_0");
            string AngleY_L = deviceModel.GetDeviceData("53_1");
            string AngleZ_L = deviceModel.GetDeviceData("53_2");
            if (!string.IsNullOrEmpty(AngleX_L) && !string.IsNullOrEmpty(AngleY_L) && !string.IsNullOrEmpty(AngleZ_L))
            {
                // Scale ±180: raw 16384 gives "90.000".
                deviceModel.SetDeviceData(ZalneTecKey.AngleX, (double.Parse(AngleX_L) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleY, (double.Parse(AngleY_L) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleZ, (double.Parse(AngleZ_L) / 32768 * 180).ToString("f3"));
            }
            // The low word comes from 53_3 and the high word from 52_3. Both are parsed as Int16
            // and reinterpreted as unsigned.
            string versionLow = deviceModel.GetDeviceData("53_3");
            string versionHigh = deviceModel.GetDeviceData("52_3");
            if (!string.IsNullOrEmpty(versionLow) && !string.IsNullOrEmpty(versionHigh))
            {
                // 将一个字节序列的数据转换为一个无符号整数，32位的那种
                ushort Software_H_version = (ushort)Int16.Parse(versionLow);
                // Low-word bytes first, so on a little-endian machine this is low | (high << 16).
                uint versionWord = BitConverter.ToUInt32(
                    BitConverter.GetBytes((ushort)Int16.Parse(versionLow)).Concat(
                        BitConverter.GetBytes((ushort)Int16.Parse(versionHigh))
                            ).ToArray(),
                    0);
                string version = Convert.ToString(versionWord, 2);
                // Zero-padding to 32 characters keeps the substring positions below valid for any
                // value.
                version = ("").PadLeft(32 - version.Length, '0') + version;
                // 填充到32位全0字符
                if (version.StartsWith("1"))
                {
                    // Flag bit set: bits 30–14, 13–8 and 7–0 form three dotted numbers. Example:
                    // 0x80000102 becomes "0.1.2".
                    string versions = Convert.ToUInt32(version.Substring(1, 17), 2).ToString();
                    versions += "." + Convert.ToUInt32(version.Substring(18, 6), 2).ToString();
                    versions += "." + Convert.ToUInt32(version.Substring(24), 2).ToString();
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, versions);
                }
                else
                {
                    // Flag bit clear: the low word alone is shown as an unsigned number.
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, Software_H_version.ToString());
                }
            }
        }
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            string serialNumber1 = deviceModel.GetDeviceData("7F");
            string serialNumber4 = deviceModel.GetDeviceData("82");
            // Requests are sent only while both first and fourth serial registers are still null,
            // with no delay between them.
            if (serialNumber1 == null && serialNumber4 == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x7F, 0x00 });
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x82, 0x00 });
            }
        }
    }
}
