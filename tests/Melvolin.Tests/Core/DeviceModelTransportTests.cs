/*
 * Drives DeviceModel over real loopback sockets against FakeSensor. TextResolver turns ASCII
 * "K=V;" frames into device data, and for requests it stores the decoded reply under "reply".
 * DoublingProcessor then derives "A2" from "A" on each update, and because "A" is the listener
 * key, the listen event sees the derived value. The tests cover a TCP client stream, a UDP request
 * and reply, the device as TCP server, a connection reopened after the sensor hangs up, a serial
 * open with an empty port name, and a connector shared by two devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.DataProcessor.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Interface;
using Melvolin.Tests.Fakes;
using static Melvolin.Tests.Fakes.Wait;
using Xunit;

namespace Melvolin.Tests.Core
{
    /// <summary>
    /// DeviceModel over MelvolinCoreConnect on 127.0.0.1: received bytes reach the resolver, the processor and the
    /// listener-key event; requests get their replies; a missing port fails the open.
    /// </summary>
    public class DeviceModelTransportTests
    {
        /// <summary>Frames "K=V;": each sets key K; SendData asks and stores the reply under "reply".</summary>
        private class TextResolver : IProtocolResolver
        {
            public void SetConfig(object config) { }

            public void SendData(byte[] sendData, DeviceModel deviceModel, int delay = -1)
            {
                // Sends through the device and takes the bytes it gives back; they are read as
                // ASCII and stored under "reply", where the UDP test expects "pong".
                deviceModel.SendData(sendData, out byte[] returnData, true, delay, 1);
                deviceModel.SetDeviceData("reply", System.Text.Encoding.ASCII.GetString(returnData));
            }

            public void PassiveReceiveData(byte[] data, DeviceModel deviceModel)
            {
                // Example: "B=1;A=21;" splits into "B=1" and "A=21", with the empty piece after
                // the last ';' dropped, setting B to "1" and A to "21"; a piece without exactly
                // one '=' is skipped.
                foreach (var part in System.Text.Encoding.ASCII.GetString(data).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var kv = part.Split('=');
                    if (kv.Length == 2) deviceModel.SetDeviceData(kv[0], kv[1]);
                }
            }
        }

        /// <summary>Doubles "A" into "A2" on every update.</summary>
        private class DoublingProcessor : IDataProcessor
        {
            public bool Opened, Closed;
            public void OnOpen(DeviceModel deviceModel) { Opened = true; }
            public void OnClose() { Closed = true; }
            public void OnUpdate(DeviceModel deviceModel)
            {
                // Only when "A" parses as a number: "21" gives A2 = "42".
                if (deviceModel.GetDeviceDataToDouble("A", out double a))
                    deviceModel.SetDeviceData("A2", (a * 2).ToString());
            }
        }

        private static byte[] Ascii(string s) => System.Text.Encoding.ASCII.GetBytes(s);

        [Fact]
        public void StreamedFramesOverTcpClientReachResolverProcessorAndListenerKey()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var processor = new DoublingProcessor();
                // The last argument, "A", is the listener key watched by OnListenKeyUpdate.
                var device = new DeviceModel("dev", "dev", new TextResolver(), processor, "A");
                sensor.Connect(device.CoreConnect);
                var listened = new List<string>();
                var raw = 0;
                // The handlers may run off the test thread, so the list is locked and the byte
                // count is added with Interlocked.
                device.OnListenKeyUpdate += d => { lock (listened) listened.Add(d.GetDeviceData("A2")); };
                device.OnRawDataReceived += (d, data) => Interlocked.Add(ref raw, data.Length);

                device.OpenDevice();
                Assert.True(device.IsOpen);
                Assert.True(processor.Opened);
                // Nine bytes in one send. Expected: one listen event seeing A2 = 42, B = 1, "21"
                // at history index 0 for A, and 9 raw bytes.
                sensor.Send(Ascii("B=1;A=21;"));

                Assert.True(WaitFor(() => { lock (listened) return listened.Count == 1; }));
                // A2 is already "42" when the listen event runs, so the processor's update must
                // come before that event.
                Assert.Equal("42", listened[0]);
                Assert.Equal("1", device.GetDeviceData("B"));
                Assert.Equal("21", device.GetHistoryDeviceData(0, "A"));
                Assert.Equal(9, raw);

                // Closing must also call the processor's OnClose and close the underlying
                // connection.
                device.CloseDevice();
                Assert.False(device.IsOpen);
                Assert.True(processor.Closed);
                Assert.False(device.CoreConnect.IsOpen());
            }
        }

        [Fact]
        public void SendProtocolDataOverUdpCollectsTheReply()
        {
            // FreePort binds a UDP socket on port 0, reads the port and releases it; the device
            // listens there and the sensor sends to it.
            int port = FakeSensor.FreePort(true);
            using (var sensor = FakeSensor.Udp(port))
            {
                sensor.Answer = cmd => Ascii("pong");
                var device = new DeviceModel("udp", new TextResolver(), null, "A");
                device.Connector = new UdpConnector(new UdpConfig
                {
                    localIpPoint = new IPEndPoint(IPAddress.Loopback, port),
                    remoteIpPoint = new IPEndPoint(IPAddress.Loopback, sensor.Port)
                });
                device.OpenDevice();

                // The reply is checked right after the call, so SendProtocolData must have run the
                // resolver's SendData and stored "pong" before returning.
                device.SendProtocolData(Ascii("ping"), 300);

                Assert.Equal("pong", device.GetDeviceData("reply"));
                Assert.Equal("ping", System.Text.Encoding.ASCII.GetString(sensor.Commands.Single()));
                device.CloseDevice();
            }
        }

        [Fact]
        public void TcpServerModeTakesTheSensorAsClient()
        {
            int port = FakeSensor.FreePort();
            var device = new DeviceModel("srv", new TextResolver(), null, "A");
            device.Connector = new TcpServerConnector(new TcpServerConfig { IPEndPoint = new IPEndPoint(IPAddress.Loopback, port) });
            // The server is open before the sensor connects; FakeSensor.TcpClient retries the
            // connect up to 50 times, 50 ms apart.
            device.OpenDevice();
            using (var sensor = FakeSensor.TcpClient(port))
            {
                sensor.Send(Ascii("A=5;"));
                Assert.True(WaitFor(() => device.GetDeviceData("A") == "5"));
                // Sends "hi" without using the returned data; the sensor must receive both bytes.
                device.SendData(Ascii("hi"), out _, false, 0);
                Assert.True(sensor.WaitReceived(2));
            }
            device.CloseDevice();
        }

        [Fact]
        public void TcpClientClosesWhenTheSensorHangsUpAndOpensAgain()
        {
            var connect = new MelvolinCoreConnect();
            using (var sensor = FakeSensor.TcpServer())
            {
                sensor.Connect(connect);
                connect.Open();
                connect.SendData(Ascii("hi"));
                Assert.True(sensor.WaitReceived(2));
            }
            // Disposing the sensor closed its socket; the connection is expected to notice the
            // hang-up and report itself closed.
            Assert.True(WaitFor(() => !connect.IsOpen()));

            using (var sensor = FakeSensor.TcpServer())
            {
                // The same MelvolinCoreConnect is pointed at a new sensor on a new port and opened
                // again; "again" is 5 bytes.
                sensor.Connect(connect);
                connect.Open();
                connect.SendData(Ascii("again"));
                Assert.True(sensor.WaitReceived(5));
                connect.Close();
            }
        }

        [Fact]
        public void OpeningWithoutAPortNameFailsAndLeavesTheDeviceClosed()
        {
            var device = new DeviceModel("sp", new TextResolver(), new DoublingProcessor(), "A");
            device.Connector = new SPConnector(new SerialPortConfig { BaudRate = 9600, PortName = "" });

            // An empty PortName must make OpenDevice throw, with any exception type, and leave
            // IsOpen false.
            Assert.ThrowsAny<Exception>(() => device.OpenDevice());
            Assert.False(device.IsOpen);
        }

        [Fact]
        public void DevicesSharingAConnectionCloseItWithTheLastOne()
        {
            using (var sensor = FakeSensor.TcpServer())
            {
                var connector = new TcpClientConnector(new TcpClientConfig { IP = "127.0.0.1", Port = sensor.Port });
                var first = new DeviceModel("1", new TextResolver(), null, "A") { Connector = connector };
                var second = new DeviceModel("2", new TextResolver(), null, "A") { Connector = connector };
                first.OpenDevice();
                second.OpenDevice();

                // Both devices hold the one connector. Closing the first must leave it open while
                // the second still uses it, and only closing the last one closes it.
                first.CloseDevice();
                Assert.True(connector.IsOpen());
                second.CloseDevice();
                Assert.False(connector.IsOpen());
            }
        }
    }
}
