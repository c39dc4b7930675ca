/*
 * Converts the raw register values that a WITIMU-protocol device stores in a DeviceModel into
 * readable fields: version, serial number, chip time, acceleration, angular rate, angle, HX/HY,
 * temperature, P and H. OnOpen opens RecordKeySwitch with UpdateKeys, stores the model and starts
 * a background thread that asks the device for registers 72, 2E and 7F/82 while their values are
 * still null. OnUpdate reads raw strings by key with GetDeviceData, scales or reassembles them,
 * and writes the results back under ZalneTecKey names. Each group is written only when all of its
 * inputs are non-empty. OnClose closes the switch.
 */
using System;
using System.Collections.Generic;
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
    /// 电梯 数据处理器(私协议WITIMU)
    /// </summary>
    public class ElevatorDataProcessor : IDataProcessor
    {
        /// <summary>
        /// Opened in OnOpen and closed in OnClose, so its lifetime follows the device session.
        /// </summary>
        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        /// <summary>
        /// First sub-keys of the register groups 50, 51, 52, 53, 56 and 58 that OnUpdate decodes;
        /// they are handed to RecordKeySwitch.Open.
        /// </summary>
        private List<string> UpdateKeys = new List<string>() { "50_0", "51_0", "52_0", "53_0", "56_0", "58_0" };

        public DeviceModel DeviceModel { get; private set; }

        public void OnOpen(DeviceModel deviceModel)
        {
            RecordKeySwitch.Open(deviceModel, UpdateKeys);
            this.DeviceModel = deviceModel;
            // DeviceModel is assigned on the line before this one because the thread reads the
            // property. IsBackground keeps the thread from holding the process open.
            new System.Threading.Thread(ReadDataThread) { IsBackground = true }.Start();
        }
        private void ReadDataThread()
        {
            // Each helper sends a request only while its register is still null. Once the device
            // has answered, later rounds send nothing; with no answer, a request is repeated up to
            // ten times.
            for (int i = 0; i < 10; i++)
            {
                ReadMagType(DeviceModel);
                ReadVersionNumberReg(DeviceModel);
                ReadSerialNumberReg(DeviceModel);
            }

        }
        public void OnClose()
        {
            RecordKeySwitch.Close();
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            // Registers 2E and 2F hold the low and high 16-bit words of the version. They are
            // parsed as Int16 and reinterpreted as unsigned, so "-1" becomes 65535.
            string versionLow = deviceModel.GetDeviceData("2E");
            string versionHigh = deviceModel.GetDeviceData("2F");
            if (!string.IsNullOrEmpty(versionLow) && !string.IsNullOrEmpty(versionHigh))
            {
                // 将一个字节序列的数据转换为一个无符号整数，32位的那种
                ushort Software_H_version = (ushort)Int16.Parse(versionLow);
                // The low word's bytes come first, so on a little-endian machine the result is low
                // | (high << 16).
                uint versionWord = BitConverter.ToUInt32(
                    System.BitConverter.GetBytes((ushort)Int16.Parse(versionLow)).Concat(
                        System.BitConverter.GetBytes((ushort)Int16.Parse(versionHigh))
                            ).ToArray(),
                    0);
                string version = Convert.ToString(versionWord, 2);
                // Padding to exactly 32 characters keeps the substring positions below fixed even
                // when the top bits are zero.
                version = ("").PadLeft(32 - version.Length, '0') + version;
                // 填充到32位全0字符
                if (version.StartsWith("1"))
                {
                    // With a leading 1 bit, the fields are bits 30–14, 13–8 and 7–0. Example: high
                    // 0x8000 and low 0x0102 give word 0x80000102, which becomes "0.1.2".
                    string versions = Convert.ToUInt32(version.Substring(1, 17), 2).ToString();
                    versions += "." + Convert.ToUInt32(version.Substring(18, 6), 2).ToString();
                    versions += "." + Convert.ToUInt32(version.Substring(24), 2).ToString();
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, versions);
                }
                else
                {
                    // Without the flag bit, only the low word is shown, as an unsigned number.
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, Software_H_version.ToString());
                }
            }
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
                // Six registers from 7F to 84 give 2 bytes each in machine byte order, 12 bytes in
                // all.
                byte[] result = BitConverter.GetBytes(Int16.Parse(serialNumber1))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber2)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber3)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber4)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber5)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(serialNumber6)))
                    .ToArray();
                // The characters produced depend on what Encoding.Default is on the running
                // platform.
                string serialNumber = Encoding.Default.GetString(result);
                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, serialNumber);
            }

            string year = deviceModel.GetDeviceData("50_0");
            string month = deviceModel.GetDeviceData("50_1");
            string day = deviceModel.GetDeviceData("50_2");
            string millisecond = deviceModel.GetDeviceData("50_3");
            if (!string.IsNullOrEmpty(year) && !string.IsNullOrEmpty(month) && !string.IsNullOrEmpty(day) && !string.IsNullOrEmpty(millisecond))
            {
                // Each 50_x word packs two fields: low byte, then high byte. 50_0 gives year
                // offset and month, 50_1 gives day and hour, and 50_2 gives minute and second.
                // Example: 50_2 = 7690 (0x1E0A) gives minute 10 and second 30.
                int _year = 2000 + (byte)int.Parse(year);
                byte _month = (byte)(int.Parse(year) >> 8);
                byte _day = (byte)int.Parse(month);
                byte hour = (byte)(int.Parse(month) >> 8);
                byte minute = (byte)int.Parse(day);
                byte second = (byte)(int.Parse(day) >> 8);
                // Milliseconds are zero-padded to three digits, so 5 becomes "005".
                string _millisecond = int.Parse(millisecond).ToString("000");

                deviceModel.SetDeviceData(ZalneTecKey.ChipTime, $"{_year}-{_month}-{_day} {hour}:{minute}:{second}.{_millisecond}");
            }
            string AccX_L = deviceModel.GetDeviceData("51_0");
            string AccY_L = deviceModel.GetDeviceData("51_1");
            string AccZ_L = deviceModel.GetDeviceData("51_2");
            if (!string.IsNullOrEmpty(AccX_L) && !string.IsNullOrEmpty(AccY_L) && !string.IsNullOrEmpty(AccZ_L))
            {
                // Raw value / 32768 × 2 maps the signed 16-bit range onto ±2; 16384 gives "1.000".
                deviceModel.SetDeviceData(ZalneTecKey.AccX, (double.Parse(AccX_L) / 32768 * 2).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AccY, (double.Parse(AccY_L) / 32768 * 2).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AccZ, (double.Parse(AccZ_L) / 32768 * 2).ToString("f3"));
            }
            string AsX_L = deviceModel.GetDeviceData("52_0");
            string AsY_L = deviceModel.GetDeviceData("52_1");
            string AsZ_L = deviceModel.GetDeviceData("52_2");
            if (!string.IsNullOrEmpty(AsX_L) && !string.IsNullOrEmpty(AsY_L) && !string.IsNullOrEmpty(AsZ_L))
            {
                // Scale ±250; 16384 gives "125.000".
                deviceModel.SetDeviceData(ZalneTecKey.AsX, (double.Parse(AsX_L) / 32768 * 250).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AsY, (double.Parse(AsY_L) / 32768 * 250).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AsZ, (double.Parse(AsZ_L) / 32768 * 250).ToString("f3"));
            }
            string AngleX_L = deviceModel.GetDeviceData("53_0");
            string AngleY_L = deviceModel.GetDeviceData("53_1");
            string AngleZ_L = deviceModel.GetDeviceData("53_2");
            if (!string.IsNullOrEmpty(AngleX_L) && !string.IsNullOrEmpty(AngleY_L) && !string.IsNullOrEmpty(AngleZ_L))
            {
                // Scale ±180; 16384 gives "90.000", and -32768 gives "-180.000".
                deviceModel.SetDeviceData(ZalneTecKey.AngleX, (double.Parse(AngleX_L) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleY, (double.Parse(AngleY_L) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleZ, (double.Parse(AngleZ_L) / 32768 * 180).ToString("f3"));
            }
            string HX = deviceModel.GetDeviceData("56_0");
            string HY = deviceModel.GetDeviceData("56_1");
            if (!string.IsNullOrEmpty(HX) && !string.IsNullOrEmpty(HY))
            {
                // HX is the raw value / 1000 with two decimals; 1500 gives "1.50".
                deviceModel.SetDeviceData(ZalneTecKey.HX, ((double.Parse(HX)) / 1000).ToString("f2"));
                // HY maps 0 to stationary (静止) and 1 to rising (上升). Every other value, including
                // negative ones, maps to falling (下降).
                if (int.Parse(HY) == 0)
                {
                    deviceModel.SetDeviceData(ZalneTecKey.HY, "静止");
                }
                else if (int.Parse(HY) == 1)
                {
                    deviceModel.SetDeviceData(ZalneTecKey.HY, "上升");
                }
                else
                {
                    deviceModel.SetDeviceData(ZalneTecKey.HY, "下降");
                }
            }
            string temp = deviceModel.GetDeviceData("51_3");
            if (!string.IsNullOrEmpty(temp))
            {
                // Temperature is read independently of the acceleration group here, at raw / 100;
                // 2534 gives "25.34".
                deviceModel.SetDeviceData(ZalneTecKey.T, ((double.Parse(temp)) / 100).ToString("f2"));
            }
            string HX_P_L = deviceModel.GetDeviceData("58_0");
            string HX_P_H = deviceModel.GetDeviceData("58_1");
            string HY_P_L = deviceModel.GetDeviceData("56_2");
            string HY_P_H = deviceModel.GetDeviceData("56_3");
            if (!string.IsNullOrEmpty(HX_P_L) && !string.IsNullOrEmpty(HX_P_H) && !string.IsNullOrEmpty(HY_P_L) && !string.IsNullOrEmpty(HY_P_H))
            {
                // Each pair is low word, then high word, joined into a 32-bit signed value. P
                // comes from 58_0/58_1 and H from 56_2/56_3.
                byte[] PL_Array = BitConverter.GetBytes(Int16.Parse(HX_P_L)).Concat(BitConverter.GetBytes(Int16.Parse(HX_P_H))).ToArray();
                byte[] PH_Array = BitConverter.GetBytes(Int16.Parse(HY_P_L)).Concat(BitConverter.GetBytes(Int16.Parse(HY_P_H))).ToArray();
                int P = BitConverter.ToInt32(PL_Array, 0);
                int H = BitConverter.ToInt32(PH_Array, 0);
                deviceModel.SetDeviceData(ZalneTecKey.P, P.ToString());
                // H is reported in hundredths with default formatting; 1000 gives "10".
                deviceModel.SetDeviceData(ZalneTecKey.H, ((double)H / 100).ToString());
            }
        }
        private void ReadMagType(DeviceModel deviceModel)
        {
            // Register 72 is requested only while no value is stored for it. The 20 ms pause
            // spaces this request from the next one.
            string magtype = deviceModel.GetDeviceData("72");
            if (magtype == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x72, 0x00 });
                System.Threading.Thread.Sleep(20);
            }
        }
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Only 2E is checked, but OnUpdate also needs 2F before it writes a version.
            string versionLow = deviceModel.GetDeviceData("2E");
            if (versionLow == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x2E, 0x00 });
                System.Threading.Thread.Sleep(20);
            }
        }
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            string serialNumber1 = deviceModel.GetDeviceData("7F");
            string serialNumber4 = deviceModel.GetDeviceData("82");
            // A request is sent only when both 7F and 82 are still null. The two requests go out
            // back to back, with no pause.
            if (serialNumber1 == null && serialNumber4 == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x7F, 0x00 });
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x82, 0x00 });
            }
        }
    }
}
