/*
 * Saves and reads leave settings per company, and the To and CC mail lists per department, through
 * stored procedures on an Enterprise Library database object. The configured "DBConnection"
 * database is replaced by one built from the decrypted connection string when that string is
 * non-empty. Every method then uses the resulting dbCon field.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Cryptographys;

public class LeaveSettingsEventData_Angler
{
    Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");
    public LeaveSettingsEventData_Angler()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptography.GetDecryptedConnectionString();
        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);

        }
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbFactory = dbCon.DbProviderFactory;
        dbCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);

    }

    public void InsertUpdateLeaveSettings(int CompanyId, int LeaveApproval, int FirstLevelIntimation, int SecondLevelIntimation, string ApprovalCC, string DailyReportTO, string DailyReportCC)
    {
        
        DbCommand objDbCommand;
        // The command is built before the try block, binding the seven values to the procedure's
        // parameters by position. Their order must follow the procedure's declaration.
        objDbCommand = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateLeaveSettings", CompanyId, LeaveApproval, FirstLevelIntimation, SecondLevelIntimation, ApprovalCC, DailyReportTO, DailyReportCC);
        try
        {
            dbCon.ExecuteNonQuery(objDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    
    public DataSet GetLeaveSettingsByComId(int CompanyId)
    {
        DataSet dsLeaveSettings = new DataSet();
        try
        {
            // CompanyId is the only argument, and the DataSet holds whatever result sets the
            // procedure produces.
            dsLeaveSettings = dbCon.ExecuteDataSet("Proc_TA_GetLeaveSettingsByComId", CompanyId); ;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveSettings;
    }

    public DataSet GetDepartmentMailIds(int intLevelId)
    {
        DataSet dsMails = new DataSet();
        try
        {
            dsMails = dbCon.ExecuteDataSet("Proc_TA_GetDepartmentMailIds", intLevelId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsMails;
    }

    public void UpdateDepartmentToCCMailIds(int LevelId, string ToMailIds, string CCMailIds)
    {
        DbCommand objDbCommand;
        // ToMailIds and CCMailIds are each sent as a single string, so any list format inside them
        // passes through unchanged.
        objDbCommand = dbCon.GetStoredProcCommand("Proc_TA_UpdateDepartmentToCCMailIds", LevelId, ToMailIds, CCMailIds);
        try
        {
            dbCon.ExecuteNonQuery(objDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

}
