/*
 * Turns raw register values read from a sensor into scaled, formatted values stored on the same
 * DeviceModel. OnOpen passes the watched keys to RecordKeySwitch, stores the device and starts a
 * background thread that, for up to ten passes, sends read requests for the chip type, version and
 * serial number registers while their keys are still null. OnUpdate reads raw values under
 * register keys such as "51_0" and "51_1". It decodes each group only when all of that group's
 * parts are present, and writes the results back under named keys. Every value travels as text, so
 * each decode parses strings into short or int before scaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// HWT905_422传感器数据处理
    /// </summary>
    public class HWT905_422DataProcessor : IDataProcessor
    {
        /// <summary>
        /// Set in OnOpen just before the reader thread starts, because ReadDataThread takes its
        /// device from this property rather than from a parameter.
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();

        /// <summary>
        /// The first sub-key of each group from 50 to 5A that OnUpdate decodes; only these are
        /// passed to RecordKeySwitch.Open, not later indices such as "51_1".
        /// </summary>
        private List<string> UpdataKeys = new List<string>() { "50_0", "51_0", "52_0", "53_0", "54_0", "55_0", "56_0", "57_0", "58_0", "59_0", "5A_0" };

        /// <summary>
        /// 打开
        /// </summary>
        public void OnOpen(DeviceModel deviceModel)
        {
            RecordKeySwitch.Open(deviceModel, UpdataKeys);
            DeviceModel = deviceModel;
            // Marked as background, so it does not keep the process alive at shutdown, and the
            // request sleeps run here instead of on the caller's thread.
            new System.Threading.Thread(ReadDataThread) { IsBackground = true }.Start();
        }

        private void ReadDataThread()
        {
            // Ten passes at most. Each helper sends only while its keys are still null, so once a
            // reply is stored later passes send nothing; if no reply comes, the thread still ends
            // after the tenth pass and the values stay missing.
            for (int i = 0; i < 10; i++)
            {
                ReadMagType(DeviceModel);
                ReadVersionNumberReg(DeviceModel);
                ReadSerialNumberReg(DeviceModel);
            }

        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void OnClose()
        {
            RecordKeySwitch.Close();
        }

        /// <summary>
        /// 更新设备属性
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnUpdate(DeviceModel deviceModel)
        {
            // The version is two 16-bit words, low word first; the block is skipped unless both
            // are non-empty.
            string versionLow = deviceModel.GetDeviceData("2E");
            string versionHigh = deviceModel.GetDeviceData("2F");
            if (!string.IsNullOrEmpty(versionLow) && !string.IsNullOrEmpty(versionHigh))
            {
                // short.Parse accepts only -32768..32767 and throws otherwise; the ushort cast
                // then reinterprets negatives, so "-32768" becomes 32768 (0x8000).
                var byte1 = BitConverter.GetBytes((ushort)short.Parse(versionLow));
                var byte2 = BitConverter.GetBytes((ushort)short.Parse(versionHigh));

                // Joins the low word and then the high word into one 32-bit value and writes it in
                // base 2.
                var value = Convert.ToString(
                    BitConverter.ToUInt32(
                        byte1.Concat(byte2).ToArray()
                        , 0), 2);

                // Convert.ToString drops leading zeros, so the string is padded to 32 digits;
                // without this the top-bit test would always see a leading 1 and the substrings
                // would slip.
                value = "".PadLeft(32 - value.Length, '0') + value;
                // Top bit set: the remaining bits split into fields of 17, 6 and 8 bits. For
                // example, low "16899" (0x4203) and high "-32768" (0x8000) give 0x80004203, which
                // becomes "1.2.3".
                if (value.StartsWith("1"))
                {
                    string version = Convert.ToUInt32(value.Substring(1, 17), 2).ToString();
                    version += "." + Convert.ToUInt32(value.Substring(18, 6), 2).ToString();
                    version += "." + Convert.ToUInt32(value.Substring(24), 2).ToString();
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, version);
                }
                else
                {
                    // Top bit clear: only the low word is shown, read as unsigned, so "-1" becomes
                    // "65535".
                    unchecked
                    {
                        ushort unsignedValue = (ushort)short.Parse(versionLow);
                        deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, unsignedValue.ToString());
                    }
                }
            }

            string serialNumber1 = deviceModel.GetDeviceData("7F");
            string serialNumber2 = deviceModel.GetDeviceData("80");
            string serialNumber3 = deviceModel.GetDeviceData("81");
            string serialNumber4 = deviceModel.GetDeviceData("82");
            string serialNumber5 = deviceModel.GetDeviceData("83");
            string serialNumber6 = deviceModel.GetDeviceData("84");
            if (!string.IsNullOrEmpty(serialNumber1) && !string.IsNullOrEmpty(serialNumber2) && !string.IsNullOrEmpty(serialNumber3) && !string.IsNullOrEmpty(serialNumber4) && !string.IsNullOrEmpty(serialNumber5) && !string.IsNullOrEmpty(serialNumber6))
            {

                // Six words give twelve bytes, each word low byte first on the usual little-endian
                // hosts. The bytes are turned into text with the host's default encoding, so the
                // result depends on that encoding.
                byte[] target = BitConverter.GetBytes(short.Parse(serialNumber1)).Concat(BitConverter.GetBytes(short.Parse(serialNumber2))).Concat(BitConverter.GetBytes(short.Parse(serialNumber3))).Concat(BitConverter.GetBytes(short.Parse(serialNumber4))).Concat(BitConverter.GetBytes(short.Parse(serialNumber5))).Concat(BitConverter.GetBytes(short.Parse(serialNumber6))).ToArray();
                string serialNumber = System.Text.Encoding.Default.GetString(target);
                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, serialNumber);
            }

            string year = deviceModel.GetDeviceData($"50_0");
            string month = deviceModel.GetDeviceData($"50_1");
            string day = deviceModel.GetDeviceData($"50_2");
            string time = deviceModel.GetDeviceData($"50_3");
            // Each raw word packs two bytes. The year word holds the year minus 2000 in its low
            // byte and the month in its high byte. The month word holds day and hour, and the day
            // word holds minute and second. The time value is used whole as milliseconds and is
            // not padded, so 5 shows as ".5".
            if (!string.IsNullOrEmpty(year) && !string.IsNullOrEmpty(month) && !string.IsNullOrEmpty(day) && !string.IsNullOrEmpty(time))
            {
                int year2 = 2000 + (byte)int.Parse(year);
                byte month2 = (byte)(int.Parse(year) >> 8);
                byte day2 = (byte)(int.Parse(month) >> 0);
                byte hour2 = (byte)(int.Parse(month) >> 8);
                byte min = (byte)(int.Parse(day) >> 0);
                byte sec = (byte)(int.Parse(day) >> 8);
                int ms = int.Parse(time);
                deviceModel.SetDeviceData(ZalneTecKey.ChipTime, $"{year2}-{month2}-{day2} {hour2}:{min}:{sec}.{ms}");
            }

            string accX = deviceModel.GetDeviceData($"51_0");
            string accY = deviceModel.GetDeviceData($"51_1");
            string accZ = deviceModel.GetDeviceData($"51_2");
            if (!string.IsNullOrEmpty(accX) && !string.IsNullOrEmpty(accY) && !string.IsNullOrEmpty(accZ))
            {
                // The raw signed value is divided by 32768 and multiplied by 16, so 16384 gives
                // "8.000" and -32768 gives "-16.000".
                deviceModel.SetDeviceData(ZalneTecKey.AccX, (double.Parse(accX) / 32768 * 16).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AccY, (double.Parse(accY) / 32768 * 16).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AccZ, (double.Parse(accZ) / 32768 * 16).ToString("f3"));
            }

            string asX = deviceModel.GetDeviceData($"52_0");
            string asY = deviceModel.GetDeviceData($"52_1");
            string asZ = deviceModel.GetDeviceData($"52_2");
            if (!string.IsNullOrEmpty(asX) && !string.IsNullOrEmpty(asY) && !string.IsNullOrEmpty(asZ))
            {
                // Same form with 2000: 16384 gives "1000.000".
                deviceModel.SetDeviceData(ZalneTecKey.AsX, (double.Parse(asX) / 32768 * 2000).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AsY, (double.Parse(asY) / 32768 * 2000).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AsZ, (double.Parse(asZ) / 32768 * 2000).ToString("f3"));
            }

            string angleX = deviceModel.GetDeviceData($"53_0");
            string angleY = deviceModel.GetDeviceData($"53_1");
            string angleZ = deviceModel.GetDeviceData($"53_2");
            if (!string.IsNullOrEmpty(angleX) && !string.IsNullOrEmpty(angleY) && !string.IsNullOrEmpty(angleZ))
            {
                // Same form with 180: -16384 gives "-90.000".
                deviceModel.SetDeviceData(ZalneTecKey.AngleX, (double.Parse(angleX) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleY, (double.Parse(angleY) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleZ, (double.Parse(angleZ) / 32768 * 180).ToString("f3"));
            }

            string hx = deviceModel.GetDeviceData($"54_0");
            string hy = deviceModel.GetDeviceData($"54_1");
            string hz = deviceModel.GetDeviceData($"54_2");
            if (!string.IsNullOrEmpty(hx) && !string.IsNullOrEmpty(hy) && !string.IsNullOrEmpty(hz))
            {
                // Multiplied by 13 and divided by 1000: 1000 gives "13.000".
                deviceModel.SetDeviceData(ZalneTecKey.HX, (double.Parse(hx) * 13 / 1000).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.HY, (double.Parse(hy) * 13 / 1000).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.HZ, (double.Parse(hz) * 13 / 1000).ToString("f3"));
                // The vector length of the three scaled values. Math.Round runs before formatting,
                // so the text always ends in ".000".
                deviceModel.SetDeviceData(ZalneTecKey.HM, Math.Round(Math.Sqrt(Math.Pow(double.Parse(hx) * 13 / 1000, 2) + Math.Pow(double.Parse(hy) * 13 / 1000, 2) + Math.Pow(double.Parse(hz) * 13 / 1000, 2))).ToString("F3"));
            }

            string temperature = deviceModel.GetDeviceData($"54_3");
            if (!string.IsNullOrEmpty(temperature))
            {
                // Hundredths: 2534 gives "25.34". This key is read whether or not the 54 vector
                // block above was complete.
                deviceModel.SetDeviceData(ZalneTecKey.T, (double.Parse(temperature) / 100).ToString("f2"));
            }

            string d0 = deviceModel.GetDeviceData($"55_0");
            string d1 = deviceModel.GetDeviceData($"55_1");
            string d2 = deviceModel.GetDeviceData($"55_2");
            string d3 = deviceModel.GetDeviceData($"55_3");
            if (!string.IsNullOrEmpty(d0) && !string.IsNullOrEmpty(d1) && !string.IsNullOrEmpty(d2) && !string.IsNullOrEmpty(d3))
            {
                // Copied through unchanged as raw text.
                deviceModel.SetDeviceData(ZalneTecKey.D0, d0);
                deviceModel.SetDeviceData(ZalneTecKey.D1, d1);
                deviceModel.SetDeviceData(ZalneTecKey.D2, d2);
                deviceModel.SetDeviceData(ZalneTecKey.D3, d3);
            }

            string p0 = deviceModel.GetDeviceData($"56_0");
            string p1 = deviceModel.GetDeviceData($"56_1");
            string p2 = deviceModel.GetDeviceData($"56_2");
            string p3 = deviceModel.GetDeviceData($"56_3");
            if (!string.IsNullOrEmpty(p0) && !string.IsNullOrEmpty(p1) && !string.IsNullOrEmpty(p2) && !string.IsNullOrEmpty(p3))
            {
                // Each pair forms a 32-bit value, low word first. The low word arrives as a signed
                // short, so 100000 (0x000186A0) comes as "-31072" and "1".
                byte[] p = BitConverter.GetBytes(short.Parse(p0)).Concat(BitConverter.GetBytes(short.Parse(p1))).ToArray();
                byte[] h = BitConverter.GetBytes(short.Parse(p2)).Concat(BitConverter.GetBytes(short.Parse(p3))).ToArray();
                deviceModel.SetDeviceData(ZalneTecKey.P, (BitConverter.ToInt32(p, 0)).ToString());
                // The second value is in hundredths, so 12345 gives 123.45; neither value gets a
                // fixed format.
                deviceModel.SetDeviceData(ZalneTecKey.H, (BitConverter.ToInt32(h, 0) / 100.0).ToString());
            }

            string lon0 = deviceModel.GetDeviceData($"57_0");
            string lon1 = deviceModel.GetDeviceData($"57_1");
            string lat0 = deviceModel.GetDeviceData($"57_2");
            string lat1 = deviceModel.GetDeviceData($"57_3");
            if (!string.IsNullOrEmpty(lon0) && !string.IsNullOrEmpty(lon1) && !string.IsNullOrEmpty(lat0) && !string.IsNullOrEmpty(lat1))
            {
                // Both values are 32-bit, low word first, whole degrees × 1e7 plus minutes × 1e5.
                // The first pair is longitude and the second pair is latitude.
                int lon = BitConverter.ToInt32(BitConverter.GetBytes(short.Parse(lon0)).Concat(BitConverter.GetBytes(short.Parse(lon1))).ToArray(), 0);
                int lat = BitConverter.ToInt32(BitConverter.GetBytes(short.Parse(lat0)).Concat(BitConverter.GetBytes(short.Parse(lat1))).ToArray(), 0);
                // Whole degrees, then the remainder over 100000 as the minutes. For example,
                // 1162345678 gives "116° 23.45678", and LonDeg gives 116 + 23.45678 / 60 =
                // 116.390946.
                deviceModel.SetDeviceData(ZalneTecKey.Lon, (lon < 0 ? "-" : "") + Math.Abs(lon / 10000000) + "° " + ((Math.Abs(lon % 10000000) / 100000.0).ToString("f5")));
                deviceModel.SetDeviceData(ZalneTecKey.LonDeg, ((lon / 10000000 + lon % 10000000 / 100000.0 / 60).ToString("f6")));
                deviceModel.SetDeviceData(ZalneTecKey.Lat, (lat < 0 ? "-" : "") + Math.Abs(lat / 10000000) + "° " + ((Math.Abs(lat % 10000000) / 100000.0).ToString("f5")));
                deviceModel.SetDeviceData(ZalneTecKey.LatDeg, ((lat / 10000000 + lat % 10000000 / 100000.0 / 60).ToString("f6")));
            }

            string h0 = deviceModel.GetDeviceData($"58_0");
            string h1 = deviceModel.GetDeviceData($"58_1");
            string h2 = deviceModel.GetDeviceData($"58_2");
            string h3 = deviceModel.GetDeviceData($"58_3");
            if (!string.IsNullOrEmpty(h0) && !string.IsNullOrEmpty(h1) && !string.IsNullOrEmpty(h2) && !string.IsNullOrEmpty(h3))
            {
                // Words 2 and 3 form one 32-bit value, low word first, in tenths. Word 0 is in
                // tenths and word 1 in hundredths, so 1234 gives "123.400" and "12.340".
                byte[] speed = BitConverter.GetBytes(short.Parse(h2)).Concat(BitConverter.GetBytes(short.Parse(h3))).ToArray();
                deviceModel.SetDeviceData(ZalneTecKey.GPSHeight, (short.Parse(h0) / 10.0).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.GPSYaw, (short.Parse(h1) / 100.0).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.GPSV, (BitConverter.ToInt32(speed, 0) / 10.0).ToString("f3"));
            }

            string q0 = deviceModel.GetDeviceData($"59_0");
            string q1 = deviceModel.GetDeviceData($"59_1");
            string q2 = deviceModel.GetDeviceData($"59_2");
            string q3 = deviceModel.GetDeviceData($"59_3");
            if (!string.IsNullOrEmpty(q0) && !string.IsNullOrEmpty(q1) && !string.IsNullOrEmpty(q2) && !string.IsNullOrEmpty(q3))
            {
                // Each is divided by 32768.0: 32767 gives "0.99997" and 16384 gives "0.50000".
                deviceModel.SetDeviceData(ZalneTecKey.Q0, (short.Parse(q0) / 32768.0).ToString("f5"));
                deviceModel.SetDeviceData(ZalneTecKey.Q1, (short.Parse(q1) / 32768.0).ToString("f5"));
                deviceModel.SetDeviceData(ZalneTecKey.Q2, (short.Parse(q2) / 32768.0).ToString("f5"));
                deviceModel.SetDeviceData(ZalneTecKey.Q3, (short.Parse(q3) / 32768.0).ToString("f5"));
            }

            string sn = deviceModel.GetDeviceData($"5A_0");
            string pdop = deviceModel.GetDeviceData($"5A_1");
            string hdop = deviceModel.GetDeviceData($"5A_2");
            string vdop = deviceModel.GetDeviceData($"5A_3");
            if (!string.IsNullOrEmpty(sn) && !string.IsNullOrEmpty(pdop) && !string.IsNullOrEmpty(hdop) && !string.IsNullOrEmpty(vdop))
            {
                // The first word is a plain count; the other three are in hundredths, so 150 gives
                // "1.50".
                deviceModel.SetDeviceData(ZalneTecKey.SN, short.Parse(sn).ToString("f0"));
                deviceModel.SetDeviceData(ZalneTecKey.PDOP, (short.Parse(pdop) / 100.0).ToString("f2"));
                deviceModel.SetDeviceData(ZalneTecKey.HDOP, (short.Parse(hdop) / 100.0).ToString("f2"));
                deviceModel.SetDeviceData(ZalneTecKey.VDOP, (short.Parse(vdop) / 100.0).ToString("f2"));
            }
        }

        /// <summary>
        /// 读取芯片版本类型
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadMagType(DeviceModel deviceModel)
        {
            // Only null counts as missing here, while OnUpdate also skips empty strings. The
            // fourth frame byte names the same register as the key checked.
            if (deviceModel.GetDeviceData($"72") == null)
            {
                //读0x72寄存器
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x72, 0x00 });
                // Pauses after the request. With the version read, a pass where both are still
                // missing takes about 40 ms.
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 读取版本号
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            if (deviceModel.GetDeviceData($"2E") == null)
            {
                //读2E寄存器
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x2E, 0x00 });
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 读取芯片唯一序列号
        /// 更改速率不会改变芯片唯一序列号
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Sends only while both 7F and 82 are null, so a stored value for either one stops
            // further requests. The two frames go out back to back with no pause.
            if (deviceModel.GetDeviceData($"7F") == null && deviceModel.GetDeviceData($"82") == null)
            {
                //读7F寄存器
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x7F, 0x00 });
                //读82寄存器
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x82, 0x00 });
            }
        }
    }
}
