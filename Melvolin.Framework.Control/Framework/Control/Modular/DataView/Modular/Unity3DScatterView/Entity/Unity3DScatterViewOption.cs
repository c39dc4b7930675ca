/*
 * Holds the scatter view's title, a Chinese default that callers may replace.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DScatterView.Entity
{
    public class Unity3DScatterViewOption
    {
        public string Title { get; set; } = "散点图";
    }
}
