using System;
using System.Collections.Generic;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Searcher.Finder.Utils;

namespace Melvolin.Searcher.Finder.Core.Base.SPCan.Entity
{
    /// <summary>
    /// CAN协议的抽象类定义,通过设计设计CanFino定义基础的Can参数
    /// </summary>
    [Serializable]
    public abstract class SPCanFino : SPortFino
    {
        /// <summary>
        /// 设备的Can Id
        /// </summary>
        public int DefaultCanId;

        /// <summary>
        /// 用户默认首先使用的CAN波特率
        /// </summary>
        public int DefaultCanBaud { get; set; } = 250000;

        /// <summary>
        /// 协议推荐的一些波特率
        /// </summary>
        public List<int> CanBauds = new List<int>();
    }
}
