/*
 * Returns the value of one named attribute from every direct child of the XML's root element. The
 * XML is parsed in memory and queried with a single XPath expression.
 */
using System.Linq;
using System.Xml;

namespace Frame.Utilities.Helper
{
    /// <summary>
    /// Xml帮助类
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// 根节点下每个子节点的属性值(加密狗ID)
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="rootName">根节点名</param>
        /// <param name="attributeName">属性名</param>
        /// <returns></returns>
        public static string[] GetXmlDogIdsByXml(string xml, string rootName, string attributeName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            return xmlDoc.SelectNodes("/" + rootName + "/*/@" + attributeName).Cast<XmlNode>().Select(node => node.Value).ToArray();
        }
    }
}
