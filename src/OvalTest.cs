/*
 * Reads one OVAL test element into a flat record. ImportXmlNode recursively visits the node and
 * all its descendants, copying recognised attributes into properties. Single-valued attributes
 * take the last value met in document order. The object_ref and state_ref values accumulate in
 * lists, so references on child elements are gathered alongside the test's own attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace XML_Parsar
{
    class OvalTest
    {
        private string _Type;
        private string _Id;
        private string _Version;
        private string _Comment;
        private string _CheckExistence;
        private string _Check;
        private string _XmlNS;
        private List<string> _OBJREF;
        private List<string> _STATEREF;


        /// <summary>
        /// Both reference lists are created up front because ImportXmlNode adds to them without
        /// null checks.
        /// </summary>
        public OvalTest()
        {
            ObjectRef = new List<string>();
            StateRef = new List<string>();
        }

        public OvalTest(string id)
        {
            ID = id;
            ObjectRef = new List<string>();
            StateRef = new List<string>();
        }

        public string Type { get => this._Type; set => this._Type = value; }
        public string ID { get => this._Id; set => this._Id = value; }
        public string Version { get => this._Version; set => this._Version = value; }
        public string Comment { get => this._Comment; set => this._Comment = value; }
        public string CheckExistence { get => this._CheckExistence; set => this._CheckExistence = value; }
        public string Check { get => this._Check; set => this._Check = value; }
        public string XmlNS { get => this._XmlNS; set => this._XmlNS = value; }
        public List<string> ObjectRef { get => this._OBJREF; set => this._OBJREF = value; }
        public List<string> StateRef { get => this._STATEREF; set => this._STATEREF = value; }


        public void ImportXmlNode(System.Xml.XmlNode xNode)
        {
            // Type is set to the element name only for a node whose parent is named exactly tests,
            // unprefixed; otherwise Type keeps its earlier value.
            if (xNode.ParentNode.Name == "tests") Type = xNode.Name;
            if (xNode.Attributes != null)
            {
                foreach (XmlAttribute xNodeAttrib in xNode.Attributes)
                    switch (xNodeAttrib.Name)
                    {
                        case "id":
                            ID = xNodeAttrib.Value;
                            break;
                        case "version":
                            Version = xNodeAttrib.Value;
                            break;
                        case "comment":
                            Comment = xNodeAttrib.Value;
                            break;
                        case "check_existence":
                            CheckExistence = xNodeAttrib.Value;
                            break;
                        case "check":
                            Check = xNodeAttrib.Value;
                            break;
                        case "xmlns":
                            XmlNS = xNodeAttrib.Value;
                            break;
                        // Appended rather than assigned, so two object children, for example,
                        // yield two entries in document order.
                        case "object_ref":
                            ObjectRef.Add(xNodeAttrib.Value);
                            break;
                        case "state_ref":
                            StateRef.Add(xNodeAttrib.Value);
                            break;
                    }
            }

            // Recurses into every child, including text nodes, whose null Attributes are skipped
            // above.
            if (xNode.HasChildNodes)
                foreach (XmlNode child in xNode.ChildNodes)
                    ImportXmlNode(child);
            
        }

    }
}
