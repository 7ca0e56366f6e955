/*
 * Reads and writes employee bonus-leave data through SQL Server stored procedures. Each instance
 * first opens the database named "DBConnection" in configuration. The constructor then swaps it
 * for a SqlDatabase built from the decrypted connection string whenever that string is not empty.
 * Every method uses whichever connection DBCon holds at call time. The select methods return the
 * procedure's DataSet or its first table, while the insert and flag-update methods run without a
 * result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;


public class BonusLeave
{
    /// <summary>
    /// This initialiser runs before the constructor body, so the configured lookup happens on every
    /// construction, even when the constructor then replaces the connection.
    /// </summary>
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public BonusLeave()
    {
        string houseKeepingDatabaseName = string.Empty;
        houseKeepingDatabaseName = Cryptographys.Cryptography.GetDecryptedConnectionString();

        // A null result also differs from string.Empty, so it would be passed on to
        // ResetDatabaseConnection as well.
        if (houseKeepingDatabaseName != string.Empty )
        { 
            ResetDatabaseConnection(houseKeepingDatabaseName);
        }
    }

    /// <summary>
    /// This is public, so a caller can repoint an existing instance; it replaces the connection for
    /// all later calls on this object.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbProviderFactory = DBCon.DbProviderFactory;
        DBCon = new SqlDatabase(strDecryptedString );
    }


    public DataSet SelectBonusLeaveDetails(int EmpID, string EmployeeId, string EmployeeName, string LevelIds, int EmployeeCategory, int EmployeeType, string UserGroupName, string GradeLevel, int YearSettingsId, string strSwipeCard,int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Argument values are matched to the procedure's parameters by position, so this order
            // must follow the procedure's declaration.
            ds = DBCon.ExecuteDataSet("Proc_TA_EmployeeBonusLeave", EmpID, EmployeeId, EmployeeName, LevelIds, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel, YearSettingsId, strSwipeCard, ParentId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    public DataTable SelectProcessDataBonusLeaveDetails(string EmployeeId, DateTime FromTime, DateTime ToTime)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_EmployeeProcessBonusLeave", EmployeeId, FromTime, ToTime);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Only the first result table is returned; a procedure that yields no result set makes
        // this index throw.
        return ds.Tables[0];
    }


    public void InsertUpdateBonusLeave(int YearSettingId, int EmployeeId, int BonusLeaveQuota, int EmpId)
    {
        DbCommand dbCmd = DBCon.GetStoredProcCommand("Proc_TA_AddUpdateEmployeeBonusLeave", YearSettingId, EmployeeId, BonusLeaveQuota, EmpId);
        DBCon.ExecuteNonQuery(dbCmd);
    }

    public void UpdateProcessFlagForBonusLeave(string employeeCodeId, string processFromDate)
    {
        DbCommand dbCmd = DBCon.GetStoredProcCommand("Proc_TA_UpdateProcessFlagForBonusLeave", employeeCodeId, processFromDate);
        DBCon.ExecuteNonQuery(dbCmd);
    }
}
