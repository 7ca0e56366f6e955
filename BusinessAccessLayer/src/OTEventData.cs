/*
 * Reads and updates overtime and comp-off sanction data through stored procedures. The constructor
 * starts from the configured "DBConnection" database. When Cryptographys.Cryptography returns a
 * non-empty decrypted connection string, it replaces that database with a SqlDatabase on the
 * string, and every later call uses whatever db_Con then holds. Queries return DataSets or a
 * single table, status changes are sent as single values or an XML string, and import results are
 * loaded into a set. Arguments reach each procedure by position, so their order must match the
 * procedure's parameters.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using System.Web;

public class OTEventData
{
    private Database db_Con = DatabaseFactory.CreateDatabase("DBConnection");
    public OTEventData()
    {
        string str1 = string.Empty;
        str1 = Cryptographys.Cryptography.GetDecryptedConnectionString();
        if (str1 != string.Empty)
        {
            ResetDatabaseConnection(str1);
        }
    }
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbfactory = db_Con.DbProviderFactory;
        // Only db_Con changes. Calling this after construction points all later calls at the given
        // SQL Server connection string.
        db_Con = new SqlDatabase(strDecryptedString);
    }

    //Retrieve the OverTime Employee
    public DataSet SelectOverTimeEmployee(int EmpAutID, string dtFromDate, string dtToDate, string empId, string empName, string levId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string status, string strSwipeCard, int ParentId,string SanctionType)
    {
        DataSet ds = new DataSet();
        try
        {
            // Fourteen filter values go to the procedure in this order, EmpAutID first and
            // SanctionType last. A CommandTimeout of 0 removes the time limit for the search.
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_EmployeeOTSanction", EmpAutID, dtFromDate, dtToDate, empId, empName, levId, employeeCategory, employeeType, userGroupName, gradeLevel, status, strSwipeCard, ParentId, SanctionType);
            dbCmd.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbCmd);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }

    //Retrieve the OverTime Employee
    public DataSet SelectCompOffAndOTEmployee(string dtFromDate, string dtToDate, string empId, string empName, string levId, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string status, string strSwipeCard, int ParentId, string EmployeeAutoId)
    {
        DataSet ds = new DataSet();           
        try
        {
            // Uses the same filters as SelectOverTimeEmployee, minus EmpAutID and SanctionType,
            // with EmployeeAutoId appended last as a string.
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_EmployeeCompOffOTSanction", dtFromDate, dtToDate, empId, empName, levId, employeeCategory, employeeType, userGroupName, gradeLevel, status, strSwipeCard, ParentId, EmployeeAutoId);
            dbCmd.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbCmd);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }

    public DataTable SelectOverTimeLeaveApplication(string empId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_EmployeeOTLeaveApplication", empId);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        // Returns only the first result table, so the procedure must return at least one.
        return ds.Tables[0];
    }

    public void UpdateEmployeeOTStatus(string EmployeeCode, string Status, string OTDate, string strWriteXML,int isRequest)
    {
        try
        {
            // strWriteXML is sent as text alongside the employee code, status and date. isRequest
            // is passed as an int, not a bool.
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_EmployeeOTStatus", EmployeeCode, Status, OTDate, strWriteXML, isRequest);
            dbCmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbCmd);
        }
        catch (Exception objException)
        {
            throw objException;
        }
    }

    public void UpdateEmployeeCompOffOTStatus(string strWriteXML)
    {
        try
        {
            // The single XML string is the only value sent, so it must describe the whole update.
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_UpdateEmployeeCompOffOTStatus", strWriteXML);
            dbCmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbCmd);
        }
        catch (Exception objException)
        {
            throw objException;
        }
    }

    public DataSet InsertCompoff(int Process_Rec_ID, int Employee_Id, string ApplicationDate, string Date, string HrsExtra, int ExtraMins, string Status, int TopLevelId, string DaysWorked, string InTime, string OutTime, string Reason, int ExtraTime_Id,string tag)
    {
        DataSet Ds = new DataSet();
        try
        {
            // Returns the procedure's result sets so the caller can read what the insert produced.
            // Dates, times and day counts are passed as strings.
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_insertCompOffOTStatus", Process_Rec_ID, Employee_Id, ApplicationDate, Date, HrsExtra, ExtraMins, Status, TopLevelId, DaysWorked, InTime, OutTime, Reason, ExtraTime_Id, tag);
            dbCmd.CommandTimeout = 0;
            Ds = db_Con.ExecuteDataSet(dbCmd);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return Ds;
    }
    
  #region "To get Shift setting for computing the CompOff"
    public int GetShiftSettingsByComIdForCompOff(int LevelId)
    {
        DataSet dsShift = new DataSet();
        
        int HalfDay = 0;
        try
        {
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_GetShiftSettingsByComIdForCompOff", LevelId);
            dbCmd.CommandTimeout = 0;
            dsShift= db_Con.ExecuteDataSet(dbCmd);

            if (dsShift.Tables.Count > 0 && dsShift.Tables[0].Rows.Count > 0)
            {
                // Takes the first column of the first row as an int. HalfDay stays 0 when no table
                // or row comes back.
                HalfDay = Convert.ToInt32(dsShift.Tables[0].Rows[0][0]);
            }

        }
        catch (Exception objException)
        {
            throw objException;
        }
        return HalfDay;
    }
    #endregion


    public DataSet UpdateOvertimeHours_Import(string OvertimeData, long empid, string usergroup)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCmd = db_Con.GetStoredProcCommand("ImportOvertTimeData", OvertimeData, empid, usergroup);
            dbCmd.CommandTimeout = 0;
            // LoadDataSet fills ds with the procedure's result under the table name "Table", so
            // callers can read it as ds.Tables["Table"] or Tables[0].
            db_Con.LoadDataSet(dbCmd, ds, "Table");
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }
}
