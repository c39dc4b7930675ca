/*
 * Turns raw register values held on a DeviceModel into readable sensor readings, and keeps asking
 * the device for the identity registers it has not yet reported. OnOpen registers the packet keys
 * with RecordKeySwitch, stores the model and starts two background threads. One thread makes a
 * fixed burst of read requests. The other repeats a wake command every six seconds while it is
 * still the current WakeUpThreadInstance. OnUpdate reads raw strings by key, either hex register
 * addresses such as "2E" or packet slots such as "51_0", and writes converted values under
 * IOTSensorKey. Each group of values is written only when all of its inputs are non-empty;
 * otherwise it is left as it was.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using static System.BitConverter;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// Every read request sent here is five bytes: 0xFF 0xAA 0x27, then a register address, then 0.
    /// The address byte matches the hex key that is checked before sending, for example 46 is 0x2E.
    /// </summary>
    public class WT901IOT_LTEDataProcessor : IDataProcessor
    {
        /// <summary>
        /// 电压提示
        /// </summary>
        Lang VoltageTips = new Lang
        {
            ZHCN = "电压",
            EN = "Voltage"
        };

        /// <summary>
        /// 温度提示
        /// </summary>
        Lang TemperatureTips = new Lang
        {
            ZHCN = "温度",
            EN = "Temperature"
        };

        /// <summary>
        /// 当前设备数据
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// Opened with UpdateKeys in OnOpen and closed in OnClose; its behaviour is defined outside
        /// this class.
        /// </summary>
        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();

        /// <summary>
        /// Declared volatile so the wake loop on another thread sees OnClose's null, or a newer
        /// thread set by a later OnOpen, and stops.
        /// </summary>
        private volatile Thread WakeUpThreadInstance;


        /// <summary>
        /// Holds the first slot of each packet group 50 to 55 that OnUpdate reads; the list is
        /// handed to RecordKeySwitch.Open.
        /// </summary>
        private List<string> UpdateKeys = new List<string>()
        {
            "50_0",
            "51_0",
            "52_0",
            "53_0",
            "54_0",
            "55_0"
        };
        /// <summary>
        /// Starts two background threads: one burst of ten reads at startup, and one wake-up
        /// loop, running until close or reopen, that keeps re-requesting any register still missing.
        /// </summary>
        public void OnOpen(DeviceModel deviceModel)
        {
            RecordKeySwitch.Open(deviceModel, UpdateKeys);
            // Must be set before either thread starts, because both threads read this property
            // rather than taking the argument.
            DeviceModel = deviceModel;
            Thread thread = new Thread(ReadDataThread);
            thread.IsBackground = true;
            thread.Start();

            Thread thread2 = new Thread(WakeUpThread);
            thread2.IsBackground = true;
            // Assigned before Start so the loop condition is already true on its first check. A
            // second OnOpen overwrites this field, which makes the earlier loop exit after its
            // current sleep.
            WakeUpThreadInstance = thread2;
            thread2.Start();
        }

        private void ReadDataThread()
        {
            // Ten passes in total, but each Read method sends nothing once its register has a
            // value. Later passes only repeat requests for data that is still missing, and the
            // pass stops at nothing else.
            for (int i = 0; i < 10; i++)
            {
                ReadMagType(DeviceModel);
                ReadVersionNumberReg(DeviceModel);
                ReadSerialNumberReg(DeviceModel);
                ReadSerialCCIDReg(DeviceModel);
            }
        }

        /// <summary>
        /// Sends the wake command on every pass, then asks again only for registers that are still
        /// null; the loop exits after OnClose or when a newer open replaces this thread.
        /// </summary>
        private void WakeUpThread()
        {
        	// 每6秒发送一次唤醒指令
            byte[] wakeCmd = new byte[] {0xff, 0xaa, 0x27, 0x00, 0x00};
            // Exits once another thread changes the field, but only when it is next checked. After
            // OnClose, one more pass can already be running, followed by a sleep of up to 6 s.
            while (WakeUpThreadInstance == Thread.CurrentThread)
            {
                DeviceModel.SendProtocolData(wakeCmd, -1);
                if (DeviceModel.GetDeviceData("72") == null)
                {
                    ReadMagType(DeviceModel);
                }
                if (DeviceModel.GetDeviceData("2E") == null)
                {
                    ReadVersionNumberReg(DeviceModel);
                }
                // Only "79" is tested here. ReadSerialNumberReg also sends when "74" is missing,
                // but it is not reached from this loop while "79" is set.
                if (DeviceModel.GetDeviceData("79") == null)
                {
                    ReadSerialNumberReg(DeviceModel);
                }
                if (DeviceModel.GetDeviceData("80") == null || DeviceModel.GetDeviceData("88") == null)
                {
                    ReadSerialCCIDReg(DeviceModel);
                }
                Thread.Sleep(6000);
            }
         
        }

        public void OnClose()
        {
            // Stops only the wake loop. A ReadDataThread still inside its ten passes keeps running
            // until it finishes them.
            WakeUpThreadInstance = null;
            RecordKeySwitch.Close();
        }

        /// <summary>
        /// Called with the model whose raw data changed, and recomputes every derived value it can
        /// from whatever keys are present.
        /// </summary>
        public void OnUpdate(DeviceModel deviceModel)
        {
            // 版本号
            string versionNumberHigh = deviceModel.GetDeviceData("2E");
            string versionNumberLow = deviceModel.GetDeviceData("2F");
            if(!string.IsNullOrEmpty(versionNumberHigh) && !string.IsNullOrEmpty(versionNumberLow))
            {
                // Parsing as short and then casting keeps the 16-bit pattern, so a negative text
                // value such as "-1" becomes 65535 instead of failing a ushort parse.
                ushort high = (ushort)(short.Parse(versionNumberHigh));
                ushort low = (ushort)(short.Parse(versionNumberLow));
                // GetBytes(high) followed by GetBytes(low), read back as one UInt32, puts high in
                // the lower 16 bits and low in the upper 16 bits on a little-endian host. The
                // value is then turned into a binary string.
                var versionNumber =  Convert.ToString(ToUInt32((BitConverter.GetBytes(high).Concat(BitConverter.GetBytes(low))).ToArray(),0), 2);
                // Left-pads the binary text to exactly 32 characters so the fixed substring
                // positions below always line up with bit 31 down to bit 0.
                versionNumber = "".PadLeft(32 - versionNumber.Length, '0') + versionNumber;
                // If bit 31 is set, the 32-bit value is split into 17, 6 and 8 bit fields (bits
                // 30–14, 13–8, 7–0) and shown as a.b.c. Example: high=1, low=0x8000 gives
                // 0x80000001 and the text "0.0.1".
                if(versionNumber.StartsWith("1"))
                {
                    string versionNumberStr = Convert.ToUInt32(versionNumber.Substring(1, 17),2).ToString();
                    versionNumberStr += "."+Convert.ToUInt32(versionNumber.Substring(18, 6),2).ToString();
                    versionNumberStr += "."+Convert.ToUInt32(versionNumber.Substring(24),2).ToString();
                    deviceModel.SetDeviceData( IOTSensorKey.VersionNumber, versionNumberStr);
                }
                else
                {
                    // Without the top flag bit, only the high register's number is shown and low
                    // is ignored.
                    deviceModel.SetDeviceData( IOTSensorKey.VersionNumber, high.ToString());
                }
            }
            // 产品序列号
            var SerialNumberReg0 = deviceModel.GetDeviceData("74");
            var SerialNumberReg1 = deviceModel.GetDeviceData("75");
            var SerialNumberReg2 = deviceModel.GetDeviceData("76");
            var SerialNumberReg3 = deviceModel.GetDeviceData("77");
            var SerialNumberReg4 = deviceModel.GetDeviceData("78");
            var SerialNumberReg5 = deviceModel.GetDeviceData("79");
            if ((!string.IsNullOrEmpty(SerialNumberReg0)) && (!string.IsNullOrEmpty(SerialNumberReg1)) && (!string.IsNullOrEmpty(SerialNumberReg2))
              && (!string.IsNullOrEmpty(SerialNumberReg3)) && (!string.IsNullOrEmpty(SerialNumberReg4)) && (!string.IsNullOrEmpty(SerialNumberReg5)))
            {
                // Each of the six registers "74" to "79" gives two bytes in BitConverter order, 12
                // bytes in all. These are decoded as text with the system default encoding.
                var serialNumberBytes = BitConverter.GetBytes(short.Parse(SerialNumberReg0))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberReg1)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberReg2)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberReg3)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberReg4)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberReg5)))
                    .ToArray();
                string serialNumberStr = Encoding.Default.GetString(serialNumberBytes);
                deviceModel.SetDeviceData( IOTSensorKey.SerialNumber, serialNumberStr);
            }
            // 物联卡CCID号
            if ((!string.IsNullOrEmpty(deviceModel.GetDeviceData("80"))) && (!string.IsNullOrEmpty(deviceModel.GetDeviceData("88"))))
            {
                List<byte> cardCCIDBts = new List<byte>();
                for (int i = 0; i < 10; i++)
                {
                    // Keys run from "80" to "89". For these values "x2" produces only decimal
                    // digits, so the lowercase format never affects the key.
                    var ccidReg = deviceModel.GetDeviceData((0x80 + i).ToString("x2"));
                    if(string.IsNullOrEmpty(ccidReg))
                    {
                        // A missing register stops the loop before i reaches 9, so CardCCID keeps
                        // its previous value instead of getting a partial string.
                        break;
                    }
                    cardCCIDBts.AddRange(BitConverter.GetBytes(short.Parse(ccidReg)));
                    if (i == 9) 
                    {
                        // Runs only after all ten registers have been added, so the stored text is
                        // always decoded from 20 bytes.
                        deviceModel.SetDeviceData(IOTSensorKey.CardCCID, Encoding.Default.GetString(cardCCIDBts.ToArray()));
                    }
                }
            }
            var YearL = deviceModel.GetDeviceData("50_0");
            var Month = deviceModel.GetDeviceData("50_1");
            var Day = deviceModel.GetDeviceData("50_2");
            var Hours = deviceModel.GetDeviceData("50_3");
            if ((!string.IsNullOrEmpty(YearL)) && (!string.IsNullOrEmpty(Month))
                && (!string.IsNullOrEmpty(Day)) && (!string.IsNullOrEmpty(Hours)))
            {
                // Each raw value packs two fields: the low byte comes first and the high byte
                // second. "50_0" gives year offset and month, "50_1" gives day and hours, and
                // "50_2" gives minutes and seconds. Example: "50_2"=7685 (0x1E05) gives min 5 and
                // sec 30.
                var year = 2000 + (byte)int.Parse(YearL);
                var month = (byte)(int.Parse(YearL) >> 8);
                var day = (byte)int.Parse(Month);
                var hours = (byte)(int.Parse(Month) >> 8);
                var min = (byte)int.Parse(Day);
                var sec = (byte)(int.Parse(Day) >> 8);
                // Only the milliseconds are padded, to three digits. The other parts are written
                // without leading zeros.
                var milSec = int.Parse(Hours).ToString("000");
                string timeStr = $"{year}-{month}-{day} {hours}:{min}:{sec}.{milSec}";
                deviceModel.SetDeviceData( IOTSensorKey.ChipTime, timeStr);
            }
            var AxL = deviceModel.GetDeviceData("51_0");
            var AyL = deviceModel.GetDeviceData("51_1");
            var AzL = deviceModel.GetDeviceData("51_2");
            if ((!string.IsNullOrEmpty(AxL)) && (!string.IsNullOrEmpty(AyL)) && (!string.IsNullOrEmpty(AzL)))
            {

                // The raw value is read as a fraction of 32768 and scaled to ±16. Example: 16384
                // gives "8.000".
                double ax = (double.Parse(AxL) / 32768.0 * 16);
                deviceModel.SetDeviceData( IOTSensorKey.AccX, ax.ToString("f3"));
                double ay = (double.Parse(AyL) / 32768.0 * 16);
                deviceModel.SetDeviceData( IOTSensorKey.AccY, ay.ToString("f3"));
                double az = (double.Parse(AzL) / 32768.0 * 16);
                deviceModel.SetDeviceData( IOTSensorKey.AccZ, az.ToString("f3"));
            }
            var Temperature = deviceModel.GetDeviceData("51_3");
            if ((!string.IsNullOrEmpty(Temperature)))
            {
                // Hundredths to units: 2534 becomes "25.34". "54_3" writes the same key further
                // down, so it replaces this value whenever both are present.
                double t = (double.Parse(Temperature) / 100.0);
                deviceModel.SetDeviceData(IOTSensorKey.Temperature, t.ToString("f2"));
            }

            var GxL = deviceModel.GetDeviceData("52_0");
            var GyL = deviceModel.GetDeviceData("52_1");
            var GzL = deviceModel.GetDeviceData("52_2");
            if ((!string.IsNullOrEmpty(GxL)) && (!string.IsNullOrEmpty(GyL)) && (!string.IsNullOrEmpty(GzL)))
            {
                // Same scaling with a range of ±2000: 16384 gives "1000.000".
                double wx = (double.Parse(GxL) / 32768.0 * 2000);
                deviceModel.SetDeviceData(IOTSensorKey.AsX, wx.ToString("f3"));
                double wy = (double.Parse(GyL) / 32768.0 * 2000);
                deviceModel.SetDeviceData(IOTSensorKey.AsY, wy.ToString("f3"));
                double wz = (double.Parse(GzL) / 32768.0 * 2000)       ;
                deviceModel.SetDeviceData(IOTSensorKey.AsZ, wz.ToString("f3"));

            }
            var Humidity = deviceModel.GetDeviceData("52_3");
            if ((!string.IsNullOrEmpty(Humidity)))
            {
                double h = double.Parse(Humidity);
                // "f0" rounds the humidity to a whole number without scaling it.
                deviceModel.SetDeviceData(IOTSensorKey.Humidity, h.ToString("f0"));
            }

            var AngleXL = deviceModel.GetDeviceData("53_0");
            var AngleYL = deviceModel.GetDeviceData("53_1");
            var AngleZL = deviceModel.GetDeviceData("53_2");
            if ((!string.IsNullOrEmpty(AngleXL)) && (!string.IsNullOrEmpty(AngleYL)) && (!string.IsNullOrEmpty(AngleZL)))
            {
                // Scaled to ±180: -16384 gives "-90.000".
                double Ax = (double.Parse(AngleXL) / 32768.0 * 180);
                deviceModel.SetDeviceData( IOTSensorKey.AngleX, Ax.ToString("f3"));
                double Ay = (double.Parse(AngleYL) / 32768.0 * 180);
                deviceModel.SetDeviceData( IOTSensorKey.AngleY, Ay.ToString("f3"));
                double Az = (double.Parse(AngleZL) / 32768.0 * 180);
                deviceModel.SetDeviceData( IOTSensorKey.AngleZ, Az.ToString("f3"));
            }

            var HxL = deviceModel.GetDeviceData("54_0");
            var HyL = deviceModel.GetDeviceData("54_1");
            var HzL = deviceModel.GetDeviceData("54_2");
            var MagType = deviceModel.GetDeviceData("72");
            // Mag readings are converted only once register "72" is known, because its value
            // selects how GetMagToUt converts them.
            if ((!string.IsNullOrEmpty(HxL)) && (!string.IsNullOrEmpty(HyL)) && (!string.IsNullOrEmpty(HzL)) && (!string.IsNullOrEmpty(MagType)))
            {
                short magTypeShort = short.Parse(MagType);
                deviceModel.SetDeviceData( IOTSensorKey.HX, DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(HxL)).ToString("f3"));
                deviceModel.SetDeviceData( IOTSensorKey.HY, DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(HyL)).ToString("f3"));
                deviceModel.SetDeviceData( IOTSensorKey.HZ, DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(HzL)).ToString("f3"));
                // HM is the length of the three converted components, rounded to 2 decimals and
                // then printed with 3, so its last digit is always 0. Components 3, 4 and 0 give
                // "5.000".
                deviceModel.SetDeviceData( IOTSensorKey.HM, Math.Round((Math.Sqrt(Math.Pow(DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(HxL)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(HyL)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(magTypeShort, double.Parse(HzL)), 2))), 2).ToString("f3"));
            }

            var TemperatureL = deviceModel.GetDeviceData("54_3");
            if ((!string.IsNullOrEmpty(TemperatureL)))
            {
                double t = (double.Parse(TemperatureL) / 100.0);
                deviceModel.SetDeviceData(IOTSensorKey.Temperature, t.ToString("f2"));
            }

            // 电压，报警状态，信号质量
            var Voltage = deviceModel.GetDeviceData("55_0");
            var AlarmStatus = deviceModel.GetDeviceData("55_1");
            var CSQ = deviceModel.GetDeviceData("55_2");
            if ((!string.IsNullOrEmpty(Voltage)) && (!string.IsNullOrEmpty(AlarmStatus)) && (!string.IsNullOrEmpty(CSQ)))
            {
                // Voltage goes from hundredths to units, the alarm bits become names, and CSQ is
                // stored as received.
                deviceModel.SetDeviceData(IOTSensorKey.Voltage, (double.Parse(Voltage) / 100.0).ToString("f2"));
                deviceModel.SetDeviceData(IOTSensorKey.AlarmStatus, GetAlarmName(short.Parse(AlarmStatus)));
                deviceModel.SetDeviceData(IOTSensorKey.CSQ, CSQ);
            }
        }
        /// <summary>
        /// Bits 0 to 8 each map to a label, and any higher bit is ignored. Example: 65 (binary
        /// 1000001) sets bits 0 and 6, giving "X+" plus the VoltageTips text. A value of 0 returns
        /// an empty string.
        /// </summary>
        string GetAlarmName(short alarmState)
        {
            string resStr = "";
            // For a negative short, the binary text is the full 16-bit two's-complement pattern,
            // so bit 15 is present but matches no case.
            string AlarmStateStr = Convert.ToString(alarmState, 2);
            for (int i = 0; i < AlarmStateStr.Length; i++)
            {
                // Index i counts from the rightmost character, so i is the bit number starting at
                // the least significant bit.
                bool AlarmBool = (AlarmStateStr.Substring((AlarmStateStr.Length - 1) - i, 1) == "1");//从最后一位开始
                if (AlarmBool)
                {
                    switch (i)
                    {
                        case 0:
                            resStr += ",X+";
                            break;
                        case 1:
                            resStr += ",X-";
                            break;
                        case 2:
                            resStr += ",Y+";
                            break;
                        case 3:
                            resStr += ",Y-";
                            break;
                        case 4:
                            resStr += ",Z+";
                            break;
                        case 5:
                            resStr += ",Z-";
                            break;
                        case 6:
                            resStr += ","+ VoltageTips.ToString();
                            break;
                        case 7:
                            resStr += ","+ TemperatureTips.ToString() + "+";
                            break;
                        case 8:
                            resStr += ","+ TemperatureTips.ToString() + "-";
                            break;
                        default: break;

                    }
                }
            }
            if (resStr != string.Empty)
            {
                resStr = resStr.Substring(1);//去掉开始的逗号
            }
            return resStr;
        }

        /// <summary>
        /// Sends only while "2E" is empty, then pauses 20 ms before the caller's next request.
        /// </summary>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            if (deviceModel.GetDeviceData("2E") == null)
            {
                deviceModel.SendProtocolData(new byte[]
                { 255, 170, 39, 46, 0}, -1);
                Thread.Sleep(20);
            }
        }
        private void ReadMagType(DeviceModel deviceModel)
        {
            if (deviceModel.GetDeviceData("72") == null)
            {
                // 114 is 0x72, the register OnUpdate needs before it converts magnetic values.
                deviceModel.SendProtocolData(new byte[]
                { 255, 170, 39, 114, 0}, -1);
                Thread.Sleep(20);
            }
        }
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Sends when either end of the range "74" to "79" is missing. The two requests start
            // at 116 (0x74) and 119 (0x77), and no pause follows them.
            if ((deviceModel.GetDeviceData("74") == null
                        || deviceModel.GetDeviceData("79") == null))
            {
                deviceModel.SendProtocolData(new byte[]
                { 255, 170, 39, 116, 0}, -1);
                deviceModel.SendProtocolData(new byte[]
                { 255, 170, 39, 119, 0}, -1);
            }
        }
        private void ReadSerialCCIDReg(DeviceModel deviceModel)
        {
            // Tests only the first and last CCID keys the wake loop checks. The three requests
            // start at 0x80, 0x84 and 0x88, with no pause between them.
            if ((deviceModel.GetDeviceData("80") == null
                        || deviceModel.GetDeviceData("88") == null))
            {
                deviceModel.SendProtocolData(new byte[]
                {255, 170, 39, 128, 0}, -1);
                deviceModel.SendProtocolData(new byte[]
                {255, 170, 39, 132, 0}, -1);
                deviceModel.SendProtocolData(new byte[]
                {255, 170, 39, 136, 0}, -1);
            }
        }
    }
}
