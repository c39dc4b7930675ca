/*
 * Stores a ViewContainerOption as XML on disk and reads it back. ReadConfig turns any read or
 * parse failure into a fresh default option and writes that default to the same path through
 * SaveConfig.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Melvolin.Controls.Modular.DataView.Entity;

namespace Melvolin.Controls.Modular.DataView.Utils
{
    public class WVConfigUtils
    {
        /// <summary>
        /// The non-short-circuit &amp; evaluates both operands, but the file is deleted only when
        /// it exists and overlay is true. Any I/O or serialization exception propagates, and true
        /// is returned only after the write has finished.
        /// </summary>
        public static bool SaveConfig(string savePath, ViewContainerOption config, bool overlay = true)
        {
            if (File.Exists(savePath) & overlay)
            {
                File.Delete(savePath);
            }

            // File.CreateText creates or truncates the file; closing it at once frees the handle
            // so the StreamWriter below can open it.
            File.CreateText(savePath).Close();
            XmlSerializer xmlSerializer = new XmlSerializer(config.GetType());
            TextWriter writerFileStream = new StreamWriter(savePath);
            xmlSerializer.Serialize(writerFileStream, config);
            writerFileStream.Close();

            return true;
        }

        public static ViewContainerOption ReadConfig(string configPath)
        {
            ViewContainerOption viewContainerConfig = null;

            try
            {
                // DTD processing is prohibited and no XmlResolver is set, so the reader resolves
                // no external entities.
                XmlSerializer xmlSerializer = new XmlSerializer(new ViewContainerOption().GetType());
                using (FileStream reader = new FileStream(configPath, FileMode.Open))
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    viewContainerConfig = (ViewContainerOption)xmlSerializer.Deserialize(xmlReader);
                }
            }
            catch
            {
                // A missing file, malformed XML or wrong root element all land here. If saving the
                // default also fails, that exception leaves ReadConfig.
                viewContainerConfig = new ViewContainerOption();
                SaveConfig(configPath, viewContainerConfig);
            }

            return viewContainerConfig;
        }
    }
}
