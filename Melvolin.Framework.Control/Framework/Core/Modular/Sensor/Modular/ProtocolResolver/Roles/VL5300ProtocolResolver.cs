/*
 * Reads a sensor two ways. PassiveReceiveData collects unsolicited text, splits it into
 * CRLF-terminated lines and stores three comma-separated fields. SendData decodes a polled
 * register reply, keyed by hex register address, then turns register "35" into a STATUS message.
 * Incomplete text stays in the string buffer between calls.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using System.Linq;
using Melvolin.Framework.Core.Utils;
using System;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// VL5300传感器 485接口
    /// </summary>
    public class VL5300ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// 主动上报解析器
        /// </summary>
        private string ActiveStringDataBuffer = "";
        private List<byte> ActiveByteDataBuffer = new List<byte>();
        /// <summary>
        /// These two texts are written to STATUS: normal when register "35" reads "0", exception
        /// otherwise.
        /// </summary>
        private Lang DataNormalTips = new Lang() { ZHCN = "数据正常", EN = "Data is normal" };
        private Lang DataExceptionTips = new Lang() { ZHCN = "数据异常", EN = "Data exception" };
        /// <summary>
        /// 被动接收解析数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="deviceModel"></param>
        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            // Appended text waits here until a CRLF arrives, so a line split across calls is
            // joined first.
            ActiveStringDataBuffer += ByteArrayConvert.ByteArrayToString(data);
            int endIdx = ActiveStringDataBuffer.IndexOf("\r\n");
            while (endIdx >= 0)
            {
                try
                {
                    string line = ActiveStringDataBuffer.Substring(0, endIdx);
                    // The line and its CRLF are removed before parsing, so a line that fails to
                    // parse is dropped rather than retried.
                    ActiveStringDataBuffer = ActiveStringDataBuffer.Substring(endIdx + 2);
                    string[] fields = line.Split(',');
                    // Only lines with exactly three fields are used, and fields are matched by
                    // position, not by name. Each field must split on ':' into two parts;
                    // otherwise it is skipped.
                    if (fields.Length == 3)
                    {
                        string[] temps = fields[0].Split(':');
                        if (temps.Length == 2)
                        {
                            // Only spaces are trimmed and "mm" is removed, so " 120mm" is stored
                            // as "120".
                            string distance = temps[1].Trim(' ').Replace("mm", "");
                            deviceModel.SetDeviceData("34", distance);
                        }
                        string[] steps = fields[1].Split(':');
                        if (steps.Length == 2)
                        {
                            string status = steps[1].Trim(' ');
                            deviceModel.SetDeviceData("6F", status);
                        }
                        string[] bats = fields[2].Split(':');
                        if (bats.Length == 2)
                        {
                            string status = bats[1].Trim(' ');
                            deviceModel.SetDeviceData("6E", status);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                // Any exception for a line is swallowed and the loop moves on to the next line.
                endIdx = ActiveStringDataBuffer.IndexOf("\r\n");
            }
        }

        /// <summary>
        /// 发送数据并且下个数据发送需要设置延时时间
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="deviceModel"></param>
        /// <param name="delay">延迟时间 单位MS</param>
        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            // The delay argument is ignored; the wait comes from GetBaudAutoDelay.
            deviceModel.SendData(sendData, out byte[] returnData, true, SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate));
            if (sendData != null && returnData != null)
            {
                // The 7-byte minimum applies to the raw reply. Register bytes exclude three
                // leading and two trailing bytes, and keys start at the big-endian address in
                // request bytes 2–3.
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
            //数据正常判断

            string status = deviceModel.GetDeviceData("35");
            // Register "35" is read from stored data after decoding, so it may come from an
            // earlier reply. An empty value leaves STATUS unchanged.
            if (!string.IsNullOrEmpty(status))
            {
                deviceModel.SetDeviceData("STATUS", status.Equals("0") ? DataNormalTips.ToString() : DataExceptionTips.ToString());
            }
        }

        public void SetConfig(object config)
        {

        }
    }
}
