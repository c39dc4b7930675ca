/*
 * Handles a device whose values arrive as unsolicited 8-byte messages with a CRC. SendData only
 * transmits and does not decode any reply.
 */
using System;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    internal class ShiNeiDingWei_DingzhiProtocolResolver : IProtocolResolver
    {
        public void PassiveReceiveData(byte[] data, DeviceModel baseDevice)
        {
            // Only a whole 8-byte message is parsed. Nothing is buffered, so a message split
            // across calls is lost, and a CRC failure drops it.
            if (data != null && data.Length == 8)
            {
                if (!Modbus16Utils.CheckModbusCrc16(data))
                {
                    return;
                }
                // Byte 0 0x01 and byte 3 0x10 give the key "S01.L10". Bytes 4–5 form a big-endian
                // signed value.
                string key = "S" + data[0].ToString("X2")+".L"+ data[3].ToString("X2");
                Int16 value = (Int16)((data[4] << 8) + data[5]);
                baseDevice.SetDeviceData(key, value + "");
            }
        }
        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {

             // The reply is read into returnData but then discarded.
             deviceModel.SendData(sendData, out byte[] returnData, true, SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate));


        }



        public void SetConfig(object config)
        {

        }
    
    }


}
