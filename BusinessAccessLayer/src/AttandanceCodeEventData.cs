/*
 * Wraps the attendance-code stored procedures behind one Enterprise Library database handle:
 * selection, duplicate checking, insert, update, delete, permanent delete and restore. The handle
 * is first built from the "DBConnection" configuration entry. The constructor then swaps it for a
 * SqlDatabase on the decrypted connection string when that string is non-empty, and every method
 * uses whichever handle the constructor left. Each method passes its arguments positionally to a
 * named procedure, so their order must match that procedure's parameter order, and any exception
 * is caught and rethrown to the caller.
 */
using System;
using System.Web;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

public class AttandanceCodeEventData
{
    /// <summary>
    /// Field initializers run before the constructor body, so this configured handle always exists
    /// and stays in use when the decrypted connection string is empty.
    /// </summary>
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public AttandanceCodeEventData()
    {
        string strConnection = string.Empty;
        try
        {
            // An exception from decryption or from building the replacement handle is rethrown, so
            // construction fails instead of quietly keeping the configured handle.
            strConnection = Cryptographys.Cryptography.GetDecryptedConnectionString();
            if (strConnection != string.Empty)
            {
                ResetDatabaseConnection(strConnection);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ***** Procedures for Selection of All Attandance Details  ***** //
    public DataSet SelectAllAttandance(int iAttandanceID, string strAll, string strUserGroup, string strUserLevels, int parentLevelId)
    {
        DataSet dsAttandance = new DataSet();
        try
        {

            // Enterprise Library discovers the procedure's parameters and assigns these values to
            // them by position.
            System.Data.Common.DbCommand selectAllAttandance = DBCon.GetStoredProcCommand("Proc_TA_SelectAttandanceCode", iAttandanceID,strAll,strUserGroup,strUserLevels,parentLevelId );
            // Zero removes the ADO.NET command time limit, so a slow selection waits rather than
            // timing out.
            selectAllAttandance.CommandTimeout = 0;
            dsAttandance = DBCon.ExecuteDataSet(selectAllAttandance);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsAttandance;
    }    

    // ***** Procedures for Selection of Attandance Details  ***** //
    public DataSet SelectAttandanceByID(int iAttandanceID, string strAll, string strUserGroup, string strUserLevels, int parentLevelId)
    {
        DataSet dsAttandance = new DataSet();
        try
        {

            // Same procedure and same arguments as SelectAllAttandance, so equal inputs give the
            // same DataSet contents from both methods.
            System.Data.Common.DbCommand selectAttandanceByID = DBCon.GetStoredProcCommand("Proc_TA_SelectAttandanceCode", iAttandanceID, strAll, strUserGroup, strUserLevels, parentLevelId);
            selectAttandanceByID.CommandTimeout = 0;
            dsAttandance = DBCon.ExecuteDataSet(selectAttandanceByID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsAttandance;
    }

    // ***** Procedure used for checking Duplication of Attandance Codes in Database ***** //
    public DataSet CheckAttandance(int iAttandanceID, string strAttandanceCode, string strAttandanceValue, int iCompanyID, string strOpr)
    {
        DataSet dsDuplicate = new DataSet();

        try
        {
            // The result is returned as a DataSet rather than a boolean, so the caller must
            // inspect its rows to tell whether a duplicate exists.
            System.Data.Common.DbCommand checkAttandanceCode = DBCon.GetStoredProcCommand("Proc_TA_CheckAttandanceCode", iAttandanceID, strAttandanceCode, strAttandanceValue, iCompanyID, strOpr);
            checkAttandanceCode.CommandTimeout = 0;
            dsDuplicate = DBCon.ExecuteDataSet(checkAttandanceCode);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDuplicate;
    }

    // ***** Procedure used for Inserting Attandance Details ***** //
    public void InsertAttandance(string strAttandanceCode, string strAttandanceValue, int iCompanyID, int iEmpID)
    {
        try
        {
            // This overload builds the command internally, so the provider's default timeout
            // applies here, not the zero set in the selection methods.
            DBCon.ExecuteNonQuery("Proc_TA_InsertAttandanceCode", strAttandanceCode, strAttandanceValue, iCompanyID, iEmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ***** Procedure used for Updating Attandance Details ***** //
    public void UpdateAttandance(int iAttandanceID,string strAttandanceCode,string strAttandanceValue, int iCompanyID,int iEmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_updateAttandanceCode", iAttandanceID, strAttandanceCode, strAttandanceValue, iCompanyID, iEmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ***** Procedure used for Deleting Attandance Details ***** //
    public void DeleteAttandance(string iAttandanceID, int iEmpID)
    {
        try
        {
            // The identifier arrives as a string and is handed to the procedure as given, whereas
            // RestoreAttandance takes an int.
            DBCon.ExecuteNonQuery("Proc_TA_DeleteAttandanceCode", iAttandanceID, iEmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ***** Procedure used for Deleting Attandance Details ***** //
    public void PremanentDeleteAttandance(string iAttandanceID, int iEmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_PermanentDeleteAttandanceCode", iAttandanceID, iEmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // ***** Procedure used for Restoring Attandance Details ***** //
    public void RestoreAttandance(int iAttandanceID, int iEmpID)
    {
        try
        {
            DBCon.ExecuteNonQuery("Proc_TA_RestoreAttandanceCode", iAttandanceID, iEmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Calling this after construction redirects every later method of this instance to the new
    /// connection string.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        try
        {
            // Resetting Database
            System.Data.Common.DbProviderFactory factory = DBCon.DbProviderFactory;
            DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
