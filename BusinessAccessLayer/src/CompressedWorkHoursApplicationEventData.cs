/*
 * Wraps the stored procedures for compressed work hours applications. These cover submitting,
 * listing, fetching, deleting, approving, rejecting and group sanctioning of applications, plus
 * reading two single values. Every method runs against the shared db_Con field. That field starts
 * from the "DBConnection" configuration entry, and the constructor replaces it when a decrypted
 * connection string is available. Single-value methods read only the first cell of the first
 * result table. List methods hand back the whole DataSet or its first DataTable, and any exception
 * caught is rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using DataAccessLayer;

public class CompressedWorkHoursApplicationEventData
{
    DataAccess objDataAccess = new DataAccess();
    /// <summary>
    /// Field initializers run before the constructor body, so this configured database stays in use
    /// whenever the decrypted connection string comes back empty.
    /// </summary>
    Database db_Con = DatabaseFactory.CreateDatabase("DBConnection");

    public CompressedWorkHoursApplicationEventData()
	{
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
        // An empty result keeps the configured connection; any other value replaces it for every
        // later call on this instance.
        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }		
	}
	
    /// <summary>
    /// Public, so callers can repoint an existing instance; every method called afterwards uses the
    /// new SqlDatabase built from strDecryptedString.
    /// </summary>
    public void ResetDatabaseConnection(String strDecryptedString)
    {
        DbProviderFactory dbProviderFactory = db_Con.DbProviderFactory;
        db_Con = new SqlDatabase(strDecryptedString);
    }
    
    /// <summary>
    /// Returns the first cell of the first row as an int, and 0 when there is no table, no row or a
    /// DBNull cell.
    /// </summary>
    public int InsertCompressedWorkHoursApplication(string Employee_Id, DateTime ApplicationDate, string FromDate, string ToDate, string Reason, string Status, int CreatedBy, string YearSettings_Id,float compressedHours)
    {
        int result = 0;
        try
        {
            // Enterprise Library assigns these values to the procedure's parameters by position,
            // so this order must match the procedure, not the method signature: Reason goes after
            // YearSettings_Id here.
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_InsertCompressedWorkHoursApplication", Employee_Id, ApplicationDate, FromDate, ToDate, Status, CreatedBy, YearSettings_Id, Reason, compressedHours);
            // In ADO.NET a timeout of 0 means the command waits without limit; each command built
            // with GetStoredProcCommand in this class sets it.
            dbCommand.CommandTimeout = 0;
            DataSet ds = db_Con.ExecuteDataSet(dbCommand);
            // Each condition guards the next index step; for example, an empty result set leaves
            // result at its initial value.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
            {
                result = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// Returns the first cell converted to a string, or string.Empty when the procedure yields no
    /// row or a DBNull value.
    /// </summary>
    public string SelectMaxPayrollClosureDate()
    {
        string result = string.Empty;
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_SelectMaxPayrollClosureDate");
            dbCommand.CommandTimeout = 0;
            DataSet ds = db_Con.ExecuteDataSet(dbCommand);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
            {
                result = Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    public DataSet SelectCompressedWorkHoursApplicationAll(string EmpFirstName, string EmpCodeId, string StartDate, string EndDate, string EmpSwipeCard, string UserGroupName, string UserLevels, string GradeLevel, string EmpAutoId, int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            // "01/01/1900" skips conversion of both dates, so EndDate is only reformatted when
            // StartDate differs from that value.
            if (StartDate != "01/01/1900")
            {
                cls_Common objCommon = new cls_Common();
                // Reads the date format from the current web session, so this branch needs
                // HttpContext.Current to be set.
                string strDateFormat = Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
                StartDate = objCommon.DateConvertion(strDateFormat, StartDate);
                EndDate = objCommon.DateConvertion(strDateFormat, EndDate);
            }
            // This ExecuteDataSet overload builds its own command, so the default command timeout
            // applies rather than 0.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectCompressedWorkHoursApplicationAll", EmpFirstName, EmpCodeId, StartDate, EndDate, EmpSwipeCard, UserGroupName, UserLevels, GradeLevel, EmpAutoId, ParentId);
        }
        catch (Exception)
        {
            throw;
        }
        return ds;
    }

    /// <summary>
    /// Runs usp_CWH_GetMinWeeklyCompressedHours and returns its first cell as a string, or
    /// string.Empty when nothing comes back.
    /// </summary>
    public string GetCompressedHoursConfig()
    {
        string result = string.Empty;
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("usp_CWH_GetMinWeeklyCompressedHours");
            dbCommand.CommandTimeout = 0;
            DataSet ds = db_Con.ExecuteDataSet(dbCommand);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
            {
                result = Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// StartDate and EndDate are passed through unchanged, unlike the session-format conversion in
    /// SelectCompressedWorkHoursApplicationAll.
    /// </summary>
    public DataSet SelectCompressedWorkHoursApplicationByEmpId(string EmployeeCodeId,string EmpFirstName, string EmpCodeId, string StartDate, string EndDate, string UserGroupName, string UserLevels, string GradeLevel, string  EmpAutoId, int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_SelectCompressedWorkHoursApplicationByEmpId", EmployeeCodeId, EmpFirstName, EmpCodeId, StartDate, EndDate, UserGroupName, UserLevels, GradeLevel, EmpAutoId, ParentId);
            dbCommand.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectCompressedWorkHoursApplicationById(int CWH_App_Id)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_SelectCompressedWorkHoursApplicationById", CWH_App_Id);
            dbCommand.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// UserId is sent with the id so the procedure receives who performed the deletion; nothing is
    /// returned.
    /// </summary>
    public void DeleteCompressedWorkHoursApplication(int CWH_App_Id,int UserId)
    {
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_DeleteCompressedWorkHoursApplication", CWH_App_Id,UserId);
            dbCommand.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ========== APPROVAL METHODS ==========

    public DataSet SelectCWHApplicationsForApproval(string EmpFirstName, string EmpCodeId, string StartDate, string EndDate, string UserGroupName, string UserLevels, string GradeLevel, string EmpAutoId, int ParentId, string StatusFilter)
    {
        // Returns an empty DataSet only if the command is never run; otherwise it holds whatever
        // the approval procedure returns for the given filters and StatusFilter.
        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_SelectCWHApplicationsForApproval",
                EmpFirstName, EmpCodeId, StartDate, EndDate,
                UserGroupName, UserLevels, GradeLevel, EmpAutoId, ParentId, StatusFilter);
            dbCommand.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Runs as a non-query, so callers get no confirmation beyond the absence of an exception.
    /// </summary>
    public void ApproveCWHApplication(int CWH_App_Id, int ApprovedBy)
    {
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_ApproveCWHApplication", CWH_App_Id, ApprovedBy);
            dbCommand.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Mirrors ApproveCWHApplication with the reject procedure and the rejecting user's id.
    /// </summary>
    public void RejectCWHApplication(int CWH_App_Id, int RejectedBy)
    {
        try
        {
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_RejectCWHApplication", CWH_App_Id, RejectedBy);
            dbCommand.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataTable GetCWHSanctionDetailsForSuperAdmin(Int32 EmpID, String LevelId, String Status, String EmployeeId,
    String EmployeeName, int EmployeeCategory, int EmployeeType, string From_Date, string To_Date, string strSwipeCard, string UserGroupName, int ParentID)
    {
        DataSet ds = new DataSet();
        try
        {
            // The literal 0 fills the tenth positional parameter, between To_Date and
            // strSwipeCard; dates arrive here as strings.
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_GetCWHSanctionDetailsForSuperAdmin",
                EmpID, LevelId, Status, EmployeeId, EmployeeName, EmployeeCategory, EmployeeType,
                From_Date, To_Date, 0, strSwipeCard, UserGroupName, ParentID);
            dbCommand.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Only the first table is returned; if the procedure yields no result set, indexing
        // Tables[0] throws.
        return ds.Tables[0];
    }

    public DataTable GetCWHSanctionDetails(int Employee_Id, String LevelId, String Status, String EmployeeId,
    String EmployeeName, int EmployeeCategory, int EmployeeType, DateTime From_Date, DateTime To_Date, string strSwipeCard, string UserGroupName, int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Same positional layout as the super-admin variant, including the literal 0, but
            // From_Date and To_Date are passed as DateTime values.
            DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_GetCWHSanctionDetails",
                Employee_Id, LevelId, Status, EmployeeId, EmployeeName, EmployeeCategory, EmployeeType,
                From_Date, To_Date, 0, strSwipeCard, UserGroupName, ParentId);
            dbCommand.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // As above, a procedure that returns no result set makes this index throw instead of
        // returning an empty table.
        return ds.Tables[0];
    }

    public DataSet UpdateCompressedWorkHoursSanction_Group(string Status,string Remarks, int auEmpId, string XMLData)
    {
        DataSet dsResult = new DataSet();
        // The command is built outside the try block, so an error while creating it reaches the
        // caller without passing through the catch.
        DbCommand dbCommand = db_Con.GetStoredProcCommand("Proc_TA_UpdateCompressedWorkHoursApplicationSanction_Group", Status, Remarks, auEmpId, XMLData);

        try
        {
            dbCommand.CommandTimeout = 0;
            // XMLData goes to the procedure as one string argument, and the whole DataSet it
            // returns is handed back.
            dsResult = db_Con.ExecuteDataSet(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsResult;
    }

    public DataSet SelectInsertedValueGetBack(string CompressedWorkHours_EmployeeId, DateTime CompressedWorkHours_Date, string ScheduleIn, string ScheduleOut, string Type)
    {
        DataSet ds = new DataSet();
        try
        {
            // Fetches the inserted record's details for the mail procedure using ExecuteDataSet
            // with a procedure name, so the default timeout applies.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectCompressedWorkHoursforMail", CompressedWorkHours_EmployeeId, CompressedWorkHours_Date, ScheduleIn, ScheduleOut, Type);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
}
