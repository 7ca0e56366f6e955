/*
 * Wraps stored procedures that set up auditing: listing database tables and columns, saving which
 * tables and fields to audit, creating triggers, and reading saved settings back for a grid. Each
 * method fills the shared htable with parameters and passes it with a procedure name to
 * DataAccess. Reads use GetStoredProcCommand(name, htable) or ExecuteDataSet. Writes use the
 * GetStoredProcCommand(htable, name) argument order and ignore any result. Exceptions from the
 * data layer are rethrown to the caller.
 */
using System;
using System.Data;
using DataAccessLayer;
using System.Collections;

/// <summary>
/// Summary description for AuditTrailEventData
/// </summary>
public class AuditTrailEventData
{
    private DataAccess objDataAccess = new DataAccess();
    /// <summary>
    /// Parameter map shared by every method. Each method clears it first, since Hashtable.Add
    /// throws on a key already present and keys from an earlier call would otherwise be sent again.
    /// </summary>
    private Hashtable htable = new Hashtable();
    public AuditTrailEventData()
    {
    }
    /// <summary>
    /// Takes no parameters and returns whatever Proc_TA_SelectAllTableNames yields; the empty
    /// DataSet created first is replaced by that result.
    /// </summary>
    public DataSet SelectAllTableNames()
    {
        DataSet dsTableNames = new DataSet();
        try
        {
            dsTableNames = objDataAccess.ExecuteDataSet("Proc_TA_SelectAllTableNames");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsTableNames;
    }
    public DataSet SelectAllColumnNames(decimal tableId)
    {
        DataSet dsColumnNames = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@tableId", tableId);
            dsColumnNames = objDataAccess.GetStoredProcCommand("Proc_TA_SelectAllColumnNames", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsColumnNames;
    }
    /// <summary>
    /// Unlike the other writes, this uses the overload that returns a DataSet. The caller therefore
    /// gets back what the insert procedure selects; the local name marks it as the new table's ID,
    /// the kind of value InsertAuditField takes as tableId.
    /// </summary>
    public DataSet InsertAuditTable(string tableName, string tableDescription, bool tableStatus)
    {
        DataSet dsTableID = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@tableName", tableName);
            htable.Add("@tableDescription", tableDescription);
            htable.Add("@tableStatus", tableStatus);
            dsTableID = objDataAccess.GetStoredProcCommand("Proc_TA_InserAuditTable", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsTableID;
    }
    /// <summary>
    /// Saves one field of an audited table, with separate insert, update and delete audit flags
    /// plus a status flag.
    /// </summary>
    public void InsertAuditField(decimal tableId, string fieldName, string fieldDescription, bool insertBitStatus, bool updateBitStatus, bool deleteBitStatus, bool fieldStatus)
    {
        try
        {
            htable.Clear();
            htable.Add("@tableId", tableId);
            htable.Add("@fieldName", fieldName);
            htable.Add("@fieldDescription", fieldDescription);
            htable.Add("@insertBitStatus", insertBitStatus);
            htable.Add("@updateBitStatus", updateBitStatus);
            htable.Add("@deleteBitStatus", deleteBitStatus);
            htable.Add("@fieldStatus", fieldStatus);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertAuditField");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// The three field lists go to Proc_TA_CreateTrigger unchanged as strings, so their format is
    /// whatever that procedure parses.
    /// </summary>
    public void TriggerCreation(string tableName, string insertFields,string updateFields,string deleteFields)
    {
        try
        {
            htable.Clear();
            htable.Add("@tableName", tableName);
            htable.Add("@InsertFields", insertFields);
            htable.Add("@UpdateFields", updateFields);
            htable.Add("@DeleteFields", deleteFields);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_CreateTrigger");

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// True only when the procedure returns a number above zero: 3 gives true, while 0 or a
    /// negative value gives false.
    /// </summary>
    public bool IsAuditTrailBeforeSaved()
    {
        int i;
        bool flag = false;
        try
        {
            // Convert.ToInt32 turns a null scalar into 0, so a missing result reads as false; a
            // DBNull value throws InvalidCastException instead.
            i = Convert.ToInt32(objDataAccess.ExecuteScaler("Proc_TA_IsAuditTrailSaved"));
        }
        catch(Exception ex)
        {
            throw ex;
        }
        if (i > 0)
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        return flag;
    }
    public DataSet SelectAllAuditTableNames()
    {
        DataSet dsTableNames = new DataSet();
        try
        {
            dsTableNames = objDataAccess.ExecuteDataSet("Proc_TA_SelectAllAuditTableNames");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsTableNames;
    }
    public DataSet SelectAllAuditColumnNames(decimal tableId)
    {
        DataSet dsColumnNames = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@tableId", tableId);
            dsColumnNames = objDataAccess.GetStoredProcCommand("Proc_TA_SelectAllAuditColumnNames", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsColumnNames;
    }
    /// <summary>
    /// Only the first table of the result is returned; if the procedure returns no tables,
    /// Tables[0] throws.
    /// </summary>
    public DataTable SelectAllAuditLoadgrid()
    {
        DataSet dsAuditLoadgrid = new DataSet();
        try
        {
            dsAuditLoadgrid = objDataAccess.ExecuteDataSet("Proc_TA_AuditTrailGetforGrid");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsAuditLoadgrid.Tables[0];
    }
    /// <summary>
    /// Updates one field's flags together with its table's status in a single call; the IDs are int
    /// here, while the other methods take decimal.
    /// </summary>
    public void AuditTrailUpdate(int FieldID, int TableID, bool InsertBit, bool UpdateBit, bool DeleteBit, bool Status, bool TableStatus)
    {
        try
        {
            htable.Clear();
            htable.Add("@FieldID", FieldID);
            htable.Add("@TableID", TableID);
            htable.Add("@InsertBit", InsertBit);
            htable.Add("@UpdateBit", UpdateBit);
            htable.Add("@DeleteBit", DeleteBit);
            htable.Add("@Status", Status);
            htable.Add("@TableStatus", TableStatus);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_AuditTrailUpdate");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public void AuditTrail(bool InsertBit, bool UpdateBit, bool DeleteBit, int TableID)
    {
        try
        {
            htable.Clear();
            htable.Add("@TriggerinsertCreate", InsertBit);
            htable.Add("@TriggerUpdateCreate", UpdateBit);
            htable.Add("@TriggerDeleteCreate", DeleteBit);
            htable.Add("@TableID", TableID);
            objDataAccess.GetStoredProcCommand(htable, "Proc_HolidayMasterInsertUpdateDeleteTriggerCreateOrDrop");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
