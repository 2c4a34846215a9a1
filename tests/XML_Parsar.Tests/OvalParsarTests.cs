/*
 * Drives frmOvalParsar through reflection. The tests cover its private LoadXml, Cisco
 * identification-string generation, loading a file through the file dialog, the product,
 * definition and navigation controls, Update, and the day-range list read from updateLog.xml. Each
 * test makes its own form. The window test first gives GlobalDelareration a fresh database with
 * two profile rows.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using Xunit;

namespace XML_Parsar.Tests
{
    public class OvalParsarTests
    {
        /// <summary>
        /// LoadXml takes the document's text rather than a path and returns whether the document
        /// loaded.
        /// </summary>
        static bool Load(frmOvalParsar form, string file) => (bool)Ui.Call(form, "LoadXml", File.ReadAllText(Files.Data(file)));

        [Fact]
        public void LoadXmlFillsTheDefinitionItsCriteriaAndTheVariable()
        {
            using (frmOvalParsar form = new frmOvalParsar())
            {
                Assert.True(Load(form, "sites/windows-1001.xml"));
                OvalDefinition def = Ui.Field<Dictionary<string, OvalDefinition>>(form, "Definitions")["oval:org.cisecurity:def:1001"];
                Assert.Equal("Code execution in Windows shell", def.Title);
                Assert.Equal("vulnerability", def.Class);
                Assert.Equal("Microsoft Windows 10", def.Platform);
                Assert.Equal("CVE-2026-1001", def.RefCode);
                Assert.Equal(2, def.ProductCode);
                Assert.Equal("AND", def.Criteria[0].Operator);
                Assert.Equal("oval:org.cisecurity:tst:1001", def.Criteria[0].Criterion[0].TestRef);

                // Definitions and Variables are the form's dictionaries keyed by OVAL id. The
                // variable's LiteralComponent comes from its literal_component child through
                // OvalVariable's recursive import.
                OvalVariable variable = Ui.Field<Dictionary<string, OvalVariable>>(form, "Variables")["oval:org.cisecurity:var:1001"];
                Assert.Equal("System32 folder", variable.Comment);
                Assert.Equal("string", variable.DataType);
                Assert.Equal("value", variable.ItemField);
                Assert.Equal("oval:org.cisecurity:obj:1002", variable.ObjectRef);
                Assert.Equal("\\System32", variable.LiteralComponent);
            }
        }

        [Fact]
        public void CiscoIdentificationStringDecryptsToItsParts()
        {
            using (frmOvalParsar form = new frmOvalParsar())
            {
                Assert.True(Load(form, "sites/ios-2002.xml"));
                // GenerateCiscoIdentificationString fills IdentificationString with ciphertext
                // from GlobalDelareration.Crypto, so the test checks the value by decrypting it.
                Ui.Call(form, "GenerateCiscoIdentificationString");
                OvalDefinition def = Ui.Field<Dictionary<string, OvalDefinition>>(form, "Definitions")["oval:org.cisecurity:def:2002"];
                Assert.NotEqual("", def.IdentificationString);
                Assert.Equal("show running: :ios-only:=:^ip http server@12.4(15)T", GlobalDelareration.Crypto.Decrypt(def.IdentificationString));
                // Dropping the first four characters damages the ciphertext, and Decrypt then
                // returns null instead of throwing.
                Assert.Null(GlobalDelareration.Crypto.Decrypt(def.IdentificationString.Substring(4)));
            }
        }

        [Fact]
        public void TheWindowListsBrowsesAndUpdatesDefinitions()
        {
            GlobalDelareration.DBAccess = Files.Database(Files.Temp());
            // Profiles 5 and 6 share the value 2 but differ in the last column. Only profile 5
            // shows in lstDefaultProfiles later, so the 'Y' row is left out.
            GlobalDelareration.DBAccess.ExecuteNonQuery("INSERT INTO AUPRF VALUES (5, 'Workstations', 2, 'N'), (6, 'Custom', 2, 'Y')");
            using (frmOvalParsar form = new frmOvalParsar())
            {
                form.Show();
                ComboBoxEdit product = Ui.Field<ComboBoxEdit>(form, "cmbProduct");
                Assert.Equal(new[] { "1-Windows", "2-Oracle", "3-SQL", "4-Cisco", "99-Others" }, product.Properties.Items.Cast<string>());
                Assert.Contains("1-Windows vendor", Ui.Field<ComboBoxEdit>(form, "cmbVender").Properties.Items.Cast<string>());
                Assert.Contains("9-Windows identification", Ui.Field<ComboBoxEdit>(form, "cmbIdenficationType").Properties.Items.Cast<string>());

                XmlDocument file = new XmlDocument();
                file.Load(Files.Data("sites/windows-1001.xml"));
                XmlDocument extend = new XmlDocument();
                extend.Load(Files.Data("windows-1003.xml"));
                // The saved file holds definition 1001, definition 1003 appended from another
                // file, and a copy of 1003 renamed to 1004 whose "windows" attribute values read
                // "unix".
                file.DocumentElement["definitions"].AppendChild(file.ImportNode(extend.DocumentElement["definitions"].FirstChild, true));
                extend.LoadXml(extend.OuterXml.Replace("def:1003", "def:1004").Replace("\"windows\"", "\"unix\""));
                file.DocumentElement["definitions"].AppendChild(file.ImportNode(extend.DocumentElement["definitions"].FirstChild, true));
                string windows = Path.Combine(Files.Temp(), "windows.xml");
                file.Save(windows);
                // Loading goes through the file-path button handler; Ui.Messages answers its open
                // dialog with the built path and closes any box the handler shows.
                Ui.Messages(() => Ui.Call(form, "txtFilePath_ButtonClick", null, null), windows);
                Assert.Equal(windows, Ui.Field<ButtonEdit>(form, "txtFilePath").Text);
                Assert.Contains("Oracle Definitions: 2", Ui.Field<LabelControl>(form, "lblSummary").Text);

                product.SelectedItem = "2-Oracle";
                ComboBoxEdit definitions = Ui.Field<ComboBoxEdit>(form, "cmbDefinitionsID");
                // Under 2-Oracle, the list shows 1001 and 1003 but not the renamed 1004, and the
                // fields below hold the first of them.
                Assert.Equal(new[] { "oval:org.cisecurity:def:1001", "oval:org.cisecurity:def:1003" }, definitions.Properties.Items.Cast<string>());
                Assert.Equal(new[] { "5-Workstations" }, Ui.Field<ListBoxControl>(form, "lstDefaultProfiles").Items.Cast<string>());
                Assert.Equal("Code execution in Windows shell", Ui.Field<TextEdit>(form, "txtDefName").Text);
                Assert.Equal("Microsoft Windows 10", Ui.Field<TextEdit>(form, "txtVersion").Text);
                Assert.Equal("1-Windows vendor", Ui.Field<ComboBoxEdit>(form, "cmbVender").SelectedItem);
                Assert.Equal(3, Ui.Field<DataTable>(form, "CritTab").Rows.Count);
                DataRow variable = Ui.Field<DataTable>(form, "CritVarTab").Rows[0];
                Assert.Equal("HKEY_LOCAL_MACHINE:SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", variable["RegistryPath"]);

                // Index 4 is the fifth tab page. With it shown, selecting a criteria node fills
                // txtCriteriaResult with that test's fields and its variable's literal value.
                Ui.Field<DevExpress.XtraTab.XtraTabControl>(form, "tbcDefInfo").SelectedTabPageIndex = 4;
                TreeView criteria = Ui.Field<TreeView>(form, "tvwCriteria");
                criteria.SelectedNode = criteria.Nodes[0].Nodes[2].Nodes[1];
                string result = Ui.Field<MemoEdit>(form, "txtCriteriaResult").Text;
                Assert.Contains("=>FILE TEST", result);
                Assert.Contains("HIVE=HKEY_LOCAL_MACHINE", result);
                Assert.Contains("LiteralComponent=\\System32", result);
                Assert.Contains("Filename=shell32.dll", result);
                Assert.Contains("Version=10.0.1", result);

                Ui.Click(form, "btnNext_Click");
                Assert.Equal("Windows 10 is installed", Ui.Field<TextEdit>(form, "txtDefName").Text);
                // The counter reads position over count: the second of the two listed definitions.
                Assert.Equal("2 / 2", Ui.Field<LabelControl>(form, "lblNavCounter").Text);
                Ui.Click(form, "btnNext_Click");
                // Next on the last definition keeps index 1 rather than moving past the list.
                Assert.Equal(1, definitions.SelectedIndex);
                Ui.Click(form, "btnPrevious_Click");
                Assert.Equal("Code execution in Windows shell", Ui.Field<TextEdit>(form, "txtDefName").Text);

                Ui.Field<MemoEdit>(form, "txtSummary").Text = "Edited summary";
                Ui.Click(form, "btnUpdate_Click");
                OvalDefinition def = Ui.Field<Dictionary<string, OvalDefinition>>(form, "Definitions")["oval:org.cisecurity:def:1001"];
                Assert.Equal("Edited summary", def.Summary);
                // Vendor 1 comes from the selected "1-Windows vendor" item.
                Assert.Equal(1, def.Vendor);

                // Another family's definition: its vendor and identification type are in no list, and Update keeps them.
                product.SelectedItem = "99-Others";
                // Under 99-Others, the definition that Update writes to is the renamed 1004.
                Ui.Click(form, "btnUpdate_Click");
                OvalDefinition other = Ui.Field<Dictionary<string, OvalDefinition>>(form, "Definitions")["oval:org.cisecurity:def:1004"];
                Assert.Equal(new[] { -1, 0, 2 }, new[] { other.Vendor, other.IdentificationType, other.RiskLevel });

                // The test loads the Cisco sample into the same form, then chooses 3-SQL, which
                // shows the decrypted identification string in its own memo.
                Ui.Messages(() => Ui.Call(form, "txtFilePath_ButtonClick", null, null), Files.Data("sites/ios-2002.xml"));
                product.SelectedItem = "3-SQL";
                Assert.Equal("show running: :ios-only:=:^ip http server@12.4(15)T", Ui.Field<MemoEdit>(form, "txtIdenficationStringDecrupt").Text);
            }
        }

        [Fact]
        public void LoadXmlOfABrokenDocumentSaysSoAndFails()
        {
            using (frmOvalParsar form = new frmOvalParsar())
            {
                bool loaded = true;
                // The unclosed elements make the XML parse fail; LoadXml reports this in one
                // message box and returns false.
                List<string> messages = Ui.Messages(() => loaded = (bool)Ui.Call(form, "LoadXml", "<oval_definitions><definitions>"));
                Assert.False(loaded);
                Assert.StartsWith("Error Occured During Loading XML File :", Assert.Single(messages));
            }
        }

        [Fact]
        public void DayRangesFollowTheLastUpdatedDate()
        {
            string updateLog = Path.Combine(Files.Output, "updateLog.xml");
            // The shipped updateLog.xml is saved here and written back in finally, since each case
            // below overwrites it.
            string shipped = File.ReadAllText(updateLog);
            try
            {
                using (frmOvalParsar form = new frmOvalParsar())
                {
                    List<string> Ranges(string updated)
                    {
                        // Each case rewrites updatedDate and then calls nooFdayslist, whose result
                        // follows the new file content.
                        File.WriteAllText(updateLog, "<settings><updatedDate>" + updated + "</updatedDate></settings>");
                        return (List<string>)Ui.Call(form, "nooFdayslist");
                    }
                    string DaysAgo(int days) => System.DateTime.Now.AddDays(-days).ToString("dd/MM/yyyy");

                    // NULL and a date 200 days back both give all three ranges. A date 45 days
                    // back gives only 30-60, today gives last2, and ten days back gives last14.
                    Assert.Equal(new[] { "30-60", "60-90", "90-120" }, Ranges("NULL"));
                    Assert.Equal(new[] { "last2" }, Ranges(DaysAgo(0)));
                    Assert.Equal(new[] { "last14" }, Ranges(DaysAgo(10)));
                    Assert.Equal(new[] { "30-60" }, Ranges(DaysAgo(45)));
                    Assert.Equal(new[] { "30-60", "60-90", "90-120" }, Ranges(DaysAgo(200)));
                    // A year-first date gives an empty list.
                    Assert.Empty(Ranges("2026-12-01"));
                    System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    // Under de-DE, the "/" in DaysAgo's format becomes that culture's "."
                    // separator, so the file holds a dotted date, and it still reads as ten days
                    // back.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    try { Assert.Equal(new[] { "last14" }, Ranges(DaysAgo(10))); }
                    finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
                    // The error file holds the method's error message after the cases above; the
                    // assertion does not tie it to a particular case.
                    Assert.Contains("Error in noOfdaylist Method", File.ReadAllText(Program.ErrorFilePath));
                }
            }
            finally
            {
                File.WriteAllText(updateLog, shipped);
            }
        }
    }
}
