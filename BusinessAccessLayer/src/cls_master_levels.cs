/*
 * Reads level data through stored procedures: level rows for a numeric argument, organisation
 * levels with or without user-group and parent filtering, and two single-number queries for the
 * level count and the highest level. The database handle starts from the "DBConnection"
 * configuration. The constructor replaces it with a SqlDatabase on the decrypted connection string
 * when that string is non-empty, so every query uses that handle.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Sql;
using System.Data.SqlClient;

public class cls_master_levels
{
	Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public cls_master_levels()
    {
        string strConnection = string.Empty;
        strConnection = Cryptographys.Cryptography.GetDecryptedConnectionString();

        if (strConnection != string.Empty)
        {
            ResetDatabaseConnection(strConnection);
        }
    }

    // *	Procedures used for the selection of Level
    public DataSet getLevel(int para)
    {
        DataSet ds = new DataSet();

        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_get_level_one",para);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }

    // ** Procedures used for the selection of OrgLevelUpdated
    public DataSet getOrgLevelUpdated(int para1, string LevelID, int ParentId, string UserGroupName)
    {
        DataSet ds = new DataSet();

        try
        {
            // Values are matched to the procedure's parameters by position, so para1, LevelID,
            // ParentId and UserGroupName must stay in this order.
            ds = DBCon.ExecuteDataSet("Proc_TA_get_level_Org_Updated", para1, LevelID, ParentId, UserGroupName);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }

    // ** Procedures used for the selection of OrgLevel
    public DataSet getOrgLevel(int para1)
    {
        DataSet ds = new DataSet();

        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_get_level_Org", para1);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }

    // ** Procedure used for selecting the number of Levels in the Database
    public int getNoLevel()
    {
        DataSet ds=new DataSet();
        int NoOfLevel = 0;
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_Ta_get_Total_Level");
            // Returns 0 when the first table has no rows or its first cell is DBNull. A result
            // with no tables makes Tables[0] throw, and that exception is rethrown. A first cell
            // of 7 gives 7.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0][0] != System.DBNull.Value)
                {
                    NoOfLevel = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return NoOfLevel;
         
    }

    // ** Procedure for selecting the Maximum Level in the Database
    public int getMaxLevel()
    {
        DataSet ds = new DataSet();
        int Level = 0;

        try
        {
            ds = DBCon.ExecuteDataSet("Proc_Ta_GetMaxLevel");
            // Same reading rule as getNoLevel. Convert.ToInt32 rounds a decimal cell half to even,
            // so 2.5 gives 2 and 3.5 gives 4.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0][0] != System.DBNull.Value)
                {
                    Level = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return Level;
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        System.Data.Common.DbProviderFactory factory = DBCon.DbProviderFactory;
        // Every later query on this instance uses this handle instead of the configured one.
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
}
