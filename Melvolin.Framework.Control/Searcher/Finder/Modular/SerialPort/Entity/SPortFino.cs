/*
 * Abstract serializable option set for serial-port searches: the ports to probe, a default baud,
 * extra bauds, and DTR and RTS flags. SPortFinder reads PortNames and Bauds, and it stops before
 * searching when either list is empty.
 */
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Modular.SerialPort.Entity
{
    /// <summary>
    /// IO信息
    /// </summary>
    [System.Serializable]
    public abstract class SPortFino : IFino
    {
        #region Member
        /// <summary>
        /// One connector is built for each entry.
        /// </summary>
        public System.Collections.Generic.List<string> PortNames { get; set; }
            = new System.Collections.Generic.List<string>();

        /// <summary>
        /// 初始波特率
        /// </summary>
        public int DefaultBaudrate { get; set; } = 9600;

        /// <summary>
        /// 波特率
        /// </summary>
        public System.Collections.Generic.List<int> Bauds { get; set; } 
            = new System.Collections.Generic.List<int>();

        /// <summary>
        /// DTR使能
        /// </summary>
        public bool DtrEnable { get; set; } = false;

        /// <summary>
        /// RTS使能
        /// </summary>
        public bool RtsEnable { get; set; } = false;
        #endregion Member
    }
}
