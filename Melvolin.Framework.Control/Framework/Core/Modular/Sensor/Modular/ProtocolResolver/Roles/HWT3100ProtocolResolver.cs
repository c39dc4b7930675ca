/*
 * Parses a sensor's serial traffic into string values on a DeviceModel. PassiveReceiveData buffers
 * text across calls and cuts out complete CRLF-ended lines. It maps four-field lines to scaled
 * HX/HY/HZ, a magnitude HM and angle keys, and stores "+KEY=" replies under their key. SendData
 * sends a request and writes each 16-bit register of the reply under its hex address. The raw keys
 * "DB", "DC" and "DD" used by line parsing have the same form, so a register read at those
 * addresses and a streamed line overwrite each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 协议解析器
    /// </summary>
    public class HWT3100ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// 数据缓存
        /// </summary>
        private string dataBuffer = "";

        private string lastdataBuffer = "";
        //数据解包
        private List<byte> TempDataBufferArr = new List<byte>();

        /// <summary>
        /// Each call may handle zero, one or several lines, and leaves any trailing partial line in
        /// dataBuffer for the next call.
        /// </summary>
        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            // The bytes are decoded with Encoding.Default and appended, so a line split over two
            // reads is joined before any parsing.
            dataBuffer += lastdataBuffer+Encoding.Default.GetString(data);
            int indexOfEndChar = dataBuffer.IndexOf("\r\n");

            //解包逻辑：
            while (indexOfEndChar >= 0)
            {
                try
                {
                    //开始解包
                    string splitBuff = dataBuffer.Substring(0, indexOfEndChar);
                    // The line and its CRLF are removed before parsing. A line that throws inside
                    // the try is therefore dropped rather than retried, and the loop still moves
                    // on to the next line.
                    dataBuffer = dataBuffer.Substring(indexOfEndChar + 2); // 跳过\r\n
                    string hx = "";
                    string hy = "";
                    string hz = "";
                    // A data line needs exactly four comma-separated "name:value" fields, and only
                    // the text after each colon is used. Lines with any other field count go
                    // straight to the reply checks below.
                    string[] aDatas = splitBuff.Split(',');
                    if (aDatas.Length == 4)
                    {
                        string[] strHx = aDatas[0].Split(':');
                        if (strHx.Length == 2)
                        {
                            deviceModel.SetDeviceData("DB",strHx[1]);
                            // The raw value is kept under "DB" and scaled by 13/100; for example,
                            // raw 300 gives HX "39".
                            hx = (double.Parse(deviceModel.GetDeviceData("DB"))*13/100).ToString();
                            deviceModel.SetDeviceData(ZalneTecKey.HX, hx);
                        }
                        string[] strHy = aDatas[1].Split(':');
                        if (strHy.Length == 2)
                        {
                            deviceModel.SetDeviceData("DC", strHy[1]);
                            hy = (double.Parse(deviceModel.GetDeviceData("DC")) * 13 / 100).ToString();
                            deviceModel.SetDeviceData(ZalneTecKey.HY, hy);
                        }
                        string[] strHz = aDatas[2].Split(':');
                       
                        if (strHz.Length == 2)
                        {
                            deviceModel.SetDeviceData("DD", strHz[1]);
                            hz = (double.Parse(deviceModel.GetDeviceData("DD")) * 13 / 100).ToString();
                            deviceModel.SetDeviceData(ZalneTecKey.HZ, hz);
                        }
                        string[] strAngleZ = aDatas[3].Split(':');
                        if (strAngleZ.Length == 2)
                        {
                            deviceModel.SetDeviceData(ZalneTecKey.AngleX, "0");
                            deviceModel.SetDeviceData(ZalneTecKey.AngleY, "0");
                            // The fourth value is stored unscaled as AngleZ, and AngleX and AngleY
                            // are set to "0" on every such line.
                            deviceModel.SetDeviceData(ZalneTecKey.AngleZ, strAngleZ[1]);
                        }
                        // hx, hy and hz start as empty strings. If one of those fields had no
                        // colon, the parse below receives "" and throws, and the catch drops the
                        // rest of this line, including the reply checks.
                        if(hx != null && hy != null && hz != null)
                        {
                            // HM is the vector length, rounded to two decimals and then printed
                            // with three. For example, hx 39, hy 52 and hz 0 give sqrt(1521+2704)
                            // = 65, stored as "65.000".
                            deviceModel.SetDeviceData(ZalneTecKey.HM, Math.Round(Math.Sqrt(Math.Pow(double.Parse(hx), 2) + Math.Pow(double.Parse(hy), 2) + Math.Pow(double.Parse(hz), 2)), 2).ToString("f3"));
                        }
                       
                    }
                    // Replies are found by substring, whether or not the line also parsed as data.
                    // Everything after "KEY=" is stored, so "+UART=9600" sets "UART" to "9600".
                    if (splitBuff.Contains("+UART="))
                    {
                        string uart = splitBuff.Substring(splitBuff.IndexOf("UART=") + 5);
                        deviceModel.SetDeviceData("UART", uart);
                    }
                    if (splitBuff.Contains("+MODE="))
                    {
                        string value = splitBuff.Substring(splitBuff.IndexOf("MODE=") + 5);
                        deviceModel.SetDeviceData("MODE", value);
                    }
                    if (splitBuff.Contains("+ID="))
                    {
                        string value = splitBuff.Substring(splitBuff.IndexOf("ID=") + 3);
                        deviceModel.SetDeviceData("ID", value);
                    }
                    if (splitBuff.Contains("+PRATE="))
                    {
                        string value = splitBuff.Substring(splitBuff.IndexOf("PRATE=") + 6);
                        deviceModel.SetDeviceData("PRATE", value);
                    }
                    if (splitBuff.Contains("+FILT="))
                    {
                        string value = splitBuff.Substring(splitBuff.IndexOf("FILT=") + 5);
                        deviceModel.SetDeviceData("FILT", value);
                    }
                }
                catch (Exception)
                {

                }
                // 查找下一个数据包
                indexOfEndChar = dataBuffer.IndexOf("\r\n");
            }
        }

        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            try
            {
                if (delay == -1)
                {
                    // A delay of -1 means the wait is derived from the port's baud rate; any other
                    // value is passed on unchanged.
                    delay = SerialPortUtils.GetModbusAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
                }
                deviceModel.SendData(sendData, out byte[] returnData, true, delay, 1);
                // Replies shorter than seven bytes are ignored. FindModbus must also match the
                // reply to this request before any register is written.
                if (sendData != null && returnData != null && returnData.Length >= 7)
                {
                    if (Modbus16Utils.FindModbus(sendData, returnData, out byte[] modbus))
                    {
                        int startAddress = (sendData[2] << 8 | sendData[3]);//起始地址
                        // The three Modbus header bytes and the two trailing CRC bytes are
                        // dropped, leaving two bytes per register. The loop bound skips a trailing
                        // odd byte.
                        byte[] registers = modbus.Skip(3).Take(modbus.Length - 3 - 2).ToArray();//根据数据包截取真实的寄存器值
                        for (int i = 0; registers != null && i < registers.Length - 1; i += 2)
                        {
                            //设置DeviceModel的寄存器数据
                            string hex = string.Format("{0:X2}", startAddress++);
                            // Each pair is read big-endian as a signed 16-bit value. With start
                            // 0x30 and data 01 2C FF FF, key "30" gets "300" and key "31" gets
                            // "-1".
                            string data = ((Int16)(registers[i] << 8 | registers[i + 1]))+"";
                            deviceModel.SetDeviceData(hex, data);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only printed to the console; the caller gets no signal, and registers
                // already written stay set.
                Console.WriteLine("error:" + ex.Message);
            }
        }

        public void SetConfig(object config)
        {
        
        }


    }
}
