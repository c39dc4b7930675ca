/*
 * Sets up a serial-to-CAN adapter with AT commands, searches for the CAN bit rate the sensor
 * answers at, requests registers that are still missing, and turns raw register strings into
 * scaled readings on the bound DeviceModel. OnOpen sends the AT setup, clears BolFind and starts
 * two background threads: FindCanBaudTh steps through candidate rates, and ReadDataThread waits
 * and then requests registers until they are stored. OnUpdate runs when data arrive and sets
 * BolFind, which is the only signal those threads get that the sensor is answering. Register
 * requests are five-byte frames whose fourth byte is the register number that is also checked, as
 * two hex digits, as a device-data key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// WT635-7DT CAN设备数据处理器
    /// </summary>
    public class WT635_7DT_CANDataProcessor : IDataProcessor
    {
        /// <summary>
        /// Opened in OnOpen with the device and UpdateKeys and closed in OnClose; this class does
        /// nothing else with it.
        /// </summary>
        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        //更新时触发的寄存器列表
        public List<string> UpdateKeys = new List<string> { "50_0", "51_0", "52_0", "53_0", "54_0" };

        /// <summary>
        /// 当前绑定的设备
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// 是否成功找到CAN波特率
        /// </summary>
        bool BolFind = false;

        /// <summary>
        /// 连接新的设备后调用
        /// </summary>
        /// <param name="deviceModel">当前绑定的设备</param>
        public void OnOpen(DeviceModel deviceModel)
        {
            // Stored in a field because both background threads read DeviceModel rather than a
            // parameter. The port is reopened at 9600 and then at its previously configured rate,
            // and the same AT sequence is sent after each reopen, so the adapter gets the setup at
            // both rates. The saved rate is put back before the second reopen, so the port ends at
            // its original setting.
            DeviceModel = deviceModel;
            //设置CAN串口参数
            int oldBaud = deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate;
            deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate = 9600;
            // Close then Open makes the connection use the baud rate just written to the config.
            deviceModel.CoreConnect.Close();
            deviceModel.CoreConnect.Open();
            SetTTLToCAN(deviceModel);
            deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate = oldBaud;
            deviceModel.CoreConnect.Close();
            deviceModel.CoreConnect.Open();
            SetTTLToCAN(deviceModel);
            //寻找传感器波特率
            BolFind = false;
            // BolFind is cleared before either thread starts, so both wait for an OnUpdate from
            // this connection. The search runs on a background thread so OnOpen returns at once
            // instead of waiting through up to 13 candidates of at least 2.2 seconds each.
            new System.Threading.Thread(FindCanBaudTh) { IsBackground = true }.Start();
            //受记录开关控制的任务
            RecordKeySwitch.Open(deviceModel, UpdateKeys);
            // This thread idles until BolFind is true, so register requests are sent only after
            // the sensor has answered at some rate.
            new System.Threading.Thread(ReadDataThread) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Requests registers until each needed one is present, then ends. step counts the checks
        /// in one pass that found their data already stored, and the thread returns only when it
        /// reaches 4. Example: on the first pass register 72 is missing and the other three checks
        /// succeed, so step is 3, the loop sleeps 100 ms and tries again. From the fourth pass on,
        /// the three static reads are no longer attempted and step starts at 3, so only ReadSCALEL
        /// decides the exit.
        /// </summary>
        void ReadDataThread()
        {
            int step = 0;
            int loop = 0;
            while (true)
            {
                // Until OnUpdate has run, the thread only polls the flag once per second; it has
                // no other exit, so it keeps polling if the sensor never answers.
                if (!BolFind)
                {
                    //没有找到设备
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                //已经找到设备
                step = 0;
                loop++;
                //前3次调用静态数据
                if (loop < 4)
                {
                    if (ReadMagType(DeviceModel))
                        step++;
                    if (ReadVersionNumberReg(DeviceModel))
                        step++;
                    if (ReadSerialNumberReg(DeviceModel))
                        step++;
                }
                else
                {
                    // Counts the three static reads as done even if they never succeeded, so a
                    // sensor that does not return them cannot keep this loop running.
                    step = 3;
                }
                // Each Read method returns true only when nothing had to be requested; false means
                // a request was just sent and its reply must arrive through OnUpdate before a
                // later pass can see it.
                if (ReadSCALEL(DeviceModel))
                    step++;
                if (step >= 4)
                {
                    // Returning ends the thread; only a new OnOpen starts another, so registers
                    // that vanish from the device data later are not requested again.
                    return;
                }
                // The pause between passes gives replies time to be stored before the keys are
                // checked again.
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 断开设备时调用
        /// </summary>
        public void OnClose()
        {
            //受记录开关控制的任务
            RecordKeySwitch.Close();
        }

        /// <summary>
        /// 设置传感器CAN
        /// </summary>
        /// <param name="deviceModel"></param>
        void SetTTLToCAN(DeviceModel deviceModel)
        {
            // Sends four AT lines, each ended by CR LF, encoded with Encoding.Default and 100 ms
            // apart: the adapter's CAN rate is set to 250000 and its serial parameters to 230400,
            // with the other three fields given as -1. Replies land in back and are not inspected.
            byte[] back;
            deviceModel.SendData(Encoding.Default.GetBytes("AT+CG\r\n"), out back, false, 100, 1);
            System.Threading.Thread.Sleep(100);
            deviceModel.SendData(Encoding.Default.GetBytes("AT+CAN_BAUD=250000\r\n"), out back, false, 100, 1);
            System.Threading.Thread.Sleep(100);
            deviceModel.SendData(Encoding.Default.GetBytes("AT+USART_PARAM=230400,-1,-1,-1\r\n"), out back, false, 100, 1);
            System.Threading.Thread.Sleep(100);
            deviceModel.SendData(Encoding.Default.GetBytes("AT+AT\r\n"), out back, false, 100, 1);
        }

        /// <summary>
        /// 寻找波特率
        /// </summary>
        void FindCanBaudTh()
        {
            // Gives the sensor one second, ten checks 100 ms apart, to answer at the 250000 rate
            // set in OnOpen; if OnUpdate sets BolFind in that time, no scan happens.
            for (int i = 0; i < 10; i++)
            {
                if (BolFind)
                {
                    return;
                }
                System.Threading.Thread.Sleep(100);
            }
            // Candidate rates in thousands, tried in this order starting with 250; each is
            // multiplied by 1000 for the AT command, so 500 becomes AT+CAN_BAUD=500000.
            int[] baudInt = new int[] { 250, 1000, 800, 500, 400, 100, 80, 50, 40, 20, 10, 5, 3 };
            for (int i = 0; i < baudInt.Length; i++)
            {
                // An exception while trying one candidate is swallowed and the scan moves on to
                // the next rate.
                try
                {
                    int baud = baudInt[i] * 1000;
                    byte[] back = new byte[0];
                    DeviceModel.SendData(Encoding.Default.GetBytes("AT+CG\r\n"), out back, false, 100, 1);
                    System.Threading.Thread.Sleep(100);
                    DeviceModel.SendData(Encoding.Default.GetBytes(String.Format("AT+CAN_BAUD={0}\r\n", baud)), out back, false, 100, 1);
                    System.Threading.Thread.Sleep(100);
                    DeviceModel.SendData(Encoding.Default.GetBytes("AT+AT\r\n"), out back, true, 300, 1);
                    // The 2 s wait is the window in which a frame received at the new rate has to
                    // reach OnUpdate; BolFind is checked right after to decide whether this rate
                    // is kept.
                    System.Threading.Thread.Sleep(2000);
                    if (BolFind)
                    {
                        // Once a rate works, one more five-byte frame is sent and the scan stops,
                        // leaving the adapter at that rate. If all 13 fail, the adapter stays at
                        // the last one tried, 3000, and BolFind stays false.
                        DeviceModel.SendProtocolData(new byte[5] { 0xFF, 0xAA, 0x27, 0x17, 0x00 }, -1);
                        break;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 收到数据修改设备模型时调用
        /// </summary>
        /// <param name="deviceModel">绑定的设备</param>
        public void OnUpdate(DeviceModel deviceModel)
        {
            // Runs each time received data update the device model; setting BolFind here releases
            // ReadDataThread and ends the baud scan. Keys ending in _1 and _2, and register pairs
            // such as B8 and B9, hold the low and high 16-bit halves of one 32-bit value. Each
            // derived value is written only when the raw strings it needs are present, so a
            // partial update leaves earlier derived values in place. Raw strings go through
            // short.Parse or double.Parse, so a non-numeric value throws.
            BolFind = true;
            string YYYY = deviceModel.GetDeviceData("50_0");
            string MM = deviceModel.GetDeviceData("50_1");
            string DD = deviceModel.GetDeviceData("50_2");
            string AX = deviceModel.GetDeviceData("51_0_1");
            string AXSCALEL = deviceModel.GetDeviceData("51_0_2");
            string AY = deviceModel.GetDeviceData("51_1_1");
            string AYSCALEL = deviceModel.GetDeviceData("51_1_2");
            string AZ = deviceModel.GetDeviceData("51_2_1");
            string AZSCALEL = deviceModel.GetDeviceData("51_2_2");
            string AsX = deviceModel.GetDeviceData("52_0_1");
            string AsXSCALEL = deviceModel.GetDeviceData("52_0_2");
            string AsY = deviceModel.GetDeviceData("52_1_1");
            string AsYSCALEL = deviceModel.GetDeviceData("52_1_2");
            string AsZ = deviceModel.GetDeviceData("52_2_1");
            string AsZSCALEL = deviceModel.GetDeviceData("52_2_2");
            string AngleX = deviceModel.GetDeviceData("53_0_1");
            string AngleXSCALEL = deviceModel.GetDeviceData("53_0_2");
            string AngleY = deviceModel.GetDeviceData("53_1_1");
            string AngleYSCALEL = deviceModel.GetDeviceData("53_1_2");
            string AngleZ = deviceModel.GetDeviceData("53_2_1");
            string AngleZSCALEL = deviceModel.GetDeviceData("53_2_2");
            string HX = deviceModel.GetDeviceData("54_0");
            string HY = deviceModel.GetDeviceData("54_1");
            string HZ = deviceModel.GetDeviceData("54_2");
            string Encoder = deviceModel.GetDeviceData("55_0_1");
            string EncoderSCALEL = deviceModel.GetDeviceData("55_0_2");
            string X = deviceModel.GetDeviceData("55_1_1");
            string XSCALEL = deviceModel.GetDeviceData("55_1_2");
            string Y = deviceModel.GetDeviceData("55_2_1");
            string YSCALEL = deviceModel.GetDeviceData("55_2_2");
            string Z = deviceModel.GetDeviceData("55_3_1");
            string ZSCALEL = deviceModel.GetDeviceData("55_3_2");
            string REG72 = deviceModel.GetDeviceData("72");
            string versionLow = deviceModel.GetDeviceData("2E");
            string versionHigh = deviceModel.GetDeviceData("2F");
            if (!String.IsNullOrEmpty(versionLow)
                            && !String.IsNullOrEmpty(versionHigh))
            {
                // The low register alone is the fallback version; casting the parsed short to
                // UInt16 reads negative values as unsigned, so -1 becomes 65535 in an unchecked
                // context.
                UInt16 version = (UInt16)short.Parse(versionLow);
                // Joins the two registers into 32 bits, low register first in the byte array, and
                // writes the result in binary; Convert.ToString drops leading zeros, so the next
                // line pads to exactly 32 characters and the fixed offsets below stay valid.
                string versionBits = Convert.ToString(BitConverter.ToUInt32((BitConverter.GetBytes((UInt16)short.Parse(versionLow))).Concat(BitConverter.GetBytes((UInt16)short.Parse(versionHigh))).ToArray(), 0), 2);
                versionBits = "".PadLeft(32 - versionBits.Length, '0') + versionBits;
                // With the top bit set, the remaining 31 bits split into fields of 17, 6 and 8
                // bits, joined with dots. Example: low 257 (0x0101) and high -32768 (0x8000) give
                // 0x80000101, so the text is 0.1.1.
                if (versionBits.Substring(0, 1) == "1")
                {
                    string versionText = Convert.ToUInt32(versionBits.Substring(1, 17), 2).ToString();
                    versionText = versionText + "." + Convert.ToUInt32(versionBits.Substring(18, 6), 2).ToString();
                    versionText = versionText + "." + Convert.ToUInt32(versionBits.Substring(24), 2).ToString();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.VersionNumber, versionText);
                }
                else
                {
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.VersionNumber, version.ToString());
                }
            }
            string reg037F = deviceModel.GetDeviceData("7F");
            string reg0380 = deviceModel.GetDeviceData("80");
            string reg0381 = deviceModel.GetDeviceData("81");
            string reg0382 = deviceModel.GetDeviceData("82");
            string reg0383 = deviceModel.GetDeviceData("83");
            string reg0384 = deviceModel.GetDeviceData("84");
            if (!String.IsNullOrEmpty(reg037F)
                && !String.IsNullOrEmpty(reg0380)
                && !String.IsNullOrEmpty(reg0381)
                && !String.IsNullOrEmpty(reg0382)
                && !String.IsNullOrEmpty(reg0383)
                && !String.IsNullOrEmpty(reg0384))
            {
                // Built only when all six registers 7F to 84 are present; each gives two bytes, so
                // 12 bytes in all, decoded as text with Encoding.Default, with 7F supplying the
                // first two.
                byte[] serialNumberBytes = ((BitConverter.GetBytes(short.Parse(reg037F)))
                    .Concat(BitConverter.GetBytes(short.Parse(reg0380)))
                    .Concat(BitConverter.GetBytes(short.Parse(reg0381))).Concat(BitConverter.GetBytes(short.Parse(reg0382))).Concat(BitConverter.GetBytes(short.Parse(reg0383))).Concat(BitConverter.GetBytes(short.Parse(reg0384)))).ToArray();
                string str = System.Text.Encoding.Default.GetString(serialNumberBytes);
                deviceModel.SetDeviceData(WT635_7DTSensorKey.SerialNumber, str);
            }

            string temperature = deviceModel.GetDeviceData("B5");
            string temperatureL = "";
            if (!String.IsNullOrEmpty(temperature))
            {
                // The register holds hundredths: 2534 becomes 25.34.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.T, (double.Parse(temperature) / 100).ToString("f2"));
            }

            temperature = deviceModel.GetDeviceData("B5");
            temperatureL = deviceModel.GetDeviceData("B6");
            if (!String.IsNullOrEmpty(temperature) && !String.IsNullOrEmpty(temperatureL))
            {
                // B5 and B6 are joined as low and high halves of one 32-bit integer and stored
                // unscaled. Example: low 1000 and high 1 give 1 × 65536 + 1000 = 66536; a negative
                // low half adds 65536, so low -1 and high 0 give 65535.
                byte[] airPress = ((BitConverter.GetBytes(short.Parse(temperature)))
                .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.P, (BitConverter.ToInt32(airPress, 0)).ToString());
            }
            string heightLow = deviceModel.GetDeviceData("B8");
            string heightHigh = deviceModel.GetDeviceData("B9");
            if (!String.IsNullOrEmpty(heightLow) && !String.IsNullOrEmpty(heightHigh))
            {
                // Joined the same way, then divided by 100: low 1234 and high 0 give 12.34.
                byte[] heightBytes = ((BitConverter.GetBytes(short.Parse(heightLow)))
                    .Concat(BitConverter.GetBytes(short.Parse(heightHigh)))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.H, (BitConverter.ToInt32(heightBytes, 0) / (double)100).ToString("f2"));
            }

            string reg0BD = deviceModel.GetDeviceData("BD");
            if (!String.IsNullOrEmpty(reg0BD))
            {
                // Each of the four registers BD to C0 is divided by 32768 and written with five
                // decimals, so 16384 becomes 0.50000 and -32768 becomes -1.00000.
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Q0, (double.Parse(reg0BD) / 32768).ToString("f5"));
            }
            string reg0BE = deviceModel.GetDeviceData("BE");
            if (!String.IsNullOrEmpty(reg0BE))
            {
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Q1, (double.Parse(reg0BE) / 32768).ToString("f5"));
            }
            string reg0BF = deviceModel.GetDeviceData("BF");
            if (!String.IsNullOrEmpty(reg0BF))
            {
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Q2, (Double.Parse(reg0BF) / 32768).ToString("f5"));
            }
            string reg0C0 = deviceModel.GetDeviceData("C0");
            if (!String.IsNullOrEmpty(reg0C0))
            {
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Q3, (Double.Parse(reg0C0) / 32768).ToString("f5"));
            }
            // The four 55_n pairs are joined the same way and stored unscaled: pair 55_3 goes to
            // Encoder, and pairs 55_0 to 55_2 go to the X, Y and Z components. Encoder and
            // EncoderSCALEL are reassigned before each pair.
            Encoder = deviceModel.GetDeviceData("55_3_1");
            EncoderSCALEL = deviceModel.GetDeviceData("55_3_2");
            if (!String.IsNullOrEmpty(Encoder) && !String.IsNullOrEmpty(EncoderSCALEL))
            {
                byte[] shuz15 = ((BitConverter.GetBytes(short.Parse(Encoder)))
                                .Concat(BitConverter.GetBytes(short.Parse(EncoderSCALEL)))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.Encoder, (BitConverter.ToInt32(shuz15, 0)).ToString());
            }
            Encoder = deviceModel.GetDeviceData("55_0_1");
            EncoderSCALEL = deviceModel.GetDeviceData("55_0_2");
            if (!String.IsNullOrEmpty(Encoder) && !String.IsNullOrEmpty(EncoderSCALEL))
            {
                byte[] shuz = ((BitConverter.GetBytes(short.Parse(Encoder)))
                                .Concat(BitConverter.GetBytes(short.Parse(EncoderSCALEL)))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.XComponent, (BitConverter.ToInt32(shuz, 0)).ToString());
            }
            Encoder = deviceModel.GetDeviceData("55_1_1");
            EncoderSCALEL = deviceModel.GetDeviceData("55_1_2");
            if (!String.IsNullOrEmpty(Encoder) && !String.IsNullOrEmpty(EncoderSCALEL))
            {
                byte[] shuz1 = ((BitConverter.GetBytes(short.Parse(Encoder)))
                                .Concat(BitConverter.GetBytes(short.Parse(EncoderSCALEL)))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.YComponent, (BitConverter.ToInt32(shuz1, 0)).ToString());
            }
            Encoder = deviceModel.GetDeviceData("55_2_1");
            EncoderSCALEL = deviceModel.GetDeviceData("55_2_2");
            if (!String.IsNullOrEmpty(Encoder) && !String.IsNullOrEmpty(EncoderSCALEL))
            {
                byte[] shuz2 = ((BitConverter.GetBytes(short.Parse(Encoder)))
                                .Concat(BitConverter.GetBytes(short.Parse(EncoderSCALEL)))).ToArray();
                deviceModel.SetDeviceData(WT635_7DTSensorKey.ZComponent, (BitConverter.ToInt32(shuz2, 0)).ToString());
            }
            // Each date register packs two bytes: YYYY has the years after 2000 in its low byte
            // and the month in its high byte, MM has the day and hour, DD the minute and second.
            // Example: YYYY 792 (0x0318) gives year 2024 and month 3. Parts are not zero-padded
            // and milliseconds are always 0, as in 2024-3-5 9:7:2.0.
            if (!String.IsNullOrEmpty(YYYY) &&
                !String.IsNullOrEmpty(MM) &&
                !String.IsNullOrEmpty(DD))
            {
                int year = 2000 + (byte)int.Parse(YYYY);
                byte mon = (byte)(int.Parse(YYYY) >> 8);
                byte dat = (byte)(int.Parse(MM));
                byte hour = (byte)(int.Parse(MM) >> 8);
                byte min = (byte)(int.Parse(DD));
                byte sec = (byte)(int.Parse(DD) >> 8);
                int milisec = 0;
                deviceModel.SetDeviceData(WT635_7DTSensorKey.ChipTime,
                        string.Format("{0}-{1}-{2} {3}:{4}:{5}.{6}",
                        year, mon, dat, hour, min, sec, milisec)
                    );
            }
            // Each scale value is filled only while its key is empty, so the first complete pair
            // read is kept and later changes in registers 3F to 4C are ignored while the device
            // model holds a value. The pairs are 3F/40 for temperature, 41/42 to 45/46 for AccX to
            // AccZ and 47/48 to 4B/4C for AsX to AsZ, the same pairs ReadSCALEL requests.
            if (string.IsNullOrEmpty(deviceModel.GetDeviceData(WT635_7DTSensorKey.TemperatureSCALEH)))
            {
                temperature = deviceModel.GetDeviceData("3F");
                temperatureL = deviceModel.GetDeviceData("40");
                if (!String.IsNullOrEmpty(temperature)
                    && !String.IsNullOrEmpty(temperatureL))
                {
                    byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                        .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.TemperatureSCALEH, (BitConverter.ToInt32(shuz4, 0)).ToString());
                }
            }
            if (string.IsNullOrEmpty(deviceModel.GetDeviceData(WT635_7DTSensorKey.AccXSCALEH)))
            {
                temperature = deviceModel.GetDeviceData("41");
                temperatureL = deviceModel.GetDeviceData("42");
                if (!String.IsNullOrEmpty(temperature)
                    && !String.IsNullOrEmpty(temperatureL))
                {
                    byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                         .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AccXSCALEH, (BitConverter.ToInt32(shuz4, 0)).ToString());
                }
            }
            if (string.IsNullOrEmpty(deviceModel.GetDeviceData(WT635_7DTSensorKey.AccYSCALEH)))
            {
                temperature = deviceModel.GetDeviceData("43");
                temperatureL = deviceModel.GetDeviceData("44");
                if (!String.IsNullOrEmpty(temperature)
                    && !String.IsNullOrEmpty(temperatureL))
                {
                    byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                          .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AccYSCALEH, (BitConverter.ToInt32(shuz4, 0)).ToString());
                }
            }
            if (string.IsNullOrEmpty(deviceModel.GetDeviceData(WT635_7DTSensorKey.AccZSCALEH)))
            {
                temperature = deviceModel.GetDeviceData("45");
                temperatureL = deviceModel.GetDeviceData("46");
                if (!String.IsNullOrEmpty(temperature)
                    && !String.IsNullOrEmpty(temperatureL))
                {
                    byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                          .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AccZSCALEH, (BitConverter.ToInt32(shuz4, 0)).ToString());
                }
            }
            if (string.IsNullOrEmpty(deviceModel.GetDeviceData(WT635_7DTSensorKey.AsXSCALEH)))
            {
                temperature = deviceModel.GetDeviceData("47");
                temperatureL = deviceModel.GetDeviceData("48");
                if (!String.IsNullOrEmpty(temperature)
                    && !String.IsNullOrEmpty(temperatureL))
                {
                    byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                          .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AsXSCALEH, (BitConverter.ToInt32(shuz4, 0)).ToString());
                }
            }
            if (string.IsNullOrEmpty(deviceModel.GetDeviceData(WT635_7DTSensorKey.AsYSCALEH)))
            {
                temperature = deviceModel.GetDeviceData("49");
                temperatureL = deviceModel.GetDeviceData("4A");
                if (!String.IsNullOrEmpty(temperature)
                    && !String.IsNullOrEmpty(temperatureL))
                {
                    byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                          .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AsYSCALEH, (BitConverter.ToInt32(shuz4, 0)).ToString());
                }
            }
            if (string.IsNullOrEmpty(deviceModel.GetDeviceData(WT635_7DTSensorKey.AsZSCALEH)))
            {
                temperature = deviceModel.GetDeviceData("4B");
                temperatureL = deviceModel.GetDeviceData("4C");
                if (!String.IsNullOrEmpty(temperature)
                    && !String.IsNullOrEmpty(temperatureL))
                {
                    byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                          .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AsZSCALEH, (BitConverter.ToInt32(shuz4, 0)).ToString());
                }
            }

            temperature = "";
            // Runs only when all three first halves are present. Each axis joins its two halves
            // into a 32-bit raw value and divides it by that axis's stored scale, written with
            // three decimals; an axis whose scale is still empty is skipped. Example: raw 2000
            // with scale 1000 gives 2.000. The division is in double, so a scale of 0 gives an
            // infinite value rather than an exception.
            if (!String.IsNullOrEmpty(AX) &&
                !String.IsNullOrEmpty(AY) &&
                !String.IsNullOrEmpty(AZ))
            {
                temperature = AX;
                temperatureL = AXSCALEL;
                byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                temperature = deviceModel.GetDeviceData(WT635_7DTSensorKey.AccXSCALEH);
                if (!string.IsNullOrEmpty(temperature))
                {
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AccX, ((BitConverter.ToInt32(shuz4, 0)) / double.Parse(temperature)).ToString("f3"));
                }
                temperature = AY;
                temperatureL = AYSCALEL;
                shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                temperature = deviceModel.GetDeviceData(WT635_7DTSensorKey.AccYSCALEH);
                if (!string.IsNullOrEmpty(temperature))
                {
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AccY, ((BitConverter.ToInt32(shuz4, 0)) / double.Parse(temperature)).ToString("f3"));
                }
                temperature = AZ;
                temperatureL = AZSCALEL;
                shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                temperature = deviceModel.GetDeviceData(WT635_7DTSensorKey.AccZSCALEH);
                if (!string.IsNullOrEmpty(temperature))
                {
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AccZ, ((BitConverter.ToInt32(shuz4, 0)) / double.Parse(temperature)).ToString("f3"));
                }
            }
            // Same pattern for the As values, using the As scale values.
            if (!String.IsNullOrEmpty(AsX) &&
                !String.IsNullOrEmpty(AsY) &&
                !String.IsNullOrEmpty(AsZ))
            {
                temperature = AsX;
                temperatureL = AsXSCALEL;
                byte[] shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                temperature = deviceModel.GetDeviceData(WT635_7DTSensorKey.AsXSCALEH);
                if (!string.IsNullOrEmpty(temperature))
                {
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AsX, ((BitConverter.ToInt32(shuz4, 0)) / double.Parse(temperature)).ToString("f3"));
                }
                temperature = AsY;
                temperatureL = AsYSCALEL;
                shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                temperature = deviceModel.GetDeviceData(WT635_7DTSensorKey.AsYSCALEH);
                if (!string.IsNullOrEmpty(temperature))
                {
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AsY, ((BitConverter.ToInt32(shuz4, 0)) / double.Parse(temperature)).ToString("f3"));
                }
                temperature = AsZ;
                temperatureL = AsZSCALEL;
                shuz4 = ((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray();
                temperature = deviceModel.GetDeviceData(WT635_7DTSensorKey.AsZSCALEH);
                if (!string.IsNullOrEmpty(temperature))
                {
                    deviceModel.SetDeviceData(WT635_7DTSensorKey.AsZ, ((BitConverter.ToInt32(shuz4, 0)) / double.Parse(temperature)).ToString("f3"));
                }
            }
            // Angles use a fixed divisor of 1000 instead of a stored scale, so raw 90500 becomes
            // 90.5, written with default double formatting rather than a fixed number of decimals.
            if (!String.IsNullOrEmpty(AngleX) &&
                !String.IsNullOrEmpty(AngleY) &&
                !String.IsNullOrEmpty(AngleZ))
            {
                temperature = AngleX;
                temperatureL = AngleXSCALEL;
                var angle = BitConverter.ToInt32((((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray()), 0) / (double)(1000);
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AngleX, angle.ToString() ?? "");
                temperature = AngleY;
                temperatureL = AngleYSCALEL;
                angle = BitConverter.ToInt32((((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray()), 0) / (double)(1000);
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AngleY, angle.ToString() ?? "");
                temperature = AngleZ;
                temperatureL = AngleZSCALEL;
                angle = BitConverter.ToInt32((((BitConverter.GetBytes(short.Parse(temperature)))
                     .Concat(BitConverter.GetBytes(short.Parse(temperatureL)))).ToArray()), 0) / (double)(1000);
                deviceModel.SetDeviceData(WT635_7DTSensorKey.AngleZ, angle.ToString() ?? "");
            }

            // Needs register 72 as well as the three components. Each component is converted by
            // DipSensorMagHelper.GetMagToUt with register 72, either directly or through
            // GetMagData. HM is the length of the converted vector, rounded to two decimals and
            // written with three, so converted components 3, 4 and 0 give 5.000.
            if (!String.IsNullOrEmpty(HX) &&
                !String.IsNullOrEmpty(HY) &&
                !String.IsNullOrEmpty(HZ) &&
                !String.IsNullOrEmpty(REG72))
            {
                short reg72DataTemp = short.Parse(REG72);
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HX, GetMagData(short.Parse(REG72), double.Parse(HX)).ToString() ?? "");
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HY, GetMagData(short.Parse(REG72), double.Parse(HY)).ToString() ?? "");
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HZ, GetMagData(short.Parse(REG72), double.Parse(HZ)).ToString() ?? "");
                deviceModel.SetDeviceData(WT635_7DTSensorKey.HM, Math.Round(Math.Sqrt(Math.Pow(DipSensorMagHelper.GetMagToUt(reg72DataTemp, double.Parse(HX)), 2)
                + Math.Pow(DipSensorMagHelper.GetMagToUt(reg72DataTemp, double.Parse(HY)), 2) + Math.Pow(DipSensorMagHelper.GetMagToUt(reg72DataTemp, double.Parse(HZ)), 2)), 2).ToString("f3"));
            }
        }

        /// <summary>
        /// 读取磁场类型寄存器
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <returns></returns>
        bool ReadMagType(DeviceModel deviceModel)
        {
            // Requests register 72 only when its key is absent, then pauses 20 ms. Returns false
            // after sending and true when a value is already stored; the check is against null, so
            // a stored empty string counts as present.
            bool res = true;
            //读取磁场类型寄存器
            if (deviceModel.GetDeviceData("72") == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x72, 0x00 }, -1);
                System.Threading.Thread.Sleep(20);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Returns true only if every pair in the first list and each of B5, B8 and BE is stored.
        /// For each byte in the first list, both that register and the next one must be present, so
        /// 0x3F checks keys 3F and 40; the key is the byte as two upper-case hex digits. A missing
        /// pair sends one request on the first register, passing 200 where the other requests pass
        /// -1.
        /// </summary>
        bool ReadSCALEL(DeviceModel deviceModel)
        {
            bool res = true;
            List<byte> hbyte = new List<byte> { 0x3F, 0x41, 0x43, 0x45, 0x47, 0x49, 0x4B }; //温度 AX AY AZ AsX AsY AsZ
            foreach (var old in hbyte)
            {
                if (deviceModel.GetDeviceData(old.ToString("X2")) != null && deviceModel.GetDeviceData((old + 1).ToString("X2")) != null) continue;
                //没有这个低寄存器
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, old, 0x00 }, 200);
                System.Threading.Thread.Sleep(20);
                res = false;
            }
            // The second list is checked one key at a time: a request for B5, B8 or BE is sent
            // whenever that key is null.
            hbyte.Clear();
            hbyte.AddRange(new byte[] { 0xB5, 0xB8, 0xBE });
            foreach (var item in hbyte)
            {
                if (deviceModel.GetDeviceData(item.ToString("X2")) == null)
                {
                    deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, item, 0x00 }, -1);
                    System.Threading.Thread.Sleep(20);
                    res = false;
                }
            }
            hbyte.Clear();
            return res;
        }

        /// <summary>
        /// 计算磁场值
        /// </summary>
        /// <param name="reg72"></param>
        /// <param name="magData"></param>
        /// <returns></returns>
        public static double GetMagData(short reg72, double magData)
        {
            // Public static pass-through to DipSensorMagHelper.GetMagToUt, which OnUpdate uses for
            // HX, HY and HZ.
            return DipSensorMagHelper.GetMagToUt(reg72, magData);
        }

        /// <summary>
        /// 0x2E 软件版本号
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <returns></returns>
        bool ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Same pattern as ReadMagType, keyed on register 2E.
            bool res = true;
            //读取软件版本号寄存器
            if ((deviceModel.GetDeviceData("2E") == null))
            {
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x2E, 0x00 }, -1);
                System.Threading.Thread.Sleep(20);
                res = false;
            }
            return res;
        }
        /// <summary>
        /// 读取序列号寄存器
        /// </summary>
        /// <param name="deviceModel"></param>
        /// <returns></returns>
        bool ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Sends requests for 7F and 82, with no pause between them, only when both keys are
            // absent; if either key is present it reports success.
            bool res = true;
            //读取序列号寄存器
            if (deviceModel.GetDeviceData("7F") == null && (deviceModel.GetDeviceData("82") == null))
            {
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x7F, 0x00 }, -1);
                deviceModel.SendProtocolData(new byte[] { 0xff, 0xaa, 0x27, 0x82, 0x00 }, -1);
                res = false;
            }
            return res;
        }
    }
}
