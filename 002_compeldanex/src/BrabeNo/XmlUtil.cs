/*
 * Loads a fixed-path XML file into a document and wraps it in a node reader; nothing is returned
 * or kept.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace BrabeNo
{
    class XmlUtil
    {
        public void getXmlStr()
        {
            XmlDocument doc = new XmlDocument();
            String file = "I:/c#学习资料/c#demo含签名验签/BrabeNo/BrabeNo/singleTrade.xml";
            doc.Load(file);

            XmlNodeReader nodeReader = new XmlNodeReader(doc);
        }

    }
}
