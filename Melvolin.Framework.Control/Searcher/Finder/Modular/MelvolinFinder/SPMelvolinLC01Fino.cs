using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Roles;

namespace Melvolin.Searcher.Finder.Modular.MelvolinFinder
{
    /// <summary>
    /// 串口产品2.0搜索参数
    /// </summary>
    [System.Serializable]
    public class SPMelvolinLC01Fino : Modular.SerialPort.Entity.SPortFino
    {
        /// <summary>
        /// Maps this option type to its serial finder for SPMelvolinLC01.
        /// </summary>
        public override BaseFinder CreateFinder()
        {
            return new SPMelvolinLC01Finder();
        }
    }
}
