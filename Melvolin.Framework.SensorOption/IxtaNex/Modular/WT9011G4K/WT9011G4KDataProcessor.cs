/*
 * Turns raw register readings from a sensor into display values stored on a DeviceModel. OnOpen
 * registers a key list with a RecordKeySwitch, stores the model and starts a background thread.
 * That thread, for up to ten rounds, asks the device for the magnetic type, version and serial
 * registers it does not yet have. OnUpdate reads register values stored as decimal strings,
 * decodes groups of 16-bit words into numbers, text and scaled readings, and writes them back
 * under ZalneTecKey names. OnClose closes the key switch.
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

namespace Melvolin.IxtaNex.Modular.WT9011G4K
{
    /// <summary>
    /// The model passed to OnOpen is kept in DeviceModel for the request thread, while OnUpdate
    /// works on whichever model it is given.
    /// </summary>
    public class WT9011G4KDataProcessor : IDataProcessor
    {
        /// <summary>
        /// Opened in OnOpen with the model and UpdataKeys and closed in OnClose, so its state spans
        /// one open session.
        /// </summary>
        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        /// <summary>
        /// First sub-key of each group from 50 to 5A that OnUpdate decodes; the list is handed to
        /// RecordKeySwitch.Open, so a group added to OnUpdate has no entry here unless it is listed
        /// too.
        /// </summary>
        private List<string> UpdataKeys = new List<string>
        {
            "50_0",
            "51_0",
            "52_0",
            "53_0",
            "54_0",
            "55_0",
            "56_0",
            "57_0",
            "58_0",
            "59_0",
            "5A_0",
        };

        /// <summary>
        /// Set in OnOpen before the request thread starts and read by that thread; the private
        /// setter means only OnOpen changes it.
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        public void OnOpen(DeviceModel deviceModel)
        {
            RecordKeySwitch.Open(deviceModel, UpdataKeys);
            DeviceModel = deviceModel;
            // The thread starts only after DeviceModel is assigned, because ReadDataThread reads
            // that property; starting it first could hand a null model to the read helpers. As a
            // background thread it does not keep the process alive.
            new Thread(new ThreadStart(ReadDataThread))
            {
                IsBackground = true,
            }.Start();
        }

        /// <summary>
        /// Runs on the thread started by OnOpen and reads the DeviceModel property rather than
        /// taking a parameter.
        /// </summary>
        private void ReadDataThread()
        {
            // At most ten rounds; each helper sends only while its register is still missing, so
            // once replies arrive later rounds send nothing, and if the device never answers the
            // thread still ends after ten rounds.
            for (var i = 0; i < 10; i++)
            {
                ReadMagType(DeviceModel);
                ReadVersionNumberReg(DeviceModel);
                ReadSerialNumberReg(DeviceModel);
            }
        }

        /// <summary>
        /// Only the key switch is closed here; the request thread ends on its own after its rounds.
        /// </summary>
        public void OnClose()
        {
            RecordKeySwitch.Close();
        }

        /// <summary>
        /// Each braced block reads one group of register strings, skips the group unless every part
        /// is non-empty, then converts and writes the results. Parsing uses short.Parse, int.Parse
        /// and double.Parse, so a malformed or out-of-range string throws and the later blocks are
        /// not reached in that call.
        /// </summary>
        public void OnUpdate(DeviceModel deviceModel)
        {
            {
                // 2E and 2F supply the two 16-bit halves of the version word, 2E as the low half.
                var vn1 = deviceModel.GetDeviceData("2E");
                var vn2 = deviceModel.GetDeviceData("2F");
                if (!string.IsNullOrEmpty(vn1) && !string.IsNullOrEmpty(vn2))
                {
                    // Parsed as short and cast to ushort so a negative reading keeps its bit
                    // pattern; "-1" becomes 65535. Used only when the top bit is clear.
                    var version = (ushort)short.Parse(vn1);
                    var bytes1 = BitConverter.GetBytes((ushort)short.Parse(vn1));
                    var bytes2 = BitConverter.GetBytes((ushort)short.Parse(vn2));


                    // On a little-endian machine bytes1 is the low half and bytes2 the high half,
                    // so the uint equals vn2 << 16 | vn1.
                    var bytes32 = bytes1.Concat(bytes2).ToArray();

                    //1-17位：SN项目名  18-23V:main version  24-31  test version

                    var binary = Convert.ToString((long)BitConverter.ToUInt32(bytes32, 0), 2);
                    // Padding to 32 characters puts bit 31 at index 0, which the StartsWith test
                    // and the fixed Substring offsets rely on.
                    binary = "".PadLeft(32 - binary.Length, '0') + binary;

                    // With bit 31 set the word splits into 17, 6 and 8 bits. For example vn1 "261"
                    // and vn2 "-32767" give 0x80010105, whose parts read 4, 1 and 5, so "4.1.5" is
                    // stored.
                    if (binary.StartsWith("1"))
                    {
                        var fullVersion = Convert.ToUInt32(binary.Substring(1, 17), 2).ToString();
                        fullVersion = fullVersion + "." + Convert.ToUInt32(binary.Substring(18, 6), 2).ToString();
                        fullVersion = fullVersion + "." + Convert.ToUInt32(binary.Substring(24), 2).ToString();

                        deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, fullVersion);
                    }
                    else
                    {
                        // Without bit 31 only the low register is shown, so "1234" stays "1234".
                        deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, version.ToString());
                    }
                }
            }



            //产品SN
            {
                // Six registers, 7F to 84, each supplying two bytes of the serial text.
                var serialNumber1 = deviceModel.GetDeviceData("7F");
                var serialNumber2 = deviceModel.GetDeviceData("80");
                var serialNumber3 = deviceModel.GetDeviceData("81");
                var serialNumber4 = deviceModel.GetDeviceData("82");
                var serialNumber5 = deviceModel.GetDeviceData("83");
                var serialNumber6 = deviceModel.GetDeviceData("84");

                if (!string.IsNullOrEmpty(serialNumber1) && !string.IsNullOrEmpty(serialNumber2) && !string.IsNullOrEmpty(serialNumber3)
                    && !string.IsNullOrEmpty(serialNumber4) && !string.IsNullOrEmpty(serialNumber5) && !string.IsNullOrEmpty(serialNumber6))
                {
                    // Each short becomes two bytes, low byte first on a little-endian machine,
                    // giving 12 bytes in all; a register holding 16961 (0x4241) adds bytes 0x41
                    // then 0x42.
                    var bytes = BitConverter.GetBytes(short.Parse(serialNumber1))
                        .Concat(BitConverter.GetBytes(short.Parse(serialNumber2)))
                        .Concat(BitConverter.GetBytes(short.Parse(serialNumber3)))
                        .Concat(BitConverter.GetBytes(short.Parse(serialNumber4)))
                        .Concat(BitConverter.GetBytes(short.Parse(serialNumber5)))
                        .Concat(BitConverter.GetBytes(short.Parse(serialNumber6)));

                    // Encoding.Default depends on the runtime and system settings; with an
                    // ASCII-compatible encoding the two bytes above read "AB".
                    var serialNumber = Encoding.Default.GetString(bytes.ToArray());

                    deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, serialNumber);
                }
            }

            //芯片时间
            {
                // Each of 50_0 to 50_2 packs two fields, low byte first: year offset and month,
                // day and hour, minute and second; 50_3 holds milliseconds.
                var yValue = deviceModel.GetDeviceData("50_0");
                var mValue = deviceModel.GetDeviceData("50_1");
                var dValue = deviceModel.GetDeviceData("50_2");
                var shValue = deviceModel.GetDeviceData("50_3");
                if (!string.IsNullOrEmpty(yValue) && !string.IsNullOrEmpty(mValue) && !string.IsNullOrEmpty(dValue) && !string.IsNullOrEmpty(shValue))
                {
                    // The low byte is added to 2000 and the high byte is taken by shifting right
                    // 8; an mValue of 3850 (0x0F0A) gives day 10 and hour 15. No field is
                    // zero-padded in the text.
                    var y = 2000 + (byte)int.Parse(yValue);
                    var m = (byte)(int.Parse(yValue) >> 8);
                    var d = (byte)int.Parse(mValue);
                    var h = (byte)(int.Parse(mValue) >> 8);
                    var min = (byte)int.Parse(dValue);
                    var sec = (byte)(int.Parse(dValue) >> 8);
                    var ms = int.Parse(shValue);
                    deviceModel.SetDeviceData(ZalneTecKey.ChipTime, $"{y}-{m}-{d} {h}:{min}:{sec}.{ms}");
                }
            }

            {
                var axValue = deviceModel.GetDeviceData("51_0");
                var ayValue = deviceModel.GetDeviceData("51_1");
                var azValue = deviceModel.GetDeviceData("51_2");

                if (!string.IsNullOrEmpty(axValue) && !string.IsNullOrEmpty(ayValue) && !string.IsNullOrEmpty(azValue))
                {
                    // Raw value over 32768 times 16, so 16384 gives "8.000" and -32768 gives
                    // "-16.000".
                    deviceModel.SetDeviceData(ZalneTecKey.AccX, (double.Parse(axValue) / 32768 * 16).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.AccY, (double.Parse(ayValue) / 32768 * 16).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.AccZ, (double.Parse(azValue) / 32768 * 16).ToString("f3"));
                }
            }
            {
                var axValue = deviceModel.GetDeviceData("52_0");
                var ayValue = deviceModel.GetDeviceData("52_1");
                var azValue = deviceModel.GetDeviceData("52_2");

                if (!string.IsNullOrEmpty(axValue) && !string.IsNullOrEmpty(ayValue) && !string.IsNullOrEmpty(azValue))
                {
                    // Scaled by 4000 over 32768, so 8192 gives "1000.000".
                    deviceModel.SetDeviceData(ZalneTecKey.AsX, (double.Parse(axValue) / 32768 * 4000).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.AsY, (double.Parse(ayValue) / 32768 * 4000).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.AsZ, (double.Parse(azValue) / 32768 * 4000).ToString("f3"));
                }
            }

            //角度
            {
                var axValue = deviceModel.GetDeviceData("53_0");
                var ayValue = deviceModel.GetDeviceData("53_1");
                var azValue = deviceModel.GetDeviceData("53_2");
                if (!string.IsNullOrEmpty(axValue) && !string.IsNullOrEmpty(ayValue) && !string.IsNullOrEmpty(azValue))
                {
                    // The full raw range maps onto plus or minus 180, so 16384 gives "90.000".
                    deviceModel.SetDeviceData(ZalneTecKey.AngleX, (double.Parse(axValue) / 32768 * 180).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.AngleY, (double.Parse(ayValue) / 32768 * 180).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.AngleZ, (double.Parse(azValue) / 32768 * 180).ToString("f3"));
                }
            }

            //磁场
            {
                var hxValue = deviceModel.GetDeviceData("54_0");
                var hyValue = deviceModel.GetDeviceData("54_1");
                var hzValue = deviceModel.GetDeviceData("54_2");
                // Key 72 is the one ReadMagType requests; until it has a value this block is
                // skipped even when the 54 values exist.
                var hType = deviceModel.GetDeviceData("72");

                if (!string.IsNullOrEmpty(hxValue) && !string.IsNullOrEmpty(hyValue) && !string.IsNullOrEmpty(hzValue) && !string.IsNullOrEmpty(hType))
                {
                    var magType = short.Parse(hType);

                    // The conversion from raw reading is done by DipSensorMagHelper.GetMagToUt,
                    // keyed on the parsed type.
                    deviceModel.SetDeviceData(ZalneTecKey.HX, DipSensorMagHelper.GetMagToUt(magType, double.Parse(hxValue)).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.HY, DipSensorMagHelper.GetMagToUt(magType, double.Parse(hyValue)).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.HZ, DipSensorMagHelper.GetMagToUt(magType, double.Parse(hzValue)).ToString("f3"));

                    // Square root of the sum of the three converted squares, rounded to 2 decimals
                    // and then printed with 3, so the last digit is 0; converted values 3, 4 and 0
                    // store "5.000".
                    deviceModel.SetDeviceData(ZalneTecKey.HM, Math.Round(Math.Sqrt(Math.Pow(DipSensorMagHelper.GetMagToUt(magType, double.Parse(hxValue)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(magType, double.Parse(hyValue)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(magType, double.Parse(hzValue)), 2)), 2).ToString("f3"));
                }
            }

            //温度
            {
                var tValue = deviceModel.GetDeviceData("51_3");
                if (!string.IsNullOrEmpty(tValue))
                {
                    // Hundredths, so 2534 becomes "25.34".
                    deviceModel.SetDeviceData(ZalneTecKey.T, (double.Parse(tValue) / 100).ToString("f2"));
                }
            }

            {
                var d0 = deviceModel.GetDeviceData("55_0");
                var d1 = deviceModel.GetDeviceData("55_1");
                var d2 = deviceModel.GetDeviceData("55_2");
                var d3 = deviceModel.GetDeviceData("55_3");


                if (!string.IsNullOrEmpty(d0) && !string.IsNullOrEmpty(d1) && !string.IsNullOrEmpty(d2) && !string.IsNullOrEmpty(d3))
                {
                    // Stored as the raw decimal strings with no scaling.
                    deviceModel.SetDeviceData(ZalneTecKey.D0, d0);
                    deviceModel.SetDeviceData(ZalneTecKey.D1, d1);
                    deviceModel.SetDeviceData(ZalneTecKey.D2, d2);
                    deviceModel.SetDeviceData(ZalneTecKey.D3, d3);
                }
            }
            {
                var p0 = deviceModel.GetDeviceData("56_0");
                var p1 = deviceModel.GetDeviceData("56_1");
                var p2 = deviceModel.GetDeviceData("56_2");
                var p3 = deviceModel.GetDeviceData("56_3");


                if (!string.IsNullOrEmpty(p0) && !string.IsNullOrEmpty(p1) && !string.IsNullOrEmpty(p2) && !string.IsNullOrEmpty(p3))
                {
                    // Each register pair forms one 32-bit integer, the first register as the low
                    // word on a little-endian machine; p0 "1000" and p1 "1" give 0x000103E8, which
                    // is 66536.
                    var p = BitConverter.GetBytes(short.Parse(p0)).Concat(BitConverter.GetBytes(short.Parse(p1))).ToArray();
                    var h = BitConverter.GetBytes(short.Parse(p2)).Concat(BitConverter.GetBytes(short.Parse(p3))).ToArray();


                    // P keeps that integer; H is divided by 100, so 12345 gives "123.45".
                    deviceModel.SetDeviceData(ZalneTecKey.P, BitConverter.ToInt32(p, 0).ToString());
                    deviceModel.SetDeviceData(ZalneTecKey.H, (BitConverter.ToInt32(h, 0) / 100.0).ToString());
                }
            }

            //经纬度
            {
                var lon0 = deviceModel.GetDeviceData("57_0");
                var lon1 = deviceModel.GetDeviceData("57_1");
                var lat0 = deviceModel.GetDeviceData("57_2");
                var lat1 = deviceModel.GetDeviceData("57_3");
                if (!string.IsNullOrEmpty(lon0) && !string.IsNullOrEmpty(lon1) && !string.IsNullOrEmpty(lat0) && !string.IsNullOrEmpty(lat1))
                {
                    // Same low-word-first pairing as the block above.
                    var lon = BitConverter.ToInt32(BitConverter.GetBytes(short.Parse(lon0)).Concat(
                        BitConverter.GetBytes(short.Parse(lon1))).ToArray(), 0);

                    var lat = BitConverter.ToInt32(BitConverter.GetBytes(short.Parse(lat0)).Concat(
                        BitConverter.GetBytes(short.Parse(lat1))).ToArray(), 0);

                    // Integer division by 10,000,000 gives whole degrees and the remainder over
                    // 100,000 gives minutes with five decimals, so 1134567890 gives "113°
                    // 45.67890".
                    deviceModel.SetDeviceData(ZalneTecKey.Lon, ((lon / 10000000).ToString("f0") + "° " + ((lon % 10000000) / 100000.0).ToString("f5")));
                    // Whole degrees plus the minutes / 60. For example, 1134567890 gives
                    // 113.761315.
                    deviceModel.SetDeviceData(ZalneTecKey.LonDeg, (lon / 10000000 + lon % 10000000 / 100000.0 / 60).ToString("f6"));

                    // Latitude uses the same split as longitude.
                    deviceModel.SetDeviceData(ZalneTecKey.Lat, ((lat / 10000000).ToString("f0") + "° " + ((lat % 10000000) / 100000.0).ToString("f5")));
                    deviceModel.SetDeviceData(ZalneTecKey.LatDeg, (lat / 10000000 + lat % 10000000 / 100000.0 / 60).ToString("f6"));

                }

            }
            {
                var alt0 = deviceModel.GetDeviceData("58_0");
                var y0 = deviceModel.GetDeviceData("58_1");
                var v0 = deviceModel.GetDeviceData("58_2");
                var v1 = deviceModel.GetDeviceData("58_3");
                if (!string.IsNullOrEmpty(alt0) && !string.IsNullOrEmpty(y0) && !string.IsNullOrEmpty(v0) && !string.IsNullOrEmpty(v1))
                {
                    // Only the speed spans two registers; height and yaw use one register each.
                    var v = BitConverter.GetBytes(short.Parse(v0)).Concat(
                        BitConverter.GetBytes(short.Parse(v1))).ToArray();

                    // Height in tenths and yaw in hundredths: alt0 "1234" gives "123.400", y0
                    // "9000" gives "90.000", and a speed word of 55 gives "5.500".
                    deviceModel.SetDeviceData(ZalneTecKey.GPSHeight, (short.Parse(alt0) / 10.0).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.GPSYaw, (short.Parse(y0) / 100.0).ToString("f3"));
                    deviceModel.SetDeviceData(ZalneTecKey.GPSV, (BitConverter.ToInt32(v, 0) / 10.0).ToString("f3"));


                }
            }
            {
                var q0 = deviceModel.GetDeviceData("59_0");
                var q1 = deviceModel.GetDeviceData("59_1");
                var q2 = deviceModel.GetDeviceData("59_2");
                var q3 = deviceModel.GetDeviceData("59_3");
                if (!string.IsNullOrEmpty(q0) && !string.IsNullOrEmpty(q1) && !string.IsNullOrEmpty(q2) && !string.IsNullOrEmpty(q3))
                {
                    // Each part is a signed word over 32768, so 16384 gives "0.50000" and -32768
                    // gives "-1.00000".
                    deviceModel.SetDeviceData(ZalneTecKey.Q0, (short.Parse(q0) / 32768.0).ToString("f5"));
                    deviceModel.SetDeviceData(ZalneTecKey.Q1, (short.Parse(q1) / 32768.0).ToString("f5"));
                    deviceModel.SetDeviceData(ZalneTecKey.Q2, (short.Parse(q2) / 32768.0).ToString("f5"));
                    deviceModel.SetDeviceData(ZalneTecKey.Q3, (short.Parse(q3) / 32768.0).ToString("f5"));
                }
            }
            {
                var sn = deviceModel.GetDeviceData("5A_0");
                var pDOP = deviceModel.GetDeviceData("5A_1");
                var hDOP = deviceModel.GetDeviceData("5A_2");
                var vDOP = deviceModel.GetDeviceData("5A_3");
                if (!string.IsNullOrEmpty(sn) && !string.IsNullOrEmpty(pDOP) && !string.IsNullOrEmpty(hDOP) && !string.IsNullOrEmpty(vDOP))
                {
                    // 5A_0 is stored as a whole count; the three DOP values are in hundredths, so
                    // 150 gives "1.50".
                    deviceModel.SetDeviceData(ZalneTecKey.SN, short.Parse(sn).ToString("f0"));
                    deviceModel.SetDeviceData(ZalneTecKey.PDOP, (short.Parse(pDOP) / 100.0).ToString("f2"));
                    deviceModel.SetDeviceData(ZalneTecKey.HDOP, (short.Parse(hDOP) / 100.0).ToString("f2"));
                    deviceModel.SetDeviceData(ZalneTecKey.VDOP, (short.Parse(vDOP) / 100.0).ToString("f2"));
                }
            }
        }
        /// <summary>
        /// 读标志
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadMagType(DeviceModel deviceModel)
        {
            // Checked with == null only; the request is repeated every round until key 72 has a
            // value.
            var hValue = deviceModel.GetDeviceData("72");
            if (hValue == null)
            {
                // The fourth byte of the command equals the key being checked. The 20 ms pause
                // spaces this request from the next one the loop sends.
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x72, 0x00 }, -1);
                Thread.Sleep(20);
            }
        }
        /// <summary>
        /// 读寄存器 RVersionNumber
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Presence of 2E alone stops further requests, while the version block in OnUpdate
            // also waits for 2F.
            var hValue = deviceModel.GetDeviceData("2E");
            if (hValue == null)
            {
                //读取版本号
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x2E, 0x00 }, -1);
                Thread.Sleep(20);
            }

        }
        /// <summary>
        /// 读寄存器 SN
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Requests stop once either 7F or 82 has a value, since both must be null to send;
            // OnUpdate still needs all six keys from 7F to 84 before it builds the serial.
            var hValue = deviceModel.GetDeviceData("7F");
            var nValue = deviceModel.GetDeviceData("82");
            if (hValue == null && nValue == null)
            {
                //读取SN
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x7F, 0x00 }, -1);

                // No pause follows these two requests, so the next round begins at once with
                // ReadMagType.
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x82, 0x00 }, -1);
            }
        }
    }
}
