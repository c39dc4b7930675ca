using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity;

namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Utils
{
    public class WEConfigUtils
    {
        /// <summary>
        /// 保存配置文件的函数
        /// </summary>
        /// <param name="savePath"></param>
        /// <param name="config"></param>
        /// <param name="overlay"></param>
        /// <returns></returns>
        public static  bool SaveConfig(String savePath, SetEditConfig config, bool overlay = true)
        {

            // With overlay false an existing file is kept and false is returned.
            if (System.IO.File.Exists(savePath) & overlay)
            {
                System.IO.File.Delete(savePath);
            }
            else if (System.IO.File.Exists(savePath))
            {
                return false;
            }
            //绑定类型
            XmlSerializer serializer = new XmlSerializer(config.GetType());
            // If serialization throws, the writer is never closed and the file handle stays open
            // until finalization.
            System.IO.TextWriter writer = new System.IO.StreamWriter(savePath);
            //序列化对象
            serializer.Serialize(writer, config);
            //将清除缓存区数据，强制输出数据
            writer.Flush();
            writer.Close();
            return true;
        }
        /// <summary>
        /// 初始化界面上双绑数据
        /// </summary>
        /// <returns></returns>
        public static  SetEditConfig ReadConfig(String configPath)
        {
            //读取之前的数据
            //绑定类型
            SetEditConfig setEditConfig = null;
            System.IO.FileStream stream = null;
            try
            {
                // DTD processing is prohibited and no resolver is set, so the file cannot pull in
                // external entities.
                XmlSerializer serializer = new XmlSerializer(new SetEditConfig().GetType());

                stream = new System.IO.FileStream(configPath, System.IO.FileMode.Open);
                XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                //字段序列化
                setEditConfig = (SetEditConfig)serializer.Deserialize(reader);
                //将清除缓存区数据，强制输出数据
                stream.Flush();
                stream.Close();
            }
            catch
            {
                // Any failure, including a missing file or bad XML, returns a default config. It is
                // written to disk only when no file exists, so an unreadable file is kept.
                if (stream != null)
                {
                    stream.Close();
                }
                setEditConfig = new SetEditConfig();
                SaveConfig(configPath, setEditConfig, false);
            }
            return setEditConfig;
        }

        /// <summary>
        /// Leading zeros are stripped from stored values longer than one character, so "01" matches
        /// "1" and "00" matches the empty string. The argument is not trimmed. Returns the first
        /// match, or -1 when nothing matches or the list is null.
        /// </summary>
        internal static int findValueIndexOf(string value, List<ValueMap> valueList)
        {
            for (int i = 0; valueList != null && i < valueList.Count; i++)
            {
                ValueMap valueMap = valueList[i];
                string inValue = valueMap.value;
                // A single "0" is kept as it is, so it can still match "0".
                if(valueMap.value.Length > 1)
                {
                    inValue = inValue.TrimStart('0');
                }
                if (inValue.Equals(value))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
