/*
 * Every Read and Write takes configLock and re-parses the whole area file; Write then rewrites the
 * file entirely from the parsed sections. A missing file, group or key reads as null, which the
 * typed readers turn into their default. Ints use TryParse and objects are stored as single-line
 * JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melvolin.Framework.Core.Modular.MelvolinConfig.Option;
using Melvolin.Framework.Core.Utils;
using Newtonsoft.Json;

namespace Melvolin.Framework.Core.Modular.MelvolinConfig
{
    /// <summary>
    /// 程序配置读写：每个区域一个 INI 文件（配置目录下的 区域名.ini），文件内按分组和键保存
    /// </summary>
    public static class MelvolinConfigHelper
    {
        /// <summary>
        /// One lock covers all areas, so reads and writes within this process are serialized.
        /// </summary>
        private static readonly object configLock = new object();

        public static int ReadToInt(ConfigOption<int> option)
        {
            // A missing or unparsable value gives DefaultValue. Example: "12a" → default.
            return int.TryParse(Read(option.Area, option.Group, option.Key), out int value) ? value : option.DefaultValue;
        }

        public static string ReadToString(ConfigOption<string> option)
        {
            return ReadToString(option.Area, option.Group, option.Key, option.DefaultValue);
        }

        public static string ReadToString(string area, string group, string key, string def)
        {
            // A key stored as an empty string returns "", not def.
            return Read(area, group, key) ?? def;
        }

        public static void WriteInt(ConfigOption<int> option, int value)
        {
            Write(option.Area, option.Group, option.Key, value.ToString());
        }

        public static void WriteString(ConfigOption<string> option, string value)
        {
            WriteString(option.Area, option.Group, option.Key, value);
        }

        public static void WriteString(string area, string group, string key, string value)
        {
            Write(area, group, key, value);
        }

        /// <summary>
        /// 读取以 JSON 保存的对象，没有或无法解析时返回默认值
        /// </summary>
        public static T ReadToObj<T>(string area, string group, string key, T def)
        {
            string text = Read(area, group, key);
            if (text == null)
            {
                return def;
            }
            try
            {
                // A stored literal null deserializes to default(T) rather than def.
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException)
            {
                return def;
            }
        }

        public static void WriteObj<T>(string area, string group, string key, T value)
        {
            Write(area, group, key, JsonConvert.SerializeObject(value));
        }

        private static string GetFilePath(string area)
        {
            // The directory string is concatenated directly, so GetConfigDir's result must end
            // with a separator.
            return AppDirectoryUtils.GetConfigDir() + area + ".ini";
        }

        private static string Read(string area, string group, string key)
        {
            lock (configLock)
            {
                // TryGetValue leaves section null when the group is absent.
                Load(area).TryGetValue(group, out Dictionary<string, string> section);
                return section != null && section.TryGetValue(key, out string value) ? value : null;
            }
        }

        private static void Write(string area, string group, string key, string value)
        {
            lock (configLock)
            {
                Dictionary<string, Dictionary<string, string>> sections = Load(area);
                if (!sections.TryGetValue(group, out Dictionary<string, string> section))
                {
                    sections[group] = section = new Dictionary<string, string>();
                }
                // 值保存在一行内
                section[key] = (value ?? "").Replace("\r", "").Replace("\n", "");

                string path = GetFilePath(area);
                // Creates the config directory when it is missing and does nothing when it exists.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Each section is written as a [name] line followed by key=value lines. The file
                // is replaced whole, so lines the parser skipped are lost.
                File.WriteAllLines(path, sections.SelectMany(s =>
                    new[] { "[" + s.Key + "]" }.Concat(s.Value.Select(kv => kv.Key + "=" + kv.Value))));
            }
        }

        private static Dictionary<string, Dictionary<string, string>> Load(string area)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>();
            string path = GetFilePath(area);
            if (!File.Exists(path))
            {
                return sections;
            }

            Dictionary<string, string> section = null;
            foreach (string line in File.ReadAllLines(path))
            {
                // There is no trimming, so a header must start and end with its brackets exactly;
                // " [a]" is not a header.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2);
                    // A repeated header merges its keys into the existing section.
                    if (!sections.TryGetValue(name, out section))
                    {
                        sections[name] = section = new Dictionary<string, string>();
                    }
                    continue;
                }

                int index = line.IndexOf('=');
                // Lines before any header, lines without '=' and lines starting with '=' are
                // ignored. Example: "a=b=c" gives key "a" and value "b=c". A repeated key keeps
                // the later value.
                if (section != null && index > 0)
                {
                    section[line.Substring(0, index)] = line.Substring(index + 1);
                }
            }
            return sections;
        }
    }
}
