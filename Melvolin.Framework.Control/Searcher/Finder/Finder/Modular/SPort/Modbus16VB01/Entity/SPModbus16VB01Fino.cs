/*
 * Serial Modbus search option whose CreateFinder returns a new SPModbus16VB01Finder.
 */
using System;
using Melvolin.Searcher.Finder.Core.Base.SPModbus.Entity;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Finder.Modular.SPort.Modbus16VB01.Entity
{
    /// <summary>
    /// 基于串口的Modbus16协议的查找,可以做如下定义
    /// </summary>
    [Serializable]
    public class SPModbus16VB01Fino : SPModbusFino
    {
        public override BaseFinder CreateFinder()
        {
            return new SPModbus16VB01Finder();
        }

        /// <summary>
        /// These int members hide the byte members of the same names, so code that reaches the
        /// option through the base type reads the byte ones.
        /// </summary>
        public new int DefaultModbusId { get; set; } = 80;

        public new int MinModbusId = 0;

        public new int MaxModbusId = 0;
    }
}
