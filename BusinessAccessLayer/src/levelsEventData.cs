/*
 * Reads, creates, updates and deletes levels through stored procedures on DataAccess. One
 * Hashtable field holds the parameters, and each parameterised method clears it first.
 * selectLevels appends a numbered Serial column to the first result table after loading it.
 */
using System;
using DataAccessLayer;
using System.Data;
using System.Collections;

public class levelsEventData
{
    DataAccess objDataAccess = new DataAccess();
    Hashtable htable = new Hashtable();
    public DataSet selectLevels()
    {
        DataSet evtDs = new DataSet();
        DataTable dtCurrentWeekDetails = new DataTable();

        try
        {
            // The column is built before the query but added only after the fill. Adding an
            // AutoIncrement column to a table that already has rows numbers those rows in order,
            // so three returned levels get Serial 1, 2 and 3.
            DataColumn dataCol = new DataColumn();
            dataCol.ColumnName = "Serial";
            //sets your DataType
            dataCol.DataType = System.Type.GetType("System.Int32");
            //set it is an AutoIncrement Column
            dataCol.AutoIncrement = true;
            //Ensure the User cant enter the value to that column
            dataCol.ReadOnly = true;
            //set start with 1
            dataCol.AutoIncrementSeed = 1;
            //Every time it generate new value as 1 added to it
            dataCol.AutoIncrementStep = 1;


            evtDs = objDataAccess.ExecuteDataSet("Proc_TA_getLevels");

            // Add throws DuplicateNameException if the procedure already returns a Serial column.
            // A result with no tables throws at Tables[0] before that.
            evtDs.Tables[0].Columns.Add(dataCol);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return evtDs;
    }



    public DataSet selectLevelDetails(int lel_Id)
    {
        DataSet evtLevDs = new DataSet();

        try
        {
            htable.Clear();
            htable.Add("@levelId", lel_Id);
            evtLevDs = objDataAccess.GetStoredProcCommand("Proc_TA_getLevelDetails", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return evtLevDs;
    }


    public DataSet insertNewLevel(string levelname, int parentLevelId, string emp_Id)
    {
        DataSet evtDs = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@levelName", levelname);
            htable.Add("@parentLevelId", parentLevelId);
            htable.Add("@emp_id", emp_Id);
            evtDs = objDataAccess.GetStoredProcCommand("Proc_TA_Levels_Insert", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return evtDs;
    }

    public DataSet CheckForDelLev(string levelId, string opr)
    {
        DataSet levDs = new DataSet();

        try
        {
            htable.Clear();
            htable.Add("@levID", levelId);
            htable.Add("@opr", opr);
            // CheckForDelLev and DelLev send the same @levID and @opr to Proc_TA_delLevels. This
            // method reads the returned DataSet, while DelLev runs the command without reading a
            // result, so @opr decides what the procedure does in each case.
            levDs = objDataAccess.ExecuteDataSet("Proc_TA_delLevels", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return levDs;

    }

    public void DelLev(string levelId, string opr)
    {
        try
        {
            htable.Clear();
            htable.Add("@levID", levelId);
            htable.Add("@opr", opr);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_delLevels");

        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    public DataSet updateLevel(string opr, int levelId, string levelName, string emp_id)
    {
        DataSet levDs = new DataSet();

        try
        {
            htable.Clear();
            htable.Add("@opr", opr);
            htable.Add("@lid", levelId);
            // The name is trimmed and each single quote is doubled before sending, so " R'n'D "
            // becomes "R''n''D". A null levelName makes Trim throw NullReferenceException.
            htable.Add("@lName", levelName.Trim().Replace("'", "''"));
            htable.Add("@emp_id", emp_id);
            levDs = objDataAccess.GetStoredProcCommand("Proc_TA_updateLevels", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return levDs;
    }





}
