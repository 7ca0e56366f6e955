/*
 * Records, searches, checks and updates staff transfer rows by calling stored procedures through
 * an Enterprise Library Database held in one field. The constructor replaces the configured
 * connection with one built from a decrypted connection string whenever that string is non-empty,
 * so every later call goes to that database. Callers pass all values as strings or ints, and the
 * procedures get them by position.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.OleDb;


using System.Web.UI;
using System.Web.UI.WebControls;


public class TransferEventData 
{
    /// <summary>
    /// Built from the "DBConnection" configuration entry before the constructor body runs.
    /// </summary>
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    public  TransferEventData()
    {
         string strDecryptedString = string.Empty;
         //call the DECRYPT method here (Called from cryptography class Library)
         strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();

         // An empty decrypted string keeps the configured connection.
         if (strDecryptedString ==string.Empty)
         {
         }
         else
         {
             //**Reseting Database Connection
             ResetDatabaseConnection(strDecryptedString);
         }

    }
    public void InsertTransfer(int Emp_AutoID, string Trnsfr_frm, string Trnsfr_To, string Trnsfr_EtyDteTme, string Trnsfr_Dte, 
        int Etry_RsdBy, int NwDsgtonID, int NwReprtngTo, int NwApprvlAuthrty, string Remarks, string IsImprtd, string Trnsfr_status ,string flag) 
    {
        DbCommand dbCommand;
        try
        {
            // Values are matched to the procedure's parameters by position, so this argument order
            // must follow the procedure's parameter order.
            dbCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertTransferEmployee", Emp_AutoID, Trnsfr_frm, Trnsfr_To,
                Trnsfr_EtyDteTme, Trnsfr_Dte, Etry_RsdBy, NwDsgtonID, NwReprtngTo, NwApprvlAuthrty, Remarks, IsImprtd,
                Trnsfr_status, flag);
             // A timeout of zero lets the insert run without a time limit.
             dbCommand.CommandTimeout = 0;

            DBCon.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectEmployeeTransferSearch(string empID, string tnsfrfrmDte, string trnsfrToDte,string empName)
    {
        DataSet dsTransfer = new DataSet();
        try
        {
            dsTransfer = DBCon.ExecuteDataSet("Proc_TA_SelectEmployeeTransfer", empID, tnsfrfrmDte, trnsfrToDte, empName);
        }
        catch (Exception)
        {
            throw;
        }
        return dsTransfer;
    }

    public int CheckTransferAlreadyExists(long EmployeeCodeId, string Trnsfrdate)
    {
        int result = 0;
        try
        {
            // The scalar must come back as an int; a null or other type makes this cast throw.
            result = (int)DBCon.ExecuteScalar("Proc_TA_ChckTrnsfrAlrdyExstsBasedOnEmp_Date", EmployeeCodeId, Trnsfrdate);
        }
        catch (Exception ex)
        {
            throw ex; ;
        }

        return result;
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = this.DBCon.DbProviderFactory;
        // From here on, all calls use a SQL Server database built from the decrypted string.
        this.DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
    public void UpdateEmployeeTransfer(string RecID)
    {
      
        DBCon.ExecuteNonQuery("Proc_TA_UpdateTransferEmployee", RecID);
    }

}
