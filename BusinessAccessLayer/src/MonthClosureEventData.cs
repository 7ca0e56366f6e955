/*
 * Data-access layer for month closure and payroll processing. Each public method passes its
 * arguments, by position, to one stored procedure through the Enterprise Library Database held in
 * the db field. It returns a DataSet, the first DataTable, a scalar or nothing. That single field
 * is the only state the methods share. The constructor may replace it with a SqlDatabase built
 * from a decrypted connection string, and ResetDatabaseConnection can swap it again later, which
 * affects every call made afterwards on the instance. Every exception raised inside a method's try
 * block is rethrown to the caller, so a failed call never returns a partial result.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

/// <summary>
/// Most methods carry DataObjectMethodAttribute, which lets an ObjectDataSource list them at design
/// time by kind (Select, Insert, Update, Delete); a true second argument marks the default method
/// of that kind.
/// </summary>
public class MonthClosureEventData
{
    /// <summary>
    /// Field initializers run before the constructor body, so this Database is always built from
    /// the "DBConnection" configuration entry first; a configuration problem with that entry
    /// therefore surfaces at construction even when a decrypted string later replaces it.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("DBConnection");
    public MonthClosureEventData()
    {
        string strDecryptedString = string.Empty;
        // The decrypted connection string comes from a separate helper; its result decides whether
        // the configured Database is kept or replaced.
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();

        // An empty result keeps the Database built from configuration; any other value replaces it
        // for all later calls on this instance.
        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);

        }

    }
    /// <summary>
    /// Replaces the shared Database, so every method called afterwards on this instance uses the
    /// new connection string; calls already running keep the command they built.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        
        DbProviderFactory dbProviderFactory = db.DbProviderFactory;
        // Always creates a SQL Server database object, whatever provider the "DBConnection" entry
        // names.
        db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
    #region Select & Insert Month Closure
    /// <summary>
    /// To Select MonthClosure Details
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectMonthCloseDetails()
    {
        DataSet myDataSet = new DataSet();
        try
        {
            // This overload of ExecuteDataSet discovers the procedure's parameters and assigns the
            // values by position, so the count and order of the values must match the procedure's
            // parameters. Here the mode letter 'A' fills the first parameter and 0 fills the id
            // position.
            myDataSet = db.ExecuteDataSet("Proc_TA_SelectMonthCloseDetails",'A',0);
        }
        catch (Exception Ex)
        {
            // Exceptions reach the caller through this rethrow; myDataSet is returned only after a
            // successful call.
            throw Ex;
        }
        return myDataSet;
    }

    /// <summary>
    /// To Select MonthClosure Details Based on the Parameters
    /// </summary>
    /// <param name="MonthCloseID"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataSet SelectMonthCloseDetailsByIDview(int MonthCloseID)
    {
        DataSet myDataSet = new DataSet();
        try
        {
            // Calls the same procedure as SelectMonthCloseDetails, but with mode letter 'I' and
            // the given id; it differs from SelectMonthCloseDetailsByID only in that letter.
            myDataSet = db.ExecuteDataSet("Proc_TA_SelectMonthCloseDetails",'I', MonthCloseID);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        return myDataSet;
    }

    /// <summary>
    /// To Select MonthClosure Details Based on the Parameters
    /// </summary>
    /// <param name="MonthCloseID"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataSet SelectMonthCloseDetailsByID(int MonthCloseID)
    {
        DataSet myDataSet = new DataSet();
        try
        {
            // Same procedure and id as SelectMonthCloseDetailsByIDview, but with mode letter 'P',
            // so the procedure can return a different shape or filter.
            myDataSet = db.ExecuteDataSet("Proc_TA_SelectMonthCloseDetails", 'P', MonthCloseID);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        return myDataSet;
    }
    /// <summary>
    /// To Select MonthClosure Details Based on the Parameters  & Grid view
    /// </summary>
    /// <param name="monthClosureId"></param>
    /// <param name="levelId"></param>
    /// <param name="starDate"></param>
    /// <param name="endDate"></param>
    /// <param name="closedDate"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataSet SelectMonthClosureDetailsForModifyGrid(int monthClosureId, int levelId, string starDate, string endDate, string closedDate)
    {
        DataSet myDataSet = new DataSet();
        try
        {
            // Uses a different procedure name (MonthClosure, not MonthClose) from the other select
            // methods. The three dates are passed as strings, so their format must match what the
            // procedure expects to parse.
            DbCommand myDbCommand = db.GetStoredProcCommand("Proc_TA_SelectMonthClosureDetails", monthClosureId, levelId, starDate, endDate, closedDate);
            // A CommandTimeout of 0 removes the ADO.NET time limit, so a slow query blocks the
            // caller until the server finishes instead of failing after the default 30 seconds;
            // most methods below do the same.
            myDbCommand.CommandTimeout = 0;
            // Passing the prepared command, not a procedure name, keeps the timeout setting; the
            // name-plus-values overload would create its own command with the default timeout.
            myDataSet = db.ExecuteDataSet(myDbCommand);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        return myDataSet;
    }

    /// <summary>
    /// To Insert Month Closure Details
    /// </summary>
    /// <param name="Org_LevelId"></param>
    /// <param name="Month"></param>
    /// <param name="Year"></param>
    /// <param name="startDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="ClosingDate"></param>
    /// <param name="UserId"></param>
    /// <param name="EntryDateTime"></param>
    /// <param name="yearSettingId"></param>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Insert, true)]
    public void InsertMonthClosureDetails(Int32 Org_LevelId, string Month, Int32 Year, string startDate, string EndDate, string ClosingDate,
        Int32 UserId, string EntryDateTime,int yearSettingId)
    {
        // Eleven positional values: the mode letter 'I', 0 in the closure id position, then the
        // closure fields. UpdateMonthClosureProcessFlag calls the same procedure with 'U'. A
        // parameter added to the procedure must therefore be added at both call sites, or
        // discovery reports a count mismatch. The command is built before the try, so such an
        // error propagates directly.
        DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_Insert_MonthClosure", 'I', 0, Org_LevelId, Month, Year, startDate, EndDate, ClosingDate,UserId, EntryDateTime,yearSettingId);


        try
        {
            dbCommand.CommandTimeout = 0;
            // The affected row count is discarded, so an insert that changes no rows still returns
            // normally.
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    #endregion 

    #region insert, Update PayrollProcess Details & update Month Closure ProcessFlag
    /// <summary>
    /// To Insert Payroll Process Details
    /// </summary>
    /// <param name="MonthClosureId"></param>
    /// <param name="EmpId"></param>
    /// <param name="HrsWork"></param>
    /// <param name="HrsOT"></param>
    /// <param name="NormOT"></param>
    /// <param name="OffOT"></param>
    /// <param name="HolOT"></param>
    /// <param name="EarlyOut"></param>
    /// <param name="LateIn"></param>
    /// <param name="WorkHrs"></param>
    /// <param name="HrsLess"></param>
    /// <param name="HrsExtra"></param>
    /// <param name="LeaveDays"></param>
    /// <param name="AbsentDays"></param>
    /// <param name="PresentDays"></param>
    /// <param name="Holidays"></param>
    /// <param name="LOPDays"></param>
    /// <param name="UserId"></param>
    /// <param name="ProcessDateTime"></param>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Insert, true)]
    public void InsertPayrollProcessDetails(Int32 MonthClosureId, string EmpId, string HrsWork, string HrsOT, string NormOT, string OffOT,
        string HolOT, string EarlyOut, string LateIn, string WorkHrs, string HrsLess, string HrsExtra, double LeaveDays, double AbsentDays,
        double PresentDays, double Holidays, double LOPDays, Int32 UserId, string ProcessDateTime)
    {
        try
        {
            // The array follows the method's parameter order exactly, because discovery maps
            // values to procedure parameters by position. The hour figures travel as strings, and
            // the day counts as doubles.
            DbCommand myDbCommand = db.GetStoredProcCommand("Proc_TA_Insert_PayrollProcessDetails", new object[] 
            { MonthClosureId,  EmpId,  HrsWork,  HrsOT,  NormOT,  OffOT,
                 HolOT,  EarlyOut,  LateIn,  WorkHrs,  HrsLess,  HrsExtra,  LeaveDays,  AbsentDays ,
                 PresentDays, Holidays,  LOPDays,  UserId,  ProcessDateTime});
            // Unlimited timeout, as in the other write methods; this method is called per
            // employee, and each call waits for its own command to finish.
            myDbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(myDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Update Payroll Process Details 
    /// </summary>
    /// <param name="HrsWork"></param>
    /// <param name="HrsOT"></param>
    /// <param name="NormOT"></param>
    /// <param name="OffOT"></param>
    /// <param name="HolOT"></param>
    /// <param name="EarlyOut"></param>
    /// <param name="LateIn"></param>
    /// <param name="WorkHrs"></param>
    /// <param name="HrsLess"></param>
    /// <param name="HrsExtra"></param>
    /// <param name="LeaveDays"></param>
    /// <param name="AbsentDays"></param>
    /// <param name="PresentDays"></param>
    /// <param name="Holidays"></param>
    /// <param name="LOPDays"></param>
    /// <param name="UserId"></param>
    /// <param name="ProcessDateTime"></param>
    /// <param name="MonthClosureId"></param>
    /// <param name="EmpId"></param>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, true)]
    public void UpdatePayrollProcessDetails(string HrsWork, string HrsOT, string NormOT, string OffOT,
        string HolOT, string EarlyOut, string LateIn, string WorkHrs, string HrsLess, string HrsExtra, double LeaveDays, double AbsentDays,
        double PresentDays, double Holidays, double LOPDays, Int32 UserId, string ProcessDateTime, Int32 MonthClosureId, string EmpId)
    {
        try
        {
            // The same nineteen values as InsertPayrollProcessDetails, but with the keys
            // MonthClosureId and EmpId moved to the end. That matches the update procedure's
            // parameter order, so the two arrays cannot be shared.
            DbCommand myDbCommand = db.GetStoredProcCommand("Proc_TA_Update_PayrollProcessDetails", new object[] 
            {HrsWork,  HrsOT,  NormOT,  OffOT,
                 HolOT,  EarlyOut,  LateIn,  WorkHrs,  HrsLess,  HrsExtra,  LeaveDays,  AbsentDays ,
                 PresentDays, Holidays,  LOPDays,  UserId,  ProcessDateTime, MonthClosureId,  EmpId});
            myDbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(myDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Update Month Closure ProcessFlag
    /// </summary>
    /// <param name="MonthClosureID"></param>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, true)]
    public void UpdateMonthClosureProcessFlag(Int32 MonthClosureID)
    {
        try
        {
            // Reuses the insert procedure with mode letter 'U'. MonthClosureID takes the second
            // position, which the insert fills with 0. The remaining nine values (zeros and empty
            // strings) only keep the count at the procedure's eleven parameters. Example:
            // MonthClosureID 42 sends 'U', 42, 0, 0, 0, "", "", "", 0, "", 0.
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_Insert_MonthClosure", 'U', MonthClosureID, 0, 0, 0,
                "", "", "", 0, "",0);
            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    #endregion

    #region Insert Update PayrollProcessDetails
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Insert, true)]
    public void InsertUpdateTempPayrollProcessDetails(Int32 MonthClosureId, string EmpId, string HrsWork, string HrsOT, string NormOT, string OffOT,
       string HolOT, string EarlyOut, string LateIn, string WorkHrs, string HrsLess, string HrsExtra, double LeaveDays, double AbsentDays,
       double PresentDays, double Holidays, double LOPDays, Int32 UserId, string ProcessDateTime)
    {
        try
        {
            // Takes the same nineteen values, in the same order, as InsertPayrollProcessDetails,
            // but targets the temporary payroll procedure. The method does no existence check, so
            // whether a row is inserted or updated is left to the procedure.
            DbCommand myDbCommand = db.GetStoredProcCommand("Proc_TA_InsertUpdate_TempPayrollProcessDetails", new object[] 
            { MonthClosureId,  EmpId,  HrsWork,  HrsOT,  NormOT,  OffOT,
                 HolOT,  EarlyOut,  LateIn,  WorkHrs,  HrsLess,  HrsExtra,  LeaveDays,  AbsentDays ,
                 PresentDays, Holidays,  LOPDays,  UserId,  ProcessDateTime});
            myDbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(myDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    #region Delete MonthClosureDetails
    /// <summary>
    /// To Delete MonthClosure Details
    /// </summary>
    /// <param name="MonthCloseID"></param>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Delete, true)]
    public void deleteMonthCloseDetails(Int32 MonthCloseID)
    {
        // Passes the closure id as the procedure's only value; the command is created outside the
        // try, so discovery errors propagate without the rethrow.
        DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_DeleteMonthCloseDetails", MonthCloseID);
        try
        {
            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
            
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    #endregion

    #region CheckMonthClosure Insert & CheckAddlWeekoff Update
    /// <summary>
    /// To Check MonthClosure Insert
    /// </summary>
    /// <param name="Org_LevelId"></param>
    /// <param name="StartDate"></param>
    /// <param name="EndDate"></param>
    /// <returns></returns>
    public Int32 CheckMonthClosure_Insert(Int32 Org_LevelId, string StartDate, string  EndDate)
    {
        DataSet Ds = new DataSet();
        // Start and end dates are strings here and are passed through unchanged with the level id.
        DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_CheckMonthClosure_Insert", Org_LevelId, StartDate, EndDate);
        try
        {
            dbCommand.CommandTimeout = 0;
            Ds = db.ExecuteDataSet(dbCommand);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        // The result is the MID column of the first row of the first table. No rows makes Rows[0]
        // throw, and a DBNull MID makes Convert.ToInt32 throw. Example: a single row with MID 7
        // returns 7.
        return Convert.ToInt32(Ds.Tables[0].Rows[0]["MID"]);
    }

    /// <summary>
    /// To Check AddlWeekoff Update
    /// </summary>
    /// <param name="MonthCloseID"></param>
    /// <param name="companyID"></param>
    /// <param name="RegionID"></param>
    /// <param name="BranchID"></param>
    /// <param name="Month"></param>
    /// <param name="year"></param>
    /// <returns>MID</returns>
    public Int32 CheckAddlWeekoff_Update(Int32 MonthCloseID, Int32 companyID, Int32 RegionID, Int32 BranchID,
        string Month, Int32 year)
    {
        DataSet Ds = new DataSet();
        // Month is passed as a string and year as an int, together with the company, region and
        // branch ids; despite the method name, the procedure called is
        // Proc_TA_CheckMonthClosure_Update.
        DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_CheckMonthClosure_Update", MonthCloseID, companyID,
            RegionID, BranchID, Month, year);
        try
        {
            dbCommand.CommandTimeout = 0;
            Ds = db.ExecuteDataSet(dbCommand);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        // Same extraction as CheckMonthClosure_Insert: the MID of the first row, with an exception
        // when no row or a null MID comes back.
        return Convert.ToInt32(Ds.Tables[0].Rows[0]["MID"]);

    }
    #endregion 

    #region Select Payroll Process Data
    /// <summary>
    /// To Select Processed Data For PayRoll Calculation
    /// </summary>
    /// <param name="EmpId"></param>
    /// <param name="StartDate"></param>
    /// <param name="EndDate"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataTable SelectProcessedDataForPayRollCalculation(string EmpId, DateTime StartDate, DateTime EndDate)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Dates go in as DateTime values here, unlike the string dates used by most other
            // methods. Only the first result table is returned, and further result sets are
            // dropped.
            Ds = db.ExecuteDataSet("Proc_GetProcessedDataDetailsForPayrollProcess", EmpId, StartDate, EndDate);
            return Ds.Tables[0];
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// To Select UnProcess Data
    /// </summary>
    /// <param name="Type"></param>
    /// <param name="Employee_Code_Id"></param>
    /// <param name="FromDate"></param>
    /// <param name="ToDate"></param>
    /// <returns></returns>
    public DataTable SelectUnProcessedData(string Type, string Employee_Code_Id, string FromDate, string ToDate)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Type is the first positional value; all four arguments are strings and are passed
            // unchanged.
            Ds = db.ExecuteDataSet("Proc_TA_GetUnProcessedData", Type, Employee_Code_Id, FromDate, ToDate);
            return Ds.Tables[0];
        }
        catch (Exception Ex)
        {
            throw  Ex;
        }
    }


    /// <summary>
    /// To Get Discrepancies For Payroll
    /// </summary>
    /// <param name="StartDate"></param>
    /// <param name="EndDate"></param>
    /// <param name="OrgLevelId"></param>
    /// <param name="UserGroupName"></param>
    /// <param name="ParentId"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataTable GetDiscrepanciesForPayroll(string StartDate, string EndDate, string OrgLevelId, string UserGroupName, int ParentId)
    {
        DataSet dsDiscrepency = new DataSet();
        try
        {
            // OrgLevelId is passed as a string and ParentId as an int; the caller's user group
            // name also goes to the procedure, which can use it to limit the rows returned.
            dsDiscrepency = db.ExecuteDataSet("Proc_TA_GetDiscrepanyForPayRollProcess", StartDate, EndDate, OrgLevelId, UserGroupName, ParentId);
            return dsDiscrepency.Tables[0];
        }
        catch (Exception Ex)
        {
            throw Ex;
        }

    }
    #endregion 

    #region Others

    /// <summary>
    /// To Check Month Closure ProcessFlag
    /// </summary>
    /// <param name="MonthCloseID"></param>
    /// <returns></returns>
    public Int32 CheckMonthClosureProcessFlag(Int32 MonthCloseID)
    {

        try
        {
            // The flag starts at 0 and stays there unless the procedure returns rows.
            Int32 iFlag = 0;
            DataSet myDataSet = new DataSet();
            myDataSet = db.ExecuteDataSet("Proc_TA_CheckMonthClosureProcessFlag", MonthCloseID);
            // Only the row count matters; column values are ignored. Example: 3 rows gives 1, 0
            // rows gives 0. A procedure that returns no result set at all makes Tables[0] throw.
            if (myDataSet.Tables[0].Rows.Count > 0)
            {
                iFlag = 1;
            }
            return iFlag;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Insert, true)]
    public void InsertPayrollLeaveDetails(Int32 MonthCloseID, string EmployeeId, string LeaveType)
    {
        try
        {
            // LeaveType is sent before EmployeeId, the reverse of the method's parameter order,
            // because the values bind to the procedure's parameters by position.
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_InsertPayrollLeaveDetails", new object[] 
            { MonthCloseID,  LeaveType, EmployeeId});
            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception Ex)
        {
            throw  Ex;
        }

    }

    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Delete, true)]
    public void DeletePayrollLeaveDetails(Int32 MonthCloseID)
    {
        try
        {
            // The closure id is the only value sent.
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_DeletePayrollLeaveDetails", new object[] 
            { MonthCloseID});
            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception Ex)
        {
            throw  Ex;
        }
    }

    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataTable GetUnProcessData(string strSwipeCardNo, string strDate)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Despite the method name, this calls Proc_TA_SelectProcessedDatasByEmployeeId, keyed
            // by swipe card number and a date string, and returns its first table.
            Ds = db.ExecuteDataSet("Proc_TA_SelectProcessedDatasByEmployeeId", strSwipeCardNo, strDate);
            return Ds.Tables[0];
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataTable GetClockDetails(string strSwipeCardNo, string strDate)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Same swipe-card-and-date pattern, returning only the first table of the
            // clock-details procedure.
            Ds = db.ExecuteDataSet("Proc_TA_SelectClockDetailsByEmployeeId", strSwipeCardNo, strDate);
            return Ds.Tables[0];
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// To Get Additional Week Off
    /// </summary>
    /// <param name="SwipeCardNo"></param>
    /// <param name="Date"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataTable GetAdditionalWeekOff(string SwipeCardNo, string Date)
    {
        DataSet Ds = new DataSet();
        try
        {
            // The swipe card number and date go to a procedure named by level; only the first
            // table comes back.
            Ds = db.ExecuteDataSet("Proc_TA_GetAdditionalWeekOffByLevel",SwipeCardNo,Date);
            return Ds.Tables[0];
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }


    /// <summary>
    /// To Check Permission For Processing
    /// </summary>
    /// <param name="SwipeCardNo"></param>
    /// <param name="Date"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataTable CheckPermission(string SwipeCardNo, string Date)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Returns the procedure's first table unchanged; the method does no interpretation, so
            // the caller decides from the rows whether permission applies.
            Ds = db.ExecuteDataSet("Proc_TA_CheckPermissionForProcessing", SwipeCardNo, Date);
            return Ds.Tables[0];
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// To Check Leave for processing
    /// </summary>
    /// <param name="SwipeCardNo"></param>
    /// <param name="Date"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataTable CheckLeave(string SwipeCardNo, string Date)
    {
        DataSet Ds = new DataSet();
        try
        {
            // As with CheckPermission, the rows are returned as they are, and the caller decides
            // from them whether leave applies on that date.
            Ds = db.ExecuteDataSet("Proc_TA_CheckLeaveForProcessing", SwipeCardNo, Date);
            return Ds.Tables[0];
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// To Insert Data into Process Table
    /// </summary>
    /// <param name="SwipeCardNo"></param>
    /// <param name="strDate"></param>
    /// <param name="intShiftId"></param>
    /// <param name="strAttendance"></param>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Insert, true)]
    public void InsertProcessedData(string SwipeCardNo, string strDate, Int32 intShiftId, string strAttendance)
    {
        try
        {
            // Four positional values: card number, date string, shift id and attendance text.
            DbCommand myDbCommand = db.GetStoredProcCommand("Proc_TA_InsertProcessedData", new object[] 
            { SwipeCardNo,  strDate,  intShiftId,  strAttendance});
            myDbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(myDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Update Processed Table
    /// </summary>
    /// <param name="strFirstIn"></param>
    /// <param name="strLastOut"></param>
    /// <param name="intShiftId"></param>
    /// <param name="strTotalWorkHours"></param>
    /// <param name="strHrsOT"></param>
    /// <param name="strNorOT"></param>
    /// <param name="strWeekOffOT"></param>
    /// <param name="strHoliOT"></param>
    /// <param name="strEarlyExit"></param>
    /// <param name="strLateInTime"></param>
    /// <param name="WorkHrs"></param>
    /// <param name="strLessHours"></param>
    /// <param name="strExtraHours"></param>
    /// <param name="dLateInMins"></param>
    /// <param name="dEarlyOutMins"></param>
    /// <param name="dOTmins"></param>
    /// <param name="Process_Rec_ID"></param>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, true)]
    public void UpdateProcessedData(string strFirstIn, string strLastOut, Int32 intShiftId, string strTotalWorkHours,
        string strHrsOT, string strNorOT, string strWeekOffOT, string strHoliOT, string strEarlyExit, string strLateInTime,string WorkHrs,
        string strLessHours, string strExtraHours, float dLateInMins, float dEarlyOutMins, double dOTmins, Int64 Process_Rec_ID)
    {
        try
        {
            // Seventeen positional values. The late-in and early-out minutes are floats, the
            // overtime minutes a double, and the record id an Int64 last, matching the procedure's
            // parameter order.
            DbCommand myDbCommand = db.GetStoredProcCommand("Proc_TA_UpdateProcessedData", new object[] 
            {strFirstIn,  strLastOut,  intShiftId,  strTotalWorkHours,  strHrsOT,
             strNorOT,  strWeekOffOT,  strHoliOT,  strEarlyExit,  strLateInTime,WorkHrs,  strLessHours,
             strExtraHours,  dLateInMins,  dEarlyOutMins,  dOTmins,  Process_Rec_ID});
            myDbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(myDbCommand);
        
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// To Update Processed Table
    /// </summary>
    /// <param name="intShiftId"></param>
    /// <param name="WorkHrs"></param>
    /// <param name="strAttendance"></param>
    /// <param name="Process_Rec_ID"></param>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, true)]
    public void UpdateAttendanceInProcessedData(Int32 intShiftId, string WorkHrs, string strAttendance, Int64 Process_Rec_ID)
    {
        try
        {
            // Updates only shift, work hours and attendance for one record, identified by
            // Process_Rec_ID as the last value.
            DbCommand myDbCommand = db.GetStoredProcCommand("Proc_TA_UpdateAttendance", new object[] 
            {intShiftId,  WorkHrs, strAttendance, Process_Rec_ID});
            myDbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(myDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// To Check Processed Data
    /// </summary>
    /// <param name="strSwipeCardNo"></param>
    /// <param name="dtmDate"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataTable CheckProcessedData(string strSwipeCardNo, DateTime dtmDate)
    {
        DataSet Ds = new DataSet();
        try
        {
            // The date is passed as a DateTime, not a string as in the other per-card lookups.
            Ds = db.ExecuteDataSet("Proc_TA_CheckProcessedData", strSwipeCardNo, dtmDate);
            return Ds.Tables[0];
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion 

    #region Select Payroll Details & Payroll Field Names
    /// <summary>
    /// To Select Payroll Details
    /// </summary>
    /// <param name="MonthClosureId"></param>
    /// <param name="EmployeeId"></param>
    /// <param name="EmployeeName"></param>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataSet SelectTempPayrollDetails(Int32 MonthClosureId, string EmployeeId, string EmployeeName)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Returns the whole DataSet, so every result table the procedure produces reaches the
            // caller.
            Ds = db.ExecuteDataSet("Proc_TA_SelectTempPayrollDetails", MonthClosureId, EmployeeId, EmployeeName);
            return Ds;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    /// <summary>
    /// To Get Payroll Details
    /// </summary>
    /// <param name="SelectedFieldNames"></param>
    /// <param name="Month"></param>
    /// <param name="Year"></param>
    /// <param name="CompanyID"></param>
    /// <param name="strLevel"></param>
    /// <param name="strMon"></param>
    /// <param name="intMonthClosureId"></param>
    /// <param name="UserGroupName"></param>
    /// <param name="ParentId"></param>
    /// <param name="DataType"></param>
    /// <returns></returns>
    public DataSet Payroll (string SelectedFieldNames, string Month, Int32 Year, Int32 CompanyID,
        string strLevel, string strMon, Int32 intMonthClosureId, string UserGroupName, Int32 ParentId, string DataType)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Ten positional values, with DataType last. SelectedFieldNames is passed as a plain
            // string, so its format is whatever the procedure parses.
            Ds = db.ExecuteDataSet("Proc_TA_Payroll", SelectedFieldNames, Month, Year, CompanyID,
                strLevel, strMon, intMonthClosureId, UserGroupName, ParentId, DataType);
            return Ds;
        }
            
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    ///  To Get Payroll Details
    /// </summary>
    /// <param name="SelectedFieldNames"></param>
    /// <param name="Month"></param>
    /// <param name="Year"></param>
    /// <param name="CompanyID"></param>
    /// <param name="strLevel"></param>
    /// <param name="strMon"></param>
    /// <param name="intMonthClosureId"></param>
    /// <param name="UserGroupName"></param>
    /// <param name="ParentId"></param>
    /// <returns></returns>
    public DataSet PayrollByAttandance(string SelectedFieldNames, string Month, Int32 Year, Int32 CompanyID,
        string strLevel, string strMon, Int32 intMonthClosureId, string UserGroupName, Int32 ParentId)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Same first nine values as Payroll but without DataType, sent to the attendance
            // variant of the procedure.
            Ds = db.ExecuteDataSet("Proc_TA_PayrollByAttandance", SelectedFieldNames, Month, Year, CompanyID,
                strLevel, strMon, intMonthClosureId, UserGroupName, ParentId);
            return Ds;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    public DataSet PayrollByOverTime(string SelectedFieldNames, string Month, Int32 Year, Int32 CompanyID,
       string strLevel, string strMon, Int32 intMonthClosureId, string UserGroupName, Int32 ParentId)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Identical argument list to PayrollByAttandance; only the procedure name differs.
            Ds = db.ExecuteDataSet("Proc_TA_PayrollByOverTime", SelectedFieldNames, Month, Year, CompanyID,
                strLevel, strMon, intMonthClosureId, UserGroupName, ParentId);
            return Ds;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    /// <summary>
    /// To Get Payroll Field Names
    /// </summary>
    /// <param name="DataOption"></param>
    /// <param name="CompanyID"></param>
    /// <returns></returns>
    public DataSet GetPayrollFieldNames(string DataOption, int CompanyID)
    {
        DataSet Ds = new DataSet();
        try
        {
            // The data option and company id choose which field names the procedure returns;
            // callers can pass the result on as SelectedFieldNames.
            Ds = db.ExecuteDataSet("Proc_TA_SelectPayrollFieldNames", DataOption, CompanyID);
            return Ds;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    public DataSet GetPayrollFieldNamesByOverTime()
    {
        DataSet Ds = new DataSet();
        try
        {
            // Takes no arguments, so discovery expects a procedure with no input parameters.
            Ds = db.ExecuteDataSet("Proc_TA_SelectPayrollFieldNamesByOverTime");
            return Ds;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }


    public string ProcessDataCountEmployees(string strLevelId, DateTime dtFromDate, DateTime dtToDate, string EmployeeCodeIds, string UserGroupName , int ParentId)
    {
        string UnProcesseddatacount = string.Empty;
        try
        {
            // ExecuteScalar returns the first column of the first row. Convert.ToString turns a
            // missing result (null) or DBNull into an empty string, so the method returns ""
            // rather than throwing. Example: a scalar of 12 returns "12".
            UnProcesseddatacount = Convert.ToString(db.ExecuteScalar("Proc_TA_GetUnProcessedDataCountMonthClsoure", strLevelId, dtFromDate, dtToDate,EmployeeCodeIds, UserGroupName, ParentId));
        }
        catch (Exception Ex)
        {
            throw Ex;
        }

        return UnProcesseddatacount;
    }

    public string ProcessDataCountEmployees_Arabic(string strLevelId, DateTime dtFromDate, DateTime dtToDate, string EmployeeCodeIds, string UserGroupName, int ParentId)
    {
        string UnProcesseddatacount = string.Empty;
        try
        {
            // Same arguments and conversion as ProcessDataCountEmployees; only the procedure name,
            // with its _Arabic suffix, differs.
            UnProcesseddatacount = Convert.ToString(db.ExecuteScalar("Proc_TA_GetUnProcessedDataCountMonthClsoure_Arabic", strLevelId, dtFromDate, dtToDate, EmployeeCodeIds, UserGroupName, ParentId));
        }
        catch (Exception Ex)
        {
            throw Ex;
        }

        return UnProcesseddatacount;
    }
    


    public DataSet GetPayrollFieldNamesByAttandance()
    {
        DataSet Ds = new DataSet();
        try
        {
            // Parameterless, like GetPayrollFieldNamesByOverTime, and returns every result table.
            Ds = db.ExecuteDataSet("Proc_TA_SelectPayrollFieldNamesByAttandance");
            return Ds;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    #endregion


    /// <summary>
    /// To Select Payroll Month Closure Details by the CompanyId
    /// </summary>
    /// <param name="companyId"></param>
    /// <returns></returns>
    public DataSet SelectPayrollDurtaion(int companyId)
    {
        DataSet myDataSet = new DataSet();
        try
        {
            // Returns all result tables; any exception is rethrown before the return.
            myDataSet = db.ExecuteDataSet("Proc_TA_SelectPayrollMonthClosureDetailsByCompId", companyId);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        return myDataSet;
    }



    #region Delete  Month ClosureDetails
    /// <summary>
    /// To Delete MonthClosure Details
    /// </summary>
    /// <param name="MonthCloseID"></param>
    /// <param name="EmpAutoId"></param>
    public void DeleteMonthCloureDetails(string MonthCloseID, int EmpAutoId)
    {
        try
        {
            // MonthCloseID is taken as a string here, unlike the Int32 ids elsewhere, and is
            // passed as given along with the employee auto id.
            DbCommand dbCommand = db.GetStoredProcCommand("Proc_TA_DeleteMonthClosureDetails", MonthCloseID, EmpAutoId);
            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    #endregion



    public DataSet PayrollByLeave(string SelectedFieldNames,int intMonthClosureId, string UserGroupName, Int32 ParentId,string Option, string strFTPOption)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Six positional values; the FTP option is passed last, after the general option
            // string.
            Ds = db.ExecuteDataSet("Proc_TA_ExportLeaveData", SelectedFieldNames, intMonthClosureId, UserGroupName,
                ParentId,Option, strFTPOption);
            return Ds;
        }

        catch (Exception Ex)
        {
            throw Ex;
        }
    }


    public void UpdateFlagFTPUpload(string strLeaveDataFTPUpload)
    {
        try
        {
            // No CommandTimeout is set, so the default command timeout applies here, unlike the
            // other write methods.
            DbCommand myDbCommand = db.GetStoredProcCommand("Proc_TA_Update_LeaveDataFTPUpload", new object[] 
            {strLeaveDataFTPUpload});
            // The row count is ignored; the call succeeds even if no flag row changes.
            db.ExecuteNonQuery(myDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
