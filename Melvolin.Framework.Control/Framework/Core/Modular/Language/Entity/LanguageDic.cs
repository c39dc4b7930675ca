/*
 * One key and its translated text, kept in a language pack group's list.
 */
namespace Melvolin.Framework.Core.Modular.Language.Entity
{
    public class LanguageDic
    {
        /// <summary>
        /// 默认使用ZHCN模式的定义 唯一值
        /// </summary>
        public string key { get; set; }

        /// <summary>
        /// Entries created for a missing key start with the key itself as value.
        /// </summary>
        public string value { get; set; }
    }
}
