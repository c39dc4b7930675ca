/*
 * Polls a sensor with Modbus register reads on a background thread and turns the raw register
 * values stored in the device model into scaled readings. OnOpen registers the keys A0 through CF
 * with the key switch helper, stores the device model and starts ReadDataThread, which runs until
 * OnClose clears the running flag. The thread waits for register 03 to appear in the device data
 * and fetches the version, serial and magnetic type registers while they are missing. When
 * register 03 holds 0x0e, it also sends the shared command list. OnUpdate reads back the stored
 * strings and writes acceleration, As, magnetic field, temperature, version and serial values
 * under the ZalneTecKey names.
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
    /// ADIS16505_485咨询数据更新助手
    /// #2023-03-28
    /// </summary>
    public class ADIS16505_485DataProcessor : IDataProcessor
    {
        /// <summary>
        /// 关联设备对象
        /// </summary>
        public DeviceModel DeviceModel
        {
            get;
            private set;
        }

        /// <summary>
        /// 读取资料的线程是否运行中
        /// </summary>
        private bool ReadDataThreadRuning = false;

        /// <summary>
        /// 快捷开关辅助器
        /// </summary>
        Utils.RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();

        /// <summary>
        /// 更新通知的键名
        /// </summary>
        List<String> UpdateKeys = new List<string>();

        /// <summary>
        /// 加载设备之前
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnOpen(DeviceModel deviceModel)
        {
            // Builds 48 keys from 0xA0 to 0xCF as two uppercase hex digits, e.g. 0xA0 becomes
            // "A0"; calling OnOpen again appends another 48 keys and starts a second thread.
            for (int i = 0xa0; i < 0xd0; i++)
            {
                UpdateKeys.Add($"{i:X2}");
            }
            RecordKeySwitch.Open(deviceModel, UpdateKeys);
            // Assigned before the thread starts, since ReadDataThread dereferences DeviceModel on
            // its first pass.
            this.DeviceModel = deviceModel;

            //启动读取数据的线程
            Thread thread = new Thread(ReadDataThread);
            // A background thread does not keep the process alive; the flag is set before Start so
            // the loop's first check passes.
            thread.IsBackground = true;
            this.ReadDataThreadRuning = true;
            thread.Start();
        }

        /// <summary>
        /// 读取数据的线程
        /// #2023-03-28
        /// </summary>
        private void ReadDataThread()
        {
            // OnClose only clears this flag, so the loop ends after the current pass finishes any
            // sleeps or sends in progress.
            while (this.ReadDataThreadRuning)
            {
                try
                {
                    //如果设备处于暂停读取状态，则等待一秒
                    while (DataProcessorContext.AutoReadPause)
                    {
                        // Checks the shared pause flag once a second; no register read or command
                        // is sent while it stays set.
                        Thread.Sleep(1000);
                    }
                    
                    short tReadCmdIndex = 0;
                    // Register 03 acts as a gate: until a value is stored under key "03", the else
                    // branch keeps requesting it every 100 ms.
                    if (DeviceModel.GetDeviceDataToShort("03", out tReadCmdIndex))
                    {
                        // Each helper sends its request only while its key is still null, so once
                        // the replies are stored these calls send nothing.
                        ReadVersionNumberReg(DeviceModel);
                        ReadSerialNumberReg(DeviceModel);
                        ReadMagType(DeviceModel);
                        // The command list is only sent when register 03 holds 0x0e (14); any
                        // other value waits 100 ms and checks again.
                        if (tReadCmdIndex == 0x0e)
                        {
                            for (int i = 0; i < DataProcessorContext.ReadCmdList.Count; i++)
                            {
                                CmdBean _cmdBean = DataProcessorContext.ReadCmdList[i];
                                // Each command is built against the current device data and sent
                                // with AutoReadInterval as the second argument, so one pass sends
                                // every entry in ReadCmdList order.
                                byte[] _sendBytes = CommandUtils.GenerationCmd(_cmdBean.sendData, _cmdBean.sendHex, _cmdBean.sendNewLine, DeviceModel.DeviceData);
                                DeviceModel.SendProtocolData(_sendBytes, DataProcessorContext.AutoReadInterval);
                            }
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                    else
                    {
                        //发送读取指令
                        byte[] _sendBytes = Modbus16Utils.GetRead(byte.Parse(DeviceModel.GetDeviceData("ADDR")), 0x03, 1);
                        // Reads one register starting at 0x03 from the Modbus address parsed from
                        // the ADDR key; a missing or non-numeric ADDR throws and lands in the
                        // catch below.
                        DeviceModel.SendProtocolData(_sendBytes, -1);

                        Thread.Sleep(100);
                    }
                }
                catch (Exception)
                {
                    // Any failure in the pass, such as a parse error, is swallowed and the loop
                    // retries after AutoReadInterval.
                    Thread.Sleep(DataProcessorContext.AutoReadInterval);
                }
            }

        }

        /// <summary>
        /// 关闭设备
        /// </summary>
        public void OnClose()
        {
            //关闭读取线程
            this.ReadDataThreadRuning = false;
        }

        /// <summary>
        /// 当更新数据
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnUpdate(DeviceModel deviceModel)
        {
            //版本号
            string VbL = deviceModel.GetDeviceData("2E");
            // Registers 2E and 2F hold the low and high words of the version; nothing is written
            // unless both are present.
            string VbH = deviceModel.GetDeviceData("2F");
            if (!string.IsNullOrEmpty(VbL) && !string.IsNullOrEmpty(VbH))
            {
                UInt16 version = (UInt16)Int16.Parse(VbL);

                // The two 16-bit words are joined into one 32-bit value, with 2E in the low half
                // on a little-endian machine, and then written as binary digits.
                string versionBits = Convert.ToString(BitConverter.ToUInt32(
                    BitConverter.GetBytes((UInt16)Int16.Parse(VbL))
                    .Concat(BitConverter.GetBytes((UInt16)Int16.Parse(VbH))).ToArray(), 0), 2);

                // Pads to exactly 32 characters so the fixed substring positions below line up
                // with bit 31 down to bit 0.
                versionBits = "".PadLeft(32 - versionBits.Length, '0') + versionBits;

                // When bit 31 is set, the remaining bits split as 17, 6 and 8 bits into a dotted
                // version; for example 2F = -32768 (0x8000) and 2E = 258 (0x0102) give "0.1.2".
                // Otherwise the version is just the unsigned value of 2E.
                if (versionBits.StartsWith("1"))
                {
                    var versionText = Convert.ToUInt32(versionBits.Substring(1, 17), 2).ToString();
                    versionText += "." + Convert.ToUInt32(versionBits.Substring(18, 6), 2);
                    versionText += "." + Convert.ToUInt32(versionBits.Substring(24), 2);
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, versionText);
                }
                else
                {
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, version.ToString());
                }
            }
            //序列号
            string Sn1 = deviceModel.GetDeviceData("7F");
            string Sn2 = deviceModel.GetDeviceData("80");
            string Sn3 = deviceModel.GetDeviceData("81");
            string Sn4 = deviceModel.GetDeviceData("82");
            string Sn5 = deviceModel.GetDeviceData("83");
            string Sn6 = deviceModel.GetDeviceData("84");
            if (!string.IsNullOrEmpty(Sn1) && !string.IsNullOrEmpty(Sn2) &&
                !string.IsNullOrEmpty(Sn3) && !string.IsNullOrEmpty(Sn4) &&
                !string.IsNullOrEmpty(Sn5) && !string.IsNullOrEmpty(Sn6))
            {
                // Six words from 7F to 84, each parsed as a signed 16-bit value, become 12 bytes
                // in machine byte order; a value outside the Int16 range throws here.
                byte[] Snbytes = BitConverter.GetBytes(Int16.Parse(Sn1)).Concat(BitConverter.GetBytes(Int16.Parse(Sn2)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(Sn3)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(Sn4))).Concat(BitConverter.GetBytes(Int16.Parse(Sn5)))
                    .Concat(BitConverter.GetBytes(Int16.Parse(Sn6))).ToArray();

                // The 12 bytes are decoded as text with the platform default encoding and stored
                // as the serial number.
                string SerialNumber = Encoding.Default.GetString(Snbytes);

                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, SerialNumber);
            }
            //AccX = (UINT,UINT)/26756268/9.8 g
            string AccX_0 = deviceModel.GetDeviceData("A0");
            string AccX_1 = deviceModel.GetDeviceData("A1");
            if (!string.IsNullOrEmpty(AccX_0) && !string.IsNullOrEmpty(AccX_1))
            {
                int x0 = int.Parse(AccX_0);
                int x1 = int.Parse(AccX_1);
                UInt16 Uint16x0 = (UInt16)x0;
                UInt16 Uint16x1 = (UInt16)x1;
                // The high word is shifted into the top half using int arithmetic, so a high word
                // at or above 0x8000 gives a negative result. Example: A0 = 409, A1 = 0 gives
                // 26804224 / 26756268 / 9.8 ≈ 0.102.
                deviceModel.SetDeviceData(ZalneTecKey.AccX, ((((Uint16x0 << 16) | Uint16x1) / 26756268.0) / 9.8).ToString("f3"));
            }
            //AccY = (UINT,UINT)/26756268/9.8 g
            string AccY_0 = deviceModel.GetDeviceData("A2");
            string AccY_1 = deviceModel.GetDeviceData("A3");
            if (!string.IsNullOrEmpty(AccY_0) && !string.IsNullOrEmpty(AccY_1))
            {
                int x0 = int.Parse(AccY_0);
                int x1 = int.Parse(AccY_1);
                UInt16 Uint16x0 = (UInt16)x0;
                UInt16 Uint16x1 = (UInt16)x1;
                deviceModel.SetDeviceData(ZalneTecKey.AccY, ((((Uint16x0 << 16) | Uint16x1) / 26756268.0) / 9.8).ToString("f3"));
            }
            //AccZ = (UINT,UINT)/26756268/9.8 g
            string AccZ_0 = deviceModel.GetDeviceData("A4");
            string AccZ_1 = deviceModel.GetDeviceData("A5");
            if (!string.IsNullOrEmpty(AccZ_0) && !string.IsNullOrEmpty(AccZ_1))
            {
                int x0 = int.Parse(AccZ_0);
                int x1 = int.Parse(AccZ_1);
                UInt16 Uint16x0 = (UInt16)x0;
                UInt16 Uint16x1 = (UInt16)x1;
                deviceModel.SetDeviceData(ZalneTecKey.AccZ, ((((Uint16x0 << 16) | Uint16x1) / 26756268.0) / 9.8).ToString("f3"));
            }

            string AsX_0 = deviceModel.GetDeviceData("A6");
            string AsX_1 = deviceModel.GetDeviceData("A7");
            if (!string.IsNullOrEmpty(AsX_0) && !string.IsNullOrEmpty(AsX_1))
            {
                int x0 = int.Parse(AsX_0);
                int x1 = int.Parse(AsX_1);
                UInt16 Uint16x0 = (UInt16)x0;
                UInt16 Uint16x1 = (UInt16)x1;
                // The As pairs use the same 32-bit join but a single divisor; A6 = 40, A7 = 0
                // gives 40 × 65536 / 2621440 = 1.000.
                deviceModel.SetDeviceData(ZalneTecKey.AsX, ((((Uint16x0 << 16) | Uint16x1) / 2621440.0)).ToString("f3"));
            }
            string AsY_0 = deviceModel.GetDeviceData("A8");
            string AsY_1 = deviceModel.GetDeviceData("A9");
            if (!string.IsNullOrEmpty(AsY_0) && !string.IsNullOrEmpty(AsY_1))
            {
                int x0 = int.Parse(AsY_0);
                int x1 = int.Parse(AsY_1);
                UInt16 Uint16x0 = (UInt16)x0;
                UInt16 Uint16x1 = (UInt16)x1;
                deviceModel.SetDeviceData(ZalneTecKey.AsY, ((((Uint16x0 << 16) | Uint16x1) / 2621440.0)).ToString("f3"));
            }
            string AsZ_0 = deviceModel.GetDeviceData("AA");
            string AsZ_1 = deviceModel.GetDeviceData("AB");
            if (!string.IsNullOrEmpty(AsZ_0) && !string.IsNullOrEmpty(AsZ_1))
            {
                int x0 = int.Parse(AsZ_0);
                int x1 = int.Parse(AsZ_1);
                UInt16 Uint16x0 = (UInt16)x0;
                UInt16 Uint16x1 = (UInt16)x1;
                deviceModel.SetDeviceData(ZalneTecKey.AsZ, ((((Uint16x0 << 16) | Uint16x1) / 2621440.0)).ToString("f3"));
            }
            //MagX
            string MagX = deviceModel.GetDeviceData("CX");
            string MagY = deviceModel.GetDeviceData("CY");
            string MagZ = deviceModel.GetDeviceData("CZ");
            if (!string.IsNullOrEmpty(MagX) && !string.IsNullOrEmpty(MagY) && !string.IsNullOrEmpty(MagZ))
            {
                // Each axis is cast to short, so stored values above 32767 wrap to negatives, e.g.
                // 65535 becomes -1.
                double mx = (short)int.Parse(MagX);
                double my = (short)int.Parse(MagY);
                double mz = (short)int.Parse(MagZ);

                // Each axis goes through GetMagToUt with 3 as its first argument before the
                // magnitude is formed, so HM is computed from the converted values.
                mx = DipSensorMagHelper.GetMagToUt(3, mx);//mag to ut
                my = DipSensorMagHelper.GetMagToUt(3, my);//mag to ut
                mz = DipSensorMagHelper.GetMagToUt(3, mz);//mag to ut

                deviceModel.SetDeviceData(ZalneTecKey.HX, mx.ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.HY, my.ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.HZ, mz.ToString("f3"));
                // HM is the Euclidean length of the three converted axes; for example, axes of 3,
                // 4 and 0 give 5.000.
                deviceModel.SetDeviceData(ZalneTecKey.HM, Math.Sqrt(Math.Pow(mx, 2) + Math.Pow(my, 2) + Math.Pow(mz, 2)).ToString("f3"));
            }
            //Temperature
            string tem = deviceModel.GetDeviceData("AC");
            if (!string.IsNullOrEmpty(tem))
            {
                // Integer division truncates toward zero, so 2567 gives 25 and -250 gives -2, with
                // no decimals kept.
                deviceModel.SetDeviceData(ZalneTecKey.T, (Int32.Parse(tem) / 100).ToString());
            }

        }

        /// <summary>
        /// 读取版本号寄存器的数据
        /// #2023-03-28
        /// </summary>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Requests two registers from 0x2E, covering keys 2E and 2F, only while 2E is still
            // null; the 20 ms pause spaces this request from the next one.
            if (deviceModel.GetDeviceData("2E") == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR"))
                    , 0x2E, 2), -1);
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 读取序列号寄存器的数据
        /// #2023-03-28
        /// </summary>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Sends two 3-register reads, 7F to 81 and 82 to 84, only when both 7F and 82 are
            // null; once either key has a value, neither read is repeated.
            if (deviceModel.GetDeviceData("7F") == null && deviceModel.GetDeviceData("82") == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR"))
                    , 0x7F, 3), -1);
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR"))
                    , 0x82, 3), -1);
            }
        }

        /// <summary>
        /// 读取内部磁场修正寄存器类型
        /// #2023-03-28    
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadMagType(DeviceModel deviceModel)
        {
            // Requests the single register 0x72 until a value is stored under key "72", then
            // pauses 20 ms.
            if (deviceModel.GetDeviceData("72") == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR"))
                    , 0x72, 1), -1);
                Thread.Sleep(20);
            }
        }
    }
}
