/*
 * Runs the stored procedures behind timesheet entry and approval: reading tasks and a day's
 * progress, checking whether a timesheet exists for a date, inserting and deleting progress rows,
 * finalizing a day, listing entries awaiting sanction, and recording approvals and the clock
 * timings that follow from them. The connection is set up the same way as in
 * ShiftRoasterEventData: the configured database, replaced by a decrypted connection string when
 * one is returned. Dates and hour amounts are passed as strings, so any parsing of them happens
 * inside the procedures.
 */
using System;
using System.Data;
using System.Data.Common;



/// <summary>
/// Summary description for TimeSheetEntry
/// </summary>
public class TimeSheetEntry
{
    Microsoft.Practices.EnterpriseLibrary.Data.Database dbCon = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("DBConnection");



    public TimeSheetEntry()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
        if (strDecryptedString != string.Empty)
            ResetDatabaseConnection(strDecryptedString);
    }
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        System.Data.Common.DbProviderFactory factory = dbCon.DbProviderFactory;
        dbCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    public DataTable GetTaskDetails(long ProjectID)
    {
        DataSet ds = new DataSet();
        try
        {

            ds = dbCon.ExecuteDataSet("Proc_Ta_GetTaskDetails", ProjectID);

        }
        catch (Exception err)
        {
            throw err;
        }
        // Only the first result set is returned; if the procedure returns none, Tables[0] throws
        // IndexOutOfRangeException.
        return ds.Tables[0];

    }

    public DataTable GetCurrentDateProgressDetails(string shiftDate, long employeeID)
    {
        DataSet ds = new DataSet();
        try
        {

            ds = dbCon.ExecuteDataSet("Proc_TA_GetCurrentDateProgressDetails", shiftDate, employeeID);

        }
        catch (Exception err)
        {
            throw err;
        }
        return ds.Tables[0];

    }

    public DataSet GetTaskDetailsUsingProject_Task(long ProjectID, short TaskID)
    {
        DataSet ds = new DataSet();
        try
        {
            // TaskID is a short here, while other methods take task ids as long.
            ds = dbCon.ExecuteDataSet("Proc_TA_GetTaskDetails_ParticularProject", ProjectID, TaskID);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;

    }
    public void InsertTimesheetEntry(long TaskID, long projectID, string DefinedHours, string TaskDescription, string SpentHours, long TaskSubmittedBy, string Status, string ShiftDate,string flag)
    {
        try
        {
            // Nine values in procedure order, ending with ShiftDate and flag; DefinedHours and
            // SpentHours go through as strings without checking.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_Ta_InsertTimeSheetEntryDetails", TaskID, projectID, DefinedHours, TaskDescription, SpentHours, TaskSubmittedBy, Status, ShiftDate,flag);
            dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }
    }


    public DataSet validateTimeSheetAlreadyAvailable(string ShiftDate, long empID)
    {
        DataSet ds = new DataSet();
        try
        {
             // Uses an unlimited-timeout command, unlike the other reads in this class that call
             // ExecuteDataSet with the procedure name.
             DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_ToCheckTimesheetEntryAvailableForParticularDate", ShiftDate, empID);
             dbcmd.CommandTimeout = 0;
             ds = dbCon.ExecuteDataSet(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }

    public void DeleteProgressTaskDetails(long TaskDetailID)
    {

        // There is no try block here, so any database exception reaches the caller directly.
        DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteProgressDetails", TaskDetailID);
        dbcmd.CommandTimeout = 0;
        dbCon.ExecuteNonQuery(dbcmd);

    }

    public void FinalProgressUpdation(string ShiftDate, long empID)
    {

        // Like DeleteProgressTaskDetails, this runs with no timeout and no exception handling.
        DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_FinalProgressUpdation", ShiftDate, empID);
        dbcmd.CommandTimeout = 0;
        dbCon.ExecuteNonQuery(dbcmd);
       
    }

    public System.Data.DataTable GetTimesheetEntryDetailsForSanction(long login_EmployeeID, string LevelId, string Status, string EmployeeId, string EmployeeName, int EmpCategory, int EmpType, string FromDate, string ToDate, string UserGroupName, long ParentID)
    {
        DataTable dataset = new DataTable();
        try
        {
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_GetTimeSheetEntryDetails_Sanction", login_EmployeeID, LevelId, Status, EmployeeId, EmployeeName, EmpCategory, EmpType, FromDate, ToDate, UserGroupName, ParentID);
            dbcmd.CommandTimeout = 0;

            // Eleven filter values in order; only the first table of the result is kept.
            dataset = dbCon.ExecuteDataSet(dbcmd).Tables[0];
        }
        catch (Exception err)
        {
            throw err;
        }

        return dataset;
    }

    public void UpdateApprovalStatus(long TaskDetailID,string ApprovedHours, string status, long approvedby,long Task_EmployeeID, string Comments)
    {
        try
        {
        // ApprovedHours is a string here, while UpdateClockTimingsBasedOnApprovedHours takes an
        // integer minute count.
        DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_UpdateTimesheetEntry", TaskDetailID,ApprovedHours, status, approvedby, Task_EmployeeID,Comments);
        dbcmd.CommandTimeout = 0;
        dbCon.ExecuteNonQuery(dbcmd);

        }
        catch (Exception err)
        {
            throw err;
        }
        
    }

    public void UpdateClockTimingsBasedOnApprovedHours(string ShiftDate, int ApprovedMinutes, string status, string approvedby,string Task_EmployeeID)
    {
        try
        {
            // approvedby and Task_EmployeeID are strings here, although UpdateApprovalStatus
            // passes the same kinds of values as long.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_UpdateClockTimingBasedOnApprovedTimeSheetHours", ShiftDate, ApprovedMinutes, status, approvedby, Task_EmployeeID);
            dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }

    }
   
}
