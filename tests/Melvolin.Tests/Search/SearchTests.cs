using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Framework.Core.Modular.Broadcast.Entity;
using Melvolin.Searcher.Finder;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Searcher.SearcherManager;
using Melvolin.Searcher.Wpf.Searcher.SearcherManager;
using Melvolin.Searcher.Finder.Finder.Modular.Tcp.Tcp901Wifi.Entity;
using Melvolin.IxtaNex.Modular.WT901C485;
using Melvolin.Tests.Fakes;
using Melvolin.Tests.Models;
using Xunit;
using static Melvolin.Tests.Models.ModelRig;
using static Melvolin.Tests.Fakes.Wait;

namespace Melvolin.Tests.Search
{
    /// <summary>
    /// Searching and connecting devices: the TCP finder on 127.0.0.1 finds the fake sensor and the device opens;
    /// history reopens a device found before whose port is still there; the naming receiver renames after a baud or
    /// address change; searches that cannot run end with an empty result; a Modbus search over a fake serial line
    /// finds the one address and baud the sensor answers on; the Modbus reply rules the serial searchers use.
    /// </summary>
    public class SearchTests
    {
        private static byte[] Ascii(string s) => Encoding.ASCII.GetBytes(s);

        [Fact]
        public void TcpFinderFindsTheFakeSensorWhichThenOpensAsADevice()
        {
            var dm = DeviceManager.GetInstance();
            var engine = new FinderEngine();
            engine.LoadData(new TcpServe901WifiFino());
            var found = new List<DeviceModel>();
            engine.OnFindDevice += d => { lock (found) found.Add(d); };
            engine.Start();
            // the finder listens on its own port 1399; the Wi-Fi sensor connects and announces itself
            using (var sensor = FakeSensor.TcpClient(1399))
            {
                sensor.Send(Ascii("WT5300000001,v1.0\r\n"));
                Assert.True(WaitFor(() => { lock (found) return found.Count == 1; }, 5000));
                sensor.Send(Ascii("WT5300000001,v1.0\r\n"));
                Thread.Sleep(200);
            }
            engine.Stop();

            var device = found.Single();
            Assert.Equal("WT5300000001", device.DeviceName);
            Assert.IsType<TcpServerConnector>(device.Connector);
            Assert.Contains(device, dm.DeviceModels);

            // the finder keeps listening for 5 s after the search ends; then the device takes the port
            Thread.Sleep(5500);
            dm.OpenDevice(device);
            try
            {
                int raw = 0;
                device.OnRawDataReceived += (d, data) => Interlocked.Add(ref raw, data.Length);
                using (var sensor = FakeSensor.TcpClient(1399))
                {
                    sensor.Send(Ascii("WT5300000001,data"));
                    Assert.True(WaitFor(() => raw == 17, 5000));
                }
                Assert.True(device.IsOpen);
            }
            finally
            {
                dm.CloseDevice(device);
                dm.RemoveDevice(device);
            }
        }

        private static List<DeviceModel> HistoryOffer()
        {
            var history = HistoryDevice.GetInstance();
            List<DeviceModel> offered = null;
            HistoryDevice.FoundDeviceEvent handler = list => offered = list;
            history.OnFoundDevice += handler;
            try
            {
                history.FindDevice();
                Assert.True(WaitFor(() => offered != null, 5000));
                return offered;
            }
            finally
            {
                history.OnFoundDevice -= handler;
            }
        }

        private static DeviceModel SerialDevice(string port)
        {
            var device = DeviceModelFactory.CreateDeviceModel(port + ",9600,50", new DeviceOption());
            device.Connector = new SPConnector(new SerialPortConfig { PortName = port, BaudRate = 9600 });
            device.SetDeviceData("ADDR", "80");
            return device;
        }

        [Fact]
        public void HistorySkipsADeviceWhosePortIsGoneAndOffersOneFoundBeforeAgainAlreadyOpen()
        {
            var history = HistoryDevice.GetInstance();
            history.ForgetDevice();
            history.AddDevice(SerialDevice("/dev/melvolin-unplugged"));
            Assert.Empty(HistoryOffer());
            history.ForgetDevice();

            // a serial port this machine has (history keeps serial devices only, and reopens them)
            string port = SerialPort.GetPortNames().FirstOrDefault();
            if (port == null)
            {
                return;
            }
            history.AddDevice(SerialDevice(port));

            var again = HistoryOffer().Single();
            try
            {
                Assert.Equal(port + ",9600,50", again.DeviceName);
                Assert.Equal("80", again.GetDeviceData("ADDR"));
                Assert.Equal(9600, ((SPConnector)again.Connector).SerialPortConfig.BaudRate);
                Assert.True(again.IsOpen);
            }
            finally
            {
                again.CloseDevice();
            }
            history.ForgetDevice();
            Assert.Empty(HistoryOffer());
        }

