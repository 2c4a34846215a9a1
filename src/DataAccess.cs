using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace XML_Parsar
{
    /// <summary>
    /// Runs the program's SQL on the database that the connection string names.
    /// </summary>
    public class DataAccess
    {
        private string ConnectionString;
        private Database DB;

        public DataAccess(string ConnectionString)
        {
            this.ConnectionString = ConnectionString;
        }

        public void Connect()
        {
            DB = new SqlDatabase(ConnectionString);
        }

        public DataTable ExecuteDataTable(string Query)
        {
            return DB.ExecuteDataSet(CommandType.Text, Query).Tables[0];
        }

        public object ExecuteScalar(string Query)
        {
            return DB.ExecuteScalar(CommandType.Text, Query);
        }

        public int ExecuteNonQuery(string Query)
        {
            return DB.ExecuteNonQuery(CommandType.Text, Query);
        }

        /// <summary>
        /// Runs the statement, then logs it in TransactionLog under the file, definition and date
        /// that GlobalDelareration holds, for the Script Generator.
        /// </summary>
        public int ExecuteNonQueryWithLog(string Query)
        {
            int Result = ExecuteNonQuery(Query);
            DbCommand LogCommand = DB.GetSqlStringCommand("INSERT INTO TransactionLog (Name, DefID, Query, TransDate) VALUES (@Name, @DefID, @Query, @TransDate)");
            DB.AddInParameter(LogCommand, "@Name", DbType.String, GlobalDelareration.LogFileName);
            DB.AddInParameter(LogCommand, "@DefID", DbType.String, GlobalDelareration.LogDefinitionID);
            DB.AddInParameter(LogCommand, "@Query", DbType.String, Query);
            DB.AddInParameter(LogCommand, "@TransDate", DbType.String, GlobalDelareration.LogDate.ToString());
            DB.ExecuteNonQuery(LogCommand);
            return Result;
        }
    }
}
