using System;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;

namespace Melvolin.Searcher.Finder.Core.Base.SPModbus.Entity
{
    /// <summary>
    /// 串口ModBus类型的基类,声明一些公共的字段
    /// </summary>
    [Serializable]
    public abstract class SPModbusFino : SPortFino
    {
        /// <summary>
        /// 提供给用户使用的ModbusId
        /// </summary>
        public byte DefaultModbusId { get; set; } = 80;

        /// <summary>
        /// Modbus协议Id的最小值,下限
        /// </summary>
        public byte MinModbusId = 0;

        /// <summary>
        /// Modbus协议Id的最大值,上限
        /// </summary>
        public byte MaxModbusId = 0;
    }
}
