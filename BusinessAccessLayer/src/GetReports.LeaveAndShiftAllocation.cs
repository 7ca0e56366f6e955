/*
 * Runs the leave, late-exit, shift-allocation and attendance report queries for GetReports. Each
 * method turns a set of filter values into one stored procedure call and returns the rows in a new
 * DataSet. Every method follows the same path: it builds a stored-procedure command through the
 * shared db_Con object, removes the command timeout, binds each filter as a typed input parameter,
 * then fills a table named "Table". No state passes between calls apart from db_Con, so the
 * methods need no particular call order. Most procedure names are fixed in the code, while the
 * three attendance-style methods at the end take the procedure name from the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using DataAccessLayer;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class GetReports
{
    /// <summary>
    /// Leave report that calls Proc_TA_RptLeave_Angler. The DataObjectMethod attribute marks it as
    /// the default Select method for ObjectDataSource design-time tools. Every filter passes
    /// through unchanged. What a blank string or a zero number means, for example shift 0 or an
    /// empty empId, is decided inside the procedure, not here.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLeave_Angler(string dtFromDate, string dtToDate, string empId, int shift, string empName, string levId, string LeaveType, string LeaveStatus, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, long strEmpAutoId, int chkunplan,int ParentId,int DesignationId, string Gender)
    {
        // Each call gets a fresh DataSet, so rows from one report never land in another's. When
        // the procedure's result set has no rows, the returned DataSet holds an empty table rather
        // than being null.
        DataSet ds = new DataSet();
        try
        {
            // GetStoredProcCommand makes this a stored procedure call rather than SQL text. The
            // name must therefore match a procedure in the database exactly, and no query string
            // is assembled from the filter values.
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_RptLeave_Angler");
            // A timeout of zero means no limit. A long report blocks until the database answers
            // instead of failing after the default timeout; the same setting is repeated in every
            // method below.
            dbCommand.CommandTimeout = 0;
            // The date comes in as a string but is bound as DbType.DateTime. Conversion happens
            // when the command runs, so the text must be in a form the provider can parse, such as
            // a year-month-day string; otherwise the call fails before any rows return.
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            // String filters are sent exactly as given, including null or empty values. Whether
            // they widen or narrow the result is up to the procedure.
            db_Con.AddInParameter(dbCommand, "@empId", DbType.String, empId);
            db_Con.AddInParameter(dbCommand, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            // levId stays a string even though it is named like an ID. The procedure receives it
            // as text, so a comma-joined list or a single value both pass through untouched.
            db_Con.AddInParameter(dbCommand, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbCommand, "@LeaveType", DbType.String, LeaveType);
            db_Con.AddInParameter(dbCommand, "@LeaveStatus", DbType.String, LeaveStatus);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId is an int but is bound as Int16, so only values from -32768 to 32767 can be
            // sent. The same narrowing applies to ParentId in every method here.
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender",DbType.String,  Gender);
            // The long argument is bound as Int64, keeping its full range. The parameter name must
            // stay @EmpAutoId to match this procedure.
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, strEmpAutoId);
            // chkunplan is an int bound as Int16, so the value passed must fit in 16 bits.
            db_Con.AddInParameter(dbCommand, "@Unplanned", DbType.Int16, chkunplan);
            // Fills the DataSet with the procedure's first result set under the table name
            // "Table". Readers of the returned DataSet find it as ds.Tables["Table"], which is
            // also Tables[0] when it is the only table.
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        // Reached only when the fill succeeds. Any exception from building or running the command
        // goes back to the caller, and no DataSet is returned in that case.
        return ds;
    }

    /// <summary>
    /// Leave summary from Proc_TA_Rpt_LeaveSummaryDetails over the given date range. Unlike
    /// SelectLeave_Angler it has no level ID or unplanned flag, but adds YrSettingID. Its employee
    /// auto ID is an int rather than a long.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLeaveSummary(string dtFromDate, string dtToDate, string empId, int shift, string empName, string LeaveType, string LeaveStatus, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard,int ParentId,int DesignationId,string Gender, int EmpAutoID,int YrSettingID)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_Rpt_LeaveSummaryDetails");
            dbCommand.CommandTimeout = 0;
            // Both ends of the range use the same string-to-DateTime binding as the other methods,
            // so both strings must parse as dates.
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@empId", DbType.String, empId);
            db_Con.AddInParameter(dbCommand, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LeaveType", DbType.String, LeaveType);
            db_Con.AddInParameter(dbCommand, "@LeaveStatus", DbType.String, LeaveStatus);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // Bound as Int32 under the name @EmpAutoID. The other methods use @EmpAutoId with
            // Int64, and each name and type must match what its own procedure declares.
            db_Con.AddInParameter(dbCommand, "@EmpAutoID", DbType.Int32, EmpAutoID);
            // YrSettingID is the one argument unique to this summary. It is sent as Int32 with no
            // check, so zero or a negative value reaches the procedure as is.
            db_Con.AddInParameter(dbCommand, "@YrSettingID", DbType.Int32, YrSettingID);
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// Summary variant that calls Proc_TA_Rpt_LeaveSummaryDetails_Angler. It takes the same filters
    /// as SelectLeaveSummary except EmpAutoID and YrSettingID. Narrowing to one employee here rests
    /// only on empId, empName and strSwipeCard.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLeaveSummary_Angler(string dtFromDate, string dtToDate, string empId, int shift, string empName, string LeaveType, string LeaveStatus, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_Rpt_LeaveSummaryDetails_Angler");
            dbCommand.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@empId", DbType.String, empId);
            db_Con.AddInParameter(dbCommand, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LeaveType", DbType.String, LeaveType);
            db_Con.AddInParameter(dbCommand, "@LeaveStatus", DbType.String, LeaveStatus);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId is again an int narrowed to Int16, so it is limited to the 16-bit range.
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // The result lands in a table named "Table", the same as in the other methods, so
            // callers can read any of these reports the same way.
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLateExit(string dtFromDate, string dtToDate, string EmployeeId, int shift, string empName, string levId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, string MinExceptkHours, int strEmpAutoId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("proc_TA_RptLateExit");
            dbCommand.CommandTimeout = 0;  
            // The date range follows the same string-to-DateTime binding, so an unparsable string
            // fails the call when it executes.
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // MinExceptkHours is passed as text, not as a number or time. How it is parsed or
            // compared is left entirely to the procedure.
            db_Con.AddInParameter(dbCommand, "@MINExceptionHOURS",DbType.String,MinExceptkHours);
            // The int argument widens to Int64 without loss, so any int value is accepted here.
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, strEmpAutoId);
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// Queries Proc_TA_RptShiftNotAllocated over a date range with the employee and organisation
    /// filters. It has no shift or Religion argument, unlike the allocation reports that follow,
    /// and its employee auto ID is a long sent as Int64.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectNotAllocationReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, long strEmpAutoId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_RptShiftNotAllocated");
            dbCommand.CommandTimeout = 0;  
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            // Level, employee ID and name are all sent as strings, unchanged and unchecked.
            db_Con.AddInParameter(dbCommand, "@LevelID",DbType.String, levelId);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId narrows from int to Int16 here as well.
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, strEmpAutoId);
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// Shift allocation report through Proc_TA_RptShiftAllocation. The Solvimex and Temp methods
    /// below take exactly this argument list and bind it identically, differing only in the
    /// procedure they call. A change to this parameter set therefore has to be repeated in each
    /// method whose procedure changes.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectShiftAllocationReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int Religion, long EmpAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_RptShiftAllocation");
            dbCommand.CommandTimeout = 0;  
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LevelID",DbType.String, levelId);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // Religion is the one filter that the three allocation reports add over
            // SelectNotAllocationReport. It is bound as Int32 and sent unchecked, so zero reaches
            // the procedure as zero.
            db_Con.AddInParameter(dbCommand, "@Religion", DbType.Int32, Religion);
            // A long bound as Int64 under @EmpAutoId, the same name and type as in the other
            // allocation reports.
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// Same arguments and bindings as SelectShiftAllocationReport, but it calls
    /// Proc_TA_RptShiftAllocation_Solvimex. The two can be swapped by a caller without changing the
    /// argument values.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectShiftAllocationReport_Solvimex(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int Religion, long EmpAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_RptShiftAllocation_Solvimex");
            dbCommand.CommandTimeout = 0;  
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // Religion is carried over unchanged from the shared allocation parameter set.
            db_Con.AddInParameter(dbCommand, "@Religion", DbType.Int32, Religion);
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// Same arguments and bindings as SelectShiftAllocationReport, but it calls
    /// Proc_TA_RptTempShiftAllocation, so its result comes from that procedure.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTempShiftAllocationReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int Religion, long EmpAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_RptTempShiftAllocation");
            dbCommand.CommandTimeout = 0;  
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCommand, "@Religion", DbType.Int32, Religion);
            // The employee auto ID is sent as Int64, the same as in the other two allocation
            // reports.
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// Permanent shift report. It takes a single date instead of a range and adds a ShiftId filter.
    /// Unlike the other methods, the shift argument here comes after the organisation filters.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectPermanentShiftReport(string dtFromDate, string levelId, string EmployeeId, string employeeName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int ShiftId, long EmpAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_RptPermanentShift");
            dbCommand.CommandTimeout = 0;  
            // The date is bound as @fromDate, spelled differently from the @fromDat used by every
            // other method. The name must stay as this procedure declares it.
            db_Con.AddInParameter(dbCommand, "@fromDate", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@LevelID",DbType.String, levelId);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, employeeName);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // ShiftId is sent under @shift, the same name other methods fill from their shift
            // argument, and it is bound as Int32.
            db_Con.AddInParameter(dbCommand, "@shift", DbType.Int32, ShiftId);
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// The procedure name comes from the caller, so one method serves any procedure that declares
    /// all nineteen parameters bound below. A procedure that lacks any of them rejects the call
    /// because too many arguments are supplied.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectMonthlyAttendanceReport(string procedureName, string MinWorkHours, string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int shift, int DataLoading, long EmpAutoID, int Export, int ContractorID)
    {
        DataSet ds = new DataSet();
        try
        {
            // The caller's string becomes the stored procedure name directly, so it must name an
            // existing procedure exactly.
            DbCommand dbCommand = db_Con.GetStoredProcCommand(procedureName);
            dbCommand.CommandTimeout = 0;
            // MinWorkHours is passed as text, leaving its format and meaning to the chosen
            // procedure.
            db_Con.AddInParameter(dbCommand, "@MinWorkHours", DbType.String, MinWorkHours);
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LevelID",DbType.String, levelId);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // Shift, DataLoading and Export are ints narrowed to Int16, so each must lie within
            // -32768 to 32767.
            db_Con.AddInParameter(dbCommand, "@Shift", DbType.Int16, shift);
            db_Con.AddInParameter(dbCommand, "@DataLoading", DbType.Int16, DataLoading);
            // The employee auto ID is a long sent as Int64.
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.AddInParameter(dbCommand, "@Export", DbType.Int16, Export);
            // ContractorID is the parameter that separates this method from
            // SelectMonthlyAttendanceDashBoardExcelReport. It is sent as Int32.
            db_Con.AddInParameter(dbCommand, "@ContractorID", DbType.Int32, ContractorID);
            // Whatever the chosen procedure returns first is stored as "Table". A procedure with a
            // different output shape still fills the DataSet without error.
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// Binds the same parameters as SelectMonthlyAttendanceReport except ContractorID, so the
    /// caller's procedure must declare the other eighteen and receives no contractor filter. It
    /// carries no DataObjectMethod attribute, so design-time tools that filter on that attribute do
    /// not list it.
    /// </summary>
    public DataSet SelectMonthlyAttendanceDashBoardExcelReport(string procedureName, string MinWorkHours, string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int shift, int DataLoading, long EmpAutoID, int Export)
    {
        DataSet ds = new DataSet();
        try
        {
            // The procedure name is taken from the caller unchanged, the same as in the monthly
            // report.
            DbCommand dbCommand = db_Con.GetStoredProcCommand(procedureName);
            dbCommand.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommand, "@MinWorkHours", DbType.String, MinWorkHours);
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // The three Int16 parameters narrow their int arguments, with the same 16-bit limit as
            // in the monthly report.
            db_Con.AddInParameter(dbCommand, "@Shift", DbType.Int16, shift);
            db_Con.AddInParameter(dbCommand, "@DataLoading", DbType.Int16, DataLoading);
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.AddInParameter(dbCommand, "@Export", DbType.Int16, Export);
            // The fill follows the same pattern as every other method, and the result is stored as
            // "Table".
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        return ds;
    }

    /// <summary>
    /// Binds the same nineteen parameters as SelectMonthlyAttendanceReport and runs whichever
    /// procedure the caller names. The only difference between the two methods is that this one has
    /// no DataObjectMethod attribute.
    /// </summary>
    public DataSet SelectMissingPunchesReport(string procedureName, string MinWorkHours, string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int shift, int DataLoading, long EmpAutoID, int Export, int ContractorID)
    {
        DataSet ds = new DataSet();
        try
        {
            // The caller's procedure must accept ContractorID along with the other eighteen
            // parameters, or the call is rejected.
            DbCommand dbCommand = db_Con.GetStoredProcCommand(procedureName);
            dbCommand.CommandTimeout = 0;
            db_Con.AddInParameter(dbCommand, "@MinWorkHours", DbType.String, MinWorkHours);
            db_Con.AddInParameter(dbCommand, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCommand, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbCommand, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCommand, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCommand, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCommand, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCommand, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCommand, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCommand, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCommand, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCommand, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbCommand, "@Gender", DbType.String, Gender);
            // Shift, DataLoading and Export are narrowed to Int16 here too.
            db_Con.AddInParameter(dbCommand, "@Shift", DbType.Int16, shift);
            db_Con.AddInParameter(dbCommand, "@DataLoading", DbType.Int16, DataLoading);
            db_Con.AddInParameter(dbCommand, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.AddInParameter(dbCommand, "@Export", DbType.Int16, Export);
            // ContractorID is sent as Int32, so any int value is accepted.
            db_Con.AddInParameter(dbCommand, "@ContractorID", DbType.Int32, ContractorID);
            db_Con.LoadDataSet(dbCommand, ds, "Table");
        }
        catch (Exception ex) { throw ex; }
        // Returned only after a successful fill. Failures reach the caller as exceptions rather
        // than as an empty DataSet.
        return ds;
    }
}
