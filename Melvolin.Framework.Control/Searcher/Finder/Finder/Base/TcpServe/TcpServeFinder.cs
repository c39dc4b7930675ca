/*
 * OnLoad only stores the given option in the inherited option field, which search code reads
 * later.
 */
using Melvolin.Searcher.Finder.Finder.Base.TcpServe.Entity;
using Melvolin.Searcher.Finder.Interface;

namespace Melvolin.Searcher.Finder.Finder.Base.TcpServe
{
    public abstract class TcpServeFinder<O> : AbsFinder<O> where O : TcpServeFino, new()
    {
        protected override void OnLoad(O option)
        {
            this.option = option;
        }
    }
}
