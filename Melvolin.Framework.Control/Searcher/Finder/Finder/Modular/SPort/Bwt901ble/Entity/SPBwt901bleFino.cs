/*
 * Serial search option whose CreateFinder returns a new SPBwt901bleFinder, which links this option
 * type to that finder.
 */
using System;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;

namespace Melvolin.Searcher.Finder.Finder.Modular.SPort.Bwt901ble.Entity
{
    [Serializable]
    public class SPBwt901bleFino : SPortFino
    {
        public override BaseFinder CreateFinder()
        {
            return new SPBwt901bleFinder();
        }
    }
}
