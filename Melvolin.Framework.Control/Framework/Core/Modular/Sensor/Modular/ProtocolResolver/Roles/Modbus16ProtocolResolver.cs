/*
 * Sends a Modbus request through the device model and, when a matching reply comes back, stores
 * each returned 16-bit register under its hex address. Unsolicited data is not parsed, and
 * configuration is ignored.
 */
using System;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Linq;
using System.IO.Ports;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// Modbus16的协议解析器
    /// </summary>
    public class Modbus16ProtocolResolver : IProtocolResolver
    {
        public void PassiveReceiveData(byte[] data, DeviceModel baseDevice)
        {

        }

        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            try
            {
                // Only the default -1 selects the baud-derived wait; 0 or any other value is
                // passed through as given.
                if (delay == -1)
                {
                    delay = SerialPortUtils.GetModbusAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
                }

                byte[] returnData;
                deviceModel.SendData(sendData, out returnData, true, delay, 1);
                byte[] modbus;
                if (sendData != null && returnData != null && returnData.Length >= 7 && Modbus16Utils.FindModbus(sendData, returnData, out modbus))
                {
                    // The start address is taken from request bytes 2 and 3, high byte first, and
                    // each following register gets the next address. Keys are hex with at least
                    // two digits, so 0x0034 gives "34" and 0x0100 gives "100".
                    int startAddress = (sendData[2] << 8 | sendData[3]);
                    // Drops the three leading bytes and the two trailing bytes, so a 9-byte frame
                    // yields 4 bytes, that is two registers.
                    byte[] registers = modbus.Skip(3).Take(modbus.Length - 5).ToArray();
                    if (registers != null)
                    {
                        for (int i = 0; i < registers.Length - 1; i += 2)
                        {
                            string registerAddress = string.Format("{0:X2}", startAddress++);
                            // Bytes are combined high first and read as signed, so FF FE stores
                            // "-2"; an odd last byte is left out by the loop bound.
                            string registerValue = ((short)(registers[i] << 8 | registers[i + 1])).ToString() ?? "";
                            deviceModel.SetDeviceData(registerAddress, registerValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is printed and swallowed, so registers already stored stay set.
                Console.WriteLine("error:" + ex.Message);
            }
        }

        public void SetConfig(object config)
        {

        }
    }
}
