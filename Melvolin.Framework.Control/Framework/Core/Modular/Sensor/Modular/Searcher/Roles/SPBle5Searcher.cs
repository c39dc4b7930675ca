/*
 * Scans for devices through serial-attached scanner modules driven by AT commands. Start lists
 * unoccupied serial ports and builds one SPConnector per distinct name at 115200 baud. It passes
 * them to SPFinderAdapter, with SearchDevice attached only during the adapter's Start.
 * SearchDevice sends AT+SCAN=1, and if "Scan_start" comes back within two seconds, it polls the
 * output for 300 seconds, turning each MELVOLIN-LIST line into a DeviceModel in ResultList. Each
 * result's DeviceName packs MAC, name and index separated by commas. ChooseDevice splits that name
 * to send AT+CONNECT with the index, renames the device to the bare name and stops the search.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    using Melvolin.Framework.Core.Modular.Language.Entity;
    using Melvolin.Framework.Core.Modular.Sensor.Device;
    using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
    using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
    using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
    using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
    using Melvolin.Searcher.Finder.Interface;
    using Melvolin.Framework.Core.Searcher.Utils;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Text;
    using System.Threading;
    using Melvolin.Framework.Core.Modular.Sensor.Utils;

    public class SPBle5Searcher : ISearcher
    {
        private static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        private static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        private static Lang SendCommandTips = new Lang() { ZHCN = "{0} 未响应", EN = "{0} does not respond" };
        public SPFinderAdapter SPSearcherAdapter { get; set; } = new SPFinderAdapter();

        protected override void Start()
        {
            var portNames = SerialPortUtils.GetUnoccupiedPortNames();
            if (portNames == null || portNames.Length == 0)
            {
                return;
            }

            var connectors = new List<SPConnector>();
            var addedports = new List<string>();
            {
                for (int i = 0; i < portNames.Length; i++)
                {
                    // addedports skips repeated port names, so each port gets at most one
                    // connector.
                    if (!addedports.Contains(portNames[i]))
                    {
                        addedports.Add(portNames[i]);
                        // The baud rate is fixed with DTR enabled, so unlike a multi-baud search
                        // there is only one attempt per port.
                        var config = new SerialPortConfig() { PortName = portNames[i], BaudRate = 115200, DTREnable = true };
                        var connector = new SPConnector(config);
                        connectors.Add(connector);
                    }
                }
            }

            SPSearcherAdapter.SetConnectors(connectors);
            SPSearcherAdapter.SearchDevice += new SPFinderAdapter.SearchDeviceHandler(this.SearchDevice);
            SPSearcherAdapter.Start();
            SPSearcherAdapter.SearchDevice -= new SPFinderAdapter.SearchDeviceHandler(this.SearchDevice);
        }

        public override void Stop()
        {
            SPSearcherAdapter.Stop();
        }

        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        public void SearchDevice(SPConnector connect)
        {
            // A port that fails to open is skipped apart from debug output, and no receiver is
            // registered on it.
            try
            {
                connect.Open();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return;
            }

            //1.注册数据返回通道
            var rxd = new RXD();
            connect.RegisterReceivedObj(rxd);

            byte[] cmd_Scan_1 = System.Text.Encoding.Default.GetBytes("AT+SCAN=1\r\n");
            byte[] cmd_Scan_0 = System.Text.Encoding.Default.GetBytes("AT+SCAN=0\r\n");

            //2.发送 AT+SCAN=1 开始扫描
            connect.SendData(cmd_Scan_1);
            // There is a fixed two-second wait before checking for "Scan_start". That text stays
            // in dataBuffer, so the first polling pass sees it too; the parser ignores lines
            // without the list prefix.
            Thread.Sleep(2000);

            bool isstart = false;
            if (rxd.dataBuffer.Count > 0)
            {
                isstart = this.IsExitScan_start(rxd.dataBuffer.ToArray());
            }
            if (isstart)
            {
                // Nothing inside the loop breaks out early, so polling lasts the full 300 seconds
                // once scanning has started.
                var timeout = DateTime.Now.AddSeconds(300);
                var buffers = new List<byte>();
                while (timeout > DateTime.Now)
                {
                    if (rxd.dataBuffer.Count > 0)
                    {
                        // Locking the same list that RXD locks means bytes added by the callback
                        // cannot land between the copy and the Clear and be lost.
                        lock (rxd.dataBuffer)
                        {
                            buffers.AddRange(rxd.dataBuffer);
                            rxd.dataBuffer.Clear();
                        }

                        // The whole accumulated buffer is reparsed on each pass, so a line split
                        // across chunks is parsed once its CRLF arrives.
                        if (this.IsSearchForNewDevices(buffers.ToArray(), out List<Ble5SerialPortConfig> ble5SerialPortConfigs))
                        {
                            foreach (var ble5SerialPortConfig in ble5SerialPortConfigs)
                            {
                                ble5SerialPortConfig.PortName = connect.SerialPort.PortName;
                                ble5SerialPortConfig.BaudRate = connect.SerialPort.BaudRate;
                                var device = CreateDeviceUtils.CreateDeviceModel(ble5SerialPortConfig.DeviceName, SearcherOption);
                                device.Connector = connect;
                                // The order "mac,name,index" is what ChooseDevice reads back by
                                // splitting on commas. For example, "0xA1B2C3,Tag,3".
                                device.DeviceName = ble5SerialPortConfig.MacAddr + "," + ble5SerialPortConfig.DeviceName + "," + ble5SerialPortConfig.DeviceIndex;

                                ResultList.Add(device);
                                InvokeSearchLog(DeviceFoundSuccessTips.ToString(), ble5SerialPortConfig.MacAddr + ":" + ble5SerialPortConfig.DeviceName);
                            }
                            // Buffered bytes up to the last CRLF are dropped once any device line
                            // parses; a partial line after it is kept for the next chunk.
                            int end = buffers.Count - 1;
                            while (end > 0 && !(buffers[end - 1] == '\r' && buffers[end] == '\n')) end--;
                            // A parsed line always ends in CRLF, so the backward scan stops on a
                            // '\n' rather than at index 0, and RemoveRange removes everything
                            // through that byte.
                            buffers.RemoveRange(0, end + 1);
                        }
                        // A buffer over 200 bytes that has no parsable line is dropped, which
                        // keeps unmatched output from growing without limit.
                        if (buffers.Count > 200) buffers.Clear();
                    }
                    Thread.Sleep(100);
                }
            }
            // This also runs when "Scan_start" was not seen: scanning stops, the receiver is
            // removed and the port closed, while found devices keep this connector.
            connect.SendData(cmd_Scan_0);
            connect.LogoutReceivedObj(rxd);

            connect.Close();

            rxd.dataBuffer.Clear();
        }

        /// <summary>
        /// Matches on the text before the first ':', which follows the "mac:name" form used in the
        /// found-device log. It then sends AT+SCAN=0 and AT+CONNECT=&lt;index&gt; with 100 ms
        /// pauses, closes the connector and stops the adapter. It returns null when no MAC matches.
        /// </summary>
        public DeviceModel ChooseDevice(string DeviceName)
        {
            DeviceModel device = null;
            var mac = DeviceName.Split(':')[0];
            for (int i = 0; i < ResultList.Count; i++)
            {
                var names = ResultList[i].DeviceName.Split(',');
                if (names[0] == mac)
                {
                    device = ResultList[i];

                    byte[] cmd_Scan_0 = System.Text.Encoding.Default.GetBytes("AT+SCAN=0\r\n");
                    device.Connector.SendData(cmd_Scan_0);
                    Thread.Sleep(100);

                    byte[] cmd_connect = System.Text.Encoding.Default.GetBytes("AT+CONNECT=" + names[2] + "\r\n");
                    device.Connector.SendData(cmd_connect);
                    Thread.Sleep(100);

                    // After this, DeviceName no longer has the comma form, so the same device
                    // cannot be matched again by a later call.
                    device.DeviceName = names[1];
                    device.Connector.Close();
                    Stop();
                    break;
                }
            }

            return device;
        }

        private bool IsExitScan_start(byte[] data)
        {
            bool bol = false;
            // Scans byte by byte for the bytes of "Scan_start" anywhere in the data and returns
            // true on the first full match.
            byte[] scan_start = System.Text.Encoding.Default.GetBytes("Scan_start");
            int index = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == scan_start[index])
                {
                    index++;
                    if (index == scan_start.Length)
                    {
                        bol = true;
                        break;
                    }
                }
                else
                {
                    index = 0;
                }
            }
            return bol;
        }
        /// <summary>
        /// Parses CRLF-terminated lines of the form MELVOLIN-LIST-#
        /// &lt;index&gt;:..."&lt;name&gt;"...0x&lt;mac&gt; &lt;signal&gt;. Returns true if at least
        /// one such line was found; any malformed field throws from Parse or Substring.
        /// </summary>
        private bool IsSearchForNewDevices(byte[] data, out List<Ble5SerialPortConfig> ble5SerialPortConfigs)
        {
            bool bol = false;
            var arr_temp = new List<byte>();
            ble5SerialPortConfigs = new List<Ble5SerialPortConfig>();
            string val = "MELVOLIN-LIST-# ";

            foreach (var b in data)
            {
                arr_temp.Add(b);
                if (arr_temp.Count > 2)
                {
                    if (arr_temp[arr_temp.Count - 2] == '\r' && arr_temp[arr_temp.Count - 1] == '\n')
                    {
                        // The text is decoded without its trailing CRLF.
                        var ret = System.Text.Encoding.Default.GetString(arr_temp.ToArray(), 0, arr_temp.Count - 2);
                        if (ret.StartsWith(val))
                        {
                            ret = ret.Substring(val.Length);
                            var ble5SerialPortConfig = new Ble5SerialPortConfig();
                            // Example: "MELVOLIN-LIST-# 3:x \"Tag\" 0xA1B2C3 -60" leaves "3:x..."
                            // after the prefix, giving index 3. Text between the first pair of
                            // quotes gives "Tag". From "0x" up to the next space gives MAC
                            // "0xA1B2C3", and the trimmed rest gives signal -60.
                            ble5SerialPortConfig.DeviceIndex = Int32.Parse(ret.Substring(0, ret.IndexOf(":")));
                            ret = ret.Substring(ret.IndexOf("\"") + 1);
                            ble5SerialPortConfig.DeviceName = ret.Substring(0, ret.IndexOf("\""));
                            ret = ret.Substring(ret.IndexOf("\"") + 1);
                            ret = ret.Substring(ret.IndexOf("0x"));
                            ble5SerialPortConfig.MacAddr = ret.Substring(0, ret.IndexOf(" "));
                            ret = ret.Substring(ret.IndexOf(" ") + 1).Trim();
                            ble5SerialPortConfig.DeviceSignal = Int32.Parse(ret);
                            ble5SerialPortConfigs.Add(ble5SerialPortConfig);
                            bol = true;
                        }
                        // The line buffer resets after every CRLF-terminated line, matching or
                        // not. Bytes after the last CRLF stay unparsed here, which is why the
                        // caller keeps that tail.
                        arr_temp.Clear();
                    }
                }
            }
            return bol;
        }

        class RXD : DataReceivedInterface
        {
            /// <summary>
            /// The callback appends only while this flag is true, under a lock on dataBuffer, the
            /// same object SearchDevice locks when draining it.
            /// </summary>
            public bool BolWaitReturn = true;
            public List<byte> dataBuffer = new List<byte>();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                if (BolWaitReturn)
                    lock (dataBuffer)
                        dataBuffer.AddRange(data);
            }
        }
    }
}
