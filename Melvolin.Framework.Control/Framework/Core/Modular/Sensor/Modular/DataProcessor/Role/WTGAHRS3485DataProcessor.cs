/*
 * Polls a WTGAHRS3 attitude and GPS sensor over Modbus 485 and turns its raw register values into
 * scaled, named readings on a DeviceModel. OnOpen hands a register key list to a RecordKeySwitch,
 * stores the model, and starts a background thread. That thread keeps sending the shared read
 * commands from DataProcessorContext, plus one-off reads of the version and serial registers until
 * the model holds them. OnUpdate reads the raw register strings from a model, keyed by two-digit
 * hex register address, and writes converted values under ZalneTecKey names. The only state the
 * thread shares with OnClose is the running flag; clearing it ends the loop at its next check.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// <para>姿态航向参考及定位系统</para>
    /// <para>型号：</para>
    /// <para>WTGAHRS3</para>
    /// <para>接口：Modbus 485 </para>
    /// </summary>
    public class WTGAHRS3485DataProcessor : IDataProcessor
    {
        /// <summary>
        /// 阅读数据线程是否正在运行
        /// </summary>
        private Boolean ReadDataThreadRuning = false;

        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        /// <summary>
        /// Filled in OnOpen with 68 keys, the uppercase two-digit hex addresses "10" through "53".
        /// These have the same form as the raw keys OnUpdate reads from the model.
        /// </summary>
        private List<String> UpdateKeys = new List<string>();

        /// <summary>
        /// 对应的设备模型
        /// </summary>
        public Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// 模块打开时触发
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnOpen(Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel)
        {
            // The upper bound is exclusive, so 0x53 is the last address added; 0x10 gives "10" and
            // 0x3D gives "3D".
            for (int i = 0x10; i < 0x54; i++)
            {
                UpdateKeys.Add(string.Format("{0:X2}", i));
            }
            // Called after the loop so the switch receives the complete key list together with the
            // model.
            RecordKeySwitch.Open(deviceModel, UpdateKeys);


            // Assigned before the thread starts because ReadDataThread uses DeviceModel on its
            // first pass.
            DeviceModel = deviceModel;

            Thread readDataThread = new Thread(ReadDataThread);
            // A background thread does not keep the process alive if OnClose is never called.
            readDataThread.IsBackground = true;

            // 线程运行标记
            ReadDataThreadRuning = true;

            // The flag is set before Start so the loop condition is already true when the thread
            // first checks it; otherwise the thread could end at once.
            readDataThread.Start();
        }

        /// <summary>
        /// 阅读数据线程
        /// </summary>
        private void ReadDataThread()
        {
            // 如果阅读数据线程正在运行
            while (ReadDataThreadRuning)
            {
                // Any exception in a pass, such as Byte.Parse failing on a missing ADDR value, is
                // caught below, so the thread keeps polling instead of ending.
                try
                {
                    // 如果是暂停自动读取的状态
                    while (DataProcessorContext.AutoReadPause)
                    {
                        // 让线程休眠 1000 毫秒
                        Thread.Sleep(1000);
                    }

                    // 获取自动读取命令集合
                    for (int i = 0; i < DataProcessorContext.ReadCmdList.Count; i++)
                    {
                        // The list and its Count are read from the shared context on every pass,
                        // so commands added or removed there are used from the next pass on.
                        CmdBean cmdBean = DataProcessorContext.ReadCmdList[i];
                        // The command's send text, hex flag and newline flag are turned into
                        // bytes, with the model's DeviceData passed in as well.
                        byte[] cmdBytes = CommandUtils.GenerationCmd(cmdBean.sendData, cmdBean.sendHex, cmdBean.sendNewLine, this.DeviceModel.DeviceData);

                        // AutoReadInterval is passed with every command; the same value is also
                        // the wait after a failed pass.
                        this.DeviceModel.SendProtocolData(cmdBytes, DataProcessorContext.AutoReadInterval);
                    }

                    // melvolin485协议设备 注册表: 2E 版本号
                    ReadVersionNumberReg(DeviceModel);

                    // melvolin485协议设备 注册表: 127-129 序列号， 130-132 序列号
                    ReadSerialNumberReg(DeviceModel);
                }
                catch (Exception)
                {
                    // Waiting one read interval after a failure keeps a repeating error from
                    // spinning the loop at full speed.
                    Thread.Sleep(DataProcessorContext.AutoReadInterval);
                }
            }
        }

        /// <summary>
        /// melvolin485协议设备 注册表: 2E 版本号
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // The read below asks for two registers starting at 0x2E, so a reply covers 2E and 2F;
            // OnUpdate takes the version from 2F.
            String VersionNumberStrKey = "2E";
            var versionNumberStr = deviceModel.GetDeviceData(VersionNumberStrKey);
            // The request is sent only while the model has no 2E value, so once a reply is stored
            // this read stops on later passes.
            if (versionNumberStr == null)
            {
                // ADDR 地址
                // 0x2E 十进制 46
                // 0x0002 数据长度
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(Byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x2E, 0x0002), -1);
                // Short pause after the request before the thread goes on to the serial number
                // reads.
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 模块关闭时触发
        /// </summary>
        public void OnClose()
        {
            // 修改阅读数据线程是否正在运行标记
            ReadDataThreadRuning = false;
        }

        /// <summary>
        /// 数据被模块破解后触发
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnUpdate(Melvolin.Framework.Core.Modular.Sensor.Device.DeviceModel deviceModel)
        {
            // The version is published only when 2F holds a non-empty string, and it is copied as
            // stored.
            String VersionNumberStrKey = "2F";
            var versionNumberStr = deviceModel.GetDeviceData(VersionNumberStrKey);
            if (!String.IsNullOrEmpty(versionNumberStr))
            {
                deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, versionNumberStr.ToString());
            }


            //7F - 84	序列号
            String uid1Key = "7F";
            String uid2Key = "80";
            String uid3Key = "81";
            String uidSYear1Key = "82";
            String uidSYear2Key = "83";
            String uidMTKey = "84";
            var uid1Str = deviceModel.GetDeviceData(uid1Key);
            var uid2Str = deviceModel.GetDeviceData(uid2Key);
            var uid3Str = deviceModel.GetDeviceData(uid3Key);
            var uidSYear1Str = deviceModel.GetDeviceData(uidSYear1Key);
            var uidSYear2Str = deviceModel.GetDeviceData(uidSYear2Key);
            var uidMTStr = deviceModel.GetDeviceData(uidMTKey);
            if (!String.IsNullOrEmpty(uid1Str) && !String.IsNullOrEmpty(uid2Str) && !String.IsNullOrEmpty(uid3Str) && !String.IsNullOrEmpty(uidSYear1Str) && !String.IsNullOrEmpty(uidSYear2Str) && !String.IsNullOrEmpty(uidMTStr))
            {
                // Registers 7F-84 (127-132) each give two bytes in platform byte order, 12 bytes
                // in all. A short.Parse failure here throws out of OnUpdate, because this block is
                // outside the try below.
                Byte[] itembytes = BitConverter.GetBytes(short.Parse(uid1Str))
                    .Concat(BitConverter.GetBytes(short.Parse(uid2Str)))
                    .Concat(BitConverter.GetBytes(short.Parse(uid3Str)))
                    .Concat(BitConverter.GetBytes(short.Parse(uidSYear1Str)))
                    .Concat(BitConverter.GetBytes(short.Parse(uidSYear2Str)))
                    .Concat(BitConverter.GetBytes(short.Parse(uidMTStr))).ToArray();

                // The 12 bytes are decoded as text with the system default encoding, so the result
                // depends on the machine's code page.
                var itemValueStr = Encoding.Default.GetString(itembytes);

                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, itemValueStr);
            }


            //10 - 13 年月日时分秒毫秒
            String ymd1Key = "10";
            String ymd2Key = "11";
            String ymd3Key = "12";
            String hms1Key = "13";
            var ymd1Str = deviceModel.GetDeviceData(ymd1Key);
            var ymd2Str = deviceModel.GetDeviceData(ymd2Key);
            var ymd3Str = deviceModel.GetDeviceData(ymd3Key);
            var hms1Str = deviceModel.GetDeviceData(hms1Key);
            if (!String.IsNullOrEmpty(ymd1Str) && !String.IsNullOrEmpty(ymd2Str) && !String.IsNullOrEmpty(ymd3Str) && !String.IsNullOrEmpty(hms1Str))
            {
                // Each register packs two byte-sized fields: the cast reads the low byte and the
                // shift right by 8 reads the high byte. For example, register 11 holding 3591
                // (0x0E07) gives Day 7 and Hour 14. Register 10's low byte is an offset added to
                // 2000.
                Int32 Year = 2000 + (byte)int.Parse(ymd1Str);
                Byte Month = (byte)(int.Parse(ymd1Str) >> 8);
                Byte Day = (byte)int.Parse(ymd2Str);
                Byte Hour = (byte)(int.Parse(ymd2Str) >> 8);
                Byte Minute = (byte)int.Parse(ymd3Str);
                Byte Second = (byte)(int.Parse(ymd3Str) >> 8);
                String Millisecond = int.Parse(hms1Str).ToString("000");
                // Only milliseconds are zero-padded, to three digits; the other fields are written
                // without padding, for example 7 rather than 07.
                deviceModel.SetDeviceData(ZalneTecKey.ChipTime, String.Format("{0}-{1}-{2} {3}:{4}:{5}.{6}", Year, Month, Day, Hour, Minute, Second, Millisecond));
            }


            //34 35 36	加速度 X Y Z
            String AxKey = "34";
            String AyKey = "35";
            String AzKey = "36";
            var axStr = deviceModel.GetDeviceData(AxKey);
            var ayStr = deviceModel.GetDeviceData(AyKey);
            var azStr = deviceModel.GetDeviceData(AzKey);
            if (!String.IsNullOrEmpty(axStr) && !String.IsNullOrEmpty(ayStr) && !String.IsNullOrEmpty(azStr))
            {
                // Raw counts are scaled to a full range of 16: 16384 gives 16384 / 32768 * 16 =
                // 8.000. All three axes must be present.
                deviceModel.SetDeviceData(ZalneTecKey.AccX, (double.Parse(axStr) / 32768d * 16d).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AccY, (double.Parse(ayStr) / 32768d * 16d).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AccZ, (double.Parse(azStr) / 32768d * 16d).ToString("f3"));
            }

            //37 38 39	角速度 X Y Z
            String WxKey = "37";
            String WyKey = "38";
            String WzKey = "39";
            var wxStr = deviceModel.GetDeviceData(WxKey);
            var wyStr = deviceModel.GetDeviceData(WyKey);
            var wzStr = deviceModel.GetDeviceData(WzKey);
            if (!String.IsNullOrEmpty(wxStr) && !String.IsNullOrEmpty(wyStr) && !String.IsNullOrEmpty(wzStr))
            {
                // Same scaling with a range of 2000: 16384 gives 1000.000.
                deviceModel.SetDeviceData(ZalneTecKey.AsX, (double.Parse(wxStr) / 32768d * 2000d).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AsY, (double.Parse(wyStr) / 32768d * 2000d).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AsZ, (double.Parse(wzStr) / 32768d * 2000d).ToString("f3"));
            }


            //3D	X轴角度
            //3E	Y轴角度
            //3F	Z轴角度
            String RollKey = "3D";
            String PitchKey = "3E";
            String YawKey = "3F";
            var rollStr = deviceModel.GetDeviceData(RollKey);
            var pitchStr = deviceModel.GetDeviceData(PitchKey);
            var yawStr = deviceModel.GetDeviceData(YawKey);
            if (!String.IsNullOrEmpty(rollStr) && !String.IsNullOrEmpty(pitchStr) && !String.IsNullOrEmpty(yawStr))
            {
                // Same scaling with a range of 180: 16384 gives 90.000 and -32768 gives -180.000.
                deviceModel.SetDeviceData(ZalneTecKey.AngleX, (double.Parse(rollStr) / 32768d * 180d).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleY, (double.Parse(pitchStr) / 32768d * 180d).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleZ, (double.Parse(yawStr) / 32768d * 180d).ToString("f3"));
            }


            //40	当前传感器内部温度
            //板载温度 计算公式：返回值/100.0 即为板载温度
            String TemperatureKey = "40";
            var temperatureStr = deviceModel.GetDeviceData(TemperatureKey);
            if (!String.IsNullOrEmpty(temperatureStr))
            {
                // For example, 2534 gives 25.34, formatted with two decimals.
                deviceModel.SetDeviceData(ZalneTecKey.T, ((double.Parse(temperatureStr)) / 100d).ToString("f2"));
            }


            //D0	41 D0端口数据
            //D1	42 D1端口数据
            //D2	43 D2端口数据
            //D3	44 D3端口数据
            String D0Key = "41";
            String D1Key = "42";
            String D2Key = "43";
            String D3Key = "44";
            var D0Str = deviceModel.GetDeviceData(D0Key);
            var D1Str = deviceModel.GetDeviceData(D1Key);
            var D2Str = deviceModel.GetDeviceData(D2Key);
            var D3Str = deviceModel.GetDeviceData(D3Key);
            if (!String.IsNullOrEmpty(D0Str) && !String.IsNullOrEmpty(D1Str) && !String.IsNullOrEmpty(D2Str) && !String.IsNullOrEmpty(D3Str))
            {
                // The four port values are copied unscaled, and only when all four are present.
                deviceModel.SetDeviceData(ZalneTecKey.D0, D0Str);
                deviceModel.SetDeviceData(ZalneTecKey.D1, D1Str);
                deviceModel.SetDeviceData(ZalneTecKey.D2, D2Str);
                deviceModel.SetDeviceData(ZalneTecKey.D3, D3Str);
            }

            //18	GPS 高度
            String GPSHeightKey = "18";
            var GPSHeightStr = deviceModel.GetDeviceData(GPSHeightKey);
            if (!String.IsNullOrEmpty(GPSHeightStr))
            {
                // Parsed as a signed 16-bit value and divided by 10: 1234 gives 123.400.
                deviceModel.SetDeviceData(ZalneTecKey.GPSHeight, ((short.Parse(GPSHeightStr)) / 10d).ToString("f3"));
            }


            //q0	51 四元素 q0数据
            //q1	52 四元素 q1数据
            //q2	53 四元素 q2数据
            //q3	54 四元素 q3数据
            String q0Key = "51";
            String q1Key = "52";
            String q2Key = "53";
            String q3Key = "54";
            var q0Str = deviceModel.GetDeviceData(q0Key);
            var q1Str = deviceModel.GetDeviceData(q1Key);
            var q2Str = deviceModel.GetDeviceData(q2Key);
            var q3Str = deviceModel.GetDeviceData(q3Key);
            if (!String.IsNullOrEmpty(q0Str) && !String.IsNullOrEmpty(q1Str) && !String.IsNullOrEmpty(q2Str) && !String.IsNullOrEmpty(q3Str))
            {
                // Each component is divided by 32768, so 16384 gives 0.50000 and -32768 gives
                // -1.00000. All four keys must be present.
                deviceModel.SetDeviceData(ZalneTecKey.Q0, ((short.Parse(q0Str)) / 32768d).ToString("f5"));
                deviceModel.SetDeviceData(ZalneTecKey.Q1, ((short.Parse(q1Str)) / 32768d).ToString("f5"));
                deviceModel.SetDeviceData(ZalneTecKey.Q2, ((short.Parse(q2Str)) / 32768d).ToString("f5"));
                deviceModel.SetDeviceData(ZalneTecKey.Q3, ((short.Parse(q3Str)) / 32768d).ToString("f5"));
            }


            //14 15	GPS经度
            //16 17	GPS纬度
            try
            {
                // A parse failure anywhere in this block is swallowed by the empty catch at its
                // end. Later GPS values in the same call are then skipped, while values already
                // written stay.
                string LonStrlow = "";
                string LonStrHigh = "";
                string LatStrlow = "";
                string LatStrHigh = "";
                // The assignment inside the condition keeps the fetched string for the parse
                // below; longitude is handled only when both 14 and 15 are non-empty.
                if (!String.IsNullOrEmpty(LonStrlow = deviceModel.GetDeviceData("14")))
                {
                    if (!String.IsNullOrEmpty(LonStrHigh = deviceModel.GetDeviceData("15")))
                    {
                        // The longitude spans two 16-bit registers, 14 as the low half and 15 as
                        // the high half. Each is parsed as a signed short and turned into bytes by
                        // BitConverter, and the four bytes are read back as one Int32, so the
                        // result follows the platform's byte order. For example, 1134567890 is
                        // stored as "113° 45.67890" in Lon and as 113.761315 in LonDeg.
                        Int32 valueLon = BitConverter.ToInt32(new string[] { LonStrlow, LonStrHigh }.Select(short.Parse).SelectMany(BitConverter.GetBytes).ToArray(), 0);
                        deviceModel.SetDeviceData(ZalneTecKey.Lon, (valueLon < 0 ? "-" : "") + Math.Abs(valueLon / 10000000) + "° " + (Math.Abs(valueLon % 10000000) / 100000.0).ToString("f5"));
                        // Integer division takes the whole degrees, and the remainder is minutes
                        // scaled by 100000, divided by 60 for decimal degrees. Both parts carry
                        // the value's sign, so -1134567890 gives -113 + -0.761315 = -113.761315.
                        deviceModel.SetDeviceData(ZalneTecKey.LonDeg, (valueLon / 10000000 + valueLon % 10000000 / 100000.0 / 60).ToString("f6"));
                    }
                }

                // Latitude takes 16 as the low half and 17 as the high half, and is combined the
                // same way as longitude.
                if (!String.IsNullOrEmpty(LatStrlow = deviceModel.GetDeviceData("16")))
                {
                    if (!String.IsNullOrEmpty(LatStrHigh = deviceModel.GetDeviceData("17")))
                    {
                        Int32 value = BitConverter.ToInt32(new string[] { LatStrlow, LatStrHigh }.Select(short.Parse).SelectMany(BitConverter.GetBytes).ToArray(), 0);
                        // The minus sign is written once in front and both parts use absolute
                        // values, so -225000000 gives "-22° 50.00000".
                        deviceModel.SetDeviceData(ZalneTecKey.Lat, (value < 0 ? "-" : "") + Math.Abs(value / 10000000) + "° " + (Math.Abs(value % 10000000) / 100000.0).ToString("f5"));
                        deviceModel.SetDeviceData(ZalneTecKey.LatDeg, (value / 10000000 + value % 10000000 / 100000.0 / 60).ToString("f6"));
                    }
                }

                //PDOP	1D	定位精度因子
                //HDOP	1E	水平精度因子
                //VDOP	1F	垂直精度因子
                String PDOPKey = "1D";
                String HDOPKey = "1E";
                String VDOPKey = "1F";
                var PDOPStr = deviceModel.GetDeviceData(PDOPKey);
                var HDOPStr = deviceModel.GetDeviceData(HDOPKey);
                var VDOPStr = deviceModel.GetDeviceData(VDOPKey);
                if (!string.IsNullOrEmpty(PDOPStr) && !string.IsNullOrEmpty(HDOPStr) && !string.IsNullOrEmpty(VDOPStr))
                {
                    // The three factors are divided by 100 and written only together: 150 gives
                    // 1.50.
                    deviceModel.SetDeviceData(ZalneTecKey.PDOP, (short.Parse(PDOPStr) / 100d).ToString("f2"));
                    deviceModel.SetDeviceData(ZalneTecKey.HDOP, (short.Parse(HDOPStr) / 100d).ToString("f2"));
                    deviceModel.SetDeviceData(ZalneTecKey.VDOP, (short.Parse(VDOPStr) / 100d).ToString("f2"));
                }

                // 1C	定位可视卫星高字节状态数
                if (!String.IsNullOrEmpty(deviceModel.GetDeviceData("1C")))
                {
                    // The register is split by Modbus16Utils.GetHL. Element 1 goes to
                    // ZalneTecKey.SN and element 0 to the plain key "Status".
                    short GpsState = short.Parse(deviceModel.GetDeviceData("1C"));
                    deviceModel.SetDeviceData(ZalneTecKey.SN, Modbus16Utils.GetHL(GpsState)[1] + "");
                    deviceModel.SetDeviceData("Status", Modbus16Utils.GetHL(GpsState)[0] + "");
                }


                String GPSYawKey = "19";
                var GPSYawStr = deviceModel.GetDeviceData(GPSYawKey);
                if (!String.IsNullOrEmpty(GPSYawStr))
                {
                    // The signed short is reread as an unsigned 16-bit value so values above 32767
                    // do not come out negative: "-1" becomes 65535 and is written as 655.35. The
                    // result uses default number formatting, not fixed decimals.
                    UInt32 unsignedGpsYaw = BitConverter.ToUInt16(BitConverter.GetBytes(short.Parse(GPSYawStr)), 0);
                    deviceModel.SetDeviceData(ZalneTecKey.GPSYaw, (unsignedGpsYaw / 100d) + "");
                }


                //GPSVH+GPSVL
                String GPSVHKey = "1A";
                String GPSVLKey = "1B";
                var GPSVHStr = deviceModel.GetDeviceData(GPSVHKey);
                var GPSVLStr = deviceModel.GetDeviceData(GPSVLKey);
                if (!String.IsNullOrEmpty(GPSVHStr))
                {
                    Byte[] gpsHAry = BitConverter.GetBytes(short.Parse(GPSVHStr));
                    if (!String.IsNullOrEmpty(GPSVLStr))
                    {
                        Byte[] gpsLAry = BitConverter.GetBytes(short.Parse(GPSVLStr));
                        // The 1A bytes come first in the array, so on a little-endian machine 1A
                        // forms the low 16 bits and 1B the high 16 bits of the Int32. With 1A =
                        // 5000 and 1B = 0 the speed is 5. Nothing is written unless both registers
                        // are present.
                        deviceModel.SetDeviceData(ZalneTecKey.GPSV, (BitConverter.ToInt32(
                              gpsHAry
                                .Concat(gpsLAry).ToArray(), 0) / 1000d) + "");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// melvolin485协议设备 注册表: 114 磁场类型
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadMagType(DeviceModel deviceModel)
        {
            // Requests one register at address 114 from the device whose address is parsed from
            // the model's ADDR value. Unlike the version and serial reads, it does not first check
            // for stored data.
            deviceModel.SendProtocolData(Modbus16Utils.GetRead(Byte.Parse(deviceModel.GetDeviceData("ADDR")), 114, 1), -1);
        }

        /// <summary>
        /// melvolin485协议设备 注册表: 127-129 序列号， 130-132 序列号
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Both halves are requested only while neither 7F nor 82 is stored; once either reply
            // is stored, the pair is not sent again. OnUpdate needs all six registers 7F-84 to
            // build the serial number.
            if (deviceModel.GetDeviceData("7F") == null && deviceModel.GetDeviceData("82") == null)
            {
                // 十进制 127
                // 十进制 3 数据长度
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(Byte.Parse(deviceModel.GetDeviceData("ADDR")), 127, 0x0003), -1);
                // 十进制 130
                // 十进制 3 数据长度
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(Byte.Parse(deviceModel.GetDeviceData("ADDR")), 130, 0x0003), -1);
            }
        }
    }
}
