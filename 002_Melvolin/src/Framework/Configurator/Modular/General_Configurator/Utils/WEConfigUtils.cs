/*
 * Saves and loads a SetEditConfig as XML with XmlSerializer. ReadConfig falls back to a fresh
 * default config, so callers always get an object back. findValueIndexOf searches a ValueMap list
 * for a value and ignores leading zeros on the stored entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using Melvolin.Controls.Modular.Configurator.Modular.General_Configurator.Entity;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Utils
{
    public class WEConfigUtils
    {
        /// <summary>
        /// With overlay true, an existing file is deleted before writing. The method returns true
        /// whenever it completes; any I/O or serialization exception propagates to the caller.
        /// </summary>
        public static bool SaveConfig(String savePath, SetEditConfig config, bool overlay = true)
        {
            if (File.Exists(savePath) && overlay)
            {
                File.Delete(savePath);
            }

            XmlSerializer xs = new XmlSerializer(config.GetType());
            TextWriter tw = new StreamWriter(savePath);
            xs.Serialize(tw, config);
            tw.Flush();
            tw.Close();

            return true;
        } 

        public static SetEditConfig ReadConfig(String configPath)
        {
            SetEditConfig setEditConfig;
            try
            {
                XmlSerializer xs = new XmlSerializer(new SetEditConfig().GetType());
                // FileMode.Open throws if the file is missing, which sends control to the catch
                // block below.
                using (FileStream fs = new FileStream(configPath, FileMode.Open))
                {
                    setEditConfig = (SetEditConfig)xs.Deserialize(fs);

                    fs.Flush();
                    fs.Close();
                }
            }
            catch
            {
                // Any failure, including a missing or malformed file, returns default settings;
                // they are written to the path only when no file exists there yet.
                setEditConfig = new SetEditConfig();
                if (!File.Exists(configPath))
                {
                    SaveConfig(configPath, setEditConfig, true);
                }
            }
            return setEditConfig;
        }

        /// <summary>
        /// Returns the index of the first matching entry, or -1 when nothing matches or the list is
        /// null; the input value is compared as given, without trimming.
        /// </summary>
        internal static int findValueIndexOf(String value, List<ValueMap> valueList)
        {
            for(int i = 0; valueList != null && i < valueList.Count; i++)
            {
                var v = valueList[i];
                var vv = v.value;
                // Stored values longer than one character lose leading zeros: "007" becomes "7"
                // and matches "7", "0" stays "0", and "00" becomes an empty string.
                if (v.value.Length > 1)vv = vv.TrimStart('0');
                if (vv.Equals(value))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
