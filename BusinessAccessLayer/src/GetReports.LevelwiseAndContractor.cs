/*
 * Runs attendance report stored procedures through db_Con and returns each result as a DataSet: a
 * detailed attendance grid for one month, two level-wise listings that take no filters, a
 * contractor attendance report over a date range, and a continuous-working blocking list. Each
 * method builds a stored-procedure command with no timeout, binds its filters by name (the last
 * method passes them by position), fills the set and passes any failure on to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccessLayer;

public partial class GetReports
{
    /// <summary>
    /// Binds thirteen filters by name and loads the result into a table named "Table". ParentId,
    /// EmployeeCategory and EmployeeType are declared int but sent as Int16, so a value outside
    /// -32768..32767, such as 40000, fails when the parameter is converted rather than reaching the
    /// procedure.
    /// </summary>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet GetDetailedAttendance_OracleSync(string empId,string empName, string levId, string UserGroupName, string GradeLevel, int ParentId, int DesignationId, string Gender, int EmployeeCategory, int EmployeeType, int EmpAutoID, int month, int year)
    {

        DataSet ds = new DataSet();

        try
        {
            System.Data.Common.DbCommand com = db_Con.GetStoredProcCommand("Proc_TA_RptDetailAttendance_OracleSync");
            // A CommandTimeout of 0 makes ADO.NET wait without limit, so a long-running report
            // never times out on the client side.
            com.CommandTimeout = 0;

            db_Con.AddInParameter(com, "@empId", DbType.String, empId);
            db_Con.AddInParameter(com, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(com, "@LevelID", DbType.String, levId);
            db_Con.AddInParameter(com, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(com, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(com, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(com, "@DesignationId", DbType.Int32, DesignationId);
            db_Con.AddInParameter(com, "@Gender", DbType.String, Gender);

            db_Con.AddInParameter(com, "@EmployeeCategory", DbType.Int16, EmployeeCategory);
            db_Con.AddInParameter(com, "@EmployeeType", DbType.Int16, EmployeeType);
            db_Con.AddInParameter(com, "@EmpAutoID", DbType.Int32, EmpAutoID);

            db_Con.AddInParameter(com, "@month", DbType.Int32, month);
            db_Con.AddInParameter(com, "@year", DbType.Int32, year);

            // Naming the table "Table" lets callers read the grid either as ds.Tables["Table"] or
            // as Tables[0].
            db_Con.LoadDataSet(com, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }


    /// <summary>
    /// Takes no filters. The empty object array gives the procedure no parameter values, and the
    /// set that ExecuteDataSet returns replaces the empty one created above.
    /// </summary>
    public DataSet SelectLevelwiseEmployeeDetails()
    {

        DataSet ds = new DataSet();

        try
        {
            System.Data.Common.DbCommand com = db_Con.GetStoredProcCommand("Proc_TA_LevelwiseDetails", new object[] { });
            com.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(com);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }

    /// <summary>
    /// Follows the same pattern as SelectLevelwiseEmployeeDetails but calls a different procedure,
    /// so the two can return different columns.
    /// </summary>
    public DataSet SelectLevelwiseEmployeeDetailsExport()
    {

        DataSet ds = new DataSet();
        try
        {
            System.Data.Common.DbCommand com = db_Con.GetStoredProcCommand("Proc_TA_LevelwiseEmployeeDetails", new object[] { });
            com.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(com);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }
    /// <summary>
    /// The two date strings are bound as DbType.DateTime, so each one must convert to a date when
    /// the command runs. ParentId and shftId go as Int16, which limits them to that range.
    /// </summary>
    public DataSet GetContractorAttendanceReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int shftId, int EmpAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            System.Data.Common.DbCommand com = db_Con.GetStoredProcCommand("Proc_TA_RptContractorAttendance");
            com.CommandTimeout = 0;
            db_Con.AddInParameter(com, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(com, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(com, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(com, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(com, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(com, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(com, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(com, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(com, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(com, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(com, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(com, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(com, "@SHIFT", DbType.Int16, shftId);
            db_Con.AddInParameter(com, "@EmpAutoID", DbType.Int32, EmpAutoID);
            db_Con.LoadDataSet(com, ds, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet SelectBlocking_240Days(string FromDate, string usergroupName, int parentId, string empId)
  {
    DataSet ds = new DataSet();

    try
    {
    
      // The four values are supplied positionally, not by name, so their order must match the
      // parameter order the procedure declares. Reordering this array would silently swap filters.
      System.Data.Common.DbCommand cmd = this.db_Con.GetStoredProcCommand("Proc_TA_BlockingContinuosWorking", new object[] { 
        FromDate, usergroupName, parentId, empId });
      cmd.CommandTimeout = 0;
      ds = this.db_Con.ExecuteDataSet(cmd);
    }
    catch (Exception)
    {
      throw;
    }
    return ds;
  }
}
