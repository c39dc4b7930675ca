/*
 * Probes each configured serial port for a USB-to-CAN adapter that answers AT commands, and turns
 * every node it reports into a device in ResultList. Start builds one SPConnector per port name
 * and hands them to SPSearcherAdapter, which reaches SearchDevice through the handler attached for
 * that call. SearchDevice first retries the serial and CAN rates saved for that port. Only when
 * that finds nothing does it sweep every serial rate in SearcherOption.Bauds and, under each,
 * every rate in canBaudList. Replies are gathered by a private receiver, split into lines and
 * decoded by findDeviceToData, and a successful sweep saves its rates for the next search.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using Melvolin.Framework.Core.Searcher.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles {
    /// <summary>
    /// CAN搜寻器
    /// </summary>
    public class SPMelvolinCanSearcher : ISearcher {

        /// <summary>
        /// Start replaces this with a fresh adapter, so Stop and IsSearching act on the search
        /// started most recently.
        /// </summary>
        public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();

        private string ConfigArea = "SEARCHER_CNF";
        private string ConfigGroup = "SPMelvolinCanSearcher";
        /// <summary>
        /// The per-port config entries are named by one of these keys followed by the port name,
        /// such as "LastBaudCOM3" in area SEARCHER_CNF, group SPMelvolinCanSearcher.
        /// </summary>
        private string LastBaud = "LastBaud";
        private string LastCanBaud = "LastCanBaud";
        /// <summary>
        /// 包含常见的CAN波特率
        /// </summary>
        private List<int> canBaudList = new List<int> { 250, 1000, 800, 500, 400, 200, 125, 100, 80, 50, 40, 20, 10, 5, 3 };

        /// <summary>
        /// 启动搜索器
        /// </summary>
        protected override void Start() {
            // Either check returns with nothing started and no start message logged.
            if (this.SearcherOption.PortNames == null || this.SearcherOption.PortNames.Length == 0) return;

            if (this.SearcherOption.Bauds == null || this.SearcherOption.Bauds.Count == 0) return;

            LoadConfig();

            List<SPConnector> connectors = new List<SPConnector>();
            this.SPSearcherAdapter = new SPSearcherAdapter();

            for (int i = 0; this.SearcherOption.PortNames != null && i < this.SearcherOption.PortNames.Length; i++) {
                SerialPortConfig x = new SerialPortConfig();
                x.PortName = this.SearcherOption.PortNames[i];
                SPConnector conn = new SPConnector(x);
                connectors.Add(conn);
            }

            //启用搜索器
            this.SPSearcherAdapter.SetConnectors(connectors);
            // The handler is subscribed just before Start and removed once Start returns, so it is
            // not left attached to the adapter between searches.
            this.SPSearcherAdapter.SearchDevice += this.SearchDevice;
            this.SPSearcherAdapter.Start();
            this.SPSearcherAdapter.SearchDevice -= this.SearchDevice;

            InvokeSearchLog(StartSearchTips.ToString());
        }

        /// <summary>
        /// Moves 1000, 500 and 250 to the front, one after another, giving 250, 500, 1000, 800,
        /// 400, 200, 125, 100, 80, 50, 40, 20, 10, 5, 3. The sweep tries CAN rates in this order
        /// and stops at the first that yields a device. Running it again gives the same order,
        /// because each value is removed before it is reinserted.
        /// </summary>
        private void LoadConfig() {
            //Remove it from its current position.
            canBaudList.Remove(1000);
            //Insert it at position 0, which will place it in the first position.
            canBaudList.Insert(0, 1000);
            canBaudList.Remove(500);
            //Insert it at position 0, which will place it in the first position.
            canBaudList.Insert(0, 500);
            canBaudList.Remove(250);
            //Insert it at position 0, which will place it in the first position.
            canBaudList.Insert(0, 250);
        }

        public override bool IsSearching() {
            // Reports the state of the adapter from the last Start, or of the initial instance if
            // Start never ran past its checks.
            return this.SPSearcherAdapter.GetRuning();
        }

        /// <summary>
        /// 暂停或停止搜索
        /// </summary>
        public override void Stop() {
            this.SPSearcherAdapter.Stop();
        }

        /// <summary>
        /// 搜索设备
        /// </summary>
        public void SearchDevice(SPConnector connect) {
            //搜索到的设备名称
            List<string> findDeviceNameList = new List<string>();

            // Both passes share this list, so if the saved-rate pass adds a name the sweep is
            // skipped.
            SearchForConfig(connect, findDeviceNameList);

            //提高扫描速度
            if (findDeviceNameList.Count == 0) {
                //循环搜索设备
                SearchCyclic(connect, findDeviceNameList);
            }
        }

        /// <summary>
        /// Retries the rates a previous sweep saved for this port. A 0 in either value, which is
        /// the read default when no entry exists, means nothing was saved, and the method returns
        /// without opening the port.
        /// </summary>
        private void SearchForConfig(SPConnector connect, List<string> findDeviceNameList) {
            String portName = connect.SerialPortConfig.PortName;
            int lastBaud = MelvolinConfigHelper.ReadToInt(ConfigArea, ConfigGroup, LastBaud + portName, 0);
            int lastCanBaud = MelvolinConfigHelper.ReadToInt(ConfigArea, ConfigGroup, LastCanBaud + portName, 0);
            if (lastBaud == 0 || lastCanBaud == 0) return;

            // Each call creates a new receiver, so the logout before registering touches only this
            // object; replies collect in its revBuffer.
            SPMelvolinCanSearcherDataReceived DataReceived = new SPMelvolinCanSearcherDataReceived();
            //先过滤掉之前注册过去的方法
            connect.LogoutReceivedObj(DataReceived);
            //再重新注册
            connect.RegisterReceivedObj(DataReceived);

            //根据波特率自动设置延迟
            int delay = SerialPortUtils.GetBaudAutoDelay(lastBaud);
            // For example "COM3,115200:"; it prefixes the log lines for this port and rate.
            String signature = portName + "," + lastBaud.ToString() + ":";
            connect.SerialPortConfig.BaudRate = lastBaud;
            InvokeSearchLog(StartSearchBandTips.ToString(), portName, lastBaud);
            try {
                connect.Open();
                InvokeSearchLog(OpenSuccessTips.ToString(), signature);
            }
            catch (System.Exception e) {
                Debug.WriteLine(e.Message);
                InvokeSearchLog(OpenFailedTips.ToString(), signature);
                // Returning with no names found makes SearchDevice go on to the full sweep.
                return;
            }

            //CAN会丢失前面的两次命令。所以对齐连发两次
            connect.SendData(Encoding.Default.GetBytes("AT+AT\r\n"));
            Thread.Sleep(50);
            connect.SendData(Encoding.Default.GetBytes("AT+AT\r\n"));

            // The buffer is cleared after both probes are sent and before the 1200 ms wait, so
            // only bytes that arrive during the wait are decoded.
            DataReceived.revBuffer.Clear();
            Thread.Sleep(1200);

            List<byte> listData = new List<byte>();
            // An empty reply ends this pass with no names, so the sweep follows.
            if (DataReceived.revBuffer.Count == 0) return;
            // A copy is decoded so the receive callback can go on appending to revBuffer
            // meanwhile.
            listData.AddRange(DataReceived.revBuffer); //复制数据

            // lastCanBaud was saved by the sweep as targetCanBaud, already multiplied by 1000.
            findDeviceToData(connect, listData, signature, portName, lastBaud, lastCanBaud, findDeviceNameList);

            connect.Close();
            DataReceived.revBuffer.Clear();
            InvokeSearchLog(EndSearchTips.ToString(), signature);
        }

        /// <summary>
        /// 循环搜索设备
        /// </summary>
        /// <param name="connect"></param>
        /// <param name="findDeviceNameList"></param>
        private void SearchCyclic(SPConnector connect, List<string> findDeviceNameList) {

            // One receiver serves the whole sweep and is logged out on both exits: an open
            // failure, or the end of the loop.
            SPMelvolinCanSearcherDataReceived DataReceived = new SPMelvolinCanSearcherDataReceived();
            //先过滤掉之前注册过去的方法
            connect.LogoutReceivedObj(DataReceived);
            //再重新注册
            connect.RegisterReceivedObj(DataReceived);
            //循环所有的波特率来打开设备,
            //打开之后搜索设备. 注意USB转CAN可以远程修改波特率,但有一定机率会修改失败.
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++) {
                int baud = SearcherOption.Bauds[i];
                //根据波特率自动设置延迟
                int delay = SerialPortUtils.GetBaudAutoDelay(baud);
                string portName = connect.SerialPortConfig.PortName;

                // Reconfigures the adapter's own serial rate to baud. SetUSBCANBaud leaves the
                // port closed, so the port is reopened at baud below.
                SetUSBCANBaud(connect, baud); //设置默认波特率

                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchBandTips.ToString(), portName, baud);
                String signature = portName + "," + baud.ToString() + ":";
                try {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), signature);
                }
                catch (System.Exception e) {
                    Debug.WriteLine(e.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), signature);
                    connect.LogoutReceivedObj(DataReceived);
                    // An open failure abandons all remaining serial rates, not only this one.
                    return;
                }

                //循环不同的can波特率
                for (int j = 0; j < canBaudList.Count; j++) {
                    // canBaudList holds kbit/s values; 250 becomes 250000, both in the AT+CAN_BAUD
                    // command and in what gets saved.
                    int targetCanBaud = canBaudList[j] * 1000;

                    //这些命令应该只在连接USB转CAN状态下执行，连接TTL串口时可能造成误码
                    connect.SendData(Encoding.Default.GetBytes("AT+CG\r\n"));
                    Thread.Sleep(50);
                    connect.SendData(Encoding.Default.GetBytes("AT+CAN_BAUD=" + targetCanBaud.ToString() + "\r\n"));
                    Thread.Sleep(50);

                    connect.SendData(Encoding.Default.GetBytes("AT+AT\r\n"));

                    //清空
                    DataReceived.revBuffer.Clear();
                    // Each CAN rate costs about 1.3 s (50 + 50 + 1200 ms). A serial rate with no
                    // answer therefore takes about 15 × 1.3 ≈ 19.5 s, plus the 1 s pause and the
                    // SetUSBCANBaud pass.
                    Thread.Sleep(1200);

                    List<byte> listData = new List<byte>();
                    // A silent CAN rate is skipped without decoding, and the port stays open for
                    // the next CAN rate.
                    if (DataReceived.revBuffer.Count > 0) listData.AddRange(DataReceived.revBuffer); //复制数据
                    else continue;

                    findDeviceToData(connect, listData, signature, portName, baud, targetCanBaud, findDeviceNameList);

                    // The first CAN rate that yields any device wins. Its serial and CAN rates are
                    // saved for this port so SearchForConfig tries them first next time.
                    if (findDeviceNameList.Count > 0) {
                        MelvolinConfigHelper.WriteInt(ConfigArea, ConfigGroup, LastBaud + portName, baud);
                        MelvolinConfigHelper.WriteInt(ConfigArea, ConfigGroup, LastCanBaud + portName, targetCanBaud);
                        break;
                    }
                }
                // For every serial rate, found or not, the port is closed and the buffer cleared
                // before moving on or leaving.
                Thread.Sleep(1000);
                connect.Close();
                DataReceived.revBuffer.Clear();
                InvokeSearchLog(EndSearchTips.ToString(), signature);
                // The outer loop also stops at the first success, so later serial rates are not
                // tried.
                if (findDeviceNameList.Count > 0) break;

            }
            connect.LogoutReceivedObj(DataReceived);

        }

        /// <summary>
        /// 发现设备对数据处理
        /// </summary>
        /// <param name="returnData"></param>
        /// <param name="portName"></param>
        /// <param name="baud"></param>
        /// <param name="canBaud"></param>
        /// <param name="findDeviceNameList"></param>
        private void findDeviceToData(SPConnector connect, List<byte> returnData, string signature, string portName, int baud, int canBaud, List<string> findDeviceNameList) {
            //将数据进行切割(按\r\n来进行切割)
            List<byte[]> cutData = ArraySplit(returnData.ToArray(), new byte[] { 0x0D, 0x0A });
            //处理每个received buffer
            for (int j = 0; j < cutData.Count; j++) {
                byte[] data = cutData[j];
                // The split has already removed CRLF. Only 15-byte lines that contain the two-byte
                // marker and have 0x08 at byte 6 are decoded.
                if (data.Length != 15) continue;

                if (data != null && ArrayIndexOf(data, new byte[] { 0x41, 0x54 }) != -1
                    && data[6] == 0x08) {

                    int drvId = GetDeviceId(data);
                    // The name is port, serial rate and id in hex with at least two digits: id 5
                    // on COM3 at 115200 gives "COM3,115200,05". The CAN rate is not part of the
                    // name.
                    string deviceName = portName + "," + baud.ToString() + "," + drvId.ToString("X2");

                    // A repeated name is skipped, so each node is added once per search of this
                    // port.
                    if (findDeviceNameList.Contains(deviceName)) continue;

                    DeviceModel findDevice = CreateDeviceUtils.CreateDeviceModel(deviceName, SearcherOption);
                    findDevice.DeviceName = deviceName;
                    findDevice.Connector = connect;
                    // The address is the id in decimal ("5") while the name carries it in hex; the
                    // CAN rate goes with the device under "_canBaud".
                    findDevice.SetAddr(drvId.ToString());
                    findDevice.SetDeviceData("_canBaud", canBaud.ToString());
                    // ResultList gains one entry per distinct name, and the shared name list is
                    // what the callers test to stop searching.
                    ResultList.Add(findDevice);
                    findDeviceNameList.Add(deviceName);
                    InvokeSearchLog(DeviceFoundTips.ToString(), signature);
                    Thread.Sleep(10);
                }
            }
        }
        /// <summary>
        /// Sets the adapter's serial rate to targetBaud by sending AT+USART_PARAM at every rate in
        /// brList in turn, so whichever rate the adapter is on receives the command once.
        /// </summary>
        private void SetUSBCANBaud(SPConnector connect, int targetBaud) {
            List<int> brList = new List<int>() { 1200, 2400, 4800, 9600, 14400, 19200, 38400, 56000, 57600, 115200, 128000, 230400, 256000, 460800, 500000, 512000, 600000, 750000, 921600, 1000000, 1500000, 2000000 };
            try {
                connect.SetBaud(targetBaud);
                connect.Open();
            }
            catch (System.Exception e) {
                // A failed open is only logged; the loop below still runs.
                Debug.WriteLine(e.Message);
            }
            // 在每个串口波特率下设置USB转CAN的串口波特率
            for (int i = 0; i < brList.Count; i++) {
                // 22 rates × (10 + 50 + 50 ms) adds about 2.4 s to every call.
                int br = brList[i];
                try {
                    connect.SetBaud(br);
                    // An exception at one rate is logged and that rate is skipped; the rest are
                    // still tried.
                    Thread.Sleep(10);

                    connect.SendData(Encoding.Default.GetBytes("AT+CG\r\n"));
                    Thread.Sleep(50);
                    connect.SendData(Encoding.Default.GetBytes("AT+USART_PARAM=" + targetBaud.ToString() + ",-1,-1,-1\r\n"));
                    Thread.Sleep(50);

                }
                catch (System.Exception e) {
                    Debug.WriteLine(e.Message);
                    continue;
                }
            }
            try {
                // Close is attempted on every path out, and its errors are only logged.
                connect.Close();
            }
            catch (System.Exception e) {
                Debug.WriteLine(e.Message);
            }

        }

        /// <summary>
        /// 获得设备ID
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int GetDeviceId(byte[] data) {
            // Bytes 2 to 5, big-endian: 0x00,0x20,0x00,0x00 gives key 0x00200000. The key is
            // negative when byte 2 is 0x80 or more, and the mask after each shift drops the sign
            // bits.
            int key = data[2] << 24 | data[3] << 16 | data[4] << 8 | data[5];
            bool is_16bit = (key & 4) == 4;
            bool is_ext_id = (key & 2) == 2;

            int drvId;
            // When bit value 4 is set, the id is the 29 bits 31 to 3 of the key, the same as (key
            // >> 3) & 0x1FFFFFFF.
            if (is_16bit) {
                // The ID is the concatenation of the shifted fields.
                drvId = (key >> 27 & 0x1F) << 24
                  | (key >> 19 & 0xFF) << 16
                  | (key >> 11 & 0xFF) << 8
                  | (key >> 3 & 0xFF);
            }
            else {
                // Otherwise the id is the 11 bits 31 to 21, the same as (key >> 21) & 0x7FF; key
                // 0x00200000 gives 1.
                drvId = (key >> 29 & 0x7) << 8
                  | (key >> 21 & 0xFF);
            }
            return drvId;
        }

        #region "小工具"

        /// <summary>
        /// 返回子数组位置。没找到返回-1
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="subarr"></param>
        /// <returns></returns>
        private int ArrayIndexOf(byte[] arr, byte[] subarr) {
            // Scans every start position and returns the first where subarr matches, or -1.
            for (int i = 0; i < arr.Length; i++) {
                bool is_match = true;
                for (int j = 0; j < subarr.Length && i + j < arr.Length; j++) {
                    if (subarr[j] != arr[i + j]) {
                        is_match = false;
                        break;
                    }
                }
                if (is_match) {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 切割数组
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="subarr"></param>
        /// <returns></returns>
        private List<byte[]> ArraySplit(byte[] arr, byte[] subarr) {
            // Each separator ends a chunk, and chunks may be empty. "A\r\nB" gives ["A","B"],
            // "A\r\n" gives ["A"], and input with no separator at all gives an empty list, so a
            // reply with no line end yields no devices.
            List<byte[]> dat = new List<byte[]>();
            while (arr.Length != 0) {
                int i = ArrayIndexOf(arr, subarr);
                if (i != -1) {
                    dat.Add(arr.Take(i).ToArray());
                    arr = arr.Skip(i + subarr.Length).ToArray();
                }
                else {
                    if (dat.Count != 0) dat.Add(arr);
                    break;
                }
            }
            return dat;
        }
        #endregion

        #region 语言显示

        /// <summary>
        /// Chinese and English log templates; InvokeSearchLog fills each {0} and {1} from its extra
        /// arguments.
        /// </summary>
        private static Lang StartSearchTips = new Lang {
            ZHCN = "开始搜索",
            EN = "Start search"
        };
        private static Lang EndSearchTips = new Lang {
            ZHCN = "{0} 搜索结束",
            EN = "{0} search ended"
        };

        private static Lang StartSearchBandTips = new Lang {
            ZHCN = "开始搜索串口 {0},波特率 {1}",
            EN = "Start searching serial port {0}, baud rate {1}"
        };
        private static Lang OpenSuccessTips = new Lang {
            ZHCN = "{0} 打开成功,准备开始搜索",
            EN = "{0} opened successfully, ready to start searching"
        };
        private static Lang OpenFailedTips = new Lang {
            ZHCN = "{0} 打开失败",
            EN = "Open failed"
        };
        private static Lang DeviceFoundTips = new Lang {
            ZHCN = "找到设备 {0}",
            EN = "Device found {0}"
        };
        #endregion

        /// <summary>
        /// Appends every received chunk to revBuffer in arrival order; the callers clear it before
        /// each wait and copy it after.
        /// </summary>
        private class SPMelvolinCanSearcherDataReceived : DataReceivedInterface {
            public List<byte> revBuffer = new List<byte>();
            public void OnDataReceived(byte[] data) {
                revBuffer.AddRange(data);
            }
        }

    }
}
