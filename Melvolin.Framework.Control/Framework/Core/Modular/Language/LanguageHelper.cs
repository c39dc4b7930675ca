/*
 * Holds the process-wide current language, loads the matching pack file, and picks the text for
 * that language from a Lang.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.Language.Utils;


namespace Melvolin.Framework.Core.Modular.Language
{
    /// <summary>
    ///  多语言扩展。
    /// </summary>
    public class LanguageHelper
    {
        public static string LangugeFileDir="";

        public static LanguageType LanguageType { get; set; } = LanguageType.ZHCN;

        public static LanguagePackUtils languagePackUtils;

        /// <summary>
        /// langugeFileDir is joined to the file name with no separator added, so it must end with
        /// one; for example, "Lang/" gives "Lang/zh-cn.lanPack". Only ZHCN loads zh-cn.lanPack; EN
        /// and JAJP both load en.lanPack.
        /// </summary>
        public static void Init(string langugeFileDir, LanguageType languageType)
        {
            string configFilePath;

            if (languageType == LanguageType.ZHCN)
            {
                configFilePath = langugeFileDir + "zh-cn.lanPack";
            }
            else
            {
                configFilePath = langugeFileDir + "en.lanPack";
            }

            LanguageType = languageType;

            languagePackUtils = new LanguagePackUtils(configFilePath);
            languagePackUtils.ReadConfig();
        }

        public static string GetResult(Lang lang)
        {
            if (LanguageType == LanguageType.ZHCN)
            {
                return lang.ZHCN;
            }

            if (LanguageType == LanguageType.EN)
            {
                return lang.EN;
            }

            if (LanguageType == LanguageType.JAJP)
            {
                return lang.JAJP;
            }

            // Reached only for a value outside the three named members, and falls back to the
            // Chinese text.
            return lang.ZHCN;
        }
    }
}
