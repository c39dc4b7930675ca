/*
 * Drives a laser ranging sensor over a Modbus-style serial link and turns the register values held
 * by its device model into distance, status, alarm, version and serial-number fields. OnOpen saves
 * the model, sends a one-register read at 0x38 and starts a background poller. About every 100 ms
 * the poller reads two registers from 0x34 whenever register 38 holds "1", and requests the
 * version and serial registers while they are unset. OnClose stops the poller after its current
 * pass. OnUpdate works from the model saved by OnOpen, so OnOpen must run first.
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
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// Laser ranging Data Processor
    /// 激光测距 数据处理器
    /// </summary>
    public class VL53XDataProcessor : IDataProcessor
    {
        /// <summary>
        /// Assigned in OnOpen; both OnUpdate and the poller read from it.
        /// </summary>
        public DeviceModel deviceModel { get; private set; }

        /// <summary>
        /// Cleared by OnClose; the poller tests it once per pass.
        /// </summary>
        private bool ReadDataThreadRuning;
        /// <summary>
        /// Turned into text with ToString when the alarm entry is written.
        /// </summary>
        private Lang RangeAlarmTips = new Lang() { ZHCN = "距离报警", EN = "Range alarm" };

        private bool IsReadVerson = false;

        /// <summary>
        /// Resolved once at construction, so a later language change does not alter these texts.
        /// </summary>
        private String validStatusText = LanguageHelper.GetResult(new Lang() { ZHCN = "数据正常", EN = "Valid" });
        private String failStatusText = LanguageHelper.GetResult(new Lang() { ZHCN = "数据异常", EN = "Fail" });

        public void OnClose()
        {
            ReadDataThreadRuning = false;
        }

        public void OnOpen(DeviceModel deviceModel)
        {
            this.deviceModel = deviceModel;
            //开启测量
            var startMsCmd = ByteArrayConvert.HexStringToByteArray((int.Parse(deviceModel.GetDeviceData("ADDR"))).ToString("X2") + " 03 00 38 00 01");
            // The frame is ADDR as two hex digits plus 03 00 38 00 01, a read of one register at
            // 0x38; the GetCrc16 bytes are appended. The reply is what later makes register 38
            // available to the poller.
            var startMsCmdCrc = Modbus16Utils.GetCrc16(startMsCmd);
            var startMsCmds = startMsCmd.ToList();
            startMsCmds.AddRange(startMsCmdCrc);
            deviceModel.SendProtocolData(startMsCmds.ToArray());

            var ReadDataThread = new Thread(this.ReadDataThread);
            ReadDataThread.IsBackground = true;
            // Set before Start so the first loop test sees true.
            ReadDataThreadRuning = true;
            ReadDataThread.Start();
        }

        /// <summary>
        /// baseDeviceModel is ignored. Each block writes its outputs only when its source registers
        /// are non-empty, so missing data leaves older values in place.
        /// </summary>
        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            var versionNumberRegH = deviceModel.GetDeviceData("2E");
            var versionNumberRegL = deviceModel.GetDeviceData("2F");
            //版本号寄存器
            if (!String.IsNullOrEmpty(versionNumberRegH)
                && (!String.IsNullOrEmpty(versionNumberRegL)))
            {
                // Fallback: 2E as unsigned 16 bits, so "-1" becomes 65535.
                var version = (UInt16)(short.Parse(versionNumberRegH));
                // On a little-endian machine 2F forms the high half and 2E the low half; the
                // binary text is padded to 32 characters.
                var versionBits = Convert.ToString(BitConverter.ToUInt32(BitConverter.GetBytes((UInt16)(short.Parse(versionNumberRegH))).Concat(BitConverter.GetBytes((UInt16)(short.Parse(versionNumberRegL)))).ToArray(), 0), 2);
                versionBits = "".PadLeft(32 - (versionBits.Length), '0') + versionBits;
                // With bit 31 set, bits 30-14, 13-8 and 7-0 become the three parts. For example,
                // 0x80010402 gives "4.4.2".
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
                // Six registers give 12 bytes, two per register in BitConverter order, decoded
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
            var alarmReg = deviceModel.GetDeviceData("36");

            // Unlike the alarm, distance and status need both registers present.
            if (!String.IsNullOrEmpty(distanceReg) && !String.IsNullOrEmpty(statusReg))
            {
                // "f0" rounds, so "123.6" becomes "124".
                deviceModel.SetDeviceData(LaserRangingKeys.Distance, double.Parse(distanceReg).ToString("f0"));
                // Codes 0, 1, 2, 6 and 7 are valid; any other code gets the fail text.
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
            //"距离报警" "Range alarm"
            if (!String.IsNullOrEmpty(alarmReg))
            {
                // A value of "0" sets the alarm text; any other non-empty value clears it to an
                // empty string.
                deviceModel.SetDeviceData(LaserRangingKeys.Alarm, alarmReg == "0" ? RangeAlarmTips.ToString() : "");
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
                    // This pause paces the loop, and one more 100 ms is added while 2E is still
                    // empty.
                    Thread.Sleep(100);
                    if (string.IsNullOrEmpty(deviceModel.GetDeviceData("2E")))
                    {
                        Thread.Sleep(100);
                    }
                    String Mode = deviceModel.GetDeviceData("38");
                    //读取寄存器：0x34 0x35  
                    if (!string.IsNullOrEmpty(Mode) && Mode.Equals("1"))
                    {
                        // Reads two registers from 0x34, distance and status, with the CRC
                        // appended; this is sent only when mode register 38 equals "1".
                        var ReadDataCmd = ByteArrayConvert.HexStringToByteArray((int.Parse(deviceModel.GetDeviceData("ADDR"))).ToString("X2") + " 03 00 34 00 02");
                        var crc = Modbus16Utils.GetCrc16(ReadDataCmd);
                        var ReadDataCmds = ReadDataCmd.ToList();
                        ReadDataCmds.AddRange(crc);
                        deviceModel.SendProtocolData(ReadDataCmds.ToArray());
                    }
                    ReadVersionNumberReg(deviceModel);
                    ReadSerialNumberReg(deviceModel);

                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary> 
        /// 读取版本号
        /// </summary>
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Only null triggers the two-register read at 0x2E and its 20 ms wait; an empty stored
            // value does not.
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
            // Requests only while both 7F and 82 are null, in two three-register reads covering
            // 0x7F-0x84.
            if ((deviceModel.GetDeviceData("7F") == null) && (deviceModel.GetDeviceData("82") == null))
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 0x0003));
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x82, 0x0003));
            }
        }
    }
}
