/*
 * Abstract description of one setting: subclasses supply the area, while group, key and a typed
 * default value are plain settable properties.
 */
namespace Melvolin.Framework.Core.Modular.MelvolinConfig.Option
{
    /// <summary>
    /// 配置项描述：区域（配置文件）、分组、键名和默认值
    /// </summary>
    /// <typeparam name="T">配置值类型</typeparam>
    public abstract class ConfigOption<T>
    {
        public abstract string Area { get; set; }

        public string Group { get; set; }

        public string Key { get; set; }

        public T DefaultValue { get; set; }
    }
}
