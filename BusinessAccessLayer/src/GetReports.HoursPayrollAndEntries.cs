/*
 * Runs stored procedures that produce attendance reports and return their rows to the caller as a
 * DataSet or DataTable. The reports cover hours worked, year and month closure, permissions,
 * manual time entries, on-duty entries, employee history and raw punches, and there are lookups
 * for levels, terminals, leave types, shift names and report headers. Each method builds a command
 * on the shared db_Con object, binds the caller's filter values and loads the results into a new
 * DataSet under the table name "Table". Two methods write a late-in or early-out reason through a
 * non-query call instead. The methods keep no state besides db_Con, need no call order, and pass
 * any exception on to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.ComponentModel;


/// <summary>
/// Contain functions which will reads data from Database throws caller(Functions which will fetch data from database)
/// Return Type    : DataSet/DataTable
/// </summary>
public partial class GetReports
{
    /// <summary>
    /// Gets the less-hours-worked report by running Proc_TA_RptLessHoursWorked with fifteen
    /// filters. The result is a fresh DataSet whose loaded table is named "Table".
    /// </summary>
    public DataSet SelectLessHoursWorkedReport(string Emp_Id, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, string SummaryOrDetail, long strEmpAutoId)
    {
        // The DataSet is created before the try block, so the name it is returned under is fixed
        // no matter what the procedure loads into it.
        DataSet dsLessWorked = new DataSet();
        try
        {
            // A null employee name becomes an empty string, so the procedure always gets a value
            // for @EmployeeName. Several later methods skip this step and pass empName on
            // unchanged.
            if (empName == null)
            {
                empName = "";
            }
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RptLessHoursWorked");
            // A CommandTimeout of 0 means ADO.NET waits as long as the procedure runs, so a slow
            // report over a wide date range is never cut off by the client.
            cmd.CommandTimeout = 0;
            db_Con.AddInParameter(cmd, "@EmployeeID", DbType.String, Emp_Id);
            // The dates go in as DbType.String, not DateTime, so the procedure itself must parse
            // them. Caller and procedure must agree on the text format.
            db_Con.AddInParameter(cmd, "@fromDat", DbType.String, dtFromDate);
            db_Con.AddInParameter(cmd, "@ToDat", DbType.String, dtToDate);
            db_Con.AddInParameter(cmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(cmd, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId is an int but is bound as Int16, so the value must lie between -32768 and
            // 32767 for the parameter to convert.
            db_Con.AddInParameter(cmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
            // SummaryOrDetail is sent as @TypeOfReport, and the procedure uses it to choose which
            // shape of report to return.
            db_Con.AddInParameter(cmd, "@TypeOfReport", DbType.String, SummaryOrDetail);
            // The long strEmpAutoId matches the Int64 parameter exactly, so no narrowing happens
            // here.
            db_Con.AddInParameter(cmd, "@EmpAutoId", DbType.Int64, strEmpAutoId);
            
            // LoadDataSet runs the command and fills dsLessWorked under the name "Table", which
            // callers can use to reach the result.
            db_Con.LoadDataSet(cmd, dsLessWorked, "Table");


        }
        catch (Exception ex)
        {
            throw ex;
        }
        // This line is reached only if loading succeeded. On any error the catch rethrows and no
        // DataSet is returned.
        return dsLessWorked;
    }

    /// <summary>
    /// Function which will get data for  TimeKprGAttendanceReport
    /// Return Type    : DataSet
    /// </summary>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet Select_Graph_Late_PunctualityReport(string Emp_Id, string levelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int strEmpAutoId)
    {
        DataSet dsGraphReport = new DataSet();
        // Unlike the first method, the null-name check sits outside the try block. It cannot
        // throw, so the behaviour is the same.
        if (empName == null)
        {
            empName = "";
        }
        try
        {
            // The command runs Proc_TA_RptGAttendance, whatever the method name suggests.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RptGAttendance");
            cmd.CommandTimeout = 0;
            db_Con.AddInParameter(cmd, "@EmployeeID", DbType.String, Emp_Id);
            db_Con.AddInParameter(cmd, "@LevelID", DbType.String, levelID);
            // The string dates are bound as DbType.DateTime, so the data provider converts them
            // when the command runs. Text it cannot parse shows up as an exception from
            // LoadDataSet, which the catch rethrows.
            db_Con.AddInParameter(cmd, "@FromDate", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(cmd, "@ToDate", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(cmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(cmd, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // The int strEmpAutoId is widened to fit the Int64 parameter, which always succeeds.
            db_Con.AddInParameter(cmd, "@EmpAutoId", DbType.Int64, strEmpAutoId);

            db_Con.LoadDataSet(cmd, dsGraphReport, "Table");

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGraphReport;
    }
    /// <summary>
    /// Function which will get data for  SelectYearClosureReport
    /// Return Type    : DataSet
    /// </summary>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectYearClosureReport(string levelID, string empName, string Year_SettingID, string EmployeeId,int employeeCategory,int employeeType,string UserGroupName,string GradeLevel,string strSwipeCard,int ParentId,int DesignationId,string Gender, long strEmpAutoId)
    {
        // Gets the year-closure report for the year setting named by Year_SettingID, filtered by
        // the same employee attributes as the other reports.
        DataSet dsSelectYearClosure = new DataSet();
        if (empName == null)
        {
            empName = "";
        }

        try
        {
            // The procedure name is fixed, and every filter below is added as a named input
            // parameter.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RptYearClosure");
            cmd.CommandTimeout = 0;
            db_Con.AddInParameter(cmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@LevelID", DbType.String, levelID);
            // Year_SettingID is passed as text, so the caller's string reaches the procedure
            // without any numeric check here.
            db_Con.AddInParameter(cmd, "@Year_SettingID", DbType.String, Year_SettingID);
            db_Con.AddInParameter(cmd, "@EmployeeId", DbType.String, EmployeeId);
            // The category and type names are lower-case here but start with a capital in other
            // methods. Each spelling must match this procedure's own parameter names.
            db_Con.AddInParameter(cmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // As elsewhere, ParentId must fit in a 16-bit signed range because it is bound as
            // Int16.
            db_Con.AddInParameter(cmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(cmd, "@EmpAutoId", DbType.Int64, strEmpAutoId);
            

            // Results load into the table "Table" of the DataSet that was just created, which the
            // method then returns.
            db_Con.LoadDataSet(cmd, dsSelectYearClosure, "Table");

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsSelectYearClosure;
    }


    /// <summary>
    /// Function which will get data for  SelectPayrollReport
    /// Return Type    : DataSet
    /// </summary>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectPayrollReport(string levelID, string empName, string MonthClosureId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int strEmpAutoId)
    {
        // Gets the month-closure payroll report. The closure period is chosen by MonthClosureId,
        // which is passed as text.
        DataSet dsSelectPayroll = new DataSet();
        if (empName == null)
        {
            empName = "";
        }

        try
        {
            // The procedure run is Proc_TA_RptMonthClosure. Payroll data is read from
            // month-closure records, as the procedure name indicates.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RptMonthClosure");
            cmd.CommandTimeout = 0;
            db_Con.AddInParameter(cmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@LevelID", DbType.String, levelID);
            db_Con.AddInParameter(cmd, "@MonthClosureId", DbType.String, MonthClosureId);
            db_Con.AddInParameter(cmd, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(cmd, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(cmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
            // strEmpAutoId is an int here but is bound as Int64, so a 32-bit value always widens
            // without loss.
            db_Con.AddInParameter(cmd, "@EmpAutoId", DbType.Int64, strEmpAutoId);
            

            // Filling by table name keeps the result reachable as "Table", the same as in the
            // other report methods.
            db_Con.LoadDataSet(cmd, dsSelectPayroll, "Table");

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsSelectPayroll;
    }

    /// <summary>
    /// Function which will get the payroll month closure details
    /// Return Type    : DataSet
    /// </summary>
    public DataSet SelectPayrollDurtaion()
    {
        // This empty DataSet is replaced by whatever ExecuteDataSet returns. It matters only in
        // that the variable is declared before the try block.
        DataSet dsSelectPayroll = new DataSet();
        try
        {
            // ExecuteDataSet with just a procedure name runs it with no parameter values. The
            // command timeout is not set to 0, so the provider's default timeout applies, unlike
            // the report methods.
            dsSelectPayroll = db_Con.ExecuteDataSet("Proc_TA_SelectPayrollMonthClosureDetails");
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return dsSelectPayroll;
    }



    /// <summary>
    /// Function which will save the reason for late in
    /// </summary>
    public void ReasonEntry_LateIn(int Process_Rec_ID, string Reason)
    {
        try
        {
            // The values after the procedure name are matched by position to the procedure's
            // parameters. Reason therefore comes first even though it is the method's second
            // argument, and swapping the two would bind the wrong values.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_EnterReason_LateIn", Reason, Process_Rec_ID);
            // The timeout is lifted after the command is built, and that must happen before
            // ExecuteNonQuery runs it.
            cmd.CommandTimeout = 0;
            // The affected-row count from ExecuteNonQuery is discarded. The caller learns only
            // whether an exception was thrown.
            db_Con.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// Function which will save the reason for early out
    /// </summary>
    public void ReasonEntry_EarlyExit(string Reason, int Process_Rec_ID)
    {
        try
        {
            // This method takes Reason first in its own signature, and the values are again passed
            // by position in the order Reason then Process_Rec_ID.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_EnterReason_EarlyOut", Reason, Process_Rec_ID);
            cmd.CommandTimeout = 0;
            // The early-out reason is written with a non-query call, so nothing is returned to the
            // caller.
            db_Con.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Select Level except employee Level
    /// Return Type    : DataSet
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet setFilter(string levId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Loads the levels that the filter procedure returns for the given level id.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RPT_FilterLevel");
            cmd.CommandTimeout = 0;
            // levId is bound as a string to @lid, so one or more level ids in whatever text form
            // the procedure expects can be passed through unchanged.
            db_Con.AddInParameter(cmd, "@lid", DbType.String, levId);
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Select Level except employee Level
    /// Return Type    : DataSet
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet setFilterUpdated(string levId, string TotalLevels)
    {
        DataSet ds = new DataSet();
        try
        {
            // The same lookup as setFilter, but it runs the updated procedure, which also takes
            // the total number of levels.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RPT_FilterLevelUpdated");
            cmd.CommandTimeout = 0;
            db_Con.AddInParameter(cmd, "@lid", DbType.String, levId);
            // TotalLevels is passed as text to @TotLevels, not as a number.
            db_Con.AddInParameter(cmd, "@TotLevels", DbType.String, TotalLevels);
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Function for fetching  terminal branch
    /// Return Type    : DataSet
    /// </summary>
    /// <returns>returns Terminal branch name</returns>
    public DataSet SelectTerminalName()
    {
        DataSet dsTerminal = new DataSet();
        try
        {
            // The terminal lookup takes no parameters and runs under the default command timeout.
            dsTerminal = db_Con.ExecuteDataSet("Proc_TA_SelectTerminalName");

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsTerminal;
    }

    /// <summary>
    /// Function for fetching  LeaveType
    /// Return Type    : DataSet
    /// </summary>
    /// <returns>returns LeaveType(PL.SL.EL)</returns>
    public DataSet SelectLeaveType()
    {
        DataSet dsLeaveType = new DataSet();
        try
        {
            // The leave types come straight from the procedure's result, with no filter applied.
            dsLeaveType = db_Con.ExecuteDataSet("Proc_TA_SelectLeaveType");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveType;
    }



    /// <summary>
    /// function to get shift short name
    /// </summary>
    /// <returns></returns>
    public DataTable GetShiftShortName()
    {
        DataSet ds_ShiftShortName = new DataSet();
        try
        {
            // The procedure runs with no parameters, and the whole returned DataSet replaces the
            // empty one.
            ds_ShiftShortName = db_Con.ExecuteDataSet("Proc_TA_GetShiftShortName");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        // Only the first result table is returned. The procedure must yield at least one result
        // set, or Tables[0] throws.
        return ds_ShiftShortName.Tables[0];
    }



    /// <summary>
    /// function to get shift short name without time
    /// Return Type    : DataTable
    /// </summary>
    public DataTable GetShiftShortNameWithOutTime()
    {
        // Despite its name, dsLeaveType holds the result of the shift-short-name-without-time
        // procedure.
        DataSet dsLeaveType = new DataSet();
        try
        {
            dsLeaveType = db_Con.ExecuteDataSet("Proc_TA_GetShiftShortNameWithOutTime");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // As in GetShiftShortName, only the first table is returned, so the procedure must produce
        // a result set.
        return dsLeaveType.Tables[0];
    }

    /// <summary>
    /// Select Header for reports
    /// Parameters     : Level  Id
    /// OUT Parameters : None
    /// Return Type    : DataTable
    /// </summary>
    /// <returns>returns Header name</returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataTable getHeader(int id)
    {
        DataSet ds = new DataSet();
        try
        {
            // Gets the header rows that reports show for one level.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_Rpt_header");
            cmd.CommandTimeout = 0;
            // Unlike most of the level filters here, the level id is bound as a 32-bit integer
            // rather than text.
            db_Con.AddInParameter(cmd, "@LevelId", DbType.Int32, id);
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // The table loaded as "Table" is the only one in this new DataSet, so Tables[0] refers to
        // it.
        return ds.Tables[0];
    }
    //---------------------------------------------------
    // Filter based on Minimum Level Read from the database
    //----------------------------------------------------

    /// <summary>
    /// Function for fetching LevelId related to Minim
    /// </summary>
    /// <returns></returns>
    public DataSet getMinLevel()
    {
        DataSet ds = new DataSet();
        try
        {
            // The minimum-level lookup takes no parameters. Its result replaces the empty DataSet
            // and is returned whole.
            ds = db_Con.ExecuteDataSet("Proc_TA_getMinimumLevel");

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Select RawDataReport report
    /// Return Type    : DataSet
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet RawData(string dtFromDate, string dtToDate, string empId, string empName, string userGroupName, int ParentId, int employeeCategory, int employeeType, int DesignationId, string Gender, int ProcessType, int EmpAutoID, string DeviceId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Gets the raw punch data report. Unlike the other reports, it can be filtered by
            // processing type and device.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_rptRawData");
            cmd.CommandTimeout = 0;
            // String dates are bound as DateTime, so the provider must be able to parse them when
            // the command runs.
            db_Con.AddInParameter(cmd, "@FromDate", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(cmd, "@ToDate", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(cmd, "@EmployeeId", DbType.String, empId);
            db_Con.AddInParameter(cmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(cmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@employeeType", DbType.Int32, employeeType);
            // ParentId is bound as Int16 here as well, so the value must stay within the 16-bit
            // signed range.
            db_Con.AddInParameter(cmd, "@ParentID", DbType.Int16, ParentId);
            db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
            // ProcessType is an int bound as Int16, so it must fit in 16 bits.
            db_Con.AddInParameter(cmd, "@ProcessType", DbType.Int16, ProcessType);
            db_Con.AddInParameter(cmd, "@EmpAutoId", DbType.Int64, EmpAutoID);
            // DeviceId is passed as text, which narrows the raw punches to the device or devices
            // the procedure matches.
            db_Con.AddInParameter(cmd, "@DeviceId", DbType.String, DeviceId);
            
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Select RawDataReport report for Dashboard
    /// Parameters     : dtFromDate, dtToDate, empId, empName
    /// OUT Parameters : 
    /// Return Type    : DataSet
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    
    public DataSet RawDataDashBoard(string dtFromDate, string dtToDate, string empId, string empName, string userGroupName, int ParentId, int employeeCategory, int employeeType, int DesignationId, string Gender, int EmpAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Runs the dashboard variant of the raw punch report. It takes the same filters as
            // RawData except ProcessType and DeviceId.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RptRawDataPunches_Dashboard");
            cmd.CommandTimeout = 0;
            // As in RawData, the date strings are converted to DateTime by the provider when the
            // command executes.
            db_Con.AddInParameter(cmd, "@FromDate", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(cmd, "@ToDate", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(cmd, "@EmployeeId", DbType.String, empId);
            db_Con.AddInParameter(cmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(cmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(cmd, "@ParentID", DbType.Int16, ParentId);
            db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
            // The int EmpAutoID widens to the Int64 parameter without loss.
            db_Con.AddInParameter(cmd, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    //---------------------------------------------------
    // Filter based on Minimum Level Read from the database
    //----------------------------------------------------
    /// <summary>
    /// Function for fetching LevelId related to Minim
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet getMinLevelUpdated(string LevelIDs)
    {
        DataSet ds = new DataSet();
        try
        {
            // The updated minimum-level procedure takes the level ids as one string parameter,
            // unlike getMinLevel, which takes none.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_getMinimumLevelUpdated");
            cmd.CommandTimeout = 0;
            // All level ids travel in the single LevelIDs string, so splitting them is left to the
            // procedure.
            db_Con.AddInParameter(cmd, "@LevelIDs", DbType.String, LevelIDs);
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    /// <summary>
    /// Select Premission report
    /// Parameters     : dtFromDate, dtToDate, empName, levelId, EmployeeId,employeeCategory,
    ///                  employeeType,UserGroupName,GradeLevel,Status
    /// OUT Parameters : 
    /// Return Type    : DataSet
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectPermissionReport(string dtFromDate, string dtToDate, string empName,
                                  string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string Status, string strSwipeCard, int ParentId, int DesignationId, string Gender, long EmpAutoID)
     {
        DataSet ds = new DataSet();
        try
        {
            // Gets the permission report for a date range and level, filtered by employee
            // attributes and by status.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RptPermission");
            cmd.CommandTimeout = 0;
            // The from and to dates are bound as DateTime from strings, so they must be parseable
            // by the provider.
            db_Con.AddInParameter(cmd, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(cmd, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(cmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(cmd, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(cmd, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, GradeLevel);
            // The Status argument is sent as @LeaveStatus, the name this procedure expects.
            db_Con.AddInParameter(cmd, "@LeaveStatus", DbType.String, Status);
            db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(cmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
            // EmpAutoID is already a long, so it matches the Int64 parameter exactly.
            db_Con.AddInParameter(cmd, "@EmpAutoId", DbType.Int64, EmpAutoID);
            
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    /// <summary>
    /// Select SelectManualTimeEntry report
    /// Parameters     : dtFromDate, dtToDate,levelId, empName, EmployeeId        
    /// OUT Parameters : 
    /// Return Type    : DataSet
    /// </summary>
    /// <returns></returns>
         [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
         public DataSet SelectManualTimeEntryReport(string empName, string EmployeeId, string dtFromDate, string dtToDate, string LevelID, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string Status, string strSwipeCard, int ParentId, int Designation, string Gender, long EmpAutoID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Gets the manual time entry report. Its parameters are added in a different order
                // from the other reports, which works because each one is bound by name.
                DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RptManualTimeEntry");
                cmd.CommandTimeout = 0;
                db_Con.AddInParameter(cmd, "@employeeName", DbType.String, empName);
                db_Con.AddInParameter(cmd, "@EmployeeId", DbType.String, EmployeeId);
                // Here the dates are bound as strings, so the procedure parses them, unlike the
                // permission report, which binds them as DateTime.
                db_Con.AddInParameter(cmd, "@fromDate", DbType.String, dtFromDate);
                db_Con.AddInParameter(cmd, "@ToDate", DbType.String, dtToDate);
                db_Con.AddInParameter(cmd, "@levelId", DbType.String, LevelID);
                db_Con.AddInParameter(cmd, "@employeeCategory", DbType.Int32, employeeCategory);
                db_Con.AddInParameter(cmd, "@employeeType", DbType.Int32, employeeType);
                db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, UserGroupName);
                db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, GradeLevel);
                // Status is passed as @Status here, while the permission report sends its status
                // as @LeaveStatus.
                db_Con.AddInParameter(cmd, "@Status", DbType.String, Status);
                db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
                db_Con.AddInParameter(cmd, "@ParentId", DbType.Int16, ParentId);
                // The Designation argument fills @DesignationID, the same parameter other methods
                // fill from DesignationId.
                db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, Designation);
                db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
                db_Con.AddInParameter(cmd, "@EmpAutoId", DbType.Int64, EmpAutoID);
             
                // The report rows load into "Table" of the new DataSet, which is returned to the
                // caller.
                db_Con.LoadDataSet(cmd, ds, "Table");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

    /// <summary>
    /// Gets the manual time entries for export. It takes the same filters as
    /// SelectManualTimeEntryReport, but the employee auto id comes first in the signature.
    /// </summary>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectManualTimeEntryExport(int EmpAutoID, string empName, string EmployeeId, string dtFromDate, string dtToDate, string LevelID, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string Status, string strSwipeCard, int ParentId, int Designation, string Gender)
    {
        DataSet ds = new DataSet();
        try
        {
            // The export procedure takes every filter of the report procedure, and the auto id is
            // bound first.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_ManualTimeEntryExport");
            cmd.CommandTimeout = 0;
            // The auto id is bound as Int32 under @EmpAutoID. This method adds no @EmpAutoId
            // parameter at the end.
            db_Con.AddInParameter(cmd, "@EmpAutoID", DbType.Int32, EmpAutoID);
            db_Con.AddInParameter(cmd, "@employeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@EmployeeId", DbType.String, EmployeeId);
            // Dates are sent as text, the same as in the manual time entry report.
            db_Con.AddInParameter(cmd, "@fromDate", DbType.String, dtFromDate);
            db_Con.AddInParameter(cmd, "@ToDate", DbType.String, dtToDate);
            db_Con.AddInParameter(cmd, "@levelId", DbType.String, LevelID);
            db_Con.AddInParameter(cmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(cmd, "@Status", DbType.String, Status);
            db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(cmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, Designation);
            db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);

            // The export rows come back in table "Table" of a new DataSet.
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


        /// <summary>
        /// Gets the on-duty entry report with the same filter set as the manual time entry report,
        /// plus an employee auto id.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public DataSet SelectOnDutyEntryReport(string empName, string EmployeeId, string dtFromDate, string dtToDate, string LevelID, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string Status, string strSwipeCard, int ParentId, int Designation, string Gender,int EmpAutoID)
        {
            DataSet ds = new DataSet();
            try
            {

                // The on-duty procedure takes string dates and a string status, the same as the
                // manual time entry procedure.
                DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RptOnDutyEntry");
                cmd.CommandTimeout = 0;
                db_Con.AddInParameter(cmd, "@employeeName", DbType.String, empName);
                db_Con.AddInParameter(cmd, "@EmployeeId", DbType.String, EmployeeId);
                db_Con.AddInParameter(cmd, "@fromDate", DbType.String, dtFromDate);
                db_Con.AddInParameter(cmd, "@ToDate", DbType.String, dtToDate);
                db_Con.AddInParameter(cmd, "@levelId", DbType.String, LevelID);
                db_Con.AddInParameter(cmd, "@employeeCategory", DbType.Int32, employeeCategory);
                db_Con.AddInParameter(cmd, "@employeeType", DbType.Int32, employeeType);
                db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, UserGroupName);
                db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, GradeLevel);
                db_Con.AddInParameter(cmd, "@Status", DbType.String, Status);
                db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
                db_Con.AddInParameter(cmd, "@ParentId", DbType.Int16, ParentId);
                db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, Designation);
                db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
                // EmpAutoID is bound as Int32 here, not the Int64 used by the report methods at
                // the top of this class.
                db_Con.AddInParameter(cmd, "@EmpAutoID", DbType.Int32, EmpAutoID);
                // Loading puts the results in table "Table", which the caller reads from the
                // returned DataSet.
                db_Con.LoadDataSet(cmd, ds, "Table");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        /// <summary>
        /// Gets the employee history report for a date range and shift, filtered by level and by
        /// employee attributes.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public DataSet SelectEmployeeHistory(string dtFromDate, string dtToDate, string EmployeeId, int shift, string empName, string levId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int Designation, string Gender,int EmpAutoID)
        {
         DataSet ds=new DataSet();
        try
        {
            // Runs Proc_Ta_RptEmployeeHistoryNew, binding the dates as text and each id by name.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_Ta_RptEmployeeHistoryNew");
            cmd.CommandTimeout = 0;
            db_Con.AddInParameter(cmd, "@fromDat", DbType.String, dtFromDate);
            db_Con.AddInParameter(cmd, "@ToDat", DbType.String, dtToDate);
            db_Con.AddInParameter(cmd, "@EmployeeID", DbType.String, EmployeeId);
            // The shift filter is an int bound as Int32, the same as the shift filter in the
            // less-hours-worked report.
            db_Con.AddInParameter(cmd, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(cmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(cmd, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(cmd, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(cmd, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(cmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(cmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(cmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(cmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(cmd, "@DesignationID", DbType.Int32, Designation);
            db_Con.AddInParameter(cmd, "@Gender", DbType.String, Gender);
            // The auto id is bound as Int32 under @EmpAutoID, matching the on-duty report.
            db_Con.AddInParameter(cmd, "@EmpAutoID", DbType.Int32, EmpAutoID);
            
            // The history rows are loaded into "Table", and on error the catch rethrows so nothing
            // is returned.
            db_Con.LoadDataSet(cmd, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
        
}
