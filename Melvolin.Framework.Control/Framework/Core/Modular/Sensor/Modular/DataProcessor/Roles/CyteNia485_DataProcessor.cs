/*
 * Polls a sensor with serial protocol commands on a background thread and turns the raw register
 * values into length, depth, angle and serial-number entries on the device model. OnOpen registers
 * the keys "42" to "4A" with the record key switch, keeps the device model and starts the loop.
 * OnClose clears the flag so the loop stops before its next pass. Each pass sends every command in
 * the shared read command list, then converts whatever register values the device model already
 * holds. OnUpdate does nothing.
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
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    public class CyteNia485_DataProcessor : IDataProcessor
    {
        RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        List<string> UpdateKeys = new List<string>();
        /// <summary>
        /// Checked once at the top of each pass of the polling loop.
        /// </summary>
        private bool ReadDataThreadRuning;
        private DeviceModel deviceModel;

        public void OnClose()
        {
            ReadDataThreadRuning = false;
        }

        public void OnOpen(DeviceModel deviceModel)
        {

            // 0x42 to 0x4A inclusive gives nine keys in two upper-case hex digits, e.g. 0x4A
            // becomes "4A", matching the keys GetDeviceData is called with below.
            for (int i = 0x42; i <= 0x4A; i++)
            {
                UpdateKeys.Add(string.Format("{0:X2}", i));
            }
            RecordKeySwitch.Open(deviceModel, UpdateKeys);

            this.deviceModel = deviceModel;
            Thread ReadDataThread = new Thread(new ThreadStart(this.ReadDataThread));
            ReadDataThread.IsBackground = true;
            ReadDataThreadRuning = true;
            ReadDataThread.Start();
        }

        public void OnUpdate(DeviceModel baseDeviceModel)
        {
        }
        private void ReadDataThread()
        {
            while (ReadDataThreadRuning)
            {
                try
                {
                    ReadDevice(deviceModel);
                }
                catch (Exception)
                {
                    // A failed pass waits one read interval before the next one; a pass that
                    // succeeds is followed at once by another.
                    Thread.Sleep(DataProcessorContext.AutoReadInterval);
                }
            }
        }
        private void ReadDevice(DeviceModel deviceModel)
        {
            // While reads are paused, the thread checks the flag once a second and sends nothing.
            while (DataProcessorContext.AutoReadPause)
            {
                Thread.Sleep(1000);
            }
            for (int i = 0; i < DataProcessorContext.ReadCmdList.Count; i++)
            {
                CmdBean cmd = DataProcessorContext.ReadCmdList[i];
                byte[] sendData = CommandUtils.GenerationCmd(cmd.sendData, cmd.sendHex, cmd.sendNewLine, deviceModel.DeviceData);
                deviceModel.SendProtocolData(sendData, DataProcessorContext.AutoReadInterval);
            }

            //传感器长度
            string lengthHex = deviceModel.GetDeviceData("42");
            //深度
            string depthHex = deviceModel.GetDeviceData("43");
            //倾角角度
            string angleHex = deviceModel.GetDeviceData("44");

            if (!string.IsNullOrEmpty(lengthHex))
            {
                // The stored value is parsed as a decimal integer, not as hex, and written back in
                // the same form.
                deviceModel.SetDeviceData(CyteNiaSensorKey.Length, int.Parse(lengthHex).ToString());
            }
            if (!string.IsNullOrEmpty(depthHex))
            {
                // Depth and angle are scaled by 1/100 and rounded to two places, e.g. a stored
                // "1234" becomes 12.34; a non-numeric value throws, and the loop catches it.
                deviceModel.SetDeviceData(CyteNiaSensorKey.Depth, (Math.Round(double.Parse(depthHex) / 100.0, 2).ToString()));
            }
            if (!string.IsNullOrEmpty(angleHex))
            {
                deviceModel.SetDeviceData(CyteNiaSensorKey.Angle, (Math.Round(double.Parse(angleHex) / 100.0, 2).ToString()));
            }

            //设备序列号
            List<byte> deviceSerialNumber = new List<byte>();
            // Registers 45 to 4E each add the two bytes of a 16-bit value in the platform's byte
            // order, low byte first on little-endian machines; the first missing register ends the
            // loop.
            for (int i = 0; i < 10; i++)
            {
                string RegAddrStr = (0x45 + i).ToString("X2");
                if (deviceModel.GetDeviceData(RegAddrStr) == null)
                {
                    break;
                }
                deviceSerialNumber.AddRange(BitConverter.GetBytes(short.Parse(deviceModel.GetDeviceData(RegAddrStr))));
            }
            // Only a complete set of ten registers, 20 bytes, is decoded with the system default
            // encoding; a partial set leaves the serial number as it was.
            if (deviceSerialNumber.Count == 20)
            {
                deviceModel.SetDeviceData(CyteNiaSensorKey.SerialNumber, Encoding.Default.GetString(deviceSerialNumber.ToArray()));
            }
        }
    }
}
