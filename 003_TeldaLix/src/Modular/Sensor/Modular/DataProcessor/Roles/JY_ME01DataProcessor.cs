/*
 * Drives a device that answers both AT text commands and Modbus register reads. OnOpen stores the
 * DeviceModel and registers a MyRevice receiver that shows a message box when a reply contains
 * "ERROR". It then sends mode and ID queries and starts a background polling thread. That thread
 * keeps re-querying until MODE and ADDR are stored. After that, unless MODE is "0" or auto-reading
 * is paused, it reads two registers from 0xD5 and requests the serial-number registers. OnUpdate
 * joins six stored register values into a SerialNumber string and formats Yaw. OnClose clears the
 * flag that ends the thread's loop.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// JY_ME01数据处理器
    /// </summary>
    public class JY_ME01DataProcessor : IDataProcessor
    {
        /// <summary>
        /// 是否读取模式
        /// </summary>
        private bool IsReadVerson = false;

        /// <summary>
        /// 数据读取线程是否在运行
        /// </summary>
        private bool ReadDataThreadRuning;

        /// <summary>
        /// Set by OnOpen; OnUpdate and the reading thread use this field rather than the argument
        /// passed to OnUpdate, so OnUpdate throws on null if OnOpen has not run.
        /// </summary>
        private DeviceModel deviceModel;

        /// <summary>
        /// One receiver instance per processor, handed to the connector in OnOpen.
        /// </summary>
        MyRevice myRevice = new MyRevice();
        /// <summary>
        /// 关闭
        /// </summary>
        public void OnClose()
        {
            // Only clears the flag; the thread leaves its loop at the next check, which can come
            // after a sleep of up to a second.
            ReadDataThreadRuning = false;
        }

        /// <summary>
        /// 打开设备时
        /// </summary>
        /// <param name="deviceModel"></param>
        public void OnOpen(DeviceModel deviceModel)
        {
            this.deviceModel = deviceModel;
            // Without a connector no receiver is registered, so ERROR replies show nothing, but
            // the queries below are still sent.
            if (deviceModel.CoreConnect != null)
            {
                deviceModel.CoreConnect.RegisterReceivedObj(myRevice);
            }

            //读取地址以及型号
            for (int i = 0; i < 1; i++)
            {
                // The loop runs once; the reading thread re-sends these same queries until MODE
                // and ADDR appear, so a lost reply here is recovered. The 100 ms pause keeps the
                // two AT commands apart.
                deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+MODE=?\r\n"), -1);
                Thread.Sleep(100);
                deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+ID=?\r\n"), -1);

            }

            //开启数据读取线程
            ReadDataThreadRuning = true;
            // A background thread does not keep the process alive after the application exits.
            Thread ReadDataThread = new Thread(this.ReadDataThread);
            ReadDataThread.IsBackground = true;
            ReadDataThread.Start();
        }

        /// <summary>
        /// 在设备更新时
        /// </summary>
        /// <param name="baseDeviceModel"></param>
        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            string starts = deviceModel.GetDeviceData("7F");
            string frequencyHighs = deviceModel.GetDeviceData("80");
            string lowTimes = deviceModel.GetDeviceData("81");
            string highTimes = deviceModel.GetDeviceData("82");
            string countrys = deviceModel.GetDeviceData("83");
            string lineNums = deviceModel.GetDeviceData("84");
            if (!string.IsNullOrEmpty(starts)
                && !string.IsNullOrEmpty(frequencyHighs)
                && !string.IsNullOrEmpty(lowTimes)
                && !string.IsNullOrEmpty(highTimes)
                && !string.IsNullOrEmpty(countrys)
                && !string.IsNullOrEmpty(lineNums))
            {

                // Each value is parsed as a signed 16-bit number and laid out in machine byte
                // order, two bytes per register, giving 12 bytes; on a little-endian machine
                // "12345" (0x3039) becomes 0x39 0x30. A value above 32767 makes short.Parse throw,
                // and this method does not catch it.
                byte[] descs = BitConverter.GetBytes(short.Parse(starts))
                    .Concat(BitConverter.GetBytes(short.Parse(frequencyHighs)))
                    .Concat(BitConverter.GetBytes(short.Parse(lowTimes)))
                    .Concat(BitConverter.GetBytes(short.Parse(highTimes)))
                    .Concat(BitConverter.GetBytes(short.Parse(countrys)))
                    .Concat(BitConverter.GetBytes(short.Parse(lineNums)))
                    .ToArray();

                // The 12 bytes are turned into text with the system default encoding.
                string SerialNumber = Encoding.Default.GetString(descs);

                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, SerialNumber);

            }

            string yaw = deviceModel.GetDeviceData("Yaw");
            if (!string.IsNullOrEmpty(yaw))
                deviceModel.SetDeviceData(ZalneTecKey.GPSYaw, Convert.ToDouble(yaw).ToString("f2"));





        }


        /// <summary>
        /// 数据读取线程
        /// </summary>
        private void ReadDataThread()
        {
            // A short delay gives the replies to OnOpen's queries a chance to arrive before the
            // first check.
            Thread.Sleep(100);
            while (ReadDataThreadRuning == true)
            {
                try
                {
                    // MODE is checked before ADDR, and ADDR before any register read, because the
                    // reads use ADDR as the Modbus slave address. Each missing value re-sends its
                    // query and retries after 200 ms.
                    if (string.IsNullOrEmpty(deviceModel.GetDeviceData("MODE")))
                    {
                        deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+MODE=?\r\n"), -1);
                        Thread.Sleep(200);
                        continue;
                    }

                    if (string.IsNullOrEmpty(deviceModel.GetDeviceData("ADDR")))
                    {
                        deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+ID=?\r\n"), -1);
                        Thread.Sleep(200);
                        continue;
                    }

                    // In mode "0" no registers are polled; the thread idles and rechecks once a
                    // second.
                    if (deviceModel.GetDeviceData("MODE") == "0")
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    // The pause flag lives in the shared DataProcessorContext rather than in this
                    // instance.
                    if (DataProcessorContext.AutoReadPause == true)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    // byte.Parse throws if ADDR is outside 0..255. Any exception in this loop is
                    // swallowed and the loop runs again after one second.
                    deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0xD5, 2), DataProcessorContext.AutoReadInterval);

                    // Runs after every periodic read, so the serial-number registers are requested
                    // again on each pass until they are filled.
                    ReadSerialNumberReg(deviceModel);
                }
                catch (Exception)
                {
                    Thread.Sleep(1000);
                }
            }
        }




        /// <summary>
        /// 读取设备序列号
        /// </summary>
        /// <param name="deviceModel"></param>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            //这些寄存器仅读取一次
            if (deviceModel.GetDeviceData("7F") == null
                || deviceModel.GetDeviceData("82") == null
                )
            {
                // Reads 0x7F..0x81 and 130 (0x82)..0x84, the six registers OnUpdate joins into the
                // serial number. Requests stop once both 7F and 82 hold a value.
                deviceModel.SendProtocolData(
                    Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 3), -1);

                // Both reads are sent whenever either register is missing, so one lost reply
                // repeats both requests.
                deviceModel.SendProtocolData(
                   Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 130, 3), -1);
            }
        }
    }

    /// <summary>
    /// 基础
    /// </summary>
    public class MyRevice : DataReceivedInterface
    {

        Lang SettingFailedTips = new Lang() { ZHCN = "设置失败,请不要频繁操作", EN = "Setting failed, please do not operate frequently" };

        public void OnDataReceived(byte[] data)
        {

            // Raw bytes are decoded with the default encoding, and "ERROR" anywhere in the reply
            // triggers the box. MessageBox.Show blocks until the user closes the box, so the
            // thread delivering the data waits until then.
            string str = Encoding.Default.GetString(data);

            if (!string.IsNullOrEmpty(str))
                if (str.Contains("ERROR"))
                {
                    System.Windows.MessageBox.Show(SettingFailedTips.ToString());
                }
        }

    }

}
