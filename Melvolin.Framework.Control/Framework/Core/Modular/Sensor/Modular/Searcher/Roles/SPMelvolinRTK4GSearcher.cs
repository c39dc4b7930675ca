/*
 * Probes serial ports for a device that, once sent the text command AT+RTK=1, streams NMEA-style
 * position sentences. Each instance creates its own SPSearcherAdapter. Start gives the adapter one
 * RTS-enabled connection per port name and attaches SearchDevice and the log handler. SearchDevice
 * opens each port at each baud, sends the command, waits, and looks for any listed sentence header
 * in the text RXD has gathered. The first match records a DeviceModel, silences the receiver and
 * asks the adapter to stop searching.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    public class SPMelvolinRTK4GSearcher : AbsSearcher
    {

        private static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功, 发送AT+RTK=1, 等待NAME协议数据返回", EN = "{0} Open successfully, send AT+RTK=1, wait for NAME protocol data to return" };
        private static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        /// <summary>
        /// The found template takes three values: the "port,baud:" tag, the port name and all text
        /// received at that baud.
        /// </summary>
        private static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备，发送AT+RTK=1,{1} 返回 {2}", EN = "{0} Successfully searched the device, sent AT+RTK=1, {1} returned {2}" };
        private static Lang SendCommandTips = new Lang() { ZHCN = "{0} 发送AT+RTK=1,{1} 未响应OK", EN = "{0} sends AT+RTK=1, {1} does not respond OK" };

        public override void Stop()
        {
            SPSearcherAdapter.StopSearchDevice();
        }

        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        /// <summary>
        /// Each searcher owns its adapter, so Stop and IsSearching act on the search this instance
        /// started.
        /// </summary>
        public SPMelvolinRTK4GSearcher()
        {
            SPSearcherAdapter = new SPSearcherAdapter();
        }

        protected override void Start()
        {

            if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
            {
                return;
            }
            if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
            {
                return;
            }

            List<MelvolinCoreConnect> connects = new List<MelvolinCoreConnect>();

            for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
            {
                MelvolinCoreConnect connect = new MelvolinCoreConnect();
                connect.Config.SerialPortConfig = new SerialPortConfig();
                connect.Config.SerialPortConfig.PortName = SearcherOption.PortNames[i];
                // RTS is enabled on every probed connection before the adapter opens it.
                connect.Config.SerialPortConfig.RtsEnable = true;
                connects.Add(connect);
            }

            SPSearcherAdapter.SetMelvolinCoreConnects(connects);
            // Any earlier subscription is detached first, so a further Start keeps a single
            // subscription on this adapter.
            SPSearcherAdapter.SearchDevice -= SearchDevice;
            SPSearcherAdapter.SearchLog -= SearchLogEvent;
            SPSearcherAdapter.SearchDevice += SearchDevice;
            SPSearcherAdapter.SearchLog += SearchLogEvent;
            SPSearcherAdapter.StartSearchDevice();
        }

        

        /// <summary>
        /// Tries one connection baud by baud. Success depends only on text content, with no
        /// checksum: any listed header anywhere in the gathered text counts.
        /// </summary>
        public void SearchDevice(MelvolinCoreConnect connect, SPSearcherAdapter searchDeviceService, int overindex)
        {
            RXD rXDObj = new RXD();
            connect.RegisterReceivedObj(rXDObj);
            connect.SetConnectType(ConnectType.SerialPort);

            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                int baud = SearcherOption.Bauds[i];
                // The wait after sending is this baud-dependent delay plus 1000 ms, applied at the
                // Sleep below.
                int autodelay = SerialPortUtils.GetBaudAutoDelay(baud);
                string portName = connect.Config.SerialPortConfig.PortName;
                connect.Config.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                string tips = portName + "," + baud.ToString() + ":";
                try
                {
                    connect.Open();
                    // Encoding.Default turns the command, with its CR LF ending, into bytes. The
                    // success log is written only after both Open and SendData succeed.
                    connect.SendData(Encoding.Default.GetBytes("AT+RTK=1\r\n"));
                    InvokeSearchLog(OpenSuccessTips.ToString(), tips);
                }
                catch (Exception)
                {
                    InvokeSearchLog(OpenFailedTips.ToString(), tips);
                    // A failure to open or send ends this port's search at that baud; later bauds
                    // are not tried.
                    break;
                }

                Thread.Sleep(1000 + autodelay);
                // The receiver keeps appending while this snapshot is taken; the check sees
                // whatever text has arrived by this point.
                string returnStr = rXDObj.StringBuilder.ToString();

                // Any one header string anywhere in the text is enough, so a partial sentence that
                // still contains its header also passes.
                if (
                    returnStr.Contains("$GPGGA")
                    || returnStr.Contains("$GNGGA")
                    || returnStr.Contains("$GNRMC")
                    || returnStr.Contains("$GIRMC")
                    || returnStr.Contains("$GPATT")
                    || returnStr.Contains("$GPTXT")
                    || returnStr.Contains("$GPRMC")
                    )
                {
                    connect.Close();

                    DeviceModel device = DeviceModelFactory.CreateDeviceModel(portName, SearcherOption);
                    device.CoreConnect = connect;
                    device.DeviceName = portName;
                    ResultList.Add(device);
                    InvokeSearchLog(DeviceFoundSuccessTips.ToString(), tips, portName, rXDObj.StringBuilder.ToString());
                    // Instead of being unregistered, the receiver is set to Stopped so it ignores
                    // anything the stored connection delivers later; it is then emptied.
                    rXDObj.Stopped = true;
                    rXDObj.StringBuilder.Clear();
                    // A match also stops the adapter's search, not only this port's baud loop.
                    searchDeviceService.StopSearchDevice();

                    break;
                }
                else
                {
                    connect.Close();
                    // The text is discarded before the next baud so it is not judged again.
                    rXDObj.StringBuilder.Clear();
                    InvokeSearchLog(SendCommandTips.ToString(), tips, portName);
                    Thread.Sleep(10);
                }
            }
            // This is reached on every loop exit (match, open failure or bauds exhausted), marking
            // this connection's slot in Overs.
            searchDeviceService.Overs[overindex] = true;
        }

        /// <summary>
        /// Converts each chunk with ByteArrayToString and appends it. Stopped is volatile so a
        /// write from SearchDevice is seen by whatever thread calls OnDataReceived.
        /// </summary>
        private class RXD : DataReceivedInterface
        {
            public StringBuilder StringBuilder = new StringBuilder();
            public volatile bool Stopped;
            public void OnDataReceived(byte[] data)
            {
                if (Stopped)
                {
                    return;
                }
                StringBuilder.Append(ByteArrayConvert.ByteArrayToString(data));
            }
        }

    }
}
