/*
 * Searches serial ports for a device that answers the text query "AT+CFG=?" with a CR LF
 * terminated line beginning with the ADDR or LORA key from DKey.DataKey.LORASensorKey. Start
 * builds one SPConnector per port name and hooks SearchDevice to the event of the SPFinderAdapter
 * held in SPSearcherAdapter around that adapter's Start. SearchDevice tries each baud: it opens
 * the port, sends the query, waits, then passes a copy of the RXD receiver's bytes to
 * checkReturnData. The first passing baud closes the port, adds a device model to ResultList and
 * ends that port's search.
 */
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Searcher.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    public class SPLORASearcher : ISearcher
    {
        /// <summary>
        /// Typed SPFinderAdapter; Start, Stop and IsSearching all go through this instance.
        /// </summary>
        public SPFinderAdapter SPSearcherAdapter { get; set; } = new SPFinderAdapter();

        #region Override

        /// <summary>
        /// An empty or null port list or baud list leaves the search without connectors.
        /// </summary>
        protected override void Start()
        {
            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
                return;
            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
                return;

            List<SPConnector> connectors = new List<SPConnector>();
            for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
            {
                var serialportConfig = new SerialPortConfig
                {
                    PortName = SearcherOption.PortNames[i]
                    ,
                };
                var connector = new SPConnector(serialportConfig);
                connectors.Add(connector);
            }

            SPSearcherAdapter.SetConnectors(connectors);
            // Subscribed only for the Start call and removed after it returns, so repeated Start
            // calls do not add the handler twice.
            SPSearcherAdapter.SearchDevice += SearchDevice;
            SPSearcherAdapter.Start();
            SPSearcherAdapter.SearchDevice -= SearchDevice;
        }

        public override void Stop()
        {
            SPSearcherAdapter.Stop();
        }

        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        #endregion

        #region Search

        private static Language.Entity.Lang StartSearchTips = new Language.Entity.Lang { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Language.Entity.Lang OpenSuccessTips = new Language.Entity.Lang { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        private static Language.Entity.Lang OpenFailedTips = new Language.Entity.Lang { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Language.Entity.Lang DeviceFoundSuccessTips = new Language.Entity.Lang { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        private static Language.Entity.Lang SendCommandTips = new Language.Entity.Lang { ZHCN = "{0} 未响应", EN = "{0} does not respond" };
        /// <summary>
        /// One RXD receiver serves all bauds on this connector and is logged out only when a device
        /// is found.
        /// </summary>
        public void SearchDevice(SPConnector connect)
        {
            RXD RXD = new RXD();
            connect.RegisterReceivedObj(RXD);
            int index = 0;
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                int baud = SearcherOption.Bauds[i];
                int delay = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string portName = connect.SerialPortConfig.PortName;
                connect.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                string prefix = portName + "," + baud.ToString() + ":";
                // Only Open is guarded; a failure logs and ends the search for this port, and a
                // throw from the SendData below is not caught here and leaves the method.
                try { connect.Open(); InvokeSearchLog(OpenSuccessTips.ToString(), prefix); }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                    InvokeSearchLog(OpenFailedTips.ToString(), prefix);
                    return;
                }

                // The query is sent only after a successful Open, encoded with Encoding.Default
                // and terminated by CR LF.
                connect.SendData(System.Text.Encoding.Default.GetBytes("AT+CFG=?\r\n"));

                // Waits the baud-dependent delay plus 1000 ms for the reply before reading.
                System.Threading.Thread.Sleep(delay);
                List<byte> buffer = new List<byte>();
                // Pauses collection while the copy is taken, so chunks arriving during the copy
                // are dropped, then resumes.
                RXD.BolWaitReturn = false;
                if (RXD.dataBuffer.Count > 0)
                    buffer.AddRange(RXD.dataBuffer);

                RXD.BolWaitReturn = true;

                if (checkReturnData(buffer))
                {
                    index++;
                    if (index > 0)
                    {
                        // On a pass the port is closed before being stored as the device's
                        // Connector, and the receiver is logged out and emptied.
                        connect.Close();
                        var device = CreateDeviceUtils.CreateDeviceModel(portName, this.SearcherOption);
                        device.Connector = connect;
                        device.DeviceName = portName;
                        ResultList.Add(device);
                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), prefix);
                        connect.LogoutReceivedObj(RXD);
                        RXD.dataBuffer.Clear();
                        return;
                    }
                    else { i--; }
                }
                // No valid reply: close the port and clear the buffer so the next baud starts
                // empty, log, and pause 10 ms.
                connect.Close();
                RXD.dataBuffer.Clear();
                InvokeSearchLog(SendCommandTips.ToString(), prefix);
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Splits the bytes into CR LF terminated lines, decodes each without its terminator using
        /// Encoding.Default, and returns true on the first line starting with either key. Example:
        /// the bytes of "X\r\nY" test only "X", because a trailing piece without CR LF is never
        /// decoded.
        /// </summary>
        private bool checkReturnData(List<byte> data)
        {
            List<byte> lineBytes = new List<byte>();
            foreach (var item in data)
            {
                lineBytes.Add(item);

                if (lineBytes.Count >= 2)
                {
                    // Bytes are compared with char literals, so '\r' and '\n' stand for 13 and 10.
                    if (lineBytes[lineBytes.Count - 2] == '\r' && lineBytes[lineBytes.Count - 1] == '\n')
                    {
                        string line = System.Text.Encoding.Default.GetString(lineBytes.ToArray(), 0, lineBytes.Count - 2);
                        if (line.StartsWith(DKey.DataKey.LORASensorKey.ADDR) || line.StartsWith(DKey.DataKey.LORASensorKey.LORA))
                        {
                            return true;
                        }
                        // A non-matching line is discarded so the next line is decoded on its own.
                        lineBytes.Clear();
                    }
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Gathers every received chunk while BolWaitReturn is true; SearchDevice copies and clears
        /// dataBuffer between attempts.
        /// </summary>
        class RXD : DataReceivedInterface
        {
            public bool BolWaitReturn = true;
            public List<byte> dataBuffer = new List<byte>();
            void DataReceivedInterface.OnDataReceived(byte[] data)
            {
                if (BolWaitReturn)
                    dataBuffer.AddRange(data);
            }
        }
    }
}
