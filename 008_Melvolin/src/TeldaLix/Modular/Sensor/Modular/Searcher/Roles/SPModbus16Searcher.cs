/*
 * Finds Modbus devices on serial ports by sending read requests and looking for a CRC-valid reply
 * frame in whatever comes back. Start builds one SPConnector per configured port and hands them to
 * SPSearcherAdapter, with SearchDevice attached as the per-connector handler. SearchDevice first
 * tries each baud with a request to broadcast address 0xFF. If a device answers, AloneSearch
 * probes every address at that baud; otherwise every address is probed baud by baud until a baud
 * yields a new device. Each hit becomes a DeviceModel in ResultList, deduplicated by a
 * "port,baud,address" name, and all probes share one receive buffer that is cleared before each
 * request and read after a baud-dependent delay.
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
using Melvolin.Framework.Core.Searcher.Entity;
using Melvolin.Framework.Core.Searcher.Utils;
using Melvolin.Framework.Core.Utils;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles
{
	public class SPModbus16Searcher : ISearcher
	{
		/// <summary>
		/// Start replaces this with a fresh adapter each time, so IsSearching and Stop act on the
		/// adapter of the most recent search.
		/// </summary>
		public SPSearcherAdapter SPSearcherAdapter { get; set; } = new SPSearcherAdapter();
		/// <summary>
		/// Format strings for InvokeSearchLog: {0} is a port name or a "port,baud:" label, and
		/// SendReturnTips adds the request and reply as hex.
		/// </summary>
		static Lang StartSearchTips = new Lang() { ZHCN = "开始搜索", EN = "Start search" };
		static Lang EndSearchTips = new Lang() { ZHCN = "{0} 搜索结束", EN = "{0} search ended" };
		static Lang StartSearchBandTips = new Lang() { ZHCN = "开始搜索串口 {0},波特率 {1}", EN = "Start searching serial port {0}, baud rate {1}" };
		static Lang OpenSuccessTips = new Lang() { ZHCN = "{0} 打开成功,准备开始搜索", EN = "{0} opened successfully, ready to start searching" };
		static Lang OpenFailedTips = new Lang() { ZHCN = "{0} 打开失败", EN = "Open failed" };
		static Lang SendReturnTips = new Lang() { ZHCN = "{0} 发送：{1} 返回：{2}", EN = "{0} Send: {1} Return: {2}" };
		static Lang SendTips = new Lang() { ZHCN = "{0} 发送 {1}：无返回", EN = "{0} send {1}: no return" };

		protected override void Start()
		{
			// With no ports or no bauds nothing is probed and not even the start message is
			// logged.
			if (SearcherOption.PortNames == null || SearcherOption.PortNames.Length == 0)
			{
				return;
			}
			if (SearcherOption.Bauds == null || SearcherOption.Bauds.Count == 0)
			{
				return;
			}
			List<SPConnector> spConnectors = new List<SPConnector>();
			SPSearcherAdapter = new SPSearcherAdapter();
			for (int i = 0; SearcherOption.PortNames != null && i < SearcherOption.PortNames.Length; i++)
			{
				SerialPortConfig serialPortConfig = new SerialPortConfig();
				serialPortConfig.PortName = SearcherOption.PortNames[i];
				SPConnector spConnector = new SPConnector(serialPortConfig);
				spConnectors.Add(spConnector);
			}
			SPSearcherAdapter.SetConnectors(spConnectors);
			// The handler is detached as soon as Start returns, so events the adapter raises later
			// no longer reach this searcher.
			SPSearcherAdapter.SearchDevice += SearchDevice;
			SPSearcherAdapter.Start();
			SPSearcherAdapter.SearchDevice -= SearchDevice;
			InvokeSearchLog(StartSearchTips.ToString());
		}

		public override bool IsSearching()
		{
			return SPSearcherAdapter.GetRuning();
		}

		public override void Stop()
		{
			SPSearcherAdapter.Stop();
		}
		public void SearchDevice(SPConnector connect)
		{
			SPModbus16SearcherDataReceived DataReceived = new SPModbus16SearcherDataReceived();
			connect.LogoutReceivedObj(DataReceived);
			connect.RegisterReceivedObj(DataReceived);
			// Probe order follows this list, so the configured default address is always tried
			// first at each baud.
			List<byte> modbusAddrList = GetModbusAddrList();

			//先搜索高波特率+广播地址快速搜索一遍
			var keyValuePairs = BroadcastSearch(connect, DataReceived, modbusAddrList);

			//如果广播地址搜索不到设备则逐个地址搜索
			if (keyValuePairs.Count > 0)
			{
				// The broadcast found a device, so individual addresses are probed only at the
				// baud that answered.
				AloneSearch(connect, DataReceived, modbusAddrList, keyValuePairs);
			}
			else
			{
				// No broadcast reply: probe every address at each baud, and stop after the first
				// baud that adds a new device.
				for (int idx = 0; SearcherOption.Bauds != null && idx < SearcherOption.Bauds.Count; idx++)
				{
					bool found = false;
					int baud = SearcherOption.Bauds[idx];
					int autoDelay = GetBaudAutoDelay(baud);
					string PortName = connect.SerialPortConfig.PortName;
					connect.SerialPortConfig.BaudRate = baud;
					InvokeSearchLog(StartSearchBandTips.ToString(), PortName, baud);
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
						// An open failure ends the whole search on this port, not just this baud.
						return;
					}

					keyValuePairs.TryGetValue(baud, out byte behindAddr);

					for (int mDx = 0; mDx < modbusAddrList.Count; mDx++)
					{
						byte modbusAddr = modbusAddrList[mDx];
						if (modbusAddr != 0 && behindAddr == modbusAddr)
						{
							continue;
						}
						byte[] sendBytes = Modbus16Utils.GetRead(modbusAddr, 0, 1);
						// Cleared just before sending so bytes left from the previous probe cannot
						// be matched against this request.
						DataReceived.dataBuffer.Clear();
						connect.SendData(sendBytes);
						// Blocks for the baud's delay, e.g. 120 ms at 9600, then takes whatever
						// has arrived; a reply that comes later is lost when the buffer is cleared
						// for the next probe.
						System.Threading.Thread.Sleep(autoDelay);
						List<byte> bytes = new List<byte>();
						// Copied into a new list so matching works on a snapshot rather than on
						// the buffer the receiver keeps appending to.
						if (DataReceived.dataBuffer.Count > 0) bytes.AddRange(DataReceived.dataBuffer);
						if (Modbus16Utils.FindModbus(sendBytes, bytes.ToArray(), out byte[] modbus))
						{
							//高波特率下通讯正常的 modbus 地址
							string DeviceName = PortName + "," + baud.ToString() + "," + modbusAddr.ToString("X2");
							// The name is port, baud and two-digit hex address, e.g. COM3 at 9600
							// with address 10 gives "COM3,9600,0A"; a name already present means
							// the device is known and nothing is logged for it.
							if (!ResultList.Exists(o => o.DeviceName == DeviceName))
							{
								DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(SearcherOption);
								deviceModel.DeviceName = DeviceName;
								deviceModel.Connector = connect;
								// ADDR is stored in decimal, so address 0x0A is stored as "10".
								deviceModel.SetDeviceData("ADDR", modbusAddr.ToString() ?? "");
								ResultList.Add(deviceModel);
								found = true;
								InvokeSearchLog(SendReturnTips.ToString(), baudTips,
									ByteArrayConvert.ByteArrayToHexString(sendBytes),
									ByteArrayConvert.ByteArrayToHexString(modbus));
							}

						}
						else
						{
							InvokeSearchLog(SendTips.ToString(), baudTips,
								ByteArrayConvert.ByteArrayToHexString(sendBytes));
						}
					}
					// Closed after each baud; the next iteration sets a new BaudRate on the config
					// before opening again.
					connect.Close();
					DataReceived.dataBuffer.Clear();
					InvokeSearchLog(EndSearchTips.ToString(), baudTips);
					// found is set only for a device not already in ResultList, so a baud that
					// only rediscovers known devices does not end the loop.
					if (found)
					{
						break;
					}
				}

			}
		}

		//广播地址快速搜索一遍，仅查找是否存在合法的 modbus协议
		//返回：keyValuePairs
		private Dictionary<int, byte> BroadcastSearch(SPConnector connect, SPModbus16SearcherDataReceived dataReceived, List<byte> modbusAddrList)
		{
			// Maps the baud that answered to the address taken from the reply; it holds at most
			// one entry because the loop breaks right after the first addition.
			Dictionary<int, byte> keyValuePairs = new Dictionary<int, byte>();
			for (int idx = 0; SearcherOption.Bauds != null && idx < SearcherOption.Bauds.Count; idx++)
			{
				bool found = false;
				int baud = SearcherOption.Bauds[idx];
				int autoDelay = GetBaudAutoDelay(baud);
				string PortName = connect.SerialPortConfig.PortName;
				connect.SerialPortConfig.BaudRate = baud;
				InvokeSearchLog(StartSearchBandTips.ToString(), PortName, baud);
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
					// Here an open failure only ends the broadcast pass; SearchDevice then gets an
					// empty map and falls back to the per-address loop.
					break;
				}

				//传感器厂商普遍使用 0xFF 作为 ModbusAddr 的广播地址，偶有使用 0x00 作为厂商广播地址的。
				byte[] sendBytes = Modbus16Utils.GetRead(0xFF, 0, 0);
				dataReceived.dataBuffer.Clear();
				connect.SendData(sendBytes);

				System.Threading.Thread.Sleep(autoDelay);
				List<byte> bytes = new List<byte>();
				if (dataReceived.dataBuffer.Count > 0) bytes.AddRange(dataReceived.dataBuffer);
				// Uses the local FindModbus, whose window length comes from bytes 4 and 5 of this
				// request.
				if (FindModbus(sendBytes, bytes.ToArray(), out byte[] modbus))
				{
					// The address comes from the first byte of the matched reply, not from the
					// request, so it is the device's own address rather than 0xFF.
					byte modbusAddr = modbus[0];
					//高波特率下通讯正常的 modbus 地址
					string DeviceName = PortName + "," + baud.ToString() + "," + modbusAddr.ToString("X2");
					if (!ResultList.Exists(o => o.DeviceName == DeviceName))
					{
						DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(SearcherOption);
						deviceModel.DeviceName = DeviceName;
						deviceModel.Connector = connect;
						deviceModel.SetDeviceData("ADDR", modbusAddr.ToString() ?? "");
						ResultList.Add(deviceModel);
						found = true;
						// Added only for a newly recorded device, so AloneSearch runs only when
						// this pass found something new.
						keyValuePairs.Add(baud, modbusAddr);
						InvokeSearchLog(SendReturnTips.ToString(), baudTips,
							ByteArrayConvert.ByteArrayToHexString(sendBytes),
							ByteArrayConvert.ByteArrayToHexString(modbus));

					}
				}
				else
				{
					InvokeSearchLog(SendTips.ToString(), baudTips,
						ByteArrayConvert.ByteArrayToHexString(sendBytes));
				}
				connect.Close();
				dataReceived.dataBuffer.Clear();
				InvokeSearchLog(EndSearchTips.ToString(), baudTips);
				if (found)
				{
					break;
				}
			}
			return keyValuePairs;
		}

		//广播搜索到设备的情况下，逐个搜索每个地址
		private void AloneSearch(SPConnector connect, SPModbus16SearcherDataReceived dataReceived, List<byte> modbusAddrList, Dictionary<int, byte> keyValuePairs)
		{
			// BroadcastSearch adds at most one entry, so this is the baud that answered the
			// broadcast.
			int baud = keyValuePairs.ElementAt(0).Key;
			int autoDelay = GetBaudAutoDelay(baud);
			string PortName = connect.SerialPortConfig.PortName;
			connect.SerialPortConfig.BaudRate = baud;
			InvokeSearchLog(StartSearchBandTips.ToString(), PortName, baud);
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
			}
			// behindAddr is the address the broadcast already recorded; the loop skips it unless
			// it is 0, and ResultList's name check still prevents a duplicate in that case.
			keyValuePairs.TryGetValue(baud, out byte behindAddr);
			for (int mDx = 0; mDx < modbusAddrList.Count; mDx++)
			{
				byte modbusAddr = modbusAddrList[mDx];
				//跳过已经搜索过的地址
				if (modbusAddr != 0 && behindAddr == modbusAddr)
				{
					continue;
				}
				// Same request shape as the broadcast, but sent to one address at a time.
				byte[] sendBytes = Modbus16Utils.GetRead(modbusAddr, 0, 0);
				dataReceived.dataBuffer.Clear();
				try
				{
					connect.SendData(sendBytes);
				}
				catch (Exception)
				{
					//连接断开可能导致发送失败，直接退出
					connect.Close();
					// Leaves the port closed and skips all remaining addresses.
					return;
				}
				System.Threading.Thread.Sleep(autoDelay);
				List<byte> bytes = new List<byte>();
				if (dataReceived.dataBuffer.Count > 0) bytes.AddRange(dataReceived.dataBuffer);
				if (Modbus16Utils.FindModbus(sendBytes, bytes.ToArray(), out byte[] modbus))
				{
					//高波特率下通讯正常的 modbus 地址
					string DeviceName = PortName + "," + baud.ToString() + "," + modbusAddr.ToString("X2");
					if (!ResultList.Exists(o => o.DeviceName == DeviceName))
					{
						DeviceModel deviceModel = CreateDeviceUtils.CreateDeviceModel(SearcherOption);
						deviceModel.DeviceName = DeviceName;
						deviceModel.Connector = connect;
						deviceModel.SetDeviceData("ADDR", modbusAddr.ToString() ?? "");
						ResultList.Add(deviceModel);
						InvokeSearchLog(SendReturnTips.ToString(), baudTips,
							ByteArrayConvert.ByteArrayToHexString(sendBytes),
							ByteArrayConvert.ByteArrayToHexString(modbus));
					}
				}
				else
				{
					InvokeSearchLog(SendTips.ToString(), baudTips,
						ByteArrayConvert.ByteArrayToHexString(sendBytes));
				}
			}
			connect.Close();
		}

		//返回添加默认Modbus地址后的所有 Modbus地址 默认地址优先
		private List<byte> GetModbusAddrList()
		{
			List<byte> bytes = new List<byte>();
			// Kept when SearcherOption.DefaultId cannot be parsed as hex.
			byte DefaultAddr = 50;
			try
			{
				// DefaultId is read as hex, e.g. "1A" gives 26.
				DefaultAddr = (byte)Convert.ToInt32(SearcherOption.DefaultId, 16);
			}
			catch (Exception)
			{
			}
			// Default first, then 0..0x7F without repeating it: DefaultId "01" gives 1, 0, 2, 3,
			// ..., 127 (128 entries), while a default above 0x7F gives 129.
			bytes.Add(DefaultAddr);//添加默认地址在最前面
			//前128个字节
			for (byte i = 0; i <= 0x7F; i++)
			{
				if (!bytes.Contains(i))
					bytes.Add(i);
			}
			return bytes;
		}
		/// <summary>
		/// 根据波特率获取自动延时值
		/// 时间是数据发送的时间需要延迟大于数据发送的时间
		/// </summary>
		/// <param name="baud"></param>
		/// <returns></returns>
		public static int GetBaudAutoDelay(int baud)
		{
			// Baud 0 is checked before the <=1200 branch, which would otherwise give it 1000.
			if (baud == 0)
			{
				return 80;
			}
			// Delays fall as baud rises, e.g. 9600 gives 120 ms, 19200 gives 100 ms and 115200
			// gives 80 ms; negative values also land here and get 1000.
			if (baud <= 1200)
			{
				return 1000;//1200  1000
			}
			if (baud > 1200 && baud <= 2400)
			{
				return 500;//2400  500
			}
			if (baud > 2400 && baud <= 4800)
			{
				return 400;//4800  400
			}
			if (baud > 4800 && baud <= 7200)
			{
				return 250;
			}
			if (baud > 7200 && baud <= 14400)
			{
				return 120;//14400 120
			}
			if (baud > 14400 && baud <= 19200)
			{
				return 100;//19200 100
			}
			if (baud > 19200 && baud <= 38400)
			{
				return 100;
			}
			if (baud > 38400 && baud <= 56000)
			{
				return 80;
			}
			if (baud > 56000 && baud <= 115200)
			{
				return 80;
			}
			if (baud > 115200 && baud <= 230400)
			{
				return 80;
			}
			if (baud > 230400 && baud <= 460800)
			{
				return 50;
			}
			if (baud > 460800 && baud <= 921600)
			{
				return 50;
			}
			if (baud > 921600)
			{
				return 50;
			}
			return 50;
		}
		/// <summary>
		/// 查找Modbus信息
		/// </summary>
		/// <param name="sendByte">发送数据</param>
		/// <param name="returnByte">接收数据</param>
		/// <param name="modbus">解析出来的相关信息，如果没有正确解析，那么长度等于0</param>
		/// <returns>true 表示查找到与发送数据相应的 Modbus 格式的数据</returns>
		public static bool FindModbus(byte[] sendByte, byte[] returnByte, out byte[] modbus)
		{
			// Request bytes 4 and 5 form a big-endian count, and checkLen is 5 + count*2: count 1
			// expects 7 bytes, count 0 expects 5.
			int lenH = sendByte[4];
			int lenL = sendByte[5];
			int checkLen = 5 + (((lenH) << 8) | lenL) * 2;
			// Null or short replies fail at once; sendByte itself must hold at least 6 bytes or
			// the reads above throw.
			if (returnByte == null || returnByte.Length < checkLen)
			{
				modbus = new byte[0];
				return false;
			}
			// Slides a checkLen window over the reply so leading noise is skipped: 7 bytes made of
			// 2 stray bytes and a 5-byte frame are checked at offsets 0, 1 and 2 and match at 2.
			for (int i = 0; i <= returnByte.Length - checkLen; i++)
			{
				//从头开始遍历
				byte chkFuntionCode = (byte)0x03;
				//计算 crc16
				byte[] crc16 = GetCrc16(returnByte.Skip(i).Take(checkLen - 2).ToArray());
				byte dataLow = returnByte[i + checkLen - 2];
				byte dataHeight = returnByte[i + checkLen - 1];
				// The function-code test compares the request's byte 1 with 0x03, not the reply's;
				// a window matches when its last two bytes equal the CRC of the rest, low byte
				// first.
				if (chkFuntionCode == sendByte[1] && dataLow == crc16[0] && dataHeight == crc16[1])
				{
					//按长度返回数据
					modbus = returnByte.Skip(i).Take(checkLen).ToArray();
					return true;
				}
			}
			modbus = new byte[0];
			return false;
		}
		/// <summary>
		/// 搜索Modbus格式的数据校验位
		/// </summary>
		/// <param name="bytes"></param>
		/// <returns></returns>
		public static byte[] GetCrc16(byte[] bytes)
		{
			// 后八位数据 (0xFF)
			byte tailEightBit = 0xFF;
			// 后八位数据 (0xFF)
			byte headEightBit = 0xFF;
			// 固定值 (0xA001)
			byte ii = 0xA0;
			byte jj = 0x01;
			// 计数器
			int i, j;
			// Modbus RTU CRC-16: a 16-bit register starts at 0xFFFF with headEightBit as its low
			// half; each byte is XORed into the low half, then the register shifts right eight
			// times, XORing 0xA001 whenever the bit shifted out is 1.
			for (i = 0; i < bytes.Length; i++)
			{
				// 异或
				headEightBit = (byte)(headEightBit ^ bytes[i]);
				// 右移循环
				for (j = 0; j < 8; j++)
				{
					// The pre-shift values are kept so the bit carried from the high half into bit
					// 7 of the low half, and the bit shifted out, are both taken before the shift.
					byte r1origin = tailEightBit;
					byte r0origin = headEightBit;
					tailEightBit = (byte)(tailEightBit >> 1);
					headEightBit = (byte)(headEightBit >> 1);
					if ((r1origin & 0x01) == 0x01)
					{
						headEightBit = (byte)(headEightBit | 0x80);
					}
					if ((r0origin & 0x01) == 0x01)
					{
						// 异或
						tailEightBit = (byte)(tailEightBit ^ ii);
						// 异或
						headEightBit = (byte)(headEightBit ^ jj);
					}
				}
			}
			// Low byte first, the order Modbus sends the CRC and FindModbus compares it; empty
			// input returns FF FF.
			return new byte[] { headEightBit, tailEightBit };
		}




		/// <summary>
		/// Receiver for one connector: every delivered chunk is appended, and the searcher clears
		/// the buffer before each request and reads it after the delay.
		/// </summary>
		class SPModbus16SearcherDataReceived : DataReceivedInterface
		{
			public List<byte> dataBuffer = new List<byte>();
			void DataReceivedInterface.OnDataReceived(byte[] data)
			{
				dataBuffer.AddRange(data);
			}
		}
	}
}
