/*
 * Abstract UDP finder base whose only job is OnLoad, which stores the given UdpFino-derived
 * options in option for subclasses to read.
 */
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;

namespace Melvolin.Searcher.Finder.Modular.Udp.Interfaces
{
    /// <summary>
    /// Melvolin UDP产品搜索仪
    /// </summary>
    public abstract class UdpFinder<O> : AbsFinder<O> where O : UdpFino, new()
    {
        protected override void OnLoad(O option)
        {
            this.option = option;
        }
    }
}
