/*
 * Keeps, for each logged-in employee, a list of employees in the database for group policy
 * allocation, keyed by that login's id. Employees are added one at a time, read back as a set, and
 * removed through one delete procedure that takes a mode character. As in the other data classes,
 * the configured "DBConnection" database is replaced by the decrypted connection string when that
 * string is not empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;


public class GroupPolicyAllocationEventData
{
    Database db_Con = DatabaseFactory.CreateDatabase("DBConnection");

    public GroupPolicyAllocationEventData()
    {
        string houseKeepingDatabaseName = string.Empty;
        houseKeepingDatabaseName = Cryptographys.Cryptography.GetDecryptedConnectionString();

        if (houseKeepingDatabaseName != string.Empty)
        { ResetDatabaseConnection(houseKeepingDatabaseName); }
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbProviderFactory = db_Con.DbProviderFactory;
        db_Con = new SqlDatabase(strDecryptedString);
    }

    public void InsertEmpDetails(int EmpID, string EmployeeId, string EmpName, int loginEmployeeId,string DatetOfJoin,int LevelID)
    {
        try
        {
            // DatetOfJoin is a string passed as given, so its format must suit the procedure.
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_InsertEmpNameGroupPolicy", EmpID, EmployeeId, EmpName, loginEmployeeId, DatetOfJoin, LevelID);
            dbCmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbCmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteEmpNameGroupPolicy(int loginEmployeeId)
    {
        try
        {
            // This calls the same procedure as DeleteEmpDetails, with mode 'A' and employee id 0
            // instead of 'I' and one employee id.
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteEmpNameGroupPolicy", 'A', 0, loginEmployeeId);
            dbCmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbCmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        
    }

    public void DeleteEmpDetails(int EmpId, int loginEmployeeId)
    {
        try
        {
            DbCommand dbCmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteEmpNameGroupPolicy", 'I', EmpId, loginEmployeeId);
            dbCmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbCmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    public DataSet SelectEmployeeDetails(int loginEmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Only the login id filters the result, so each login sees the rows that its own
            // inserts created.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectDetailsGroupPolicy", loginEmployeeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    public string dsSelectPolicyAllocatedEmployeeDetails(int EmployeeAutoId)
    {
        try
        {
            // This returns the first column of the first row; no row gives null, while a DBNull
            // value makes the string cast throw.
            return (string)db_Con.ExecuteScalar("Proc_TA_SelectPolicyAllocatedEmployeeDetails", EmployeeAutoId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

}
