/*
 * Turns the standard Modbus register map into display values. Poll first sends each command in
 * DataProcessorContext.ReadCmdList, built against the device's current data, and then asks for the
 * once-per-connection registers with four-register reads at the device's ADDR. OnUpdate reads the
 * stored register values back, group by group. It writes a group's values only when every register
 * of that group parses as a 16-bit number, so a group that has not arrived yet leaves its old
 * values in place. UpdateKeys goes to the base class, where a repeat of any of these keys ends one
 * update cycle.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Role
{
    /// <summary>
    /// 标准协议 Modbus 485 设备 (WT901C-485 and family): polls DataProcessorContext.ReadCmdList
    /// (registers 0x30-0x5F) and turns the registers into values. Register map: 30-33 chip time,
    /// 34-36 acceleration, 37-39 angular rate, 3A-3C magnetic field, 3D-3F angle, 40 temperature,
    /// 41-44 ports D0-D3, 45-48 pressure and height, 49-4C longitude and latitude, 4D-50 GPS
    /// height, heading and speed, 51-54 quaternion, 55-58 satellites and DOP.
    /// </summary>
    public class WT901C485DataProcessor : PollingDataProcessor
    {
        /// <summary>
        /// These are the first registers of the time, acceleration, angular rate, field and angle
        /// groups.
        /// </summary>
        protected override List<string> UpdateKeys { get; } = new List<string> { "30", "34", "37", "3A", "3D" };

        protected override void Poll()
        {
            foreach (var cmdBean in DataProcessorContext.ReadCmdList.ToArray())
            {
                byte[] cmd = CommandUtils.GenerationCmd(cmdBean.sendData, cmdBean.sendHex, cmdBean.sendNewLine, DeviceModel.DeviceData);
                DeviceModel.SendProtocolData(cmd, DataProcessorContext.AutoReadInterval);
            }
            // byte.Parse throws while ADDR is missing or out of range. The base polling thread
            // catches it, and the next round tries again.
            byte addr = byte.Parse(DeviceModel.GetDeviceData("ADDR"));
            // Each static register is read four registers wide. A read at 7F fills 7F-82, so a
            // second read at 82 is needed to reach 84.
            StandardDataHelper.ReadStaticRegisters(DeviceModel, reg => Modbus16Utils.GetRead(addr, reg, 4));
        }

        public override void OnUpdate(DeviceModel deviceModel)
        {
            StandardDataHelper.SetVersion(deviceModel);
            StandardDataHelper.SetSerialNumber(deviceModel);
            StandardDataHelper.SetChipTime(deviceModel, "30", "31", "32", "33");
            // For example, 16384 in register 34 gives 16384 / 32768 × 16 = "8.000" g.
            StandardDataHelper.SetAccAsAngle(deviceModel, new[] { "34", "35", "36" }, new[] { "37", "38", "39" }, new[] { "3D", "3E", "3F" });
            StandardDataHelper.SetMagnetic(deviceModel, new[] { "3A", "3B", "3C" });
            short[] raw = StandardDataHelper.Raw(deviceModel, "40");
            // The temperature is in hundredths: 2534 gives "25.34".
            if (raw != null) deviceModel.SetDeviceData(ZalneTecKey.T, (raw[0] / 100.0).ToString("f2"));
            raw = StandardDataHelper.Raw(deviceModel, "41", "42", "43", "44");
            if (raw != null)
            {
                deviceModel.SetDeviceData(ZalneTecKey.D0, raw[0].ToString());
                deviceModel.SetDeviceData(ZalneTecKey.D1, raw[1].ToString());
                deviceModel.SetDeviceData(ZalneTecKey.D2, raw[2].ToString());
                deviceModel.SetDeviceData(ZalneTecKey.D3, raw[3].ToString());
            }
            raw = StandardDataHelper.Raw(deviceModel, "45", "46", "47", "48");
            if (raw != null)
            {
                // Pressure is a 32-bit value, low word first. Height is a 32-bit value in
                // hundredths, so 12345 gives 123.45.
                deviceModel.SetDeviceData(ZalneTecKey.P, StandardDataHelper.Int32(raw[0], raw[1]).ToString());
                deviceModel.SetDeviceData(ZalneTecKey.H, (StandardDataHelper.Int32(raw[2], raw[3]) / 100.0).ToString());
            }
            raw = StandardDataHelper.Raw(deviceModel, "49", "4A", "4B", "4C");
            if (raw != null)
            {
                int lon = StandardDataHelper.Int32(raw[0], raw[1]);
                int lat = StandardDataHelper.Int32(raw[2], raw[3]);
                // dddmm.mmmmm × 10^5: 1162345678 gives "116° 23.45678" and 116.390946; -1162345678 gives "-116° 23.45678"
                deviceModel.SetDeviceData(ZalneTecKey.Lon, (lon < 0 ? "-" : "") + Math.Abs(lon / 10000000) + "° " + (Math.Abs(lon % 10000000) / 100000.0).ToString("f5"));
                // C# division and remainder truncate toward zero, so for -1162345678 both parts
                // are negative and the result is -116.390946.
                deviceModel.SetDeviceData(ZalneTecKey.LonDeg, (lon / 10000000 + lon % 10000000 / 100000.0 / 60).ToString("f6"));
                deviceModel.SetDeviceData(ZalneTecKey.Lat, (lat < 0 ? "-" : "") + Math.Abs(lat / 10000000) + "° " + (Math.Abs(lat % 10000000) / 100000.0).ToString("f5"));
                deviceModel.SetDeviceData(ZalneTecKey.LatDeg, (lat / 10000000 + lat % 10000000 / 100000.0 / 60).ToString("f6"));
            }
            raw = StandardDataHelper.Raw(deviceModel, "4D", "4E", "4F", "50");
            if (raw != null)
            {
                // GPS height is in tenths and heading in hundredths, so a height of 1234 gives
                // "123.400". Speed is a 32-bit value in tenths.
                deviceModel.SetDeviceData(ZalneTecKey.GPSHeight, (raw[0] / 10.0).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.GPSYaw, (raw[1] / 100.0).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.GPSV, (StandardDataHelper.Int32(raw[2], raw[3]) / 10.0).ToString("f3"));
            }
            StandardDataHelper.SetQuaternion(deviceModel, "51", "52", "53", "54");
            raw = StandardDataHelper.Raw(deviceModel, "55", "56", "57", "58");
            if (raw != null)
            {
                // Register 55 is stored unscaled. The three DOP registers are in hundredths, so
                // 150 gives "1.50".
                deviceModel.SetDeviceData(ZalneTecKey.SN, raw[0].ToString());
                deviceModel.SetDeviceData(ZalneTecKey.PDOP, (raw[1] / 100.0).ToString("f2"));
                deviceModel.SetDeviceData(ZalneTecKey.HDOP, (raw[2] / 100.0).ToString("f2"));
                deviceModel.SetDeviceData(ZalneTecKey.VDOP, (raw[3] / 100.0).ToString("f2"));
            }
        }
    }
}
