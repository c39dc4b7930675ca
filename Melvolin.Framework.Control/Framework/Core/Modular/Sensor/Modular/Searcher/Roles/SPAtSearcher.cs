/*
 * Searches serial ports for a device that answers the text command AT with OK, trying each
 * configured baud rate in turn. Start builds one serial connection per port name, hands the list
 * to SPSearcherAdapter, and subscribes SearchDevice and the log handler only while
 * StartSearchDevice runs. SearchDevice probes one connection. It registers an RXD buffer to
 * collect replies, then for each baud opens the port, sends the command, waits and checks the
 * buffer. A hit adds a device model to the shared ResultList under a lock and asks the adapter to
 * stop the whole search. When the baud loop ends, the connection's slot in the adapter's Overs
 * array is set true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Documents;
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
public class SPAtSearcher : AbsSearcher
{
    protected override void Start()
    {
        // Nothing is searched without at least one port name and one baud rate; both checks return
        // before any connection is built.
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
        // The handlers are attached only for this call and removed once StartSearchDevice returns,
        // so calling Start again does not subscribe them twice.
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
    { ZHCN = "{0} 打开成功,准备发送AT命令搜索",
           EN = "{0} opened successfully, ready to send AT command search" };
    private static Lang OpenFailedTips = new Lang()
    { ZHCN = "{0} 打开失败", EN = "Open failed" };
    private static Lang DeviceFoundSuccessTips = new Lang()
    { ZHCN = "{0} 成功搜到设备，发送AT,{1} 返回 {2}",
           EN = "{0} Successfully found the device, sent AT, {1} returned {2}" };
    private static Lang SendCommandTips = new Lang()
    { ZHCN = "{0} 发送AT,{1} 未响应OK",
           EN = "{0} sends AT, {1} does not respond OK" };
    /// <summary>
    /// Collects every received chunk as text so the probe can look for the reply after its wait;
    /// one instance is registered for each connection being probed.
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
    /// The signature matches the adapter's SearchDevice event; overindex is this connection's slot
    /// in searchDeviceService.Overs.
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
            // The baud is written into the connection's config before Open, so the port opens at
            // this rate. On success the loop breaks, leaving the stored connection set to the rate
            // that answered.
            connect.Config.SerialPortConfig.BaudRate = baud;
            InvokeSearchLog(StartSearchTips.ToString(),
                                           portName, baud);
            // For port COM3 at 9600 the log prefix is "COM3,9600:".
            string prefix = portName + "," + baud.ToString() + ":";
            try
            {
                connect.Open();
                InvokeSearchLog(OpenSuccessTips.ToString(),
                                           prefix);
            }
            catch (Exception)
            {
                InvokeSearchLog(OpenFailedTips.ToString(),
                                           prefix);
                // A port that cannot be opened is abandoned: the remaining baud rates are not
                // tried, and control goes straight to marking the slot done.
                break;
            }

            // Short pause after opening, before the command is sent; the second sleep uses the
            // per-baud delay from GetBaudAutoDelay to give the reply time to arrive.
            System.Threading.Thread.Sleep(10);
            connect.SendData(Encoding.Default.GetBytes("AT\r\n"));
            System.Threading.Thread.Sleep(delay);
            // The match is a substring test over everything gathered since the last clear, so OK
            // anywhere in the reply counts.
            if (rxd.StringBuilder.ToString().Contains("OK"))
            {
                // The port is closed before the connection is handed to the device model, which
                // keeps the port name and the answering baud in its config.
                connect.Close();
                Device.DeviceModel resultModel
                  = DeviceModelFactory.CreateDeviceModel(SearcherOption);
                resultModel.CoreConnect = connect;
                resultModel.DeviceName = portName;
                lock (ResultList) { ResultList.Add(resultModel); }
                InvokeSearchLog(DeviceFoundSuccessTips.ToString(),
                                           prefix,
                                           portName, rxd.StringBuilder.ToString());
                rxd.StringBuilder.Clear();
                // Asks the adapter to end the search for all ports, not just this one.
                searchDeviceService.StopSearchDevice();
                break;
            }
            else
            {
                connect.Close();
                // Clearing before the next baud keeps replies at this rate from being matched at
                // the next one.
                rxd.StringBuilder.Clear();
                InvokeSearchLog(SendCommandTips.ToString(),
                                           prefix,
                                           portName);
                System.Threading.Thread.Sleep(10);
            }
        }
        searchDeviceService.Overs[overindex] = true;
    }
}
}
