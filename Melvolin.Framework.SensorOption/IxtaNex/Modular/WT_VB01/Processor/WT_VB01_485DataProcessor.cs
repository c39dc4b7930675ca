/*
 * Polls a WT_VB01 sensor over its serial connection and turns raw register values into readable
 * device fields. OnOpen registers keys for registers 0x30 to 0x5F, stores the device and starts a
 * background thread. While no pause or high mode is active, that thread sends every configured
 * read command and asks for the version, serial number and detection-cycle registers until they
 * have values. OnUpdate reads raw register strings stored under two-digit hex keys and writes
 * decoded values under WTVB01SensorKey keys. OnClose ends polling by clearing the flag the thread
 * checks.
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

namespace Melvolin.IxtaNex.Modular.WT_VB01.Processor
{
    /// <summary>
    /// WT_VB01_485数据解析器
    /// </summary>
    public class WT_VB01_485DataProcessor : IDataProcessor
    {
        public DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// 刷新数据记录
        /// </summary>
        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();

        /// <summary>
        /// 需要刷新的键
        /// </summary>
        private List<string> UpdateKeys = new List<string>();

        /// <summary>
        /// 设备打开
        /// </summary>
        /// <param name="deviceModel">设备模型</param>
        public void OnOpen(DeviceModel deviceModel)
        {
            // Builds the keys "30" through "5F" (48 is 0x30, 95 is 0x5F) as two-digit uppercase
            // hex, the same form OnUpdate uses to look registers up.
            for (int i = 48; i < 96; i++)
            {
                UpdateKeys.Add(string.Format("{0:X2}", i));
            }

            RecordKeySwitch.Open(deviceModel, UpdateKeys);

            DeviceModel = deviceModel;

            // A background thread does not keep the process alive; the flag is set before Start so
            // the loop's first check sees true.
            Thread thread = new Thread(ReadDataThread);
            thread.IsBackground = true;
            ReadDataThreadRuning = true;
            thread.Start();
        }

        /// <summary>
        /// 是否运行数据线程
        /// </summary>
        private bool ReadDataThreadRuning = false;

        /// <summary>
        /// 读取数据线程
        /// </summary>
        private void ReadDataThread()
        {
            //默认采集间隔
            int sleep = DataProcessorContext.AutoReadInterval;

            // The flag is checked once per pass, so after OnClose the current pass finishes before
            // the thread ends, and a thread held in one of the wait loops below stays there until
            // that wait ends.
            while (ReadDataThreadRuning)
            {
                try
                {
                    //如果暂停采集，则延时1秒
                    while (DataProcessorContext.AutoReadPause)
                    {
                        // Polls the shared pause flag every second and sends nothing meanwhile.
                        Thread.Sleep(1000);
                    }
                    //如果高速模式，则延时1秒
                    while (this.DeviceModel.GetDeviceData("HighMode") == "1")
                    {
                        // Holds off while the device's "HighMode" value is "1", re-reading it
                        // every second.
                        Thread.Sleep(1000);
                    }
                    //遍历采集命令列表
                    for (int i = 0; i < DataProcessorContext.ReadCmdList.Count; i++)
                    {
                        //通过协议获取命令数据
                        var cmd = DataProcessorContext.ReadCmdList[i];
                        // Each command is built against the device's current data and sent with
                        // sleep as the delay argument, which is AutoReadInterval on the first pass
                        // and the baud-based value after a pass completes.
                        var command = CommandUtils.GenerationCmd(cmd.sendData, cmd.sendHex, cmd.sendNewLine, DeviceModel.DeviceData);
                        //发送协议数据
                        DeviceModel.SendProtocolData(command, sleep);
                    }
                    //读取版本号寄存器
                    ReadVersionNumberReg(DeviceModel);
                    //读取序列号寄存器
                    ReadSerialNumberReg(DeviceModel);
                    //读取振动检测周期寄存器
                    ReadDetectionCycle(DeviceModel);
                    //根据波特率重置发送间隔
                    sleep = GetMaxFrequencyTimes(DeviceModel.CoreConnect.SerialPort.BaudRate);
                }
                catch (Exception)
                {
                    // Any exception in a pass is swallowed; waiting sleep milliseconds before
                    // retrying keeps a failing pass, such as one where "ADDR" does not parse as a
                    // byte, from spinning the loop.
                    Thread.Sleep(sleep);
                }
            }
        }

        /// <summary>
        /// 获取最大频率发送时间
        /// </summary>
        /// <param name="iRate">当前波特率</param>
        /// <returns>发包：1包 1/X 秒</returns>
        private int GetMaxFrequencyTimes(int iRate)
        {
            // Maps baud rate to a send interval in milliseconds, shorter at higher rates: 9600
            // gives 100 and 115200 gives 10, and any rate not listed falls back to 200.
            int iTime = 200;

            switch (iRate)
            {
                case 4800:
                    iTime = 200;
                    break;
                case 9600:
                    iTime = 100;
                    break;
                case 19200:
                    iTime = 50;
                    break;
                case 38400:
                    iTime = 33;
                    break;
                case 57600:
                    iTime = 20;
                    break;
                case 115200:
                    iTime = 10;
                    break;
                case 230400:
                    iTime = 8;
                    break;
            }
            return iTime;
        }

        /// <summary>
        /// 获取最大频率发送时间
        /// </summary>
        /// <param name="iRate">当前波特率</param>
        /// <param name="iFrequency">设备数量 * 数据类型数量</param>
        /// <returns>发包：1包 1/X 秒</returns>
        private int GetMaxFrequencyTimes(int iRate, int iFrequency)
        {
            // Divides a per-rate constant by iFrequency and truncates, e.g. 9600 with iFrequency 5
            // gives (int)(929.5 / 5) = 185; iFrequency must not be zero, and unlisted rates return
            // 200 unscaled.
            int iTime = 200;

            switch (iRate)
            {
                case 4800:
                    iTime = (int)(983.9999999999999 / iFrequency);
                    break;
                case 9600:
                    iTime = (int)(929.5 / iFrequency);
                    break;
                case 19200:
                    iTime = (int)(892.5 / iFrequency);
                    break;
                case 38400:
                    iTime = (int)(846d / iFrequency);
                    break;
                case 57600:
                    iTime = (int)(805d / iFrequency);
                    break;
                case 115200:
                    iTime = (int)(743d / iFrequency);
                    break;
                case 230400:
                    iTime = (70 * 10) / iFrequency;
                    break;
            }
            return iTime;
        }

        /// <summary>
        /// 读取版本号寄存器
        /// </summary>
        /// <param name="deviceModel">设备</param>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Requests only while "2E" is still missing, so once a reply is stored the version is
            // not read again; byte.Parse needs "ADDR" to be decimal 0 to 255 or the pass ends in
            // the catch, and the 20 ms pause spaces this request from the next send.
            if (deviceModel.GetDeviceData("2E") == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x2E, 2), -1);
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 读取序列号寄存器
        /// </summary>
        /// <param name="deviceModel">设备</param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Sends two requests, starting at 0x7F and 0x82 with count argument 3, matching the
            // six keys "7F" to "84" that OnUpdate decodes; they go out only while both start keys
            // are missing.
            if (deviceModel.GetDeviceData("7F") == null && deviceModel.GetDeviceData("82") == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 3), -1);
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x82, 3), -1);
            }
        }

        /// <summary>
        /// 设备关闭
        /// </summary>
        public void OnClose()
        {
            // Only clears the flag; the thread stops at its next loop check.
            ReadDataThreadRuning = false;
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            #region 版本号

            var VH = deviceModel.GetDeviceData("2E");           //版本号
            var VL = deviceModel.GetDeviceData("2F");           //版本号

            //版本号
            if (!string.IsNullOrEmpty(VH) && !string.IsNullOrEmpty(VL))
            {
                // Int16.Parse needs signed 16-bit text; the ushort cast reinterprets negatives,
                // e.g. "-1" becomes 65535.
                ushort uiValue = (ushort)Int16.Parse(VH);

                // On a little-endian host BitConverter places VH in the low 16 bits and VL in the
                // high 16 bits; the 32-bit value is written in binary and padded to 32 digits.
                string strBinH = Convert.ToString((long)BitConverter.ToUInt32(BitConverter.GetBytes((ushort)Int16.Parse(VH)).Concat(BitConverter.GetBytes((ushort)Int16.Parse(VL))).ToArray(), 0), 2);
                strBinH = "".PadLeft(32 - strBinH.Length, '0') + strBinH;
                // With the top bit set, the remaining 31 bits split into 17, 6 and 8-bit fields
                // joined by dots, e.g. VH 258 and VL -32767 give 0x80010102 and "4.1.2"; otherwise
                // the version is VH alone, read as unsigned.
                if (strBinH.StartsWith("1"))
                {
                    var page = Convert.ToUInt32(strBinH.Substring(1, 17), 2).ToString();
                    page += "." + Convert.ToUInt32(strBinH.Substring(18, 6), 2).ToString();
                    page += "." + Convert.ToUInt32(strBinH.Substring(24), 2).ToString();

                    deviceModel.SetDeviceData(WTVB01SensorKey.VersionNumber, page);
                }
                else
                {
                    deviceModel.SetDeviceData(WTVB01SensorKey.VersionNumber, uiValue.ToString());
                }
            }

            #endregion

            #region 序列号

            //序列号
            var SN1L = deviceModel.GetDeviceData("7F");         //序列号1
            var SN1H = deviceModel.GetDeviceData("80");         //序列号1
            var SN2L = deviceModel.GetDeviceData("81");         //序列号1
            var SN2H = deviceModel.GetDeviceData("82");         //序列号1
            var SN3L = deviceModel.GetDeviceData("83");         //序列号1
            var SN3H = deviceModel.GetDeviceData("84");         //序列号1

            if (!string.IsNullOrEmpty(SN1L) && !string.IsNullOrEmpty(SN1H) && !string.IsNullOrEmpty(SN2L)
                && !string.IsNullOrEmpty(SN2H) && !string.IsNullOrEmpty(SN3L) && !string.IsNullOrEmpty(SN3H))
            {
                // Each of the six 16-bit values adds two bytes in host byte order, giving 12 bytes
                // decoded with the platform default encoding; nothing is written unless all six
                // are present.
                byte[] sn1buf = BitConverter.GetBytes(Int16.Parse(SN1L)).Concat(BitConverter.GetBytes(Int16.Parse(SN1H))).Concat(BitConverter.GetBytes(Int16.Parse(SN2L))).
                                         Concat(BitConverter.GetBytes(Int16.Parse(SN2H))).Concat(BitConverter.GetBytes(Int16.Parse(SN3L))).Concat(BitConverter.GetBytes(Int16.Parse(SN3H))).ToArray();

                string strSN = Encoding.Default.GetString(sn1buf);
                deviceModel.SetDeviceData(WTVB01SensorKey.SerialNumber, strSN);
            }

            #endregion

            #region 芯片时间

            //芯片时间年
            var YY1 = deviceModel.GetDeviceData("30");         //年1
            var YY2 = deviceModel.GetDeviceData("31");         //年2
            var YY3 = deviceModel.GetDeviceData("32");         //年3
            //芯片时间月
            var MM1 = deviceModel.GetDeviceData("33");         //月1

            if (!string.IsNullOrEmpty(YY1) && !string.IsNullOrEmpty(YY2) && !string.IsNullOrEmpty(YY3) && !string.IsNullOrEmpty(MM1))
            {
                // Each register packs two fields, low byte first: "30" holds the year offset from
                // 2000 and the month, "31" the day and hour, and "32" the minute and second, e.g.
                // "32" = 7685 (0x1E05) gives minute 5 and second 30; "33" is milliseconds padded
                // to three digits.
                var year = 2000 + (byte)int.Parse(YY1);
                var month = (byte)(int.Parse(YY1) >> 8);
                var day = (byte)int.Parse(YY2);
                var hour = (byte)(int.Parse(YY2) >> 8);
                var minute = (byte)int.Parse(YY3);
                var second = (byte)(int.Parse(YY3) >> 8);
                var millisecond = int.Parse(MM1).ToString("000");
                deviceModel.SetDeviceData(WTVB01SensorKey.ChipTime, $"{year}-{month}-{day} {hour}:{minute}:{second}.{millisecond}");
            }

            #endregion

            #region 速度

            //速度
            var VX1L = deviceModel.GetDeviceData("3A");         //VX
            var VY1L = deviceModel.GetDeviceData("3B");         //VY
            var VZ1L = deviceModel.GetDeviceData("3C");         //VZ

            if (!string.IsNullOrEmpty(VX1L) && !string.IsNullOrEmpty(VY1L) && !string.IsNullOrEmpty(VZ1L))
            {
                // Parsed as signed 16-bit, then reinterpreted as unsigned before storing, e.g.
                // "-2" is stored as "65534".
                deviceModel.SetDeviceData(WTVB01SensorKey.VX, ((UInt16)Int16.Parse(VX1L)).ToString());
                deviceModel.SetDeviceData(WTVB01SensorKey.VY, ((UInt16)Int16.Parse(VY1L)).ToString());
                deviceModel.SetDeviceData(WTVB01SensorKey.VZ, ((UInt16)Int16.Parse(VZ1L)).ToString());
            }

            #endregion

            #region 角度

            //角度
            var ADX1 = deviceModel.GetDeviceData("3D");         //ADX
            var ADY1 = deviceModel.GetDeviceData("3E");         //ADY
            var ADZ1 = deviceModel.GetDeviceData("3F");         //ADZ

            if (!string.IsNullOrEmpty(ADX1) && !string.IsNullOrEmpty(ADY1) && !string.IsNullOrEmpty(ADZ1))
            {
                // Scales raw values so that 32768 maps to 180, e.g. 16384 gives "90.000", with
                // three decimals kept.
                deviceModel.SetDeviceData(WTVB01SensorKey.ADX, (double.Parse(ADX1) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(WTVB01SensorKey.ADY, (double.Parse(ADY1) / 32768 * 180).ToString("f3"));
                deviceModel.SetDeviceData(WTVB01SensorKey.ADZ, (double.Parse(ADZ1) / 32768 * 180).ToString("f3"));
            }

            #endregion

            #region 位移


            //位移
            var DX1 = deviceModel.GetDeviceData("41");         //DX
            var DY1 = deviceModel.GetDeviceData("42");         //DY
            var DZ1 = deviceModel.GetDeviceData("43");         //DZ

            if (!string.IsNullOrEmpty(DX1) && !string.IsNullOrEmpty(DY1) && !string.IsNullOrEmpty(DZ1))
            {
                // Copied through unchanged, unlike the velocity and angle values.
                deviceModel.SetDeviceData(WTVB01SensorKey.DX, DX1);
                deviceModel.SetDeviceData(WTVB01SensorKey.DY, DY1);
                deviceModel.SetDeviceData(WTVB01SensorKey.DZ, DZ1);
            }


            #endregion

            #region 温度


            //温度
            var TEMP = deviceModel.GetDeviceData("40");         //TEMP
            if (!string.IsNullOrEmpty(TEMP))
            {
                // Divides by 100 and keeps two decimals, e.g. 2534 becomes "25.34".
                deviceModel.SetDeviceData(WTVB01SensorKey.TEMP, (double.Parse(TEMP) / 100).ToString("f2"));
            }

            #endregion

            #region 磁场值

            //磁场值
            var HZX1L = deviceModel.GetDeviceData("44");         //磁场值XL
            var HZY1L = deviceModel.GetDeviceData("45");         //磁场值YL
            var HZZ1L = deviceModel.GetDeviceData("46");         //磁场值ZL

            if (!string.IsNullOrEmpty(HZX1L) && !string.IsNullOrEmpty(HZY1L) && !string.IsNullOrEmpty(HZZ1L))
            {
                // Stored raw, and none is written unless all three keys are present.
                deviceModel.SetDeviceData(WTVB01SensorKey.HZX, HZX1L);
                deviceModel.SetDeviceData(WTVB01SensorKey.HZY, HZY1L);
                deviceModel.SetDeviceData(WTVB01SensorKey.HZZ, HZZ1L);

            }

            #endregion
        }

        /// <summary>
        /// 读取振动检测周期寄存器
        /// </summary>
        /// <param name="deviceModel">设备</param>
        private void ReadDetectionCycle(DeviceModel deviceModel)
        {
            // Requested once while "65" is missing, with count argument 1, followed by the same 20
            // ms gap as the version read.
            if (deviceModel.GetDeviceData("65") == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x65, 1), -1);
                Thread.Sleep(20);
            }
        }
    }
}
