/*
 * Sends every overtime-type read and write to a stored procedure through one Enterprise Library
 * Database held in DBCon. Each method makes a single call and returns either a DataSet or nothing.
 * The constructor starts from the configured "DBConnection" database. When
 * Cryptographys.Cryptography.GetDecryptedConnectionString returns a non-empty string, it swaps in
 * a SqlDatabase built from that string, and every later call uses it. Values reach each procedure
 * as a positional object array, and any database failure is rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

/// <summary>
/// Summary description for OverTimeCodeEventData
/// </summary>
public class OverTimeCodeEventData
{
    /// <summary>
    /// The field initializer runs before the constructor body, so the configured database is always
    /// created first, even when the constructor then replaces it.
    /// </summary>
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    public OverTimeCodeEventData()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();

        // An empty string keeps the configured database; any other value redirects all later calls
        // on this instance.
        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }
    }
    /// <summary>
    /// This method is public, so a caller can repoint an existing instance; every call after it
    /// goes to the new SqlDatabase.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory providerFactory = DBCon.DbProviderFactory;

        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    //Select Ottype Details
    public DataSet SelectAllOtType(int iOtTypeID,string strAll, string strUserGroup, string strUserLevels,int parentLevelId)
    {
      
        DataSet ds_OtType = new DataSet();
        try
        {
            // Enterprise Library discovers the procedure's parameters and assigns these values by
            // position. Reordering the array sends values to the wrong parameters with no
            // compile-time error.
            ds_OtType = DBCon.ExecuteDataSet("Proc_TA_SelectOtType", new object[] { iOtTypeID, strAll, strUserGroup, strUserLevels, parentLevelId });
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_OtType;
    }
    //Select Particular Ottype Details
    public DataSet SelectOtTypeByID(int iOtTypeID, string strAll, string strUserGroup, string strUserLevels,int parentLevelId)
    {
        DataSet ds_OtType = new DataSet();
        try
        {
            // This makes the same procedure call with the same five values as SelectAllOtType.
            // Only the values given, as the procedure reads them, decide which rows come back.
            ds_OtType = DBCon.ExecuteDataSet("Proc_TA_SelectOtType", new object[] { iOtTypeID, strAll, strUserGroup, strUserLevels,parentLevelId });
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_OtType;
    }
    //Check Ottype Details
    public DataSet CheckOtType(string OTType, string OTCategory, int CompanyID, int iOtTypeID, string strOpr)
    {
        DataSet ds_OtType = new DataSet();
        try
        {
            // No count is read here; the caller must inspect the returned DataSet to learn the
            // outcome of the check.
            ds_OtType = DBCon.ExecuteDataSet("Proc_TA_CheckOtType", new object[] {OTType,OTCategory,CompanyID,iOtTypeID,strOpr });
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return ds_OtType;
    }
    //Insert OT Type Details
    public void InsertOtType(string strOtType, string strOtTypeCat, int iCompanyID, int iEmpID)
    {
        
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_InsertOtType", new object[] { strOtType, strOtTypeCat, iCompanyID, iEmpID });
        }
        catch (Exception ex)
        {
        
            throw ex;
        }
      
    }
    //Update Ottype Details
    public void UpdateOtType(int iOtTypeID, string strOtType, string strOtCat, int iCompanyID, int iEmpID)
    {

        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_UpdateOtType", new object[] {iOtTypeID, strOtType, strOtCat, iCompanyID, iEmpID });
        }
        catch (Exception ex)
        {
            
            throw ex;
        }
    }
    //Delete OT Type Details
    public void DeleteOtType(int iOtTypeID, int iEmpID)
    {

        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_DeleteOtType", new object[] {iOtTypeID, iEmpID });
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }
    //Premanent Delete OT Type Details
    public void PremanentDeleteOtType(int iOtTypeID, int iEmpID)
    {

        try
        {
            // Permanent delete, soft delete and restore each use their own procedure, and all
            // three take the id followed by the employee id.
            DBCon.ExecuteNonQuery("Proc_TA_PermanentDeleteOtType", new object[] { iOtTypeID,iEmpID});
        }
        catch (Exception ex)
        {
            
            throw ex;
        }

    }
    //Restore Ot Type Details
    public void RestoreOtType(int iOtTypeID, int iEmpID)
    {

        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_RstoreOtType", new object[] { iOtTypeID, iEmpID});
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }
    
    
   
    
}
