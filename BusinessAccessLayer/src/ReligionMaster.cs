/*
 * Maintains religion records through stored procedures on one Enterprise Library Database:
 * listing, fetching by id, insert and update, soft delete, permanent delete, restore, and three
 * count checks. Insert and update share Proc_TA_CheckReligion_Insert, with a leading mode number,
 * 1 or 2. Delete and restore share Proc_TA_DeleteRestoreReligion, with a leading operation word:
 * "TemporaryDelete", "PermanentDelete" or "Restore". Query results go through the shared
 * ds_ReligionDetails field and check results through the shared count field before being returned.
 * The database starts as the configured "DBConnection" and becomes a SqlDatabase when
 * Cryptographys.Cryptography.GetDecryptedConnectionString returns a non-empty string.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.ComponentModel;

/// <summary>
/// Summary description for ReligionMaster
/// </summary>
public class ReligionMaster
{
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    private DataSet ds_ReligionDetails = new DataSet();
    /// <summary>
    /// Each Check method writes this field and returns it, so it keeps the last check's value until
    /// the next check.
    /// </summary>
    int count;
    public ReligionMaster()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();

        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }
    }
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory providerFactory = DBCon.DbProviderFactory;

        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet SelectReligionDetails(string UserGroupName)
    {

        try
        {
            // Overwrites the shared ds_ReligionDetails field, which SelectReligionDetailsById also
            // writes, and returns it.
            ds_ReligionDetails = DBCon.ExecuteDataSet("Proc_TA_GetReligionTypeDetails", new object[] { UserGroupName });
        }
        catch (Exception ex)
        {

            throw ex;
        }

        return ds_ReligionDetails;
    }


    public DataSet SelectReligionDetailsById(int id, string UserGroupName)
    {

        try
        {
            ds_ReligionDetails = DBCon.ExecuteDataSet("Proc_TA_GetReligionDetailsById", new object[] { id, UserGroupName });
        }
        catch (Exception ex)
        {

            throw ex;
        }

        return ds_ReligionDetails;
    }
    public string InsertReligionDetails(string Religionname,string Description)
    {

        try
        {
            // Mode 1 with id 0 selects the insert path of the shared procedure;
            // UpdateReligionDetails sends mode 2 with a real id.
            DbCommand Dbcmd = DBCon.GetStoredProcCommand("Proc_TA_CheckReligion_Insert", new object[] { 1, 0, Religionname, Description });
            Dbcmd.CommandTimeout = 0;
            // ExecuteNonQuery returns the affected-row count, so the caller gets a string such as
            // "1". If the procedure sets NOCOUNT ON, it gets "-1" regardless of what changed.
            int Result = DBCon.ExecuteNonQuery(Dbcmd);
            return Result.ToString();
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    public string UpdateReligionDetails(string ReligionName, string ReligionDescription,int Id)
    {

        try
        {
            // The square brackets are T-SQL identifier quoting around the same procedure name
            // InsertReligionDetails uses.
            DbCommand Dbcmd = DBCon.GetStoredProcCommand("[Proc_TA_CheckReligion_Insert]", new object[] { 2, Id,ReligionName, ReligionDescription });
            Dbcmd.CommandTimeout = 0;
            int Result = DBCon.ExecuteNonQuery(Dbcmd);
            return Result.ToString();
        }
        catch (Exception ex)
        {
            throw ex;

        }

    }


    public void Delete_ReligionTypes(string TypeId, int ReligionId)
    {

        try
        {
            // The operation word comes first, then the id string and an int, the same three-slot
            // layout the permanent-delete and restore calls use.
            DbCommand Dbcmd = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreReligion", new object[] { "TemporaryDelete", TypeId, ReligionId });
            Dbcmd.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(Dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }


    public void PermanentDeletereligionTypes(string LeaveTypeId, int auditEmpId)
    {

        try
        {
            // Despite its name, LeaveTypeId is just the second positional value, sent unchanged.
            DbCommand Dbcmd = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreReligion", new object[] { "PermanentDelete", LeaveTypeId, auditEmpId });

            Dbcmd.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(Dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }


    public void RestoreReligionTypes(string LeaveTypeId, int auditEmpId)
    {

        try
        {
            DbCommand Dbcmd = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreReligion", new object[] { "Restore", LeaveTypeId, auditEmpId });
            Dbcmd.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(Dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    public int CheckReligionType(int LeaveType)
    {
        DataSet ds_check = new DataSet();
        try
        {
            ds_check = DBCon.ExecuteDataSet("Proc_TA_CheckreligionType", new object[] {LeaveType });

            // Reads column LType of the first row. A missing table or row throws
            // IndexOutOfRangeException and DBNull throws InvalidCastException, and both are
            // rethrown.
            count = Convert.ToInt32(ds_check.Tables[0].Rows[0]["LType"]);
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return count;
    }

    public int CheckRestoreReligionType(int Id)
    {
        DataSet ds_check = new DataSet();
        try
        {
            ds_check = DBCon.ExecuteDataSet("Proc_TA_CheckRestoreReligion", new object[] {Id });

            // Reads the same LType column name as CheckReligionType, from a different procedure,
            // with the same empty-result behaviour.
            count = Convert.ToInt32(ds_check.Tables[0].Rows[0]["LType"]);
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return count;
    }
    public int CheckReligionReferance(int ReligionID)
    {
        DataSet ds_Rcheck = new DataSet();
        try
        {
            ds_Rcheck = DBCon.ExecuteDataSet("Proc_TA_CheckReferranceReligion", new object[] { ReligionID});
            // Reads Rcount; an empty result or DBNull throws exactly as in CheckReligionType, and
            // a success overwrites count.
            count = Convert.ToInt32(ds_Rcheck.Tables[0].Rows[0]["Rcount"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }
        
        
}
