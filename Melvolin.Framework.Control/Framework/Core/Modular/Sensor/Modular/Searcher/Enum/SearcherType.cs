/*
 * Six searcher kinds, numbered 0 to 5 in declaration order; reordering them changes these numbers.
 */
namespace Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Enum
{
    /// <summary>
    /// 搜索器类型 (SearcherFactory 的键)
    /// </summary>
    public enum SearcherType
    {
        ATSearch,
        GPSSearch,
        ModbusSearch,
        ShiNeiDingWei_DingZhi,
        MELVOLINSearch,
        SP_RTK4G
    }
}
