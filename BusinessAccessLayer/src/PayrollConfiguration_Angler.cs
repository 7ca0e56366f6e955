/*
 * Stores banded payroll settings through three stored procedures and reads the whole configuration
 * back through a fourth. Each insert method takes repeated triples of a short start time, a short
 * end time and a decimal day value: five triples for the Ixravik set, six for late entry and six
 * for work hours. It passes all of them positionally and returns the procedure's scalar result as
 * an int. The database starts as the configured "DBConnection" one. A SqlDatabase replaces it when
 * Cryptographys.Cryptography.GetDecryptedConnectionString returns a non-empty string.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web;
using System.Data.SqlClient;

/// <summary>
/// Summary description for PayrollConfiguration
/// </summary>
public class PayrollConfiguration_Angler
{

    Database objDataAccess = DatabaseFactory.CreateDatabase("DBConnection");
    public PayrollConfiguration_Angler()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();

        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }
    }
    /// <summary>
    /// This method replaces objDataAccess, so every command built after the call targets the new
    /// SqlDatabase.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory providerFactory = objDataAccess.DbProviderFactory;

        objDataAccess = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    public int InsertPayrollConfiguration_Ixravik(short StartTime1,short EndTime1, decimal Day1, short StartTime2, short EndTime2, decimal Day2, 
        short StartTime3,short EndTime3, decimal Day3, short StartTime4, short EndTime4, decimal Day4, short StartTime5, short EndTime5, decimal Day5)
    {
        int _result = 0;
        // GetStoredProcCommand discovers the procedure's parameters and assigns these fifteen
        // values by position, so the triples must stay in StartTime, EndTime, Day order. Building
        // the command sits outside the try, so a failure here reaches the caller without passing
        // through the catch.
        DbCommand dbCmd = objDataAccess.GetStoredProcCommand("Proc_TA_InsertUpdatePayrollConfig_Ixravik",
            StartTime1,EndTime1, Day1,StartTime2, EndTime2, Day2,StartTime3, EndTime3, Day3,StartTime4, EndTime4, Day4,StartTime5, EndTime5, Day5);
        try
        {
            // ExecuteScalar yields the first column of the first row. Convert.ToInt32 turns a null
            // (no rows) into 0 but throws InvalidCastException on DBNull.
            _result = Convert.ToInt32(objDataAccess.ExecuteScalar(dbCmd));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return _result;
    }
    public int InsertPayrollConfiguration_LateEntry(short StartTime1, short EndTime1, decimal Day1, short StartTime2, short EndTime2, decimal Day2,
        short StartTime3, short EndTime3, decimal Day3, short StartTime4, short EndTime4, decimal Day4, short StartTime5, short EndTime5, decimal Day5,short StartTime6, short EndTime6, decimal Day6)
    {
        int _result = 0;
        // Eighteen values, one triple more than the Ixravik call; Enterprise Library rejects a
        // call whose value count differs from the procedure's parameter count.
        DbCommand dbCmd = objDataAccess.GetStoredProcCommand("Proc_TA_InsertUpdatePayrollConfig_LateEntry",
            StartTime1, EndTime1, Day1, StartTime2,EndTime2, Day2,StartTime3, EndTime3, Day3, StartTime4, EndTime4, Day4, StartTime5, EndTime5, Day5, StartTime6, EndTime6, Day6);
        try
        {
            _result = Convert.ToInt32(objDataAccess.ExecuteScalar(dbCmd));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return _result;
    }
    public int InsertPayrollConfiguration_WorkHours(short StartTime1, short EndTime1, decimal Day1, short StartTime2, short EndTime2, decimal Day2,
        short StartTime3, short EndTime3, decimal Day3, short StartTime4, short EndTime4, decimal Day4, short StartTime5, short EndTime5, decimal Day5, short StartTime6, short EndTime6, decimal Day6)
    {
        int _result = 0;
        // Same eighteen-value layout as the late-entry call, sent to a separate procedure, with
        // the same scalar-to-int rules.
        DbCommand dbCmd = objDataAccess.GetStoredProcCommand("Proc_TA_InsertUpdatePayrollConfig_WorkHours",
            StartTime1, EndTime1, Day1, StartTime2, EndTime2, Day2, StartTime3, EndTime3, Day3, StartTime4, EndTime4, Day4, StartTime5, EndTime5, Day5, StartTime6, EndTime6, Day6);
        try
        {
            _result = Convert.ToInt32(objDataAccess.ExecuteScalar(dbCmd));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return _result;
    }
    public DataSet GetConfigurationDetails()
    {
        DataSet ds_Config = new DataSet();
        try
        {
            // No values are passed; the DataSet holds whatever tables
            // Proc_TA_GetPayrollConfigurationDetails selects.
            ds_Config = objDataAccess.ExecuteDataSet("Proc_TA_GetPayrollConfigurationDetails");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_Config;
    }

}
