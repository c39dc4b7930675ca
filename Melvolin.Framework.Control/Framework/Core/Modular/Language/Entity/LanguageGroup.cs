/*
 * Holds one named group of translation entries, serialized to XML inside the language pack.
 * Lookups scan the list in order and compare keys case-sensitively. Looking up a missing key
 * stores that key as its own value, so the group grows as new keys are requested.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Melvolin.Framework.Core.Modular.Language.Entity
{
    public class LanguageGroup
    {
        [XmlIgnore]
        private List<LanguageDic> _languageDicList = new List<LanguageDic>();

        public string groupName { get; set; }
        public string groupDesc { get; set; }


        public List<LanguageDic> languageDicList
        {
            get { return _languageDicList; }
            set { _languageDicList = value; }
        }

        public bool ContainerKey(string key)
        {
            for (int i = 0; i < languageDicList.Count; i++)
            {
                if (languageDicList[i].key.Equals(key))
                {
                    return true;
                }
            }

            return false;
        }

        public string GetValue(string key)
        {
            for (int i = 0; i < languageDicList.Count; i++)
            {
                LanguageDic languageDic = languageDicList[i];
                if (languageDic.key.Equals(key))
                {
                    return languageDic.value;
                }
            }

            // A missing key is stored with itself as the value. For example, GetValue("Save") on
            // an empty group adds Save→Save and returns "Save".
            LanguageDic newLanguageDic = new LanguageDic();
            newLanguageDic.key = key;
            newLanguageDic.value = key;

            languageDicList.Add(newLanguageDic);

            return newLanguageDic.key;
        }
    }
}
