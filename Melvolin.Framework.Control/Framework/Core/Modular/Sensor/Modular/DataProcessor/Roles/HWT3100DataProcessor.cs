/*
 * Polls a serial sensor and turns its raw register values into readings. OnOpen stores the device
 * model, sends a text mode query and starts a background thread that OnClose stops by clearing a
 * shared flag. While the stored MODE is "1", the thread sends a Modbus read request with its CRC
 * appended; with no MODE yet, it repeats the query. Each pass also asks for the serial-number
 * registers while they are missing. OnUpdate reads the stored raw strings and writes scaled field,
 * angle, magnitude and serial-number values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Context;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Roles
{
    public class HWT3100DataProcessor : IDataProcessor
    {
        /// <summary>
        /// Checked once per loop pass by the reader thread, so clearing it ends polling only after
        /// the current pass finishes.
        /// </summary>
        private bool ReadDataThreadRuning;

        public DeviceModel deviceModel { get; private set; }

        public void OnClose()
        {
            ReadDataThreadRuning = false;
        }

        public void OnOpen(DeviceModel deviceModel)
        {
            this.deviceModel = deviceModel;
            byte[] data = Encoding.Default.GetBytes("AT+MODE=?\r\n");
            deviceModel.SendProtocolData(data.ToArray(), -1);
            Thread thread = new Thread(new ThreadStart(ReadDataThread));
            thread.IsBackground = true;
            // Set before Start so the loop condition already holds on the thread's first check.
            ReadDataThreadRuning = true;
            thread.Start();
        }

        public void OnUpdate(DeviceModel baseDeviceModel)
        {
            // Registers 7F to 84 are six consecutive registers; the serial number is written only
            // when all six hold a value.
            string serialNumber1 = deviceModel.GetDeviceData("7F");
            string serialNumber2 = deviceModel.GetDeviceData("80");
            string serialNumber3 = deviceModel.GetDeviceData("81");
            string serialNumber4 = deviceModel.GetDeviceData("82");
            string serialNumber5 = deviceModel.GetDeviceData("83");
            string serialNumber6 = deviceModel.GetDeviceData("84");
            if (!string.IsNullOrEmpty(serialNumber1) && !string.IsNullOrEmpty(serialNumber2) && !string.IsNullOrEmpty(serialNumber3)
                && !string.IsNullOrEmpty(serialNumber4) && !string.IsNullOrEmpty(serialNumber5) && !string.IsNullOrEmpty(serialNumber6))
            {
                // Each value becomes two bytes via BitConverter in machine byte order, so the six
                // give 12 bytes decoded as text. A value above 32767 makes short.Parse throw out
                // of OnUpdate.
                var serialNumberBytes = BitConverter.GetBytes(short.Parse(serialNumber1))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber2)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber3)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber4)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber5)))
                    .Concat(BitConverter.GetBytes(short.Parse(serialNumber6))).ToArray();
                var sn = Encoding.Default.GetString(serialNumberBytes);
                deviceModel.SetDeviceData(ZalneTecKey.SerialNumber, sn);
            }

            string hx = deviceModel.GetDeviceData("DB");
            string hy = deviceModel.GetDeviceData("DC");
            string hz = deviceModel.GetDeviceData("DD");
            string angle = deviceModel.GetDeviceData("DE");
            if (!string.IsNullOrEmpty(hx) && !string.IsNullOrEmpty(hy) && !string.IsNullOrEmpty(hz) && !string.IsNullOrEmpty(angle))
            {
                // Raw field counts are scaled by 13/1000; for example "1000" gives 13 and is
                // stored as "13.000".
                deviceModel.SetDeviceData(ZalneTecKey.HX, (double.Parse(hx) * 13 / 1000).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.HY, (double.Parse(hy) * 13 / 1000).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.HZ, (double.Parse(hz) * 13 / 1000).ToString("f3"));
                // Angle is stored in tenths, so "455" becomes "45.500". X and Y angles are always
                // reported as 0.
                deviceModel.SetDeviceData(ZalneTecKey.AngleZ, (double.Parse(angle) / 10).ToString("f3"));
                deviceModel.SetDeviceData(ZalneTecKey.AngleX, 0.ToString());
                deviceModel.SetDeviceData(ZalneTecKey.AngleY, 0.ToString());
                // Magnitude of the three scaled components, rounded to two places before f3
                // formatting; components of 1, 1 and 1 give 1.732, then 1.73, then "1.730".
                deviceModel.SetDeviceData(ZalneTecKey.HM,
                     Math.Round(
                     Math.Sqrt(Math.Pow(double.Parse(hx) * 13 / 1000, 2)
                     + Math.Pow(double.Parse(hy) * 13 / 1000, 2)
                     + Math.Pow(double.Parse(hz) * 13 / 1000, 2)), 2).ToString("f3"));
            }
        }

        private void ReadDataThread()
        {
            while (ReadDataThreadRuning)
            {
                try
                {
                    // Waits in one-second steps; the running flag is not checked here, so a close
                    // during a pause takes effect only after the pause ends.
                    while (DataProcessorContext.AutoReadPause == true)
                    {
                        Thread.Sleep(1000);
                    }

                    string mode = deviceModel.GetDeviceData("MODE");
                    if (!string.IsNullOrEmpty(mode))
                    {
                        if (mode.Equals("1"))
                        {
                            int addr = int.Parse(deviceModel.GetAddr());
                            ByteArrayConvert.HexStringToByteArray(addr.ToString("X2"));
                            // Address 1 gives "01 03 00 D0 00 0F", a function-3 read of 15
                            // registers starting at 0xD0.
                            var data = ByteArrayConvert.HexStringToByteArray(addr.ToString("X2") + " 03 00 D0 00 0F");
                            var crc = Melvolin.Framework.Core.Modular.Sensor.Utils.Modbus16Utils.GetCrc16(data);
                            var list = data.ToList();
                            // The CRC bytes go after the payload to form the complete frame.
                            list.AddRange(crc);
                            deviceModel.SendProtocolData(list.ToArray(), DataProcessorContext.AutoReadInterval);
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        // No MODE value is stored yet, so the query is repeated every half second
                        // until the device answers.
                        byte[] data = Encoding.Default.GetBytes("AT+MODE=?\r\n");
                        deviceModel.SendProtocolData(data.ToArray(), -1);
                        Thread.Sleep(500);
                    }

                    ReadSerialNumberReg(deviceModel);
                }
                catch (Exception)
                {
                    // Any failure, such as an unparsable address, waits one interval and then the
                    // loop retries.
                    Thread.Sleep(DataProcessorContext.AutoReadInterval);
                }
            }

        }
        private void ReadSerialNumberReg(DeviceModel deviceModel)
        {
            // Requests go out only when neither start register is stored. Reads of three registers
            // at 127 (0x7F) and 130 (0x82) cover 7F to 84; a missing ADDR makes byte.Parse throw
            // into the loop's catch.
            if (deviceModel.GetDeviceData("7F") == null && deviceModel.GetDeviceData("82") == null)
            {
                deviceModel.SendProtocolData(Melvolin.Framework.Core.Modular.Sensor.Utils.Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 127, 3), -1);
                deviceModel.SendProtocolData(Melvolin.Framework.Core.Modular.Sensor.Utils.Modbus16Utils.GetRead(byte.Parse(deviceModel.GetDeviceData("ADDR")), 130, 3), -1);
            }
        }
    }
}