        /// <summary>What the searcher control's receiver does with the "AutomaticNamingDevice" broadcast a configurator sends for the device (it sends the device's name).</summary>
        private static void Rename(DeviceModel device)
        {
            var parameter = new BroadcastParameter();
            parameter.SetString("DeviceId", device.DeviceName);
            // the receiver's last step redraws the searcher control's list through its view model, whose fields are
            // WPF types Mono cannot load: the receiver gets none, so that step ends in a NullReferenceException.
            // (Mono compiles the receiver only when this method also names the view model's type, after the call.)
            try
            {
                new AutomaticNamingDeviceReceiver(null).onReceive("AutomaticNamingDevice", parameter);
            }
            catch (NullReferenceException)
            {
            }
            GC.KeepAlive(typeof(SearcherControlVM));
        }

        [Fact]
        public void ABaudOrAddressChangeRenamesTheDeviceThroughTheNamingReceiver()
        {
            var dm = DeviceManager.GetInstance();
            var device = SerialDevice("/dev/melvolin-renamed");
            dm.AppendDevice(device);
            try
            {
                ((SPConnector)device.Connector).SetBaud(115200);
                Rename(device);
                Assert.Equal("/dev/melvolin-renamed,115200,50", device.DeviceName);

                device.SetAddr("R1");
                Rename(device);
                Assert.Equal("/dev/melvolin-renamed,115200,R1", device.DeviceName);
            }
            finally
            {
                dm.RemoveDevice(device);
            }
            // a device found by a serial searcher holds only its MelvolinCoreConnect
            var found = DeviceModelFactory.CreateDeviceModel("/dev/melvolin-found,9600,50", new SearcherOption());
            found.CoreConnect.SetConnectType(ConnectType.SerialPort);
            found.CoreConnect.Config.SerialPortConfig = new SerialPortConfig { PortName = "/dev/melvolin-found", BaudRate = 9600 };
            found.SetAddr("80");
            dm.AppendDevice(found);
            found.SetSerialPortBaud(230400);
            Rename(found);
            dm.RemoveDevice(found);
            Assert.Equal("/dev/melvolin-found,230400,50", found.DeviceName);

            // a device no longer in the list keeps its name
            device.SetAddr("27");
            Rename(device);
            Assert.Equal("/dev/melvolin-renamed,115200,R1", device.DeviceName);
        }

