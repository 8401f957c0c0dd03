/*
 * Stores a single setting, LastLangExtern, which defaults to "zh-CN", as XML through
 * XmlSerializer. LoadConfigFile reads it and SaveConfigFile writes it. Both catch every exception
 * and report success only through their bool result.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace FrameWork.GlobalCommon.CommonApplication
{
    /// <summary>
    /// XmlSerializer needs the implicit public parameterless constructor and the public settable
    /// property.
    /// </summary>
    public class ToolConfig
    {


        /// <summary>
        /// 读取本地配置文件
        /// </summary>
        /// <param name="openFileName"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public static bool LoadConfigFile(string openFileName, out ToolConfig config)
        {
            // Set first so that every false return leaves config null.
            config = null;
            XmlSerializer xmlSerializer = null;
            StreamReader streamReader = null;
            XmlReader xmlReader = null;
            try
            {
                xmlSerializer = new XmlSerializer(typeof(ToolConfig));
                streamReader = new StreamReader(openFileName);
                xmlReader = XmlReader.Create(streamReader);
                // Returns false without throwing when the root element is not a ToolConfig.
                if (!xmlSerializer.CanDeserialize(xmlReader))
                    return false;
                config = (ToolConfig)xmlSerializer.Deserialize(xmlReader);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader.Dispose();
                }
                // The stream is closed before the XmlReader that wraps it.
                if (xmlReader != null)
                    xmlReader.Close();
            }
        }

        /// <summary>
        /// 保存本地配置文件
        /// </summary>
        /// <param name="saveFileName"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public static bool SaveConfigFile(string saveFileName, ToolConfig config)
        {
            XmlSerializer xmlSerializer = null;
            StreamWriter streamWriter = null;
            try
            {
                xmlSerializer = new XmlSerializer(typeof(ToolConfig));
                if (!Directory.Exists(Path.GetDirectoryName(saveFileName)))
                    Directory.CreateDirectory(Path.GetDirectoryName(saveFileName));
                // When the file already exists, new StreamWriter(path) overwrites it from the
                // start instead of appending.
                if (!File.Exists(saveFileName))
                {
                    FileStream fileStream = File.Create(saveFileName);
                    streamWriter = new StreamWriter(fileStream);
                }
                else
                    streamWriter = new StreamWriter(saveFileName);
                xmlSerializer.Serialize(streamWriter, config);
                // Closing here flushes the XML before true is returned. The second Close in
                // finally does nothing more.
                streamWriter.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    streamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// XmlSerializer sets this default through the constructor, so an XML file without this
        /// element still loads as "zh-CN".
        /// </summary>
        public string LastLangExtern { get; set; } = "zh-CN";
    }
}
