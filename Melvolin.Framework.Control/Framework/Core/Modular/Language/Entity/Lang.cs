namespace Melvolin.Framework.Core.Modular.Language.Entity
{
    public class Lang
    {
        public string ZHCN { get; set; } = "";
        public string EN { get; set; } = "";
        public string JAJP { get; set; } = "";


        /// <summary>
        /// Picks the text for the current LanguageHelper.LanguageType, so the result changes when
        /// the language changes.
        /// </summary>
        public override string ToString()
        {
            return LanguageHelper.GetResult(this);
        }

        /// <summary>
        /// A Lang given where a string is wanted gives the text of the current language.
        /// </summary>
        public static implicit operator string(Lang lang)
        {
            return lang?.ToString();
        }
    }
}
