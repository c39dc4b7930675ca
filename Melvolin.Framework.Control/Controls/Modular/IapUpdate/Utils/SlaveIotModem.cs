/*
 * Moves a firmware image to a device over a SerialPort that the class builds itself from the
 * caller's port name. Incoming bytes are read on the DataReceived event thread and queued in
 * AcceptQueue. Polling loops on the caller's thread drain the queue through IsReceived and search
 * the growing buffer for the device's text replies. IsOpen must succeed before Restart,
 * IsWaiteStart or YmodemUploadFile, since each writes to or waits on the port, and ClosePort
 * releases it. GetHeadFileInfo yields the size, CRC, version and data in the types
 * YmodemUploadFile takes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Controls.Modular.IapUpdate.Constant;
using Melvolin.DKey.DataKey;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Controls.Modular.IapUpdate.Utils
{
    /// <summary>
    /// Does the same job as IotModem but announces the file with AT+DFILE, which also carries a
    /// version. It can also split a file that starts with a header line.
    /// </summary>
    public class SlaveIotModem
    {
        /// <summary>
        /// Index is a percentage from 0 to 100 with empty text while blocks are written, or -1 with
        /// a status text for messages that carry no progress.
        /// </summary>
        public delegate void Run(int Index, string TipMsg);
        /// <summary>
        /// Called without a null check from IsOpen, ClosePort and YmodemUploadFile, so the run
        /// passed to the constructor must not be null.
        /// </summary>
        public Run RunIndex;
        public SerialPort serialPort = new SerialPort();
        Queue<byte[]> AcceptQueue = new Queue<byte[]>();

        /// <summary>
        /// Only the port name is copied. This class opens its own SerialPort with the given baud
        /// rate.
        /// </summary>
        public SlaveIotModem(SerialPort serialPort, int lBaud, Run run)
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
            // A threshold of 1 raises DataReceived as soon as any byte arrives, so replies reach
            // the queue in pieces and the wait loops keep joining them.
            this.serialPort.ReceivedBytesThreshold = 1;
            this.serialPort.DataReceived += SerialPort_DataReceived;
        }

        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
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
            // The count is taken once and exactly that many chunks are dequeued, each under its
            // own lock, so chunks queued meanwhile are left for the next call. For example, with
            // chunks of 3 and 5 bytes queued, one call returns 8 bytes and true.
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

        /// <summary>
        /// Formats bytes as two-digit upper-case hex, each followed by a space; {0x01, 0xAB} gives
        /// "01 AB ".
        /// </summary>
        string ByteToHex(byte[] datas)
        {
            StringBuilder str = new StringBuilder();

            foreach (var item in datas)
            {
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
            // Writes the bytes as given and awaits no reply; the hex form goes to the console.
            serialPort.Write(sendByte, 0, sendByte.Length);//发送代码
            Console.WriteLine(ByteToHex(sendByte));
        }

        /// <summary>
        /// 等待启动
        /// </summary>
        public bool IsWaiteStart(DeviceModel deviceModel)
        {
            bool result = false;
            // The device has 5 seconds to send "upgrade ready". The queue is polled every 100 ms
            // and is not cleared beforehand, so text queued before the call also counts.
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
                // An exception is only logged, and the method then returns false.
                Debug.WriteLine(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 判断相关字符
        /// </summary>
        bool bolFindBytes(byte[] sourceData, byte[] byteFinds)
        {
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
        /// 获取文件头信息
        /// </summary>
        public bool GetHeadFileInfo(byte[] datas, out int fSize, out ushort crc, out int version, out byte[] fDatas)
        {
            // Splits input of the form "size,crc,version" CR LF followed by the image. For
            // example, the bytes of "3000,4660,2\r\n" followed by 3000 data bytes give fSize 3000,
            // crc 4660, version 2 and fDatas holding the 3000 bytes, and the method returns true.
            // fSize is not compared with the length of fDatas.
            bool flag = false;
            fSize = 0;
            crc = 0;
            version = 0;
            fDatas = new byte[1];
            List<byte> bytes = new List<byte>();
            bool headerFound = false;
            for (int i = 0; i < datas.Length; i++)
            {
                bytes.Add(datas[i]);
                // Once the header is found, every later byte, including any further CR LF pairs,
                // is only appended to the image.
                if (!headerFound)
                {
                    //解析 第一个
                    if (bytes.Count > 1)
                    {
                        //判断是最后两个是不是"\r\n"
                        if (bytes[bytes.Count - 2] == 13 && bytes[bytes.Count - 1] == 10)
                        {
                            // The CR and LF are left out and surrounding white space is trimmed
                            // before the line is parsed.
                            string str = Encoding.Default.GetString(bytes.ToArray(), 0, bytes.Count - 2).Trim();
                            // IndexOf > 0 means a line that starts with ':' keeps its colon, and
                            // int.Parse then throws.
                            if (str.IndexOf(":") > 0)
                            {
                                // A prefix before the colon is dropped, so "FILE:3000,4660,2"
                                // parses like "3000,4660,2".
                                str = str.Substring(str.IndexOf(":") + 1).Trim();
                            }
                            string[] strs = str.Split(',');
                            // Any other field count stops at the first line and returns false,
                            // leaving fDatas as a single zero byte. int.Parse and ushort.Parse
                            // throw on non-numeric fields.
                            if (strs.Length == 3)
                            {
                                fSize = int.Parse(strs[0]);
                                crc = ushort.Parse(strs[1]);
                                version = int.Parse(strs[2]);
                                headerFound = true;
                                flag = true;
                                // Clearing drops the header line, so bytes holds only what follows
                                // it.
                                bytes.Clear();
                            }
                            else
                            {
                                return headerFound;
                            }

                        }
                    }
                }

            }
            // When no header line is found, this holds the whole input and flag stays false.
            fDatas = bytes.ToArray();

            return flag;
        }

        /// <summary>
        /// 发送升级文件
        /// </summary>
        /// <param name="fdatas"></param>
        /// <param name="crc"></param>
        /// <param name="version"></param>
        public bool YmodemUploadFile(byte[] fdatas, ushort crc, int version)
        {
            // Before the header is sent, the version is stored in LORASensorKey.UpgradeVersion,
            // even if the device never answers.
            bool succeeded = false;
            //计算超时时间
            int timeOut = fdatas.Length / 1024 * 100 + 5000;

            //记录版本
            LORASensorKey.UpgradeVersion = version.ToString();
            // 设置文件信息
            string str = "AT+DFILE=" +
                fdatas.Length.ToString() + "," +
                crc.ToString() + "," +
                version.ToString() +
                "\r\n";
            // For fdatas of 3000 bytes, crc 4660 and version 2, the header is the text
            // AT+DFILE=3000,4660,2 followed by CR LF. The Write that follows is not guarded, so a
            // TimeoutException or a closed port surfaces to the caller.
            byte[] buffStr = Encoding.Default.GetBytes(str);
            // 传输文件信息
            serialPort.Write(buffStr, 0, buffStr.Length);


            string tips = "upgrade receive ready";
            byte[] readyTips = Encoding.Default.GetBytes(tips);
            // The wait for "upgrade receive ready" allows 100 ms per whole KiB plus 5 s: 3000
            // bytes give 3000/1024 = 2, so 5200 ms.
            DateTime endTime = DateTime.Now.AddMilliseconds(timeOut);
            List<byte> allData = new List<byte>();
            // Clearing happens after the header is written, so a reply that lands in the queue
            // before this line is dropped.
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
            // If the ready text does not arrive in time, the method returns false and no image
            // byte is sent.
            if (!succeeded) return succeeded;
            succeeded = false;
            allData.Clear();
            //读取文件并发送

            int index = 0;
            int count = 1024;
            // An empty image skips this loop, reports no percentage and goes straight to the
            // verification wait.
            while (index < fdatas.Length)
            {
                // The final block is cut down to the bytes left. Progress is reported after each
                // write.
                if (!(index + count < fdatas.Length))
                {
                    // For 2500 bytes the blocks are 1024, 1024 and 452.
                    count = fdatas.Length - index;
                }

                byte[] sendBytes = fdatas.Skip(index).Take(count).ToArray();
                serialPort.Write(sendBytes, 0, sendBytes.Length);//发送代码

                index += count;

                // The ratio is taken after each write, so 2500 bytes report 40, 81 and 100.
                int p = (int)(((double)index / fdatas.Length) * 100);

                RunIndex(p, "");

                if (index >= fdatas.Length)
                {
                    break;
                }

            }

            lock (AcceptQueue) AcceptQueue.Clear();

            byte[] errorTips = Encoding.Default.GetBytes("upgrade fail");
            tips = "upgrade receive complete";
            readyTips = Encoding.Default.GetBytes(tips);
            allData.Clear();
            succeeded = false;
            endTime = DateTime.Now.AddMilliseconds(15000);
            RunIndex(-1, LapStrings.verificateFileTips.ToString());

            // The final reply is awaited for up to 15 s. "upgrade receive complete" takes
            // precedence over "upgrade fail".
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

                    if (bolFindBytes(allData.ToArray(), errorTips))
                    {
                        succeeded = false;
                        break;
                    }
                }

                Thread.Sleep(100);
            }

            // True only when "upgrade receive complete" was seen within 15 seconds; "upgrade fail"
            // or silence both give false.
            return succeeded;
        }
    }
}
