/*
 * Finds a device that sends CRC-valid frames on its own, without sending any request. For each
 * port the adapter hands to SearchDevice, each configured baud is tried up to three times: the
 * port is opened, the searcher waits, and the bytes collected meanwhile are checked with
 * Modbus16Utils.CheckModbusCrc16. The first attempt that passes adds one DeviceModel named after
 * the port and ends the search on that port. RXD collects the bytes, and its en flag and lock keep
 * the buffer still while it is copied.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Searcher.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
	/// <summary>
	/// 室内定位定姿专属搜索器
	/// </summary>
	public class SPShiNeiDingWeiDingZhiSearch : ISearcher
	{
		/// <summary>
		/// Unlike SPModbus16Searcher, Start does not recreate this, so the same adapter instance is
		/// reused across searches.
		/// </summary>
		public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();
		static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
		static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功", EN = "{0} Open successfully" };
		static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
		static Lang DeviceFoundSuccessTips = new Lang() { ZHCN = "{0} 成功搜到设备", EN = "{0} Successfully found the device" };
		static Lang SendCommandTips = new Lang() { ZHCN = "{0} 发送,{1} 未响应", EN = "{0} sends, {1} does not respond" };

		protected override void Start()
		{
			// With no ports or no bauds nothing is searched.
			if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
			{
				return;
			}
			if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
			{
				return;
			}
			List<SPConnector> spConnectors = new List<SPConnector>();
			for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
			{
				SerialPortConfig serialPortConfig = new SerialPortConfig();
				serialPortConfig.PortName = SearcherOption.PortNames[i];
				SPConnector spConnector = new SPConnector(serialPortConfig);
				spConnectors.Add(spConnector);
			}
			SPSearcherAdapter.SetConnectors(spConnectors);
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

		public void SearchDevice(SPConnector connect)
		{
			RXD dataReceived = new RXD();
			// Registered once per port and logged out only on the path where a device is found.
			connect.RegisterReceivedObj(dataReceived);
			for (int idx = 0; SearcherOption.Bauds != null && idx < SearcherOption.Bauds.Count; idx++)
			{
				// Three listening attempts per baud, each reopening the port; all three use the
				// same baud.
				for (int i = 0; i < 3; i++)
				{
					int baud = SearcherOption.Bauds[idx];
					int autoDelay = SerialPortUtils.GetBaudAutoDelay(baud);
					string PortName = connect.SerialPortConfig.PortName;
					connect.SerialPortConfig.BaudRate = baud;
					InvokeSearchLog(StartSearchTips.ToString(), PortName, baud);
					string baudTips = PortName + "," + baud.ToString() + ":";
					try
					{
						connect.Open();
						InvokeSearchLog(OpenSuccessTips.ToString(), baudTips);
					}
					catch (Exception e)
					{
						Debug.WriteLine(e.Message);
						InvokeSearchLog(OpenFailedTips.ToString(), baudTips);
						// An open failure ends the attempts for this baud and moves on to the next
						// one.
						break;
					}
					// This is the whole listening window: 100 ms more than the delay
					// SerialPortUtils gives for this baud.
					System.Threading.Thread.Sleep(autoDelay + 100);
					List<byte> bytes = new List<byte>();
					// en is cleared while copying, so OnDataReceived drops chunks that arrive
					// during the copy rather than adding them.
					dataReceived.en = false;
					lock (dataReceived.dataBuffer)
					{
						if (dataReceived.dataBuffer.Count > 0) bytes.AddRange(dataReceived.dataBuffer);
					}
					dataReceived.en = true;
					// The snapshot holds everything received during this attempt's window.
					if (Utils.Modbus16Utils.CheckModbusCrc16(bytes.ToArray()))
					{
						connect.Close();
						DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(SearcherOption);
						deviceModel.Connector = connect;
						deviceModel.DeviceName = PortName;
						ResultList.Add(deviceModel);
						InvokeSearchLog(DeviceFoundSuccessTips.ToString(), baudTips);
						connect.LogoutReceivedObj(dataReceived);
						dataReceived.dataBuffer.Clear();
						// Stops the search on this port once the device is found; no further baud
						// rates are tried.
						return;
					}
					else
					{
						connect.Close();
						// Cleared so the next attempt checks only bytes from its own window.
						dataReceived.dataBuffer.Clear();
						InvokeSearchLog(SendCommandTips.ToString(), baudTips, PortName);
						// Short pause before the port is reopened for the next attempt.
						System.Threading.Thread.Sleep(10);
					}
				}
			}
		}

		/// <summary>
		/// en gates appends, and dataBuffer is also the lock object SearchDevice takes when
		/// copying.
		/// </summary>
		class RXD : DataReceivedInterface
		{
			public bool en = true;
			public List<byte> dataBuffer = new List<byte>();
			void DataReceivedInterface.OnDataReceived(byte[] data)
			{
				lock (dataBuffer)
				{
					if (en)
						dataBuffer.AddRange(data);
				}
			}
		}
	}
}
