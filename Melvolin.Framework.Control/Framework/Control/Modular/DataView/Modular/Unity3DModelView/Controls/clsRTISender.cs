using System.Net.Sockets;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Controls
{
    /// <summary>
    /// Sends real-time packets (pose and angles) over UDP to the 3D player running on this machine.
    /// </summary>
    public class clsRTISender
    {
        /// <summary>
        /// Address of the 3D player.
        /// </summary>
        public static string Host { get; set; } = "127.0.0.1";

        private readonly UdpClient udpClient;

        private readonly int port;

        public clsRTISender(int senderId, int receiverId, int port)
        {
            this.port = port;
            udpClient = new UdpClient();
        }

        /// <summary>
        /// Sends the first length bytes of buffer as one datagram.
        /// </summary>
        public void SendRTIMessage(byte[] buffer, int length)
        {
            udpClient.Send(buffer, length, Host, port);
        }

        public void Close()
        {
            udpClient.Close();
        }
    }
}
