/*
 * Runs attendance and time-report stored procedures on SQL Server and returns each result as a
 * DataSet. Every query method follows the same path: it builds a stored-procedure command from the
 * shared db_Con, lifts the client timeout, attaches the caller's filter values, then fills and
 * returns a new DataSet. Most methods bind filters as named input parameters; the two that take a
 * single argument pass it by position instead. db_Con is shared by all methods of an instance. It
 * is first created from the "DBConnection" configuration entry and is replaced in the constructor
 * whenever Cryptography.GetDecryptedConnectionString returns a non-empty string.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.Common;
using System.ComponentModel;
using Cryptographys;

public partial class GetReports
{
    private int AllSwipesReportType;
    DataAccessLayer.DataAccess objDataAccess = new DataAccessLayer.DataAccess();

    /// <summary>
    /// Field initializers run before the constructor body, so this configuration lookup happens on
    /// every construction, even when the constructor then swaps in another connection. The
    /// "DBConnection" entry therefore has to resolve for the object to be created at all.
    /// </summary>
    Database db_Con = DatabaseFactory.CreateDatabase("DBConnection");
    string FromDate = string.Empty;
    string ToDate = string.Empty;

    /// <summary>
    /// Picks the connection for the whole instance: the string from
    /// Cryptography.GetDecryptedConnectionString wins when it is not empty, otherwise the
    /// configured database from the field initializer stays in place.
    /// </summary>
    public GetReports()
    {
        string strConnectionString = string.Empty;

        strConnectionString =Cryptographys.Cryptography.GetDecryptedConnectionString();

        // Only the empty string counts as "no override"; any other returned value is handed to
        // ResetDatabaseConnection as is.
        if (strConnectionString != string.Empty)
        {
           
            ResetDatabaseConnection(strConnectionString);
        }
    }

    /// <summary>
    /// Rebinds the shared db_Con, so every query method called afterwards on this instance runs
    /// against the given connection string. Nothing else on the instance is reset.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = db_Con.DbProviderFactory;
        // A SqlDatabase is built directly from the string, so after this call the instance always
        // talks to SQL Server through the SqlClient provider, whatever the configured entry used.
        db_Con = new SqlDatabase(strDecryptedString);
    }


    /// <summary>
    /// Returns the output of a parameterless procedure. ExecuteDataSet creates its own DataSet,
    /// which replaces the empty one allocated above, and names its tables Table, Table1 and so on,
    /// one for each result set.
    /// </summary>
    public DataSet SelectLevelDetails()
    {
        DataSet dsGetUserLevelType = new DataSet();

        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptOrgSettings");
            // A CommandTimeout of 0 makes ADO.NET wait indefinitely, so slow report queries are
            // never cut off on the client side. Every command in this class uses the same setting.
            dbcmd.CommandTimeout = 0;
            dsGetUserLevelType = db_Con.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGetUserLevelType;
    }

    /// <summary>
    /// Passes groupName by position rather than by name, unlike the report methods further down.
    /// </summary>
    public DataSet SelectLevelDetailsBasedOnRights(string groupName)
    {
        DataSet dsGetUserLevelType = new DataSet();

        try
        {
            // With parameter values supplied, Enterprise Library discovers the procedure's
            // parameters from the server and assigns the values in order. The procedure must
            // therefore declare exactly one parameter; if the counts differ, the command fails
            // with an error instead of running.
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_Ta_GetLevelDetailsForHoiday", groupName);
            dbcmd.CommandTimeout = 0;
            dsGetUserLevelType = db_Con.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGetUserLevelType;
    }

    #region Audit Trail Report 300418
    /// <summary>
    /// DataObjectMethod marks this method as the default Select method for data-source designers
    /// such as ObjectDataSource. It does not change how the query runs. The method returns
    /// audit-trail rows filtered by date range, table description and operation.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectAuditTrailReport(string fromDate, string toDate, string tableDescription, string opr)
    {
        DataSet dsGetAuditTrail = new DataSet();

        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptAuditTrail");
            dbcmd.CommandTimeout = 0;
            // The dates arrive as strings but are bound as DbType.DateTime, so the provider
            // converts them when the command executes. A string it cannot parse raises an error at
            // that point, and the error reaches the caller through the rethrow below.
            db_Con.AddInParameter(dbcmd, "@fromDate", DbType.DateTime, fromDate);
            db_Con.AddInParameter(dbcmd, "@toDate", DbType.DateTime, toDate);
            db_Con.AddInParameter(dbcmd, "@TableDescription", DbType.String, tableDescription);
            db_Con.AddInParameter(dbcmd, "@opr", DbType.String, opr);


            // LoadDataSet fills the DataSet created above and names the first result table
            // "Table", so callers can read it as Tables["Table"] or Tables[0].
            db_Con.LoadDataSet(dbcmd, dsGetAuditTrail, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGetAuditTrail;
    }
    #endregion
    #region Early Out Report
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectEarlyOutReportNew(string dtFromDate, string dtToDate, string empId, int shft, string empName, string levId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int ExportType, string MinExceptkHours, int EmpAutoID)
    {
        DataSet dsDeviceLocationList = new DataSet();
     
        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptEarlyExit");
            dbcmd.CommandTimeout = 0;

            // The date strings go through the same DateTime conversion as in the audit-trail
            // query, so a value that cannot be parsed fails only at execution.
            db_Con.AddInParameter(dbcmd, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd, "@empId", DbType.String, empId);
            db_Con.AddInParameter(dbcmd, "@shift", DbType.Int32, shft);
             db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbcmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@employeeType", DbType.Int32, employeeType);
             db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId is an int in the signature but is bound as Int16, so it must lie between
            // -32768 and 32767. A larger value fails during parameter conversion when the command
            // runs.
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@ExportType", DbType.Int32, ExportType);
            // The minimum exception hours value is bound as text and passed through unchanged. Any
            // parsing is left to the procedure.
            db_Con.AddInParameter(dbcmd, "@MINExceptionHOURS", DbType.String, MinExceptkHours);
             db_Con.AddInParameter(dbcmd, "@EmpAutoID", DbType.Int32, EmpAutoID);

            db_Con.LoadDataSet(dbcmd, dsDeviceLocationList, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDeviceLocationList;
    }
    #endregion

    #region Punctuality Report 240418
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectPunctuality(string dtFromDate, string dtToDate, string empId, int shft, string empName,
        string levId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, long EmpAutoID, int ExportType)
    {
        DataSet dsDeviceLocationList = new DataSet();
       
        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("proc_ta_rptPunctuality");
            dbcmd.CommandTimeout = 0;

            db_Con.AddInParameter(dbcmd, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd, "@EmployeeId", DbType.String, empId);
            db_Con.AddInParameter(dbcmd, "@shift", DbType.Int32, shft);
            db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbcmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@employeeType", DbType.Int32, employeeType);
                db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
             // Uses Int64, so the full range of a long can be passed without narrowing.
             db_Con.AddInParameter(dbcmd, "@EmpAutoId", DbType.Int64, EmpAutoID);
            db_Con.AddInParameter(dbcmd, "@ExportType", DbType.Int32, ExportType);

            db_Con.LoadDataSet(dbcmd, dsDeviceLocationList, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDeviceLocationList;
    }
    #endregion

    #region OverTime Hours Summary (Period Wise)

    /// <summary>
    /// Like SelectLevelDetailsBasedOnRights, this method passes its single argument by position.
    /// Despite its name, groupName is an int here.
    /// </summary>
    public DataSet Proc_TA_ShiftRequsitionApprovalShow(int groupName)
    {
        DataSet dsGetUserLevelType = new DataSet();

        try
        {
            // Parameter discovery applies again, so the procedure must declare exactly one
            // parameter. The int is assigned to that parameter and converted to whatever type the
            // server reports for it.
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_ShiftRequsitionApprovalShow", groupName);
            dbcmd.CommandTimeout = 0;
            dsGetUserLevelType = db_Con.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGetUserLevelType;
    }

    /// <summary>
    /// Overtime calculation report. It adds a Status filter and a SanctionType filter to the common
    /// employee filters, and EmpAutoID is a long bound as Int64.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectOverTime(string dtFromDate, string dtToDate, string empId, int shft, string empName, string levId, int employeeCategory, int employeeType, 
		string userGroupName, string gradeLevel, string Status, string strSwipeCard, int ParentId, int DesignationId, string Gender, string SanctionType, long EmpAutoID)
    {
        DataSet dsDetails = new DataSet();

        try
        {
       
           // Like the other report queries, this one loads into a DataSet table named "Table", so
           // callers always find the result under the same name.
           DbCommand dbcmd = db_Con.GetStoredProcCommand("proc_OtCalculation");
            dbcmd.CommandTimeout = 0;

            db_Con.AddInParameter(dbcmd, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd, "@empId", DbType.String, empId);
            db_Con.AddInParameter(dbcmd, "@shift", DbType.Int32, shft);
             db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbcmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, userGroupName);
            
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, gradeLevel);
            // Status and SanctionType are passed as free text. Their allowed values are defined by
            // the procedure, not checked here.
            db_Con.AddInParameter(dbcmd, "@Status", DbType.String, Status);
            db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@SanctionType", DbType.String, SanctionType);
            db_Con.AddInParameter(dbcmd, "@EmpAutoId", DbType.Int64, EmpAutoID);

            db_Con.LoadDataSet(dbcmd, dsDetails, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDetails;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectOverTimeCompOff(string dtFromDate, string dtToDate, string empId, int shft, string empName, string levId, int employeeCategory, int employeeType, 
		string userGroupName, string gradeLevel, string Status, string strSwipeCard, int ParentId, int DesignationId, string Gender, int EmpAutoID)
    {
        DataSet dsDetails = new DataSet();

        try
        {
        DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptEmployeeCompOffStatus");
            dbcmd.CommandTimeout = 0;

      // Dates are bound as DateTime, so the same parse-at-execution rule applies as in the other
      // date-range reports.
      db_Con.AddInParameter(dbcmd, "@FromDate", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@ToDate", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd, "@EmpId", DbType.String, empId);
            db_Con.AddInParameter(dbcmd, "@ShiftId", DbType.Int32, shft);
             db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbcmd, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@EmployeeType", DbType.Int32, employeeType);
                 
            db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, userGroupName);
            
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbcmd, "@Status", DbType.String, Status);
            db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // The same Int16 range limit applies to ParentId as in the early-exit report.
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@EmpAutoID", DbType.Int32, EmpAutoID);

            db_Con.LoadDataSet(dbcmd, dsDetails, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDetails;
    }

    /// <summary>
    /// Overtime report with an amount column. It shares SelectOverTime's filters and adds Amount,
    /// while EmpAutoID here is an int bound as Int32.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectOverTimewithAmountDetails(string dtFromDate, string dtToDate, string empId, int shft, string empName, string levId, int employeeCategory, int employeeType, 
		string userGroupName, string gradeLevel, string Status, string strSwipeCard, int ParentId, int DesignationId, string Gender, decimal Amount, int EmpAutoID)
    {
        DataSet dsDetails = new DataSet();

        try
        {
           DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptOverTimewithAmountDetails");
            dbcmd.CommandTimeout = 0;
            db_Con.AddInParameter(dbcmd,"@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd,"@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd,"@empId", DbType.String, empId);
            db_Con.AddInParameter(dbcmd,"@shift", DbType.Int32, shft);
             db_Con.AddInParameter(dbcmd,"@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd,"@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbcmd,"@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd,"@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbcmd,"@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbcmd,"@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbcmd,"@Status", DbType.String, Status);
            db_Con.AddInParameter(dbcmd,"@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId is narrowed to Int16 here as well, so values outside -32768..32767 fail
            // when the command executes.
            db_Con.AddInParameter(dbcmd,"@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd,"@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd,"@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd,"@Amount", DbType.String, Amount);
            db_Con.AddInParameter(dbcmd,"@EmpAutoID", DbType.Int32, EmpAutoID);

            db_Con.LoadDataSet(dbcmd, dsDetails, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDetails;
    }

    #endregion

    #region First In and Last Out


    /// <summary>
    /// Reports the difference in first-in punches. Unlike most reports in this class, the dates are
    /// bound as plain strings, so they reach the procedure unconverted and any date parsing happens
    /// on the server.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet GetFirstInPunchDifference(string strEmpId, string strLevelID, string strFromDate, string strToDate, string strEmpName, int iEmpCategory, int iEmpType, string strUserGroupName, 
		string strGradeLevel, int iEmpAutoID, string strMaxWorkPlaceIn, string strPunchType, int ParentId)
    {
        DataSet DsFirstInLastOut = new DataSet();

        try
        {
           DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptFirstInPunchDifference");
            dbcmd.CommandTimeout = 0;

             // Because the type is String, a badly formatted date is not rejected on the client;
             // whatever the procedure does with the text decides the outcome.
             db_Con.AddInParameter(dbcmd,"@FromDate", DbType.String, strFromDate); 
            db_Con.AddInParameter(dbcmd,"@ToDate", DbType.String, strToDate);
             db_Con.AddInParameter(dbcmd,"@EmployeeName", DbType.String, strEmpName);
            db_Con.AddInParameter(dbcmd,"@LevelID", DbType.String, strLevelID);
             db_Con.AddInParameter(dbcmd,"@EmployeeID", DbType.String, strEmpId);
            db_Con.AddInParameter(dbcmd,"@EmployeeCategory", DbType.Int32, iEmpCategory);
            db_Con.AddInParameter(dbcmd,"@EmployeeType", DbType.Int32, iEmpType);
            db_Con.AddInParameter(dbcmd,"@UserGroupName", DbType.String, strUserGroupName);
            db_Con.AddInParameter(dbcmd,"@GradeLevel", DbType.String, strGradeLevel);
            // iEmpAutoID is an int widened to Int64; every int value fits, so this binding cannot
            // overflow.
            db_Con.AddInParameter(dbcmd,"@EmpAutoId", DbType.Int64, iEmpAutoID);
            // The workplace limit and the punch type are forwarded as text, exactly as the caller
            // supplies them.
            db_Con.AddInParameter(dbcmd,"@MaxWorkPlaceIn", DbType.String, strMaxWorkPlaceIn);
            db_Con.AddInParameter(dbcmd,"@PunchType", DbType.String, strPunchType);
            
            db_Con.LoadDataSet(dbcmd, DsFirstInLastOut, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return DsFirstInLastOut;
    }


    #endregion



    #region Weekly Working Hours Report

    /// <summary>
    /// Variant of the weekly working-hours report. Like GetFirstInPunchDifference, it binds the
    /// dates as strings, and it takes no designation or gender filter.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectWeeklyWorkHours_Angler(string strEmpId, string strLevelID, string strFromDate, string strToDate, string strEmpName, int iEmpCategory, int iEmpType, string strUserGroupName, 
		string strGradeLevel, string strSwipeCard, int iEmpAutoID, int ParentId, int shift)
    {
        DataSet DsWeeklyLocationTransfer = new DataSet();

        try
        {

            // A null employee name is turned into an empty string before binding, so the procedure
            // receives "" rather than null for @EmployeeName. Other string filters are passed as
            // given.
            if (strEmpName == null)
            {
                    strEmpName = "";
            }
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptWeeklyWorkHours_Angler");
            dbcmd.CommandTimeout = 0;
           db_Con.AddInParameter(dbcmd,"@FromDate", DbType.String, strFromDate);
            db_Con.AddInParameter(dbcmd,"@ToDate", DbType.String, strToDate);
             db_Con.AddInParameter(dbcmd,"@EmployeeName", DbType.String, strEmpName);
            db_Con.AddInParameter(dbcmd,"@LevelID", DbType.String, strLevelID);
             db_Con.AddInParameter(dbcmd,"@EmployeeID", DbType.String, strEmpId);
            db_Con.AddInParameter(dbcmd,"@EmployeeCategory", DbType.Int32, iEmpCategory);
            db_Con.AddInParameter(dbcmd,"@EmployeeType", DbType.Int32, iEmpType);
            db_Con.AddInParameter(dbcmd,"@UserGroupName", DbType.String, strUserGroupName);
            db_Con.AddInParameter(dbcmd,"@GradeLevel", DbType.String, strGradeLevel);
            db_Con.AddInParameter(dbcmd,"@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbcmd,"@EmpAutoId", DbType.Int64, iEmpAutoID);
            // ParentId uses the same Int16 narrowing as the other reports.
            db_Con.AddInParameter(dbcmd,"@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd,"@shift", DbType.Int32, shift);

            db_Con.LoadDataSet(dbcmd, DsWeeklyLocationTransfer, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return DsWeeklyLocationTransfer;
    }


    /// <summary>
    /// Standard weekly working-hours report. Unlike the variant above, its dates are bound as
    /// DateTime and it also filters by designation and gender.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectWeeklyWorkHours(string strEmpId, string strLevelID, string strFromDate, string strToDate, string strEmpName,
       int iEmpCategory, int iEmpType, string strUserGroupName, string strGradeLevel,
       string strSwipeCard, int ParentId, int shift, int DesignationID, string Gender, int strEmpAutoId)
    {
        DataSet DsWeeklyLocationTransfer = new DataSet();

        try
        {

            // Same normalisation as in the variant: a missing name becomes an empty string, so the
            // name filter is never null when it reaches the procedure.
            if (strEmpName == null)
            {
                strEmpName = "";
            }
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptWeeklyWorkHours");
            dbcmd.CommandTimeout = 0;
           // Here the date strings are converted on the client, so an unparseable value fails at
           // execution instead of being handed to the server.
           db_Con.AddInParameter(dbcmd,"@FromDate", DbType.DateTime, strFromDate);
            db_Con.AddInParameter(dbcmd,"@ToDate", DbType.DateTime, strToDate);
             db_Con.AddInParameter(dbcmd,"@EmployeeName", DbType.String, strEmpName);
            db_Con.AddInParameter(dbcmd,"@LevelID", DbType.String, strLevelID);
            db_Con.AddInParameter(dbcmd,"@EmployeeID", DbType.String, strEmpId);
            db_Con.AddInParameter(dbcmd,"@EmployeeCategory", DbType.Int32, iEmpCategory);
            db_Con.AddInParameter(dbcmd,"@EmployeeType", DbType.Int32, iEmpType);
            db_Con.AddInParameter(dbcmd,"@UserGroupName", DbType.String, strUserGroupName);
            db_Con.AddInParameter(dbcmd,"@GradeLevel", DbType.String, strGradeLevel);
            db_Con.AddInParameter(dbcmd,"@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbcmd,"@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd,"@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbcmd,"@DesignationID", DbType.Int32, DesignationID);
            db_Con.AddInParameter(dbcmd,"@Gender", DbType.String, Gender);
             // strEmpAutoId is an int despite its prefix and is widened to Int64 for the
             // procedure.
             db_Con.AddInParameter(dbcmd,"@EmpAutoId", DbType.Int64, strEmpAutoId);

            db_Con.LoadDataSet(dbcmd, DsWeeklyLocationTransfer, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return DsWeeklyLocationTransfer;
    }

    /// <summary>
    /// Overtime amount summary with no filters. The procedure alone decides which rows to return.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectOverTimewithAmountSummary()
    {
        DataSet dsDetails = new DataSet();

        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptOverTimewithAmountSummary");
            dbcmd.CommandTimeout = 0;
            // Loading into a named table keeps the result under "Table", which matches every other
            // report method in this class.
            db_Con.LoadDataSet(dbcmd, dsDetails, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDetails;
    }

    #endregion
    #region Discrepancy Report 300418

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectDiscrepancy(string dtFromDate, string dtToDate, string empId, int shift, string empName, string levId, int employeeCategory, int employeeType, 
		string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, long strEmpAutoId, int ExportType)
    {
        DataSet dsDetailsList = new DataSet();

        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("proc_ta_RptDiscrepancy");
            dbcmd.CommandTimeout = 0;
            // Both dates are bound as DateTime, so they must be parseable strings by the time the
            // command runs.
            db_Con.AddInParameter(dbcmd, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd, "@empId", DbType.String, empId);
            db_Con.AddInParameter(dbcmd, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbcmd, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // ParentId goes through the same Int16 binding as the other reports.
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@EmpAutoId", DbType.Int64, strEmpAutoId);
            db_Con.AddInParameter(dbcmd, "@ExportType", DbType.Int32, ExportType);


            db_Con.LoadDataSet(dbcmd, dsDetailsList, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDetailsList;
    }
    #endregion
    #region Document Expiry

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectDocumentExpiry(string dtFromDate, string dtToDate, string EmployeeId, int shift, string empName, string levId, int employeeCategory, int employeeType, 
		string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int EmpAutoID)
    {
        DataSet dsDocumentExpiryList = new DataSet();

        try
        {
            // The command is built the same way as in the other reports, with no client timeout
            // and named parameters.
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_Ta_RptDocumentExpiry");
            dbcmd.CommandTimeout = 0;
              db_Con.AddInParameter(dbcmd,"@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd,"@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd,"@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbcmd,"@shift", DbType.Int32, shift);
             db_Con.AddInParameter(dbcmd,"@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd,"@LevelID", DbType.String, levId);
            db_Con.AddInParameter(dbcmd,"@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd,"@employeeType", DbType.Int32, employeeType);
             db_Con.AddInParameter(dbcmd,"@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbcmd,"@GradeLevel", DbType.String, GradeLevel);
             db_Con.AddInParameter(dbcmd,"@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbcmd,"@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd,"@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd,"@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd,"@EmpAutoID", DbType.Int32, EmpAutoID);

            db_Con.LoadDataSet(dbcmd, dsDocumentExpiryList, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDocumentExpiryList;
    }
    #endregion

    #region Leave 023
    /// <summary>
    /// Leave report. It extends the common employee filters with a leave type and a leave status,
    /// placed before the category filters in the signature; binding is by name, so that position
    /// does not affect the call.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLeave(string dtFromDate, string dtToDate, string empId, int shift, string empName, string levId, string LeaveType, string LeaveStatus,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int EmpAutoID)
    {
        DataSet dsDeviceLocationList = new DataSet();

        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptLeave");
            dbcmd.CommandTimeout = 0;
            db_Con.AddInParameter(dbcmd,"@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd, "@empId", DbType.String, empId);
            db_Con.AddInParameter(dbcmd, "@shift", DbType.Int32, shift);
             db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levId);
             // Leave type and status are passed as text and interpreted only by the procedure.
             db_Con.AddInParameter(dbcmd, "@LeaveType", DbType.String, LeaveType);
            db_Con.AddInParameter(dbcmd, "@LeaveStatus", DbType.String, LeaveStatus);
            db_Con.AddInParameter(dbcmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@employeeType", DbType.Int32, employeeType);
             db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, gradeLevel);
             db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@EmpAutoID", DbType.Int32, EmpAutoID);


            // The filled DataSet is returned with its first result in "Table"; the empty DataSet
            // is returned only when the procedure produces no rows.
            db_Con.LoadDataSet(dbcmd, dsDeviceLocationList, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDeviceLocationList;
    }
    #endregion
}
