/*
 * Wraps stored procedures that read, insert, delete and validate entrance records. Each method
 * runs one procedure on the shared `db` database and returns its `DataSet` or count, or nothing
 * for writes. The constructor may swap `db` for a `SqlDatabase` built from a decrypted connection
 * string, so every later call uses whichever database is current. The check methods read one named
 * column from the first row of the first result table into the `count` field and return it. They
 * are separate calls; any ordering between them and the inserts or deletes is left to callers.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using DataAccessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Cryptographys;

public class EntranceEventData
{
    #region EventLog SetUp

    /// <summary>
    /// Built from the "DBConnection" configuration entry when the instance is created, before the
    /// constructor body runs. It is used only until `ResetDatabaseConnection` replaces it.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Holds the value returned by the four check methods. It is set only when their result has at
    /// least one row.
    /// </summary>
    int count;

    #endregion
    #region constructor
    /// <summary>
    /// The field initializer has already created the configured database here. The decrypted string
    /// replaces it only when non-empty; an empty result keeps the configured one.
    /// </summary>
    public EntranceEventData()
    {
        String strKeyValue = String.Empty;

        strKeyValue = Cryptography.GetDecryptedConnectionString();
        if (strKeyValue != String.Empty)
        {
            ResetDatabaseConnection(strKeyValue);
        }
    }
    #endregion

    #region "Reset database properties using decrypted connection string"
    public void ResetDatabaseConnection(String strDecryptedString)
    {
        DbProviderFactory dbProviderFactory = db.DbProviderFactory;
        // Every method after this call runs against the new `SqlDatabase`, including calls made
        // from outside the constructor, since the method is public.
        db = new SqlDatabase(strDecryptedString);
    }
    #endregion

    #region Selects Entrance Deatils

    /// <summary>
    /// With `true`, `ObjectDataSource` tooling treats this as the default select method; the other
    /// select methods pass `false`.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectEntranceDetails(string strUserGroupName)
    {
        DataSet EntranceDataSet = new DataSet();
        try
        {
            // Enterprise Library discovers the procedure's parameters and assigns these values by
            // position. The array order must match the procedure's parameter order. Here it is a
            // mode character, an ID of 0 and the group name.
            DbCommand cmdSelect = db.GetStoredProcCommand(@"Proc_TA_SelectEntranceDetails",
                        new object[] { 'A', 0, strUserGroupName });
            // A timeout of 0 lets ADO.NET wait without a time limit, so long-running procedures
            // are not cut off.
            cmdSelect.CommandTimeout = 0;
            EntranceDataSet = db.ExecuteDataSet(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return EntranceDataSet;
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet SelectEntranceDetailsByIDview(int EntranceID, string UserGroupName)
    {
        DataSet EntranceDataSet = new DataSet();
        try
        {
            // Same procedure as the other entrance selects, with mode 'I' instead of 'P' and the
            // given ID.
            EntranceDataSet = db.ExecuteDataSet("Proc_TA_SelectEntranceDetails", new object[] { 'I', EntranceID, UserGroupName });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return EntranceDataSet;
    }
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet SelectEntranceINOUTDetailsByIDview(int EntranceID, string PunchType)
    {
        DataSet EntranceINOUTDataSet = new DataSet();
        try
        {
            // The trailing comma is legal C#; the array holds two values, ID then punch type.
            EntranceINOUTDataSet = db.ExecuteDataSet("Proc_TA_SelectEntranceINOUTDetails", new object[] {EntranceID, PunchType, });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return EntranceINOUTDataSet;
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet SelectEntranceDetailsByID(int EntranceID, string UserGroupName)
    {
        DataSet EntranceDataSet = new DataSet();
        try
        {
            // Differs from `SelectEntranceDetailsByIDview` only in sending mode 'P' instead of
            // 'I'.
            EntranceDataSet = db.ExecuteDataSet("Proc_TA_SelectEntranceDetails", new object[] { 'P', EntranceID, UserGroupName });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return EntranceDataSet;
    }
    #endregion

    #region Insert Entrance Details

    [DataObjectMethod(DataObjectMethodType.Insert, true)]
    public void InsertEntranceDetails(char Type, int entranceID, string entrancename, string entrancedesc, int orgLevelID, int NoOfInTerminals,
                                        int NoOfOutTerminals, string InTerminalIds, string OutTerminalIds, int EmpAutoID)
    {
        try
        {
            // Ten positional values. `Type` and `entranceID` come first, so the caller's choice of
            // `Type` decides what the procedure does with the row.
            DbCommand cmdSelect = db.GetStoredProcCommand(@"Proc_TA_Insert_EntranceDetails", new object[] { Type, entranceID, entrancename, entrancedesc,
            orgLevelID, NoOfInTerminals, NoOfOutTerminals, InTerminalIds, OutTerminalIds, EmpAutoID});
            cmdSelect.CommandTimeout = 0;
            db.ExecuteNonQuery(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #region delete entrances
    public void deleteEntrances(string Type, string EntranceIds, int auditEmpId)
    {
        try
        {
            // `Type` and `EntranceIds` pass through unchanged. This one call serves whatever
            // operations the procedure supports for that type, as its name suggests both delete
            // and restore.
            DbCommand cmdSelect = db.GetStoredProcCommand(@"Proc_TA_DeleteRestoreEntranceDetails", new object[] { Type, EntranceIds, auditEmpId });
            cmdSelect.CommandTimeout = 0;
            db.ExecuteNonQuery(cmdSelect);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    #region Entrance Checking

    //Checking for the entrance
    public int CheckEntrance_Insert(string EntranceName, int OrgLevel)
    {
        DataSet CheckCount = new DataSet();
        try
        {
            CheckCount = db.ExecuteDataSet("Proc_TA_CheckEntrance_Insert", new object[] { EntranceName, OrgLevel });
            // Reads only when a first table exists and has a row. A `DBNull` in the column makes
            // `Convert.ToInt32` throw `InvalidCastException`.
            if (CheckCount.Tables.Count > 0 && CheckCount.Tables[0].Rows.Count > 0)
            {
                count = Convert.ToInt32(CheckCount.Tables[0].Rows[0]["EntranceNameCount"]);
            }

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public int CheckEntrance_Update(int EntranceId, string EntranceName, int OrgLevel)
    {
        DataSet CheckCount = null;
        try
        {
            CheckCount = db.ExecuteDataSet("Proc_TA_CheckEntrance_Update", new object[] { EntranceId, EntranceName, OrgLevel });
            if (CheckCount.Tables.Count > 0 && CheckCount.Tables[0].Rows.Count > 0)
            {
                // Same pattern as the insert check, with the entrance ID added so the procedure
                // can tell the row being edited apart.
                count = Convert.ToInt32(CheckCount.Tables[0].Rows[0]["EntranceNameCount"]);
            }

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }
    #endregion

    # region "Check Entrance for Delete"
    public int CheckEntrance_Delete(int EntranceId)
    {
        DataSet CheckCount = null;
        try
        {
            CheckCount = db.ExecuteDataSet("Proc_TA_CheckEntrance_Delete", new object[] { EntranceId });
            if (CheckCount.Tables.Count > 0 && CheckCount.Tables[0].Rows.Count > 0)
            {
                // Reads `EntranceReadersCount`, a different column from the name checks.
                count = Convert.ToInt32(CheckCount.Tables[0].Rows[0]["EntranceReadersCount"]);
            }

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }
    #endregion

    # region "Check Entrance for Restore"
    public int CheckRestoreEntrance(int EntranceId)
    {
        DataSet CheckCount = null;
        try
        {
            CheckCount = db.ExecuteDataSet("Proc_TA_CheckRestoreEntrance", new object[] { EntranceId });
            if (CheckCount.Tables.Count > 0 && CheckCount.Tables[0].Rows.Count > 0)
            {
                // Reads `EntranceCount` from the restore-check procedure.
                count = Convert.ToInt32(CheckCount.Tables[0].Rows[0]["EntranceCount"]);
            }

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    #endregion
    # region "Select Entrance details"
    public DataSet SelectEntranceDetailsForManualTimeEntry()
    {
        DataSet ds = new DataSet();

        try
        {
            // No parameter values are sent, so the procedure must take none or have defaults.
            ds = db.ExecuteDataSet("Proc_TA_SelectEntranceDetailsForManualTimeEntry");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    #endregion



}
