/*
 * Ties a LanguageGroupManager to one XML pack file. ReadConfig replaces the in-memory manager with
 * the file's contents, and GetValue saves the whole manager back whenever a lookup added a group
 * or key. ReadConfig is meant to run first, as LanguageHelper.Init does; until then the manager is
 * empty.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Melvolin.Framework.Core.Modular.Language.Utils
{
    /// <summary>
    /// 语言包读取工具类,自动结合 LanguageHelper
    /// </summary>
    public class LanguagePackUtils
    {
        /// <summary>
        /// The only constructor always replaces this default.
        /// </summary>
        public string configFilePath = AppDomain.CurrentDomain.BaseDirectory + "Config/languges/default.lanPack";

        private LanguageGroupManager languageGroupManager = new LanguageGroupManager();

        public object readlock = new object();
        public object savelock = new object();

        public LanguagePackUtils(string configFilePath)
        {
            this.configFilePath = configFilePath;
        }


        public string GetValue(string key, string group = "default", string groupDesc = "系统默认创建的分组")
        {
            // Must run before GetValue, which inserts missing entries.
            bool isNeedSaveConfig = !languageGroupManager.ContainerGroupAndKey(group, key);

            string result = languageGroupManager.GetValue(key, group, groupDesc);

            if (isNeedSaveConfig)
            {
                SaveConfig();
            }

            return result;
        }


        public bool ReadConfig()
        {
            lock (readlock)
            {
                if (!File.Exists(configFilePath))
                {
                    // With no file yet, the current manager is written first so that the file read
                    // below holds valid XML to deserialize.
                    SaveConfig();
                }

                XmlSerializer serializer = new XmlSerializer(typeof(LanguageGroupManager));
                FileStream fileStream = new FileStream(configFilePath, FileMode.Open);
                LanguageGroupManager loadedManager =
                    (LanguageGroupManager) serializer.Deserialize(fileStream);
                fileStream.Close();
                this.languageGroupManager = loadedManager;
                return true;
            }
        }

        public bool SaveConfig()
        {
            lock (savelock)
            {
                if (!File.Exists(configFilePath))
                {
                    File.CreateText(configFilePath).Close();
                }

                XmlSerializer serializer = new XmlSerializer(typeof(LanguageGroupManager));
                TextWriter writer =
                    new StreamWriter(configFilePath);
                // Each save rewrites the whole manager, overwriting the file's earlier contents.
                serializer.Serialize(writer, languageGroupManager);
                writer.Close();
            }


            return true;
        }
    }
}
