/*
 * Fills DataSets for attendance, schedule, shift and absence reports by running stored procedures
 * on db_Con, the class's Enterprise Library Database. Most methods follow one pattern: they create
 * the procedure command, set CommandTimeout to 0 so long reports wait without a time limit, add
 * each argument as a named input parameter with an explicit DbType, and load the result into a
 * table named Table. Because parameters are bound by name, the order of the AddInParameter calls
 * does not matter, but each name must exist in the procedure. The DbType given to each argument
 * decides how it is converted, which limits the values callers may pass.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;



using DataAccessLayer;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

public partial class GetReports
{
    public DataSet SelectExceptionalAttendanceReport(string procedureName, string MinWorkHours,
        string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId,
            int employeeCategory, int employeeType, string UserGroupName, string GradeLevel,
        string strSwipeCard, int ParentId, int DesignationId, string Gender, int shift, int DataLoading, long EmpAutoID, int Export ,int ContractorID)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommond = db_Con.GetStoredProcCommand(procedureName);
            dbCommond.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommond, "@MinWorkHours", DbType.String, MinWorkHours);
            // The date arguments are strings typed as DateTime, so each must parse as a date when
            // the command runs, or execution fails.
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommond, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId is an int sent as Int16, so it must lie between -32768 and 32767; for
            // example, 40000 fails with an overflow when the command runs.
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommond, "@Shift", DbType.Int16, shift);
            db_Con.AddInParameter(dbCommond, "@DataLoading", DbType.Int16, DataLoading);
            // EmpAutoID is a long sent as Int64, so its whole range passes.
            db_Con.AddInParameter(dbCommond, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.AddInParameter(dbCommond, "@Export", DbType.Int16, Export);
            db_Con.AddInParameter(dbCommond, "@ContractorID", DbType.Int32, ContractorID);
            // The first result set goes into the DataSet under the name Table, so callers can read
            // it as Tables[0]; any further result sets become further tables.
            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectElletixMonthlyAttendanceReport(string procedureName,
        string MinWorkHours, string dtFromDate, string dtToDate, string empName, string levelId,
        string EmployeeId, int employeeCategory, int employeeType, string UserGroupName,
        string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender,
        int shift, int DataLoading, long EmpAutoID, int Export)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommond = db_Con.GetStoredProcCommand(procedureName);
            dbCommond.CommandTimeout = 0;
            // The MinWorkHours threshold is passed as text, and the procedure decides how to read
            // it.
            db_Con.AddInParameter(dbCommond, "@MinWorkHours", DbType.String, MinWorkHours);
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommond, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommond, "@Shift", DbType.Int16, shift);
            db_Con.AddInParameter(dbCommond, "@DataLoading", DbType.Int16, DataLoading);
            db_Con.AddInParameter(dbCommond, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.AddInParameter(dbCommond, "@Export", DbType.Int16, Export);

            // The shape of the result is set entirely by the named procedure; this method only
            // fixes the table name.
            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// DataObjectMethod marks this as the default Select method offered by an ObjectDataSource
    /// bound to this class.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectMonthlyAttendance_Ardlysis(string MinWorkHours,
        string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId,
        int employeeCategory, int employeeType, string UserGroupName, string GradeLevel,
        string strSwipeCard, int ParentId, int DesignationId, string Gender, int shift, int DataLoading, Int64 EmpAutoID, int FromDashboard, int ContractorID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Uses a fixed procedure with the usual report filters, plus @FromDashboard and
            // @ContractorID, and without @Export.
            DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_TA_RptMonthlyAttendance_Ardlysis");
            dbCommond.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommond, "@MinWorkHours", DbType.String, MinWorkHours);
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommond, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommond, "@Shift", DbType.Int16, shift);
            db_Con.AddInParameter(dbCommond, "@DataLoading", DbType.Int16, DataLoading);
            // EmpAutoID is an Int64 here, but it is sent as Int32, so ids above 2147483647 fail
            // when the command runs. The dashboard report sends it as Int64.
            db_Con.AddInParameter(dbCommond, "@EmpAutoID", DbType.Int32, EmpAutoID);
            // FromDashboard is sent unchanged as Int32; what each value selects is decided inside
            // the procedure.
            db_Con.AddInParameter(dbCommond, "@FromDashboard", DbType.Int32, FromDashboard);
            db_Con.AddInParameter(dbCommond, "@ContractorID", DbType.Int32, ContractorID);
            
            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectMonthlyAttendanceDetailReport(string MinWorkHours, string dtFromDate, string dtToDate,
   string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName,
    string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int shift, int DataLoading, int EmpAutoID
       , int ContractorID)
    {
        DataSet ds = new DataSet();
        try
        {
            // A fixed procedure for the detail view. Like the exceptional report it ends with
            // @ContractorID, but it has no @Export parameter.
            DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_TA_RptMonthlyAttendance_Detail");
            dbCommond.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommond, "@MinWorkHours", DbType.String, MinWorkHours);
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommond, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommond, "@Shift", DbType.Int16, shift);
            db_Con.AddInParameter(dbCommond, "@DataLoading", DbType.Int16, DataLoading);
            // EmpAutoID is already an int here, so sending it as Int32 loses nothing.
            db_Con.AddInParameter(dbCommond, "@EmpAutoID", DbType.Int32, EmpAutoID);
            db_Con.AddInParameter(dbCommond, "@ContractorID", DbType.Int32, ContractorID);
            
            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectMonthlyAttendanceReportDashboard(string MinWorkHours, string dtFromDate, string dtToDate,
  string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName,
   string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int shift, int DataLoading, long EmpAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            // The dashboard variant sends no @ContractorID and no @Export, and it sends EmpAutoID
            // as Int64.
            DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_TA_RptMonthlyAttendance_Dashboard");
            dbCommond.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommond, "@MinWorkHours", DbType.String, MinWorkHours);
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommond, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommond, "@Shift", DbType.Int16, shift);
            // DataLoading is an int sent as Int16, so it must fit in -32768 to 32767, just as
            // Shift and ParentId must.
            db_Con.AddInParameter(dbCommond, "@DataLoading", DbType.Int16, DataLoading);
            db_Con.AddInParameter(dbCommond, "@EmpAutoId", DbType.Int64, EmpAutoID);
           

            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTotalDaysWorkedReport(string dtFromDate, string dtToDate,
   string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, int NoOfDays, string UserGroupName,
    string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, string TotalDays, int EmpAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Has no @MinWorkHours or @Shift. Instead it adds a day count and a day total, both
            // shown below.
            DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_TA_RptTotalDaysWorked");
            dbCommond.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommond, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@employeeType", DbType.Int32, employeeType);
            // NoOfDays is sent as a number.
            db_Con.AddInParameter(dbCommond, "@NoOfDays", DbType.Int32, NoOfDays);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            // TotalDays stays a string, so the procedure receives the text exactly as the caller
            // gave it.
            db_Con.AddInParameter(dbCommond, "@TotalDays", DbType.String, TotalDays);
            db_Con.AddInParameter(dbCommond, "@EmpAutoID", DbType.Int32, EmpAutoID);

            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// The only method in this file that passes values by position. Enterprise Library discovers
    /// the procedure's parameters and fills them in the order dtFromDate, dtToDate, empId, shift,
    /// empName, levId, so this order must match the procedure.
    /// </summary>
    public DataSet SelectEmpSchedule(string dtFromDate, string dtToDate, string empId, int shift, string empName,int levId)
    {
        DataSet ds = new DataSet();
        try
        {
            // No command is exposed here, so no CommandTimeout is set and the provider's default
            // wait applies, unlike the other reports.
            ds = db_Con.ExecuteDataSet("Proc_TA_rptEmployeeSchedule "
                , dtFromDate, dtToDate, empId, shift, empName ,levId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectEmployee(string dtFromDate, string dtToDate,
    string EmployeeId, int shift, string empName, string levId, int employeeCategory, int employeeType
        , string EmployeeStatus, string UserGroupName, string GradeLevel, string strSwipeCardOpt, string strSwipeCard, int ParentId
            , int DesignationId, string Gender, int EmpAutoID,int expiryNo)
    {
        DataSet ds = new DataSet();       
        try
        {
            // Unlike the attendance reports, the dates here are sent as DbType.String, so the
            // procedure receives the text and parses it itself; no date check happens on this
            // side.
            DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_Ta_RptEmployee");
            dbCommond.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.String, dtToDate);
            db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommond, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbCommond, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommond, "@EmployeeStatus", DbType.String, EmployeeStatus);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
            
            // The swipe-card option travels in @SwipeOpt, separately from the card value in
            // @EmpSwipeCard.
            db_Con.AddInParameter(dbCommond, "@SwipeOpt", DbType.String, strSwipeCardOpt);
            
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommond, "@EmpAutoID", DbType.Int32, EmpAutoID);
            // expiryNo is sent unchanged as Int32; the procedure decides how it filters.
            db_Con.AddInParameter(dbCommond, "@expiryNo", DbType.Int32, expiryNo);
            
            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

     public DataSet SelectEmployeeShiftNotAlloc(string dtFromDate, string dtToDate,
    string EmployeeId, int shift, string empName, string levId, int employeeCategory, int employeeType
        , string EmployeeStatus, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId
            , int DesignationId, string Gender, long EmpAutoID)
    {
        DataSet ds = new DataSet();       
        try
        {
            // Uses the same filters as SelectEmployee without @SwipeOpt and @expiryNo, and sends
            // EmpAutoID as Int64 rather than Int32.
            DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_Ta_RptEmployeeShiftNotAlloc");
            dbCommond.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.String, dtToDate);
            db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommond, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbCommond, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommond, "@EmployeeStatus", DbType.String, EmployeeStatus);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);            
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommond, "@EmpAutoId", DbType.Int64, EmpAutoID);
            
            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

     public DataSet SelectEmployeeShiftwiseReport(int shift, string shiftDate, string ParentId)
     {
         DataSet ds = new DataSet();
         try
         {
             // No CommandTimeout is set, so this report uses the provider's default wait, unlike
             // the other reports.
             DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_TA_ShiftwiseAttendanceReport");
             
             db_Con.AddInParameter(dbCommond, "@ShiftId", DbType.Int16, shift);
             // ParentId arrives as a string and is sent as Int16, so it must be numeric text
             // between -32768 and 32767, or the command fails when it runs.
             db_Con.AddInParameter(dbCommond, "@level_Id", DbType.Int16, ParentId);
             // The shift date goes as text, without conversion.
             db_Con.AddInParameter(dbCommond, "@Date", DbType.String, shiftDate);
             
             db_Con.LoadDataSet(dbCommond, ds, "Table");
         }
         catch (Exception)
         {
             // The catch rethrows unchanged, so callers receive the original exception.
             throw;
         }
         return ds;
     }

     public DataSet GetNearestShiftDetails(string dtFromDate,
   string EmployeeId, int shift, string empName, int employeeCategory, int employeeType
       , string UserGroupName, string GradeLevel, int ParentId,int DesignationId, string Gender, long EmpAutoID)
     {
         DataSet ds = new DataSet();
         try
         {
             // Works from a single start date: there is no end-date, level or swipe-card
             // parameter, and the date is sent as a string.
             DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_TA_RptGettingNearShiftDetailsUsingInpunch");
             dbCommond.CommandTimeout = 0;
             db_Con.AddInParameter(dbCommond, "@fromDat", DbType.String, dtFromDate);             
             db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
             db_Con.AddInParameter(dbCommond, "@shift", DbType.Int32, shift);
             db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);             
             db_Con.AddInParameter(dbCommond, "@EmployeeCategory", DbType.Int32, employeeCategory);
             db_Con.AddInParameter(dbCommond, "@EmployeeType", DbType.Int32, employeeType);
             db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
             db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel); 
             // ParentId is narrowed to Int16 here as well, with the same -32768 to 32767 limit.
             db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
             db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
             db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
             db_Con.AddInParameter(dbCommond, "@EmpAutoId", DbType.Int64, EmpAutoID);
             
             db_Con.LoadDataSet(dbCommond, ds, "Table");
         }
         catch (Exception ex)
         {
             throw ex;
         }
         return ds;
     }

     public DataSet GetNearestShiftDetails_ShiftAllocation(string dtFromDate,
  string EmployeeId, int shift, string empName, int employeeCategory, int employeeType
      , string UserGroupName, string GradeLevel, int ParentId, int DesignationId, string Gender, long EmpAutoID
      , string dtTodate)
     {
         DataSet ds = new DataSet();
         try
         {
             // Adds an end date to the nearest-shift lookup. The two dates are sent as strings
             // under @fromDat and @Todate.
             DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_GettingNearShiftDetailsUsingInpunch");
             dbCommond.CommandTimeout = 0;
             db_Con.AddInParameter(dbCommond, "@fromDat", DbType.String, dtFromDate);
             // dtTodate is the last argument of this method but is added second. Parameters are
             // bound by name, so the position makes no difference.
             db_Con.AddInParameter(dbCommond, "@Todate", DbType.String, dtTodate);
             db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
             db_Con.AddInParameter(dbCommond, "@shift", DbType.Int32, shift);
             db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
             db_Con.AddInParameter(dbCommond, "@EmployeeCategory", DbType.Int32, employeeCategory);
             db_Con.AddInParameter(dbCommond, "@EmployeeType", DbType.Int32, employeeType);
             db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
             db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
             db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
             db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
             db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
             db_Con.AddInParameter(dbCommond, "@EmpAutoId", DbType.Int64, EmpAutoID);

             db_Con.LoadDataSet(dbCommond, ds, "Table");
         }
         catch (Exception ex)
         {
             throw ex;
         }
         return ds;
     }

     public DataSet GetAutoShiftDetails_ShiftAllocation
      (string EmployeeId, string empName, int employeeCategory, int employeeType
         , string UserGroupName, string GradeLevel, int ParentId, int DesignationId, string Gender, long EmpAutoID)
     {
         DataSet ds = new DataSet();
         try
         {
             // No date or shift filters are sent, only employee filters.
             DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_GettingAutoShiftConfiguration");
             dbCommond.CommandTimeout = 0;  
             db_Con.AddInParameter(dbCommond, "@EmployeeId", DbType.String, EmployeeId);
             db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
             db_Con.AddInParameter(dbCommond, "@EmployeeCategory", DbType.Int32, employeeCategory);
             db_Con.AddInParameter(dbCommond, "@EmployeeType", DbType.Int32, employeeType);
             db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, UserGroupName);
             db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, GradeLevel);
             db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
             db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, DesignationId);
             db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
             // EmpAutoID is sent as Int64, matching its long argument.
             db_Con.AddInParameter(dbCommond, "@EmpAutoId", DbType.Int64, EmpAutoID);

             db_Con.LoadDataSet(dbCommond, ds, "Table");
         }
         catch (Exception ex)
         {
             throw ex;
         }
         return ds;
     }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectAbsent(string dtFromDate, string dtToDate, string empId, int shift, string empName, string levId, int employeeCategory, int employeeType
            , string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int Designation, string Gender, int absentType, long EmpAutoID,
         int ExportType ,int ContinuousAbsentDays)
    {
        DataSet ds = new DataSet();
        
        try
        {
            // The absence report adds @session, @ExportType and @ContinueAbsentDays to the usual
            // filters, and sends the dates as strings.
            DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_Ta_rptAbsent");
            dbCommond.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommond, "@fromDat", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCommond, "@ToDat", DbType.String, dtToDate);
            db_Con.AddInParameter(dbCommond, "@empId", DbType.String, empId);
            db_Con.AddInParameter(dbCommond, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCommond, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommond, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbCommond, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommond, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommond, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommond, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommond, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommond, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommond, "@DesignationID", DbType.Int32, Designation);
            db_Con.AddInParameter(dbCommond, "@Gender", DbType.String, Gender);
            // absentType is an int but is sent as DbType.String under @session, so the procedure
            // receives its decimal text; for example, 2 arrives as '2'.
            db_Con.AddInParameter(dbCommond, "@session", DbType.String, absentType);
            db_Con.AddInParameter(dbCommond, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.AddInParameter(dbCommond, "@ExportType", DbType.Int32, ExportType);
            
            // ContinuousAbsentDays travels as @ContinueAbsentDays. The C# and SQL names differ, so
            // look for the SQL name when tracing the value into the procedure.
            db_Con.AddInParameter(dbCommond, "@ContinueAbsentDays", DbType.Int32, ContinuousAbsentDays);
            


            db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet Select8DaysWorking( string dtFromDate)
    {

        DataSet ds = new DataSet();
        try
        {
               // Only the date comes from the caller.
               DbCommand dbCommond = db_Con.GetStoredProcCommand("Proc_TA_Continuos10Dayworking");
               dbCommond.CommandTimeout = 0;
               // dtFromDate is typed as DateTime, so it must parse as a date when the command
               // runs.
               db_Con.AddInParameter(dbCommond, "@date", DbType.DateTime,dtFromDate);
               // @type is always the literal 8days; callers cannot change it.
               db_Con.AddInParameter(dbCommond, "@type", DbType.String, "8days");
               db_Con.LoadDataSet(dbCommond, ds, "Table");
        }
        catch (Exception)
        {
            // Rethrows unchanged, so the caller receives the original exception.
            throw;
        }
        return ds;
    }
}
