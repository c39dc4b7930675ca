/*
 * Groups the optional per-transport finder settings for serial port, UDP, TCP server and Windows
 * BLE, each left null unless a caller sets it.
 */
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Searcher.Finder.Finder.Base.TcpServe.Entity;

namespace Melvolin.Searcher.Finder.Config
{
    public class FinderContextOption
    {
        /// <summary>
        /// 串口选项实体
        /// </summary>
        public SPortFino SPortFino { get; set; } = null;
        /// <summary>
        /// UDP选项
        /// </summary>
        public UdpFino UdpFino { get; set; } = null;
        public TcpServeFino TcpServeFino { get; set; } = null;
        public WinBleFino WinBleFino { get; set; } = null;
    }
}
