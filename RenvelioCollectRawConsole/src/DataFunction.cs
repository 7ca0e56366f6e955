/*
 * Database access of the raw-data collection. The application database (SQL Server) is reached
 * through SqlClient with the decrypted ConnectionString setting; each call opens its own
 * connection, runs one stored procedure with the parameters it is given and closes it again.
 * A device database is named by the connection string handed to InitializeRDBMSConnection: one
 * with a Provider is an Access file through OLE DB, one with a Host is PostgreSQL, one with a Uid
 * or a Port is MySQL/MariaDB, and any other is SQL Server. Errors go back to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using Npgsql;

namespace ResultCollection_Console
{
    class DataFunction
    {
        string strDecryptedString = string.Empty;
        /// <summary>
        /// Connection string of the device database. InitializeRDBMSConnection sets it and every
        /// device call reads it, so each call uses the string set last.
        /// </summary>
        string strRDBMSConnectionString = string.Empty;

        public DataFunction()
        {
            strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
        }

        #region application database
        /// <summary>
        /// Returns a command whose connection is already open. The caller owns both and must
        /// dispose them, as RunProcedure does.
        /// </summary>
        SqlCommand ProcedureCommand(SqlParameter[] sqlParam, string strProcedure)
        {
            SqlCommand cmd = new SqlCommand(strProcedure, new SqlConnection(strDecryptedString));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 0;
            cmd.Parameters.AddRange(sqlParam);
            cmd.Connection.Open();
            return cmd;
        }

        /// <summary>
        /// Runs one callback on an open procedure command, then disposes the connection and the
        /// command, even when the callback throws.
        /// </summary>
        object RunProcedure(SqlParameter[] sqlParam, string strProcedure, Func<SqlCommand, object> run)
        {
            using (SqlCommand cmd = ProcedureCommand(sqlParam, strProcedure))
            {
                try
                {
                    return run(cmd);
                }
                finally
                {
                    cmd.Connection.Dispose();
                    // Clearing detaches the caller's SqlParameter objects, each of which may
                    // belong to only one parameter collection at a time, so the same array can be
                    // passed again.
                    cmd.Parameters.Clear();
                }
            }
        }

        public void ExecuteQueryUsingParameter(SqlParameter[] sqlParam, string strProcedure)
        {
            RunProcedure(sqlParam, strProcedure, cmd => cmd.ExecuteNonQuery());
        }

        public DataTable GettingDatasetUsingParameter(SqlParameter[] sqlParam, string strProcedure)
        {
            // Load reads every row before RunProcedure closes the connection, and the table is
            // named after the procedure.
            return (DataTable)RunProcedure(sqlParam, strProcedure, cmd => Load(cmd, strProcedure));
        }

        public string GettingScalarValueUsingParameter(SqlParameter[] sqlParam, string strProcedure)
        {
            return Convert.ToString(RunProcedure(sqlParam, strProcedure, cmd => cmd.ExecuteScalar()));
        }

        public int GettingIntScalarValueUsingParameter(SqlParameter[] sqlParam, string strProcedure)
        {
            // No row gives 0, while a DBNull value makes Convert.ToInt32 throw.
            return Convert.ToInt32(RunProcedure(sqlParam, strProcedure, cmd => cmd.ExecuteScalar()));
        }
        #endregion

        #region device database
        public void InitializeRDBMSConnection(string strConnectionString)
        {
            strRDBMSConnectionString = strConnectionString;
        }

        DbConnection RDBMSConnection()
        {
            // Keys are matched without regard to case and tested in this order. A string with both
            // Host and Port therefore opens PostgreSQL, and a Provider key selects OLE DB whatever
            // else the string holds. A string that is not made of key=value pairs makes the
            // builder throw.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = strRDBMSConnectionString;
            DbConnection conn;
            if (builder.ContainsKey("Provider"))
                conn = new OleDbConnection(strRDBMSConnectionString);
            else if (builder.ContainsKey("Host"))
                conn = new NpgsqlConnection(strRDBMSConnectionString);
            else if (builder.ContainsKey("Uid") || builder.ContainsKey("Port"))
                conn = new MySqlConnection(strRDBMSConnectionString);
            else
                conn = new SqlConnection(strRDBMSConnectionString);
            conn.Open();
            return conn;
        }

        object RunRDBMS(string strSql, CommandType type, Func<DbCommand, object> run)
        {
            using (DbConnection conn = RDBMSConnection())
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = strSql;
                cmd.CommandType = type;
                cmd.CommandTimeout = 0;
                return run(cmd);
            }
        }

        public DataTable rdbmsExecuteQuery(string strSql, string strTableName)
        {
            return (DataTable)RunRDBMS(strSql, CommandType.Text, cmd => Load(cmd, strTableName));
        }

        public void rdbmsExecuteNonQuery(string strSql)
        {
            RunRDBMS(strSql, CommandType.Text, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// Only the name and value are copied to the provider's own parameters, so the OLE DB
        /// types, sizes and directions the caller set are not carried over.
        /// </summary>
        public void ExecuteQueryUsingParameterRDBMS(OleDbParameter[] oleParam, string strProcedure)
        {
            RunRDBMS(strProcedure, CommandType.StoredProcedure, cmd =>
            {
                foreach (OleDbParameter oleParameter in oleParam)
                {
                    DbParameter param = cmd.CreateParameter();
                    param.ParameterName = oleParameter.ParameterName;
                    param.Value = oleParameter.Value;
                    cmd.Parameters.Add(param);
                }
                return cmd.ExecuteNonQuery();
            });
        }
        #endregion

        /// <summary>
        /// Reads the whole result into a named table. The reader is disposed here, but the
        /// connection stays with the caller.
        /// </summary>
        static DataTable Load(DbCommand cmd, string strTableName)
        {
            DataTable dt = new DataTable(strTableName);
            using (DbDataReader reader = cmd.ExecuteReader())
                dt.Load(reader);
            return dt;
        }
    }
}
