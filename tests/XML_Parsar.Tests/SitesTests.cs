/*
 * Runs both import paths against serve.sh under stubs/oval-sites, which serves tests/data/sites
 * while another command runs. One path is the form's Import button in process; the other is the
 * built executable run with /update under mono in a copied application folder. Each test first
 * seeds a vulnerability with no CVE id. AssertImported then checks the same rows and transaction
 * log either way, differing only in the download address recorded in each log name.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Xml;
using Xunit;

namespace XML_Parsar.Tests
{
    /// <summary>Import and the unattended update, against the OVAL sites' stand-in serving tests/data/sites.</summary>
    public class SitesTests
    {
        /// <summary>
        /// The plain text expected after decrypting the stored VCVLSTRG of the Cisco vulnerability.
        /// </summary>
        const string Cisco = "show running: :ios-only:=:^ip http server@12.4(15)T";

        /// <summary>
        /// Starts serve.sh through bash with the data folder and a command; both paths are quoted,
        /// but the command is not, so it can carry its own arguments. Standard input is redirected
        /// so a caller running cat can close it to end that command.
        /// </summary>
        static Process Serve(string data, string command)
        {
            ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(Files.Repository, "stubs", "oval-sites", "serve.sh") + "\" \"" + data + "\" " + command)
            {
                UseShellExecute = false,
                RedirectStandardInput = true
            };
            return Process.Start(start);
        }

        /// <summary>A vulnerability already in the database, with no CVE id, that the Cisco definition (no ref_id, source CVE) must not be matched to.</summary>
        static void AddOldVulnerability(DataAccess db) =>
            db.ExecuteNonQuery("INSERT INTO VULNR (VCVLNAME, TXVLREFR, VCVLCVER) VALUES ('Old vulnerability', 'OSVDB', '')");

        /// <summary>What both imports write: the two vulnerabilities, the windows definition with its criteria and variable, each statement logged.</summary>
        static void AssertImported(DataAccess db, string downloadPrefix)
        {
            DataTable vulnerabilities = db.ExecuteDataTable("SELECT VCVLNAME, INPRCODE, VCVLSTRG FROM VULNR ORDER BY VCVLNAME");
            // Ordered by name, Cisco sorts before Code and Old comes last, so the seeded row stays
            // third beside the two new ones.
            Assert.Equal("Old vulnerability", vulnerabilities.Rows[2][0]);
            Assert.Equal(new object[] { "Cisco IOS HTTP server denial of service", 3 }, vulnerabilities.Rows[0].ItemArray.Take(2));
            Assert.Equal(Cisco, GlobalDelareration.Crypto.Decrypt(vulnerabilities.Rows[0][2].ToString()));
            Assert.Equal(new object[] { "Code execution in Windows shell", 2 }, vulnerabilities.Rows[1].ItemArray.Take(2));
            Assert.Equal("oval:org.cisecurity:def:1001", db.ExecuteScalar("SELECT DefinitionId FROM Definitions"));
            Assert.Equal(3, (int)db.ExecuteScalar("SELECT COUNT(*) FROM Criteria WHERE Definition_Id = 'oval:org.cisecurity:def:1001'"));
            Assert.Equal("\\System32", db.ExecuteScalar("SELECT Literal_Component FROM CriteriaVariables WHERE Var_ref = 'oval:org.cisecurity:var:1001'"));

            DataTable log = db.ExecuteDataTable("SELECT Name, DefID, Query FROM TransactionLog ORDER BY ID");
            // Seven statements: two vulnerabilities, one definition, three criteria and one
            // variable.
            Assert.Equal(7, log.Rows.Count);
            foreach (DataRow row in log.Rows)
                Assert.StartsWith(downloadPrefix + row["DefID"], row["Name"].ToString());
            Assert.Equal(new[] { "INSERT INTO VULNR", "INSERT INTO VULNR", "INSERT INTO Definitions", "INSERT INTO Criteria", "INSERT INTO Criteria", "INSERT INTO Criteria", "INSERT INTO CriteriaVariables" },
                log.Rows.Cast<DataRow>().Select(row => row["Query"].ToString().Substring(0, row["Query"].ToString().IndexOfAny(new[] { ' ', '(' }, 12))));
        }

        [Fact]
        public void UpdateImportsNewAndModifiedDefinitionsAndRecordsTheDate()
        {
            string app = Files.Temp();
            // These files make up the application folder; Database/OvalDef.sql needs its subfolder
            // created before the copy.
            foreach (string file in new[] { "XML_Parsar.exe", "DevExpress.Stand-in.dll", "EnterpriseLibrary.Data.Stand-in.dll", "updateLog.xml", "Database/OvalDef.sql" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(app, file)));
                File.Copy(Path.Combine(Files.Output, file), Path.Combine(app, file));
            }
            AddOldVulnerability(Files.Database(Path.Combine(app, "Database")));

            using (Process update = Serve(Files.SitesData(), "mono \"" + Path.Combine(app, "XML_Parsar.exe") + "\" /update"))
            {
                // Waits at most 300000 ms, five minutes; WaitForExit returns false on timeout, so
                // the test fails here instead of hanging.
                Assert.True(update.WaitForExit(300000));
                Assert.Equal(0, update.ExitCode);
            }

            AssertImported(Connect(app), "https://oval.cisecurity.org/repository/search/results/download??page=1&definition_id=");
            XmlDocument updateLog = new XmlDocument();
            updateLog.Load(Path.Combine(app, "updateLog.xml"));
            // The update stamps today's date as dd/MM/yyyy in updateLog.xml.
            Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), updateLog.SelectSingleNode("//settings/updatedDate").InnerText);
            string errors = File.ReadAllText(Path.Combine(app, "ErrorLog.txt"));
            Assert.Contains("Successfully imported", errors);
            Assert.DoesNotContain("Error", errors);
        }

        static DataAccess Connect(string app)
        {
            // Attaches the OvalDef.mdf in the copied application's Database folder and opens the
            // connection before returning it.
            DataAccess db = new DataAccess("AttachDbFilename=" + app + "\\Database\\OvalDef.mdf");
            db.Connect();
            return db;
        }

        [Fact]
        public void ImportDownloadsEachListedDefinitionAndSaysSo()
        {
            GlobalDelareration.DBAccess = Files.Database(Files.Temp());
            AddOldVulnerability(GlobalDelareration.DBAccess);
            using (Process sites = Serve(Files.SitesData(), "cat"))
            using (frmOvalParsar form = new frmOvalParsar())
            {
                // Polls up to 150 times at 200 ms, about 30 seconds, until both port 80 and port
                // 443 accept connections.
                for (int wait = 0; wait < 150 && !(Listening(80) && Listening(443)); wait++)
                    System.Threading.Thread.Sleep(200);
                form.Show();
                Assert.Equal(new[] { "1 Import Successfully...", "1 Import Successfully..." }, Ui.Messages(() => Ui.Click(form, "btnImport_Click")));
                // Closing standard input ends cat so serve.sh can stop; the wait is capped at 30
                // seconds.
                sites.StandardInput.Close();
                sites.WaitForExit(30000);
            }
            // The in-process import records the mitre download address, unlike the update's
            // address.
            AssertImported(GlobalDelareration.DBAccess, "http://oval.mitre.org/repository/data/downloads/saveItemXml?id=");
        }

        static bool Listening(int port)
        {
            // A completed connection to loopback means something is listening; a refused one
            // throws SocketException and counts as not listening.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }
    }
}
