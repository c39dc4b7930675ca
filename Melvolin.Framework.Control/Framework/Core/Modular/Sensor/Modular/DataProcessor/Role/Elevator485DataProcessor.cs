/*
 * Drives an RS-485 elevator monitor and turns its raw register text into display values. OnOpen
 * registers the 28 keys 2D to 48 with RecordKeySwitch, stores the device and starts a background
 * loop. Each pass of that loop sends every command queued in DataProcessorContext.ReadCmdList and
 * then asks for the version registers if they are still missing. OnUpdate reads the stored
 * register strings and writes derived values under ZalneTecKey entries. A group is written only
 * when all of its registers are non-empty. OnClose clears the shared running flag, and the loop
 * ends when it next checks that flag.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using static System.BitConverter;
using System.Linq;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// Converts Modbus register readings from the RS-485 elevator monitor; register keys are
    /// uppercase two-digit hex.
    /// </summary>
    public class Elevator485DataProcessor : IDataProcessor
    {
        /// <summary>
        /// 当前设备数据
        /// </summary>
        public DeviceModel DeviceModel { get; private set; }

        /// <summary>
        /// Receives the device and the register key list in OnOpen.
        /// </summary>
        private RecordKeySwitch RecordKeySwitch = new RecordKeySwitch();

        /// <summary>
        /// Starts empty; OnOpen appends the 28 hex keys before passing the list to
        /// RecordKeySwitch.Open.
        /// </summary>
        private List<string> UpdateKeys = new List<string>()
        {

        };

        /// <summary>
        /// Written by OnOpen and OnClose and read by the loop once per pass, so a pass already
        /// under way still finishes after OnClose.
        /// </summary>
        bool ReadDataThreadRuning;

        public void OnOpen(DeviceModel deviceModel)
        {
            // Registers 0x2D to 0x48 inclusive, as "2D" to "48".
            for (int i = 0x2D; i < 0x49; i++)
            {
                UpdateKeys.Add(string.Format("{0:X2}", i));
            }
            RecordKeySwitch.Open(deviceModel, UpdateKeys);
            // Stored before the thread starts, because the loop reads DeviceModel on its first
            // pass.
            DeviceModel = deviceModel;
            // The flag is set before Start so the loop's first check sees true; as a background
            // thread it does not keep the process alive.
            Thread thread = new Thread(ReadDataThread);
            thread.IsBackground = true;
            ReadDataThreadRuning = true;
            thread.Start();
        }

        /// <summary>
        /// Sends every queued read command, then the version request, and repeats until OnClose
        /// clears the flag. Exceptions are swallowed, so one bad command or a missing ADDR does not
        /// stop the loop.
        /// </summary>
        private void ReadDataThread()
        {
            while (ReadDataThreadRuning)
            {
                try
                {
                    // While auto-read is paused, the loop checks the flag once a second.
                    while (DataProcessorContext.AutoReadPause)
                    {
                        Thread.Sleep(1000);
                    }
                    // Count and ElementAt are evaluated on each iteration, so the loop sees the
                    // list as it stands at each step and picks up commands added between passes.
                    for (int i = 0; i < DataProcessorContext.ReadCmdList.Count; i++)
                    {
                        CmdBean cmdBean = DataProcessorContext.ReadCmdList.ElementAt(i);
                        // Builds the frame from the command's send text, its hex and newline flags
                        // and the device data; the remaining arguments are null or 0.
                        byte[] protocolData = CommandUtils.GenerationCmd(cmdBean.sendData, cmdBean.sendHex, cmdBean.sendNewLine, DeviceModel.DeviceData, null, null, null, 0);
                        DeviceModel.SendProtocolData(protocolData, DataProcessorContext.AutoReadInterval);
                    }
                    ReadVersionNumberReg(DeviceModel);
                }
                catch (Exception)
                { Thread.Sleep(DataProcessorContext.AutoReadInterval); }
            }
        }
        private void ReadVersionNumberReg(DeviceModel deviceModel)
        {
            // Once a reply has stored 2E, this sends nothing further.
            if (deviceModel.GetDeviceData("2E") == null)
            {
                // Reads two registers starting at 0x2E from the slave address stored in ADDR;
                // byte.Parse throws if ADDR is absent, and the read loop catches that.
                deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x2e, 2), -1);
                // A short pause after the request before the loop continues.
                Thread.Sleep(20);
            }
        }

        public void OnClose()
        {
            // The thread is not joined; the loop stops at its next check of the flag.
            ReadDataThreadRuning = false;
        }
        public void OnUpdate(DeviceModel deviceModel)
        {
            // 版本号
            string versionNumberHigh = deviceModel.GetDeviceData("2E");
            string versionNumberLow = deviceModel.GetDeviceData("2F");
            if (!string.IsNullOrEmpty(versionNumberHigh) && !string.IsNullOrEmpty(versionNumberLow))
            {
                ushort high = (ushort)(short.Parse(versionNumberHigh));
                ushort low = (ushort)(short.Parse(versionNumberLow));
                // Same packing as the other device: low supplies the upper 16 bits once
                // concatenated little-endian.
                var versionNumber = Convert.ToString(ToUInt32((BitConverter.GetBytes(high).Concat(BitConverter.GetBytes(low))).ToArray(), 0), 2);
                // Example: high "258" and low "-32768" give 0x80000102; the top bit is set, and
                // the fields 17, 6 and 8 bits wide read 0, 1 and 2.
                versionNumber = "".PadLeft(32 - versionNumber.Length, '0') + versionNumber;
                if (versionNumber.StartsWith("1"))
                {
                    // Character index 0 is bit 31, so Substring(1,17) covers bits 30 to 14, (18,6)
                    // bits 13 to 8, and the tail bits 7 to 0; the example above yields "0.1.2".
                    string versionNumberStr = Convert.ToUInt32(versionNumber.Substring(1, 17), 2).ToString();
                    versionNumberStr += "." + Convert.ToUInt32(versionNumber.Substring(18, 6), 2).ToString();
                    versionNumberStr += "." + Convert.ToUInt32(versionNumber.Substring(24), 2).ToString();
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, versionNumberStr);
                }
                else
                {
                    // Without the top bit only the high register is shown, as an unsigned number.
                    deviceModel.SetDeviceData(ZalneTecKey.VersionNumber, high.ToString());
                }
            }
            var YearL = deviceModel.GetDeviceData("30");
            var Month = deviceModel.GetDeviceData("31");
            var Day = deviceModel.GetDeviceData("32");
            var Hours = deviceModel.GetDeviceData("33");
            if ((!string.IsNullOrEmpty(YearL)) && (!string.IsNullOrEmpty(Month))
                && (!string.IsNullOrEmpty(Day)) && (!string.IsNullOrEmpty(Hours)))
            {
                // Same two-bytes-per-word date layout as the other device, stored in registers 30
                // to 33.
                var year = 2000 + (byte)int.Parse(YearL);
                // The shift takes the upper byte and the byte cast the lower one. Example: Day
                // "7685" is 0x1E05, which gives min 5 and sec 30.
                var month = (byte)(int.Parse(YearL) >> 8);
                var day = (byte)int.Parse(Month);
                var hours = (byte)(int.Parse(Month) >> 8);
                var min = (byte)int.Parse(Day);
                var sec = (byte)(int.Parse(Day) >> 8);
                // Milliseconds are padded to three digits, so 7 becomes "007".
                var milSec = int.Parse(Hours).ToString("000");
                // Date and time fields other than milliseconds are not zero-padded, so single
                // digits stay one character wide.
                string timeStr = $"{year}-{month}-{day} {hours}:{min}:{sec}.{milSec}";
                deviceModel.SetDeviceData(ZalneTecKey.ChipTime, timeStr);
            }
            var AxL = deviceModel.GetDeviceData("34");
            var AyL = deviceModel.GetDeviceData("35");
            var AzL = deviceModel.GetDeviceData("36");
            if ((!string.IsNullOrEmpty(AxL)) && (!string.IsNullOrEmpty(AyL)) && (!string.IsNullOrEmpty(AzL)))
            {

                // Full scale here is ±2 g and ±250 °/s, not the ±16 g and ±2000 °/s of the motion
                // sensor.
                double ax = (double.Parse(AxL) / 32768.0 * 2);
                deviceModel.SetDeviceData(ZalneTecKey.AccX, ax.ToString("f3"));
                double ay = (double.Parse(AyL) / 32768.0 * 2);
                deviceModel.SetDeviceData(ZalneTecKey.AccY, ay.ToString("f3"));
                double az = (double.Parse(AzL) / 32768.0 * 2);
                deviceModel.SetDeviceData(ZalneTecKey.AccZ, az.ToString("f3"));
            }
            var GxL = deviceModel.GetDeviceData("37");
            var GyL = deviceModel.GetDeviceData("38");
            var GzL = deviceModel.GetDeviceData("39");
            if ((!string.IsNullOrEmpty(GxL)) && (!string.IsNullOrEmpty(GyL)) && (!string.IsNullOrEmpty(GzL)))
            {
                // Full scale ±250: 16384 gives 125.000.
                double wx = (double.Parse(GxL) / 32768.0 * 250);
                deviceModel.SetDeviceData(ZalneTecKey.AsX, wx.ToString("f3"));
                double wy = (double.Parse(GyL) / 32768.0 * 250);
                deviceModel.SetDeviceData(ZalneTecKey.AsY, wy.ToString("f3"));
                double wz = (double.Parse(GzL) / 32768.0 * 250);
                deviceModel.SetDeviceData(ZalneTecKey.AsZ, wz.ToString("f3"));
            }
            var AngleXL = deviceModel.GetDeviceData("3D");
            var AngleYL = deviceModel.GetDeviceData("3E");
            var AngleZL = deviceModel.GetDeviceData("3F");
            if ((!string.IsNullOrEmpty(AngleXL)) && (!string.IsNullOrEmpty(AngleYL)) && (!string.IsNullOrEmpty(AngleZL)))
            {
                // Example: 8192 gives 45.000.
                double Ax = (double.Parse(AngleXL) / 32768.0 * 180);
                deviceModel.SetDeviceData(ZalneTecKey.AngleX, Ax.ToString("f3"));
                double Ay = (double.Parse(AngleYL) / 32768.0 * 180);
                deviceModel.SetDeviceData(ZalneTecKey.AngleY, Ay.ToString("f3"));
                double Az = (double.Parse(AngleZL) / 32768.0 * 180);
                deviceModel.SetDeviceData(ZalneTecKey.AngleZ, Az.ToString("f3"));
            }

            var HzL = deviceModel.GetDeviceData("44");
            var HM = deviceModel.GetDeviceData("2D");
            if ((!string.IsNullOrEmpty(HzL)) && (!string.IsNullOrEmpty(HM)))
            {
                // Register 44 in thousandths, shown with 2 decimals: 12345 gives 12.35. Stored
                // under the HX key.
                double h = double.Parse(HzL) / 1000.0;
                deviceModel.SetDeviceData(ZalneTecKey.HX, h.ToString("f2"));
                // Register 2D gives the direction: 0 means stationary, 1 means rising, and any
                // other value means falling.
                if (int.Parse(HM) == 0)
                {
                    // The direction is written only together with HX, because both registers 44
                    // and 2D must be present.
                    deviceModel.SetDeviceData(ZalneTecKey.HY, "静止");
                }
                else if (int.Parse(HM) == 1)
                {
                    deviceModel.SetDeviceData(ZalneTecKey.HY, "上升");
                }
                else
                {
                    deviceModel.SetDeviceData(ZalneTecKey.HY, "下降");
                }
            }
            var TemperatureL = deviceModel.GetDeviceData("40");
            if ((!string.IsNullOrEmpty(TemperatureL)))
            {
                // Hundredths of a degree, stored under key T: 1850 gives 18.50.
                double t = (double.Parse(TemperatureL) / 100.0);
                deviceModel.SetDeviceData(ZalneTecKey.T, t.ToString("f2"));
            }
            var P2C = deviceModel.GetDeviceData("45");
            var P3C = deviceModel.GetDeviceData("46");
            var P4C = deviceModel.GetDeviceData("47");
            var P5C = deviceModel.GetDeviceData("48");
            if (!string.IsNullOrEmpty(P2C) && !string.IsNullOrEmpty(P3C) && !string.IsNullOrEmpty(P4C) && !string.IsNullOrEmpty(P5C))
            {
                // Each 32-bit value is low word first: P2C/P3C gives pressure and P4C/P5C gives
                // height in hundredths (P4C=1000, P5C=0 gives 10).
                byte[] pressByte = BitConverter.GetBytes(short.Parse(P2C)).Concat(BitConverter.GetBytes(short.Parse(P3C))).ToArray();
                // short.Parse throws for text outside -32768 to 32767, so each register must be
                // given as a signed 16-bit value.
                byte[] heightByte = BitConverter.GetBytes(short.Parse(P4C)).Concat(BitConverter.GetBytes(short.Parse(P5C))).ToArray();
                // Example: P2C "-31072" (0x86A0) and P3C "1" combine to 0x000186A0, written as
                // 100000.
                deviceModel.SetDeviceData(ZalneTecKey.P, BitConverter.ToInt32(pressByte, 0).ToString());
                // Height is divided by 100 and printed with the default number format, with no
                // fixed decimal count.
                deviceModel.SetDeviceData(ZalneTecKey.H, ((BitConverter.ToInt32(heightByte, 0))/100.0).ToString());
            }
        }
        private void ReadMagType(DeviceModel deviceModel)
        {
            // Reads one register at 0x72 from the slave address in ADDR; byte.Parse throws if ADDR
            // is missing or outside 0 to 255.
            deviceModel.SendProtocolData(Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 0x72, 1), -1);
        }
    }
}
