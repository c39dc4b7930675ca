/*
 * Polls a device with request and reply only. SendData sends the request, waits a baud-derived
 * delay, finds the matching reply and stores each register as a signed value. Keys are hex
 * register addresses counting up from the start address in request bytes 2–3, and register bytes
 * exclude the reply's three leading and two trailing bytes.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Linq;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 甲源 ME02 485接口
    /// </summary>
    public class JY_ME02_485ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// Unsolicited data is dropped, so values arrive only through SendData.
        /// </summary>
        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
          
        }


        /// <summary>
        /// 发送数据并且下个数据发送需要设置延时时间
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="deviceModel"></param>
        /// <param name="delay">延迟时间 单位MS</param>
        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            // The delay argument is ignored; the wait always comes from GetBaudAutoDelay.
            deviceModel.SendData(sendData, out byte[] returnData, true, SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate));
            if (sendData != null && returnData != null)
            {
                // The 7-byte minimum is tested on the whole reply, not on the frame FindModbus
                // extracted.
                if (Modbus16Utils.FindModbus(sendData, returnData, out byte[] modbus) && returnData.Length >= 7)
                {
                    returnData = modbus;
                    int start = (sendData[2] << 8) + sendData[3];
                    byte[] registers = returnData.Skip(3).Take(returnData.Length - 5).ToArray();
                    for (int i = 0; registers != null && i < registers.Length - 1; i += 2)
                    {
                        string addr = string.Format("{0:X2}", start++);
                        string value = ((short)((registers[i] << 8) + registers[i + 1])).ToString() ?? "";
                        deviceModel.SetDeviceData(addr, value);
                    }
                }
            }
        }

        public void SetConfig(object config)
        {
           
        }
    }
}
