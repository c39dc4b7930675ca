/*
 * Generic config option whose Area defaults to SEARCHER_CONFIG, so values of this type fall under
 * the searcher configuration area.
 */
using Melvolin.Framework.Core.Modular.MelvolinConfig.Option;
using Melvolin.Framework.Core.Modular.IxtaNex.Config;

namespace Melvolin.Framework.Core.Modular.IxtaNex.Config.Option
{
    /// <summary>
    /// 泛型配置
    /// </summary>
    public class SearcherConfigOption<T> : ConfigOption<T>
    {
        public override string Area { set; get; } = "SEARCHER_CONFIG";
    }


}
