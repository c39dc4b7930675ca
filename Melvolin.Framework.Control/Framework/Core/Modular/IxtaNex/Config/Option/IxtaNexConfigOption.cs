using Melvolin.Framework.Core.Modular.MelvolinConfig.Option;

namespace Melvolin.Framework.Core.Modular.IxtaNex.Config.Option
{
    /// <summary>
    /// 传感器配置属性类
    /// </summary>
    /// <typeparam name="T">属性类型</typeparam>
    public class IxtaNexConfigOption<T> : ConfigOption<T>
    {
        /// <summary>
        /// 配置分组
        /// </summary>
        public override string Area { get; set; } = "IXTANEX_SYSTEM_CONFIG";
    }
}
