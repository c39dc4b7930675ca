/*
 * Serializable options built on SPModbusFino with nothing added. Each CreateFinder call returns a
 * new SPWT901C485Finder.
 */
using Melvolin.Searcher.Finder.Core.Base.SPModbus.Entity;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Roles;

namespace Melvolin.Searcher.Finder.Modular.MelvolinFinder
{
    /// <summary>
    /// 串口产品2.0搜索参数
    /// </summary>
    [System.Serializable]
    public class SPWT901C485Fino : SPModbusFino
    {
        public override BaseFinder CreateFinder()
        {
            return new SPWT901C485Finder();
        }
    }
}
