/*
 * Polls a sensor with Modbus-style serial commands on a background thread and, in OnUpdate,
 * converts the raw register values held by the device model into version, serial number, angle,
 * turns, angular displacement and temperature entries. OnOpen keeps the device model, registers a
 * JY_ME02_485_Revice so error replies raise a dialog, and starts the loop. OnClose stops the loop
 * and unregisters that receiver. Each pass sends the shared read command list, then requests the
 * version and serial registers only while they are still absent, so those extra reads stop once
 * replies are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    public class JY_ME02_485_DataProcessor : IDataProcessor

    {
        private JY_ME02_485_Revice myRevice = new JY_ME02_485_Revice();
        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        List<string> UpdateKeys = new List<string>();
        private DeviceModel deviceModel;
        public void OnClose()
        {
            
            // 0x04 up to but not including 0x24 gives the 32 keys "04" to "23", which are handed
            // to the record key switch.
            for (int i = 0x04; i < 0x24; i++)
            {
                UpdateKeys.Add(string.Format("{0:X2}", i));
            }
            RecordKeySwitch.Open(deviceModel, UpdateKeys);

            // The loop checks this flag only at the top of each pass, so a pass already in
            // progress runs to completion.
            ReadDataThreadRuning =false;
            // The receiver is unregistered only when a connection object exists, matching the
            // guarded registration in OnOpen.
            if (deviceModel.CoreConnect != null)
            {
                deviceModel.CoreConnect.LogoutReceivedObj(myRevice);
            }
        }

        public void OnOpen(DeviceModel deviceModel)
        {
            this.deviceModel = deviceModel;
            if (deviceModel.CoreConnect != null)
            {
                deviceModel.CoreConnect.RegisterReceivedObj(myRevice);//向连接对象注册数据接收接口
            }
            Thread ReadDataThread = new Thread(new ThreadStart(this.ReadDataThread));
            ReadDataThread.IsBackground = true;
            // The flag is set before Start so that the new thread's first check sees true.
            ReadDataThreadRuning = true;
            ReadDataThread.Start();          
        }

        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            //版本号
            string VersonHighB = deviceModel.GetDeviceData("2E");
            string VersonLowB = deviceModel.GetDeviceData("2F");
            // Both version registers must be present; each is parsed as a signed 16-bit decimal
            // and reinterpreted as unsigned.
            if (!string.IsNullOrEmpty(VersonHighB) && !string.IsNullOrEmpty(VersonLowB))
            {
                UInt16 VersonHigh = (UInt16)short.Parse(VersonHighB);

                // The two 16-bit values are laid out as bytes, 2E's first, and read back as one
                // 32-bit number, so on a little-endian machine 2E forms the low half and 2F the
                // high half. Padding to 32 digits fixes the bit positions used below.
                string versionBits = Convert.ToString(BitConverter.ToUInt32(BitConverter.GetBytes((UInt16)short.Parse(VersonHighB)).Concat(BitConverter.GetBytes((UInt16)short.Parse(VersonLowB))).ToArray(), 0), 2);
                string DevVersion = "";
                versionBits = "".PadLeft(32 - versionBits.Length, '0') + versionBits;
                // With the top bit set, the other 31 bits split into 17, 6 and 8 bits joined by
                // dots; on a little-endian machine, 2E = 515 (0x0203) and 2F = -32767 (0x8001)
                // give 0x80010203, which yields "4.2.3". With the top bit clear, only the value of
                // 2E is stored.
                if (versionBits.StartsWith("1"))
                {
                    DevVersion = Convert.ToUInt32(versionBits.Substring(1, 17), 2).ToString();//类型编号
                    DevVersion = DevVersion + "." + Convert.ToUInt32(versionBits.Substring(18, 6), 2).ToString();//年代码
                    DevVersion = DevVersion + "." + Convert.ToUInt32(versionBits.Substring(24), 2).ToString();//sn
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, DevVersion);
                }
                else
                {
                    //协议版本
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, VersonHigh.ToString());
                }

            }
            string SerialNumberHighB = deviceModel.GetDeviceData("7F");
            string SerialNumberLowB = deviceModel.GetDeviceData("80");
            string SerialNumberHighB2 = deviceModel.GetDeviceData("81");
            string SerialNumberLowB2 = deviceModel.GetDeviceData("82");
            string SerialNumberHighB3 = deviceModel.GetDeviceData("83");
            string SerialNumberLowB3 = deviceModel.GetDeviceData("84");

            // All six registers 7F to 84 must be present; their 12 bytes, each value in platform
            // byte order, are decoded with the system default encoding.
            if (!string.IsNullOrEmpty(SerialNumberHighB) && !string.IsNullOrEmpty(SerialNumberLowB) &&
                !string.IsNullOrEmpty(SerialNumberHighB2) && !string.IsNullOrEmpty(SerialNumberLowB2) &&
                !string.IsNullOrEmpty(SerialNumberHighB3) && !string.IsNullOrEmpty(SerialNumberLowB3))
            {
                byte[] array = BitConverter.GetBytes(short.Parse(SerialNumberHighB))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberLowB)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberHighB2)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberLowB2)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberHighB3)))
                    .Concat(BitConverter.GetBytes(short.Parse(SerialNumberLowB3))).ToArray();

                string snNumber = Encoding.Default.GetString(array);
                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, snNumber);
            }



            // From here on OnUpdate reads and writes through the parameter, while the version and
            // serial code above uses the field saved in OnOpen.
            string S1 = baseDeviceModel.GetDeviceData("11");//轴1
            string S5 = baseDeviceModel.GetDeviceData("13");//轴1码盘 
            string Whole = baseDeviceModel.GetDeviceData("12");//轴1圈数

            string Temperature = baseDeviceModel.GetDeviceData("14");

            string S3Ratio = baseDeviceModel.GetDeviceData("17");//轴1变比
            if (!string.IsNullOrEmpty(S1) && !string.IsNullOrEmpty(S5) && !string.IsNullOrEmpty(Whole) && !string.IsNullOrEmpty(S3Ratio))
            {
                // Raw values are fractions of 32768 per full turn, so 16384 gives 180 degrees; the
                // angle is rounded to three places and then stored with two.
                double angle = Math.Round((double.Parse(S1) / 32768) * 360, 3);//角度
                var S3Number = short.Parse(S3Ratio);

                double numberTurns = Math.Round(double.Parse(Whole), 3);
                // The displacement is divided by the ratio register over 10000, so 16384 with a
                // ratio of 20000 gives 180 / 2 = 90. A ratio of 0 gives Infinity rather than an
                // exception, because the division is done in double.
                double angleSpeed = Math.Round((double.Parse(S5) / 32768) * 360 / (S3Number / 10000.0), 3);//角位移
                baseDeviceModel.SetDeviceData("Angle", angle.ToString("f2"));
                baseDeviceModel.SetDeviceData("NumberTurns", numberTurns.ToString() ?? "");
                baseDeviceModel.SetDeviceData("AngleSpeed", angleSpeed.ToString() ?? "");
            }


            if (!string.IsNullOrEmpty(Temperature))
            {

                // Temperature is stored in hundredths, so 2534 becomes 25.34.
                double temperatureValue = Math.Round(double.Parse(Temperature) / 100.0, 3);
                baseDeviceModel.SetDeviceData("Temperature", temperatureValue.ToString() ?? "");
            }
        }

        private bool ReadDataThreadRuning;
        private void ReadDataThread()
        {
            while (ReadDataThreadRuning)
            {
                try
                {
                    // While paused, each pass sleeps one second and skips sending.
                    if (DataProcessorContext.AutoReadPause)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                    for (int i = 0; i < DataProcessorContext.ReadCmdList.Count; i++)
                    {
                        CmdBean cmd = DataProcessorContext.ReadCmdList[i];
                        byte[] sendData = CommandUtils.GenerationCmd(cmd.sendData, cmd.sendHex, cmd.sendNewLine, deviceModel.DeviceData);
                        deviceModel.SendProtocolData(sendData, DataProcessorContext.AutoReadInterval);
                    }
                    ReadVersionNumberReg(deviceModel);
                    // Any exception, including a missing or non-numeric "ADDR", is swallowed, and
                    // the loop tries again after one read interval.
                    ReadSerialNumberReg(deviceModel);//410 modbus

                }
                catch (Exception)
                {
                    Thread.Sleep(DataProcessorContext.AutoReadInterval);
                }
            }
        }

        /// <summary>
        /// 读取模组版本
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadVersionNumberReg(DeviceModel deviceModel)//410 modbus
        {
            if (deviceModel.GetDeviceData("2E") == null)
            {
                // Reads two registers starting at 0x2E from the station address stored under
                // "ADDR", then waits 20 ms.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x2E, 0x2), -1);
                Thread.Sleep(20);
            }

        }

        /// <summary>
        /// 读取模组串号
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)//410 modbus
        {
            // Skipped once either 7F or 82 has a value; otherwise two reads of three registers
            // each, at 0x7F and 0x82, cover 7F to 84.
            if (deviceModel.GetDeviceData("7F") == null && deviceModel.GetDeviceData("82") == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 3), -1);
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x82, 3), -1);//410 modbus
            }
        }
    }
}
