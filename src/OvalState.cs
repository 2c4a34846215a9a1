/*
 * Fills a flat set of string properties from an XML element and, recursively, from every
 * descendant, so one call on a state element gathers its attributes and child text into one
 * object. Values are matched by attribute or element name only, wherever they occur below the
 * starting node, so a later node with the same name overwrites an earlier value.
 */
using System;
using System.Xml;

namespace XML_Parsar
{
    class OvalState
    {
        public OvalState()
        {

        }

        public OvalState( string id )
        {
            ID = id ;
        }

        public string Type { get; set; }
        public string ID { get; set; }
        public string StateVersion { get; set; }
        public string Comment { get; set; }
        public string XmlNS { get; set; }
        public string DataType { get; set; }
        public string Operation { get; set; }
        public string Version { get; set; }
        public string Value { get; set; }
        public string Result { get; set; }
        public string Family { get; set; }

        public string XmlData { get; set; }

        /// <summary>
        /// Walks nodes depth first in document order. Each node can add three things: its name and
        /// markup when it sits directly under a states element, its known attributes, and its inner
        /// text when its own name is a known one.
        /// </summary>
        public void ImportXmlNode( XmlNode xNode )
        {
            // Only a node whose parent is named states sets Type and XmlData, so calling this on
            // the states element itself leaves both unset.
            if (xNode.ParentNode.Name == "states")
            {
                Type = xNode.Name;
                XmlData = xNode.OuterXml;
            }

            if (xNode.Attributes != null)
            {
                foreach (XmlAttribute attrib in xNode.Attributes)
                {
                    switch (attrib.Name)
                    {
                        case "id":
                            ID = attrib.Value;
                            break;
                        case "version":
                            StateVersion = attrib.Value;
                            break;
                        case "comment":
                            Comment = attrib.Value;
                            break;
                        case "xmlns":
                            XmlNS = attrib.Value;
                            break;
                        case "datatype":
                            DataType = attrib.Value;
                            break;
                        case "operation":
                            Operation = attrib.Value;
                            break;
                    }
                }
            }

            // Element text is read here, so for <version>5</version> Version becomes 5, while a
            // version attribute fills StateVersion instead.
            switch (xNode.Name)
            {
                case "version":
                    Version = xNode.InnerText;
                    break;
                case "value":
                    Value = xNode.InnerText;
                    break;
                case "result":
                    Result = xNode.InnerText;
                    break;
                case "family":
                    Family = xNode.InnerText;
                    break;
            }

            // Text nodes are visited too, but their names and null attributes match no case, so
            // they add nothing.
            if (xNode.HasChildNodes)
            {
                foreach (XmlNode cNode in xNode.ChildNodes)
                    ImportXmlNode(cNode);
            }
        }
    }
}
