/*
 * Serializable Bluetooth search options with no settings beyond WinBleFino. CreateFinder returns a
 * new WinBleNameFinder, which accepts only devices whose advertised name contains "WT".
 */
using Melvolin.Searcher.Finder.Finder.Modular.WinBle.Impls.WinBleName;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Finder.Modular.WinBle.Impls.WinBleName.Entity
{
    /// <summary>
    /// 蓝牙名称搜索参数
    /// </summary>
    [System.Serializable]
    public class WinBleNameFino : Melvolin.Searcher.Finder.Modular.SerialPort.Entity.WinBleFino
    {
        /// <summary>
        /// 创建搜索仪
        /// </summary>
        /// <returns></returns>
        public override BaseFinder CreateFinder()
        {
            return new WinBleNameFinder();
        }
    }
}
