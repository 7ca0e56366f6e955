/*
 * Wraps stored procedures for shift roster records: listing rosters and shift patterns, looking a
 * roster up by id, checking whether a roster name is taken, inserting, updating, deleting and
 * restoring rosters, and writing per-day shift allocations for one employee and month. Every
 * method goes through the single dbCon field. The constructor may replace that field with a
 * SqlDatabase built from a decrypted connection string, so it runs before any query. Read methods
 * return the procedure's DataSet as it comes back, and write methods build a command with no
 * timeout and run it as a non-query. Values are matched to procedure parameters by position, so
 * argument order must follow the procedure's parameter order.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.SqlTypes;
using Cryptographys;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

/// <summary>
/// Summary description for ShiftRoasterEventData
/// </summary>
public class ShiftRoasterEventData
{
    /// <summary>
    /// Holds the last number read by the two name-check methods, which return it. Because it is a
    /// field, a check that gets no rows returns whatever an earlier check on this instance stored,
    /// or zero on a new instance.
    /// </summary>
    int count;
    /// <summary>
    /// Built from the "DBConnection" configuration entry when the object is created; the field
    /// initializer runs before the constructor body.
    /// </summary>
    Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");

    public ShiftRoasterEventData()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptography.GetDecryptedConnectionString();
        // Only a non-empty decrypted string repoints the connection; otherwise the configured
        // "DBConnection" database stays in use.
        if (strDecryptedString != string.Empty)
            ResetDatabaseConnection(strDecryptedString);
    }
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = dbCon.DbProviderFactory;
        // Swapping dbCon affects every later call on this instance, since all methods read this
        // one field; being public, it lets callers repoint the object after construction.
        dbCon = new SqlDatabase(strDecryptedString);
    }
    /// <summary>
    /// Function to Select Shift Roaster
    /// </summary>
    /// <returns>Dataset</returns>
    public DataSet SelectShiftRoaster(string usergroupname, string UserLevels, int parentLevelId)
    {
        DataSet ds = new DataSet();
        try
        {
            // The Enterprise Library discovers the procedure's parameters and fills them in order:
            // user group name, user levels, then parent level id. The command keeps its default
            // timeout, unlike the write methods below.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectShiftRoaster", usergroupname, UserLevels, parentLevelId);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }
    /// <summary>
    /// Function to Select GetShiftRoasterDetails
    /// </summary>
    /// <returns>Dataset</returns>
    public DataSet GetShiftRoasterDetails(string UserGroupName,int ParentLevelId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Two values, group name then parent level id, in the procedure's parameter order.
            ds = dbCon.ExecuteDataSet("Proc_TA_GetShiftRoasterDetails",UserGroupName,ParentLevelId);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }
    /// <summary>
    /// Function to Select Shift Roaster by id
    /// </summary>
    /// <returns>Dataset</returns>
    public DataSet GetShiftRoasterDetailsById(int RoasterId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Same lookup key as SelectShiftRoasterById below, but a different procedure, so the
            // returned columns may differ.
            ds = dbCon.ExecuteDataSet("Proc_TA_GetShiftRoasterDetailsById",RoasterId);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }


    /// <summary>
    /// Function to Select Shift Roaster
    /// </summary>
    /// <returns>Dataset</returns>
    public DataSet SelectShiftRoasterById(int RoasterId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectShiftRoasterById", RoasterId);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }
    /// <summary>
    /// Function to Select Shift Pattern
    /// </summary>
    /// <returns>Dataset</returns>
    public DataSet SelectShiftPattern(string UserGroupName,string UserLevels,int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Takes the same three filter values in the same order as SelectShiftRoaster, but runs
            // the pattern procedure.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectShiftPattern", UserGroupName, UserLevels, ParentId);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }
    /// <summary>
    /// Function to CheckShiftRoasterName
    /// </summary>
    /// <returns>int</returns>
    public int CheckShiftRoasterName(int companyId, string RoasterName)
    {
        DataSet LoginCheckDataSet = new DataSet();
        try
        {
            // The first column of the first row is read as the result. The method does not
            // interpret it beyond converting it to a number.
            LoginCheckDataSet = dbCon.ExecuteDataSet("Proc_TA_CheckProcName", companyId, RoasterName);
        }
        catch (Exception err)
        {
            throw err;
        }

        // With no rows, count is left as it was rather than reset.
        if (LoginCheckDataSet.Tables[0].Rows.Count > 0)
        {
            count = Convert.ToInt32(LoginCheckDataSet.Tables[0].Rows[0][0]);
        }
        return count;
    }
    /// <summary>
    /// Function to CheckShiftRoasterNameUpdate
    /// </summary>
    /// <returns>int</returns>
    public int CheckShiftRoasterNameUpdate(int companyId, string RoasterName, int RoasterId)
    {
        DataSet LoginCheckDataSet = new DataSet();
        try
        {
            LoginCheckDataSet = dbCon.ExecuteDataSet("Proc_TA_CheckProcNameUpdate", companyId, RoasterName, RoasterId);
        }
        catch (Exception err)
        {
            throw err;
        }

        if (LoginCheckDataSet.Tables[0].Rows.Count > 0)
        {
            // Converts through a 16-bit integer, so a value above 32767 (for example 40000) throws
            // OverflowException; the result is then widened to int on return.
            count = Convert.ToInt16(LoginCheckDataSet.Tables[0].Rows[0][0]);
        }
        return count;
    }
    /// <summary>
    /// Function to InsertShiftRoaster
    /// </summary>
    public void InsertShiftRoaster(int companyId, string ShiftRoastername, int NumberofPatterns, int Pattern1Id, int Pattern2Id, int Pattern3Id, int Pattern4Id, int Pattern5Id, int Pattern6Id, int Pattern7Id, int Pattern8Id, int Pattern9Id, int Pattern10Id,string EmpId)
    {
        try
        {
            // Sends 14 values in order. All ten pattern slots are passed whatever NumberofPatterns
            // says, so callers must fill unused slots with some value.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_InsertShiftRoaster", companyId, ShiftRoastername, NumberofPatterns, Pattern1Id, Pattern2Id, Pattern3Id, Pattern4Id, Pattern5Id, Pattern6Id, Pattern7Id, Pattern8Id, Pattern9Id, Pattern10Id,EmpId);
            // A CommandTimeout of 0 makes the command wait without limit, so a long-running
            // procedure blocks the caller until it finishes.
            dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }
    }
    /// <summary>
    /// Function to DeleteShiftRoaster
    /// </summary>
    public void DeleteShiftRoaster(int RoasterId)
    {
        try
        {
            // This overload deletes one roster by numeric id; the string overload below runs a
            // different procedure.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteShiftRoaster", RoasterId);
            dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }
    }

    /// <summary>
    /// Function to UpdateShiftRoaster
    /// </summary>
    public void UpdateShiftRoaster(int companyId, int RoasterId, string ShiftRoastername, int NumberofPatterns, int Pattern1Id, int Pattern2Id, int Pattern3Id, int Pattern4Id, int Pattern5Id, int Pattern6Id, int Pattern7Id, int Pattern8Id, int Pattern9Id, int Pattern10Id,string EmpId)
    {
        try
        {
            // RoasterId comes second, after companyId, which differs from the insert's order; the
            // value list must keep this order.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_UpdateShiftRoaster", companyId, RoasterId, ShiftRoastername, NumberofPatterns, Pattern1Id, Pattern2Id, Pattern3Id, Pattern4Id, Pattern5Id, Pattern6Id, Pattern7Id, Pattern8Id, Pattern9Id, Pattern10Id,EmpId);
            dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }
    }
    /// <summary>
    /// Function to DeleteShiftRoaster
    /// </summary>
    public void DeleteShiftRoaster(String ShiftRoasterIds, Boolean DeleteType)
    {
        try
        {
            // The ids are passed as one string unchanged, so their format is whatever the
            // procedure parses; DeleteType is passed as the second parameter.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteShiftRoasterDetails", ShiftRoasterIds, DeleteType);
            dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }
    }

    /// <summary>
    /// Function to RestoreShiftRoaster
    /// </summary>
    public DataSet RestoreShiftRoaster(string ShiftRoasterIds)
    {
        DataSet ds = new DataSet();

        try
        {
            // The ids are sent as a single string, as in the delete overload above.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_RestoreShiftRoster", ShiftRoasterIds);
            dbcmd.CommandTimeout = 0;
            // Returns the result sets the procedure selects after it runs, not a status code.
            ds = dbCon.ExecuteDataSet(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }
    public void UpdateShiftRoaster_AfterInsert(int EmpID, int year, int month, int Day1Shift, int Day2Shift, int Day3Shift, int Day4Shift, int Day5Shift, int Day6Shift, int Day7Shift, int Day8Shift, int Day9Shift,
        int Day10Shift, int Day11Shift, int Day12Shift, int Day13Shift, int Day14Shift, int Day15Shift, int Day16Shift, int Day17Shift, int Day18Shift, int Day19Shift, int Day20Shift,
        int Day21Shift, int Day22Shift, int Day23Shift, int Day24Shift, int Day25Shift, int Day26Shift, int Day27Shift, int Day28Shift, int Day29Shift, int Day30Shift, int Day31Shift)
    {
        try
        {
            // Sends 34 values: employee, year, month, then one shift value for each day 1 to 31.
            // All 31 are sent even for shorter months. It runs the temp_ procedure, while
            // UpdateTempShiftAllocation_AfterInsert runs the Proc_TA_ procedure with the same
            // list.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("temp_UpdatePerShiftAllocation", EmpID, year, month, Day1Shift, Day2Shift, Day3Shift, Day4Shift, Day5Shift, Day6Shift, Day7Shift, Day8Shift, Day9Shift,
                Day10Shift, Day11Shift, Day12Shift, Day13Shift, Day14Shift, Day15Shift, Day16Shift, Day17Shift, Day18Shift, Day19Shift, Day20Shift,
                Day21Shift, Day22Shift, Day23Shift, Day24Shift, Day25Shift, Day26Shift, Day27Shift, Day28Shift, Day29Shift, Day30Shift, Day31Shift);
            dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }

    }

    public void UpdateTempShiftAllocation_AfterInsert(int EmpID, int year, int month, int Day1Shift, int Day2Shift, int Day3Shift, int Day4Shift, int Day5Shift, int Day6Shift, int Day7Shift, int Day8Shift, int Day9Shift,
        int Day10Shift, int Day11Shift, int Day12Shift, int Day13Shift, int Day14Shift, int Day15Shift, int Day16Shift, int Day17Shift, int Day18Shift, int Day19Shift, int Day20Shift,
        int Day21Shift, int Day22Shift, int Day23Shift, int Day24Shift, int Day25Shift, int Day26Shift, int Day27Shift, int Day28Shift, int Day29Shift, int Day30Shift, int Day31Shift)
    {
        try
        {
            // Same 34-value layout as UpdateShiftRoaster_AfterInsert, sent to the Proc_TA_
            // allocation procedure.
            DbCommand dbcmd = dbCon.GetStoredProcCommand("Proc_TA_UpdatePerShiftAllocation", EmpID, year, month, Day1Shift, Day2Shift, Day3Shift, Day4Shift, Day5Shift, Day6Shift, Day7Shift, Day8Shift, Day9Shift,
                Day10Shift, Day11Shift, Day12Shift, Day13Shift, Day14Shift, Day15Shift, Day16Shift, Day17Shift, Day18Shift, Day19Shift, Day20Shift,
                Day21Shift, Day22Shift, Day23Shift, Day24Shift, Day25Shift, Day26Shift, Day27Shift, Day28Shift, Day29Shift, Day30Shift, Day31Shift);
            dbcmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(dbcmd);
        }
        catch (Exception err)
        {
            throw err;
        }

    }
    /// <summary>
    /// Function to SelectShiftPatternForShiftRoster
    /// </summary>
    /// <returns>Dataset</returns>
    public DataSet SelectShiftPatternForShiftRoster(int companyId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Filtered by company id alone, unlike SelectShiftPattern's group, levels and parent
            // filter.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectShiftPatternForShiftRoster",companyId);
        }
        catch (Exception err)
        {
            throw err;
        }
        return ds;
    }
}
