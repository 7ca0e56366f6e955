/*
 * Handles every database access used by the processing run: plain SQL queries and commands, stored
 * procedures with or without OLE DB parameters, and single-value reads as int or string. It also
 * logs errors to a table or to the Windows event log. Each method builds a new OleDbConnection
 * from strDecryptedString, stores it in connClass, opens it and runs one command with no timeout.
 * It then closes the connection in a finally block, so nothing stays open between calls.
 * Parameters are bound by position, as OLE DB does for stored procedures, and database errors are
 * rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;

namespace RenvelioDataProcess
{
    class DataFunction
    {
        /// <summary>
        /// Holds only the connection of the call in progress; each method replaces it, so calls on
        /// one instance must not overlap.
        /// </summary>
        OleDbConnection connClass;
        string strDecryptedString = string.Empty;

        /// <summary>
        /// Fills strDecryptedString once; every later method builds its connection from that text.
        /// </summary>
        public DataFunction()
        {
            strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
            
        }

        /// <summary>
        /// Opens only a closed connection and leaves one in any other state as it is.
        /// </summary>
        public void OpenCon(OleDbConnection ConnOpen)
        {
            if (ConnOpen.State == System.Data.ConnectionState.Closed)
            {
                ConnOpen.Open();
            }
        }
        /// <summary>
        /// Closes and disposes only an open connection; a connection in any other state is left
        /// untouched.
        /// </summary>
        public void CloseCon(OleDbConnection ConnClose)
        {
            if (ConnClose.State == System.Data.ConnectionState.Open)
            {
                ConnClose.Close();
                ConnClose.Dispose();
            }
        }

        #region SQL Queries
        /// <summary>
        /// Runs a SELECT text and returns its first result table renamed to tableName. The adapter
        /// opens and closes the connection itself around Fill, and a CommandTimeout of 0 lets the
        /// query run without limit.
        /// </summary>
        public DataTable ExeQuery(string sqlQuery, string tableName)
        {
            try
            {
                connClass = new OleDbConnection(strDecryptedString);
                OleDbDataAdapter ad = new OleDbDataAdapter(sqlQuery, connClass);
                DataSet ds = new DataSet();
                ad.SelectCommand.CommandTimeout = 0;
                ad.Fill(ds, tableName);
                ds.Tables[0].TableName = tableName;
                ad.Dispose();
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseCon(connClass);
            }
        }
       
        /// <summary>
        /// Runs a non-query SQL text with no time limit and discards the affected-row count.
        /// </summary>
        public void Execute_Non_Query(string sqlQuery)
        {
            connClass = new OleDbConnection(strDecryptedString);
            OleDbCommand cmd = connClass.CreateCommand();
            cmd.Connection = connClass;
            cmd.CommandText = sqlQuery;
            cmd.CommandTimeout = 0;
            OpenCon(connClass);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseCon(connClass);
                cmd.Dispose();
            }
        }
        #endregion

        #region stored procedures
        /// <summary>
        /// Executes a stored procedure that takes parameters and returns no result. OLE DB binds
        /// the parameters by their order in paramCol, not by name, so the array must follow the
        /// procedure's parameter order.
        /// </summary>
        public void SP_Execute(OleDbParameter[] paramCol, string strCmd)
        {
            connClass = new OleDbConnection(strDecryptedString);
            OleDbCommand cmd = connClass.CreateCommand();
            cmd.Connection = connClass;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = strCmd;
            cmd.Parameters.AddRange(paramCol);
            cmd.CommandTimeout = 0;
            OpenCon(connClass);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseCon(connClass);
                // Clearing detaches the caller's parameter objects from this command, since a
                // parameter may belong to only one collection at a time.
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
        }

        public void SP_Execute_NoParam(string strCmd)
        {
            connClass = new OleDbConnection(strDecryptedString);
            OleDbCommand cmd = connClass.CreateCommand();
            cmd.Connection = connClass;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = strCmd;
            cmd.CommandTimeout = 0;
            OpenCon(connClass);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseCon(connClass);
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, cast straight to Int32. The value must be an
        /// int, since a null result or another type such as a decimal fails the cast.
        /// </summary>
        public Int32 SP_ExecuteWithReturn(OleDbParameter[] paramCol, string strCmd)
        {
            connClass = new OleDbConnection(strDecryptedString);
            OleDbCommand cmd = connClass.CreateCommand();
            cmd.Connection = connClass;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = strCmd;
            cmd.Parameters.AddRange(paramCol);
            cmd.CommandTimeout = 0;
            OpenCon(connClass);
            Int32 i = 0;
            try
            {
                i = (Int32)cmd.ExecuteScalar();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseCon(connClass);
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return i;
        }

        
        #endregion

        #region Errorlog
        /// <summary>
        /// Inserts the exception's message, source, stack trace and type into TA_Tbl_ErrLog,
        /// doubling single quotes to keep each value inside its SQL literal. It expects an
        /// exception that was thrown, because StackTrace is null for one that never was, and
        /// calling ToString on it then fails.
        /// </summary>
        public void WriteToErrLog(Exception ex)
        {
            connClass = new OleDbConnection(strDecryptedString);
            string strMsg = "RenveLioDataProcessService : " + ex.ToString();
            string strSQLCommand = "Insert Into TA_Tbl_ErrLog " +
                "(ErrMessage, ErrSource, ErrStackTrace, ErrException)" +
                "Values('" + strMsg.ToString().Replace("'", "''") + "'," +
                "'" + ex.Source.ToString().Replace("'", "''") + "'," +
                " '" + ex.StackTrace.ToString().Replace("'", "''") + "'," +
                " '" + ex.GetType().ToString().Replace("'", "''") + "')";
            OleDbCommand cmd = connClass.CreateCommand();
            cmd.Connection = connClass;
            cmd.CommandText = strSQLCommand;
            cmd.CommandTimeout = 0;
            OpenCon(connClass);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseCon(connClass);
                cmd.Dispose();
            }
        }

        public static void WriteErrorToEventLog(string applicationName, string msg)
        {
            StackFrame sf = new StackFrame(1, true);
            int line = sf.GetFileLineNumber();
            string source = sf.GetFileName() + "\r\n";
            source += "Line: " + line.ToString() + "\r\n";
            source += msg;

            if (!EventLog.SourceExists(applicationName))
            {
                EventLog.CreateEventSource(applicationName, "Application");
            }

            EventLog.WriteEntry(applicationName, source, EventLogEntryType.Error, line);
        }

        #endregion

        #region CompanyDetails
        /// <summary>
        /// Runs a stored procedure without parameters and returns its first result set. The
        /// connection is opened before Fill, so the adapter leaves it open, and it is closed
        /// explicitly after filling.
        /// </summary>
        public DataTable SelectCompanyDetails(string strCmd)
        {
            connClass = new OleDbConnection(strDecryptedString);
            OleDbCommand objCommand;
            OleDbDataAdapter objAdapter = new OleDbDataAdapter();
            DataSet objSet = new DataSet();
            objCommand = connClass.CreateCommand();
            objCommand.Connection = connClass;
            objCommand.CommandType = CommandType.StoredProcedure;
            objCommand.CommandText = strCmd;
            objCommand.CommandTimeout = 0;
            OpenCon(connClass);
            try
            {
                objAdapter.SelectCommand = objCommand;
                objAdapter.Fill(objSet);
                objAdapter.SelectCommand.Connection.Close();
                objAdapter.SelectCommand.Dispose();
                objAdapter.Dispose();
                return objSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseCon(connClass);
                objCommand.Parameters.Clear();
                objCommand.Dispose();
            }
        }
        #endregion

        #region SelectStatement

        /// <summary>
        /// Same as SelectCompanyDetails but with positional parameters. Only the first result set
        /// is returned, and a procedure that returns no result set makes Tables[0] throw.
        /// </summary>
        public DataTable SelectDatas(OleDbParameter[] paramCol, string strCmd)
        {
            connClass = new OleDbConnection(strDecryptedString);
            OleDbCommand objCommand;
            OleDbDataAdapter objAdapter = new OleDbDataAdapter();
            DataSet objSet = new DataSet();
            objCommand = connClass.CreateCommand();
            objCommand.Connection = connClass;
            objCommand.CommandType = CommandType.StoredProcedure;
            objCommand.CommandText = strCmd;
            objCommand.Parameters.AddRange(paramCol);
            objCommand.CommandTimeout = 0;
            OpenCon(connClass);

            try
            {
                objAdapter.SelectCommand = objCommand;
                objAdapter.Fill(objSet);
                objAdapter.SelectCommand.Connection.Close();
                objAdapter.SelectCommand.Dispose();
                objAdapter.Dispose();
                return objSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                CloseCon(connClass);
                objCommand.Parameters.Clear();
                objCommand.Dispose();
            }
        }
        #endregion

        #region ScalarValueRetreivedStatement
        /// <summary>
        /// Converts the scalar with Convert.ToInt32, so no row (null) gives 0 and a number or
        /// numeric text is converted. A DBNull column value throws an InvalidCastException.
        /// </summary>
        public int SP_ExecuteScalar(OleDbParameter[] paramCol, string strCmd)
        {
            int retValue = 0;
            connClass = new OleDbConnection(strDecryptedString);
            OleDbCommand cmd = connClass.CreateCommand();
            cmd.Connection = connClass;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = strCmd;
            cmd.Parameters.AddRange(paramCol);
            cmd.CommandTimeout = 0;
            OpenCon(connClass);
            try
            {
                retValue = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseCon(connClass);
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return retValue;
        }
        #endregion

        #region StringExecuteScalar
        /// <summary>
        /// Converts the scalar with Convert.ToString, so both no row and a DBNull value give an
        /// empty string.
        /// </summary>
        public string SP_ExecuteStringScalar(OleDbParameter[] paramCol, string strCmd)
        {
            string retValue = string.Empty;
            connClass = new OleDbConnection(strDecryptedString);
            OleDbCommand cmd = connClass.CreateCommand();
            cmd.Connection = connClass;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = strCmd;
            cmd.Parameters.AddRange(paramCol);
            cmd.CommandTimeout = 0;
            OpenCon(connClass);
            try
            {
                retValue = Convert.ToString(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseCon(connClass);
                cmd.Parameters.Clear();
                cmd.Dispose();
            }
            return retValue;
        }
        #endregion 
    }
}
