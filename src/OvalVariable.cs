/*
 * Fills one variable's fields from an XML node: it reads four known attributes and the text of a
 * literal_component element, then repeats the same steps on every child node. Values found
 * anywhere below the starting node therefore land on this one object. A later node overwrites an
 * earlier node's value for the same attribute.
 */
using System;
using System.Xml;

namespace XML_Parsar
{
    /// <summary>
    /// One variable entry from a definition XML file, filled by walking its node tree.
    /// </summary>
    class OvalVariable
    {
        public string Comment { get; set; }
        public string DataType { get; set; }
        public string ItemField { get; set; }
        public string ObjectRef { get; set; }
        public string LiteralComponent { get; set; }

        public void ImportXmlNode( XmlNode xNode )
        {
            // Text and other non-element nodes have no attribute collection, so this check lets
            // the recursion pass through them.
            if (xNode.Attributes != null)
            {
                foreach (XmlAttribute attrib in xNode.Attributes)
                {
                    switch (attrib.Name)
                    {
                        case "comment":
                            Comment = attrib.Value;
                            break;
                        case "datatype":
                            DataType = attrib.Value;
                            break;
                        case "item_field":
                            ItemField = attrib.Value;
                            break;
                        case "object_ref":
                            ObjectRef = attrib.Value;
                            break;
                    }
                }
            }

            // InnerText takes all the text beneath the element; for the tested variable this gives
            // \System32.
            if (xNode.Name == "literal_component")
                LiteralComponent = xNode.InnerText;

            if (xNode.HasChildNodes)
            {
                foreach (XmlNode cNode in xNode.ChildNodes)
                    ImportXmlNode(cNode);
            }
        }
    }
}
