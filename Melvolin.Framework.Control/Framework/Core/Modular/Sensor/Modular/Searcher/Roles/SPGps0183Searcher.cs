/*
 * Searches serial ports for a device that sends NMEA 0183 sentences without being asked, trying
 * each configured baud rate in turn. Start and the adapter wiring are the same as in the AT
 * searcher: one connection per port name is handed to SPSearcherAdapter, with SearchDevice and the
 * log handler subscribed only while StartSearchDevice runs. SearchDevice opens the port at each
 * baud, listens for a fixed time, and looks for known sentence headers in the collected text. A
 * match adds a device model to ResultList and asks the adapter to stop. After the loop the
 * receiver is unregistered and the connection's Overs slot is set true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Utils;
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
/// <summary>
/// 通过NMEA-0183发搜索设备管理
/// </summary>
public class SPGps0183Searcher : AbsSearcher
{
    protected override void Start()
    {
        // Without any port name or baud rate there is nothing to probe, so Start returns before
        // building connections.
        if (SearcherOption.PortNames == null ||
            SearcherOption.PortNames.Length == 0) return;
        if (SearcherOption.Bauds == null ||
            SearcherOption.Bauds.Count == 0) return;
        List<MelvolinCoreConnect> MelvolinCoreConnects = new List<MelvolinCoreConnect>();
        for (int i = 0; SearcherOption.PortNames != null &&
            i < SearcherOption.PortNames.Length; i++)
        {
            MelvolinCoreConnect connect = new MelvolinCoreConnect();
            connect.Config.SerialPortConfig = new SerialPortConfig();
            connect.Config.SerialPortConfig.PortName
                = SearcherOption.PortNames[i];
            MelvolinCoreConnects.Add(connect);
        }
        SPSearcherAdapter.SetMelvolinCoreConnects(MelvolinCoreConnects);
        // The handlers are attached for this call only and removed once StartSearchDevice returns,
        // so a repeated Start does not subscribe them twice.
        SPSearcherAdapter.SearchDevice += SearchDevice;
        SPSearcherAdapter.SearchLog += SearchLogEvent;
        SPSearcherAdapter.StartSearchDevice();
        SPSearcherAdapter.SearchDevice -= SearchDevice;
        SPSearcherAdapter.SearchLog -= SearchLogEvent;
    }
    private static Lang StartSearchTips = new Lang()
    { ZHCN = "开始搜索串口 {0},波特率 {1}",
           EN = "Start searching serial port {0}, baud rate {1}" };
    private static Lang OpenSuccessTips = new Lang()
    { ZHCN = "{0} 打开成功,等待NAME协议数据返回",
           EN = "{0} Open successfully, wait for NAME protocol data to return" };
    private static Lang OpenFailedTips = new Lang()
    { ZHCN = "{0} 打开失败", EN = "Open failed" };
    private static Lang DeviceFoundSuccessTips = new Lang()
    { ZHCN = "{0} 成功搜到设备，{1} 返回 {2}",
           EN = "{0} Successfully found the device, {1} returned {2}" };
    private static Lang SendCommandTips = new Lang()
    { ZHCN = "{0} 发送AT,{1} 未响应OK",
           EN = "{0} sends AT, {1} does not respond OK" };
    /// <summary>
    /// Accumulates each received chunk as text. This searcher only listens, so the buffer holds
    /// whatever the device sends on its own during the wait.
    /// </summary>
    private class RXD : DataReceivedInterface
    {
        public void OnDataReceived(byte[] data)
        {
            StringBuilder.Append(ByteArrayConvert.ByteArrayToString(data));
        }
        public StringBuilder StringBuilder = new StringBuilder();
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
    /// overindex is this connection's slot in searchDeviceService.Overs, set true after the baud
    /// loop ends.
    /// </summary>
    public void SearchDevice(MelvolinCoreConnect connect,
        SPSearcherAdapter searchDeviceService, int overindex)
    {
        RXD rxd = new RXD();
        connect.RegisterReceivedObj(rxd);

        connect.SetConnectType(ConnectType.SerialPort);
        for (int j = 0; SearcherOption.Bauds != null &&
            j < SearcherOption.Bauds.Count; j++)
        {
            Int32 baud = SearcherOption.Bauds[j];
            int delay = Utils.SerialPortUtils.GetBaudAutoDelay(baud);
            string portName = connect.Config.SerialPortConfig.PortName;
            connect.Config.SerialPortConfig.BaudRate = baud;
            InvokeSearchLog(StartSearchTips.ToString(),
                          portName, baud);
            string prefix = portName + "," + baud.ToString() + ":";
            try
            {
                connect.Open();
                InvokeSearchLog(OpenSuccessTips.ToString(),
                                           prefix);
            }
            catch (System.Exception)
            {
                InvokeSearchLog(OpenFailedTips.ToString(),
                                           prefix);
                // An open failure abandons this port. The later baud rates are skipped, and the
                // code after the loop unregisters the receiver and marks the slot.
                break;
            }
            // No command is sent. The wait is 1000 ms plus the per-baud delay, so a device that
            // outputs sentences about once a second has a chance to send one.
            System.Threading.Thread.Sleep(1000 + delay);
            string gpsStr = rxd.StringBuilder.ToString();
            if (!string.IsNullOrEmpty(gpsStr))
            {
                // One listed header anywhere in the buffer is enough. For example, text containing
                // "$GNRMC," at 9600 baud ends the loop with that port registered at 9600.
                if (gpsStr.Contains("$GPGGA") ||
                    gpsStr.Contains("$GNGGA") ||
                    gpsStr.Contains("$GNRMC") ||
                    gpsStr.Contains("$GIRMC") ||
                    gpsStr.Contains("$GPATT") ||
                    gpsStr.Contains("$GPTXT") ||
                    gpsStr.Contains("$GPRMC"))
                {
                    // The port is closed before the connection is stored; here the model factory
                    // also receives the port name.
                    connect.Close();
                    Device.DeviceModel resultModel
                        = DeviceModelFactory.CreateDeviceModel(
                            portName, SearcherOption);
                    resultModel.CoreConnect = connect;
                    resultModel.DeviceName = portName;
                    ResultList.Add(resultModel);
                    InvokeSearchLog(DeviceFoundSuccessTips.ToString(),
                                               prefix,
                                               portName, rxd.StringBuilder.ToString());
                    rxd.StringBuilder.Clear();
                    // Stops the adapter's search across all ports once one device is found.
                    searchDeviceService.StopSearchDevice();
                    break;
                }
            }
            // Reached when nothing arrived or no header matched. The port is closed, the buffer is
            // cleared so this baud's text is not matched at the next one, and the miss is logged
            // with the same message text the AT searcher uses.
            connect.Close();
            rxd.StringBuilder.Clear();
            InvokeSearchLog(SendCommandTips.ToString(),
                                       prefix,
                                       portName);
            System.Threading.Thread.Sleep(10);
        }
        // This runs on both the found path and the exhausted path, so this RXD stops collecting
        // after the probe.
        connect.LogoutReceivedObj(rxd);
        searchDeviceService.Overs[overindex] = true;
    }
}
}
