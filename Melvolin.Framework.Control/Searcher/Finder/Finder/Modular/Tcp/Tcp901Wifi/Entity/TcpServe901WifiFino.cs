/*
 * Serializable TCP search options that reuse TcpServeFino's settings and add none. Each
 * CreateFinder call returns a new TcpServe901WifiFinder, which listens on its own fixed port.
 */
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Searcher.Finder.Finder.Base.TcpServe;
using Melvolin.Searcher.Finder.Finder.Base.TcpServe.Entity;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Finder.Modular.Tcp.Tcp901Wifi.Entity
{
    /// <summary>
    /// Tcp901Wifi信息
    /// </summary>
    [System.Serializable]
    public class TcpServe901WifiFino : TcpServeFino
    {
        public override BaseFinder CreateFinder()
        {
            return new TcpServe901WifiFinder();
        }
    }
}
