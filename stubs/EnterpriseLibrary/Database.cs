// Stand-in for Enterprise Library Data and the SQL Server that its connection string names: only the
// Database members that DataAccess calls, running the SQL on SQLite through Mono.Data.Sqlite. The
// database file is the connection string's AttachDbFilename, made from the .sql schema file beside
// it when it is absent. Integers come back as Int32, as SQL Server's int does.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string fileName;

        protected Database(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            fileName = builder["AttachDbFilename"].ToString().Trim().Replace('\\', '/');
            if (!File.Exists(fileName))
            {
                string schema = File.ReadAllText(Path.ChangeExtension(fileName, ".sql"));
                using (DbConnection connection = CreateConnection())
                using (DbCommand command = connection.CreateCommand())
                {
                    connection.Open();
                    command.CommandText = schema;
                    command.ExecuteNonQuery();
                }
            }
        }

        public DbConnection CreateConnection()
        {
            return new SqliteConnection("Data Source=" + fileName);
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return new SqliteCommand(query);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The command type is ignored here and in ExecuteScalar and ExecuteDataSet, so the text
        /// always runs as SQL. Enterprise Library runs it as a stored procedure name when given
        /// CommandType.StoredProcedure.
        /// </summary>
        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(GetSqlStringCommand(commandText));
        }

        public object ExecuteScalar(CommandType commandType, string commandText)
        {
            using (DbConnection connection = CreateConnection())
            using (DbCommand command = GetSqlStringCommand(commandText))
            {
                connection.Open();
                command.Connection = connection;
                object value = command.ExecuteScalar();
                return value is long ? (object)Convert.ToInt32(value) : value;
            }
        }

        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            DataSet dataSet = new DataSet();
            // Only one table is filled, from the first result set; Enterprise Library's
            // ExecuteDataSet adds a table for each result set the command returns.
            DataTable table = dataSet.Tables.Add();
            using (DbConnection connection = CreateConnection())
            using (DbCommand command = GetSqlStringCommand(commandText))
            {
                connection.Open();
                command.Connection = connection;
                using (DbDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        Type type = reader.GetFieldType(i);
                        table.Columns.Add(reader.GetName(i), type == typeof(long) ? typeof(int) : type);
                    }
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                            if (values[i] is long) values[i] = Convert.ToInt32(values[i]);
                        }
                        table.Rows.Add(values);
                    }
                }
            }
            return dataSet;
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString) : base(connectionString) { }
    }
}
