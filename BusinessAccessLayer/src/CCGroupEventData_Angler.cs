/*
 * Reads and writes CC group records through stored procedures on an Enterprise Library database
 * object. It also bulk-loads the planned, unplanned, other and OD approval tables with
 * SqlBulkCopy. The constructor may swap the configured connection for one built from the decrypted
 * connection string, and every stored-procedure method then runs on the shared dbCon field. The
 * bulk loaders do not use dbCon: each fetches the decrypted string again and opens its own
 * connection.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using Cryptographys;

public class CCGroupEventData_Angler
{
    /// <summary>
    /// Built from the "DBConnection" configuration entry when the object is created. Field
    /// initializers run before the constructor body, so this value exists before the constructor
    /// decides whether to replace it.
    /// </summary>
    Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");
    public CCGroupEventData_Angler()
    {
        string strDecryptedString = string.Empty;
        strDecryptedString = Cryptography.GetDecryptedConnectionString();
        // An empty decrypted string keeps the configured database from the field initializer. Any
        // other value sends all later stored-procedure calls to the decrypted connection.
        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);

        }
    }

    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbFactory = dbCon.DbProviderFactory;
        dbCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);

    }

    public DataSet GetCCGroupDetails(string UserGroupName, string LevelRights)
    {
        DataSet dsCCGroupDetails = new DataSet();
        try
        {
            // Enterprise Library matches the values after the procedure name to the procedure's
            // parameters by position, so the argument order must follow the order the procedure
            // declares.
            dsCCGroupDetails = dbCon.ExecuteDataSet("Proc_TA_GetCCGroup_Details", UserGroupName, LevelRights);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsCCGroupDetails;
    }

    public DataSet GetCCGroupDesignation(int LevelID)
    {
        DataSet dsCCGroupDesignation = new DataSet();
        try
        {
            dsCCGroupDesignation = dbCon.ExecuteDataSet("Proc_TA_GetCCGroup_Designation", LevelID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsCCGroupDesignation;
    }

    public int InsertUpdateDelete_CCGroup(int LevelId, int DesignationId, int PlannedStatus, int UnPlannedstatus, string parameter)
    {
        int res = 0;
        try
        {
            // The scalar is the first column of the first row. Convert.ToInt32 turns a null
            // result, as with no rows, into 0, and throws on DBNull or a non-numeric value.
            res = Convert.ToInt32(dbCon.ExecuteScalar("Proc_TA_InsertUpdateDelete_CCGroup", LevelId, DesignationId, PlannedStatus, UnPlannedstatus, parameter));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return res;
    }

    public void InsertInto_TA_Tbl_CCGroup_Planned(DataTable dtPlannedCC)
    {
        try
        {
            string ConnectionSQLClient = string.Empty;
            ConnectionSQLClient = Cryptographys.Cryptography.GetDecryptedConnectionString(); ;
            // Opens a separate connection from the decrypted string, not dbCon, so an empty
            // decrypted string does not fall back to "DBConnection". TableLock takes a bulk update
            // lock on the destination table while the copy runs.
            using (SqlBulkCopy sbc = new SqlBulkCopy(ConnectionSQLClient, SqlBulkCopyOptions.TableLock))
            {
            sbc.DestinationTableName = "TA_Tbl_CCGroup_Planned";

            sbc.ColumnMappings.Clear();
            // Maps each source column to the destination column of the same name. Every column in
            // the DataTable must exist in TA_Tbl_CCGroup_Planned, and destination columns absent
            // from the table are not written.
            foreach (DataColumn col in dtPlannedCC.Columns)
            {
                sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping(col.ColumnName, col.ColumnName));
            }

            Stopwatch timer = new Stopwatch();
            timer.Start();
            // Sends every row of the table in one WriteToServer call. On an exception, the using
            // block still disposes the bulk copy before the catch rethrows.
            sbc.WriteToServer(dtPlannedCC);
            timer.Stop();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    public void InsertInto_TA_Tbl_CCGroup_UnPlanned(DataTable dtUnPlannedCC)
    {
        try
        {
            string ConnectionSQLClient = string.Empty;
            ConnectionSQLClient = Cryptographys.Cryptography.GetDecryptedConnectionString(); ;
            // Same pattern as the planned load: its own connection from the decrypted string, a
            // table lock, and a name-for-name column mapping onto TA_Tbl_CCGroup_UnPlanned.
            using (SqlBulkCopy sbc = new SqlBulkCopy(ConnectionSQLClient, SqlBulkCopyOptions.TableLock))
            {
            sbc.DestinationTableName = "TA_Tbl_CCGroup_UnPlanned";

            sbc.ColumnMappings.Clear();
            foreach (DataColumn col in dtUnPlannedCC.Columns)
            {
                sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping(col.ColumnName, col.ColumnName));
            }

            Stopwatch timer = new Stopwatch();
            timer.Start();
            sbc.WriteToServer(dtUnPlannedCC);
            timer.Stop();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public void InsertInto_TA_Tbl_CCGroup_Others(DataTable dtOtherCC)
    {
        try
        {
            string ConnectionSQLClient = string.Empty;
            ConnectionSQLClient = Cryptographys.Cryptography.GetDecryptedConnectionString(); ;
            // Columns of dtOtherCC must match TA_Tbl_CCGroup_Others by name, because the mappings
            // below reuse each column name unchanged.
            using (SqlBulkCopy sbc = new SqlBulkCopy(ConnectionSQLClient, SqlBulkCopyOptions.TableLock))
            {
            sbc.DestinationTableName = "TA_Tbl_CCGroup_Others";

            sbc.ColumnMappings.Clear();
            foreach (DataColumn col in dtOtherCC.Columns)
            {
                sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping(col.ColumnName, col.ColumnName));
            }

            Stopwatch timer = new Stopwatch();
            timer.Start();
            sbc.WriteToServer(dtOtherCC);
            timer.Stop();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void InsertInto_TA_Tbl_CCGroup_ODApproval(DataTable dtODCC)
    {
        try
        {
            string ConnectionSQLClient = string.Empty;
            ConnectionSQLClient = Cryptographys.Cryptography.GetDecryptedConnectionString(); ;
            using (SqlBulkCopy sbc = new SqlBulkCopy(ConnectionSQLClient, SqlBulkCopyOptions.TableLock))
            {
            sbc.DestinationTableName = "TA_Tbl_CCGroup_ODApproval";

            sbc.ColumnMappings.Clear();
            foreach (DataColumn col in dtODCC.Columns)
            {
                sbc.ColumnMappings.Add(new SqlBulkCopyColumnMapping(col.ColumnName, col.ColumnName));
            }

            Stopwatch timer = new Stopwatch();
            timer.Start();
            sbc.WriteToServer(dtODCC);
            timer.Stop();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void delete_CCGroupsInChildTables(string CCGroupId, string parameter)
    {
        try
        {
            DbCommand objDbCommand;
            // Builds the command and binds CCGroupId and parameter by position. The group id
            // travels as a string, so any conversion is left to the procedure's parameter type.
            objDbCommand = dbCon.GetStoredProcCommand("Proc_TA_DeleteCCGroup", CCGroupId, parameter);
            dbCon.ExecuteNonQuery(objDbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public int CheckCcGroupExists(int LevelId, int DesignationId)
    {
        int res = 0;
        try
        {
            // A null scalar converts to 0, so an empty result reads the same as a zero returned by
            // the procedure.
            res = Convert.ToInt32(dbCon.ExecuteScalar("Proc_TA_CheckCCGroupExists", LevelId , DesignationId));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return res;
    }

    public DataSet GetCCGroups(int SearchOption, string SearchText)
    {
        DataSet dsCCGroups = new DataSet();
        try
        {
            dsCCGroups = dbCon.ExecuteDataSet("Proc_TA_SelectCCGroups", SearchOption, SearchText );
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsCCGroups;
    }

    public DataSet GetCCGroupById(int CCGroupId)
    {
        DataSet dsCCGroups = new DataSet();
        try
        {
            dsCCGroups = dbCon.ExecuteDataSet("Proc_TA_GetCCGroupById", CCGroupId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsCCGroups;
    }

    public DataSet GetCCEmailIds(int LevelID, int DesignationId, string Parameter)
    {

        DataSet dsCCGroups = new DataSet();
        try
        {
            dsCCGroups = dbCon.ExecuteDataSet("Proc_TA_GetEmailIdsByUserGroup", LevelID, DesignationId, Parameter);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsCCGroups;

    }

}
