using System;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Finder.Base.TcpServe.Entity
{
    /// <summary>
    /// 网口查找参数
    /// </summary>
    [Serializable]
    public abstract class TcpServeFino : IFino
    {
        /// <summary>
        /// 仅仅代表一种类型的查找,为了处理一些没有那么规范的private Protocol
        /// </summary>
        protected TcpServeFino() { }
    }
}
