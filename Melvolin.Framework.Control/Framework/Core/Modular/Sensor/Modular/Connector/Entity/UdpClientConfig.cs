/*
 * Holds the local and remote UDP endpoints; each UDP receive overwrites the remote endpoint with
 * the sender's address.
 */
using System.Net;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity
{
    public class UdpClientConfig
    {
        // 本地IP端点
        public IPEndPoint localIpPoint;

        // 远程IP端点
        public IPEndPoint remoteIpPoint; 
    }
}
