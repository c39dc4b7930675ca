/*
 * Wraps one accepted TCP client socket together with a byte buffer that collects its incoming
 * chunks. AddQueue appends to the buffer, GetBuffer removes a segment from the front, and
 * ClearQueue empties it. Send, GetIp and Close act on TcpSocket, which must be assigned before any
 * of them is called.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role
{
    //TCP服务端中使用：某个客户端的会话，主要包括客户端的通信套接字,以及客户端缓冲区数据,以及一些操作
    public class ClientSession
    {
        //客户端连接通信的套接字
        public Socket TcpSocket;
        //存储客户端的数据缓冲区
        public List<byte> DataBuffer = new List<byte>();

        public ClientSession() { }
        //向该客户端发送数据
        public void Send(byte[] buf)
        {
            if (buf != null)
            {
                TcpSocket.Send(buf);
            }
        }

        public string GetIp()
        {
            return ((System.Net.IPEndPoint)TcpSocket.RemoteEndPoint).Address.ToString();
        }

        /// <summary>
        /// This only shuts down sending and receiving; the socket object itself is not closed here.
        /// </summary>
        public void Close()
        {
            //禁用Socket的发送和接收功能
            TcpSocket.Shutdown(SocketShutdown.Both);
        }

        //分段取数据
        public byte[] GetBuffer(int startIndex, int size)
        {
            //载入一段数据
            byte[] buffer = new byte[size];
            // Example: with 10 bytes buffered, GetBuffer(2, 4) returns bytes 2 to 5 and removes
            // bytes 0 to 5, leaving 4. Any bytes before startIndex are discarded too, and CopyTo
            // throws if the range runs past the end of the buffer.
            DataBuffer.CopyTo(startIndex, buffer, 0, size);

            //移除
            DataBuffer.RemoveRange(0, startIndex + size);

            return buffer;
        }

        //添加数据缓冲区
        public void AddQueue(byte[] buffer)
        {
            DataBuffer.AddRange(buffer);
        }

        public void ClearQueue()
        {
            DataBuffer.Clear();
        }
    }
}
