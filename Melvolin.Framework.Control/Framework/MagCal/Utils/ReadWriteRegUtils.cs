/*
 * Builds register read and write frames for a sensor, in Modbus form or the device's own five-byte
 * serial form, and passes them to the device model to send. Modbus frames need the device's stored
 * "ADDR" byte as the slave address. A write can add unlock and save frames around the register
 * write.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
namespace Melvolin.Framework.MagCal.Utils
{
    public static class ReadWriteRegUtils
    {
        /// <summary>
        /// Only sends the read request and returns a status, not the register value: -1 when Modbus
        /// has no stored "ADDR", 0 when building or sending throws, and 1 otherwise.
        /// </summary>
        public static int ReadReg(DeviceModel deviceModel, ZalneTecProtocol Protocol, ushort Addr, string strDescribe)
        {
            try
            {
                byte[] readBytes;
                // Any protocol other than Modbus (SDMODBUS) falls through to the device's own serial frame,
                // with the register address sent low byte first.
                if (Protocol == ZalneTecProtocol.SDMODBUS)
                {
                    // Without a slave address no Modbus frame can be built, so nothing is sent.
                    if (deviceModel.GetDeviceDataToByte("ADDR", out byte ADDR))
                    {
                        //Modbus协议
                        readBytes = Modbus16Utils.GetRead(ADDR, Addr, 4);
                    }
                    else
                        return -1;
                }
                else
                {
                    //移远协议
                    readBytes = new byte[] { 0xFF, 0xAA, 0x27, (byte)Addr, (byte)(Addr >> 8)};
                }
                //发送读传感器数据
                deviceModel.SendProtocolData(readBytes, -1);
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        

        /// <summary>
        /// Frames go out in the order unlock, write, save, and exceptions from sending reach the
        /// caller. In the serial form the value goes low byte first, so 0x1234 is sent as 0x34,
        /// 0x12.
        /// </summary>
        public static bool WriteReg(DeviceModel deviceModel, ZalneTecProtocol Protocol, byte reg, short value, bool isSave, string strDescribe, bool isUnlock = false)
        {

            List<byte[]> list = new List<byte[]>();


            if (Protocol == ZalneTecProtocol.SDMODBUS)
            {
                // If "ADDR" can't be read, the list stays empty, nothing is sent and the method
                // still returns true.
                if (deviceModel.GetDeviceDataToByte("ADDR", out byte ADDR))
                {
                    //解锁
                    if (isUnlock)
                    {
                        list.Add(Modbus16Utils.GetWrite(ADDR, 105, 0xB588));
                    }
                    //Modbus协议
                    list.Add(Modbus16Utils.GetWrite(ADDR, reg, value));
                    //保存
                    if (isSave)
                    {
                        list.Add(Modbus16Utils.GetWrite(ADDR, 0, 0));
                    }
                }

            }
            else
            {
                //移远协议
                //解锁
                if (isUnlock)
                {
                    list.Add(new byte[] { 0xFF, 0xAA, 0x69, 0x88, 0xB5 });
                }
                //写寄存器
                list.Add(new byte[] { 0xFF, 0xAA, reg, (byte)value, (byte)(value >> 8) });
                //保存
                if (isSave)
                {
                    list.Add(new byte[] { 0xFF, 0xAA, 0x00, 0x00, 0x00 });
                }
            }
            for (int j = 0; j < list.Count; j++)
            {
                //发送写协议数据
                deviceModel.SendProtocolData(list[j], -1);
                // The 50 ms pause spaces out the frames so they are not sent back to back.
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }





    }

}
