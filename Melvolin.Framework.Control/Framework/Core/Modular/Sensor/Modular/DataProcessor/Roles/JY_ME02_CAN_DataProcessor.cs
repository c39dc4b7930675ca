/*
 * Drives a sensor reached through a serial-to-CAN adapter. OnOpen configures the adapter with AT
 * commands, then starts a search for the sensor's CAN bit rate and a second thread that requests
 * the version register once the search has finished. The search and OnUpdate share BolFind: the
 * search keeps changing the adapter's CAN rate until OnUpdate, on any call, sets the flag.
 * OnUpdate also decodes version, serial number, angle, turns, angular displacement and temperature
 * the same way the RS-485 processor does, but reads the motion and environment values from
 * sub-keys such as "55_0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    public class JY_ME02_CAN_DataProcessor : IDataProcessor
    {
        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        /// <summary>
        /// Handed to the record key switch in OnOpen.
        /// </summary>
        public List<string> UpdateKeys = new List<string>() { "55_0", "56_0" };
        /// <summary>
        /// Set by OnUpdate and polled by the rate search every two seconds; it is reset only when a
        /// search starts.
        /// </summary>
        private bool BolFind = false;
        private Thread FindCanBaudThread;

        public DeviceModel DeviceModel { get; private set; }
        public void OnOpen(DeviceModel deviceModel)
        {
            //TTL转CAN内部协议
            int BaudRate = deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate;
            deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate = 9600;
            deviceModel.CoreConnect.Close();
            deviceModel.CoreConnect.Open();
            SetTTLToCAN(deviceModel);
            deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate = BaudRate;
            deviceModel.CoreConnect.Close();
            deviceModel.CoreConnect.Open();
            SetTTLToCAN(deviceModel);


            DeviceModel = deviceModel;
            // The search thread is assigned before ReadDataThread starts, because that thread
            // joins on it.
            FindCanBaudThread = new Thread(new ThreadStart(FindCanBaudTh)) { IsBackground = true };
            FindCanBaudThread.Start();
            RecordKeySwitch.Open(deviceModel, UpdateKeys);
            new Thread(new ThreadStart(ReadDataThread)) { IsBackground = true }.Start();
        }

        private void ReadDataThread()
        {
            // Ten attempts at most; each stops requesting once register 2E has a value, and there
            // is no wait between attempts when it already has one. The CAN speed search has to end
            // first, since the adapter is in AT command mode while it runs.
            FindCanBaudThread?.Join();
            for (int i = 0; i < 10; i++)
            {
                ReadVersionNumberReg(DeviceModel);
            }
        }

        /// <summary>
        /// 读取模组版本
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Sends the request frame for register 2E and waits 20 ms, but only while 2E is still
            // empty.
            if (deviceModel.GetDeviceData("2E") == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x2E, 0x00 }, -1);
                Thread.Sleep(20);
            }

        }

        /// <summary>
        /// 读取模组串号
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            if (deviceModel.GetDeviceData("7F") == null && deviceModel.GetDeviceData("82") == null)
            {
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x7F, 0x00 }, -1);
                deviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x82, 0x00 }, -1);
            }
        }

        public void OnClose()
        {
            RecordKeySwitch.Close();
        }

        /// <summary>
        /// TTL转CAN转发协议
        /// </summary>
        /// <param name="deviceModel"></param>
        private void SetTTLToCAN(DeviceModel deviceModel)
        {
            //TTL转CAN数据透传
            byte[] ReadMsg22 = new byte[0];
            // Four AT lines are sent 100 ms apart, each with a 100 ms reply wait, and the replies
            // are not checked; the sequence sets a CAN rate of 250000 and a serial rate of 230400
            // on the adapter.
            deviceModel.SendData(Encoding.Default.GetBytes("AT+CG\r\n"), out ReadMsg22, false, 100, 1);
            Thread.Sleep(100);

            deviceModel.SendData(Encoding.Default.GetBytes("AT+CAN_BAUD=250000\r\n"), out ReadMsg22, false, 100, 1);
            Thread.Sleep(100);

            deviceModel.SendData(Encoding.Default.GetBytes("AT+USART_PARAM=230400,-1,-1,-1\r\n"), out ReadMsg22, false, 100, 1);
            Thread.Sleep(100);

            deviceModel.SendData(Encoding.Default.GetBytes("AT+AT\r\n"), out ReadMsg22, false, 100, 1);
        }


        private void FindCanBaudTh()
        {
            // Rates in kbit/s, tried in this order; each is multiplied by 1000, so 250 becomes
            // AT+CAN_BAUD=250000.
            int[] CanBaudArray = new int[] { 250, 1000, 800, 500, 400, 200, 100, 80, 50, 40, 20, 10, 5, 3 };

            BolFind = false;
            for (int i = 0; i < CanBaudArray.Length; i++)
            {
                // An exception at one rate is swallowed and the search moves on to the next; if no
                // rate works, the loop ends after 3 kbit/s and sends nothing more.
                try
                {
                    int CANBaud = CanBaudArray[i] * 1000;
                    byte[] ReadMsg = new byte[0];
                    DeviceModel.SendData(Encoding.Default.GetBytes("AT+CG\r\n"), out ReadMsg, false, 100, 1);
                    Thread.Sleep(100);

                    DeviceModel.SendData(Encoding.Default.GetBytes(string.Format("AT+CAN_BAUD={0}\r\n", CANBaud)), out ReadMsg, false, 100, 1);
                    Thread.Sleep(100);
                    DeviceModel.SendData(Encoding.Default.GetBytes("AT+AT\r\n"), out ReadMsg, false, 100, 1);
                    // After switching rates the thread waits two seconds for OnUpdate to set
                    // BolFind; if any update arrives in that time, the current rate is kept.
                    Thread.Sleep(2000);
                    if (BolFind)
                    {
                        // Once a rate works, the ratio register 0x17 is requested, which OnUpdate
                        // needs before it can compute the angular displacement.
                        DeviceModel.SendProtocolData(new byte[] { 0xFF, 0xAA, 0x27, 0x17, 0x00 }, -1);
                        break;
                    }
                }
                catch
                {

                }
            }
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            
            //版本号
            string VersonHighB = deviceModel.GetDeviceData("2E");
            string VersonLowB = deviceModel.GetDeviceData("2F");
            if (!string.IsNullOrEmpty(VersonHighB) && !string.IsNullOrEmpty(VersonLowB))
            {
                UInt16 VersonHigh = (UInt16)short.Parse(VersonHighB);

                string versionBits = Convert.ToString(BitConverter.ToUInt32(BitConverter.GetBytes((UInt16)short.Parse(VersonHighB)).Concat(BitConverter.GetBytes((UInt16)short.Parse(VersonLowB))).ToArray(), 0), 2);
                string DevVersion = "";
                versionBits = "".PadLeft(32 - versionBits.Length, '0') + versionBits;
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
            BolFind = true;//接收到数据就确定寻找到模块发出的波特率了


            // Sub-keys 55_0 to 55_2 use the same scaling as the RS-485 processor: 16384 of 32768
            // is 180 degrees.
            string S1 = deviceModel.GetDeviceData("55_0");//角度
            string S5 = deviceModel.GetDeviceData("55_1");//角位移
            string Whole = deviceModel.GetDeviceData("55_2");//圈数

            string Temperature = deviceModel.GetDeviceData("56_0");
            string HumidityData = deviceModel.GetDeviceData("56_1");
            string BladeSpeed = deviceModel.GetDeviceData("56_2");
            string S3Ratio = deviceModel.GetDeviceData("17");//变比
            if (!string.IsNullOrEmpty(S1) && !string.IsNullOrEmpty(S5) && !string.IsNullOrEmpty(Whole) && !string.IsNullOrEmpty(S3Ratio))
            {
                double angle = Math.Round((double.Parse(S1) / 32768) * 360, 3);//角度
                var S3Number = short.Parse(S3Ratio);

                double numberTurns = Math.Round(double.Parse(Whole), 3);
                double angleSpeed = Math.Round((double.Parse(S5) / 32768) * 360 / (S3Number / 10000.0), 3);//角位移
                deviceModel.SetDeviceData("Angle", angle.ToString("f2"));
                deviceModel.SetDeviceData("NumberTurns", numberTurns.ToString() ?? "");
                deviceModel.SetDeviceData("AngleSpeed", angleSpeed.ToString() ?? "");
            }


            // Temperature is written only when humidity and the 56_2 value are also present,
            // though only temperature is converted; 2534 becomes 25.34.
            if (!string.IsNullOrEmpty(Temperature) && !string.IsNullOrEmpty(HumidityData) && !string.IsNullOrEmpty(BladeSpeed))
            {
                double temperatureValue = Math.Round(double.Parse(Temperature) / 100.0, 3);
                deviceModel.SetDeviceData("Temperature", temperatureValue.ToString() ?? "");
            }
        }
    }
}