        [Fact]
        public void ModbusSearchFindsTheAddressTheSensorAnswersOnAtItsBaudOnly()
        {
            // the WT901C-485 model's search, over the fastest two of its bauds (each baud probes 128 addresses)
            var model = new WT901C_485();
            var bauds = Members.Field<List<int>>(model, "Bauds");
            var option = new SearcherOption
            {
                PortNames = new[] { "/dev/melvolin-fake" },
                Bauds = bauds.Skip(bauds.Count - 2).ToList(),
                ProtocolResolverType = ModelRig.ModelType(model, "ProtocolResolverType"),
                DataProcessorType = ModelRig.ModelType(model, "DataProcessorType"),
                ListenerKey = model.ListenerKey,
            };
            // the sensor at 0x50 answers reads of its address; at 115200 it mishears: its checksum arrives spoilt and
            // it takes a read of 0x28 for its own
            var line = new FakeSerialLine { RaiseDataReceived = true };
            SerialPort port = line.OpeningPort();
            line.Answer = w =>
            {
                bool wrongBaud = port.BaudRate != 230400;
                byte[] reply = Frames.ModbusReadReply(0x50);
                if (wrongBaud && w[0] == 0x50) reply[4] ^= 0xFF;
                return w[0] == 0x50 || wrongBaud && w[0] == 0x28 ? reply : null;
            };
            // the searcher makes one connection per port and logs before each open: the connection gets the fake port
            var searcher = new SPModbus16Searcher();
            searcher.SearchLogEvent += (log, args) =>
            {
                var connect = ((List<MelvolinCoreConnect>)typeof(SPSearcherAdapter).GetProperty("CoreConnectList", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(searcher.SPSearcherAdapter)).Single();
                connect.SerialPort = connect.SerialPort ?? port;
            };

            searcher.BeginStart(option);

            var device = searcher.GetResult().Single();
            Assert.Equal("/dev/melvolin-fake,230400,50", device.DeviceName);
            Assert.Equal("80", device.GetDeviceData("ADDR"));
        }

        [Fact]
        public void ModbusSearchOnAPortThatWillNotOpenEndsWithNoDevicesAndLogsTheFailure()
        {
            var searcher = new SPModbus16Searcher();
            var logs = new List<object[]>();
            searcher.SearchLogEvent += (log, args) => { lock (logs) logs.Add(args); };
            var option = new SearcherOption { PortNames = new[] { "/dev/melvolin-no-such-port" }, Bauds = new List<int> { 9600, 115200 } };

            searcher.BeginStart(option);

            Assert.Empty(searcher.GetResult());
            Assert.False(searcher.IsSearching());
            // the broadcast pass and the address pass each stop at the first baud that cannot open
            Assert.Equal(2, logs.Count(a => a.Length == 1 && (string)a[0] == "/dev/melvolin-no-such-port,9600:"));
            Assert.DoesNotContain(logs, a => a.Contains(115200));
        }

        [Fact]
        public void SerialFinderSearchEndsWhenTheSearchOfAPortFails()
        {
            // the serial finders' adapter searches each port on its own thread and waits for all of them
            var adapter = new SPFinderAdapter();
            adapter.SetConnectors(new List<SPConnector> { new SPConnector(new SerialPortConfig { PortName = "/dev/melvolin-unplugged" }) });
            adapter.SearchDevice += connect => throw new System.IO.IOException("the port is gone");
            var search = new Thread(adapter.Start) { IsBackground = true };
            search.Start();
            bool ended = search.Join(5000);
            adapter.Stop();
            Assert.True(ended);
            Assert.False(adapter.GetRuning());
        }

        [Fact]
        public void ModbusReplyIsFoundOnlyForAWellFormedFrameInTheBuffer()
        {
            byte[] request = Modbus16Utils.GetRead(0x50, 0x34, 1);
            byte[] frame = { 0x50, 0x03, 0x02, 0x12, 0x34 };
            byte[] crc = SPModbus16Searcher.GetCrc16(frame);
            byte[] reply = frame.Concat(crc).ToArray();
            // noise before the reply is skipped
            Assert.True(SPModbus16Searcher.FindModbus(request, new byte[] { 0xAA, 0x55 }.Concat(reply).ToArray(), out byte[] modbus));
            Assert.Equal(reply, modbus);
            // a wrong checksum and a short reply are no answer
            Assert.False(SPModbus16Searcher.FindModbus(request, frame.Concat(new byte[] { crc[0], (byte)(crc[1] ^ 1) }).ToArray(), out modbus));
            Assert.False(SPModbus16Searcher.FindModbus(request, reply.Take(6).ToArray(), out modbus));
            Assert.Empty(modbus);
        }

        [Fact]
        public void CanSearcherReadsTheWholeIdOfADeviceAtCanId0x100OrMore()
        {
            // the USB-CAN adapter's reply: "AT", the frame id big-endian (laid out as the program's commands lay it out),
            // the length 8, the data; the id found becomes the address the device's commands go to
            var getDeviceId = typeof(SPMelvolinCanSearcher).GetMethod("GetDeviceId", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (int frameFormat in new[] { 0, 1 })
            {
                int id = MelvolinCanProtocolUtils.GetFrameId(0x150, frameFormat, 0);
                byte[] frame = Ascii("AT").Concat(new[] { (byte)(id >> 24), (byte)(id >> 16), (byte)(id >> 8), (byte)id, (byte)8 })
                    .Concat(new byte[] { 0x55, 0x51, 0, 0, 0, 0, 0, 0 }).ToArray();
                Assert.Equal(0x150, (int)getDeviceId.Invoke(new SPMelvolinCanSearcher(), new object[] { frame }));
            }
        }
    }
}
