using Melvolin.Framework.Control.Modular.DataView.Entity;
using System.IO;
using System.Xml;
using System.Xml.Serialization; 

namespace Melvolin.Framework.Control.Modular.DataView.Utils
{
    public class WVConfigUtils
    {
        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="config"></param>
        /// <param name="overlay">覆盖原文件</param>
        public static bool SaveConfig(string savePath, ViewContainerOption config, bool overlay = true)
        {
            //如果文件存在，则删除
            if (File.Exists(savePath) & overlay)
            {
                File.Delete(savePath);
            }
            else if (File.Exists(savePath))
            {
                return false;
            }
            // Ensures the file exists and is empty before the serializer writes to it.
            File.CreateText(savePath).Close();
            XmlSerializer serializer_save = new XmlSerializer(config.GetType());
            TextWriter textWriter_save = new StreamWriter(savePath);
            serializer_save.Serialize(textWriter_save, config);
            textWriter_save.Close();
            return true;
        }

        /// <summary>
        /// 通过XML反序列化读取对象
        /// </summary>
        /// <param name="configPath">路径</param>
        /// <returns></returns>
        public static ViewContainerOption ReadConfig(string configPath)
        {
            ViewContainerOption viewContainerOption = null;
            try
            {
                ViewContainerOption test = new ViewContainerOption();
                XmlSerializer serializer = new XmlSerializer(test.GetType());
                using (FileStream fs = new FileStream(configPath, FileMode.Open))
                {
                    // DTDs are forbidden and no resolver is set, so the document cannot pull in
                    // outside entities.
                    XmlReader reader = XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                    viewContainerOption = (ViewContainerOption)serializer.Deserialize(reader);
                }
            }
            catch
            {
                // Any read or parse failure, including a missing file, returns a default config. It
                // is written to disk only when no file exists, so an unreadable file is kept.
                viewContainerOption = new ViewContainerOption();
                SaveConfig(configPath, viewContainerOption, false);
            }
            return viewContainerOption;
        }

    }
}
