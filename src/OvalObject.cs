/*
 * Holds the fields read from one OVAL object element and fills them by walking that element's XML
 * subtree. A caller creates an instance, optionally with an id, and passes the object element to
 * ImportXmlNode, which recurses depth-first through every descendant, element or text. Attributes
 * found on any node in the subtree, and the inner text of recognised child elements, are copied
 * into the matching properties, while object_reference texts accumulate in ObjRef. Single-valued
 * properties are overwritten each time a matching node is met, so the last match in document order
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace XML_Parsar
{
    class OvalObject
    {
        string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        string version;
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        string comment;
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        string xmlns;
        public string XmlNS
        {
            get { return xmlns; }
            set { xmlns = value; }
        }
    
        string regHive;
        public string RegHive
        {
            get { return regHive; }
            set { regHive = value; }
        }
       

        string regKey;
        public string RegKey
        {
            get { return regKey; }
            set { regKey = value; }
        }



        string regName;
        public string RegName
        {
            get { return regName; }
            set { regName = value; }
        }

        string ns;
        public string Namespace
        {
            get { return ns; }
            set { ns = value; }
        }

        string wql;
        public string WQL
        {
            get { return wql; }
            set { wql = value; }
        }

        string filePathVarRef;
        public string FilePathVarRef
        {
            get { return filePathVarRef; }
            set { filePathVarRef = value; }
        }

        string filePathVarCheck;
        public string FilePathVarCheck
        {
            get { return filePathVarCheck; }
            set { filePathVarCheck = value; }
        }
       

        string filename;
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }        
        
        string xmlData;
        public string XmlData
        {
            get { return xmlData; }
            set { xmlData = value; }
        }

        /// <summary>
        /// Collects every object_reference text in document order, keeping duplicates. Both
        /// constructors create the list so ImportXmlNode can add to it without a null check.
        /// </summary>
        List<string> objRef;
        public List<string> ObjRef
        {
            get { return objRef; }
            set { objRef = value; }
        }

        public OvalObject()
        {
            this.ObjRef = new List<string>();
        }

        public OvalObject(string id)
        {
            this.ID = id;
            this.ObjRef = new List<string>();
        }

        /// <summary>
        /// Each call handles one node and then calls itself on every child, so one call on the
        /// object element processes the whole subtree.
        /// </summary>
        public void ImportXmlNode(XmlNode xNode)
        {            
            // Only the element directly under an "objects" parent records its element name as Type
            // and its full markup as XmlData; nested calls skip this because their parent has
            // another name.
            if (xNode.ParentNode.Name == "objects")
            {
                this.Type = xNode.Name;
                this.XmlData = xNode.OuterXml;
            }

            //Get Attributes value
            if (xNode.Attributes != null)
            {
                // Text nodes have no attribute collection, hence the null check above. An
                // attribute is matched by name on whatever node carries it, so a var_ref on any
                // descendant sets FilePathVarRef, and an id on a nested element replaces the
                // object's own ID.
                foreach (XmlAttribute attr in xNode.Attributes)
                {
                    switch (attr.Name)
                    {
                        case "id":
                            this.ID = attr.Value;
                            break;
                        case "version":
                            this.Version = attr.Value;
                            break;
                        case "comment":
                            this.Comment = attr.Value;
                            break;
                        case "xmlns":
                            this.XmlNS = attr.Value;
                            break;
                        case "var_ref":
                            this.FilePathVarRef = attr.Value;
                            break;
                        case "var_check":
                            this.FilePathVarCheck = attr.Value;
                            break;
                        default:
                            break;
                    }
                }
            }

            //Get Children
            switch (xNode.Name)
            {
                // Cases match on the element name, and InnerText includes the text of all
                // descendants. The element's text child is visited again afterwards, but its name
                // "#text" matches no case.
                case "hive":
                    this.RegHive = xNode.InnerText;
                    break;
                case "key":
                    this.RegKey = xNode.InnerText;
                    break;
                case "name":
                    this.RegName = xNode.InnerText;
                    break;
                case "namespace":
                    this.Namespace = xNode.InnerText;
                    break;
                case "wql":
                    this.WQL = xNode.InnerText;
                    break;
                case "filename":
                    this.Filename = xNode.InnerText;
                    break;
                case "object_reference":
                    this.ObjRef.Add(xNode.InnerText);
                    break;
                default:
                    break;
            }

            // A text node reports no children, so recursion ends at the leaves.
            if (xNode.HasChildNodes)
            {
                foreach(XmlNode node in xNode.ChildNodes)
                    ImportXmlNode(node);
            }
        }
    }
}
