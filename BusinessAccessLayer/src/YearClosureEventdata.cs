/*
 * Data access for leave year closure: reading balances, checking before a year is closed, writing
 * closed balances, carrying leave policies forward, and changing or deleting closure rows. Each
 * method runs one stored procedure on the db field. The constructor replaces that field with a
 * SqlDatabase on the decrypted connection string when the string is non-empty. Most write commands
 * run with a CommandTimeout of 0. The scalar checks return the first cell as a string, which is
 * empty when the procedure gives back null or DBNull.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Cryptographys;
/// <summary>
/// This class file provides Data Access functionality related to Year Closure Screen.
/// </summary>
public class YearClosureEventdata
{
    #region database connection
    //initialize database connection object.
    Database db = DatabaseFactory.CreateDatabase("DBConnection");

    /// <summary>
    /// The configured database stays in use when the decrypted connection string is empty.
    /// </summary>
    public YearClosureEventdata()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptography.GetDecryptedConnectionString();

        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }
    }

    //Resets the database connection based on the database mentioned in string
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        System.Data.Common.DbProviderFactory dbFactory = db.DbProviderFactory;

        db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
    #endregion
    /// <summary>
    /// To select the leave balance for all employee by yearclosure, Division ,Department Wise .
    /// </summary>
    /// <param name="YearSettingID"></param>
    /// <param name="LevelID"></param>
    /// <param name="UserGroupName"></param>
    /// <returns></returns>
    public DataSet selectYearClosuredetails(int YearSettingID, string LevelID, string UserGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            // The three values are matched to the procedure's parameters by position.
            ds = db.ExecuteDataSet("Proc_TA_SelectYearClosuredetails", new object[] { YearSettingID, LevelID, UserGroupName });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// To update the leave balance on yearclosure.
    /// </summary>
    /// <param name="LevelID"></param>
    /// <param name="EmpID"></param>
    /// <param name="YearID"></param>
    /// <param name="LeaveID"></param>
    /// <param name="availLeave"></param>
    /// <param name="YearClosed"></param>
    /// <param name="DateClosed"></param>
    /// <param name="EmployeeID"></param>
    public void updateYearClosure(int LevelID, int EmpID, int YearID, int LeaveID, float availLeave, string YearClosed, string DateClosed, int EmployeeID,float enCash)
    {
        // Passing values here makes the library look up the procedure's parameters in the
        // database. A wrong value count therefore fails while the command is built, before the try
        // block is entered.
        DbCommand cmd = (DbCommand)db.GetStoredProcCommand("Proc_TA_UpdateYearClosure", new object[] { LevelID, EmpID, YearID, LeaveID, availLeave, YearClosed, DateClosed, EmployeeID, enCash });
        try
        {
            // A CommandTimeout of 0 lets the update run with no time limit when it runs across
            // many employees.
            cmd.CommandTimeout = 0;
            db.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To insert the leave balance after YearClosure.
    /// </summary>
    /// <param name="YearsettingID"></param>
    /// <param name="LevelID"></param>
    /// <param name="EmployeeID"></param>
    /// <param name="LeaveID"></param>
    /// <param name="PrevAvailDays"></param>
    /// <param name="Quota"></param>
    /// <param name="CurrAvailDays"></param>
    /// <param name="EmpID"></param>
    public void InsertAfterYearClosure(int YearsettingID, int LevelID, int EmployeeID, int LeaveID, float PrevAvailDays, float Quota,float CurrAvailDays, int EmpID)
    {
        // The previous available days, the quota and the current available days are sent as floats
        // in this order, along with the acting employee.
        DbCommand cmd = (DbCommand)db.GetStoredProcCommand("Proc_TA_InsertDataAfterYearClosure", new object[] { YearsettingID, LevelID, EmployeeID, LeaveID, PrevAvailDays,Quota,CurrAvailDays, EmpID });
        try
        {
            cmd.CommandTimeout = 0;
            db.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// To select the leave detail for year closure.
    /// </summary>
    /// <param name="EmpID"></param>
    /// <param name="YearSettingID"></param>
    /// <returns></returns>
    public DataSet selectLeavedetails_Yearclosure(int EmpID, int YearSettingID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Leave details are selected for one employee within one year setting.
            ds = db.ExecuteDataSet("Proc_TA_SelectLeaveDetails_YearClosure", new object[] {EmpID,YearSettingID});
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    /// <summary>
    /// To delete the Yearclosure
    /// </summary>
    /// <param name="YearID"></param>
    /// <param name="EmployeeID"></param>
    public void deleteYearClosure(int YearID, int EmployeeID)
    {
        // Closure rows for the given year and employee are removed. Like the other write commands,
        // it runs with no time limit.
        DbCommand cmd = (DbCommand)db.GetStoredProcCommand("Proc_TA_DeleteYearClosuredetails", new object[] { YearID, EmployeeID});
        try
        {
            cmd.CommandTimeout = 0; 
            db.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public void InsertLeavePolicyYearClosure(int Empid, int LpId, string from, string to, int auEmployeeid,int YearSettingId)
    {
        try
        {
            // The command is built inside the try block here, so an error while building it also
            // passes through the rethrow.
            DbCommand cmd = (DbCommand)db.GetStoredProcCommand("Proc_TA_InsertEmp_LeavePolicy_YearClosure", new object[] { Empid, LpId, from, to, auEmployeeid, YearSettingId });
            cmd.CommandTimeout = 0; 
            db.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// To check whether the YearclosureDone or not.
    /// </summary>
    /// <param name="EmployeeId"></param>
    /// <returns></returns>
    public int CheckYearClosed(int EmployeeId)
    {
        DataSet dsLeave = new DataSet();
        int YrCloseCount = 0;
        try
        {
            dsLeave = db.ExecuteDataSet("Proc_TA_CheckYearClosed", new object[] { EmployeeId });
             // The count is read from the "YearCount" column of the first row. When no row comes
             // back, or the value is DBNull, the call throws.
             YrCloseCount = Convert.ToInt32(dsLeave.Tables[0].Rows[0]["YearCount"]);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return YrCloseCount;
    }

    public DataSet selectYearclosureDetailsForModify(string EmployeeName, string EmployeeId, string LevelID, string employeeCategory, string employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            // The category and type arrive as strings and are converted before the call. A
            // non-numeric value throws FormatException, and a null value becomes 0.
            ds = db.ExecuteDataSet("Proc_TA_SelectYearClosureDetailsForModify", new object[] { EmployeeName, EmployeeId, LevelID, Convert.ToInt32(employeeCategory), Convert.ToInt32(employeeType), UserGroupName, GradeLevel, strSwipeCard, ParentId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }


    public void updateYearClosureModify(int YearClosureId, float Carry_PrevYear, float Current_Quota, float Borrow_NextYear, float Leave_Taken, float Available_Leaves, float Encashment)
    {
        // One closure row, found by YearClosureId, is overwritten with all six balance figures.
        DbCommand cmd = (DbCommand)db.GetStoredProcCommand("Proc_TA_UpdateYearClosureModify", new object[] { YearClosureId, Carry_PrevYear, Current_Quota, Borrow_NextYear, Leave_Taken, Available_Leaves, Encashment });
        try
        {
            cmd.CommandTimeout = 0;
            db.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public string ProcessDataCountEmployeesYearClsoure(string strLevelId, DateTime dtFromDate, DateTime dtToDate, string EmployeeCodeIds, string UserGroupName, int ParentId)
    {
        string strProcessCount = string.Empty;
        try
        {
            DbCommand cmd = (DbCommand)db.GetStoredProcCommand("Proc_TA_GetUnProcessedDataCountYearClsoure", new object[] { strLevelId, dtFromDate, dtToDate, EmployeeCodeIds, UserGroupName, ParentId });
            cmd.CommandTimeout = 0;
            // ExecuteScalar reads the first column of the first row. Convert.ToString turns a null
            // or DBNull result into an empty string.
            strProcessCount = Convert.ToString(db.ExecuteScalar(cmd));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return strProcessCount;
    }
    /// <summary>
    /// To get Total number of unProssed records Records by Level 
    /// </summary>
    /// <param name="strLevelId"></param>
    /// <param name="dtFromDate"></param>
    /// <param name="dtToDate"></param>
    /// <param name="EmployeeCodeIds"></param>
    /// <returns></returns>
    public string ProcessDataCountEmployeesYearClsoure_Arabic(string strLevelId, DateTime dtFromDate, DateTime dtToDate, string EmployeeCodeIds, string UserGroupName, int ParentId)
    {
        string strProcessCount = string.Empty;
        try
        {
            // This version calls the ExecuteScalar overload directly, so the default command
            // timeout applies instead of no limit.
            strProcessCount = Convert.ToString(db.ExecuteScalar("Proc_TA_GetUnProcessedDataCountYearClsoure_Arabic", new object[] { strLevelId, dtFromDate, dtToDate, EmployeeCodeIds, UserGroupName, ParentId }));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return strProcessCount;
    }


    public string CheckYearClosureExistOrNot(int OrgLevelId, int Year_SettingID)
    {
        string result = string.Empty;
        try
        {
            // The result is returned as a string, and the caller decides what it means.
            result = Convert.ToString(db.ExecuteScalar("Proc_TA_CheckYearClosureExistOrNot", new object[] { OrgLevelId, Year_SettingID }));
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return result;
    }

    /// <summary>
    /// To Select LIC Pending Forwarded Records for Year Closure
    /// </summary>
    /// <param name="OrgLevelId"></param>
    /// <param name="Year_SettingID"></param>
    /// <returns></returns>
    public string SelectLICPendingForwardedRecords_YearClosure(int OrgLevelId, int Year_SettingID)
    {
        string result = string.Empty;
        try
        {
            // The pending count comes back as a string and is empty when the procedure returns no
            // value.
            result = Convert.ToString(db.ExecuteScalar("Proc_TA_SelectLICPendingForwardedRecords_YearClosure", new object[] { OrgLevelId, Year_SettingID }));
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return result;
    }
}
