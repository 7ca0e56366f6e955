/*
 * Wraps the shift-pattern stored procedures: creating, editing, deleting, restoring and checking
 * patterns that assign a shift id to each of up to 31 days. The constructor builds db_Con from the
 * "DBConnection" setting and swaps it for a SqlDatabase on the decrypted connection string when
 * that string is non-empty. Every procedure call goes through db_Con. A separate SqlConnection,
 * con, is opened by opebDB and closed by closeDB for callers that want a raw connection; the
 * procedure methods do not use it. Exceptions are caught and rethrown to the caller.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Cryptographys;
using System.Data.Common;
using System.Data.SqlClient;


[Serializable]
public class ShiftPatternEventData
{
   
    Database db_Con = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Raw connection handed out by opebDB; the same object is returned every time and stays open
    /// until closeDB runs.
    /// </summary>
    SqlConnection con = new SqlConnection();
    /// <summary>
    /// Last value read by CheckShiftPattern; as a field it keeps its value between calls.
    /// </summary>
    int Count;
    public ShiftPatternEventData()
    {
        string strConnString = string.Empty;
        strConnString = Cryptographys.Cryptography.GetDecryptedConnectionString();
        // An empty decrypted string keeps the db_Con built from configuration.
        if (strConnString != string.Empty)
            ResetDatabaseConnection(strConnString);
    }

    /// <summary>
    /// Method for resetting the database connecrion for opening a new database connection at runtime.
    /// </summary>
    /// <param name="strDecryptedString">The connection string</param>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        db_Con = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);

    }

    #region Business Layer Method

    #region --Shift Pattern--
    
    /// <summary>
    /// Sets the connection string and opens the shared con. Calling it again before closeDB fails,
    /// because ADO.NET refuses a ConnectionString change on an open connection.
    /// </summary>
    public SqlConnection opebDB()
    {
        try
        {
            con.ConnectionString = Cryptographys.Cryptography.GetDecryptedConnectionString();
            con.Open();           
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return con;
    }
    public SqlConnection closeDB()
    {
        // Close on an already closed SqlConnection does nothing, so repeated calls are harmless.
        con.Close();
        return con;
    }

  

    /// <summary>
    ///  This method selects all the  Shift
    /// </summary>
    /// <returns> The method returns a Dataset.</returns>
    public DataSet SelectShift(string usergroupname, string UserLevels, int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Same procedure and argument order as ShiftEvenData.SelectShift.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectShift",new object[] { usergroupname, UserLevels, ParentId });
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }

    /// <summary>
    /// This method inserts a shift pattern for the given company.
    /// </summary>
    /// <param name="companyId">The Company Id.</param>
    public void InserShiftPattern(int companyId, string patternName, int Nodays, int Day1_ShiftId, int Day2_ShiftId,
      int Day3_ShiftId, int Day4_ShiftId, int Day5_ShiftId, int Day6_ShiftId, int Day7_ShiftId, int Day8_ShiftId,
      int Day9_ShiftId, int Day10_ShiftId, int Day11_ShiftId, int Day12_ShiftId, int Day13_ShiftId, int Day14_ShiftId,
      int Day15_ShiftId, int Day16_ShiftId, int Day17_ShiftId, int Day18_ShiftId, int Day19_ShiftId, int Day20_ShiftId,
      int Day21_ShiftId, int Day22_ShiftId, int Day23_ShiftId, int Day24_ShiftId, int Day25_ShiftId, int Day26_ShiftId,
      int Day27_ShiftId, int Day28_ShiftId, int Day29_ShiftId, int Day30_ShiftId, int Day31_ShiftId,int EmpId)    
    {
        try
        {
            // Sends 35 values: companyId, patternName, Nodays, Day1 to Day31 and EmpId. Every day
            // slot is an int, so callers pass a value for all 31 even when Nodays is smaller.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_InsertShiftPattern", companyId, patternName, Nodays,Day1_ShiftId,Day2_ShiftId,
       Day3_ShiftId,Day4_ShiftId,Day5_ShiftId,Day6_ShiftId,Day7_ShiftId,Day8_ShiftId,
       Day9_ShiftId,Day10_ShiftId,Day11_ShiftId,Day12_ShiftId,Day13_ShiftId,Day14_ShiftId,
       Day15_ShiftId,Day16_ShiftId,Day17_ShiftId,Day18_ShiftId,Day19_ShiftId,Day20_ShiftId,
       Day21_ShiftId,Day22_ShiftId,Day23_ShiftId,Day24_ShiftId,Day25_ShiftId,Day26_ShiftId,
       Day27_ShiftId,Day28_ShiftId,Day29_ShiftId,Day30_ShiftId,Day31_ShiftId,EmpId);
            cmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Sends no company id or EmpId; the pattern is identified by ShiftPatternId, which comes last,
    /// after the 31 day slots.
    /// </summary>
    public void UpdateShiftPattern(string patternName, int Nodays, int Day1_ShiftId, int Day2_ShiftId, int Day3_ShiftId,
      int Day4_ShiftId, int Day5_ShiftId, int Day6_ShiftId, int Day7_ShiftId, int Day8_ShiftId, int Day9_ShiftId, int Day10_ShiftId,
      int Day11_ShiftId, int Day12_ShiftId, int Day13_ShiftId, int Day14_ShiftId, int Day15_ShiftId, int Day16_ShiftId, int Day17_ShiftId,
      int Day18_ShiftId, int Day19_ShiftId, int Day20_ShiftId, int Day21_ShiftId, int Day22_ShiftId, int Day23_ShiftId, int Day24_ShiftId, 
      int Day25_ShiftId, int Day26_ShiftId, int Day27_ShiftId, int Day28_ShiftId, int Day29_ShiftId, int Day30_ShiftId, 
      int Day31_ShiftId, int ShiftPatternId)
    {
        try
        {
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_UpdareShiftPattern", patternName, Nodays, Day1_ShiftId, Day2_ShiftId,
     Day3_ShiftId, Day4_ShiftId, Day5_ShiftId, Day6_ShiftId, Day7_ShiftId, Day8_ShiftId, Day9_ShiftId, Day10_ShiftId,
     Day11_ShiftId, Day12_ShiftId, Day13_ShiftId, Day14_ShiftId, Day15_ShiftId, Day16_ShiftId, Day17_ShiftId,
     Day18_ShiftId, Day19_ShiftId, Day20_ShiftId, Day21_ShiftId, Day22_ShiftId, Day23_ShiftId, Day24_ShiftId, 
     Day25_ShiftId, Day26_ShiftId, Day27_ShiftId, Day28_ShiftId, Day29_ShiftId, Day30_ShiftId, 
     Day31_ShiftId, ShiftPatternId);
            cmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// This method deletes the shift pattern for the given pattern id.
    /// </summary>
    /// <param name="PatternId">The Pattern Id.</param>
    public void DeleteShiftPattern(int PatternId)
    {
        try
        {
            // Proc_TA_DeleteShiftPattern takes an id, a mode character and a third value; this
            // call sends PatternId with mode 'I' and the character '0'.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteShiftPattern", PatternId, 'I', '0');
            cmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteMultipleShiftPattern(string ShiftPattern_Ids)
    {
        try
        {
            // Mode 'M' sends 0 as the id and the ids string as the third value, so one call covers
            // several patterns.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteShiftPattern", 0, 'M', ShiftPattern_Ids);
            cmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void PermanentDeleteShiftPattern(int ShiftPattern_Id)
    {
        try
        {
            // Mode 'P' with the id first and the integer 0 as the third value.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteShiftPattern", ShiftPattern_Id, 'P', 0);
            cmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
        
    /// <summary>
    /// This method checks if a particular Shift  is present in the database.
    /// </summary>
    /// <param name="ShiftPattern">The Shift Pattern Name.</param>
    /// <returns>Integer value </returns>
    public int CheckShiftPattern(int companyId, string ShiftPattern)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckShiftPattern", new object[] { companyId, ShiftPattern });
            // If no row comes back, Count keeps its earlier value, which is 0 on a new instance; a
            // returned row replaces it with SCOUNT.
            if (ds.Tables[0].Rows.Count > 0)
            {
                Count = Convert.ToInt32(ds.Tables[0].Rows[0]["SCOUNT"]);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return Count;
    }

    /// <summary>
    /// This method selects the details of all shift pattern details.
    /// </summary>
    /// <returns>The method returns a dataset.</returns>
    public DataSet SelectShiftPattern(string usergroupname, string UserLevels, int parentLevelId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("SelectShiftPattern", new object[] { usergroupname, UserLevels, parentLevelId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// This method selects the details of particular shift.
    /// </summary>
    /// <returns>The method returns a dataset.</returns>
    public DataSet SelectPatternById()
    {
        DataSet ds = new DataSet();
        try
        {
            // Sends no id; SelectShiftPatternDeleteById runs without parameters.
            ds = db_Con.ExecuteDataSet("SelectShiftPatternDeleteById");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// This method selects the Shift_ready to be Edited.
    /// </summary>
    /// <param name="ShiftPatternId">The ShiftPattern Id for which details has to be selected.</param>
    /// <returns>The method returns a dataset.</returns>
    public DataSet SelectPatternDetails(int ShiftPatternId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("SelectShiftPatternById", new object[] { ShiftPatternId } );
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// This method selects the Shift Name given the Shift ID.
    /// </summary>
    /// <param name="ShiftId">The ShiftId.</param>
    /// <returns>The method returns a Dataset.</returns>
    public DataSet ShiftName(int ShiftId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectShiftNameById", new object[] { ShiftId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public int CheckShiftPattern_Delete(int ShiftId)
    {
        DataSet ds = new DataSet();
        int count;
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckShiftPatternDelete", new object[] { ShiftId });
            // Uses a local count, so no value carries over between calls; an empty result makes
            // Rows[0] throw.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["ShiftCount"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public int CheckShiftPattern_Restore(int PatternId)
    {
        DataSet ds = new DataSet();
        int count;
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckShiftPatternRestore", new object[] { PatternId });
            // Reads ShiftPatternCount, where the delete check reads ShiftCount.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["ShiftPatternCount"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public void RestoreShiftPattern(string ShiftPattern_Ids)
    {
        try
        {
            // The ids go to the procedure as one string, in whatever form the caller supplies.
            DbCommand cmd = db_Con.GetStoredProcCommand("Proc_TA_RestoreShiftPattern", ShiftPattern_Ids);
            cmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet CheckShiftOverLapping(int Shift1ID,int Shift2ID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Shift1ID then Shift2ID go to the procedure in that order, and its DataSet is
            // returned as is for the caller to read.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckShiftPatternOverlapping",  new object[] {  Shift1ID, Shift2ID } );
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectShiftForShiftPattern(int companyId)
    {
        DataSet ds = new DataSet();
        try
        {
            // companyId is the only value sent.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectShiftForShiftPattern", new object[] { companyId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    #endregion

    #endregion
}
