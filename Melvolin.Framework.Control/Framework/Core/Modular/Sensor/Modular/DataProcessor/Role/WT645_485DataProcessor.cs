/*
 * Decodes a WT645 device's register values into named, scaled readings, and can poll the device or
 * request missing register blocks. Register values are held on the DeviceModel as decimal text
 * under two-digit hex keys such as "2E". OnUpdate reads each group of registers, often joining a
 * low and a high 16-bit word into one 32-bit value, applies fixed divisors and writes the results
 * under WT645_SensorKey entries. OnOpen must run first, because it stores the model that the
 * polling loop sends through; OnClose stops that loop by clearing its run flag. The private
 * readers send a Modbus read for a block only when its keys are not yet held, using the "ADDR"
 * value as the unit address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using static Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context.DataProcessorContext;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// WT645-485设备协议数据处理器
    /// </summary>
    public class WT645_485DataProcessor : IDataProcessor
    {

        /// <summary>
        /// Assigned at the end of OnOpen. The polling loop reads its DeviceData and sends through
        /// it, so the property is null until OnOpen has run.
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// Filled in OnOpen and handed to RecordKeySwitch. It is never cleared here, so each OnOpen
        /// call appends another 60 entries.
        /// </summary>
        List<String> UpdateKeys = new List<string>();

        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();

        public void OnOpen(DeviceModel deviceModel)
        {

            // The start is inclusive and the end exclusive, giving 60 keys from 0xA0 through 0xDB.
            for (int i = 0xA0; i < 0xDC; i++)
            {
                // "{0:X2}" gives two uppercase hex digits, for example 0xA0 becomes "A0", which
                // matches the key style used for every register read in OnUpdate.
                UpdateKeys.Add(String.Format("{0:X2}", i));
            }

            // Uses the deviceModel parameter, because the DeviceModel property is only set on the
            // next line.
            RecordKeySwitch.Open(deviceModel, UpdateKeys);

            this.DeviceModel = deviceModel;
        }

        /// <summary>
        /// 读取数据线程体
        /// </summary>
        bool ReadDataThreadRuning = false;
        /// <summary>
        /// Each pass sends every command in DataProcessorContext.ReadCmdList once. The run flag is
        /// checked only between passes, so a pass already underway finishes before the loop stops.
        /// </summary>
        private void ReadDataThread()
        {
            while (ReadDataThreadRuning)
            {
                try
                {
                    // While paused, the loop polls the flag once a second, so sending can resume
                    // up to one second after the pause is lifted.
                    while (DataProcessorContext.AutoReadPause)
                    {
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }

                    // Count is read again on each step, so a list that changes length during a
                    // pass is followed rather than a length fixed at the start.
                    for (int i = 0; i < DataProcessorContext.ReadCmdList.Count; i++)
                    {
                        CmdBean cmd = DataProcessorContext.ReadCmdList[i];
                        // The command's text, hex flag and newline flag are combined with the
                        // device's current data to build the bytes sent for this step.
                        byte[] senderByte = CommandUtils.GenerationCmd(cmd.sendData, cmd.sendHex, cmd.sendNewLine, DeviceModel.DeviceData);

                        // Passes AutoReadInterval as the second argument, where the register
                        // readers below pass -1.
                        DeviceModel.SendProtocolData(senderByte, DataProcessorContext.AutoReadInterval);
                    }
                }
                catch (Exception)
                {
                    // Any exception from building or sending abandons the current pass. The loop
                    // then waits one AutoReadInterval and starts again from the first command.
                    System.Threading.Thread.Sleep(DataProcessorContext.AutoReadInterval);
                }
            }
        }

        /// <summary>
        /// 读取版本号协议存储器
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Only "2E" is tested. The two-register read below also covers "2F", which OnUpdate
            // needs alongside it.
            if (deviceModel.GetDeviceData("2E") == null)
            {
                // byte.Parse throws if "ADDR" is missing, is not a number or is above 255. Nothing
                // here catches that, so it reaches the caller before anything is sent.
                byte deviceId = byte.Parse(deviceModel.GetDeviceData("ADDR"));

                // Reads 2 registers starting at 0x2E, then pauses 20 ms before returning so that
                // consecutive requests are spaced apart.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(deviceId, 0x2E, 2), -1);
                System.Threading.Thread.Sleep(20);
            }

        }

        /// <summary>
        /// 读取序列号协议存储器
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // A read is sent only when both the first and the fourth serial registers are absent.
            // If either is held, nothing is requested.
            if (deviceModel.GetDeviceData("7F") == null && deviceModel.GetDeviceData("82") == null)
            {
                byte deviceId = byte.Parse(deviceModel.GetDeviceData("ADDR"));
                // Reads 6 registers, 0x7F through 0x84, which are the six keys OnUpdate joins into
                // the serial number. Unlike the other readers, there is no pause after this send.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(deviceId, 0x7F, 6), -1);
            }
        }

        public void OnClose()
        {
            // Only the loop flag is cleared. RecordKeySwitch, UpdateKeys and the stored model are
            // left as they are.
            this.ReadDataThreadRuning = false;
        }

        /// <summary>
        /// Each group is decoded only when all of its keys hold non-empty text, so a group that is
        /// still missing data keeps its previous output. A value that short.Parse or int.Parse
        /// cannot read throws out of this method, and every group after it is skipped.
        /// </summary>
        public void OnUpdate(DeviceModel deviceModel)
        {
            //版本号
            var majorVersion = deviceModel.GetDeviceData("2E");
            var minorVersion = deviceModel.GetDeviceData("2F");
            if (!String.IsNullOrEmpty(majorVersion) && !String.IsNullOrEmpty(minorVersion))
            {
                // The cast maps negative text onto the upper half of the range, for example "-1"
                // becomes 65535.
                ushort version = (ushort)short.Parse(majorVersion);
                // On a little-endian host, the major word's bytes come first, so the major word
                // fills the low 16 bits and the minor word fills the high 16 bits.
                var versionBits = Convert.ToString(BitConverter.ToUInt32(
                    BitConverter.GetBytes((ushort)short.Parse(majorVersion)).Concat(BitConverter.GetBytes((ushort)short.Parse(minorVersion))).ToArray(), 0), 2);
                // Padding to 32 characters makes string index 0 stand for bit 31, so the
                // substrings below line up with fixed bit positions.
                versionBits = "".PadLeft(32 - versionBits.Length, '0') + versionBits;
                // The top bit of the minor register selects the three-part form.
                if (versionBits.StartsWith("1"))
                {
                    // Bits 30–14, 13–8 and 7–0 become the three parts. Example: major "16899"
                    // (0x4203) and minor "-32767" (0x8001) give 0x80014203, which yields 5, 2 and
                    // 3, so the result is "5.2.3".
                    var versionText = Convert.ToUInt32(versionBits.Substring(1, 17), 2).ToString();
                    versionText = versionText + "." + Convert.ToUInt32(versionBits.Substring(18, 6), 2).ToString();
                    versionText = versionText + "." + Convert.ToUInt32(versionBits.Substring(24), 2).ToString();
                    deviceModel.SetDeviceData(WT645_SensorKey.VersionNumber, versionText);
                }
                else
                {
                    // Without the flag bit, only the major register is shown, as an unsigned
                    // number, and the minor register is ignored.
                    deviceModel.SetDeviceData(WT645_SensorKey.VersionNumber, version.ToString());
                }
            }

            //序列号
            var serialNumber1 = deviceModel.GetDeviceData("7F");
            var serialNumber2 = deviceModel.GetDeviceData("80");
            var serialNumber3 = deviceModel.GetDeviceData("81");
            var serialNumber4 = deviceModel.GetDeviceData("82");
            var serialNumber5 = deviceModel.GetDeviceData("83");
            var serialNumber6 = deviceModel.GetDeviceData("84");
            if (!String.IsNullOrEmpty(serialNumber1) && !String.IsNullOrEmpty(serialNumber2) && !String.IsNullOrEmpty(serialNumber3)
                && !String.IsNullOrEmpty(serialNumber4) && !String.IsNullOrEmpty(serialNumber5) && !String.IsNullOrEmpty(serialNumber6))
            {
                // Each register contributes its low byte and then its high byte, in key order from
                // 7F to 84, giving 12 bytes.
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(serialNumber1))[0], BitConverter.GetBytes(short.Parse(serialNumber1))[1],
                    BitConverter.GetBytes(short.Parse(serialNumber2))[0], BitConverter.GetBytes(short.Parse(serialNumber2))[1],
                    BitConverter.GetBytes(short.Parse(serialNumber3))[0], BitConverter.GetBytes(short.Parse(serialNumber3))[1],
                    BitConverter.GetBytes(short.Parse(serialNumber4))[0], BitConverter.GetBytes(short.Parse(serialNumber4))[1],
                    BitConverter.GetBytes(short.Parse(serialNumber5))[0], BitConverter.GetBytes(short.Parse(serialNumber5))[1],
                    BitConverter.GetBytes(short.Parse(serialNumber6))[0], BitConverter.GetBytes(short.Parse(serialNumber6))[1]
                };
                // Encoding.Default depends on the platform, so the same 12 bytes can decode to
                // different text on different runtimes.
                var serialNumber = Encoding.Default.GetString(bytes);

                deviceModel.SetDeviceData(WT645_SensorKey.SerialNumber, serialNumber);
            }

            //时间
            var year = deviceModel.GetDeviceData("30");
            var dayMonth = deviceModel.GetDeviceData("31");
            var minuteHour = deviceModel.GetDeviceData("32");
            var milSecond = deviceModel.GetDeviceData("33");
            if (!String.IsNullOrEmpty(year) && !String.IsNullOrEmpty(dayMonth) && !String.IsNullOrEmpty(minuteHour) && !String.IsNullOrEmpty(milSecond))
            {
                // Each time register packs two fields. The low byte is the first field and the
                // high byte is the second; here they are the year offset from 2000 and the month.
                int Year = 2000 + (byte)int.Parse(year);
                byte Month = (byte)(int.Parse(year) >> 8);
                byte Day = (byte)int.Parse(dayMonth);
                byte Hour = (byte)(int.Parse(dayMonth) >> 8);
                byte Minute = (byte)int.Parse(minuteHour);
                // Example: "7690" (0x1E0A) gives minute 10 and second 30.
                byte Second = (byte)(int.Parse(minuteHour) >> 8);
                // The value is zero-padded to three digits, for example 5 becomes "005".
                string Millisecond = int.Parse(milSecond).ToString("000");

                // Apart from the milliseconds, no field is zero-padded, so minute 5 appears as
                // "5".
                deviceModel.SetDeviceData(WT645_SensorKey.ChipTime, $"{Year}-{Month}-{Day} {Hour}:{Minute}:{Second}.{Millisecond}");
            }

            //加速度
            var AxL = deviceModel.GetDeviceData("34");
            var AxH = deviceModel.GetDeviceData("35");
            if (!String.IsNullOrEmpty(AxL) && !String.IsNullOrEmpty(AxH))
            {
                // The low word's bytes come first, so the result is (high << 16) plus the low word
                // read unsigned. Example: L "-2" and H "-1" give FE FF FF FF, which is -2. L
                // "-32768" and H "0" give 32768.
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(AxL))[0], BitConverter.GetBytes(short.Parse(AxL))[1],
                    BitConverter.GetBytes(short.Parse(AxH))[0], BitConverter.GetBytes(short.Parse(AxH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.AccX, BitConverter.ToInt32(bytes, 0).ToString());
            }
            var AyL = deviceModel.GetDeviceData("36");
            var AyH = deviceModel.GetDeviceData("37");
            if (!String.IsNullOrEmpty(AyL) && !String.IsNullOrEmpty(AyH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(AyL))[0], BitConverter.GetBytes(short.Parse(AyL))[1],
                    BitConverter.GetBytes(short.Parse(AyH))[0], BitConverter.GetBytes(short.Parse(AyH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.AccY, BitConverter.ToInt32(bytes, 0).ToString());
            }
            var AzL = deviceModel.GetDeviceData("38");
            var AzH = deviceModel.GetDeviceData("39");
            if (!String.IsNullOrEmpty(AzL) && !String.IsNullOrEmpty(AzH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(AzL))[0], BitConverter.GetBytes(short.Parse(AzL))[1],
                    BitConverter.GetBytes(short.Parse(AzH))[0], BitConverter.GetBytes(short.Parse(AzH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.AccZ, BitConverter.ToInt32(bytes, 0).ToString());
            }
            var AsXL = deviceModel.GetDeviceData("3A");
            var AsXH = deviceModel.GetDeviceData("3B");
            if (!String.IsNullOrEmpty(AsXL) && !String.IsNullOrEmpty(AsXH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(AsXL))[0], BitConverter.GetBytes(short.Parse(AsXL))[1],
                    BitConverter.GetBytes(short.Parse(AsXH))[0], BitConverter.GetBytes(short.Parse(AsXH))[1]
                };
                // Uses the same low/high pairing as acceleration and stores the raw integer
                // without scaling.
                deviceModel.SetDeviceData(WT645_SensorKey.AsX, BitConverter.ToInt32(bytes, 0).ToString());
            }
            var AsYL = deviceModel.GetDeviceData("3C");
            var AsYH = deviceModel.GetDeviceData("3D");
            if (!String.IsNullOrEmpty(AsYL) && !String.IsNullOrEmpty(AsYH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(AsYL))[0], BitConverter.GetBytes(short.Parse(AsYL))[1],
                    BitConverter.GetBytes(short.Parse(AsYH))[0], BitConverter.GetBytes(short.Parse(AsYH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.AsY, BitConverter.ToInt32(bytes, 0).ToString());
            }
            var AsZL = deviceModel.GetDeviceData("3E");
            var AsZH = deviceModel.GetDeviceData("3F");
            if (!String.IsNullOrEmpty(AsZL) && !String.IsNullOrEmpty(AsZH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(AsZL))[0], BitConverter.GetBytes(short.Parse(AsZL))[1],
                    BitConverter.GetBytes(short.Parse(AsZH))[0], BitConverter.GetBytes(short.Parse(AsZH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.AsZ, BitConverter.ToInt32(bytes, 0).ToString());
            }

            //角速度
            var WxL = deviceModel.GetDeviceData("40");
            var WxH = deviceModel.GetDeviceData("41");
            var angleDivisor = "1000.0";
            // angleDivisor is a fixed literal, so only the register checks decide whether this
            // runs. The raw 32-bit value is divided by 1000 and shown to three decimals, for
            // example 123456 becomes "123.456".
            if (!String.IsNullOrEmpty(WxL) && !String.IsNullOrEmpty(WxH) && !String.IsNullOrEmpty(angleDivisor))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(WxL))[0], BitConverter.GetBytes(short.Parse(WxL))[1],
                    BitConverter.GetBytes(short.Parse(WxH))[0], BitConverter.GetBytes(short.Parse(WxH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.AngleX, (BitConverter.ToInt32(bytes, 0) / double.Parse(angleDivisor)).ToString("f3"));
            }
            var WyL = deviceModel.GetDeviceData("42");
            var WyH = deviceModel.GetDeviceData("43");
            if (!String.IsNullOrEmpty(WyL) && !String.IsNullOrEmpty(WyH) && !String.IsNullOrEmpty(angleDivisor))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(WyL))[0], BitConverter.GetBytes(short.Parse(WyL))[1],
                    BitConverter.GetBytes(short.Parse(WyH))[0], BitConverter.GetBytes(short.Parse(WyH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.AngleY, (BitConverter.ToInt32(bytes, 0) / double.Parse(angleDivisor)).ToString("f3"));
            }
            var WzL = deviceModel.GetDeviceData("44");
            var WzH = deviceModel.GetDeviceData("45");
            if (!String.IsNullOrEmpty(WzL) && !String.IsNullOrEmpty(WzH) && !String.IsNullOrEmpty(angleDivisor))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(WzL))[0], BitConverter.GetBytes(short.Parse(WzL))[1],
                    BitConverter.GetBytes(short.Parse(WzH))[0], BitConverter.GetBytes(short.Parse(WzH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.AngleZ, (BitConverter.ToInt32(bytes, 0) / double.Parse(angleDivisor)).ToString("f3"));
            }

            //温度
            var TL = deviceModel.GetDeviceData("46");
            var TH = "100.0";
            if (!String.IsNullOrEmpty(TL) && !String.IsNullOrEmpty(TH))
            {
                // This single register is parsed as a double and divided by 100, for example
                // "2534" becomes "25.34". TH is a fixed literal.
                deviceModel.SetDeviceData(WT645_SensorKey.T, (double.Parse(TL) / double.Parse(TH)).ToString("f2"));
            }

            //编码器
            var EncoderAL = deviceModel.GetDeviceData("47");
            var EncoderAH = deviceModel.GetDeviceData("48");
            if (!String.IsNullOrEmpty(EncoderAL) && !String.IsNullOrEmpty(EncoderAH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(EncoderAL))[0], BitConverter.GetBytes(short.Parse(EncoderAL))[1],
                    BitConverter.GetBytes(short.Parse(EncoderAH))[0], BitConverter.GetBytes(short.Parse(EncoderAH))[1]
                };
                // The encoder counts use the same low/high pairing and are stored as unscaled
                // integers.
                deviceModel.SetDeviceData(WT645_SensorKey.EncoderA, BitConverter.ToInt32(bytes, 0).ToString());
            }
            var EncoderBL = deviceModel.GetDeviceData("49");
            var EncoderBH = deviceModel.GetDeviceData("4A");

            if (!String.IsNullOrEmpty(EncoderBL) && !String.IsNullOrEmpty(EncoderBH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(EncoderBL))[0], BitConverter.GetBytes(short.Parse(EncoderBL))[1],
                    BitConverter.GetBytes(short.Parse(EncoderBH))[0], BitConverter.GetBytes(short.Parse(EncoderBH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.EncoderB, BitConverter.ToInt32(bytes, 0).ToString());
            }

            //xy分量
            var xComponentL = deviceModel.GetDeviceData("4B");
            var xComponentH = deviceModel.GetDeviceData("4C");
            if (!String.IsNullOrEmpty(xComponentL) && !String.IsNullOrEmpty(xComponentH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(xComponentL))[0], BitConverter.GetBytes(short.Parse(xComponentL))[1],
                    BitConverter.GetBytes(short.Parse(xComponentH))[0], BitConverter.GetBytes(short.Parse(xComponentH))[1]
                };
                // The component values use the same low/high pairing and are stored as raw
                // integers.
                deviceModel.SetDeviceData(WT645_SensorKey.XComponent, BitConverter.ToInt32(bytes, 0).ToString());

            }
            var yComponentL = deviceModel.GetDeviceData("4D");
            var yComponentH = deviceModel.GetDeviceData("4E");
            if (!String.IsNullOrEmpty(yComponentL) && !String.IsNullOrEmpty(yComponentH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(yComponentL))[0], BitConverter.GetBytes(short.Parse(yComponentL))[1],
                    BitConverter.GetBytes(short.Parse(yComponentH))[0], BitConverter.GetBytes(short.Parse(yComponentH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.YComponent, BitConverter.ToInt32(bytes, 0).ToString());
            }
            var zComponentL = deviceModel.GetDeviceData("4F");
            var zComponentH = deviceModel.GetDeviceData("50");
            if (!String.IsNullOrEmpty(zComponentL) && !String.IsNullOrEmpty(zComponentH))
            {
                var bytes = new byte[] {
                    BitConverter.GetBytes(short.Parse(zComponentL))[0], BitConverter.GetBytes(short.Parse(zComponentL))[1],
                    BitConverter.GetBytes(short.Parse(zComponentH))[0], BitConverter.GetBytes(short.Parse(zComponentH))[1]
                };
                deviceModel.SetDeviceData(WT645_SensorKey.ZComponent, BitConverter.ToInt32(bytes, 0).ToString());
            }

            //经纬度
            var LonL = deviceModel.GetDeviceData("51");
            var LonH = deviceModel.GetDeviceData("52");
            var LatL = deviceModel.GetDeviceData("53");
            var LatH = deviceModel.GetDeviceData("54");
            if (!String.IsNullOrEmpty(LonL) && !String.IsNullOrEmpty(LonH) && !String.IsNullOrEmpty(LatL) && !String.IsNullOrEmpty(LatH))
            {
                // Longitude and latitude use the same low/high pairing and are stored as degrees ×
                // 1e7 plus minutes × 1e5.
                var Lon = BitConverter.ToInt32(new byte[] {
                    BitConverter.GetBytes(short.Parse(LonL))[0], BitConverter.GetBytes(short.Parse(LonL))[1],
                    BitConverter.GetBytes(short.Parse(LonH))[0], BitConverter.GetBytes(short.Parse(LonH))[1]
                }, 0);
                var Lat = BitConverter.ToInt32(new byte[] {
                    BitConverter.GetBytes(short.Parse(LatL))[0], BitConverter.GetBytes(short.Parse(LatL))[1],
                    BitConverter.GetBytes(short.Parse(LatH))[0], BitConverter.GetBytes(short.Parse(LatH))[1]
                }, 0);
                // Whole degrees, then the remainder divided by 1e5. Example: 1134567890 becomes
                // "113° 45.67890", and the decimal-degree form becomes "113.761315".
                deviceModel.SetDeviceData(WT645_SensorKey.Lon, (Lon < 0 ? "-" : "") + Math.Abs(Lon / 10000000) + "° " + ((Math.Abs(Lon % 1e7) / 1e5)).ToString("f5"));
                // Whole degrees come from integer division and the minutes from a double
                // remainder. For negative values both truncate toward zero and keep the sign, so
                // -1134567890 gives -113 + -0.761315, which is "-113.761315".
                deviceModel.SetDeviceData(WT645_SensorKey.LonDeg, (Lon / 10000000 + Lon % 1e7 / 1e5 / 60).ToString("f6"));
                // The sign is written separately because Math.Abs strips it from both parts.
                // Without the prefix, -5000000 would print as "0° 50.00000" instead of "-0°
                // 50.00000".
                deviceModel.SetDeviceData(WT645_SensorKey.Lat, (Lat < 0 ? "-" : "") + Math.Abs(Lat / 10000000) + "° " + ((Math.Abs(Lat % 1e7) / 1e5)).ToString("f5"));
                deviceModel.SetDeviceData(WT645_SensorKey.LatDeg, (Lat / 10000000 + Lat % 1e7 / 1e5 / 60).ToString("f6"));
            }

            //GPS高度线偏航角GPS速度
            var HeightL = deviceModel.GetDeviceData("55");
            var YawL = deviceModel.GetDeviceData("56");
            var VL = deviceModel.GetDeviceData("57");
            var VH = deviceModel.GetDeviceData("58");
            if (!String.IsNullOrEmpty(HeightL) && !String.IsNullOrEmpty(YawL)
                && !String.IsNullOrEmpty(VL) && !String.IsNullOrEmpty(VH))
            {
                // The height register is a signed value in tenths, for example "1234" becomes
                // "123.400".
                deviceModel.SetDeviceData(WT645_SensorKey.GPSHeight, (short.Parse(HeightL) / 10.0).ToString("f3"));
                // The yaw register is reinterpreted as unsigned, so "-29536" becomes 36000, which
                // is shown as "360.000" after dividing by 100.
                var gpsYaw = BitConverter.ToUInt16(new byte[] { BitConverter.GetBytes(short.Parse(YawL))[0], BitConverter.GetBytes(short.Parse(YawL))[1] }, 0);
                deviceModel.SetDeviceData(WT645_SensorKey.GPSYaw, (gpsYaw / 100.0).ToString("f3"));
                var GPSV = BitConverter.ToInt32(new byte[] {
                    BitConverter.GetBytes(short.Parse(VL))[0], BitConverter.GetBytes(short.Parse(VL))[1],
                    BitConverter.GetBytes(short.Parse(VH))[0], BitConverter.GetBytes(short.Parse(VH))[1]
                }, 0);
                // Speed joins the two words into a signed 32-bit value and divides it by 10.
                deviceModel.SetDeviceData(WT645_SensorKey.GPSV, (GPSV / 10.0).ToString("f3"));
            }

            //定位星数PDOPHDOPVDOP
            var SNL = deviceModel.GetDeviceData("59");
            var PDOPL = deviceModel.GetDeviceData("5A");
            var HDOPL = deviceModel.GetDeviceData("5B");
            var VDOPL = deviceModel.GetDeviceData("5C");
            if (!String.IsNullOrEmpty(SNL) && !String.IsNullOrEmpty(PDOPL) && !String.IsNullOrEmpty(HDOPL) && !String.IsNullOrEmpty(VDOPL))
            {
                // "f0" prints the count as a whole number with no decimal places.
                deviceModel.SetDeviceData(WT645_SensorKey.SN, short.Parse(SNL).ToString("f0"));
                // The DOP values are in hundredths, for example 150 becomes "1.50".
                deviceModel.SetDeviceData(WT645_SensorKey.PDOP, (short.Parse(PDOPL) / 100.0).ToString("f2"));
                deviceModel.SetDeviceData(WT645_SensorKey.HDOP, (short.Parse(HDOPL) / 100.0).ToString("f2"));
                deviceModel.SetDeviceData(WT645_SensorKey.VDOP, (short.Parse(VDOPL) / 100.0).ToString("f2"));
            }

            //RTK信号4G信号差分航向角
            var rtkWorkStatus = "";
            // Each of the keys 5D to 60 is handled independently and written only when
            // GetDeviceDataToShort returns true, unlike the all-or-nothing groups above.
            if (deviceModel.GetDeviceDataToShort("5D", out short rtkr))
            {
                deviceModel.SetDeviceData(WT645_SensorKey.RtkRStatus, rtkr.ToString());
            }

            if (deviceModel.GetDeviceDataToShort("5E", out short rtkm))
            {
                // Maps -1, 0 and 1 to status texts; any other value gets the abnormal-value text.
                switch (rtkm)
                {
                    case -1:
                        rtkWorkStatus = "连接失败";
                        break;
                    case 0:
                        rtkWorkStatus = "无固定基站选择";
                        break;
                    case 1:
                        rtkWorkStatus = "连接成功";
                        break;
                    default:
                        rtkWorkStatus = "状态值异常";
                        break;
                }

                // This write happens only inside the branch, so the empty initial text of
                // rtkWorkStatus is never stored.
                deviceModel.SetDeviceData(WT645_SensorKey.RtkMStatus, rtkWorkStatus);
            }

            if (deviceModel.GetDeviceDataToShort("5F", out short net4gstate))
            {
                deviceModel.SetDeviceData(WT645_SensorKey.Net4gStatus, net4gstate.ToString());
            }

            if (deviceModel.GetDeviceDataToShort("60", out short diffYaw))
            {
                deviceModel.SetDeviceData(WT645_SensorKey.DiffYaw, diffYaw.ToString());
            }
        }

        /// <summary>
        /// 读取磁场类型协议存储器
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadMagType(DeviceModel deviceModel)
        {
            // Reads the single register 0x72 when it is not held, then pauses 20 ms.
            if (deviceModel.GetDeviceData("72") == null)
            {
                byte deviceId = byte.Parse(deviceModel.GetDeviceData("ADDR"));

                deviceModel.SendProtocolData(Modbus16Utils.GetRead(deviceId, 0x72, 1), -1);
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 读取角速度XYZ输出轴系缩放系数协议存储器
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSCALEL(DeviceModel deviceModel)
        {
            // A missing value at either end of the block triggers a re-read of the whole block.
            if (deviceModel.GetDeviceData("3F") == null || deviceModel.GetDeviceData("4C") == null)
            {
                byte deviceId = byte.Parse(deviceModel.GetDeviceData("ADDR"));

                // 0xE is 14 registers, 0x3F through 0x4C. OnUpdate decodes this same range, from
                // the high word of AsZ to the high word of the x component.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(deviceId, 0x3F, 0xE), -1);
                System.Threading.Thread.Sleep(20);
            }

        }
    }


}
