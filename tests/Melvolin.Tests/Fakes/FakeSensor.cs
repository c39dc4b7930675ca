using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;

namespace Melvolin.Tests.Fakes
{
    /// <summary>
    /// A sensor on 127.0.0.1 for tests: it streams the frames a test gives it, records every command it
    /// receives and answers each one through <see cref="Answer"/>. It talks TCP (as server or client) or UDP.
    /// </summary>
    public sealed class FakeSensor : IDisposable
    {
        private readonly List<byte> received = new List<byte>();
        private readonly List<byte[]> commands = new List<byte[]>();
        private readonly TcpListener listener;
        private Socket socket;
        private readonly UdpClient udp;
        private IPEndPoint udpPeer;
        private volatile bool running = true;

        /// <summary>The reply to one command received (null: no reply).</summary>
        public Func<byte[], byte[]> Answer { get; set; }

        public int Port { get; }

        private FakeSensor(TcpListener listener, Socket socket, UdpClient udp, int port)
        {
            this.listener = listener;
            this.socket = socket;
            this.udp = udp;
            Port = port;
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        /// <summary>A sensor the program connects to as a TCP client.</summary>
        public static FakeSensor TcpServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return new FakeSensor(listener, null, null, ((IPEndPoint)listener.LocalEndpoint).Port);
        }

        /// <summary>A sensor that connects to the program's TCP server on the given port.</summary>
        public static FakeSensor TcpClient(int programPort)
        {
            var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            for (int i = 0; ; i++)
            {
                try { s.Connect(IPAddress.Loopback, programPort); break; }
                catch (SocketException) when (i < 50) { Thread.Sleep(50); }
            }
            return new FakeSensor(null, s, null, ((IPEndPoint)s.LocalEndPoint).Port);
        }

        /// <summary>A sensor that sends UDP datagrams to the program's port and answers where they came from.</summary>
        public static FakeSensor Udp(int programPort)
        {
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            var sensor = new FakeSensor(null, null, udp, ((IPEndPoint)udp.Client.LocalEndPoint).Port);
            sensor.udpPeer = new IPEndPoint(IPAddress.Loopback, programPort);
            return sensor;
        }

        /// <summary>A free loopback port for the program's own server.</summary>
        public static int FreePort(bool udpPort = false)
        {
            if (udpPort)
            {
                using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                    return ((IPEndPoint)u.Client.LocalEndPoint).Port;
            }
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Makes the program's connection a TCP client of this sensor on 127.0.0.1.</summary>
        public void Connect(MelvolinCoreConnect connect)
        {
            connect.SetConnectType(ConnectType.TCPClient);
            connect.Config.TcpClientConfig = new TcpClientConfig { IP = "127.0.0.1", Port = Port };
        }

        /// <summary>Every byte received so far.</summary>
        public byte[] Received
        {
            get { lock (received) return received.ToArray(); }
        }

        /// <summary>The commands received so far, one per read.</summary>
        public List<byte[]> Commands
        {
            get { lock (received) return commands.ToList(); }
        }

        public void Send(byte[] frame)
        {
            if (udp != null)
            {
                udp.Send(frame, frame.Length, udpPeer);
                return;
            }
            for (int i = 0; socket == null && i < 100; i++) Thread.Sleep(20);
            socket.Send(frame);
        }

        /// <summary>Waits until at least count bytes have come in.</summary>
        public bool WaitReceived(int count, int timeoutMs = 3000)
        {
            return Wait.WaitFor(() => { lock (received) return received.Count >= count; }, timeoutMs);
        }

        private void ReadLoop()
        {
            var buffer = new byte[4096];
            try
            {
                if (listener != null) socket = listener.AcceptSocket();
                while (running)
                {
                    int n;
                    if (udp != null)
                    {
                        IPEndPoint from = null;
                        byte[] data = udp.Receive(ref from);
                        udpPeer = from;
                        n = data.Length;
                        Array.Copy(data, buffer, n);
                    }
                    else
                    {
                        n = socket.Receive(buffer);
                        if (n == 0) return;
                    }
                    byte[] command = buffer.Take(n).ToArray();
                    lock (received)
                    {
                        received.AddRange(command);
                        commands.Add(command);
                    }
                    byte[] reply = Answer?.Invoke(command);
                    if (reply != null && reply.Length > 0) Send(reply);
                }
            }
            catch (Exception) when (!running) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            running = false;
            listener?.Stop();
            socket?.Close();
            udp?.Close();
        }
    }
}
