/*
 * On open, it registers an error watcher on the connection, queries mode and ID with AT commands,
 * and starts a background polling thread. The thread re-asks for MODE and ADDR, which the ASCII
 * resolver fills from the replies, until both are known. It then idles while MODE is "0" or the
 * global pause flag is set; otherwise it sends a Modbus read of two registers from 0xD5 and the
 * serial-number reads. OnUpdate builds a text serial number from six registers and copies Yaw into
 * GPSYaw.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;

using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.JYME
{
    /// <summary>
    /// 此文件主要用于对传感器数据的处理
    /// 开发者可以在这里对传感器的key-value数据进行别名处理，方便客户使用
    /// 
    /// 一些数据通常是传感器的帧数据出来了才能进行计算的，这种情况建议不要复杂化，直接在传感器的协议解析类中直接计算
    /// 当传感器大多算法或者用户都需要自行处理可以放到这里进行处理
    /// </summary>
    public class JY_ME01DataProcessor : IDataProcessor
    {
        private bool IsReadVerson;

        /// <summary>
        /// Set in OnOpen and used by OnUpdate and the thread in place of their own arguments, so
        /// OnOpen must run first.
        /// </summary>
        private DeviceModel deviceModel;

        public void OnClose()
        {
            // The loop checks this flag only at the top of each pass, so the thread stops after
            // its current sleep or send.
            ReadDataThreadRuning = false;
        }

        public void OnOpen(DeviceModel deviceModel)
        {
            this.deviceModel = deviceModel;
            // Without a connection object no error watcher is registered, but the AT queries are
            // still sent.
            if(null != deviceModel.CoreConnect)
            {
                deviceModel.CoreConnect.RegisterReceivedObj(myRevice);
            }
            deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+MODE=?\r\n"));
            // Puts a 100 ms gap between the two AT queries.
            Thread.Sleep(100);
            deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+ID=?\r\n"));

            // Must be set before the thread starts, or the loop would exit at once.
            ReadDataThreadRuning = true;
            //应用启动时，如果自动扫描设备，读取指定设备配置的线程
            new Thread(new ThreadStart(ReadDataThread))
            {
                IsBackground = true
            }.Start(); //线程启动
        }

        /// <summary>
        /// 自动读取线程控制
        /// </summary>
        bool ReadDataThreadRuning = false;

        /// <summary>
        /// 此函数必须实现，功能1 回传数据加工转换，例如 将当传感器128bit的序列号以ascii格式进行还原，用于统一序列号 的实现
        ///                     功能2 用于算法实现
        /// </summary>
        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            // Registers 7F through 84, six in a row, filled by the two reads in
            // ReadSerialNumberReg.
            string serialNumber1 = deviceModel.GetDeviceData("7F");//序列号字节
            string serialNumber2 = deviceModel.GetDeviceData("80");//序列号字节
            string serialNumber3 = deviceModel.GetDeviceData("81");//序列号字节
            string serialNumber4 = deviceModel.GetDeviceData("82");//序列号字节
            string serialNumber5 = deviceModel.GetDeviceData("83");//序列号字节
            string serialNumber6 = deviceModel.GetDeviceData("84");//序列号字节
            if (!string.IsNullOrEmpty(serialNumber1) && !string.IsNullOrEmpty(serialNumber2) && !string.IsNullOrEmpty(serialNumber3) && !string.IsNullOrEmpty(serialNumber4) && !string.IsNullOrEmpty(serialNumber5) && !string.IsNullOrEmpty(serialNumber6))
            {
                // Each register is parsed as a short and turned into bytes in machine byte order,
                // giving 12 bytes. On a little-endian machine, register 0x4142 yields bytes 42 41.
                byte[] snBytes = BitConverter.GetBytes(short.Parse(serialNumber1))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber2)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber3)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber4)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber5)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber6)))
                    .ToArray();
                // Decoded with Encoding.Default into the framework's SerialNumber key.
                var sn = Encoding.Default.GetString(snBytes);
                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, sn);
            }
            string Yaw = deviceModel.GetDeviceData("Yaw");
            if (!string.IsNullOrEmpty(Yaw))
            {
                // Re-formatted to two decimals. Example: "90" becomes "90.00".
                deviceModel.SetDeviceData(ZalneTecKey.GPSYaw, double.Parse(Yaw).ToString("f2"));
            }
        }



        /// <summary>
        /// Instance registered with the connection in OnOpen.
        /// </summary>
        Melvolin.IxtaNex.Modular.JYME.MyRevice myRevice = new MyRevice();
        /// <summary>
        /// 自动读取线程函数
        /// </summary>
        void ReadDataThread()
        {
            Thread.Sleep(100);
            // Each pass acts on the first unmet condition below and skips the rest through
            // continue.
            while (ReadDataThreadRuning)
            {
                try
                {
                    //调用读取程序
                    if (string.IsNullOrEmpty(deviceModel.GetDeviceData("MODE")))
                    {
                        // Until MODE is known, the query is re-sent every 200 ms.
                        deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+MODE=?\r\n"));
                        Thread.Sleep(200);
                        continue;
                    }
                    if (string.IsNullOrEmpty(deviceModel.GetDeviceData("ADDR")))
                    {
                        // Until ADDR is known, the ID query is re-sent every 200 ms, since
                        // byte.Parse of ADDR below needs it.
                        deviceModel.SendProtocolData(Encoding.Default.GetBytes("AT+ID=?\r\n"));
                        Thread.Sleep(200);
                        continue;
                    }
                    if (deviceModel.GetDeviceData("MODE") == "0")
                    {
                        // In mode "0" no registers are read, and the mode is checked again each
                        // second.
                        Thread.Sleep(1000);
                        continue;
                    }
                    //如果读取暂停标志位置位则延时重新读取循环
                    if (DataProcessorContext.AutoReadPause)
                    {
                        // The shared pause flag holds polling off in 1-second steps.
                        Thread.Sleep(1000);
                        continue;
                    }
                    //发送读取数据命令
                    deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0xD5, 0x02), DataProcessorContext.AutoReadInterval);
                        // This runs each poll, but only sends while either serial register has
                        // not been read.
                        ReadSerialNumberReg(deviceModel);
                }
                catch (Exception)
                {
                    // Any exception in a pass, such as ADDR not parsing as a byte, pauses for a
                    // second before the next pass.
                    Thread.Sleep(1000);
                }
            }
        }

        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Only a null value triggers the reads; an empty string does not.
            if (null == deviceModel.GetDeviceData("7F") || null == deviceModel.GetDeviceData("82"))
            {
                // Reads three registers from 0x7F (7F, 80, 81).
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 0x03));
                // Reads three registers from 0x82 (82, 83, 84), completing the six that OnUpdate
                // needs.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x82, 0x03));
            }

        }
    }
}
