/*
 * Tests the script generator form end to end. Statements are first logged with a file name, date
 * and definition id. Get Data then refuses to run until both a file name and a date are chosen,
 * and fills the grid with that file's statements for that date. The definition list narrows the
 * grid, and Export writes the update script.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace XML_Parsar.Tests
{
    public class ScriptGeneratorTests
    {
        /// <summary>
        /// Sets the three global log fields before running the statement, so the logged row is
        /// tagged with this file, date and definition; the grid filtering asserted below depends on
        /// those tags.
        /// </summary>
        static void Log(DataAccess db, string file, DateTime date, string definition, string query)
        {
            GlobalDelareration.LogFileName = file;
            GlobalDelareration.LogDate = date;
            GlobalDelareration.LogDefinitionID = definition;
            db.ExecuteNonQueryWithLog(query);
        }

        [Fact]
        public void GetDataAsksForFilenameAndDateThenFillsTheGridByDefinitionAndExportWritesTheScript()
        {
            DataAccess db = Files.Database(Path.Combine(Files.Output, "Database"));
            // The two times are a day apart, so the statement logged at the second time shows that
            // the date filter leaves it out.
            DateTime first = new DateTime(2026, 12, 1, 9, 0, 0), second = new DateTime(2026, 12, 2, 9, 0, 0);
            Log(db, "a.xml", first, "def:1", "DELETE FROM APDET WHERE INVLCODE = 1");
            Log(db, "a.xml", first, "def:2", "DELETE FROM APDET WHERE INVLCODE = 2");
            Log(db, "a.xml", first, "def:1", "DELETE FROM APDET WHERE INVLCODE = 3");
            Log(db, "a.xml", second, "def:1", "DELETE FROM APDET WHERE INVLCODE = 4");

            using (frmScriptGenerator form = new frmScriptGenerator())
            {
                form.Show();
                ComboBoxEdit filename = Ui.Field<ComboBoxEdit>(form, "cmbFilename"), date = Ui.Field<ComboBoxEdit>(form, "cmbDate");
                DataGridView grid = Ui.Field<DataGridView>(form, "grdData");
                Assert.Equal(new[] { "Must Select the Filename First.." }, Ui.Messages(() => Ui.Click(form, "btnGetData_Click")));
                filename.SelectedItem = "a.xml";
                Assert.Equal(new[] { "Must Select the Date First.." }, Ui.Messages(() => Ui.Click(form, "btnGetData_Click")));
                Assert.Equal(0, grid.Rows.Count);

                // The date list holds each log time as DateTime.ToString() gives it, so the same
                // format selects it.
                date.SelectedItem = first.ToString();
                Ui.Click(form, "btnGetData_Click");
                // Only the three statements logged for a.xml at the first time appear, in logging
                // order, so the third row is INVLCODE 3; INVLCODE 4 at the second time is
                // excluded.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("DELETE FROM APDET WHERE INVLCODE = 3", grid.Rows[2].Cells[2].Value);

                ComboBoxEdit definition = Ui.Field<ComboBoxEdit>(form, "cmbDefinitionID");
                // The list is All plus each distinct definition once, though def:1 was logged
                // twice; choosing def:2 refilters the grid without another click.
                Assert.Equal(new object[] { "All", "def:1", "def:2" }, definition.Properties.Items.Cast<object>());
                definition.SelectedItem = "def:2";
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("DELETE FROM APDET WHERE INVLCODE = 2", grid.Rows[0].Cells[2].Value);

                string script = Path.Combine(Files.Temp(), "updater.txt");
                Assert.Equal(new[] { "Script Generated Successfully." }, Ui.Messages(() => Ui.Click(form, "btnExportforUpdater_Click"), script));
                string[] rows = { " DELETE FROM APDET WHERE INVLCODE = 1", " DELETE FROM APDET WHERE INVLCODE = 2", " DELETE FROM APDET WHERE INVLCODE = 3" };
                // The script holds all three statements for the chosen file and date, not just the
                // def:2 row on screen: a count line and a blank, then each statement with a
                // leading space followed by two blanks, BREAK and two blanks, then END, 21 lines
                // in all.
                Assert.Equal(new[] { "3", "" }.Concat(rows.SelectMany(row => new[] { row, "", "", "BREAK", "", "" })).Concat(new[] { "END" }), File.ReadAllLines(script));
                Assert.Equal(3, Ui.Field<ProgressBarControl>(form, "pgProgress").Position);
            }
        }
    }
}
