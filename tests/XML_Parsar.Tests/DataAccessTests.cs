/*
 * Checks that ExecuteNonQueryWithLog runs a statement on a fresh database and then records it once
 * in TransactionLog, under the file name, definition ID and date taken from GlobalDelareration.
 * The inserted row is read back with ExecuteDataTable and the log count with ExecuteScalar, and
 * the log row's columns are compared in order.
 */
using System;
using System.Data;
using Xunit;

namespace XML_Parsar.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void ExecuteNonQueryWithLogWritesTheRowAndItsLogFoundAgainByItsDate()
        {
            DataAccess db = Files.Database(Files.Temp());
            GlobalDelareration.LogFileName = "http://oval.example/saveItemXml?id=1";
            GlobalDelareration.LogDefinitionID = "oval:org.cisecurity:def:1001";
            GlobalDelareration.LogDate = new DateTime(2026, 12, 1, 9, 30, 15);
            string insert = "INSERT INTO VULNR ([VCVLNAME],[INRLCODE]) VALUES('Shell flaw',2)";

            Assert.Equal(1, db.ExecuteNonQueryWithLog(insert));

            DataTable vulnerability = db.ExecuteDataTable("SELECT [INVLCODE],[INRLCODE] FROM VULNR WHERE VCVLNAME = 'Shell flaw'");
            // The (int) casts work because the SQLite-backed Database returns Int64 values as
            // Int32; the first row of the new VULNR table gets INVLCODE 1.
            Assert.Equal(1, (int)vulnerability.Rows[0][0]);
            Assert.Equal(2, (int)vulnerability.Rows[0][1]);
            Assert.Equal(1, (int)db.ExecuteScalar("SELECT COUNT(*) FROM TransactionLog"));

            // TransDate holds LogDate.ToString() in the current culture, so the test reads the
            // stored text back instead of formatting the date itself, then finds the log row by
            // that exact string.
            string date = db.ExecuteDataTable("SELECT DISTINCT TransDate FROM TransactionLog").Rows[0][0].ToString();
            DataTable log = db.ExecuteDataTable("SELECT ID, DefID, Query, Name FROM TransactionLog WHERE TransDate='" + date + "'");
            Assert.Equal(new object[] { 1, GlobalDelareration.LogDefinitionID, insert, GlobalDelareration.LogFileName }, log.Rows[0].ItemArray);
        }
    }
}
