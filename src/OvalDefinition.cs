/*
 * Builds an in-memory model of one OVAL definition element from an XmlNode. ImportXmlNode first
 * walks the node tree with ParseNode, which copies recognised attributes and child texts into flat
 * properties and hands each criteria subtree to AddCriteria. It then fills the classification
 * fields with fixed codes chosen by the family attribute. Criteria, Criterion and
 * ExtendedDefinition form the tree that AddCriteria builds: each Criteria holds its leaf tests,
 * its definition references and its nested Criteria in separate lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace XML_Parsar
{
    public class OvalDefinition
    {
        private string _Id;
        private string _Summary;
        private string _Overview;
        private string _HTML;
        private string _Version;
        private string _Class;
        private string _Title;
        private string _Family;
        private int _ProductCode;
        /// <summary>
        /// Comma-joined list of every platform and product text found; ParseNode appends each one
        /// with a trailing comma and ImportXmlNode strips the final comma.
        /// </summary>
        private string _Platform;
        private string _RefSource;
        private string _RefCode;
        private string _RefUrl;
        private string _Description;
        private string _Status;
        private string _Solution;
        private int _IdentificationType;
        private string _IdentificationString;
        private string _Cause;
        private string _PolicyDescription;
        private int _Vendor_ID_FK;
        private int _RiskLevel;
        private int _TestType;
        private int _CheckCategory;
        private int _VulnrCategory;
        private int _VulnrStatus;
        private bool _CausesLoging;
        private bool _CausesSingleLocking;
        private bool _CausesMultiLocking;
        private bool _CausesCrashing;
        /// <summary>
        /// One entry per top-level criteria element met by ParseNode; nested criteria live in each
        /// entry's SubCriteria.
        /// </summary>
        private List<Criteria> _Criteria;

        /// <summary>
        /// Criteria starts as an empty list so ParseNode can append without a null check, and HTML
        /// and Solution default to N/A for definitions that are never imported.
        /// </summary>
        public OvalDefinition()
        {
            Criteria = new List<Criteria>();
            HTML = "N/A";
            Solution = "N/A";
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, with the ID preset; a later import still
        /// overwrites it if any visited element carries an id attribute.
        /// </summary>
        public OvalDefinition(string Id)
        {
            Criteria = new List<Criteria>();
            ID = Id;
            HTML = "N/A";
            Solution = "N/A";
        }

        public string ID { get => this._Id; set => this._Id = value; }
        public string Summary { get => this._Summary; set => this._Summary = value; }
        public string Overview { get => this._Overview; set => this._Overview = value; }
        public string HTML { get => this._HTML; set => this._HTML = value; }
        public string Version { get => this._Version; set => this._Version = value; }
        public string Class { get => this._Class; set => this._Class = value; }
        public string Title { get => this._Title; set => this._Title = value; }
        public string Family { get => this._Family; set => this._Family = value; }
        public int ProductCode { get => this._ProductCode; set => this._ProductCode = value; }
        public string Platform { get => this._Platform; set => this._Platform = value; }
        public string RefSource { get => this._RefSource; set => this._RefSource = value; }
        public string RefCode { get => this._RefCode; set => this._RefCode = value; }
        public string RefURL { get => this._RefUrl; set => this._RefUrl = value; }
        public string Description { get => this._Description; set => this._Description = value; }
        public string Status { get => this._Status; set => this._Status = value; }
        public string Solution { get => this._Solution; set => this._Solution = value; }
        public int IdentificationType { get => this._IdentificationType; set => this._IdentificationType = value; }
        public string IdentificationString { get => this._IdentificationString; set => this._IdentificationString = value; }
        public string Cause { get => this._Cause; set => this._Cause = value; }
        public string PolicyDescription { get => this._PolicyDescription; set => this._PolicyDescription = value; }
        public int Vendor { get => this._Vendor_ID_FK; set => this._Vendor_ID_FK = value; }
        public int RiskLevel { get => this._RiskLevel; set => this._RiskLevel = value; }
        public int TestType { get => this._TestType; set => this._TestType = value; }
        public int CheckCategory { get => this._CheckCategory; set => this._CheckCategory = value; }
        public int VulnrCategory { get => this._VulnrCategory; set => this._VulnrCategory = value; }
        public int VulnrStatus { get => this._VulnrStatus; set => this._VulnrStatus = value; }
        public bool CausesLoging { get => this._CausesLoging; set => this._CausesLoging = value; }
        public bool CausesSingleLocking { get => this._CausesSingleLocking; set => this._CausesSingleLocking = value; }
        public bool CausesMultiLocking { get => this._CausesMultiLocking; set => this._CausesMultiLocking = value; }
        public bool CausesCrashing { get => this._CausesCrashing; set => this._CausesCrashing = value; }
        public List<Criteria> Criteria { get => this._Criteria; set => this._Criteria = value; }


        /// <summary>
        /// Parses the node first because the family branch below reads Family, which only
        /// AddAttribute sets. The fixed values assigned afterwards overwrite whatever the
        /// constructors or the parse left, including Solution.
        /// </summary>
        public void ImportXmlNode(XmlNode xNode)
        {
            ParseNode(xNode);
            RiskLevel = 2;
            // The comparison is exact and case-sensitive, so only lowercase windows matches here;
            // any other family, or none at all, falls through to the final branch.
            if (Family == "windows")
            {
                ProductCode = 2;
                Vendor = 1;
                IdentificationType = 9;
                VulnrStatus = 0;
                TestType = 0;
                CheckCategory = 0;
                VulnrCategory = 131;
                IdentificationString = "";
            }
            else if (Family == "ios" || Family == "pixos")
            {
                ProductCode = 3;
                Vendor = 3;
                IdentificationType = 5;
                VulnrStatus = 10;
                TestType = 1;
                CheckCategory = 6;
                VulnrCategory = 138;
                IdentificationString = "";
            }
            else
            {
                // Unknown families only get ProductCode and Vendor. The other codes and
                // IdentificationString keep their previous values, which are 0 and null on a fresh
                // instance.
                ProductCode = 99;
                Vendor = -1;
            }
            PolicyDescription = "N/A";
            CausesLoging = false;
            CausesSingleLocking = false;
            CausesMultiLocking = false;
            CausesCrashing = false;
            Cause = "0";
            Solution = "Install the latest relevant patch from the vendor website";

            // Removes the trailing comma left by ParseNode. For example, platforms A and B
            // accumulate as "A,B," and become "A,B". Platform is never empty when non-null, since
            // every append adds a comma.
            if (Platform != null) Platform = Platform.Substring(0,Platform.Length - 1);
            
        }

        /// <summary>
        /// Recursive walk over the definition subtree. Every element visited, at any depth outside
        /// criteria, has its attributes passed to AddAttribute, so a later element with the same
        /// attribute name overwrites an earlier value in document order.
        /// </summary>
        private void ParseNode(XmlNode xNode)
        {
            // Attributes is null for non-element nodes such as text, which the recursion also
            // visits.
            if(xNode.Attributes != null) AddAttribute(xNode.Attributes);

            foreach (XmlNode child in xNode)
            {
                switch (child.Name)
                {
                    // The single title text fills three properties at once.
                    case "oval-def:title":
                        Title = child.InnerText;
                        Summary = child.InnerText;
                        Overview = child.InnerText;
                        break;
                    case "oval-def:description":
                        Description = child.InnerText;
                        break;
                    // Platform and product entries share one accumulator. Concatenating onto a
                    // null Platform treats it as empty, so the first append yields just the text
                    // plus a comma.
                    case "oval-def:platform":
                    case "oval-def:product":
                        Platform = Platform + child.InnerText + ",";
                        break;
                    case "oval-def:status":
                        Status = child.InnerText;
                        break;
                    case "oval-def:criteria":
                        // The new Criteria is appended before it is filled, so AddCriteria can
                        // write into the last list slot.
                        Criteria.Add(new Criteria());
                        AddCriteria(child, Criteria[Criteria.Count-1]);
                        break;
                }
                if(child.Attributes != null) AddAttribute(child.Attributes);
                // Criteria subtrees are left to AddCriteria. Descending into them here would meet
                // nested criteria elements and add them again as extra top-level entries.
                if(child.Name != "oval-def:criteria")
                    if(child.HasChildNodes)
                        ParseNode(child);
            }
            
        }
        
        /// <summary>
        /// Fills Crit from one criteria element and recurses into nested criteria, so the Criteria
        /// tree mirrors the XML nesting. Only direct children are inspected; children with other
        /// names, including text and comment nodes, are ignored.
        /// </summary>
        private void AddCriteria(XmlNode xNode, Criteria Crit)
        {
            
            if (xNode.Attributes != null)
            {
                foreach (XmlAttribute xAttribute in xNode.Attributes)
                {
                    // Only comment and operator are read; any other attribute on the criteria
                    // element is dropped here.
                    if (xAttribute.Name == "comment")
                        Crit.Comment = xAttribute.Value;
                    else if (xAttribute.Name == "operator")
                        Crit.Operator = xAttribute.Value;
                }
            }
            
            if (xNode.HasChildNodes)
            {
                
                foreach (XmlNode xChild in xNode)
                {
                    switch (xChild.Name)
                    {
                        case "oval-def:criteria":
                            Crit.SubCriteria.Add(new Criteria());
                            AddCriteria(xChild, Crit.SubCriteria[Crit.SubCriteria.Count - 1]);
                            break;
                        // Each extend_definition or criterion child adds one entry, then sets that
                        // entry's fields from its comment and reference attributes; a missing
                        // attribute leaves the field null.
                        case "oval-def:extend_definition":
                            Crit.ExtendedDefinition.Add(new ExtendedDefinition());
                            if (xChild.Attributes != null)
                            {
                                foreach (XmlAttribute xAttribute in xChild.Attributes)
                                {
                                    if (xAttribute.Name == "comment")
                                        Crit.ExtendedDefinition[Crit.ExtendedDefinition.Count - 1].Comment = xAttribute.Value;
                                    else if (xAttribute.Name == "definition_ref")
                                        Crit.ExtendedDefinition[Crit.ExtendedDefinition.Count - 1].DefinitionRef = xAttribute.Value;
                                }
                            }
                            break;
                        case "oval-def:criterion":
                            Crit.Criterion.Add(new Criterion());
                            if (xChild.Attributes != null)
                            {
                                foreach (XmlAttribute xAttribute in xChild.Attributes)
                                {
                                    if (xAttribute.Name == "comment")
                                        Crit.Criterion[Crit.Criterion.Count - 1].Comment = xAttribute.Value;
                                    else if (xAttribute.Name == "test_ref")
                                        Crit.Criterion[Crit.Criterion.Count - 1].TestRef = xAttribute.Value;
                                }                                    
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a fixed set of attribute names onto definition properties, whichever element
        /// carries them. Unmatched names are ignored, and a repeated name on a later element
        /// replaces the earlier value.
        /// </summary>
        private void AddAttribute(XmlAttributeCollection Attributes)
        {
            if (Attributes.Count > 0)
            {
                foreach (XmlAttribute xAttribute in Attributes)
                {
                    switch (xAttribute.Name)
                    {
                        case "id":
                            ID = xAttribute.Value;
                            break;
                        case "version":
                            Version = xAttribute.Value;
                            break;
                        case "class":
                            Class = xAttribute.Value;
                            break;
                        case "family":
                            Family = xAttribute.Value;
                            break;
                        case "source":
                            RefSource = xAttribute.Value;
                            break;
                        case "ref_id":
                            RefCode = xAttribute.Value;
                            break;
                        case "ref_url":
                            RefURL = xAttribute.Value;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Node of the criteria tree built by AddCriteria; the constructor creates all three lists so
    /// the parser can add to them directly.
    /// </summary>
    public class Criteria
    {
        private string _Operator;
        private string _Comment;
        private List<Criterion> _Criterion;
        private List<ExtendedDefinition> _ExtendedDefinition;
        private List<Criteria> _SubCriteria;

        public Criteria()
        {
            Criterion = new List<Criterion>();
            ExtendedDefinition = new List<ExtendedDefinition>();
            SubCriteria = new List<Criteria>();
        }

        /// <summary>
        /// Raw operator attribute text, or null when the element has none.
        /// </summary>
        public string Operator { get => this._Operator; set => this._Operator = value; }
        public string Comment { get => this._Comment; set => this._Comment = value; }
        public List<Criterion> Criterion { get => this._Criterion; set => this._Criterion = value; }
        public List<ExtendedDefinition> ExtendedDefinition { get => this._ExtendedDefinition; set => this._ExtendedDefinition = value; }
        public List<Criteria> SubCriteria { get => this._SubCriteria; set => this._SubCriteria = value; }
        
    }

    /// <summary>
    /// Leaf test reference read from a criterion element; both fields stay null unless the matching
    /// attributes exist.
    /// </summary>
    public class Criterion
    {
        private string _Comment;
        private string _TestRef;

        public Criterion()
        {

        }

        public string Comment { get => this._Comment; set => this._Comment = value; }
        public string TestRef { get => this._TestRef; set => this._TestRef = value; }
    }

    /// <summary>
    /// Reference to another definition, read from an extend_definition element.
    /// </summary>
    public class ExtendedDefinition
    {
        private string _Comment;
        private string _DefinitionRef;

        public ExtendedDefinition() { }

        public string Comment { get => this._Comment; set => this._Comment = value; }
        public string DefinitionRef { get => this._DefinitionRef; set => this._DefinitionRef = value; }
    }
}
