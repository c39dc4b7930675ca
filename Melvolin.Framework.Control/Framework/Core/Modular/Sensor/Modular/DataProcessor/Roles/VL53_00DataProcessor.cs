/*
 * Drives a laser ranging sensor over a Modbus-style serial link and turns register values held in
 * its device model into distance, noise, reliability, version and serial-number fields. OnOpen
 * saves the model, sends a one-register read at 0x38 and starts a background poller. About every
 * 100 ms, while register 38 holds "1", the poller reads register 0x34 and the pair 0x6E-0x6F, and
 * requests the version and serial registers while they are unset. OnUpdate relies on the model
 * stored by OnOpen, so OnOpen must be called before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    /// <summary>
    /// Laser ranging Data Processor
    /// 激光测距 数据处理器
    /// </summary>
    public class VL53_00DataProcessor : IDataProcessor
    {
        /// <summary>
        /// Cleared by OnClose; the poller tests it once per pass and stops after the current pass.
        /// </summary>
        private bool ReadDataThreadRuning;
        /// <summary>
        /// Set in OnOpen and shared by OnUpdate and the poller thread.
        /// </summary>
        private DeviceModel deviceModel;
        private bool IsReadVerson = false;

        public void OnClose()
        {
            ReadDataThreadRuning = false;
        }

        public void OnOpen(DeviceModel deviceModel)
        {
            this.deviceModel = deviceModel;
            //开启测量
            var startMsCmd = ByteArrayConvert.HexStringToByteArray((int.Parse(deviceModel.GetDeviceData("ADDR"))).ToString("X2") + " 03 00 38 00 01");
            // The frame is ADDR as two hex digits plus 03 00 38 00 01, with the GetCrc16 bytes
            // appended. Its reply supplies the register 38 value the poller checks.
            var startMsCmdCrc = Modbus16Utils.GetCrc16(startMsCmd);
            var startMsCmds = startMsCmd.ToList();
            startMsCmds.AddRange(startMsCmdCrc);
            deviceModel.SendProtocolData(startMsCmds.ToArray());

            var ReadDataThread = new Thread(this.ReadDataThread);
            ReadDataThread.IsBackground = true;
            // Set before Start so the loop does not exit at once.
            ReadDataThreadRuning = true;
            ReadDataThread.Start();
        }

        /// <summary>
        /// baseDeviceModel is not used. Each block writes only when all its source registers are
        /// non-empty.
        /// </summary>
        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            var versionNumberRegH = deviceModel.GetDeviceData("2E");
            var versionNumberRegL = deviceModel.GetDeviceData("2F");
            //版本号寄存器
            if (!String.IsNullOrEmpty(versionNumberRegH)
                && (!String.IsNullOrEmpty(versionNumberRegL)))
            {
                // Fallback: 2E read as unsigned 16 bits, so "-1" becomes 65535; short.Parse throws
                // outside -32768..32767.
                var version = (UInt16)(short.Parse(versionNumberRegH));
                // On a little-endian machine 2F supplies the high 16 bits and 2E the low 16 bits;
                // the binary text is padded to 32 characters.
                var versionBits = Convert.ToString(BitConverter.ToUInt32(BitConverter.GetBytes((UInt16)(short.Parse(versionNumberRegH))).Concat(BitConverter.GetBytes((UInt16)(short.Parse(versionNumberRegL)))).ToArray(), 0), 2);
                versionBits = "".PadLeft(32 - (versionBits.Length), '0') + versionBits;
                // If bit 31 is set, bits 30-14, 13-8 and 7-0 form the version. For example, 2F
                // "-32767" and 2E "1026" give 0x80010402, which becomes "4.4.2".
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
                // Twelve bytes, two per register in BitConverter order, decoded with
                // Encoding.Default; for example, 16961 (0x4241) yields "AB" on little-endian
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
            var noise = deviceModel.GetDeviceData("6E");
            var reliability = deviceModel.GetDeviceData("6F");

            // Distance, noise and reliability are published together only when all three are
            // present.
            if (!String.IsNullOrEmpty(distanceReg)
                && (!String.IsNullOrEmpty(noise) && (!String.IsNullOrEmpty(reliability))))
            {
                // "f0" rounds, so "123.6" is stored as "124".
                deviceModel.SetDeviceData(LaserRangingKeys.Distance, double.Parse(distanceReg).ToString("f0"));
                deviceModel.SetDeviceData(LaserRangingKeys.Noise, noise);
                deviceModel.SetDeviceData(LaserRangingKeys.Reliability, reliability);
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
                    // Sets the pace of the loop; a further 100 ms is added while 2E is still
                    // empty.
                    Thread.Sleep(100);
                    if (string.IsNullOrEmpty(deviceModel.GetDeviceData("2E")))
                    {
                        Thread.Sleep(100);
                    }
                    var device = deviceModel;
                    String Mode = device.GetDeviceData("38");
                    //读取寄存器：0x34 
                    if (!string.IsNullOrEmpty(Mode) && Mode.Equals("1"))
                    {
                        // Reads one register at 0x34, the distance; a second frame follows for the
                        // two registers at 0x6E.
                        var ReadDataCmd = ByteArrayConvert.HexStringToByteArray((int.Parse(device.GetDeviceData("ADDR"))).ToString("X2") + " 03 00 34 00 01");
                        var crc = Modbus16Utils.GetCrc16(ReadDataCmd);
                        var ReadDataCmds = ReadDataCmd.ToList();
                        ReadDataCmds.AddRange(crc);
                        device.SendProtocolData(ReadDataCmds.ToArray());
                        //读取寄存器：0x6E 0x6F
                        var ReadDataCmd2 = ByteArrayConvert.HexStringToByteArray((int.Parse(device.GetDeviceData("ADDR"))).ToString("X2") + " 03 00 6E 00 02");
                        // Like the first frame, this one is sent only when mode register 38 equals
                        // "1".
                        var crc2 = Modbus16Utils.GetCrc16(ReadDataCmd2);
                        var ReadDataCmds2 = ReadDataCmd2.ToList();
                        ReadDataCmds2.AddRange(crc2);
                        device.SendProtocolData(ReadDataCmds2.ToArray());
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
            // Only a null 2E value triggers the read of two registers at 0x2E, followed by a 20 ms
            // wait.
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
            // Requests while both 7F and 82 are null, reading 0x7F-0x81 and 0x82-0x84.
            if ((deviceModel.GetDeviceData("7F") == null) && (deviceModel.GetDeviceData("82") == null))
            {
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x7F, 0x0003));
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x82, 0x0003));
            }
        }
    }
}
