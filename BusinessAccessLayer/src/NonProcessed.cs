/*
 * Fetches non-processed data from a start date through one stored procedure, on a connection that
 * the constructor may swap for a decrypted one.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using System.Web;
using System.ComponentModel;

public class NonProcessed
{
    #region Global Variable
    //database connection
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    //datatabale for non processed data
    DataSet ds_NonProcessed = new DataSet();
    
    #endregion
    public NonProcessed()
    {
        string str1 = string.Empty;
        str1 = Cryptographys.Cryptography.GetDecryptedConnectionString();
        // A non-empty decrypted string replaces the configured "DBConnection" database with a
        // SqlDatabase on that string; an empty one keeps the configured database.
        if (str1 != string.Empty)
        {
            ResetDatabaseConnection(str1);
        }
    }
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbfactory = DBCon.DbProviderFactory;
        DBCon = new SqlDatabase(strDecryptedString);
    }
    //User defined Methods
    #region User Defined Methods
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectNonProcessedData(string FromDate)
    {
        try
        {
            ds_NonProcessed = DBCon.ExecuteDataSet("Proc_Ta_NonProcessedDataDetails", FromDate);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // ds_NonProcessed is overwritten on each call, and that same DataSet is returned.
        return ds_NonProcessed;
    }
    #endregion
}
