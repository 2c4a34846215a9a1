/*
 * Drives the XML reader form directly. Loading tree.xml builds the tree view, and Show prints the
 * selected node's subtree or asks for a node when none is chosen.
 */
using System.Windows.Forms;
using Xunit;

namespace XML_Parsar.Tests
{
    public class XmlReaderTests
    {
        [Fact]
        public void BrowseShowsTheTreeAndShowListsTheSelectedNode()
        {
            using (frmXmlReader form = new frmXmlReader())
            {
                Ui.Call(form, "LoadXmlNodes", Files.Data("tree.xml"));
                TreeView tree = Ui.Field<TreeView>(form, "tvwXmlNodes");
                ProgressBar bar = Ui.Field<ProgressBar>(form, "pgbProgress");
                TreeNode root = tree.Nodes[0];
                Assert.Equal("catalog", root.Text);
                // Attributes become name=value nodes placed ahead of the child elements.
                Assert.Equal(new[] { "lang=en", "book" }, new[] { root.Nodes[0].Text, root.Nodes[1].Text });
                Assert.Equal(new[] { "id=b1", "title" }, new[] { root.Nodes[1].Nodes[0].Text, root.Nodes[1].Nodes[1].Text });
                Assert.Equal("OVAL", root.Nodes[1].Nodes[1].Nodes[0].Text);
                // The comment and the CDATA section after the title each get their own empty node.
                Assert.Equal(4, root.Nodes[1].Nodes.Count);
                // Loading fills the progress bar to its maximum.
                Assert.Equal(bar.Maximum, bar.Value);

                tree.SelectedNode = root.Nodes[1];
                Ui.Click(form, "btnShow_Click");
                // Show lists the selected node and its descendants depth first, one per line, and
                // the comment and CDATA nodes give the two empty lines; carriage returns are
                // dropped so line endings don't matter.
                Assert.Equal("book\nid=b1\ntitle\nOVAL\n\n\n", Ui.Field<RichTextBox>(form, "rtbData").Text.Replace("\r", ""));
            }
        }

        [Fact]
        public void ShowWithNoNodeSelectedAsksForOne()
        {
            using (frmXmlReader form = new frmXmlReader())
            {
                Assert.Equal(new[] { "Select Node First" }, Ui.Messages(() => Ui.Click(form, "btnShow_Click")));
            }
        }
    }
}
