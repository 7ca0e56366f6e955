/*
 * Manages punch types through stored procedures on one Enterprise Library Database: sync via
 * Proc_TA_InsertPunchTypes_FromDevice_New, insert or update, listing, pre-delete and pre-restore
 * checks, delete or restore, and two lookup lists. Several operations share a procedure and pick a
 * path by a leading mode value. Proc_TA_SelectPunchTypes gets 'A' with id 0 or 'I' with a real id,
 * and the insert-update and delete-restore procedures each take a Type argument. Long commands set
 * CommandTimeout to 0, which removes the ADO.NET time limit. The database starts as the configured
 * "DBConnection" and becomes a SqlDatabase when
 * Cryptographys.Cryptography.GetDecryptedConnectionString returns a non-empty string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.Common;
using System.ComponentModel;

/// <summary>
/// Summary description for PunchTypesEventdata
/// </summary>
public class PunchTypesEventdata
{
    Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");

    public PunchTypesEventdata()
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
        DbProviderFactory providerFactory = dbCon.DbProviderFactory;

        dbCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    /// <summary>
    /// The attribute is design-time metadata only; the method still just runs a non-query and
    /// returns nothing.
    /// </summary>
    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public void PunchTypeSync(string strConnection)
    {
        DataSet ds_Check = new DataSet();
        try
        {
            // strConnection is sent to the procedure as an ordinary value; this method opens no
            // connection with it.
            DbCommand Dbcmd = dbCon.GetStoredProcCommand("Proc_TA_InsertPunchTypes_FromDevice_New", new object[] { strConnection });
            Dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(Dbcmd);
          
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    public int Update_PunchTypeDetails(char Type, int PunchType_Id, int Terminal_Id, string PunchType, string Value,int Emp_Id)
    {
        int Flag = 0;
        try
        {
            DbCommand Dbcmd = dbCon.GetStoredProcCommand("Proc_TA_Insert_Update_PunchTypes", new object[] { Type,PunchType_Id, Terminal_Id, PunchType, Value, Emp_Id });
            // The first column of the first row becomes Flag. No rows gives 0 through
            // Convert.ToInt32(null), while DBNull throws InvalidCastException.
            Flag = Convert.ToInt32(dbCon.ExecuteScalar(Dbcmd));
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return Flag;
    }
    public DataSet Select_PunchTypeDetails(string strUserGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            // 'A' and 0 fill the mode and id slots; Select_PunchTypeDetailsById calls the same
            // procedure with 'I' and a real id.
            DbCommand DbCmd = dbCon.GetStoredProcCommand("Proc_TA_SelectPunchTypes", new object[] { 'A', 0, strUserGroupName });
            DbCmd.CommandTimeout = 0;
            ds = dbCon.ExecuteDataSet(DbCmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }
    public DataSet Select_PunchTypeDetailsById(int PunchType_Id,string UserGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand DbCmd = dbCon.GetStoredProcCommand("Proc_TA_SelectPunchTypes", new object[] { 'I', PunchType_Id, UserGroupName });
            DbCmd.CommandTimeout = 0;
            ds = dbCon.ExecuteDataSet(DbCmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }
    public DataSet Select_PunchTypeDetailsByTerminalId(int Terminal_Id,string PunchType)
    {
        DataSet ds = new DataSet();
        try
        {
            // CommandTimeout is left unchanged here, so the SqlCommand default of 30 seconds
            // applies.
            ds = dbCon.ExecuteDataSet("Proc_TA_GetPunchTypesByTerminalId", new object[] { Terminal_Id, PunchType });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    

    #region "Check before Delete"
    public int CheckPunchTypes_Delete(int PunchTypeId)
    {
        int Result = 0;
        DataSet ds_Check = new DataSet();
        try
        {
            ds_Check = dbCon.ExecuteDataSet("Proc_TA_CheckPunchTypes_Delete", new object[] { PunchTypeId });
            // This guard leaves Result at 0 when no table or no row comes back, so callers read 0
            // both for "no mappings" and for an empty result.
            if (ds_Check.Tables.Count > 0 && ds_Check.Tables[0].Rows.Count > 0)
            {
                // A DBNull in PunchTypesMappingCount throws InvalidCastException instead of
                // counting as 0.
                Result = Convert.ToInt32(ds_Check.Tables[0].Rows[0]["PunchTypesMappingCount"]);

            }
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return Result;
    }
    #endregion

    #region "Check before Restore"
    public int CheckRestorePunchTypes(int PunchTypeId)
    {
        int Result = 0;
        DataSet ds_Check = new DataSet();
        try
        {
            ds_Check = dbCon.ExecuteDataSet("Proc_TA_CheckRestorePunchTypes", new object[] { PunchTypeId });
            // There is no row guard here, unlike CheckPunchTypes_Delete. A missing table or row
            // throws IndexOutOfRangeException, which is rethrown.
            Result = Convert.ToInt32(ds_Check.Tables[0].Rows[0]["RestoreCount"]);
        }
        catch (Exception ex)
        {
            throw ex;

        }

        return Result;
    }
    #endregion

    #region "Deletion"
    public void DeletePunchTypes(string Type, string PunchType_Ids, int auditEmpId)
    {

        try
        {
            // One procedure serves both delete and restore, chosen by Type; PunchType_Ids is
            // passed as a single string.
            DbCommand Dbcmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteRestorePunchTypes", new object[] { Type, PunchType_Ids, auditEmpId });
            Dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(Dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }
    #endregion

    #region "Selection of Punch Types for Movement Entry"
    public DataSet SelectPunchTypeDetailsForMovementsEntry()
    {
        DataSet ds_PunchTypeForMovements = new DataSet();
        try
        {
            // Takes no arguments; the DataSet is whatever the procedure selects.
            ds_PunchTypeForMovements = dbCon.ExecuteDataSet("Proc_Ta_GettingPunchTypeDetailsForMovementsEntry");
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds_PunchTypeForMovements;
    }
    #endregion

    #region "Check PunchTyes available with KITE terminals"
    public DataSet CheckingPunchTypes_Available()
    {
        DataSet ds_Available = new DataSet();
        try
        {
            // Takes no arguments; an empty DataSet is returned as is, and the caller decides what
            // it means.
            ds_Available = dbCon.ExecuteDataSet("Proc_TA_CheckPunchTypes_Available");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_Available;
    }
    #endregion
}
