/*
 * Stores and queries attendance discrepancies, meaning in/out punch pairs and the readers that
 * recorded them, through SQL Server stored procedures. The constructor replaces the configured
 * "DBConnection" database with one built from the decrypted connection string when that string is
 * not empty. Every method then uses the current DBCon. List queries lift the command time limit,
 * while single lookups keep the default. The scalar and status lookups reduce the procedure's
 * result to one value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

public class DiscrepancyEventData
{
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public DiscrepancyEventData()
    {
        string houseKeepingDatabaseName = string.Empty;
        houseKeepingDatabaseName = Cryptographys.Cryptography.GetDecryptedConnectionString();

        // A null result also differs from string.Empty, so it too would be passed on to
        // ResetDatabaseConnection.
        if (houseKeepingDatabaseName != string.Empty)
        {
            ResetDatabaseConnection(houseKeepingDatabaseName);
        }
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbProviderFactory = DBCon.DbProviderFactory;
        DBCon = new SqlDatabase(strDecryptedString);
    }


    public void InsertDiscrepancy(string EmployeeCodeID, string InDate, string InTime, string InPunchType, int InReaderID, string OutDate, string OutTime, string OutPunchType, int OutReaderID, int EmpID, string strManaulEntryStatus, string strReason)
    {
        // Twelve values are bound by position; dates and times travel as strings in whatever
        // format the caller supplies.
        DbCommand dbCmd = DBCon.GetStoredProcCommand("Proc_TA_InsertDiscrepancyData", EmployeeCodeID, InDate, InTime, InPunchType, InReaderID, OutDate, OutTime, OutPunchType, OutReaderID, EmpID,strManaulEntryStatus,strReason);
        DBCon.ExecuteNonQuery(dbCmd);
    }
    public DataSet SelectMatchingDevice(string ReaderID, string Para)
    {
        DataSet ds = new DataSet();
        // This call sits outside any try block, so exceptions reach the caller directly, as they
        // do after the rethrow in the other methods.
        ds = DBCon.ExecuteDataSet("Proc_TA_SelectMatchingDevice", ReaderID, Para);
        return ds;
    }
    public DataSet SelectDiscrepancyList(string dtFromDate, string dtToDate, string empId, int shift, string empName, string levId, int employeeCategory, int employeeType, string UserGroupName,string GradeLevel,string strSwipeCard,int CompanyId,int ParentId,int LoginEmployeeAutoId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand command = DBCon.GetStoredProcCommand("proc_ta_SelectDiscrepancyEmployee", dtFromDate, dtToDate, empId, shift, empName, levId, employeeCategory, employeeType, UserGroupName, GradeLevel, strSwipeCard, CompanyId, ParentId, LoginEmployeeAutoId);
            // A timeout of zero disables the command time limit for this list query over a date
            // range and many filters.
            command.CommandTimeout = 0;
            ds = DBCon.ExecuteDataSet(command);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    public int GetShiftIdBeforeWeekOff(int EmployeeId,string Date)
    {
        int ShiftId = 0;
        try
        {
             // The scalar is cast straight to int, so a procedure that returns no row (null) or a
             // DBNull value makes this cast throw rather than return 0.
             ShiftId = (int)DBCon.ExecuteScalar("Proc_TA_GetShiftIdBeforeWeekOff", EmployeeId, Date);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ShiftId;
    }
    
    public DataSet SelectDiscrepancyData(string EmpID, string dtDate)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectDiscrepancy", EmpID, dtDate);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }



    public DataSet SelectAbsentRecords(string dtFromDate, string dtToDate, string empId, int shift, string empName, string levId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int CompanyId, int ParentId)
    {

        using (DataSet dtrslt = new DataSet())
        {
            try
            {
                DbCommand command = DBCon.GetStoredProcCommand("proc_ta_SelectAbsentRecords", dtFromDate, dtToDate, empId, shift, empName, levId, employeeCategory, employeeType, UserGroupName, GradeLevel, strSwipeCard, CompanyId, ParentId);
                command.CommandTimeout = 0;
                // The first table is copied because a DataTable can belong to only one DataSet;
                // adding the original table here would throw.
                dtrslt.Tables.Add(DBCon.ExecuteDataSet(command).Tables[0].Copy());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtrslt;
        }
    }

    public DataSet LoadingPunchTypes(string ReaderId, string ReaderType)
    {
        DataSet ds = new DataSet();
        try
        {
            // Reader id and reader type go to the procedure as strings, and its full DataSet is
            // returned.
            ds = DBCon.ExecuteDataSet("Proc_TA_LoadingPunchTypes", ReaderId, ReaderType);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public string CheckPunchTypeForDiscrepancy(string strReaderId, string punchType)
    {
        DataSet ds = new DataSet();
        string strstatus = string.Empty;
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckPunchTypeForDiscrepancy", strReaderId, punchType);
            // With no rows the empty string is returned; a row whose Status is DBNull also gives
            // an empty string through Convert.ToString, so callers cannot tell these two cases
            // apart.
            if (ds.Tables[0].Rows.Count > 0)
            {
                strstatus = Convert.ToString(ds.Tables[0].Rows[0]["Status"]);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return strstatus;
    
    }
}
