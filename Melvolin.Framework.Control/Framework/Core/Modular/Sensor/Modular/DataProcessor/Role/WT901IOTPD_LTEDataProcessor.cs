/*
 * Turns the raw 16-bit register values held by a device model into scaled, formatted readings. The
 * raw values are stored as decimal text under register keys such as "51_0" or "2E", and the
 * results are written back under IOTPDSensorKey names. OnOpen hands the group keys to a
 * RecordKeySwitch, stores the model and starts a background thread. For ten passes, that thread
 * sends read requests for the version, magnetometer type, serial number and card CCID registers
 * that are still missing. OnUpdate decodes whatever registers are present, each group only when
 * all its inputs are non-empty, so a partial group leaves its earlier outputs unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// The groups in OnUpdate are independent, but a parse that throws ends that call, so the
    /// groups after it are not updated until a later call.
    /// </summary>
    public class WT901IOTPD_LTEDataProcessor : IDataProcessor
    {
        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();

        /// <summary>
        /// First register key of each group that OnUpdate decodes: time, acceleration, rate, angle,
        /// magnetic, voltage and alarm, and position. There is no 56 entry, and OnUpdate reads no
        /// 56 group.
        /// </summary>
        private List<string> UpdateKeys = new List<string>()
        {
            "50_0",
            "51_0",
            "52_0",
            "53_0",
            "54_0",
            "55_0",
            "57_0"
        };

        public DeviceModel DeviceModel { get; private set; }
        /// <summary>
        /// Alarm labels used by GetAlarmName; each is appended through its string conversion, so
        /// the text shown depends on how Lang renders itself.
        /// </summary>
        private Language.Entity.Lang VoltageTips = new Language.Entity.Lang()
        {
            ZHCN = "电压",
            EN = "Voltage",

        };

        private Language.Entity.Lang TemperatureTips = new Language.Entity.Lang()
        {
            ZHCN = "温度",
            EN = "Temperature",

        };

        private Language.Entity.Lang VibrationTips = new Language.Entity.Lang()
        {
            ZHCN = "震动报警",
            EN = "Vibration alarm",

        };

        private Language.Entity.Lang SpeedTips = new Language.Entity.Lang()
        {
            ZHCN = "超速报警",
            EN = "Speed Alarm",
        };

        private Language.Entity.Lang SuddenTips = new Language.Entity.Lang()
        {
            ZHCN = "急转报警",
            EN = "Sudden turning alarm",
        };

        public void OnOpen(DeviceModel deviceModel)
        {
            RecordKeySwitch.Open(deviceModel, UpdateKeys);
            // Assigned before the thread starts because ReadDataThread reads this property, not
            // the argument.
            DeviceModel = deviceModel;

            // Background thread, so the request loop does not keep the process alive; OnOpen
            // returns while requests are still going out.
            Thread thread = new Thread(ReadDataThread)
            {
                IsBackground = true
            };
            thread.Start();

        }
        /// <summary>
        /// Makes exactly ten passes, waiting only through the 20 ms sleeps inside two of the
        /// helpers. Each helper sends only while its register key is still null, so once the model
        /// holds those values, later passes send nothing. There is no early exit and no retry after
        /// the tenth pass.
        /// </summary>
        private void ReadDataThread()
        {
            for (var i = 0; i < 10; i++)
            {
                ReadMagType(DeviceModel);
                ReadVersionNumberReg(DeviceModel);
                ReadSerialNumberReg(DeviceModel);
                ReadSerialCCIDReg(DeviceModel);
            }
        }

        public void OnClose()
        {
            RecordKeySwitch.Close();
        }

        /// <summary>
        /// Reads registers by key and writes results, and never clears a result whose inputs have
        /// gone missing.
        /// </summary>
        public void OnUpdate(DeviceModel deviceModel)
        {
            string VersionNumber = deviceModel.GetDeviceData("2E");
            string VersionNumber1 = deviceModel.GetDeviceData("2F");
            if (!string.IsNullOrEmpty(VersionNumber) && !string.IsNullOrEmpty(VersionNumber1))
            {
                // 2E becomes the low word and 2F the high word of one 32-bit value on a
                // little-endian host. The ushort cast turns negative text into the unsigned word,
                // so "-32768" gives 0x8000.
                ushort ver = (ushort)short.Parse(VersionNumber);
                string versionBits = Convert.ToString(BitConverter.ToUInt32(BitConverter.GetBytes((ushort)short.Parse(VersionNumber)).Concat(BitConverter.GetBytes((ushort)short.Parse(VersionNumber1))).ToArray(), 0),2);
                // Padding to 32 digits fixes bit positions so the substrings below always cut the
                // same fields.
                versionBits = "".PadLeft(32 - versionBits.Length,'0') + versionBits;

                // A set top bit marks the packed three-part form of 17, 6 and 8 bits. Example: 2F
                // = -32768 and 2E = 515 give 0x80000203, which reads as 0.2.3.
                if(versionBits.StartsWith("1"))
                {
                    string versionText = Convert.ToUInt32(versionBits.Substring(1, 17), 2).ToString();
                    versionText += "." + Convert.ToUInt32(versionBits.Substring(18, 6), 2).ToString();
                    versionText += "." + Convert.ToUInt32(versionBits.Substring(24), 2).ToString();

                    deviceModel.SetDeviceData(IOTPDSensorKey.VersionNumber, versionText);
                }
                else
                {
                    // Otherwise only 2E is shown, as an unsigned number, and 2F is ignored.
                    deviceModel.SetDeviceData(IOTPDSensorKey.VersionNumber, ver.ToString());
                }
            }

            string SerialNumber_0 = deviceModel.GetDeviceData("74");
            string SerialNumber_1 = deviceModel.GetDeviceData("75");
            string SerialNumber_2 = deviceModel.GetDeviceData("76");
            string SerialNumber_3 = deviceModel.GetDeviceData("77");
            string SerialNumber_4 = deviceModel.GetDeviceData("78");
            string SerialNumber_5 = deviceModel.GetDeviceData("79");

            if (!string.IsNullOrEmpty(SerialNumber_0) && !string.IsNullOrEmpty(SerialNumber_1)
                && !string.IsNullOrEmpty(SerialNumber_2) && !string.IsNullOrEmpty(SerialNumber_3)
                && !string.IsNullOrEmpty(SerialNumber_4) && !string.IsNullOrEmpty(SerialNumber_5))
            {
                // The six registers 74 to 79 give twelve bytes, each register low byte first. The
                // bytes are decoded as text with the system default encoding; ReadSerialNumberReg
                // requests them.
                IEnumerable<byte> serialNumberBytes = BitConverter.GetBytes(short.Parse(SerialNumber_0)).Concat(BitConverter.GetBytes(short.Parse(SerialNumber_1))).Concat(BitConverter.GetBytes(short.Parse(SerialNumber_2)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumber_3))).Concat(BitConverter.GetBytes(short.Parse(SerialNumber_4))).Concat(BitConverter.GetBytes(short.Parse(SerialNumber_5)));
                byte[] SN = serialNumberBytes.ToArray();
                string SerialNumber = Encoding.Default.GetString(SN);

                deviceModel.SetDeviceData(IOTPDSensorKey.SerialNumber, SerialNumber);
            }

            string CardCCID_0 = deviceModel.GetDeviceData("80");
            string CardCCID_9 = deviceModel.GetDeviceData("88");

            // Only registers 80 and 88 gate entry. The loop then reads 80 to 89 and stops at the
            // first missing one, so the CCID, twenty bytes of text, is written only when all ten
            // are present.
            if (!string.IsNullOrEmpty(CardCCID_0) && !string.IsNullOrEmpty(CardCCID_9))
            {
                List<byte> CCIDByte = new List<byte>();
                for (var i = 0; i < 10; i++)
                {
                    // Formats 0x80 to 0x89 as "80" to "89"; these contain no hex letters, so
                    // lower-case formatting still matches the stored keys.
                    var str = deviceModel.GetDeviceData((0x80 + i).ToString("x2"));
                    if (string.IsNullOrEmpty(str))
                        break;

                    CCIDByte.AddRange(BitConverter.GetBytes(short.Parse(str)));
                
                    if (i == 9)
                    {
                        var ccid = Encoding.Default.GetString(CCIDByte.ToArray());
                        deviceModel.SetDeviceData(IOTPDSensorKey.CardCCID, ccid);
                    }
                }
            }
            string year = deviceModel.GetDeviceData("50_0");
            string month = deviceModel.GetDeviceData("50_1");
            string day = deviceModel.GetDeviceData("50_2");
            string millisecond = deviceModel.GetDeviceData("50_3");

            if (!string.IsNullOrEmpty(year) && !string.IsNullOrEmpty(month) && !string.IsNullOrEmpty(day) && !string.IsNullOrEmpty(millisecond))
            {
                // Each register packs two fields, low byte then high byte: 50_0 holds the year
                // offset from 2000 and the month, 50_1 day and hour, and 50_2 minute and second.
                // 50_3 is milliseconds, padded to three digits so 7 shows as 007; the other fields
                // are not padded.
                var yr = 2000 + (byte)int.Parse(year);
                byte mn = (byte)((int.Parse(year) >> 8));
                byte dy = (byte)int.Parse(month);
                byte hour = (byte)((int.Parse(month) >> 8));
                byte minu = (byte)int.Parse(day);
                byte second = (byte)((int.Parse(day) >> 8));
                string ms = (int.Parse(millisecond)).ToString("000");

                deviceModel.SetDeviceData(IOTPDSensorKey.ChipTime, $"{yr }-{mn}-{dy} {hour}:{minu}:{second}.{ms}");
            }


            string axV = deviceModel.GetDeviceData("51_0");
            string ayV = deviceModel.GetDeviceData("51_1");
            string azV = deviceModel.GetDeviceData("51_2");

            if (!string.IsNullOrEmpty(axV) && !string.IsNullOrEmpty(ayV) && !string.IsNullOrEmpty(azV))
            {
                // Raw value scales to a ±16 full range, so 2048 gives 1.000.
                double ax = double.Parse(axV) / 32768 * 16;
                double ay = double.Parse(ayV) / 32768 * 16;
                double az = double.Parse(azV) / 32768 * 16;

                deviceModel.SetDeviceData(IOTPDSensorKey.AccX, ax.ToString("f3"));
                deviceModel.SetDeviceData(IOTPDSensorKey.AccY, ay.ToString("f3"));
                deviceModel.SetDeviceData(IOTPDSensorKey.AccZ, az.ToString("f3"));

                // Absolute difference between the vector magnitude and 1, so a reading of
                // magnitude 1 such as (0, 0, 2048) gives 0.000.
                deviceModel.SetDeviceData(IOTPDSensorKey.VibrateData, Math.Abs(Math.Sqrt(ax * ax + ay * ay + az * az) - 1).ToString("f3"));
            }
            // The same key is written from 54_3 below; when both registers exist, the later write
            // wins.
            var temperature = deviceModel.GetDeviceData("51_3");
            if (!string.IsNullOrEmpty(temperature))
            {
                deviceModel.SetDeviceData(IOTPDSensorKey.Temperature, (double.Parse(temperature) / 100).ToString("f2"));
            }
            string wxV = deviceModel.GetDeviceData("52_0");
            string wyV = deviceModel.GetDeviceData("52_1");
            string wzV = deviceModel.GetDeviceData("52_2");
            if (!string.IsNullOrEmpty(wxV) && !string.IsNullOrEmpty(wyV) && !string.IsNullOrEmpty(wzV))
            {
                // Scaled to a ±2000 full range: 16384 gives 1000.000.
                deviceModel.SetDeviceData(IOTPDSensorKey.AsX, (double.Parse(wxV) / 32768 * 2000).ToString("f3"));
                deviceModel.SetDeviceData(IOTPDSensorKey.AsY, (double.Parse(wyV) / 32768 * 2000).ToString("f3"));
                deviceModel.SetDeviceData(IOTPDSensorKey.AsZ, (double.Parse(wzV) / 32768 * 2000).ToString("f3"));
            }
            string humidity = deviceModel.GetDeviceData("52_3");
            if (!string.IsNullOrEmpty(humidity))
            {
                // Humidity is not scaled, only rounded to a whole number.
                deviceModel.SetDeviceData(IOTPDSensorKey.Humidity, double.Parse(humidity).ToString("f0"));
            }
            string angleXV = deviceModel.GetDeviceData("53_0");
            string angleYV = deviceModel.GetDeviceData("53_1");
            string angleZV = deviceModel.GetDeviceData("53_2");
            if (!string.IsNullOrEmpty(angleXV) && !string.IsNullOrEmpty(angleYV) && !string.IsNullOrEmpty(angleZV))
            {
                // Scaled to a ±180 full range: 16384 gives 90.000 and -32768 gives -180.000.
                deviceModel.SetDeviceData(IOTPDSensorKey.AngleX, (double.Parse(angleXV) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(IOTPDSensorKey.AngleY, (double.Parse(angleYV) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(IOTPDSensorKey.AngleZ, (double.Parse(angleZV) / 32768 * 180).ToString("f3"));
            }
            string hx = deviceModel.GetDeviceData("54_0");
            string hy = deviceModel.GetDeviceData("54_1");
            string hz = deviceModel.GetDeviceData("54_2");
            string magtype = deviceModel.GetDeviceData("72");
            // Also needs register 72, which ReadMagType requests; without it the magnetic values
            // are never written.
            if (!string.IsNullOrEmpty(hx) && !string.IsNullOrEmpty(hy) && !string.IsNullOrEmpty(hz) && !string.IsNullOrEmpty(magtype))
            {
                short mt = short.Parse(magtype);
              
                deviceModel.SetDeviceData(IOTPDSensorKey.HX, DipSensorMagHelper.GetMagToUt(mt,double.Parse(hx)).ToString("f3"));
                deviceModel.SetDeviceData(IOTPDSensorKey.HY, DipSensorMagHelper.GetMagToUt(mt, double.Parse(hy)).ToString("f3"));
                deviceModel.SetDeviceData(IOTPDSensorKey.HZ, DipSensorMagHelper.GetMagToUt(mt, double.Parse(hz)).ToString("f3"));
                // The total field is rounded to two places before f3 formatting, so its third
                // decimal is always 0.
                deviceModel.SetDeviceData(IOTPDSensorKey.HM, Math.Round(Math.Sqrt(Math.Pow(DipSensorMagHelper.GetMagToUt(mt, double.Parse(hx)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(mt, double.Parse(hy)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(mt, double.Parse(hz)), 2)), 2).ToString("f3"));
            }

            var temperatureV = deviceModel.GetDeviceData("54_3");
            if (!string.IsNullOrEmpty(temperatureV))
            {
                // Overwrites the 51_3 temperature when both are present; 2534 gives 25.34.
                deviceModel.SetDeviceData(IOTPDSensorKey.Temperature, (double.Parse(temperatureV) / 100).ToString("f2"));
            }

            string voltage = deviceModel.GetDeviceData("55_0");
            string alarmState = deviceModel.GetDeviceData("55_1");
            if (!string.IsNullOrEmpty(voltage) && !string.IsNullOrEmpty(alarmState))
            {
                // Voltage in hundredths: 360 gives 3.60.
                deviceModel.SetDeviceData(IOTPDSensorKey.Voltage, (double.Parse(voltage) / 100).ToString("f2"));
                deviceModel.SetDeviceData(IOTPDSensorKey.AlarmStatus, GetAlarmName(short.Parse(alarmState)));
            }

            string lon_0 = deviceModel.GetDeviceData("57_0");
            string lon_1 = deviceModel.GetDeviceData("57_1");
            string lat_0 = deviceModel.GetDeviceData("57_2");
            string lat_1 = deviceModel.GetDeviceData("57_3");

            if (!string.IsNullOrEmpty(lon_1) && !string.IsNullOrEmpty(lon_0) && !string.IsNullOrEmpty(lat_1) && !string.IsNullOrEmpty(lat_0))
            {

                // Two signed 16-bit registers form one 32-bit value, low word first. Coordinates
                // are whole degrees × 10^7 plus minutes × 10^5.
                Int32 lon = BitConverter.ToInt32(BitConverter.GetBytes(short.Parse(lon_0)).Concat(BitConverter.GetBytes(short.Parse(lon_1))).ToArray(), 0);
                Int32 lat = BitConverter.ToInt32(BitConverter.GetBytes(short.Parse(lat_0)).Concat(BitConverter.GetBytes(short.Parse(lat_1))).ToArray(), 0);

                // Degrees, a degree sign and minutes to five places, with the sign taken once from
                // the whole value. 1134567890 gives 113° 45.67890, and its negative gives -113°
                // 45.67890.
                deviceModel.SetDeviceData(IOTPDSensorKey.Lon, (lon < 0 ? "-" : "") + Math.Abs(lon / 10000000) + "° " + (Math.Abs(lon % 10000000) / 100000.0).ToString("f5"));
                // Decimal-degree form of the same value, degrees plus minutes / 60. Example:
                // 1134567890 gives 113.761315.
                deviceModel.SetDeviceData(IOTPDSensorKey.LonDeg, (lon / 10000000 + lon % 10000000 / 100000.0 / 60).ToString("f6"));

                deviceModel.SetDeviceData(IOTPDSensorKey.Lat, (lat < 0 ? "-" : "") + Math.Abs(lat / 10000000) + "° " + (Math.Abs(lat % 10000000) / 100000.0).ToString("f5"));
                // Integer division and remainder both keep the sign, so both parts of a negative
                // value stay negative: -1134567890 gives -113.761315.
                deviceModel.SetDeviceData(IOTPDSensorKey.LatDeg, (lat / 10000000 + lat % 10000000 / 100000.0 / 60).ToString("f6"));
            }
        }

        /// <summary>
        /// Walks the binary text of the state from its lowest bit and appends a label for each set
        /// bit that has a mapping; bit 9 and bits 13 and up are skipped. Example: 5 sets bits 0 and
        /// 2 and gives X+,Y+, while 0 gives an empty string. A negative short converts to all 16
        /// binary digits, so bit 15 is visited but ignored.
        /// </summary>
        private string GetAlarmName(short alarmState)
        {
            string str = "";
            string binary = Convert.ToString(alarmState, 2);
            for (var i = 0; i < binary.Length; i++)
            {
                if (binary.Substring(binary.Length - 1 - i, 1) == "1")
                {
                    switch (i)
                    {
                        case 0:
                            str += ",X+";
                            break;
                        case 1:
                            str += ",X-";
                            break;
                        case 2:
                            str += ",Y+";
                            break;
                        case 3:
                            str += ",Y-";
                            break;
                        case 4:
                            str += ",Z+";
                            break;
                        case 5:
                            str += ",Z-";
                            break;
                        case 6:
                            str += "," + VoltageTips;
                            break;
                        case 7:
                            str += "," +TemperatureTips+"+" ;
                            break;
                        case 8:
                            str += "," + TemperatureTips + "-";
                            break;
                        case 10:
                            str += "," + VibrationTips;
                            break;
                        case 11:
                            str += "," + SpeedTips;
                            break;
                        case 12:
                            str += "," + SuddenTips;
                            break;

                        default:
                            // Inside the switch, continue moves on to the next bit, the same
                            // effect as break here.
                            continue;

                    }
                }
            }

            // Drops the leading comma that every appended label starts with.
            if (str != string.Empty)
            {
                str = str.Substring(1);
            }
            return str;
        }

        /// <summary>
        /// Requests register 2E only while the model has no value for it; an empty string counts as
        /// present here. The command's fourth byte matches the register key, and the 20 ms sleep
        /// spaces this request from the next one.
        /// </summary>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            if (deviceModel.GetDeviceData("2E") == null )
            {
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x2e, 0x00 });
                System.Threading.Thread.Sleep(20);
            }
        }
        /// <summary>
        /// Same pattern for register 72, the type that the magnetic conversion in OnUpdate needs.
        /// </summary>
        private void ReadMagType(DeviceModel deviceModel)
        {
            if (deviceModel.GetDeviceData("72") == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x72, 0x00 });
                System.Threading.Thread.Sleep(20);

            }
        }
        /// <summary>
        /// Checks only the first and last serial registers and sends two requests, starting at 74
        /// and 77; unlike the two helpers above, it does not sleep after sending.
        /// </summary>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            if (deviceModel.GetDeviceData("74") == null || deviceModel.GetDeviceData("79") == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x74, 0x00 });
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x77, 0x00 });
            }
        }

        /// <summary>
        /// Sends three requests, starting at 80, 84 and 88. Entry depends only on 80 and 88, while
        /// OnUpdate needs all of 80 to 89.
        /// </summary>
        private void ReadSerialCCIDReg(DeviceModel deviceModel)
        {
            if (deviceModel.GetDeviceData("80") == null || deviceModel.GetDeviceData("88") == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x80, 0x00 });
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x84, 0x00 });
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x88, 0x00 });

            }
        }
    }
}
