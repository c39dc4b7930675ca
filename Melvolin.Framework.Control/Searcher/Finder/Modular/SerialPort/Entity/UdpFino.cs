using System;
using Melvolin.Searcher.Finder.Interface;
namespace Melvolin.Searcher.Finder.Modular.SerialPort.Entity
{
    /// <summary>
    /// UDP搜索参数
    /// </summary>
    [Serializable]
    public abstract class UdpFino : IFino
    { 
    }
}
