/*
 * Probes serial ports without sending anything and accepts a port when the bytes gathered in one
 * listening window pass a Modbus CRC-16 check as a whole. Start gives the adapter one connection
 * per port name, with SearchDevice and the log handler attached until StartSearchDevice returns.
 * SearchDevice gives each baud up to three windows: it opens the port, sleeps, copies the
 * receiver's buffer under its lock and tests it. A pass stores a DeviceModel and skips the
 * remaining bauds; a failed open at one baud still lets later bauds be tried.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
    public class SPShiNeiDingWeiDingZhiSearch : AbsSearcher
    {
        private static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        private static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        /// <summary>
        /// The no-response template takes the "port,baud:" tag and the port name.
        /// </summary>
        private static Lang SendCommandTips = new Lang() { ZHCN = "{0} 发送,{1} 未响应", EN = "{0} sends, {1} does not respond" };

        protected override void Start()
        {

            // Without ports or bauds, Start returns before touching the adapter.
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
                // The port name goes into the connection's current SerialPortConfig; no new config
                // object is created here.
                connect.Config.SerialPortConfig.PortName = SearcherOption.PortNames[i];
                connects.Add(connect);
            }


            SPSearcherAdapter.SetMelvolinCoreConnects(connects);
            // Detaching after StartSearchDevice returns keeps a later Start from adding a second
            // subscription.
            SPSearcherAdapter.SearchDevice += SearchDevice;
            SPSearcherAdapter.SearchLog += SearchLogEvent;
            SPSearcherAdapter.StartSearchDevice();

            SPSearcherAdapter.SearchDevice -= SearchDevice;
            SPSearcherAdapter.SearchLog -= SearchLogEvent;
        }

        public override void Stop()
        {
            SPSearcherAdapter.StopSearchDevice();
        }

        public override bool IsSearching()
        {
            return SPSearcherAdapter.GetRuning();
        }

        /// <summary>
        /// Probes one connection. For each baud there are up to three listening windows of the baud
        /// delay plus 100 ms, and no command is sent. Bytes are accumulated by RXD and judged per
        /// window.
        /// </summary>
        public void SearchDevice(MelvolinCoreConnect connect, SPSearcherAdapter searchDeviceService, int overindex)
        {
            RXD rXDObj = new RXD();
            connect.RegisterReceivedObj(rXDObj);
            connect.SetConnectType(ConnectType.SerialPort);


            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                // Each baud gets up to three separate windows before the next baud; with two bauds
                // and no match, for example, the port is opened at most six times.
                for (int j = 0; j < 3; j++)
                {
                    int baud = SearcherOption.Bauds[i];
                    int autodelay = SerialPortUtils.GetBaudAutoDelay(baud);
                    string portName = connect.Config.SerialPortConfig.PortName;
                    connect.Config.SerialPortConfig.BaudRate = baud;
                    InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                    string tips = portName + "," + baud.ToString() + ":";
                    try
                    {
                        connect.Open();
                        InvokeSearchLog(OpenSuccessTips.ToString(), tips);
                    }
                    catch (Exception)
                    {
                        InvokeSearchLog(OpenFailedTips.ToString(), tips);
                        // This break leaves only the retry loop, so a port that fails to open at
                        // one baud is still tried at the next.
                        break;
                    }

                    // Nothing was sent, so only bytes arriving unprompted during this window are
                    // judged.
                    Thread.Sleep(autodelay + 100);
                    List<byte> buffer = new List<byte>();

                    // While en is false, and under the same lock OnDataReceived takes, no chunk is
                    // added during the copy; chunks delivered in that gap are dropped.
                    rXDObj.en = false;
                    lock (rXDObj.dataBuffer)
                    {
                        if (rXDObj.dataBuffer.Count > 0)
                        {
                            buffer.AddRange(rXDObj.dataBuffer);
                        }
                    }
                    rXDObj.en = true;

                    // The whole copied buffer is checked as one block; the code does not search
                    // for a frame inside it.
                    if (Modbus16Utils.CheckModbusCrc16(buffer.ToArray()))
                    {
                        connect.Close();

                        DeviceModel device = DeviceModelFactory.CreateDeviceModel(portName, SearcherOption);
                        device.CoreConnect = connect;
                        device.DeviceName = portName;
                        ResultList.Add(device);

                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), tips);

                        connect.LogoutReceivedObj(rXDObj);
                        rXDObj.dataBuffer.Clear();
                        // This leaves the retry loop, and moving the baud index past the end
                        // ends the outer loop, so the port is not opened at later bauds.
                        i = SearcherOption.Bauds.Count;
                        break;
                    }
                    else
                    {
                        // On failure the port is closed and the buffer emptied, so the next window
                        // starts from nothing.
                        connect.Close();
                        rXDObj.dataBuffer.Clear();
                        InvokeSearchLog(SendCommandTips.ToString(), tips, portName);
                        Thread.Sleep(10);
                    }
                }
            }
            // This runs however the loops end, marking this connection's slot done in the
            // adapter's Overs array.
            searchDeviceService.Overs[overindex] = true;
        }

        /// <summary>
        /// Appends each chunk under a lock on dataBuffer, the same object SearchDevice locks while
        /// copying, and only while en is true.
        /// </summary>
        private class RXD : DataReceivedInterface
        {
            public bool en = true;
            public List<byte> dataBuffer = new List<byte>();
            public void OnDataReceived(byte[] data)
            {
                lock (dataBuffer)
                {
                    if (en)
                    {
                        dataBuffer.AddRange(data);
                    }
                }
            }
        }

    }
}
