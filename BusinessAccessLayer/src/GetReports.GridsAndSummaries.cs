/*
 * Runs report and grid stored procedures for employee attendance, movements, shifts, leave policy,
 * time sheets and head counts, and returns their rows as DataSets; GetDateMonth returns a
 * DataTable and SelectShiftNotAllocatedEmployees returns a scalar count. Every method goes through
 * the shared db_Con database object in one of two ways. Either it builds a command and adds named,
 * typed parameters, then loads the results into a table called "Table", or it passes values by
 * position and lets the library match them to the procedure's parameters in declared order. Most
 * commands set CommandTimeout to 0 so long reports are not cut off. Apart from db_Con, no state is
 * shared, so the methods can be called in any order, and every catch block rethrows so failures
 * reach the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Management;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Web;
using System.Net.Mail;
using DataAccessLayer;

public partial class GetReports
{
    #region Dataset methods

    /// <summary>
    /// to get employee statistics report based on criteria 
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectEmployeeHistory_Arabic(string dtFromDate, string dtToDate, string EmployeeId, int shift, string empName, string levId, int employeeCategory, int employeeType,string UserGroupName,string GradeLevel,string strSwipeCard,int ParentId,int Designation,string Gender,int EmpAutoID)
    {
        // Runs Proc_Ta_RptEmployeeHistoryNew_Arabic with fifteen named filters and returns
        // whatever rows it produces. An empty result gives a DataSet whose table has no rows
        // rather than null.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_Ta_RptEmployeeHistoryNew_Arabic");

            // A timeout of 0 makes ADO.NET wait without limit, so a report over a wide date range
            // is not aborted, and the calling thread blocks until the procedure finishes.
            dbCom.CommandTimeout = 0;

            // The from and to dates are bound as DbType.String, unlike the DateTime binding in the
            // leave policy, time sheet and export methods, so the procedure receives the caller's
            // text unchanged.
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDat", DbType.String, dtToDate);

            db_Con.AddInParameter(dbCom, "@EmployeeID", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCom, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbCom, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId is declared int but bound as Int16, so callers must keep it within -32768
            // to 32767.
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, Designation);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCom, "@EmpAutoID", DbType.Int32, EmpAutoID);
            // LoadDataSet opens and closes the connection itself and fills ds, mapping the first
            // result set to a table named "Table".
            db_Con.LoadDataSet(dbCom, ds, "Table");


        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }
    /// <summary>
    /// To display employee attendance details
    /// </summary>
    /// <returns></returns>
    /// 
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectAttendanceXtraGrid(string FromDate, string ToDate, string UserGroupName, string GradeLevel, string LevelRights, int ParentId, long EmpAutoID)
    {
        // Fetches attendance rows for a date range, narrowed by user group, grade level, level
        // rights, parent level and one employee's auto id, for display in a grid.
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_SelectAttendanceXtraGrid");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@FromDate", DbType.String, FromDate);
            db_Con.AddInParameter(dbCom, "@ToDate", DbType.String, ToDate);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCom, "@LevelRights", DbType.String, LevelRights);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            // EmpAutoID is a long here and is bound as Int64, whereas the history report binds an
            // int as Int32.
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.LoadDataSet(dbCom, ds, "Table");

        }



        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;
    }

    /// <summary>
    /// To fill movements entry in xtragrid
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectMovementsEntryXtraGrid(string FromDate, string ToDate, string UserGroupName, string GradeLevel, string LevelRights, int ParentId, long EmpAutoID)
    {
        // Uses the same seven filters and the same binding as SelectAttendanceXtraGrid but runs
        // the movements-entry procedure. Keep the two lists in step if the shared filter set
        // changes.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_SelectMovementsEntryXtraGrid");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@FromDate", DbType.String, FromDate);
            db_Con.AddInParameter(dbCom, "@ToDate", DbType.String, ToDate);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCom, "@LevelRights", DbType.String, LevelRights);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.LoadDataSet(dbCom, ds, "Table");


        }



        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }

    /// <summary>
    /// For grid view
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectEmployeeDetailXtraGrid1(string FromDate, string ToDate, string UserGroupName, string GradeLevel, string LevelRights, int parentLevelId, long EmpAutoID)
    {
        // Sends the date range together with the access filters to
        // Proc_TA_SelectEmployeeDetailXtraGrid. SelectEmployeeDetailXtraGrid below runs the same
        // procedure without dates.
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_SelectEmployeeDetailXtraGrid");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@FromDate", DbType.String, FromDate);
            db_Con.AddInParameter(dbCom, "@ToDate", DbType.String, ToDate);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCom, "@LevelRights", DbType.String, LevelRights);
            // The argument named parentLevelId fills @ParentId and is bound as Int16, so it must
            // fit that range.
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, parentLevelId);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);

            db_Con.LoadDataSet(dbCom, ds, "Table");

        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;
    }

    /// <summary>
    /// For grid view
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectEmployeeDetailXtraGrid(string UserGroupName, string GradeLevel, string LevelRights, int parentLevelId, long EmpAutoID)
    {
        // Runs the same procedure as SelectEmployeeDetailXtraGrid1 but adds no @FromDate or
        // @ToDate. SQL Server then uses the procedure's own defaults for them, and the call fails
        // if those parameters have no defaults.
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_SelectEmployeeDetailXtraGrid");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCom, "@LevelRights", DbType.String, LevelRights);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, parentLevelId);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);

            db_Con.LoadDataSet(dbCom, ds, "Table");

        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;
    }

    /// <summary>
    /// To display employee shift details
    /// </summary>
    /// <returns></returns>
    /// 
    
    public DataSet SelectEmployeeShiftDetailXtraGrid(string UserGroupName, string GradeLevel)
    {
        // ExecuteDataSet with a procedure name and values makes the library discover the
        // procedure's parameters and assign UserGroupName and GradeLevel by position, so their
        // order must match the procedure's declaration. No timeout override is applied here, so
        // the provider's default timeout holds.
        DataSet ds = new DataSet();
        try
        {
            // The DataSet created above is replaced by the new one the library returns.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectEmployeeShiftDetailXtraGrid", UserGroupName, GradeLevel);


        }

        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;
    }

    /// <summary>
    /// To select the employees in grid view on not allocated
    /// </summary>
    /// <returns></returns>
    public int SelectShiftNotAllocatedEmployees(string ShiftDay, int employeeId, int year, int month)
    {
        // Returns a count rather than rows: the first column of the first row the procedure
        // produces, converted to int.
        int ReturnCount = 0;
        try
        {
            // The four values are matched by position to the discovered parameters of
            // Proc_TA_SelectShiftNotAllocated, in the order ShiftDay, employeeId, year, month.
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_SelectShiftNotAllocated", ShiftDay, employeeId, year, month);

            dbCom.CommandTimeout = 0;

            // Convert.ToInt32 returns 0 when ExecuteScalar yields null because no row came back,
            // throws when the value is DBNull, and turns a numeric string such as "12" into 12.
            ReturnCount = Convert.ToInt32(db_Con.ExecuteScalar(dbCom));
        }

        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ReturnCount;
    }

    /// <summary>
    /// To select Inout employees 
    /// </summary>
    /// <returns></returns>
    public DataSet SelectInOutEmployeeNew(string empId, string empName, string levId, string employeeCategory, string employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, string Fromdate, string Todate, int DesignationId, string Gender, int EmpAutoID)
    {
        try
        {
            // Fourteen values are passed by position, so their order here must equal the parameter
            // order of Proc_TA_RptEmployeeInOutDetails. Swapping two strings, such as empName and
            // levId, would still run but would filter on the wrong fields.
            DataSet ds = new DataSet();
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptEmployeeInOutDetails", empId, empName, levId, employeeCategory, employeeType, UserGroupName, GradeLevel, strSwipeCard, ParentId, Fromdate, Todate, DesignationId, Gender, EmpAutoID);
            // The timeout is set after the parameters are discovered, so it governs only the
            // report execution below.
            dbCom.CommandTimeout = 0;
            return db_Con.ExecuteDataSet(dbCom);
        }

        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

    }

    public DataSet SelectInOutEmployeeSummarySollalio(string empId, string empName, string levId, string employeeCategory, string employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, string Fromdate, string Todate, int DesignationId, string Gender, int EmpAutoID)
    {

        // Sends the same fourteen positional values as SelectInOutEmployeeNew to
        // Proc_TA_RptEmployeeInOutSummary_sollalio. There is no try block, so errors from
        // parameter discovery or execution go straight to the caller.
        DataSet ds = new DataSet();
        DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptEmployeeInOutSummary_sollalio", empId, empName, levId, employeeCategory, employeeType, UserGroupName, GradeLevel, strSwipeCard, ParentId, Fromdate, Todate, DesignationId, Gender, EmpAutoID);
        dbCom.CommandTimeout = 0;
        return db_Con.ExecuteDataSet(dbCom);


    }


    public DataSet SelectInOutEmployeeSummary(string empId, string empName, string levId, string employeeCategory, string employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, string Fromdate, string Todate, int DesignationId, string Gender, int EmpAutoID)
    {

        // Identical to SelectInOutEmployeeSummarySollalio apart from the procedure it runs,
        // Proc_TA_RptEmployeeInOutSummary. The positional order must match that procedure's
        // parameters.
        DataSet ds = new DataSet();
        DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptEmployeeInOutSummary", empId, empName, levId, employeeCategory, employeeType, UserGroupName, GradeLevel, strSwipeCard, ParentId, Fromdate, Todate, DesignationId, Gender, EmpAutoID);
        dbCom.CommandTimeout = 0;
        return db_Con.ExecuteDataSet(dbCom);
       

    }
    /// <summary>
    /// to get leave policy not allocated report  based on criteria 
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet LeavePolicyNotAllocationReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType,string userGroupName,string gradeLevel,string strSwipeCard,int ParentId,int DesignationId,string Gender,long EmpAutoID)
    {
        // Runs Proc_TA_RptLeavePolicyNotAllocated with fourteen named filters covering dates,
        // employee identity, organisation level, category, type, access group, swipe card,
        // designation and gender.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptLeavePolicyNotAllocated");
            dbCom.CommandTimeout = 0;

            // The dates arrive as strings but are bound as DbType.DateTime, so the provider must
            // convert them. A string that cannot be read as a date makes the call fail when the
            // command runs, before the procedure sees it.
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCom, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
            // EmpAutoID is a long and is bound as Int64, so the full range reaches the procedure.
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.LoadDataSet(dbCom, ds, "Table");


        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }

[System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet TimeSheetReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, long EmpAutoID,int IsExport, string status)
    {
        // Takes the same filters and date binding as LeavePolicyNotAllocationReport, adds IsExport
        // and status, and passes both through unchanged to Proc_TA_RptTimeSheet.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptTimeSheet");
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCom, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
            // IsExport is an int bound as Int64; the widening keeps every int value intact.
            db_Con.AddInParameter(dbCom, "@IsExport", DbType.Int64, IsExport);
            db_Con.AddInParameter(dbCom, "@status", DbType.String, status);

            
            db_Con.LoadDataSet(dbCom, ds, "Table");


        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }

    /// <summary>
    /// To select Total working days based on month and year
    /// </summary>
    /// <returns></returns>
    public DataSet SelectTotalWorkingDays(string SelectedMonth, string SelectedYear)
    {
        // Month and year go by position as strings to Proc_TA_SelectWorkingDays, month first. That
        // order must stay aligned with the procedure's declared parameters.
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectWorkingDays", SelectedMonth, SelectedYear);
        }



        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }


    /// <summary>
    /// To get summary report count
    /// </summary>
    /// <returns></returns>
    public DataSet SelectSummaryReportCount(string dtFromDate,string userGroupName,int ParentId)
    {
        // Runs the summary count procedure for a single date, sent as text in @Date, within one
        // user group and parent level.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptSummaryCount");
            dbCom.CommandTimeout = 0;
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@Date", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);

            db_Con.LoadDataSet(dbCom, ds, "Table");
        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }

    /// <summary>
    /// to Get Orgnization Summary For head count 
    /// </summary>
    /// <param name="dtFromDate"></param>
    /// <param name="Shift"></param>
    /// <returns></returns>
    public DataSet SelectOrgnizationSummary(string dtFromDate,int Shift)
    {
        // Unlike the other head count calls, it sends no user group, parent or employee filter,
        // only the date text and a shift id.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptHeadCountDetailSummary");
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@shiftDate", DbType.String, dtFromDate);
            // Shift is an int bound as Int16, so the id must fit that range.
            db_Con.AddInParameter(dbCom, "@shiftID", DbType.Int16, Shift);
           
            db_Con.LoadDataSet(dbCom, ds, "Table");
        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }
    
    /// <summary>
    /// to Get Summary Report For head count 
    /// </summary>
    /// <param name="dtFromDate"></param>
    /// <param name="userGroupName"></param>
    /// <param name="ParentId"></param>
    /// <param name="Shift"></param>
    /// <returns></returns>
    public DataSet SelectSummaryReport(string dtFromDate, string userGroupName, int ParentId,int Shift,int ExportType, int EmpAutoID)
    {
        // Adds shift, export type and employee auto id to the date, user group and parent filters
        // used by SelectSummaryReportCount, then runs Proc_TA_RptHeadCountSummary.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptHeadCountSummary");
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@Date", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@ShiftId", DbType.Int16, Shift);
            db_Con.AddInParameter(dbCom, "@ExportType", DbType.Int32, ExportType);
            // EmpAutoID is an int here but is bound as Int64, a widening that preserves every
            // value.
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
            
            db_Con.LoadDataSet(dbCom, ds, "Table");
        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }
    /// <summary>
    /// To select details report to show in report
    /// </summary>
    /// <param name="dtFromDate"></param>
    /// <param name="userGroupName"></param>
    /// <param name="ParentId"></param>
    /// <param name="Shift"></param>
    /// <returns></returns>
    public DataSet SelectDetailsReport(string dtFromDate, string userGroupName, int ParentId, int Shift, int EmpAutoID)
    {
        // Uses the same filters as SelectSummaryReport, minus ExportType, against
        // Proc_TA_RptHeadCountDetails.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptHeadCountDetails");
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@Date", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@ShiftId", DbType.Int16, Shift);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);

            db_Con.LoadDataSet(dbCom, ds, "Table");
        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }

    /// <summary>
    /// Get date of month
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    public DataTable GetDateMonth(string from,string to)
    {
        // Sends the from and to strings unchanged to Proc_TA_GetDatesWithFormat and hands back a
        // bare DataTable instead of the DataSet.
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_GetDatesWithFormat");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@From", DbType.String, from);
            db_Con.AddInParameter(dbCom, "@To", DbType.String, to);
            db_Con.LoadDataSet(dbCom, ds, "Table");
        }
        catch (Exception sql_ex)
        {
            throw sql_ex;
        }
        // Only the first table is returned. If the procedure produced no result set, Tables is
        // empty and this index throws IndexOutOfRangeException.
        return ds.Tables[0];
    }
    /// <summary>
    /// To get working days of every employee
    /// </summary>
    /// <returns></returns>
    public DataSet SelectCountfactorWorkingdays(string empName, string EmployeeId, string dtFromDate, string dtToDate, string LevelID, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, short ParentId, int Designation, string Gender,int EmpAutoID)
    {
        // The argument order differs from the other reports, with name and id coming before the
        // dates, so callers must take care not to shift arguments when calling it.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptTotalWorkingDays");
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@employeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCom, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCom, "@fromDate", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDate", DbType.String, dtToDate);
            db_Con.AddInParameter(dbCom, "@levelId", DbType.String, LevelID);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId already arrives as short, which matches its Int16 binding, so no range
            // concern arises here.
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, Designation);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
            // EmpAutoID is an int bound as Int32, so it must agree with whatever width the
            // procedure declares for @EmpAutoID.
            db_Con.AddInParameter(dbCom, "@EmpAutoID", DbType.Int32, EmpAutoID);
            db_Con.LoadDataSet(dbCom, ds, "Table");

        }

        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }
    
    /// <summary>
    /// To export temporary shift allocation
    /// </summary>
    /// <returns></returns>
    /// 
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet ExportTempShiftAllocation(int EmpID, string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender)
    {
        // Binds EmpID as Int32 to @Employee_ID alongside the string EmployeeId sent as
        // @EmployeeId, so two distinct employee values travel in one call. No EmpAutoID filter is
        // sent.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_ExportTempShiftAllocation");
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@Employee_ID", DbType.Int32, EmpID);
            // As in the leave policy report, the date strings are bound as DateTime and must be
            // convertible by the provider.
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCom, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);

            db_Con.LoadDataSet(dbCom, ds, "Table");

        }

        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }

    /// <summary>
    /// To select shift allocation in export grid view
    /// </summary>
    /// <returns></returns>
    /// 
   
    public DataSet ExportShiftAllocation(int EmpID, string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender)
    {
        // Sends the same fourteen named parameters as ExportTempShiftAllocation but to
        // Proc_TA_ExportShiftAllocation. Keep both lists aligned when a filter is added.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_ExportShiftAllocation");
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@Employee_ID", DbType.Int32, EmpID);
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCom, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);

            db_Con.LoadDataSet(dbCom, ds, "Table");

        }

        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }
    /// <summary>
    /// to get employees for inout
    /// </summary>
    /// <returns></returns>
    public DataSet SelectInOut(string SelectedMonth, string SelectedYear, string empId, string empName, string levId, string employeeCategory, string employeeType)
    {
        // Seven values, month and year first, go by position to Proc_TA_RptEmployeeInOut. Category
        // and type are strings here, not the ints used by the named-parameter reports.
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_RptEmployeeInOut", SelectedMonth, SelectedYear, empId, empName, levId, employeeCategory, employeeType);
        }

        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;
    }

    /// <summary>
    /// To select the employees in grid view
    /// </summary>
    /// <returns></returns>
    public DataSet SelectInOutEmployee(string SelectedMonth, string SelectedYear, string empId, string empName, string levId, string employeeCategory, string employeeType, string UserGroupName, string GradeLevel, string strSwipeCard)
    {
        // Passes ten positional values to Proc_TA_RptEmployeeInOutSelectEmployee: the seven of
        // SelectInOut plus user group, grade level and swipe card. With no try block, failures
        // reach the caller directly.
        DataSet ds = new DataSet();
        return db_Con.ExecuteDataSet("Proc_TA_RptEmployeeInOutSelectEmployee", SelectedMonth, SelectedYear, empId, empName, levId, employeeCategory, employeeType, UserGroupName, GradeLevel, strSwipeCard);

        


    }

    /// <summary>
    /// To fill movements entry in xtragrid
    /// </summary>
    /// <returns></returns>
    [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectMovementsEntryShiftNotAllocatedReport(string EmployeeId, string LevelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, int EmpAutoID)
    {
        // Named filters for Proc_TA_RptMovementsEntryShiftNotAllocated. Unlike the employee
        // reports, it takes a shift but no swipe card, parent, designation or gender filter.
        DataSet ds = new DataSet();
        try
        {

            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptMovementsEntryShiftNotAllocated");
            dbCom.CommandTimeout = 0;

            db_Con.AddInParameter(dbCom, "@EmployeeID", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, LevelID);
            // The dates are bound as strings, as in the history report, so no date conversion
            // happens before the procedure runs.
            db_Con.AddInParameter(dbCom, "@FromDate", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDate", DbType.String, dtToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCom, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, gradeLevel);
            // EmpAutoID is an int bound as Int32.
            db_Con.AddInParameter(dbCom, "@EmpAutoID", DbType.Int32, EmpAutoID);

            db_Con.LoadDataSet(dbCom, ds, "Table");

        }


        catch (Exception sql_ex)
        {
            throw sql_ex;
        }

        return ds;

    }


    #endregion

}
