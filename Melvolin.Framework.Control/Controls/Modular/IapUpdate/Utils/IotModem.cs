/*
 * Drives a firmware upgrade over a serial port using text markers. The DataReceived handler
 * collects the device's replies into a locked queue, and each wait loop drains that queue every
 * 100 ms, accumulating bytes until a marker string appears or a deadline passes. IsWaiteStart
 * waits for "upgrade ready". YmodemUploadFile announces size and CRC, waits for "upgrade receive
 * ready", sends the raw file and then waits for the device's verdict. Progress and status go to
 * the RunIndex callback, with -1 as the index whenever status text is passed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Controls.Modular.IapUpdate.Constant;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Controls.Modular.IapUpdate.Utils
{
    public class IotModem
    {
        public delegate void Run(int Index, string TipMsg);
        public Run RunIndex;
        public SerialPort serialPort = new SerialPort();
        Queue<byte[]> AcceptQueue = new Queue<byte[]>();

        /// <summary>
        /// Only the port name is taken from the given SerialPort; this class configures its own
        /// instance with 8N1 framing, the given baud rate, 15-second read and write timeouts, and a
        /// handler for incoming data.
        /// </summary>
        public IotModem(SerialPort serialPort, int lBaud, Run run)
        {
            RunIndex = run;
            this.serialPort.PortName = serialPort.PortName;
            this.serialPort.BaudRate = lBaud;
            this.serialPort.ReadTimeout = 15 * 1000;
            this.serialPort.WriteTimeout = 15 * 1000;
            this.serialPort.DataBits = 8;
            this.serialPort.StopBits = System.IO.Ports.StopBits.One;
            this.serialPort.Parity = Parity.None;
            this.serialPort.ReadBufferSize = 4096;
            this.serialPort.WriteBufferSize = 2048;
            this.serialPort.DtrEnable = false;
            this.serialPort.ReceivedBytesThreshold = 1;
            this.serialPort.DataReceived += SerialPort_DataReceived;
        }

        /// <summary>
        /// Runs on the SerialPort event thread while the wait loops dequeue on the caller's thread.
        /// The Queue is shared between the two under a lock on the Queue itself.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads only what is buffered when the event runs, so each queue entry is an arbitrary
            // slice of the stream and one device message can span several entries; consumers
            // concatenate entries before searching.
            int count = serialPort.BytesToRead;
            if (count > 0)
            {
                byte[] datas = new byte[count];
                serialPort.Read(datas, 0, count);
                lock (AcceptQueue) AcceptQueue.Enqueue(datas);
            }
        }

        /// <summary>
        /// 端口打开
        /// </summary>
        public bool IsOpen()
        {
            // Closes the port first if it is already open, so each call reopens it; a failure is
            // reported through RunIndex with index -1 and returns false.
            try
            {
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }

                serialPort.Open();

                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                RunIndex(-1, LapStrings.openFailedTips.ToString());
                return false;
            }

        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void ClosePort()
        {
            try
            {                     //关闭串口
                serialPort.Close();
            }
            catch (Exception)
            {
                RunIndex(-1, LapStrings.CloseUpgradeFailureTips.ToString());
            }
        }

        /// <summary>
        /// 休眠唤醒传感器
        /// </summary>
        public void WakeUpSensor()
        {
            byte[] wakeUpCmd;
            int count;
            bool result;
        }

        /// <summary>
        /// 是否有反馈
        /// </summary>
        bool IsReceived(out byte[] datas)
        {
            bool result = false;
            datas = new byte[0];
            int count;
            // The count is read once, so only chunks present at this moment are dequeued and
            // joined in arrival order; chunks queued meanwhile wait for the next call. With
            // nothing queued it returns false and an empty array.
            lock (AcceptQueue) count = AcceptQueue.Count;
            if (count > 0)
            {
                List<byte> datasList = new List<byte>();
                for (int l = 0; l < count; l++)
                {
                    lock (AcceptQueue) datasList.AddRange(AcceptQueue.Dequeue());

                }

                datas = datasList.ToArray();

                result = true;

            }

            return result;

        }

        string ByteToHex(byte[] datas)
        {
            StringBuilder str = new StringBuilder();

            foreach (var item in datas)
            {
                // Each byte becomes two uppercase hex digits and a space, e.g. {0x0A, 0xFF} gives
                // "0A FF ".
                str.Append(item.ToString("X2") + " ");
            }

            return str.ToString();
        }

        /// <summary>
        /// 重启命令
        /// </summary>
        /// <param name="sendByte"></param>
        public void Restart(byte[] sendByte)
        {
            // Writes the command bytes as given and logs them in hex; no reply is awaited here.
            serialPort.Write(sendByte, 0, sendByte.Length);//发送代码
            Console.WriteLine(ByteToHex(sendByte));
        }

        /// <summary>
        /// 等待启动
        /// </summary>
        public bool IsWaiteStart(DeviceModel deviceModel)
        {
            bool result = false;
            // Polls every 100 ms for up to 5 seconds, keeping all received bytes so a marker split
            // over several chunks is still found; exceptions are only logged and give false.
            DateTime endTime = DateTime.Now.AddMilliseconds(5000);
            string str = "upgrade ready";
            byte[] readyTips = Encoding.Default.GetBytes(str);
            try
            {
                List<byte> allData = new List<byte>();
                while (endTime > DateTime.Now)
                {
                    byte[] newByte;
                    if (IsReceived(out newByte))
                    {
                        allData.AddRange(newByte);

                        if (bolFindBytes(allData.ToArray(), readyTips))
                        {
                            result = true;
                            break;
                        }
                    }

                    Thread.Sleep(100);
                }


            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 判断相关字符
        /// </summary>
        bool bolFindBytes(byte[] sourceData, byte[] byteFinds)
        {
            // j counts consecutive matching bytes and resets to 0 on a mismatch; the result turns
            // true once j reaches byteFinds.Length - 1, so for the 13-byte "upgrade ready" twelve
            // matching bytes in a row suffice.
            bool result = false;
            int j = 0;
            for (int i = 0; i < sourceData.Length; i++)
            {
                if (byteFinds[j] == sourceData[i])
                {
                    j++;
                    if (j >= byteFinds.Length - 1)
                    {
                        result = true;
                        break;
                    }
                }
                else
                {
                    j = 0;
                }
            }

            return result;

        }

        /// <summary>
        /// 发送升级文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="test"></param>
        public bool YmodemUploadFile(string path, bool test = false)
        {
            //读取文件信息
            bool succeeded = false;
            byte[] fdatas = File.ReadAllBytes(path);
            // The wait allows 100 ms per whole kilobyte plus 5 seconds, e.g. 10240 bytes gives 10
            // * 100 + 5000 = 6000 ms.
            int timeOut = fdatas.Length / 1024 * 100 + 5000;
            // 计算crc
            byte[] crcs = Modbus16Utils.GetCrc16(fdatas);
            // 转成ushort
            ushort crc = (ushort)((crcs[0] << 8) | crcs[1]);
            // 设置文件信息
            string str = "AT+FILE=" +
                fdatas.Length.ToString() + "," +
                crc.ToString() + "\r\n";
            // The announcement carries length and CRC as decimal text, with crcs[0] taken as the
            // high byte, e.g. a 4096-byte file with CRC 0x1234 gives AT+FILE=4096,4660 followed by
            // CR LF.
            byte[] buffStr = Encoding.Default.GetBytes(str);
            // 传输文件信息
            serialPort.Write(buffStr, 0, buffStr.Length);
            string tips = "upgrade receive ready";
            byte[] readyTips = Encoding.Default.GetBytes(tips);
            DateTime endTime = DateTime.Now.AddMilliseconds(timeOut);
            List<byte> allData = new List<byte>();
            // Leftover queued data is dropped so the ready marker is searched only in later
            // replies.
            lock (AcceptQueue) AcceptQueue.Clear();
            while (endTime > DateTime.Now)
            {
                byte[] newByte;
                if (IsReceived(out newByte))
                {
                    allData.AddRange(newByte);

                    if (bolFindBytes(allData.ToArray(), readyTips))
                    {
                        succeeded = true;
                        break;
                    }
                }

                Thread.Sleep(100);
            }
            // Without the ready marker before the deadline, none of the file is sent.
            if (!succeeded) return succeeded;
            succeeded = false;
            allData.Clear();
            //读取文件并发送

            int index = 0;
            // The file goes out raw in chunks of up to 1024 bytes with no framing or per-chunk
            // acknowledgement, e.g. 2500 bytes are sent as 1024, 1024 and 452.
            int count = 1024;
            while (index < fdatas.Length)
            {
                if (!(index + count < fdatas.Length))
                {
                    count = fdatas.Length - index;
                }

                byte[] sendBytes = fdatas.Skip(index).Take(count).ToArray();
                serialPort.Write(sendBytes, 0, sendBytes.Length);//发送代码

                index += count;

                // Progress is the share of bytes written, e.g. 2048 of 2500 gives 81.
                int p = (int)(((double)index / fdatas.Length) * 100);

                RunIndex(p, "");

                if (index >= fdatas.Length)
                {
                    break;
                }

            }

            // Anything received during the upload is discarded before waiting for the verdict.
            lock (AcceptQueue) AcceptQueue.Clear();

            byte[] errorTips = Encoding.Default.GetBytes("upgrade fail");
            tips = "upgrade receive complete";
            readyTips = Encoding.Default.GetBytes(tips);
            allData.Clear();
            succeeded = false;
            // Waits up to 15 seconds; the result is true only if "upgrade receive complete"
            // arrives, and false on "upgrade fail" or timeout.
            endTime = DateTime.Now.AddMilliseconds(15000);
            RunIndex(-1, LapStrings.verificateFileTips.ToString());

            while (endTime > DateTime.Now)
            {
                byte[] newByte;
                if (IsReceived(out newByte))
                {
                    allData.AddRange(newByte);

                    // The completion marker is checked before the failure marker, so if both are
                    // already buffered the result is true.
                    if (bolFindBytes(allData.ToArray(), readyTips))
                    {
                        succeeded = true;
                        break;
                    }

                    if (bolFindBytes(allData.ToArray(), errorTips))
                    {
                        succeeded = false;
                        break;
                    }
                }

                Thread.Sleep(100);
            }

            return succeeded;
        }
    }
}
