/*
 * Shows a chosen XML file as a tree and prints a selected branch as indented text. Browsing loads
 * the file into tvwXmlNodes, where each element becomes a node named after the element, holding
 * name=value nodes for its attributes followed by its child elements and text. Show then walks the
 * selected tree node, not the XML, and writes each descendant's text to rtbData. Both operations
 * size pgbProgress as they go: Maximum starts at 30 and grows by each child count as it is
 * discovered, Value rises by one per processed item, and Value is set to Maximum at the end.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace XML_Parsar
{
    public partial class frmXmlReader : Form
    {
        public frmXmlReader()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Xml File (*.xml)|*.xml";
            openFileDialog.FilterIndex = 1;
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The tree and text box are cleared first so only the newly chosen file is shown.
                txtFilePath.Text = openFileDialog.FileName;
                rtbData.Text = "";
                tvwXmlNodes.Nodes.Clear();
                LoadXmlNodes(txtFilePath.Text);                
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
        }

        private void LoadXmlNodes(string Filename)
        {
            pgbProgress.Maximum = 30;
            pgbProgress.Value = 0;
            XmlDocument doc = new XmlDocument();
            doc.Load(Filename);
            // The root element's attributes are added to the tree but not counted in the progress
            // maximum.
            TreeNode rootNode = new TreeNode(doc.DocumentElement.Name);
            if (doc.DocumentElement.Attributes != null)
                AddAttributes(rootNode, doc.DocumentElement);

            pgbProgress.Maximum += doc.DocumentElement.ChildNodes.Count;
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {                
                TreeNode treeNode = new TreeNode(node.Name);
                if (node.Attributes != null && node.Attributes.Count > 0)
                {
                    pgbProgress.Maximum += node.Attributes.Count;
                    AddAttributes(treeNode, node);
                }
                if (node.HasChildNodes)
                {
                    pgbProgress.Maximum += node.ChildNodes.Count;
                    AddNode(treeNode, node);
                }
                rootNode.Nodes.Add(treeNode);
                pgbProgress.Value += 1;
            }
            tvwXmlNodes.Nodes.Add(rootNode);
            pgbProgress.Value = pgbProgress.Maximum;    
        }        

        /// <summary>
        /// Adds one tree node per XML child of xmlNode, recursing into child elements so the whole
        /// subtree is copied.
        /// </summary>
        private void AddNode(TreeNode treeNode, XmlNode xmlNode)
        {
            foreach (XmlNode item in xmlNode)
            {
                // Node types other than text and element leave this empty, so a comment or CDATA
                // child adds an empty tree node.
                TreeNode node = new TreeNode();
                switch (item.NodeType)
                {
                    case XmlNodeType.Text:
                        node = new TreeNode(item.Value);
                        break;                        
                    case XmlNodeType.Element:
                        node = new TreeNode(item.Name);
                        if (item.Attributes != null)
                        {
                            pgbProgress.Maximum += item.Attributes.Count;
                            AddAttributes(node, item);
                        }

                        if (item.HasChildNodes)
                        {
                            pgbProgress.Maximum += item.ChildNodes.Count;
                            AddNode(node, item);
                        }
                        break;
                }
                treeNode.Nodes.Add(node);
                pgbProgress.Value += 1;
            }
        }

        /// <summary>
        /// Adds each attribute as a leaf child "name=value", so attributes and child elements sit
        /// side by side under one tree node.
        /// </summary>
        private void AddAttributes(TreeNode treeNode, XmlNode xmlNode)
        {
            if (xmlNode.Attributes.Count > 0)
            {
                foreach (XmlAttribute node in xmlNode.Attributes)
                    treeNode.Nodes.Add(node.Name + "=" + node.Value);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            if(tvwXmlNodes.SelectedNode != null)
            {
                pgbProgress.Maximum = 30;
                pgbProgress.Value = 0;
                // Starts the text afresh with the selected node's own text, then lists its direct
                // children unindented.
                rtbData.Text = tvwXmlNodes.SelectedNode.Text + Environment.NewLine;
                if (tvwXmlNodes.SelectedNode.Nodes.Count > 0)
                {
                    pgbProgress.Maximum += tvwXmlNodes.SelectedNode.Nodes.Count;
                    foreach (TreeNode tNode in tvwXmlNodes.SelectedNode.Nodes)
                    {
                        rtbData.Text += tNode.Text + Environment.NewLine;
                        if (tNode.Nodes.Count > 0)
                        {
                            pgbProgress.Maximum += tNode.Nodes.Count;
                            // Passing -1 makes grandchildren of the selection print with zero
                            // spaces, the same as its children. Each further level adds one space,
                            // so a great-grandchild gets one space.
                            ShowNodesData(tNode, -1);
                        }
                        pgbProgress.Value += 1;
                    }
                }
                pgbProgress.Value = pgbProgress.Maximum;  
            }
            else
            {
                MessageBox.Show("Select Node First");
            }
        }

        /// <summary>
        /// Increments SpaceCount before the loop so every child of tNode is indented one space more
        /// than the caller's level.
        /// </summary>
        private void ShowNodesData(TreeNode tNode, int SpaceCount)
        {
            SpaceCount += 1;
            foreach (TreeNode childNode in tNode.Nodes)
            {
                rtbData.Text += RepeatChr(' ',SpaceCount) + childNode.Text + Environment.NewLine;
                if (childNode.Nodes.Count > 0)
                {
                    pgbProgress.Maximum += childNode.Nodes.Count;
                    ShowNodesData(childNode, SpaceCount);
                }
                pgbProgress.Value += 1;
            }
        }

        /// <summary>
        /// Returns c repeated count times; a count of zero or less gives an empty string.
        /// </summary>
        private string RepeatChr(char c, int count)
        {
            string result = "";
            for (int i = 1; i <= count; i++)
                result += c;
            return result;
        }
    }
}
