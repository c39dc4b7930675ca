/*
 * Probes the configured serial ports, baud by baud, for a device that answers a fixed query with
 * an 11-byte frame that passes CheckSUM and whose version text starts with "10023". Start creates
 * one connection per port name, passes the list to the adapter, and keeps SearchDevice and the log
 * handler attached only while StartSearchDevice runs. For each port, SearchDevice opens it, sends
 * the query, waits, copies what RXD gathered and tests it with checkReturnData. A match becomes a
 * DeviceModel in ResultList, and the port's Overs slot is set once the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class SPMelvolinLS01Searcher : AbsSearcher
    {
        /// <summary>
        /// Localized log templates whose placeholders InvokeSearchLog fills with the port name, the
        /// baud, or the "port,baud:" tag.
        /// </summary>
        private static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
        private static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
        private static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
        private static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
        private static Lang SendCommandTips = new Lang() { ZHCN = "{0} 未响应", EN = "{0} does not respond" };
        protected override void Start()
        {

            // With no ports or no bauds configured, Start returns at once and the adapter is not
            // started.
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
                // Each port gets its own connection and a fresh SerialPortConfig holding just the
                // port name; the baud is set per attempt in SearchDevice.
                MelvolinCoreConnect connect = new MelvolinCoreConnect();
                connect.Config.SerialPortConfig = new SerialPortConfig();
                connect.Config.SerialPortConfig.PortName = SearcherOption.PortNames[i];
                connects.Add(connect);
            }


            SPSearcherAdapter.SetMelvolinCoreConnects(connects);
            // The handlers are detached once StartSearchDevice returns, so repeated Start calls do
            // not stack subscriptions on the adapter.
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
        /// Tries one connection at each configured baud in turn. It stops at the first baud whose
        /// reply passes checkReturnData, at the first open or send failure, or after the last baud.
        /// A single RXD receiver is registered for the whole loop and is cleared after every failed
        /// attempt, so bytes from one baud never reach the check for the next.
        /// </summary>
        public void SearchDevice(MelvolinCoreConnect connect, SPSearcherAdapter searchDeviceService, int overindex)
        {
            RXD rXDObj = new RXD();
            connect.RegisterReceivedObj(rXDObj);
            connect.SetConnectType(ConnectType.SerialPort);


            // The same query is sent unchanged at every baud; only the reply is examined.
            byte[] command = new byte[] { 0xff, 0xaa, 0x27, 0x2e, 0x00 };
            int r = 0;
            for (int i = 0; SearcherOption.Bauds != null && i < SearcherOption.Bauds.Count; i++)
            {
                int baud = SearcherOption.Bauds[i];
                // The reply wait is GetBaudAutoDelay plus 1000 ms. A baud whose delay is 200 would
                // give a 1200 ms sleep.
                int autodelay = SerialPortUtils.GetBaudAutoDelay(baud) + 1000;
                string portName = connect.Config.SerialPortConfig.PortName;
                // Setting the baud in the shared config before Open makes the port open at the
                // baud being tried.
                connect.Config.SerialPortConfig.BaudRate = baud;
                InvokeSearchLog(StartSearchTips.ToString(), portName, baud);
                string tips = portName + "," + baud.ToString() + ":";
                try
                {
                    connect.Open();
                    InvokeSearchLog(OpenSuccessTips.ToString(), tips);
                    connect.SendData(command);
                }
                catch (Exception)
                {
                    InvokeSearchLog(OpenFailedTips.ToString(), tips);
                    // An exception from Open or SendData ends this port's search; later bauds are
                    // not tried and the Overs slot is set next.
                    break;
                }

                Thread.Sleep(autodelay);
                List<byte> buffer = new List<byte>();

                // Bytes delivered while the flag is false are discarded, so the list is not added
                // to while it is being copied; the flag is set back immediately after.
                rXDObj.BolWaitReturn = false;
                if (rXDObj.dataBuffer.Count > 0)
                {
                    buffer.AddRange(rXDObj.dataBuffer);
                }
                rXDObj.BolWaitReturn = true;
                if (checkReturnData(buffer))
                {
                    r++;
                    if (r > 0)
                    {
                        // The port is closed, attached to the new DeviceModel under its port name,
                        // and the receiver is unregistered and emptied so it no longer gathers
                        // from that connection.
                        connect.Close();
                        DeviceModel device = DeviceModelFactory.CreateDeviceModel(portName, SearcherOption);
                        device.CoreConnect = connect;
                        device.DeviceName = portName;
                        ResultList.Add(device);

                        InvokeSearchLog(DeviceFoundSuccessTips.ToString(), tips);

                        connect.LogoutReceivedObj(rXDObj);
                        rXDObj.dataBuffer.Clear();
                        break;
                    }
                    else
                    {
                        i--;
                    }
                }
                else
                {
                    // With no valid reply, the port is closed and the buffer emptied, with a 10 ms
                    // pause before the next baud.
                    connect.Close();
                    rXDObj.dataBuffer.Clear();
                    InvokeSearchLog(SendCommandTips.ToString(), tips);
                    Thread.Sleep(10);
                }
            }
            // This is reached on every loop exit (found, failed open, or bauds exhausted), marking
            // this connection's slot done in the adapter.
            searchDeviceService.Overs[overindex] = true;
        }

        /// <summary>
        /// Walks the buffer for the first offset holding the header pair 0x55, 0x5F with at least
        /// 11 bytes from there, and takes those 11 bytes as a frame. A frame whose checksum fails
        /// is skipped and scanning continues. The first frame that passes decides the result
        /// outright. A null buffer, or one shorter than 11 bytes, returns false.
        /// </summary>
        private bool checkReturnData(List<byte> data)
        {
            for (int i = 0; data != null && i < data.Count; i++)
            {
                // Only offsets with 11 or more bytes left are tested; a 12-byte buffer, for
                // example, checks offsets 0 and 1.
                if (data.Count - i >= 11)
                {
                    if (i + 1 < data.Count)
                    {
                        if (data[i] == 0x55 && data[i + 1] == 0x5f)
                        {
                            byte[] fran = data.Skip(i).Take(11).ToArray();
                            if (MelvolinProtocolUtils.CheckSUM(fran))
                            {
                                // Default reading: bytes 2 and 3 as a little-endian unsigned
                                // 16-bit decimal. For example, fran[2] = 0x10 and fran[3] = 0x00
                                // give "16".
                                string ch = ((UInt16)((fran[3] << 8) | fran[2])).ToString();

                                Int16 versionLow = (Int16)((fran[3] << 8) | fran[2]);
                                Int16 versionHigh = (Int16)((fran[5] << 8) | fran[4]);
                                // On a little-endian host this concatenation yields bytes 2 to 5
                                // as one 32-bit value with byte 5 most significant. The Int16
                                // casts only keep the 16 raw bits.
                                byte[] by4 = BitConverter.GetBytes(versionLow).Concat(BitConverter.GetBytes(versionHigh)).ToArray();
                                UInt32 ui = BitConverter.ToUInt32(by4, 0);
                                string versionBits = Convert.ToString(ui, 2);
                                // Padding to 32 digits makes index 0 the most significant bit, so
                                // the substrings below pick fixed fields.
                                versionBits = "".PadLeft(32 - versionBits.Length, '0') + versionBits;
                                // A set top bit switches ch to dotted fields of 17, 6 and 8 bits.
                                // For bytes 2 to 5 = 03 05 01 80 (value 0x80010503), ch becomes
                                // "4.5.3".
                                if (versionBits.StartsWith("1"))
                                {
                                    ch = Convert.ToUInt32(versionBits.Substring(1, 17), 2).ToString();
                                    ch += "." + Convert.ToUInt32(versionBits.Substring(18, 6), 2).ToString();
                                    ch += "." + Convert.ToUInt32(versionBits.Substring(24), 2).ToString();
                                }

                                // Whichever reading was used, only its leading characters are
                                // compared; "16" and "4.5.3" both yield false.
                                return ch.StartsWith("10023");
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gathers every chunk delivered to the connection while BolWaitReturn is true;
        /// SearchDevice reads and clears dataBuffer between attempts.
        /// </summary>
        private class RXD : DataReceivedInterface
        {
            public bool BolWaitReturn = true;
            public List<byte> dataBuffer = new List<byte>();
            public void OnDataReceived(byte[] data)
            {
                if (BolWaitReturn)
                {
                    dataBuffer.AddRange(data);
                }
            }
        }

    }
}
