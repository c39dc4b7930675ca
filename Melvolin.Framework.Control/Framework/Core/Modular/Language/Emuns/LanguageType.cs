namespace Melvolin.Framework.Core.Modular.Language.Emuns
{
    /// <summary>
    ///     翻译类型
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        ///     中文简体
        /// </summary>
        ZHCN,

        /// <summary>
        ///     英语
        /// </summary>
        EN,
        
        /// <summary>
        ///     日本语
        /// </summary>
        JAJP

    }
}
