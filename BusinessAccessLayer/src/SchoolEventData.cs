/*
 * Wraps the school master-data stored procedures: insert or update, duplicate and code checks,
 * select, delete, restore and a pre-delete check. The constructor first swaps the configured
 * "DBConnection" database for one built from the decrypted connection string when that string is
 * non-empty, so every later call goes through that connection. Each method passes its arguments
 * positionally to ExecuteDataSet or ExecuteNonQuery and rethrows any failure to the caller.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using DataAccessLayer;

public class SchoolEventData
{
    /// <summary>
    /// Starts as the configured "DBConnection" database; ResetDatabaseConnection may replace it,
    /// and every wrapper method reads it at call time.
    /// </summary>
    private Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public SchoolEventData()
    {
        string str = string.Empty;
        str = Cryptographys.Cryptography.GetDecryptedConnectionString();
        // An empty decrypted string leaves the configured connection in place.
        if (str != string.Empty)
        {
            ResetDatabaseConnection(str);
        }
    }

    /// <summary>
    /// Reset the Database connection at run time.
    /// </summary>
    /// <param name="strDecryptedString"></param>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory provFactory = DBCon.DbProviderFactory;
        // Builds a SQL Server database object directly from the given string; all later calls on
        // this instance use it instead of the configured one.
        DBCon = new SqlDatabase(strDecryptedString);
    }

    public DataSet InsertUpdate(string Opr, string SchoolCode, string SchoolName, bool IsActive, long EmpID, long SchoolID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Enterprise Library maps these values to the procedure's parameters by position, so
            // their order must match the procedure's parameter list.
            ds = DBCon.ExecuteDataSet("Proc_TA_InsertUpdateSchool", Opr, SchoolCode, SchoolName, IsActive, EmpID, SchoolID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet CheckDuplicate(string Opr, string SchoolCode, long SchoolID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckSchoolDuplicate", Opr, SchoolCode, SchoolID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectSchool(long SchoolID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectSchool", SchoolID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet ValidateSchoolCode(string SchoolCode)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_ValidateSchoolCode", SchoolCode);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public void DeleteSchool(long SchoolID, long EmpID)
    {
        try
        {
            // Returns nothing; any result set the procedure produces is discarded.
            DBCon.ExecuteNonQuery("Proc_TA_DeleteSchool", SchoolID, EmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void RestoreSchool(long SchoolID, long EmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_RestoreSchool", SchoolID, EmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet CheckForDelete(long SchoolID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckSchoolDelete", SchoolID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
}
