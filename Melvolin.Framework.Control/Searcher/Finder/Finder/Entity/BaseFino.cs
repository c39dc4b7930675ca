using System;

namespace Melvolin.Searcher.Finder.Finder.Entity
{
    /// <summary>
    /// 串口协议,Can协议的查找需要输入的参数,是基类,也可以作为网口查找,蓝牙查找的参数,根据实际的需求继续扩展
    /// </summary>
    [Serializable]
    public abstract class BaseFino
    {
        /// <summary>
        /// 仅仅代表一种类型的查找,为了处理一些没有那么规范的private Protocol
        /// </summary>
        protected BaseFino() { }
    }
}
