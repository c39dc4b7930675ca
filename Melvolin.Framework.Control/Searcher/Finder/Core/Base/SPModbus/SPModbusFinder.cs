/*
 * Provides the serial Modbus search with an ordered list of candidate Modbus ids, and records the
 * id that answered. GetModbusIdList builds the list in three steps: the ids saved for
 * option.Product through HotUtils come first, then option.DefaultModbusId, then the MinModbusId to
 * MaxModbusId range. Duplicates are kept. For example, with Min 1, Max 4, default 80 and saved id
 * 5, the list is 5, 80, 1, 2, 3.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Searcher.Finder.Core.Base.SPModbus.Entity;
using Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces;
using Melvolin.Searcher.Finder.Utils;

namespace Melvolin.Searcher.Finder.Core.Base.SPModbus
{
    /// <summary>
    /// 串口ModBus类型的基类,对查找做定义
    /// </summary>
    public abstract class SPModbusFinder<P> : SPortFinder<P> where P : SPModbusFino, new()
    {
        #region --- 设计要实现该功能的时候应该实现的方法 ---
        /// <summary>
        /// 记录下搜索成功的Id,下次可以优先使用,避免非必要的循环
        /// </summary>
        /// <param name="modbusId"></param>
        public void PutModbusId(byte modbusId)
        {
            // The id is stored per product, and GetModbusIdList puts it at the front of the list
            // on the next search.
            HotUtils.PutMoudbusId(option.Product, modbusId);
        }

        /// <summary>
        /// 获取设备的ModbusId,首先考虑已经保存的,然后是默认将要使用的,然后是Option设定的
        /// </summary>
        /// <returns></returns>
        public List<byte> GetModbusIdList()
        {
            List<byte> modbusIds = new List<byte>();

            modbusIds.AddRange(GetSuportedModbusId());
            modbusIds.Insert(0, option.DefaultModbusId);
            modbusIds.InsertRange(0, HotUtils.GetMoudbusIdList(option.Product));

            return modbusIds;
        }

        private List<byte> GetSuportedModbusId()
        {
            List<byte> values = new List<byte>();
            // The range includes Min and excludes Max, so Min >= Max (such as both left at 0)
            // gives an empty list, leaving only the saved ids and the default.
            for (byte i = option.MinModbusId; i < option.MaxModbusId; i++)
            {
                values.Add(i);
            }
            return values;
        }

        #endregion
    }
}
