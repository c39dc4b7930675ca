/*
 * Maps each SearcherType to one searcher instance and hands that instance out by type. Init fills
 * the map and must run before any lookup. After that, every caller asking for the same type gets
 * the same object, so they share its results and its running state.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Roles;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Enum;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Context
{
    /// <summary>
    /// 搜索设备工厂
    /// </summary>
    public class SearcherFactory
    {
        /// <summary>
        /// Empty until Init runs, so any lookup made before Init returns null.
        /// </summary>
        private Dictionary<SearcherType, AbsSearcher> protocolDic = new Dictionary<SearcherType, AbsSearcher>();
        public void Init()
        {
            // Clearing first lets Init run again without Add throwing on a duplicate key. Each run
            // replaces all six entries with new instances.
            protocolDic.Clear();


            protocolDic.Add(SearcherType.ATSearch, new SPAtSearcher());
            protocolDic.Add(SearcherType.GPSSearch, new SPGps0183Searcher());
            protocolDic.Add(SearcherType.ModbusSearch, new SPModbus16Searcher());
            protocolDic.Add(SearcherType.ShiNeiDingWei_DingZhi, new SPShiNeiDingWeiDingZhiSearch());
            protocolDic.Add(SearcherType.MELVOLINSearch, new SPMelvolinSearcher());
            protocolDic.Add(SearcherType.SP_RTK4G, new SPMelvolinRTK4GSearcher());
        }

        /// <summary>
        /// Returns the stored instance rather than a new one, so two searches of the same type
        /// share one ResultList. A type with no entry gives null.
        /// </summary>
        public AbsSearcher GetSearchRule(SearcherType searchRule)
        {
            if (this.protocolDic.ContainsKey(searchRule))
            {
                return this.protocolDic[searchRule];
            }
            return null;
        }


    }
}
