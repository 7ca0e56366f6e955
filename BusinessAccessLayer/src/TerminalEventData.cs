/*
 * Serves terminal records and an import of employees read from a device, through stored procedures
 * on an Enterprise Library Database, plus ad hoc queries over an OleDb connection to another
 * database. As in TerminalDatatypeEventData, the Database comes from the "DBConnection" entry and
 * is swapped for a SQL Server database when Cryptography yields a non-empty decrypted string.
 * Terminal methods insert, update, temporarily delete, restore and permanently delete through
 * shared procedures keyed by a mode character or action string, with count methods for pre-checks.
 * The import writes each row of a supplied DataSet to employee master data, then runs
 * level-building procedures through DataAccess in a fixed order and ends with a clearing
 * procedure.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccessLayer;
using Cryptographys;

public class TerminalEventData
{
    // Variable declaration fo Class
    #region "Variable declaration"
    DataAccess objDataAccess = new DataAccess();
    /// <summary>
    /// Initialized before the constructor body runs, so this configured database is always created
    /// first and replaced only when decryption returns a non-empty string.
    /// </summary>
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Parameter bag shared by UpdateMasterDataImport and CreateUpdateMasterDataLevelsChild; each
    /// clears and refills it, so calls on one instance must not overlap.
    /// </summary>
    System.Collections.Hashtable htable = new System.Collections.Hashtable();
    /// <summary>
    /// Shared result holder for most select methods; each call reassigns it, so the field refers
    /// only to the latest result, while DataSets returned earlier stay with their callers.
    /// </summary>
    DataSet ds_TerminalDetails = new DataSet();
    DataSet ds_TerminalMappingDetails = new DataSet();
    /// <summary>
    /// Set by InitializeRDBMSConnection and read by OpenOledbCon callers and rdbmsExecuteQuery; it
    /// stays null until InitializeRDBMSConnection has run.
    /// </summary>
    private OleDbConnection connRdbms;
    #endregion

    //Initialsing the Constructor
    #region "Initialising the Constructor"
    /// <summary>
    /// Initialsing the Constructor of TerminalEventData Class
    /// </summary>
    public TerminalEventData()
    {
        string decryptedData = string.Empty;

        decryptedData = Cryptography.GetDecryptedConnectionString();
        // Non-empty decrypted text switches DBCon; otherwise the configured entry is kept.
        if (decryptedData != string.Empty)
        {
            ResetDatabaseConnection(decryptedData);
        }
    }
    #endregion

    #region


    /// <summary>
    /// reset DataBase Connection with decrypted connection string
    /// </summary>
    /// <param name="strDecryptedString"></param>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbFactory = DBCon.DbProviderFactory;
        // Replaces DBCon only; objDataAccess and connRdbms keep their own connections.
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    #endregion

    #region "Select" 

    /// <summary>
    /// Fetch terminal details of CMITech devices
    /// </summary>
    /// <returns>Terminal details</returns>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTerminalDetails_CMITech()
    {
        try
        {
            // This and the next parameterless selects each reassign the shared ds_TerminalDetails
            // and return it, so calling one replaces what the field held from another.
            ds_TerminalDetails = DBCon.ExecuteDataSet("Proc_TA_SelectTerminalDetails_CMITech", new object[] { });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_TerminalDetails;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectDesignationDetails_CMITech()
    {
        try
        {
            ds_TerminalDetails = DBCon.ExecuteDataSet("Proc_TA_CMITechSelectDesignation", new object[] { });
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds_TerminalDetails;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectCompanyDetails_CMITech()
    {
        try
        {
            ds_TerminalDetails = DBCon.ExecuteDataSet("Proc_TA_CMITechSelectCompany", new object[] { });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_TerminalDetails;
    }

    public void InsertCMITechEmployeeInfo(string strDataXMLValue)
    {
        try
        {
            // Hands the whole XML text to the procedure as one parameter value; nothing is parsed
            // or checked here.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_GetEmployeeFromCMITechDevice", new object[] { strDataXMLValue });
            objCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet ShowCMITechEmployeeInGrid()
    {
        try
        {
            ds_TerminalDetails = DBCon.ExecuteDataSet("Proc_TA_ShowCMITechEmployeeInGrid", new object[] { });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_TerminalDetails;
    }

    public void InsertCMITechtoEmployeeMaster(DataSet ds)
    {
        // Reads columns by index from the first table only: column 0 fills two positions and
        // columns 1 to 4 one each, so the DataSet must hold at least five columns in that order.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            // Values bind positionally to the procedure's parameters; the fixed literals and
            // DBNull values fill the same slots for every row, so inserting or moving any value
            // shifts every later one.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertImportMasterData",
            new object[] { dr[1].ToString(), 
                        String.Empty,
                        String.Empty,
                        String.Empty,
                        String.Empty,
                        System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, "All",
                        System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, dr[0].ToString(), dr[2].ToString(), System.DBNull.Value, System.DBNull.Value, 0, 0, 0, 0, 0, 0, 1, dr[0].ToString(), 0, 0, dr[3].ToString(), "Grade 4", 4, "Staff", "Permanent", 0, dr[4].ToString(),
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty});
            // Each row runs as its own command; an exception rethrows at once, after earlier rows'
            // commands have already run, and skips the follow-up steps below.
            try
            {
                objCommand.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(objCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        try
        {
            bool appModeType;
            appModeType = true;
            // Once all rows are in, the follow-ups run in this order: insert parent levels, update
            // parent levels, import with the mode flag true, create or update child levels, then
            // clear; an exception in any step skips the ones after it, including the clear.
            InsertMasterDataLevelsParent();
            UpdateMasterDataLevelsParent();
            UpdateMasterDataImport(appModeType);
            CreateUpdateMasterDataLevelsChild(appModeType);
            CleartableCMITechSyncEmployeeInfo();
        }
        catch (Exception ex)
        {
            throw ex;
        }
        }

    /// <summary>
    /// To Insert Master Data Levels Parent
    /// </summary>
    public void InsertMasterDataLevelsParent()
    {
        try
        {
            // Goes through objDataAccess rather than DBCon, so ResetDatabaseConnection does not
            // redirect this or the other DataAccess-based procedures.
            objDataAccess.ExecuteNonQuery("Proc_TA_InsertMasterDataLevelsParent");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void CleartableCMITechSyncEmployeeInfo()
    {
        try
        {
            objDataAccess.ExecuteNonQuery("Proc_TA_CleartableCMITechSyncEmployeeInfo");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Update Master Data Levels Parent
    /// </summary>
    public void UpdateMasterDataLevelsParent()
    {
        try
        {
            objDataAccess.ExecuteNonQuery("Proc_TA_UpdateMasterDataLevelsParent");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Update Master Data Import 
    /// </summary>
    public void UpdateMasterDataImport(bool bApplnMode)
    {
        try
        {
            // Clearing first keeps the entry from a previous call out of this command; Add would
            // otherwise throw on the duplicate @ApplnMode key.
            htable.Clear();
            htable.Add("@ApplnMode", bApplnMode);
            // The hashtable carries the single @ApplnMode entry to DataAccess for this procedure.
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertMasterData");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To  Create Update Master Data Levels Child
    /// </summary>
    /// <param name="bApplnMode">Boolean value for validation</param>
    public void CreateUpdateMasterDataLevelsChild(bool bApplnMode)
    {
        try
        {
            htable.Clear();
            htable.Add("@ApplnMode", bApplnMode);
            // Same pattern as UpdateMasterDataImport with a different procedure, reusing the same
            // hashtable.
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_CreateUpdateMasterDataLevelsChild");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// To Execute SQl proc for import error data
    /// </summary>
    /// <returns></returns>
    public DataSet SelectImportErrorData()
    {
        DataSet ds = new DataSet();
        try
        {
            // Unlike the other selects, this uses a local DataSet and DataAccess instead of the
            // shared field and DBCon.
            ds = objDataAccess.ExecuteDataSet("Proc_TA_SelectImportErrorData");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }



    /// <summary>
    /// Fetch complete terminal details from tbl_terminal
    /// </summary>
    /// <param name="strUserGroupName">User Group of Employee</param>
    /// <returns>Terminal details</returns>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTerminalDetails(string strUserGroupName)
    {
        try
        {
            // Mode 'A' with ID 0; SelectTerminalDetailsBYId and GetCountTerminal call the same
            // procedure with 'P' and 'C' plus a real ID.
            ds_TerminalDetails = DBCon.ExecuteDataSet("Proc_TA_SelectTerminalDetails", new object[] { 'A', 0, strUserGroupName });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_TerminalDetails;
    }

    /// <summary>
    /// Fetch terminal details for an entrance
    /// </summary>
    /// <param name="Type">Selection Type</param>
    /// <param name="EntranceId">Entrance ID</param>
    /// <returns>Terminal details</returns>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTerminalDetailsForEntrance(string Type,int EntranceId)
    {
        try
        {
            // Type goes through as a string, unlike the single-character modes used elsewhere in
            // this class.
            ds_TerminalDetails = DBCon.ExecuteDataSet("Proc_TA_SelectTerminalDetailsForEntrance", new object[] { Type, EntranceId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_TerminalDetails;
    }


    /// <summary>
    /// Fetch complete reader details from tbl_terminal
    /// </summary>
    /// <param name="strConnection">Connection String</param>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public void SelectReaderBasicInfo(string strConnection)
    {
        DataSet ds_TerminalDetails = new DataSet();
        try
        {
            // Executed as a non-query, so any rows the procedure returns are discarded and callers
            // get only its side effects.
            DbCommand objCommand = DBCon.GetStoredProcCommand("PROC_TA_SelectReaderBasicInfo_New", new object[] { strConnection });
            objCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// reader RDBMS details
    /// </summary>
    /// <param name="strConnectionString">Connection STring</param>
    public void InitializeRDBMSConnection(string strConnectionString)
    {
        try
        {
            // Only builds the connection object; opening is left to OpenOledbCon or to the data
            // adapter's Fill.
            connRdbms = new OleDbConnection(strConnectionString);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Open the RDBMS Connection
    /// </summary>
    /// <param name="ConnOleDbOpen">Connection STring</param>
    public void OpenOledbCon(OleDbConnection ConnOleDbOpen)
    {
        // Opens only from Closed; a connection already open, or in any other state, is left as it
        // is.
        if (ConnOleDbOpen.State == ConnectionState.Closed)
        {
            ConnOleDbOpen.Open();
        }
    }

    public DataTable rdbmsExecuteQuery(string SqlQuery, string tableName)
    {
        try
        {
            // Runs SqlQuery exactly as given against connRdbms, which must already be initialized.
            OleDbDataAdapter oleDbDApt = new OleDbDataAdapter(SqlQuery, connRdbms);
            DataSet DS = new DataSet();
            // Fill opens a closed connection itself and closes it again afterwards, but leaves an
            // already-open connection open.
            oleDbDApt.Fill(DS, tableName);
            // The first table is named tableName, so callers can look it up by that name.
            DS.Tables[0].TableName = tableName;
            oleDbDApt.Dispose();
            return DS.Tables[0];
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // The connection is still open here only when the caller opened it beforehand, e.g.
            // with OpenOledbCon; it is then closed and disposed, so a further query needs a fresh
            // InitializeRDBMSConnection call.
            if (connRdbms.State == ConnectionState.Open)
            {
                connRdbms.Close();
                connRdbms.Dispose();
            }
        }    
    }

    /// <summary>
    /// Check whether the terminal reader ID already exists
    /// </summary>
    /// <param name="TerminalReaderId">Terminal Reader ID</param>
    /// <returns>Count of matching terminals</returns>
    public int Check_duplicateReaderID(string TerminalReaderId)
    {
        int count;
        try
        {
            // Checks the reader ID alone through its own procedure, whereas
            // Check_duplicateTerminal also passes the terminal name.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckTerminalName_Sync", new object[] { TerminalReaderId });   
            objCommand.CommandTimeout = 0;
            // First column of the first row; no rows gives null, which Convert.ToInt32 turns into
            // 0.
            count = Convert.ToInt32(DBCon.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        
        return count;

    }

    /// <summary>
    /// Fetch complete terminal details by its Id from tbl_terminal
    /// </summary>
    /// <param name="TerminalId">Terminal ID</param>
    /// <param name="UserGroupName">User Group of Employee</param>
    /// <returns>Terminal details</returns>
    public DataSet SelectTerminalDetailsBYId(int TerminalId, string UserGroupName)
    {
        try
        {
            // Mode 'P' with the real ID, e.g. ('P', 12, group) for terminal 12; the result also
            // replaces ds_TerminalDetails.
            ds_TerminalDetails = DBCon.ExecuteDataSet("Proc_TA_SelectTerminalDetails", new object[] { 'P', TerminalId, UserGroupName });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_TerminalDetails;
    }

    public DataSet SelectTerminalDetailsBYIdView(int TerminalId)
    {
        try
        {
            // A separate view procedure keyed by terminal ID alone, with no user group argument.
            ds_TerminalDetails = DBCon.ExecuteDataSet("Proc_TA_Select_TerminalforView", new object[] { TerminalId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_TerminalDetails;
    }

    /// <summary>
    /// Fetch list of raw data formats
    /// </summary>
    /// <returns>Raw data format list</returns>
    public DataSet SelectRawDataFormats()
    {
        DataSet dsRawDataFormat = new DataSet();
        try
        {
            dsRawDataFormat = DBCon.ExecuteDataSet("Proc_TA_SelectRawDataFormats", new object[] { });
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsRawDataFormat;
    }

    #endregion

    #region "Insert, Update and Delete"

    /// <summary>
    /// Function to save the Terminal values
    /// </summary>
    public void InsertTerminalDetails(string Terminal_ReaderID, string TerminalName, string TerminalDescription, int RawDataFormat, int Emp_Id)
    {
        try
        {
            // 'I' with ID 0 adds a terminal; UpdateTerminalDetails calls the same procedure with
            // 'U' and the existing ID, and the other values keep the same positions in both.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertTerminalDetails", new object[] { 'I', 0, Terminal_ReaderID, TerminalName, TerminalDescription, RawDataFormat, Emp_Id });
            objCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void UpdateTerminalDetails(int TerminalID,string TerminalReaderID, string TerminalName, string TerminalDescription, int RawDataFormat, int Emp_Id)
    {
        try
        {
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertTerminalDetails", new object[] { 'U', TerminalID, TerminalReaderID, TerminalName, TerminalDescription, RawDataFormat, Emp_Id });
            objCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    
    /// <summary>
    /// Function to Temporarily Delete Terminal values
    /// </summary>
    /// <param name="Terminals">Terminal ID</param>
    public void DeleteTerminals(string Terminals, int auditEmpId)
    {
         try
        {
            // The action string selects the branch of the shared procedure: "TemporaryDelete"
            // here, "PermanentDelete" and "Restore" in the methods below.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreTerminal", new object[] { "TemporaryDelete", Terminals, auditEmpId});
            objCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Function to Permanently Delete Terminal values
    /// </summary>
    /// <param name="Terminals">Terminal ID</param>
    public void PermanentDeleteTerminals(string Terminals, int auditEmpId)
    {
        try
        {
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreTerminal", new object[] { "PermanentDelete", Terminals, auditEmpId });
            objCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public int CheckRestoreTerminal(int TerminalID)
    {
        DataSet dsCheckRestore = new DataSet();
        int CheckCount;
        try
        {
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckRestoreTerminal", new object[]{TerminalID});
            objCommand.CommandTimeout = 0;
            // Scalar result converted to int; a null result from no rows becomes 0.
            CheckCount = Convert.ToInt32(DBCon.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return CheckCount;
    }

    /// <summary>
    /// Function to Restore Terminal values
    /// </summary>
    /// <param name="Terminals">Terminal ID</param>
    public void RestoreTerminals(string Terminals, int auditEmpId)
    {
        try
        {
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreTerminal", new object[] { "Restore", Terminals, auditEmpId });
            objCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(objCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    #endregion


    /// <summary>
    /// Check whether the terminal reader ID or terminal name already exists
    /// </summary>
    /// <param name="TerminalReaderId">Terminal Reader ID</param>
    /// <param name="TerminalName">Terminal Name</param>
    /// <returns>Count of matching terminals</returns>
    public int Check_duplicateTerminal(string TerminalReaderId, string TerminalName)
    {
        int count;
        try
        {
            // Reader ID and name are passed together, so the count reflects matches on either
            // value as the procedure compares them.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckTerminalName", new object[] { TerminalReaderId, TerminalName});
            objCommand.CommandTimeout = 0;
            count = Convert.ToInt32(DBCon.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        
        return count;

    }

    public int Check_duplicateTerminalupdate(int terID, string TerminalReaderID, string TerminalName)
    {
        int count;
        try
        {
            // The terminal's own ID goes first, followed by the reader ID and name, in the order
            // the procedure expects.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckTerminalNameUpdate", new object[] { terID, TerminalReaderID, TerminalName });
            objCommand.CommandTimeout = 0;
            count = Convert.ToInt32(DBCon.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return count;

    }
    

    /// <summary>
    /// Check whether the raw data format is in use
    /// </summary>
    /// <param name="TerminalDataType">Terminal Datatype</param>
    /// <returns>Count Value</returns>
    public int CheckTerminalDatatype(string TerminalDataType)
    {
        int count;
        try
        {
            // The raw data format travels as a string; the procedure's first scalar value is
            // returned as the count.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckRawFormat", new object[] { TerminalDataType });
            objCommand.CommandTimeout = 0;
            count = Convert.ToInt32(DBCon.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return count;

    }

    /// <summary>
    /// Get's the Count Of the Selected Terminal details from database, to check, 
    /// whether it is getting used in any other table in the Database
    /// </summary>
    /// <param name="TerminalID">Terminal Id</param>
    /// <param name="UserGroupName">User Group Name</param>
    /// <returns>the Count Value</returns>
    public int GetCountTerminal(int TerminalID, string UserGroupName)
    {
        int TerminalCount;
        try
        {
            // Mode 'C' of the same procedure as SelectTerminalDetails, read with ExecuteScalar, so
            // only the first column of the first row is kept, e.g. a result row (3) returns 3.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectTerminalDetails", new object[] { 'C', TerminalID, UserGroupName });
            objCommand.CommandTimeout = 0;
            TerminalCount = Convert.ToInt32(DBCon.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return TerminalCount;
    }

    /// <summary>
    /// Get's the Count Of the Selected Terminal details from database, to check, 
    /// whether it is getting used in any other table in the Database
    /// </summary>
    /// <param name="TerminalID">Terminal Id</param>
    /// <param name="UserGroupName">User Group Name</param>
    /// <returns>the Count Value</returns>
    public int GetCountTerminalForPermanentDelete(int TerminalID, string UserGroupName)
    {
        int TerminalCount;
        try
        {
            // Same 'C' arguments as GetCountTerminal but sent to the permanent-delete variant of
            // the procedure.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectTerminalDetailsForPermanentDelete", new object[] { 'C', TerminalID, UserGroupName });
            objCommand.CommandTimeout = 0;
            TerminalCount = Convert.ToInt32(DBCon.ExecuteScalar(objCommand));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return TerminalCount;
    }

    public int GetTerminalMappingCount(int TerminalID)
    {
        int TerminalMappingCount;
        try
        {
            // Counts by terminal ID alone, with no user group; a null scalar from no rows becomes
            // 0.
            DbCommand objCommand = DBCon.GetStoredProcCommand("Proc_TA_GetTerminalMappingCount", new object[] { TerminalID });
            objCommand.CommandTimeout = 0;
            TerminalMappingCount = Convert.ToInt32(DBCon.ExecuteScalar(objCommand));
            
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return TerminalMappingCount;
    }

}
