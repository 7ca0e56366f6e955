/*
 * Wraps contractor stored procedures behind methods that each build a command on the shared
 * Database field, lift its timeout and run it. The procedures cover the login check, last-login
 * stamp, attendance summary, employee list, audit log, and inserting, finding and updating
 * contractor records. The constructor swaps the configured "DBConnection" database for a
 * SqlDatabase built from a decrypted connection string when one comes back, so later calls use
 * that database. Queries return the DataSet from ExecuteDataSet and writes return nothing.
 * Arguments go by position, so their order must match the procedure's parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Security.Cryptography;
using System.Text;
using DataAccessLayer;


/// <summary>
/// Contractor policy
/// </summary>
public class ContractorMasterEventData
{
    /// <summary>
    /// Field initializers run before the constructor body, so this configured database is only the
    /// starting value and is used as is when no decrypted string is returned.
    /// </summary>
    private Database db = DatabaseFactory.CreateDatabase("DBConnection");
    private DataAccess objDataAccess = new DataAccess();
    public ContractorMasterEventData()
    {
        string stringConnection = string.Empty;
        stringConnection = Cryptographys.Cryptography.GetDecryptedConnectionString();
        // An empty result leaves db pointing at the configured "DBConnection" database.
        if (stringConnection != string.Empty)
        {
            ResetDatabaseConnection(stringConnection);
        }
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = db.DbProviderFactory;
        // Every method reads db at call time, so after this assignment all later commands, on this
        // instance only, go to the new SQL Server connection.
        db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    /// <summary>
    /// Validate Contractor login credentials
    /// </summary>
    public DataSet ValidateLogin(string userName, string pwdHash)
    {
        DataSet ds = new DataSet();
        try
        {
            // Enterprise Library discovers the procedure's parameters and fills them in order from
            // these values, so userName must stay first and pwdHash second; the hash is sent
            // exactly as given, with no hashing here.
            DbCommand cmd = db.GetStoredProcCommand("sp_MIRALOR_Contractor_ValidateLogin", userName, pwdHash);
            // In ADO.NET a timeout of zero means the command waits without limit instead of the
            // default thirty seconds.
            cmd.CommandTimeout = 0;
            ds = db.ExecuteDataSet(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Update last login timestamp
    /// </summary>
    public void UpdateLastLogin(int contractorId)
    {
        try
        {
            DbCommand cmd = db.GetStoredProcCommand("sp_MIRALOR_Contractor_UpdateLastLogin", contractorId);
            cmd.CommandTimeout = 0;
            db.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Get attendance summary for a contractor and date
    /// </summary>
    public DataSet GetAttendanceSummary(int contractorId, DateTime attDate)
    {
        DataSet ds = new DataSet();
        try
        {
            // The date is sent as a "yyyy-MM-dd" string, so only the calendar day reaches the
            // procedure and any time of day in attDate is dropped.
            DbCommand cmd = db.GetStoredProcCommand(
                "sp_MIRALOR_Contractor_GetAttendanceSummary",
                contractorId, attDate.ToString("yyyy-MM-dd"));
            cmd.CommandTimeout = 0;
            ds = db.ExecuteDataSet(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Get list of employees linked to this contractor
    /// </summary>
    public DataSet GetEmployeeList(int contractorId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand cmd = db.GetStoredProcCommand("sp_MIRALOR_Contractor_GetEmployeeList", contractorId);
            cmd.CommandTimeout = 0;
            ds = db.ExecuteDataSet(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Save audit log entry for any attendance modification
    /// </summary>
    public void SaveAuditLog(int contractorId, int employeeId,
        string actionType, string fieldName,
        string oldValue, string newValue, string ipAddress)
    {
        try
        {
            // Seven values are passed in this order; swapping oldValue and newValue would still
            // run but record them in each other's columns.
            DbCommand cmd = db.GetStoredProcCommand(
                "sp_MIRALOR_Contractor_SaveAuditLog",
                contractorId, employeeId, actionType,
                fieldName, oldValue, newValue, ipAddress);
            cmd.CommandTimeout = 0;
            db.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void SaveContractorMasterdetails(int contractorId, string Contractorname,
                                                string Contractormail, int Contractorphone,
                                                string loginUser,
                                                string pwdHash,
                                                int userGroupId, int EmpId)
    {
        try
        {
            // Ten values go to the insert procedure: the third is always an empty string and the
            // eighth the constant 1, while the phone number goes as an int.
            DbCommand dbCommand = db.GetStoredProcCommand("sp_MIRALOR_Contractor_Insert",
                contractorId, Contractorname,
                string.Empty, Contractormail, Contractorphone,
                loginUser,
                pwdHash,
                1, userGroupId, EmpId);
            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception)
        {
            throw;
        }
    }

    public void SaveContractorMasterdetails(string contractorid, string contractorname,
                                                string empty, string contractormail, string contractorphone,
                                                string loginUser,
                                                string pwdHash,
                                                int v, int userGroupId, int empId)
    {
        try
        {
            // This overload takes the identifier and phone as strings and calls the same insert
            // procedure, again sending string.Empty third and 1 eighth.
            DbCommand dbCommand = db.GetStoredProcCommand("sp_MIRALOR_Contractor_Insert",
                contractorid, contractorname,
                string.Empty, contractormail, contractorphone,
                loginUser,
                pwdHash,
                1, userGroupId, empId);
            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public DataSet SearchContractorMasterdetails(string contractorid)
    {
        DataSet DS = new DataSet();
        try
        {
            // Looks the contractor up by its string code and returns whatever tables the procedure
            // selects, which may hold no rows when the code matches nothing.
            DbCommand dbCommand = db.GetStoredProcCommand("sp_MIRALOR_Contractor_GetByCode", contractorid);
            dbCommand.CommandTimeout = 0;
            DS = db.ExecuteDataSet(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return DS;
    }

    public void UpdateContractorMasterdetails(string contractorid, string contractorname,
                                       string empty, string contractormail,
                                       string contractorphone, string loginUser,
                                       string pwdHash, int v, int userGroupId, int empId)
    {
        try
        {
            // Uses the same argument layout as the insert procedure, so a change to one parameter
            // order has to be mirrored in both calls.
            DbCommand dbCommand = db.GetStoredProcCommand(
                "sp_MIRALOR_Contractor_Update",
                contractorid,
                contractorname,
                string.Empty,        // PolicyName
                contractormail,      // Email
                contractorphone,     // PhoneNo
                loginUser,           // LoginUser
                pwdHash,             // PasswordHash
                1,                   // IsActive
                userGroupId,
                empId);

            dbCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Hashes the UTF-8 bytes of input and writes each of the 32 result bytes as two lowercase hex
    /// digits, giving a 64-character string; for example, a byte of 10 becomes "0a".
    /// </summary>
    private object ComputeSHA256(string input)
    {
        using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
        {
            byte[] bytes = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
            var sb = new System.Text.StringBuilder();
            foreach (byte b in bytes)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
