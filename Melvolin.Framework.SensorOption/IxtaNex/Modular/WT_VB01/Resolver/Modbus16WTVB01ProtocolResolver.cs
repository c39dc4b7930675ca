/*
 * Turns bytes from a device into named readings on a DeviceModel, both for streamed data and for
 * replies to explicit requests. PassiveReceiveData acts only on devices marked HighMode "1". It
 * cuts the stream into CRC-checked function-3 frames with getData, whose unconsumed bytes persist
 * in TempDataList between calls. It then stores each frame's three signed values. SendData sends a
 * request, matches the reply and stores each register under its hex number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.IxtaNex.Modular.WT_VB01.Resolver
{
    public class Modbus16WTVB01ProtocolResolver : IProtocolResolver
    {
        /// <summary>
        /// Bytes not yet consumed into a frame; kept across calls so that a frame split over two
        /// reads is completed on the next one.
        /// </summary>
        private List<byte> TempDataList = new List<byte>();

        /// <summary>
        /// Start of the current rate window. After at least 2000 ms, the frames per second are
        /// printed and the window resets; for example, 250 frames in 2500 ms prints 100.
        /// </summary>
        private DateTime TempStartTime = DateTime.Now;

        private int UnitTimesCount;

        public void PassiveReceiveData(byte[] data, DeviceModel baseDevice)
        {
            // Streamed data is ignored unless the searcher marked the device as high mode.
            if (baseDevice.GetDeviceData("HighMode") != "1")
            {
                return;
            }

            List<byte[]> DataList;
            // Passing 0xFF turns off the address check in getData, so frames from any address are
            // accepted.
            int frameCount = getData(data, out DataList, byte.MaxValue);
            if (frameCount <= 0)
            {
                return;
            }

            UnitTimesCount += DataList.Count;
            double totalMilliseconds = (DateTime.Now - TempStartTime).TotalMilliseconds;
            if (totalMilliseconds >= 2000.0)
            {
                Console.WriteLine("每秒 {0} 条,间隔={1}毫秒", UnitTimesCount * 1000 / totalMilliseconds, 0);
                UnitTimesCount = 0;
                TempStartTime = DateTime.Now;
            }

            foreach (byte[] item in DataList)
            {
                byte reg = 61;
                // Only frames carrying 6 data bytes, which is three registers, are used; all
                // others are skipped.
                if (item[2] != 6)
                {
                    continue;
                }

                int num = 0;
                for (int i = 0; i < item[2] / 2; i++)
                {
                    int offset = 3 + i * 2;
                    string str = string.Format("{0:X2}", reg++);
                    string value = "";
                    // Each value is big-endian and signed, so the bytes FF 38 give -200.
                    value = ((short)((item[offset] << 8) | item[offset + 1])).ToString() ?? "";
                    // The value's position picks its key: the first, second and third values are
                    // stored under "41", "42" and "43".
                    switch (num)
                    {
                        case 0:
                            str = string.Format("{0:X2}", 65);
                            break;
                        case 1:
                            str = string.Format("{0:X2}", 66);
                            break;
                        case 2:
                            str = string.Format("{0:X2}", 67);
                            break;
                        case 3:
                            str = string.Format("{0:X2}", 61);
                            break;
                        case 4:
                            str = string.Format("{0:X2}", 62);
                            break;
                        case 5:
                            str = string.Format("{0:X2}", 63);
                            break;
                    }

                    num++;
                    if (num < 7)
                    {
                        baseDevice.SetDeviceData(str, value);
                    }
                }
            }
        }

        /// <summary>
        /// After each byte is appended, checks whether the buffer front starts a frame: the address
        /// must match DeviceId unless DeviceId is 0xFF, and the function code must be 3. A complete
        /// frame whose CRC passes is copied out and removed; any failed check drops one front byte
        /// so the scan resynchronises. Returns the number of frames found in this call.
        /// </summary>
        private int getData(byte[] AccpetBytes, out List<byte[]> DataList, byte DeviceId)
        {
            DataList = new List<byte[]>();
            foreach (byte item in AccpetBytes)
            {
                TempDataList.Add(item);
                if (TempDataList[0] != DeviceId && DeviceId != byte.MaxValue)
                {
                    TempDataList.RemoveAt(0);
                    continue;
                }

                if (TempDataList.Count <= 2)
                {
                    continue;
                }

                if (TempDataList[1] != 3 && TempDataList[1] != 6)
                {
                    TempDataList.RemoveAt(0);
                    continue;
                }

                if (TempDataList[1] == 3)
                {
                    // Rejects byte counts above 250, keeping the total frame length within 255.
                    if (TempDataList[2] + 5 > 255)
                    {
                        TempDataList.RemoveAt(0);
                        continue;
                    }
                }
                else
                {
                    TempDataList.RemoveAt(0);
                    continue;
                }

                if (TempDataList.Count < 5)
                {
                    continue;
                }

                // For example, a byte count of 6 gives an 11-byte frame: address, function, count,
                // six data bytes and two CRC bytes.
                int frameLength = TempDataList[2] + 5;
                if (TempDataList.Count < frameLength)
                {
                    continue;
                }

                byte[] frame = new byte[frameLength];
                for (int i = 0; i < frameLength; i++)
                {
                    frame[i] = TempDataList[i];
                }

                if (frame[1] == 3)
                {
                    if (Modbus16Utils.CheckModbusCrc16(frame))
                    {
                        DataList.Add(frame);
                        if (TempDataList.Count == frameLength)
                        {
                            TempDataList.Clear();
                        }
                        else
                        {
                            TempDataList.RemoveRange(0, frameLength);
                        }
                    }
                    else
                    {
                        TempDataList.RemoveAt(0);
                    }
                }
                else
                {
                    TempDataList.RemoveAt(0);
                }
            }

            // Trims leading bytes that cannot begin a frame, so the buffer carried to the next
            // call starts at a plausible header; up to two bytes are kept, since they may be the
            // start of the next frame.
            while (TempDataList.Count > 2 && ((TempDataList[0] != DeviceId && DeviceId != byte.MaxValue) ||
                                              TempDataList[1] != 3 || TempDataList[2] + 5 > 255))
            {
                TempDataList.RemoveAt(0);
            }

            return DataList.Count;
        }

        /// <summary>
        /// A delay of -1 means the wait is derived from the connection's baud rate. Nothing is
        /// stored unless the reply is at least 7 bytes and FindModbus matches it to the request.
        /// </summary>
        public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
        {
            try
            {
                if (delay == -1)
                {
                    delay =
                        SerialPortUtils.GetModbusAutoDelay(deviceModel.CoreConnect.Config.SerialPortConfig.BaudRate);
                }

                deviceModel.SendData(sendData, out var AccpetBytes, true, delay, 1);
                if (sendData == null || AccpetBytes == null || AccpetBytes.Length < 7 ||
                    !Modbus16Utils.FindModbus(sendData, AccpetBytes, out var modbus))
                {
                    return;
                }

                // The first key is the start register taken from request bytes 2 and 3; each
                // following byte pair takes the next register, so reading two registers from
                // 0x0034 stores keys "34" and "35".
                int reg = (sendData[2] << 8) | sendData[3];
                byte[] resultBytes = (from b in modbus.Skip(3).Take(modbus.Length - 5)
                    select b).ToArray();
                // When the reply's byte count is 46, the keys start at 0x30 instead of the
                // requested register.
                if (modbus[2] == 46)
                {
                    reg = 48;
                }
                for (int i = 0; resultBytes != null && i < resultBytes.Length - 1; i += 2)
                {
                    string address = $"{reg++:X2}";
                    string value = ((short)((resultBytes[i] << 8) | resultBytes[i + 1])).ToString() ?? "";
                    deviceModel.SetDeviceData(address, value);
                }
            }
            catch (Exception ex)
            {
                // Any exception is printed to the console and not rethrown, so the caller gets no
                // error signal.
                Console.WriteLine("error:" + ex.Message);
            }
        }

        /// <summary>
        /// The config object is ignored.
        /// </summary>
        public void SetConfig(object config)
        {
        }
    }
}
