/*
 * Keeps the list of translation groups held by the language pack file, and is the root object that
 * XmlSerializer writes and reads. Group lookups scan the list by exact name and pass key lookups
 * down to LanguageGroup. GetValue creates a missing group with the given description and then the
 * missing key inside it, so every request leaves both the group and the key stored.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Language.Entity;
using System.Xml.Serialization;


namespace Melvolin.Framework.Core.Modular.Language
{
    /// <summary>
    ///     语言包,想要多语言支持直接修改 LanguageHelper.LanguageType
    /// </summary>
    public class LanguageGroupManager
    {
        [XmlIgnore]
        public static string DEFAULT_VALUE = "???";

        /// <summary>
        /// XmlSerializer also writes public fields. Ignoring this one keeps the groups from being
        /// written twice, once here and once through languageGroupList.
        /// </summary>
        [XmlIgnore]
        public List<LanguageGroup> _languageGroupList = new List<LanguageGroup>();

        public List<LanguageGroup> languageGroupList
        {
            get { return _languageGroupList; }
            set { _languageGroupList = value; }
        }

        public bool ContainerGroup(string groupName)
        {
            for (int i = 0; i < languageGroupList.Count; i++)
            {
                if (languageGroupList[i].groupName.Equals(groupName))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Callers check this before calling GetValue, because GetValue inserts whatever is
        /// missing; afterwards both the group and the key would always be found.
        /// </summary>
        public bool ContainerGroupAndKey(string groupName, string key)
        {
            if (!ContainerGroup(groupName))
            {
                return false;
            }

            LanguageGroup languageGroup = GetGroup(groupName);
            if (languageGroup == null)
            {
                return false;
            }

            return languageGroup.ContainerKey(key);
        }

        public LanguageGroup GetGroup(string groupName)
        {
            LanguageGroup languageGroup = null;
            for (int i = 0; i < languageGroupList.Count; i++)
            {
                languageGroup = languageGroupList[i];
                if (languageGroup.groupName.Equals(groupName))
                {
                    return languageGroup;
                }
            }

            return languageGroup;
        }

        /// <summary>
        /// 获取key对应的语言
        /// </summary>
        public string GetValue(string key, string group = "default", string groupDesc = "系统默认创建的分组")
        {
            for (int i = 0; i < languageGroupList.Count; i++)
            {
                LanguageGroup languageGroup = languageGroupList[i];
                if (languageGroup.groupName.Equals(group))
                {
                    return languageGroup.GetValue(key);
                }
            }


            // No group of that name exists yet, so one is appended and the key is looked up in it,
            // which adds the key as its own value.
            LanguageGroup newLanguageGroup = new LanguageGroup();
            newLanguageGroup.groupName = group;
            newLanguageGroup.groupDesc = groupDesc;
            languageGroupList.Add(newLanguageGroup);

            return newLanguageGroup.GetValue(key);
        }
    }
}
