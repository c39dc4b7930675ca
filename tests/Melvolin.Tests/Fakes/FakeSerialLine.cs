using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;

namespace Melvolin.Tests.Fakes
{
    /// <summary>
    /// A serial line for tests under Mono, whose SerialPort cannot open a pseudo-terminal and never raises
    /// DataReceived: it takes the place of Mono's internal port stream (ISerialStream) in a SerialPort the
    /// program's code already holds, records every write, answers it through <see cref="Answer"/> and, if asked,
    /// raises DataReceived for the answer.
    /// </summary>
    public sealed class FakeSerialLine : RealProxy
    {
        private static readonly Type StreamType = typeof(SerialPort).Assembly.GetType("System.IO.Ports.ISerialStream");
        private readonly Queue<byte> input = new Queue<byte>();
        private readonly List<byte[]> writes = new List<byte[]>();
        private int readTimeout = -1;
        private SerialPort port;

        /// <summary>The bytes the device sends back for one write (null: nothing).</summary>
        public Func<byte[], byte[]> Answer { get; set; }

        /// <summary>Raise the port's DataReceived event after each answer.</summary>
        public bool RaiseDataReceived { get; set; }

        /// <summary>Send each answer's first byte alone and the rest 2 ms later, each raising its own DataReceived.</summary>
        public bool SplitAnswers { get; set; }

        public FakeSerialLine() : base(StreamType) { }

        /// <summary>Plugs the line into the port and marks the port open.</summary>
        public SerialPort Attach(SerialPort serialPort)
        {
            port = serialPort;
            typeof(SerialPort).GetField("stream", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(port, GetTransparentProxy());
            typeof(SerialPort).GetField("is_open", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(port, true);
            return port;
        }

        /// <summary>
        /// A port for code that sets it up and opens it itself (Mono refuses settings on an open port and cannot open
        /// a fake one): each Open plugs the line into it, every other call goes to a plain SerialPort.
        /// </summary>
        public SerialPort OpeningPort() => (SerialPort)new OpensLine(this).GetTransparentProxy();

        private sealed class OpensLine : RealProxy
        {
            private readonly FakeSerialLine line;
            private readonly SerialPort port = new SerialPort();

            public OpensLine(FakeSerialLine line) : base(typeof(SerialPort)) { this.line = line; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName != "Open") return RemotingServices.ExecuteMessage(port, call);
                line.Attach(port);
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>Bytes the device sends on its own.</summary>
        public void Feed(byte[] data)
        {
            lock (input)
            {
                foreach (byte b in data) input.Enqueue(b);
                Monitor.PulseAll(input);
            }
        }

        public List<byte[]> Writes
        {
            get { lock (input) return writes.ToList(); }
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object[] args = call.Args;
            object result = null;
            switch (call.MethodName)
            {
                case "Write":
                    var data = ((byte[])args[0]).Skip((int)args[1]).Take((int)args[2]).ToArray();
                    byte[] reply;
                    lock (input) writes.Add(data);
                    reply = Answer?.Invoke(data);
                    if (reply != null && reply.Length > 1 && SplitAnswers)
                    {
                        byte[] rest = reply.Skip(1).ToArray();
                        reply = reply.Take(1).ToArray();
                        new Thread(() => { Thread.Sleep(2); Deliver(rest); }) { IsBackground = true }.Start();
                    }
                    if (reply != null && reply.Length > 0) Deliver(reply);
                    break;
                case "Read":
                    result = Read((byte[])args[0], (int)args[1], (int)args[2]);
                    break;
                case "get_BytesToRead":
                    lock (input) result = input.Count;
                    break;
                case "DiscardInBuffer":
                    lock (input) input.Clear();
                    break;
                case "get_ReadTimeout":
                    result = readTimeout;
                    break;
                case "set_ReadTimeout":
                    readTimeout = (int)args[0];
                    break;
                case "get_BytesToWrite":
                case "get_WriteTimeout":
                    result = 0;
                    break;
                case "GetSignals":
                    result = Enum.ToObject(typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialSignal"), 0);
                    break;
            }
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }

        private void Deliver(byte[] reply)
        {
            lock (input)
            {
                foreach (byte b in reply) input.Enqueue(b);
                Monitor.PulseAll(input);
            }
            if (!RaiseDataReceived) return;
            var e = (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null);
            var raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            // as .NET does: one handler at a time, and none once the bytes have been read
            new Thread(() => { lock (port) if (port.BytesToRead > 0) raise.Invoke(port, new object[] { e }); }) { IsBackground = true }.Start();
        }

        private int Read(byte[] buffer, int offset, int count)
        {
            lock (input)
            {
                var until = DateTime.Now.AddMilliseconds(readTimeout < 0 ? int.MaxValue / 2 : readTimeout);
                while (input.Count == 0)
                {
                    var left = until - DateTime.Now;
                    if (left <= TimeSpan.Zero) throw new TimeoutException();
                    Monitor.Wait(input, left);
                }
                int n = 0;
                while (n < count && input.Count > 0) buffer[offset + n++] = input.Dequeue();
                return n;
            }
        }
    }
}
