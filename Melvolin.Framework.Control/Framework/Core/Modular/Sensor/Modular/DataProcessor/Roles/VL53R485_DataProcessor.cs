/*
 * Drives a laser ranging sensor over a Modbus-style serial link and turns the raw register values
 * held by its device model into display fields. OnOpen registers the keys 34 and 35 with a
 * RecordKeySwitch, sends a one-register read at 0x38 and starts a background thread. Until OnClose
 * clears the running flag, that thread sends every command in the shared
 * DataProcessorContext.ReadCmdList and requests the version and serial registers while they are
 * still unset. OnUpdate then writes the version, serial number, distance and status entries under
 * LaserRangingKeys. OnUpdate uses the model saved by OnOpen, so OnOpen must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    public class VL53R485_DataProcessor : IDataProcessor
    {
        /// <summary>
        /// Set by OnOpen; OnUpdate and the polling thread both use this instance rather than the
        /// argument OnUpdate receives.
        /// </summary>
        public DeviceModel deviceModel { get; private set; }

        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();
        /// <summary>
        /// Set true before the thread starts and cleared by OnClose; the loop tests it once per
        /// pass, so it stops only after finishing the current pass.
        /// </summary>
        private bool ReadDataThreadRuning;
        private List<String> UpdateKeys = new List<string>();
        private bool IsReadVerson = false;

        /// <summary>
        /// Resolved to a string once at construction, so these texts do not follow a later language
        /// change.
        /// </summary>
        private String validStatusText = LanguageHelper.GetResult(new Lang() { ZHCN = "数据正常", EN = "Valid" });
        private String failStatusText = LanguageHelper.GetResult(new Lang() { ZHCN = "数据异常", EN = "Fail" });

        public void OnClose()
        {
            ReadDataThreadRuning = false;
        }

        /// <summary>
        /// The loop before the switch is opened yields the keys "34" and "35".
        /// </summary>
        public void OnOpen(DeviceModel deviceModel)
        {
            //require key
            for (int i = 0x34; i < 0x36; i++) { UpdateKeys.Add(String.Format("{0:X2}", i)); }
            //init RecordKeySwitch
            RecordKeySwitch.Open(deviceModel, UpdateKeys);

            this.deviceModel = deviceModel;
            //开启测量
            var startMsCmd = ByteArrayConvert.HexStringToByteArray((int.Parse(deviceModel.GetDeviceData("ADDR"))).ToString("X2") + " 03 00 38 00 01");
            // The frame is ADDR as two hex digits, then function 03, start register 0x0038 and
            // count 1; for example, ADDR "1" gives 01 03 00 38 00 01, and the GetCrc16 bytes are
            // appended.
            var startMsCmdCrc = Modbus16Utils.GetCrc16(startMsCmd);
            var startMsCmds = startMsCmd.ToList();
            startMsCmds.AddRange(startMsCmdCrc);
            deviceModel.SendProtocolData(startMsCmds.ToArray());

            var ReadDataThread = new Thread(this.ReadDataThread);
            ReadDataThread.IsBackground = true;
            // Set before Start so the first loop test already sees true.
            ReadDataThreadRuning = true;
            ReadDataThread.Start();
        }

        /// <summary>
        /// baseDeviceModel is ignored. Each block writes its outputs only when all its source
        /// registers hold non-empty text, so partial data leaves earlier outputs unchanged.
        /// </summary>
        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            var versionNumberRegH = deviceModel.GetDeviceData("2E");
            var versionNumberRegL = deviceModel.GetDeviceData("2F");
            //版本号寄存器
            if (!String.IsNullOrEmpty(versionNumberRegH)
                && (!String.IsNullOrEmpty(versionNumberRegL)))
            {
                // Fallback value: 2E reinterpreted as unsigned 16 bits, so "-1" becomes 65535;
                // short.Parse throws on text outside -32768..32767.
                var version = (UInt16)(short.Parse(versionNumberRegH));
                // On a little-endian machine 2F becomes the high half and 2E the low half of one
                // 32-bit word, whose binary text is padded to 32 characters.
                var versionBits = Convert.ToString(BitConverter.ToUInt32(BitConverter.GetBytes((UInt16)(short.Parse(versionNumberRegH))).Concat(BitConverter.GetBytes((UInt16)(short.Parse(versionNumberRegL)))).ToArray(), 0), 2);
                versionBits = "".PadLeft(32 - (versionBits.Length), '0') + versionBits;
                // When bit 31 is set, bits 30-14, 13-8 and 7-0 form the three parts. For example,
                // 2F "-32767" (0x8001) and 2E "1026" (0x0402) give 0x80010402, which becomes
                // "4.4.2".
                if (versionBits.StartsWith("1"))
                {
                    var versionValue = Convert.ToUInt32(versionBits.Substring(1, 17), 2).ToString();
                    versionValue += "." + Convert.ToUInt32(versionBits.Substring(18, 6), 2).ToString();
                    versionValue += "." + Convert.ToUInt32(versionBits.Substring(24), 2).ToString();
                    deviceModel.SetDeviceData(LaserRangingKeys.VersionNumber, versionValue);
                }
                else
                {
                    deviceModel.SetDeviceData(LaserRangingKeys.VersionNumber, version.ToString());
                }
            }
            //设备序列号
            var serialNumberReg1 = deviceModel.GetDeviceData("7F");
            var serialNumberReg2 = deviceModel.GetDeviceData("80");
            var serialNumberReg3 = deviceModel.GetDeviceData("81");
            var serialNumberReg4 = deviceModel.GetDeviceData("82");
            var serialNumberReg5 = deviceModel.GetDeviceData("83");
            var serialNumberReg6 = deviceModel.GetDeviceData("84");

            if (!String.IsNullOrEmpty(serialNumberReg1)
                && !String.IsNullOrEmpty(serialNumberReg2)
                && !String.IsNullOrEmpty(serialNumberReg3)
                && !String.IsNullOrEmpty(serialNumberReg4)
                && !String.IsNullOrEmpty(serialNumberReg5)
                && !String.IsNullOrEmpty(serialNumberReg6))
            {
                // Each register gives two bytes in BitConverter order, 12 bytes in all, decoded
                // with Encoding.Default; for example, 16961 (0x4241) yields "AB" on little-endian
                // hardware.
                var datas = BitConverter.GetBytes(short.Parse(serialNumberReg1))
                     .Concat(BitConverter.GetBytes(short.Parse(serialNumberReg2)))
                     .Concat(BitConverter.GetBytes(short.Parse(serialNumberReg3)))
                     .Concat(BitConverter.GetBytes(short.Parse(serialNumberReg4)))
                     .Concat(BitConverter.GetBytes(short.Parse(serialNumberReg5)))
                     .Concat(BitConverter.GetBytes(short.Parse(serialNumberReg6)))
                     .ToArray();
                var serialNumber = Encoding.Default.GetString(datas);

                deviceModel.SetDeviceData(LaserRangingKeys.SerialNumber, serialNumber);
            }
            var distanceReg = deviceModel.GetDeviceData("34");
            var statusReg = deviceModel.GetDeviceData("35");





            // STATUS must also be non-empty before distance and status are published.
            var status = deviceModel.GetDeviceData("STATUS");

            if (!String.IsNullOrEmpty(distanceReg)
                && (!String.IsNullOrEmpty(statusReg) && (!String.IsNullOrEmpty(status))))
            {
                // "f0" rounds to a whole number; for example, "123.6" is written as "124".
                deviceModel.SetDeviceData(LaserRangingKeys.Distance, double.Parse(distanceReg).ToString("f0"));
                // Status codes 0, 1, 2, 6 and 7 get the valid text; any other text gets the fail
                // text.
                deviceModel.SetDeviceData(LaserRangingKeys.Status, statusReg);
                //确认距离
                if (statusReg == "0" || statusReg == "1" || statusReg == "2" || statusReg == "6" || statusReg == "7")
                {
                    //设置为有效
                    deviceModel.SetDeviceData(LaserRangingKeys.StatusText, validStatusText);
                }
                else
                {
                    deviceModel.SetDeviceData(LaserRangingKeys.StatusText, failStatusText);
                }
            }
        }

        /// <summary> 
        /// 读取距离；
        /// </summary>
        private void ReadDataThread()
        {
            while (ReadDataThreadRuning)
            {
                try
                {
                    // Polls in one-second steps while reading is paused.
                    while (DataProcessorContext.AutoReadPause)
                    {
                        Thread.Sleep(1000);
                    }
                    for (int i = 0; i < DataProcessorContext.ReadCmdList.Count; i++)
                    {
                        var cmdBean = DataProcessorContext.ReadCmdList[i];
                        // Commands are built from the current device data, so changes to it take
                        // effect on the next pass.
                        var cmd = CommandUtils.GenerationCmd(cmdBean.sendData, cmdBean.sendHex, cmdBean.sendNewLine, deviceModel.DeviceData);
                        deviceModel.SendProtocolData(cmd, DataProcessorContext.AutoReadInterval);
                    }
                    ReadVersionNumberReg(deviceModel);
                    ReadSerialNumberReg(deviceModel);

                }
                catch (Exception)
                {
                    // An exception, such as byte.Parse failing on ADDR, ends the pass, and the
                    // thread pauses AutoReadInterval milliseconds before the next one.
                    Thread.Sleep(DataProcessorContext.AutoReadInterval);
                }
            }

        }

        /// <summary> 
        /// 读取版本号
        /// </summary>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Only null triggers the request, so an empty string stored under 2E stops it. Two
            // registers from 0x2E are read, followed by a 20 ms wait.
            if (deviceModel.GetDeviceData("2E") == null)
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x2E, 0x0002));
                Thread.Sleep(20);

            }
        }

        /// <summary> 
        /// 读取设备序列号
        /// </summary>
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Both 7F and 82 must be null; the six serial registers come as two three-register
            // reads, 0x7F-0x81 and 0x82-0x84.
            if ((deviceModel.GetDeviceData("7F") == null) && (deviceModel.GetDeviceData("82") == null))
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 0x0003));
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x82, 0x0003));
            }
        }
    }
}
