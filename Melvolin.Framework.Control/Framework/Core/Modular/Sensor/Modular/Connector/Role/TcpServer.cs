/*
 * Runs a TCP listener with one accept thread and one receive thread per client. Each chunk a
 * client sends is copied and raised through both events on that client's own thread, so handlers
 * can run concurrently. The sessions list, locked on itself, is shared by all these threads:
 * accept adds to it, each receive loop removes its own session on exit, and sending and closing
 * work on snapshots. CloseServer stops the threads by closing the sockets they block on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    /// <summary>
    /// TCP服务端：监听一个端点，接受多个客户端（每个一个ClientSession），收到的数据通过ClientDataReceived
    /// （连同来源端点：ClientDataReceivedFrom）送出，发送时发给所有客户端
    /// </summary>
    public class TcpServer
    {
        public delegate void ClientDataReceivedHandler(byte[] data);

        public delegate void ClientDataReceivedFromHandler(EndPoint remoteEP, byte[] data);

        /// <summary>
        /// 任一客户端发来数据
        /// </summary>
        public event ClientDataReceivedHandler ClientDataReceived;

        /// <summary>
        /// 任一客户端发来数据，连同这个客户端的端点
        /// </summary>
        public event ClientDataReceivedFromHandler ClientDataReceivedFrom;

        private Socket listener;

        /// <summary>
        /// Guarded by lock(sessions) in every access; holds the clients whose receive loop has not
        /// yet exited or been cleared by CloseServer.
        /// </summary>
        private readonly List<ClientSession> sessions = new List<ClientSession>();

        /// <summary>
        /// 开始监听（backlog: 等待接受的连接数）
        /// </summary>
        public void Open(IPEndPoint endPoint, int backlog = 10)
        {
            listener = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            // ReuseAddress lets Bind succeed on a port still held by connections from an earlier
            // socket, for example when reopening right after CloseServer.
            listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Bind(endPoint);
            listener.Listen(backlog);
            // The thread gets this local copy, so CloseServer nulling the field, or a second Open
            // replacing it, does not change the socket that loop accepts on.
            var socket = listener;
            new Thread(() => AcceptLoop(socket)) { IsBackground = true }.Start();
        }

        private void AcceptLoop(Socket socket)
        {
            try
            {
                while (true)
                {
                    // Accept blocks; once the listener is closed it throws and the catch ends the
                    // loop.
                    var session = new ClientSession() { TcpSocket = socket.Accept() };
                    lock (sessions)
                    {
                        sessions.Add(session);
                    }
                    new Thread(() => ReceiveLoop(session)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // 监听关闭
            }
        }

        private void ReceiveLoop(ClientSession session)
        {
            // One 1024-byte buffer is reused per client, so no event carries more than 1024 bytes
            // and longer messages arrive split across events.
            var buffer = new byte[1024];
            try
            {
                EndPoint remoteEP = session.TcpSocket.RemoteEndPoint;
                while (true)
                {
                    int len = session.TcpSocket.Receive(buffer);
                    // Zero means the client closed the connection in an orderly way.
                    if (len <= 0)
                    {
                        break;
                    }
                    // Copied because the next Receive overwrites the buffer; both events get the
                    // same array.
                    byte[] data = buffer.Take(len).ToArray();
                    ClientDataReceived?.Invoke(data);
                    ClientDataReceivedFrom?.Invoke(remoteEP, data);
                }
            }
            catch (Exception)
            {
                // 客户端断开
            }
            // Reached after both normal close and exception; after CloseServer the session is
            // already gone and Remove does nothing.
            lock (sessions)
            {
                sessions.Remove(session);
            }
            session.TcpSocket.Close();
        }

        /// <summary>
        /// 发给所有客户端
        /// </summary>
        public void AllSendData(byte[] data)
        {
            ClientSession[] list;
            lock (sessions)
            {
                // Snapshot taken so Send runs outside the lock.
                list = sessions.ToArray();
            }
            foreach (var session in list)
            {
                try
                {
                    session.Send(data);
                }
                catch (Exception)
                {
                    // 断开的客户端由接收线程移除
                }
            }
        }

        /// <summary>
        /// 停止监听并断开所有客户端
        /// </summary>
        public void CloseServer()
        {
            listener?.Close();
            listener = null;
            ClientSession[] list;
            lock (sessions)
            {
                list = sessions.ToArray();
                sessions.Clear();
            }
            foreach (var session in list)
            {
                session.TcpSocket.Close();
            }
        }
    }
}
