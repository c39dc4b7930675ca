/*
 * Serializable options for the older UDP search that add no settings to UdpFino. Each CreateFinder
 * call builds a new UdpOld901WifiFinder, which broadcasts and listens on fixed ports.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Searcher.Finder.Interface;


namespace Melvolin.Searcher.Finder.Finder.Modular.Udp.Udp901Wifi.Entity
{
    /// <summary>
    /// 旧版UDP 901 WiFi搜索参数
    /// </summary>
    [System.Serializable]
    public class UdpOld901WifiFino : Melvolin.Searcher.Finder.Modular.SerialPort.Entity.UdpFino
    {
        /// <summary>
        /// 创建搜索仪
        /// </summary>
        /// <returns></returns>
        public override BaseFinder CreateFinder()
        {
            return new UdpOld901WifiFinder();
        }
    }
}
