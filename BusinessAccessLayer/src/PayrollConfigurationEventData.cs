/*
 * Forwards payroll requests to stored procedures through DataAccessLayer.DataAccess: loan entry,
 * PF/ESI, conveyance and tax policies, tax slabs, the payroll report, configuration settings and
 * payslip data. Every procedure method passes a procedure name and the caller's Hashtable to
 * objDataAccess.GetStoredProcCommand and returns the DataSet it yields. Each one builds its result
 * in a local DataSet, so no result carries over between calls. Any failure is rethrown to the
 * caller. One helper, commaStringToArray, splits a comma-separated string into its parts.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.SqlClient;
using System.Data.OleDb;
using DataAccessLayer;
using System.ComponentModel;
using System.Collections;

/// <summary>
/// Summary description for PayrollConfigurationEventData
/// </summary>
public class PayrollConfigurationEventData
{
    /// <summary>
    /// Set up like the connection in the sibling classes: configured "DBConnection" first, then
    /// replaced by the constructor when a non-empty string comes back.
    /// </summary>
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    private DataSet ds_LoanDetails = new DataSet();
    private string strCount = string.Empty;
    int count;
    /// <summary>
    /// This DataAccess instance is created once per object and shared by every procedure method
    /// below.
    /// </summary>
    DataAccess objDataAccess = new DataAccess();
    public PayrollConfigurationEventData()
    {

        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();

        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }
    }
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory providerFactory = DBCon.DbProviderFactory;

        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
   

    #region Loan ENtry
    /// <summary>
    /// The attribute is design-time metadata for data-source tooling that marks this as the default
    /// Select method. It does not change what runs.
    /// </summary>
    [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
    public DataSet InsertLoanDetails(Hashtable htable)
    {
        
        DataSet ds_LoanDetails = new DataSet();
       
        try
        {
           
            
           // The Hashtable holds the procedure's inputs and goes straight to
           // DataAccess.GetStoredProcCommand with the procedure name, so its contents must fit
           // what Proc_TA_InsertLoanEntry expects.
           ds_LoanDetails = objDataAccess.GetStoredProcCommand("Proc_TA_InsertLoanEntry", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LoanDetails;
    }
    /// <summary>
    /// Splits on every comma without trimming or dropping empties. "1, 2,,3" gives "1", " 2", ""
    /// and "3"; an empty string gives a one-element array holding ""; and null throws
    /// NullReferenceException at Split.
    /// </summary>
    public string[] commaStringToArray(string strComma)
    {
        string[] strArray = strComma.Split(',');
        string[] countCommaSeperatedValues = new string[strArray.Length];
        for (int i = 0; i < strArray.Length; i++)
        {
            // Convert.ToString returns each string unchanged, so the result holds the same values
            // as strArray, placed in a separate array.
            countCommaSeperatedValues[i] = Convert.ToString(strArray[i]);
        }

        return countCommaSeperatedValues;
    }
    #endregion

    #region PFESI
    public DataSet PermanentDeletePolicy(Hashtable htable)
    {
        
        DataSet ds_PFESI = new DataSet();
        
        try
        {

            
            // Same pattern as InsertLoanDetails; only the procedure name differs, so the Hashtable
            // must carry what Proc_TA_PermanentDeletePolicy reads.
            ds_PFESI = objDataAccess.GetStoredProcCommand("Proc_TA_PermanentDeletePolicy", htable  );
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PFESI;
    }
    public DataSet InsertPFESIPolicyDetails(Hashtable htable)
    {
       
        DataSet insertPFESI = new DataSet();
        
        try
        {
            
            // The returned DataSet is whatever Proc_TA_PFESIPolicy selects; an empty one is
            // returned as is, not treated as an error.
            insertPFESI = objDataAccess.GetStoredProcCommand("Proc_TA_PFESIPolicy",htable );
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return insertPFESI;
    }
    public DataSet SelectPFESIPolicyDetails(Hashtable htable)
    {

        DataSet ds_PFESI = new DataSet();
        try
        {
            ds_PFESI = objDataAccess.GetStoredProcCommand("Proc_TA_SelectPFESIPolicy", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PFESI;
    }
    #endregion
    #region Conveyance
    public DataSet SelectConveyancePolicyDetails(Hashtable htable)
    {

        DataSet ds_PFESI = new DataSet();
        try
        {
            // The local is named after PF/ESI, but it holds the conveyance allowance result from
            // Proc_TA_SelectConveyanceAllowance.
            ds_PFESI = objDataAccess.GetStoredProcCommand("Proc_TA_SelectConveyanceAllowance", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PFESI;
    }
    #endregion

    #region Tax policy
    public DataSet InsertTaxPolicy(Hashtable htable)
    {
       
        DataSet ds_TaxPolicy = new DataSet();
       
        try
        {
            
            ds_TaxPolicy = objDataAccess.GetStoredProcCommand("Proc_TA_InsertTaxPolicy",htable );
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_TaxPolicy;
    }
    public DataSet InsertTaxSlabValues(Hashtable htable)
    {
        
        DataSet insertTax = new DataSet();
       
        try
        {
            
            // Tax slabs go through their own procedure, separate from InsertTaxPolicy; the two
            // calls share nothing here, so each needs its own Hashtable contents.
            insertTax = objDataAccess.GetStoredProcCommand("Proc_TA_TaxSlabDetails",htable );
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return insertTax;
    }
    #endregion

 

    #region Converyance Policy

    public DataSet InsertandupdateConveyancePolicyDetails(Hashtable htable)
    {
       
        DataSet ds_PFESI = new DataSet();
       
        try
        {
            
            // A single procedure receives both inserts and updates; which one happens depends only
            // on what the Hashtable carries.
            ds_PFESI = objDataAccess.GetStoredProcCommand("Proc_TA_ConveyancePolicy", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PFESI;
    }

   

    #endregion

    

    #region Payroll Report
    public DataSet SelectEmployeePayrollReport(Hashtable htable)
    {
       
        DataSet ds_PFESI = new DataSet();
        try
        {

            
            // Report filters travel inside the Hashtable, so the report's rows depend entirely on
            // the keys the caller supplies.
            ds_PFESI = objDataAccess.GetStoredProcCommand("Proc_TA_RptPayrollgrid", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PFESI;
    }

    #endregion

    #region PayrollConfig setting
    public DataSet InsertPayrollConfigSetting(Hashtable htable)
    {

        DataSet ptable = new DataSet();
        try
        {
            // The local is a DataSet despite its name; the settings result is returned unchanged.
            ptable = objDataAccess.GetStoredProcCommand("Proc_TA_PayrollConfigSetting", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ptable;
    }
    #endregion

    #region Payslip Report
    public DataSet InsertPayslipReportData(Hashtable hTable)
    {

        DataSet ds_Payslip = new DataSet();
        try
        {
            // Although the method is named as an insert, it returns the DataSet from
            // Proc_TA_PaySlipReport, so the caller receives rows back.
            ds_Payslip = objDataAccess.GetStoredProcCommand("Proc_TA_PaySlipReport", hTable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_Payslip;
    }
    #endregion
}
