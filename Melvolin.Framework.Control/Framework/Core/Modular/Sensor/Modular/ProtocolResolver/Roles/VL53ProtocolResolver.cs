/*
 * Reads a VL53 laser sensor in two ways and stores the results as device data keyed "34", "35",
 * "36" and "STATUS". PassiveReceiveData gathers text into a buffer kept between calls. It parses
 * one frame that starts at "State" and ends at "mm\r\n", taking distance, alarm and state values
 * from its lines. SendData instead polls registers over Modbus and stores them under hex
 * addresses. Both paths finish by turning the stored "35" value into a normal or exception message
 * for STATUS.
 */
using System;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles
{
    /// <summary>
    /// 激光传感器VL53协议的解析器
    /// </summary>
    public class VL53ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// Keeps received text across calls until a frame with both markers is present; when either
        /// marker is missing, the text is left whole.
        /// </summary>
        private string dataBuffer = "";

        /// <summary>
        /// STATUS stores the ToString result of one of these two Lang objects, chosen by whether
        /// "35" equals "0".
        /// </summary>
        private Lang DataNormalTips = new Lang()
        {
            ZHCN = "数据正常",
            EN = "Data is normal",
        };

        private Lang DataExceptionTips = new Lang()
        {
            ZHCN = "数据异常",
            EN = "Data exception",
        };

        public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
        {
            // 将接收到的数据添加到缓冲区
            dataBuffer += System.Text.Encoding.Default.GetString(data);
            // 尝试找到完整的上行数据
            string startMarker = "State";
            // The frame ends at the distance unit, so the d: value is stored without "mm", and
            // endIndex + 4 skips the marker itself.
            string endMarker = "mm\r\n";
            int startIndex = dataBuffer.IndexOf(startMarker);
            // Both searches start at the beginning, so only the first frame is handled per call;
            // further complete frames stay buffered until more data arrives.
            int endIndex = dataBuffer.IndexOf(endMarker);

            if (startIndex != -1 && endIndex != -1 && endIndex > startIndex)
            {
                string fullResponse = dataBuffer.Substring(startIndex, endIndex - startIndex);
                // 处理完整响应
                string[] fullResponseArr = fullResponse.Split('\r', '\n');
                // Splitting on both CR and LF leaves empty pieces between them, so three pieces
                // means at least one line break, e.g. "State;0\r\nd:120" gives three. Shorter
                // frames are removed without parsing.
                if (fullResponseArr.Length >= 3)
                {
                    try
                    {
                        foreach (var fullResponseParam in fullResponseArr)
                        {
                            string[] fullResponseParamArr = fullResponseParam.Split(':');
                            if (fullResponseParam.StartsWith("d:"))
                            {
                                // Takes the text between the first and second colon, e.g. "d:120"
                                // stores "120".
                                deviceModel.SetDeviceData("34", fullResponseParamArr[1]);
                            }
                            else if (fullResponseParam.StartsWith("Alarm:"))
                            {
                                deviceModel.SetDeviceData("36", fullResponseParamArr[1]);
                            }
                            else if (fullResponseParam.StartsWith("State"))
                            {
                                string[] array = fullResponseParam.Split(';');
                                if (array.Length >= 2)
                                {
                                    // The state is the text after the first ';' up to the first
                                    // space or comma, e.g. "State;0,ok" stores "0".
                                    deviceModel.SetDeviceData("35", array[1].Split(new char[] { ' ', ',', ' ' })[0]);
                                }
                                // Reads back the stored value, so when this frame had no ';' part,
                                // the state from an earlier frame or from SendData sets STATUS.
                                string state = deviceModel.GetDeviceData("35");
                                if (!string.IsNullOrEmpty(state))
                                {
                                    deviceModel.SetDeviceData("STATUS", state.Equals("0") ? DataNormalTips.ToString() : DataExceptionTips.ToString());
                                }
                            }
                        }
                    }
                    catch
                    {
                        // A frame that throws is still consumed, and keys set before the failure
                        // keep their new values.
                        dataBuffer = dataBuffer.Substring(endIndex + 4); // 清除缓冲区中已处理的数据
                        return;
                    }
                }

                dataBuffer = dataBuffer.Substring(endIndex + 4); // 清除缓冲区中已处理的数据
            }
            else if (startIndex != -1 && endIndex != -1 && endIndex < startIndex)
            {
                // Only the leftover text before startIndex is dropped; the start of the next
                // frame is kept.
                dataBuffer = dataBuffer.Substring(startIndex); // 不完整的数据
            }
        }

        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            // Any delay below 1, including the default -1 and 0, uses the baud-rate wait.
            if (delay < 1)
            {
                delay = SerialPortUtils.GetBaudAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
            }

            byte[] returnData;
            deviceModel.SendData(sendData, out returnData, true, delay, 1);
            byte[] modbus;
            // FindModbus runs before the length check and supplies the matched frame, which then
            // replaces the raw reply.
            if (sendData != null && returnData != null && Modbus16Utils.FindModbus(sendData, returnData, out modbus) && returnData.Length >= 7)
            {
                returnData = modbus;
                // With a start address of 0x0034, three registers land on keys "34", "35" and
                // "36", the same keys the text parser uses.
                int startAddress = (sendData[2] << 8 | sendData[3]);
                byte[] registers = returnData.Skip(3).Take(returnData.Length - 5).ToArray();
                if (registers != null)
                {
                    for (int i = 0; i < registers.Length - 1; i+= 2)
                    {
                        string registerAddress = string.Format("{0:X2}", startAddress++);
                        string registerValue = ((short)(registers[i] << 8 | registers[i + 1])).ToString()??"";
                        deviceModel.SetDeviceData(registerAddress, registerValue);
                    }
                }
            }

            // STATUS is refreshed after every send, even when no reply matched, from whatever "35"
            // currently holds.
            string state = deviceModel.GetDeviceData("35");
            if (!string.IsNullOrEmpty(state))
            {
                deviceModel.SetDeviceData("STATUS", state.Equals("0") ? DataNormalTips.ToString() : DataExceptionTips.ToString());
            }
        }

        public void SetConfig(object config)
        {

        }
    }
}
