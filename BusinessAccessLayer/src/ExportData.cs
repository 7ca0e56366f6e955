/*
 * Stores and reads export settings: custom field data, per-company date, time and XML formats,
 * field names, and FTP details. The constructor takes the decrypted connection string and, when it
 * is not empty, rebuilds DBCon from it. Insert_CustomFieldData bulk-loads a DataTable over that
 * same string. The other methods go through DataAccess with the shared htable, which each call
 * clears before adding parameters. Errors are rethrown unchanged.
 */
using System;
using System.Collections;
using DataAccessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Diagnostics;
using Cryptographys;
using System.Data.SqlClient;


public class ExportData
{
    private DataAccess objDataAccess = new DataAccess();
    private Hashtable htable = new Hashtable();
    /// <summary>
    /// Built from the configured DbConnection entry when field initializers run, which is before
    /// the constructor body can replace it.
    /// </summary>
    private Database DBCon = DatabaseFactory.CreateDatabase("DbConnection");
    /// <summary>
    /// Stays empty unless the constructor receives a decrypted string. Insert_CustomFieldData opens
    /// its connection from this value, not from DBCon.
    /// </summary>
    string strDecryptedString = string.Empty;

    public ExportData()
    {
        strDecryptedString = Cryptography.GetDecryptedConnectionString();
        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }
    }
    /// <summary>
    /// Replaces DBCon with a SQL Server database object built from the given connection string.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        System.Data.Common.DbProviderFactory DbProvider = DBCon.DbProviderFactory;
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);

    }

    #region ExportCustomFields

    public void Insert_CustomFieldData(DataTable dtCustomFieldData)
    {
        try
        {
         
            // TableLock makes the copy hold a bulk update lock on the destination table while it
            // runs, and the using block disposes the copier afterwards.
            using (SqlBulkCopy bulkCopyCusomFields = new SqlBulkCopy(strDecryptedString,SqlBulkCopyOptions.TableLock))
            {
            bulkCopyCusomFields.DestinationTableName = "TA_ExportData_FieldData";
            bulkCopyCusomFields.ColumnMappings.Clear();
            // Maps each source column to a destination column of the same name, so every column in
            // dtCustomFieldData must exist in TA_ExportData_FieldData. For example, columns A and
            // B give the mappings A to A and B to B.
            foreach (DataColumn dtCol in dtCustomFieldData.Columns)
            {
                bulkCopyCusomFields.ColumnMappings.Add(new SqlBulkCopyColumnMapping(dtCol.ColumnName, dtCol.ColumnName));
            }
            System.Diagnostics.Stopwatch stopWatch3 = new Stopwatch();
            stopWatch3.Start();
            bulkCopyCusomFields.WriteToServer(dtCustomFieldData);
            stopWatch3.Stop();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Removes saved custom data for one combination of option type, data type and company.
    /// </summary>
    public void DeleteCustomDataBasedOnOptionType(string OptionType, string DataType, int CompanyID)
    {
        try
        {
            htable.Clear();
            htable.Add("@OptionType", OptionType);
            htable.Add("@DataType", DataType);
            htable.Add("@CompanyID", CompanyID);
            objDataAccess.GetStoredProcCommand(htable, "DeleteCustomDataBasedOnOptionType");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// One call saves all the formats for the key made of OptionType, DataType and CompanyID.
    /// </summary>
    public void InsertUpdateCustomFormatForExportData(string OptionType, string DateFormat, string TimeFormat, string DateTimeFormat
            , string XMLRootTag, string FirstChildTag, string DataType, int CompanyID)
    {
        try
        {
            htable.Clear();
            htable.Add("@OptionType", OptionType);
            // The DateFormat argument is sent under the key @DateFomat, and FirstChildTag under
            // @XMLFirstChildTag.
            htable.Add("@DateFomat", DateFormat);
            htable.Add("@TimeFormat", TimeFormat);
            htable.Add("@DateTimeFormat", DateTimeFormat);
            htable.Add("@XMLRootTag", XMLRootTag);
            htable.Add("@XMLFirstChildTag", FirstChildTag);
            htable.Add("@DataType", DataType);
            htable.Add("@CompanyID", CompanyID);
            objDataAccess.GetStoredProcCommand(htable, "Insert_Update_CustomFormatForExportData");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Reads formats back with the same three-part key used to save them and returns the
    /// procedure's DataSet.
    /// </summary>
    public DataSet GetCustomFormatsForExportData(string OptionType, string Datatype, int CompanyID)
    {
        try
        {
            DataSet dsGetFormats = new DataSet();
            htable.Clear();
            htable.Add("@OptionType", OptionType);
            htable.Add("@DataType", Datatype);
            htable.Add("@CompanyID", CompanyID);
            dsGetFormats = objDataAccess.GetStoredProcCommand("GetCustomFormatForExportData", htable);
            return dsGetFormats;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Takes the same parameters as GetCustomFormatsForExportData but calls a different procedure,
    /// which returns the field names.
    /// </summary>
    public DataSet GetCustomFieldNamesForExportData(string OptionType, string Datatype, int CompanyID)
    {
        try
        {
            DataSet dsGetFormats = new DataSet();
            htable.Clear();
            htable.Add("@OptionType", OptionType);
            htable.Add("@DataType", Datatype);
            htable.Add("@CompanyID", CompanyID);
            dsGetFormats = objDataAccess.GetStoredProcCommand("GetCustomFieldNameForExportData", htable);
            return dsGetFormats;
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    #endregion


    #region ExportFTPConfiguration

    /// <summary>
    /// All four values, the port included, are passed as strings.
    /// </summary>
    public void InsertUpdateFTPConfiguration(string Address, string UserName, string Password, string Port)
    {
        try
        {
            htable.Clear();
            htable.Add("@Address", Address);
            htable.Add("@UserName", UserName);
            htable.Add("@Password", Password);
            htable.Add("@Port", Port);            
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertUpdateFTPConfiguration");
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }


    /// <summary>
    /// Takes no parameters and returns the procedure's DataSet unchanged.
    /// </summary>
    public DataSet SelectFTPConfiguration()
    {
        try
        {
            DataSet dsGetFormats = new DataSet();
            dsGetFormats = objDataAccess.ExecuteDataSet("Proc_TA_SelectFTPConfiguration");
            return dsGetFormats;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion

}
