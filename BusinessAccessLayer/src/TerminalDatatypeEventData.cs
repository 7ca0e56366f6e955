/*
 * Reads and maintains terminal data-type records by calling stored procedures through an
 * Enterprise Library Database object. That object is first built from the "DBConnection"
 * configuration entry. The constructor may then replace it with a SQL Server database on a
 * connection string from Cryptography, so every later call goes to whichever database is current.
 * Select methods return DataSets, and the check methods return counts that callers test before
 * saving. Temporary delete, permanent delete and restore all go through one procedure, chosen by
 * an action string passed as its first value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccessLayer;
using Cryptographys;

public class TerminalDatatypeEventData
{
    /// <summary>
    /// Used only by ExecuteTriggerAndTableScript and independent of db, so ResetDatabaseConnection
    /// does not change where it connects.
    /// </summary>
    DataAccess objDataAccess = new DataAccess();
    /// <summary>
    /// Field initializers run before the constructor body, so this configured database is always
    /// created first, and it is the one kept when no decrypted connection string is found.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("DBConnection");

    #region constructors
    //Constructor of TerminalDatatypeEventData Class
    public TerminalDatatypeEventData()
    {
        string decryptedData = string.Empty;
        
        decryptedData = Cryptography.GetDecryptedConnectionString();
        // A non-empty decrypted string switches db to a SQL Server database on that string;
        // otherwise the configured entry stays in use for every call.
        if (decryptedData != string.Empty)
        {
            ResetDatabaseConnection(decryptedData);
        }
    }
    //constructors
    #endregion

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbFactory = db.DbProviderFactory;
        // Replaces db outright, so every method called on this instance afterwards targets the new
        // connection string; callers may invoke it again at any time to switch once more.
        db = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
    #region "Select"

    /// <summary>
    /// Function to Select All TerminalDatatype
    /// </summary>
    /// <param name="strUserGroupName">User Group of Employee</param>
    /// <returns>Terminal Datatype data set</returns>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet Select_TerminalDatatype(string strUserGroupName)
    {
        DataSet dsTerminalDatatype = new DataSet();

        try
        {
            // Enterprise Library discovers the procedure's parameters and assigns these values by
            // position; 'A' with ID 0 is one mode of the procedure, and
            // Select_TerminalDatatypebyId calls the same procedure with 'P' and a real ID.
            dsTerminalDatatype = db.ExecuteDataSet("Proc_TA_SelectTerminalDatatype", new object[] { 'A', 0, strUserGroupName });
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsTerminalDatatype;
    }

    /// <summary>
    /// Function to Select the devices from the Biostar database
    /// </summary>
    /// <param name="Conn">Connection String of the device database</param>
    /// <returns>Device data set</returns>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet Select_DeviceFromBiostar(string Conn)
    {
        DataSet dsTerminalDatatype = new DataSet();

        try
        {
            // The connection string is passed as the procedure's only parameter value; this class
            // never opens a connection with it.
            dsTerminalDatatype = db.ExecuteDataSet("Proc_TA_SelectDeviceFromBiostar", new object[] { Conn  });
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsTerminalDatatype;
    }

    
    /// <summary>
    /// Function to Select All TerminalDatatype by TerminalDatatypeId
    /// </summary>
    /// <param name="TerminalDatatypeId">Terminal Datatype Id</param>
    /// <param name="strUserGroupName">User Group of Employee</param>
    /// <returns>Terminal Datatype data set</returns>
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet Select_TerminalDatatypebyId(int TerminalDatatypeId, string strUserGroupName)
    {
        DataSet dsTerminalDatatype = new DataSet();

        try
        {
            // Same procedure and parameter order as Select_TerminalDatatype, differing only in the
            // mode character and ID, e.g. ('P', 7, group) for data type 7 versus ('A', 0, group).
            dsTerminalDatatype = db.ExecuteDataSet("Proc_TA_SelectTerminalDatatype", new object[] { 'P', TerminalDatatypeId, strUserGroupName });
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsTerminalDatatype;
    }

    /// <summary>
    /// All the Brand details
    /// </summary>
    /// <returns></returns>
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet SelectBrandDetails()
    {
        DataSet dsTerminalDataTypeBrndDtls = new DataSet();

        try
        {
            // An empty value array calls the procedure with no parameter values, so it must
            // declare none that lack defaults.
            dsTerminalDataTypeBrndDtls = db.ExecuteDataSet("Proc_TA_GetBrandDetails", new object[] { });
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsTerminalDataTypeBrndDtls;
    }
    #endregion

    #region "Insert, Update and Delete"

    /// <summary>
    /// Function to save the Terminal Datatype values
    /// </summary>
    public void Update_TerminalDatatype(string Type,int TerminalDatatypeId, string RawDataFormat, string FileType, string FileSourcePath, string FileBackupPath,string FileBackupType ,int NoOfFields, string Delimiter, string StringEnclosedBy, string Del_ReaderNo, string Del_CardNo, int Del_DateTimeBit, string Del_Date, string Del_Time, string Del_DateTime, string Del_Type, String Del_TransactionIdentifier, int FL_ReaderNoFrom, int FL_ReaderNoTo, int FL_CardNoFrom, int FL_CardNoTo, int FL_DateTimeBit, int FL_DateFrom, int FL_DateTo, int FL_TimeFrom, int FL_TimeTo, int FL_DateTimeFrom, int FL_DateTimeTo, int FL_TypeFrom, int FL_TypeTo, int FL_TransactionIdentifierFrom, int FL_TransactionIdentifierTo, string ConnectionString, string TableName, string MDB_ReaderNo, string MDB_CardNo, int MDB_DateTimeBit, string MDB_Date, string MDB_Time, string MDB_DateTime, string MDB_Type, String MDB_TransactionIdentifier, string RDBMS_ReaderNo, string RDBMS_CardNo, int RDBMS_DateTimeBit, string RDBMS_Date, string RDBMS_Time, string RDBMS_DateTime, string RDBMS_Type, String RDBMS_TransactionIdentifier, string MDB_RDBMS_Flag, int IsEmployeeIdBit, string DateTimeFormat, string DateFormat, string TimeFormat, int IsEncryptedBit, int TransactionIdentifierBit, string TransactionIdentifierValue, int Empid, string BrandType, int IsFreeScan, int IsUTCFlag)
    {
        try
        {
            // Values are matched to the procedure's parameters purely by position, so adding,
            // removing or reordering an argument here must match the procedure's parameter list
            // exactly; the leading Type string is passed through unchanged for the procedure to
            // act on.
            DbCommand objCommand = db.GetStoredProcCommand("Proc_TA_InsertTerminalDatatype", new object[] { Type, TerminalDatatypeId, RawDataFormat, FileType, FileSourcePath, FileBackupPath, FileBackupType, NoOfFields, Delimiter, StringEnclosedBy, Del_ReaderNo, Del_CardNo, Del_DateTimeBit, Del_Date, Del_Time, Del_DateTime, Del_Type, Del_TransactionIdentifier, FL_ReaderNoFrom, FL_ReaderNoTo, FL_CardNoFrom, FL_CardNoTo, FL_DateTimeBit, FL_DateFrom, FL_DateTo, FL_TimeFrom, FL_TimeTo, FL_DateTimeFrom, FL_DateTimeTo, FL_TypeFrom, FL_TypeTo, FL_TransactionIdentifierFrom, FL_TransactionIdentifierTo, ConnectionString, TableName, MDB_ReaderNo, MDB_CardNo, MDB_DateTimeBit, MDB_Date, MDB_Time, MDB_DateTime, MDB_Type, MDB_TransactionIdentifier, RDBMS_ReaderNo, RDBMS_CardNo, RDBMS_DateTimeBit, RDBMS_Date, RDBMS_Time, RDBMS_DateTime, RDBMS_Type, RDBMS_TransactionIdentifier, MDB_RDBMS_Flag, IsEmployeeIdBit, DateTimeFormat, DateFormat, TimeFormat, IsEncryptedBit, TransactionIdentifierBit, TransactionIdentifierValue, Empid, BrandType, IsFreeScan,IsUTCFlag});
            // A CommandTimeout of 0 lets the command run with no time limit; every command built
            // in this class uses the same setting.
            objCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Function to Check whether the Terminal Datatype values already exist
    /// </summary>
    /// <returns>Count of matching Terminal Datatypes</returns>
    public int CheckTerminalDatatype(char Type,int TerminalDataTypeId, string RawDataFormat, string FileType, string FileSourcePath, string FileBackupPath, int NoOfFields, string Delimiter, string StringEnclosedBy, string Del_ReaderNo, string Del_CardNo, int Del_DateTimeBit, string Del_Date, string Del_Time, string Del_DateTime, string Del_Type, int FL_ReaderNoFrom, int FL_ReaderNoTo, int FL_CardNoFrom, int FL_CardNoTo, int FL_DateTimeBit, int FL_DateFrom, int FL_DateTo, int FL_TimeFrom, int FL_TimeTo, int FL_DateTimeFrom, int FL_DateTimeTo, int FL_TypeFrom, int FL_TypeTo, string ConnectionString, string TableName, string MDB_ReaderNo, string MDB_CardNo, int MDB_DateTimeBit, string MDB_Date, string MDB_Time, string MDB_DateTime, string MDB_Type, string RDBMS_ReaderNo, string RDBMS_CardNo, int RDBMS_DateTimeBit, string RDBMS_Date, string RDBMS_Time, string RDBMS_DateTime, string RDBMS_Type, string MDB_RDBMS_Flag)
    {
        DataSet dsChechTerminal = new DataSet();
        int count;
        try
        {
            // A narrower, still positional set than Update_TerminalDatatype: no backup type,
            // transaction identifier, date/time format, encryption, brand, UTC or audit values,
            // and Type is sent as a char.
            DbCommand objCommand = db.GetStoredProcCommand("Proc_TA_CheckTerminalDatatype", new object[] { Type, TerminalDataTypeId, RawDataFormat, FileType, FileSourcePath, FileBackupPath, NoOfFields, Delimiter, StringEnclosedBy, Del_ReaderNo, Del_CardNo, Del_DateTimeBit, Del_Date, Del_Time, Del_DateTime, Del_Type, FL_ReaderNoFrom, FL_ReaderNoTo, FL_CardNoFrom, FL_CardNoTo, FL_DateTimeBit, FL_DateFrom, FL_DateTo, FL_TimeFrom, FL_TimeTo, FL_DateTimeFrom, FL_DateTimeTo, FL_TypeFrom, FL_TypeTo, ConnectionString, TableName, MDB_ReaderNo, MDB_CardNo, MDB_DateTimeBit, MDB_Date, MDB_Time, MDB_DateTime, MDB_Type, RDBMS_ReaderNo, RDBMS_CardNo, RDBMS_DateTimeBit, RDBMS_Date, RDBMS_Time, RDBMS_DateTime, RDBMS_Type, MDB_RDBMS_Flag});
            objCommand.CommandTimeout = 0;
            // ExecuteScalar keeps the first column of the first row; when no row comes back the
            // result is null, which Convert.ToInt32 turns into 0.
            count = Convert.ToInt32(db.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    /// <summary>
    /// Function to Delete Terminal Datatype values
    /// </summary>
    /// <param name="TerminalDatatypes">Terminal Datatype ID</param>
    public void DeleteTerminalDataTypes(string TerminalDatatypes, int auditEmpId)
    {
        try
        {
            // The first value is the action string of the shared delete/restore procedure, fixed
            // here to "TemporaryDelete", while RestoreTerminalDataTypes passes "Restore".
            DbCommand objCommand = db.GetStoredProcCommand("Proc_TA_DeleteRestoreTerminalDatatype", new object[] { "TemporaryDelete", TerminalDatatypes, auditEmpId });
            objCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void PermanentDeleteTerminalDataTypes(string TerminalDatatypes, int auditEmpId, string Type)
    {
        try
        {
            // Unlike the two neighbouring wrappers, the action string comes from the caller, so
            // this runs whichever action Type names.
            DbCommand objCommand = db.GetStoredProcCommand("Proc_TA_DeleteRestoreTerminalDatatype", new object[] { Type, TerminalDatatypes, auditEmpId });
            objCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public int CheckRestoreTerminalDataType(int TerminalDataTypeID)
    {
        DataSet dsCheckRestore = new DataSet();
        try
        {
             dsCheckRestore = db.ExecuteDataSet("Proc_TA_CheckRestoreTerminalDataType", new object[]{TerminalDataTypeID});
        }
        catch (Exception ex)
        {
            throw ex;
        }

        // Requires the first result table to contain at least one row with a Count column; that
        // value is converted to int and returned.
        return Convert.ToInt32(dsCheckRestore.Tables[0].Rows[0]["Count"]);
    }

    /// <summary>
    /// Function to Restore Terminal Datatype values
    /// </summary>
    /// <param name="TerminalDatatypes">Terminal Datatype ID</param>
    public void RestoreTerminalDataTypes(string TerminalDatatypes, int auditEmpId)
    {
        try
        {
            DbCommand objCommand = db.GetStoredProcCommand("Proc_TA_DeleteRestoreTerminalDatatype", new object[] { "Restore", TerminalDatatypes, auditEmpId });
            objCommand.CommandTimeout = 0;
            db.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    public void ExecuteTriggerAndTableScript(string Script, string DeviceDB_ConnectionString)
    {
        // Delegates to DataAccess with the device database's connection string; db is not
        // involved.
        objDataAccess.ExecuteTriggerAndTableScript(Script, DeviceDB_ConnectionString);
    }


    public int intTerminalCreationCount()
    {
        int count;
        try
        {
            // Fixed, parameterless SQL that counts rows with IsDeleted equal to 0 whose
            // Terminal_ReaderID is not one of the two listed values; a null scalar would convert
            // to 0.
            DbCommand objCommand = db.GetSqlStringCommand("SELECT COUNT(*) FROM TA_Tbl_Terminal WHERE IsDeleted=0 and Terminal_ReaderID not in('787','788')");
            objCommand.CommandTimeout = 0;
            count = Convert.ToInt32(db.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }
}
