/*
 * Serial search option whose CreateFinder returns a new SPort901WifiFinder, which links this
 * option type to that finder.
 */
using System;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;

namespace Melvolin.Searcher.Finder.Finder.Modular.SPort._901Wifi.Entity
{
    /// <summary>
    /// Wifi 901的查找参数
    /// </summary>
    [Serializable]
    public class SPort901WifiFino : SPortFino
    {
        public override BaseFinder CreateFinder()
        {
            return new SPort901WifiFinder();
        }
    }
}
