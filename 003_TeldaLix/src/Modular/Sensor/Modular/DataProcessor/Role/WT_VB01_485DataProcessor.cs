/*
 * Polls an RS-485 angle and vibration sensor from a background thread and turns its cached
 * register values, keyed by two-digit hex strings, into readable values. OnOpen hands the keys
 * "30" to "5F" to RecordKeySwitch, stores the device model and starts the loop. OnClose only
 * clears the flag that loop checks. Each pass sends the commands queued in DataProcessorContext,
 * requests the version, serial and detection-cycle registers while they are uncached, and then
 * recomputes the send interval from the baud rate and the detection cycle. OnUpdate reads only
 * values already cached in the device model and writes the derived values back under
 * WTVB01SensorKey names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// 角度振动传感器/485通讯数据解析器
    /// </summary>
    public class WT_VB01_485DataProcessor : IDataProcessor
    {
        /// <summary>
        /// 所有数据Key收集器，方便外部快速捕获更新通知
        /// </summary>
        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        /// <summary>
        /// Filled by OnOpen with 48 uppercase hex keys, "30" through "5F", and then passed to
        /// RecordKeySwitch.
        /// </summary>
        List<string> UpdateKeys = new List<string>();
        /// <summary>
        /// 标识数据读取线程是否正在运行
        /// </summary>
        bool ReadDataThreadRuning;

        /// <summary>
        /// 获取设备模型
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// 打开数据解析器
        /// </summary>
        /// <param name="deviceModel">设备模型</param>
        public void OnOpen(DeviceModel deviceModel)
        {
            // 0x30 to 0x5F inclusive gives 48 registers. The X2 format turns 0x3A into "3A", the
            // same form OnUpdate uses for its keys.
            for (int index = 0x30; index < 0x60; index++)
            {
                UpdateKeys.Add($"{index:X2}");
            }
            RecordKeySwitch.Open(deviceModel, UpdateKeys);



            // Must be assigned before the thread starts, because ReadDataThread reads DeviceModel
            // on its first pass.
            DeviceModel = deviceModel;

            // As a background thread it does not keep the process alive. The running flag is set
            // before Start so the loop's first check passes.
            Thread readDataThread = new Thread(ReadDataThread);
            readDataThread.IsBackground = true;
            ReadDataThreadRuning = true;
            readDataThread.Start();
        }
        /// <summary>
        /// 数据读取线程(线程方法)
        /// </summary>
        private void ReadDataThread()
        {
            // Serves as the send interval for queued commands and as the error sleep until the
            // first successful pass replaces it.
            int readInterval = DataProcessorContext.AutoReadInterval;
            int frequencyTimesInterval = 0;
            int frequencyTimes = 0;

            // The loop ends only after OnClose clears the flag and the current pass, including any
            // sleeps, has finished.
            while (ReadDataThreadRuning)
            {
                try
                {
                    // While paused, the flag is checked again once a second, so resuming can take
                    // up to a second.
                    while (DataProcessorContext.AutoReadPause)
                    {
                        Thread.Sleep(1000);
                    }

                    if (DataProcessorContext.ReadCmdList.Count > 0)
                    {
                        for (int index = 0; index < DataProcessorContext.ReadCmdList.Count; index++)
                        {
                            // Each queued command is built from its own settings plus the device
                            // data, then sent with the current readInterval as the second
                            // argument.
                            CmdBean cmdBean = DataProcessorContext.ReadCmdList[index];
                            byte[] command = CommandUtils.GenerationCmd(cmdBean.sendData, cmdBean.sendHex, cmdBean.sendNewLine, DeviceModel.DeviceData);
                            DeviceModel.SendProtocolData(command, readInterval);
                        }
                    }

                    // This call and the two after it send a read only while the cached value is
                    // missing. Once the replies are cached, they add no serial traffic.
                    ReadVersionNumberReg(DeviceModel);

                    ReadSerialNumberReg(DeviceModel);

                    ReadDetectionCycle(DeviceModel);

                    // This baud-only value is the floor for the interval.
                    frequencyTimes = GetMaxFrequencyTimes(DeviceModel.CoreConnect.SerialPort.BaudRate);

                    if (DeviceModel.GetDeviceData("65") != null)
                    {
                        // int.Parse throws on a non-numeric cycle and a cycle of zero divides by
                        // zero at 230400 baud; either exception lands in the catch, so that pass
                        // keeps the previous interval and waits it out.
                        frequencyTimesInterval = GetMaxFrequencyTimes(DeviceModel.CoreConnect.SerialPort.BaudRate, int.Parse(DeviceModel.GetDeviceData("65")));
                        // The larger of the two results is kept. At 9600 baud with a cycle of 10,
                        // the floor is 65 and the cycle-based value is 929.5/10 truncated to 92,
                        // so readInterval becomes 92. With a cycle of 100 the cycle-based value is
                        // 9, so the floor of 65 wins.
                        if (frequencyTimesInterval < frequencyTimes)
                        {
                            readInterval = frequencyTimes;
                        }
                        else
                        {
                            readInterval = frequencyTimesInterval;
                        }
                    }
                    else
                    {
                        // Until register 65 is cached, only the baud-rate floor is used.
                        readInterval = frequencyTimes;
                    }
                }
                catch (Exception)
                {
                    // Any exception in the pass is swallowed. The thread sleeps for the last
                    // computed interval and then retries the whole pass.
                    Thread.Sleep(readInterval);
                }
            }
        }

        /// <summary>
        /// Maps the baud rate to a fixed minimum interval in milliseconds, falling as the rate
        /// rises. Any rate not listed falls through to 200.
        /// </summary>
        private int GetMaxFrequencyTimes(int iRate)
        {
            int frequencyTimes = 200;//如果未查询到，则默认200毫秒最大读一次频，有点小保守
            switch (iRate)
            {
                case 4800:
                    frequencyTimes = 120;
                    break;
                case 9600:
                    frequencyTimes = 65;
                    break;
                case 19200:
                    frequencyTimes = 35;
                    break;
                case 38400:
                    frequencyTimes = 20;
                    break;
                case 57600:
                    frequencyTimes = 14;
                    break;
                case 115200:
                    frequencyTimes = 10;
                    break;
                case 230400:
                    frequencyTimes = 7;
                    break;
                default:
                    break;
            }
            return frequencyTimes;
        }


        /// <summary>
        /// Divides a constant for each baud rate by the detection cycle and truncates the result,
        /// so a longer cycle gives a shorter interval. At 4800 baud with a cycle of 10, 960*1.025
        /// is 984, and 984/10 = 98.4 gives 98. An unlisted rate returns 200 whatever the cycle.
        /// </summary>
        private int GetMaxFrequencyTimes(int iRate, int iFrequency)
        {
            int frequencyTimes = 200;//如果未查询到，则默认200毫秒最大读一次频，有点小保守
            switch (iRate)
            {
                case 4800:
                    frequencyTimes = (int)((960 * 1.025) / iFrequency);
                    break;
                case 9600:
                    frequencyTimes = (int)(929.5 / iFrequency);
                    break;
                case 19200:
                    frequencyTimes = (int)(892.5 / iFrequency);
                    break;
                case 38400:
                    frequencyTimes = (int)(423 * 2.0 / iFrequency);
                    break;
                case 57600:
                    frequencyTimes = (int)(575 * 1.4 / iFrequency);
                    break;
                case 115200:
                    frequencyTimes = (int)(743.0 / iFrequency);
                    break;
                case 230400:
                    // Integer division truncates here as well: a cycle of 3 gives 700/3 = 233.
                    frequencyTimes = 700 / iFrequency;
                    break;
                default:
                    break;
            }
            return frequencyTimes;
        }

        /// <summary>
        /// 读取版本号寄存器(只需读一次，不会变化，可以节省串口通讯传输的周期)
        /// </summary>
        /// <param name="deviceModel">设备模型</param>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            //检查是否有缓存数据
            string regData = deviceModel.GetDeviceData("2E");
            // A null value means nothing is cached. The read covers 2 registers from 0x2E, so both
            // 2E and 2F arrive, and OnUpdate needs both. byte.Parse of "ADDR" throws when the key
            // is missing or the value exceeds 255, and the loop's catch handles that.
            if (regData == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x2E, 2), -1);
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 读取序列号寄存器(只需读一次，不会变化，可以节省串口通讯传输的周期)
        /// </summary>
        /// <param name="deviceModel">设备模型</param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            string _7F = deviceModel.GetDeviceData("7F");
            string _82 = deviceModel.GetDeviceData("82");
            // The reads are sent only when both 7F and 82 are missing. Two 3-register reads cover
            // 7F to 81 and 82 to 84, the six registers OnUpdate needs.
            if (_7F == null && _82 == null)
            {

                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 3), -1);
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x82, 3), -1);
            }
        }


        public void OnClose()
        {
            // The running thread is not stopped here. It leaves its loop at the next check of this
            // flag.
            ReadDataThreadRuning = false;
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            /*************************************** 版本号	 *****************************/
            string _2E = deviceModel.GetDeviceData("2E");
            string _2F = deviceModel.GetDeviceData("2F");
            if (!string.IsNullOrEmpty(_2E) && !string.IsNullOrEmpty(_2F))
            {
                // short.Parse accepts -32768 to 32767 only, and a larger number throws. The cast
                // to UInt16 reinterprets a negative value, so "-1" becomes 65535.
                UInt16 versionNumber = (UInt16)short.Parse(_2E);
                UInt16 _210 = (UInt16)short.Parse(_2F);
                // BitConverter uses the machine byte order. On little-endian hardware the bytes of
                // 2E come first, so ToUInt32 gives (2F << 16) | 2E, with 2F as the high word.
                byte[] _2E_2F = BitConverter.GetBytes(versionNumber).Concat(BitConverter.GetBytes(_210)).ToArray();
                UInt32 areg212 = BitConverter.ToUInt32(_2E_2F, 0);
                string highAreg212 = Convert.ToString(areg212, 2);
                // Padding to 32 characters makes index 0 bit 31, so the substrings below line up
                // with fixed bit positions.
                highAreg212 = "".PadLeft(32 - highAreg212.Length, '0') + highAreg212;

                // When bit 31 is set, bits 30 to 14, 13 to 8 and 7 to 0 form a dotted triple. For
                // 2F = 0x8000 and 2E = 0x0102 the value is 0x80000102, which yields "0.1.2".
                if (highAreg212.StartsWith("1"))
                {
                    //三个连续的数
                    string v1 = Convert.ToUInt32(highAreg212.Substring(1, 17), 2).ToString();//主版本号
                    v1 += "." + Convert.ToUInt32(highAreg212.Substring(18, 6), 2).ToString();//补丁号
                    v1 += "." + Convert.ToUInt32(highAreg212.Substring(24), 2).ToString();//修订号
                    deviceModel.SetDeviceData(WTVB01SensorKey.VersionNumber, v1);
                }
                else
                {
                    // Otherwise only the unsigned value of 2E is published, and 2F is ignored.
                    deviceModel.SetDeviceData(WTVB01SensorKey.VersionNumber, versionNumber.ToString());
                }
            }
            /*************************************** 设备序列号	 *****************************/
            string _7F = deviceModel.GetDeviceData("7F");
            string _80 = deviceModel.GetDeviceData("80");
            string _81 = deviceModel.GetDeviceData("81");
            string _82 = deviceModel.GetDeviceData("82");
            string _83 = deviceModel.GetDeviceData("83");
            string _84 = deviceModel.GetDeviceData("84");
            if (!string.IsNullOrEmpty(_7F) &&
                !string.IsNullOrEmpty(_80) &&
                !string.IsNullOrEmpty(_81) &&
                !string.IsNullOrEmpty(_82) &&
                !string.IsNullOrEmpty(_83) &&
                !string.IsNullOrEmpty(_84))
            {
                // Six registers of two bytes each, in order 7F to 84, give 12 bytes, each pair in
                // machine byte order.
                byte[] productSN = BitConverter.GetBytes(short.Parse(_7F))
                                .Concat(BitConverter.GetBytes(short.Parse(_80)))
                                .Concat(BitConverter.GetBytes(short.Parse(_81)))
                                .Concat(BitConverter.GetBytes(short.Parse(_82)))
                                .Concat(BitConverter.GetBytes(short.Parse(_83)))
                                .Concat(BitConverter.GetBytes(short.Parse(_84)))
                                .ToArray();

                //转成字符串，12个字节
                String snString = Encoding.Default.GetString(productSN);
                // The decoded text is stored as is. Encoding.Default is the ANSI code page on .NET
                // Framework and UTF-8 on .NET Core, so the result can differ by platform.
                deviceModel.SetDeviceData(WTVB01SensorKey.SerialNumber, snString);
            }

            /*************************************** 芯片时间	 *****************************/
            string _30 = deviceModel.GetDeviceData("30");
            string _31 = deviceModel.GetDeviceData("31");
            string _32 = deviceModel.GetDeviceData("32");
            string _33 = deviceModel.GetDeviceData("33");
            if (!string.IsNullOrEmpty(_30) && !string.IsNullOrEmpty(_31) && !string.IsNullOrEmpty(_32) && !string.IsNullOrEmpty(_33))
            {
                // Each register packs two fields, low byte first. For register 30 the low byte
                // plus 2000 is the year and the high byte the month. For 31 = 0x0C07 (3079), the
                // day is 7 and the hour 12.
                int Year = 2000 + (byte)int.Parse(_30);
                byte Month = (byte)((int.Parse(_30) >> 8));
                byte Day = (byte)int.Parse(_31);
                byte Hour = (byte)((int.Parse(_31) >> 8));
                byte Minute = (byte)int.Parse(_32);
                byte Second = (byte)((int.Parse(_32) >> 8));
                // Only the last field is zero-padded: 5 becomes "005". Month, day, hour, minute
                // and second print without padding, so a minute of 5 shows as "5".
                string Millisecond = int.Parse(_33).ToString("000");
                deviceModel.SetDeviceData(WTVB01SensorKey.ChipTime, string.Format("{0}-{1}-{2} {3}:{4}:{5}.{6}", Year, Month, Day, Hour, Minute, Second, Millisecond));
            }

            /*************************************** 三轴角速	 *****************************/
            string _3A = deviceModel.GetDeviceData("3A");
            string _3B = deviceModel.GetDeviceData("3B");
            string _3C = deviceModel.GetDeviceData("3C");
            if (!string.IsNullOrEmpty(_3A) && !string.IsNullOrEmpty(_3B) && !string.IsNullOrEmpty(_3C))
            {
                // The same unsigned reinterpretation as the version applies here, and the values
                // are stored unscaled.
                deviceModel.SetDeviceData(WTVB01SensorKey.VX, ((UInt16)short.Parse(_3A)).ToString());
                deviceModel.SetDeviceData(WTVB01SensorKey.VY, ((UInt16)short.Parse(_3B)).ToString());
                deviceModel.SetDeviceData(WTVB01SensorKey.VZ, ((UInt16)short.Parse(_3C)).ToString());
            }
            /***************************************【原始值】三轴角度	 *****************************/
            string _3D = deviceModel.GetDeviceData("3D");
            string _3E = deviceModel.GetDeviceData("3E");
            string _3F = deviceModel.GetDeviceData("3F");
            if (!string.IsNullOrEmpty(_3D) && !string.IsNullOrEmpty(_3E) && !string.IsNullOrEmpty(_3F))
            {
                // Scales a raw value so that ±32768 maps to ±180 with three decimals. For example,
                // 16384 gives "90.000". The separator follows the current culture.
                deviceModel.SetDeviceData(WTVB01SensorKey.ADX, ((double.Parse(_3D) / 32768.0) * 180.0).ToString("f3"));
                deviceModel.SetDeviceData(WTVB01SensorKey.ADY, ((double.Parse(_3E) / 32768.0) * 180.0).ToString("f3"));
                deviceModel.SetDeviceData(WTVB01SensorKey.ADZ, ((double.Parse(_3F) / 32768.0) * 180.0).ToString("f3"));
            }
            /***************************************【高精度值】三轴角度	 *****************************/
            string _4E = deviceModel.GetDeviceData("4E");
            string _4F = deviceModel.GetDeviceData("4F");
            string _50 = deviceModel.GetDeviceData("50");
            if (!string.IsNullOrEmpty(_4E) && !string.IsNullOrEmpty(_4F) && !string.IsNullOrEmpty(_50))
            {
                // Registers 4E to 50 use the same scaling as 3D to 3F.
                deviceModel.SetDeviceData(WTVB01SensorKey.HADX, ((double.Parse(_4E) / 32768.0) * 180.0).ToString("f3"));
                deviceModel.SetDeviceData(WTVB01SensorKey.HADY, ((double.Parse(_4F) / 32768.0) * 180.0).ToString("f3"));
                deviceModel.SetDeviceData(WTVB01SensorKey.HADZ, ((double.Parse(_50) / 32768.0) * 180.0).ToString("f3"));
            }
            /***************************************【原始值】三轴位移	 *****************************/
            string _41 = deviceModel.GetDeviceData("41");
            string _42 = deviceModel.GetDeviceData("42");
            string _43 = deviceModel.GetDeviceData("43");
            if (!string.IsNullOrEmpty(_41) && !string.IsNullOrEmpty(_42) && !string.IsNullOrEmpty(_43))
            {
                // The raw register strings are copied unchanged, with no scaling or sign handling.
                deviceModel.SetDeviceData(WTVB01SensorKey.DX, _41);
                deviceModel.SetDeviceData(WTVB01SensorKey.DY, _42);
                deviceModel.SetDeviceData(WTVB01SensorKey.DZ, _43);
            }
            /***************************************【高精度】三轴位移	 *****************************/
            string _4B = deviceModel.GetDeviceData("4B");
            string _4C = deviceModel.GetDeviceData("4C");
            string _4D = deviceModel.GetDeviceData("4D");
            if (!string.IsNullOrEmpty(_4B) && !string.IsNullOrEmpty(_4C) && !string.IsNullOrEmpty(_4D))
            {
                deviceModel.SetDeviceData(WTVB01SensorKey.HDX, _4B);
                deviceModel.SetDeviceData(WTVB01SensorKey.HDY, _4C);
                deviceModel.SetDeviceData(WTVB01SensorKey.HDZ, _4D);
            }
            /***************************************【原始值】温度	 *****************************/
            string _40 = deviceModel.GetDeviceData("40");
            if (!string.IsNullOrEmpty(_40))
            {
                // Divided by 100 and formatted with two decimals, so 2534 becomes "25.34".
                deviceModel.SetDeviceData(WTVB01SensorKey.TEMP, (double.Parse(_40) / 100).ToString("f2"));
            }
        }

        /// <summary>
        /// Reads the single register 0x65 while it is uncached. ReadDataThread uses that value to
        /// derive its send interval.
        /// </summary>
        private void ReadDetectionCycle(DeviceModel deviceModel)
        {
            //检查是否有缓存数据
            string detectionCycle = deviceModel.GetDeviceData("65");
            if (detectionCycle == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x65, 1), -1);
                Thread.Sleep(20);
            }
        }
    }
}
