/*
 * Serializable serial-port options whose ports, bauds and line flags all come from SPortFino.
 * CreateFinder returns a new SPGps0183Finder on each call.
 */
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Roles;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;

namespace Melvolin.Searcher.Finder.Modular.MelvolinFinder
{
    /// <summary>
    /// 串口产品2.0搜索参数
    /// </summary>
    [System.Serializable]
    public class SPGps0183Fino : Modular.SerialPort.Entity.SPortFino
    {
        public override BaseFinder CreateFinder()
        {
            return new SPGps0183Finder();
        }
    }
}
