/*
 * The data access that the business classes share: stored procedures of the application database
 * run with the values of a Hashtable whose keys are the procedure's parameter names, or with
 * values in the procedure's order, and plain procedures without parameters. It takes its
 * Database the way the other classes do: the DBConnection entry, then the decrypted
 * ConnectionString setting.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DataAccessLayer
{
    public class DataAccess
    {
        Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");

        public DataAccess()
        {
            string strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
            if (strDecryptedString != string.Empty)
                ResetDatabaseConnection(strDecryptedString);
        }

        public void ResetDatabaseConnection(string strDecryptedString)
        {
            dbCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
        }

        public DbProviderFactory DbProviderFactory
        {
            get { return dbCon.DbProviderFactory; }
        }

        DbCommand ProcedureCommand(string strProcedure, Hashtable htParameters)
        {
            DbCommand dbCmd = dbCon.GetStoredProcCommand(strProcedure);
            dbCmd.CommandTimeout = 0;
            if (htParameters != null)
            {
                foreach (DictionaryEntry entry in htParameters)
                {
                    DbParameter parameter = dbCmd.CreateParameter();
                    parameter.ParameterName = Convert.ToString(entry.Key);
                    parameter.Value = entry.Value ?? DBNull.Value;
                    dbCmd.Parameters.Add(parameter);
                }
            }
            return dbCmd;
        }

        /// <summary>Runs the procedure with the Hashtable's values and returns its result sets.</summary>
        public DataSet GetStoredProcCommand(string strProcedure, Hashtable htParameters)
        {
            return dbCon.ExecuteDataSet(ProcedureCommand(strProcedure, htParameters));
        }

        /// <summary>Runs the procedure with the Hashtable's values for what it changes.</summary>
        public void GetStoredProcCommand(Hashtable htParameters, string strProcedure)
        {
            dbCon.ExecuteNonQuery(ProcedureCommand(strProcedure, htParameters));
        }

        /// <summary>The procedure's command with the values in the procedure's parameter order.</summary>
        public DbCommand GetStoredProcCommand(string strProcedure, params object[] parameterValues)
        {
            return dbCon.GetStoredProcCommand(strProcedure, parameterValues);
        }

        public DataSet ExecuteDataSet(string strProcedure)
        {
            return ExecuteDataSet(strProcedure, null);
        }

        public DataSet ExecuteDataSet(string strProcedure, Hashtable htParameters)
        {
            return GetStoredProcCommand(strProcedure, htParameters);
        }

        public void ExecuteNonQuery(string strProcedure)
        {
            ReturnExecuteNonQuery(strProcedure);
        }

        public void ExecuteNonquery(string strProcedure, Hashtable htParameters)
        {
            GetStoredProcCommand(htParameters, strProcedure);
        }

        /// <summary>Runs the procedure and gives the number of rows it changed.</summary>
        public int ReturnExecuteNonQuery(string strProcedure)
        {
            return dbCon.ExecuteNonQuery(ProcedureCommand(strProcedure, null));
        }

        public int ExecuteScaler(string strProcedure)
        {
            return ExecuteScaler(strProcedure, null);
        }

        /// <summary>The first cell of the procedure's result as a number; no row gives 0.</summary>
        public int ExecuteScaler(string strProcedure, Hashtable htParameters)
        {
            return Convert.ToInt32(ExecuteScalar(ProcedureCommand(strProcedure, htParameters)));
        }

        public object ExecuteScalar(DbCommand dbCmd)
        {
            return dbCon.ExecuteScalar(dbCmd);
        }

        /// <summary>
        /// Runs a script of tables and triggers on a device database, batch by batch, the batches
        /// being parted by lines that hold only GO.
        /// </summary>
        public void ExecuteTriggerAndTableScript(string strScript, string strConnectionString)
        {
            Database dbDevice = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strConnectionString);
            foreach (string strBatch in Regex.Split(strScript, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (strBatch.Trim() != string.Empty)
                    dbDevice.ExecuteNonQuery(dbDevice.GetSqlStringCommand(strBatch));
            }
        }
    }
}
