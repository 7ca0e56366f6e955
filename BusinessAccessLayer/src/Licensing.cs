/*
 * Wraps the stored procedures and one bulk copy behind serial-key activation, reactivation and
 * version updates. These cover licence details looked up by MAC address, page and rights setup,
 * default grades, and licence request and response records. Most methods fill the shared htable
 * and pass it to DataAccess, where the argument order picks either the form that returns a DataSet
 * or the form whose result is not kept. The rest run parameterless procedures. The page bulk copy
 * opens its own connection from the decrypted connection string instead of going through
 * DataAccess.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccessLayer;
using Cryptographys;


public class Licensing
{
    DataAccess objDataAccess = new DataAccess();
    /// <summary>
    /// Shared by every parameterised method and cleared at the start of each. Without the Clear,
    /// the second call would hit a duplicate key, because Hashtable.Add throws on one.
    /// </summary>
    Hashtable htable = new Hashtable();
    Database db = DatabaseFactory.CreateDatabase("DBConnection");

   #region Serial Key Activation

    /// <summary>
    /// Registers one page row through a procedure. The overload that takes a DataTable loads many
    /// pages into TA_Tbl_Page at once.
    /// </summary>
    public void InsertIntoTATblPage(float pageId, string displayName, string path, int parentId, decimal orderBy)
    {
        try
        {
            htable.Clear();

            htable.Add("@pageId", pageId);
            htable.Add("@displayName", displayName);
            htable.Add("@path", path);
            htable.Add("@parentId", parentId);
            htable.Add("@orderBy", orderBy);

            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertTATblPage");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// All sixteen values, including counts and dates, go as strings under their own @ keys. module
    /// and module1–module5 are separate entries.
    /// </summary>
    public void InsertIntoProtectionTable(string customerId, string packageId, string packageVersion, string noOfConcurrentUser, string noOfEmployee, string noOfTerminal, string macAddress, string licenseGenerationDate, string expiryDate, string module, string module1, string module2, string module3, string module4, string module5, string pageStatusFalse)
    {
        try
        {
            htable.Clear();

            htable.Add("@customerId", customerId);
            htable.Add("@packageId", packageId);
            htable.Add("@packageVersion", packageVersion);
            htable.Add("@noOfConcurrentUser", noOfConcurrentUser);
            htable.Add("@noOfEmployee", noOfEmployee);
            htable.Add("@noOfTerminal", noOfTerminal);
            htable.Add("@macAddress", macAddress);
            htable.Add("@licenseGenerationDate", licenseGenerationDate);
            htable.Add("@expiryDate", expiryDate);
            htable.Add("@module", module);
            htable.Add("@module1", module1);
            htable.Add("@module2", module2);
            htable.Add("@module3", module3);
            htable.Add("@module4", module4);
            htable.Add("@module5", module5);
            htable.Add("@pageStatusFalse", pageStatusFalse);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertTA_Tbl_LIC_Details");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectFromProtectionTable(string strLocalMacAddress)
    {
        DataSet ds = new DataSet();
        try
        {
            htable.Clear();
            // The MAC address is the only filter, and the DataSet comes from the (name, table)
            // overload.
            htable.Add("@macAddress", strLocalMacAddress);


            ds = objDataAccess.GetStoredProcCommand("Proc_TA_SelectTA_Tbl_LIC_Details_Application", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    //Serial key from enterprise
    public void InsertIntoTATblPage(DataTable dtModule)
    {
        try
        {
           
            string connectionString = string.Empty;

            // Uses the decrypted connection string directly rather than db or DataAccess.
            connectionString = Cryptography.GetDecryptedConnectionString();

            // TableLock takes a bulk update lock on TA_Tbl_Page for the length of the copy instead
            // of row locks.
            SqlBulkCopy objSQLCopy = new SqlBulkCopy(connectionString, SqlBulkCopyOptions.TableLock);

            objSQLCopy.DestinationTableName = "TA_Tbl_Page";

            objSQLCopy.ColumnMappings.Clear();
            // Maps each source column to the destination column of the same name. Every column of
            // dtModule must therefore exist in TA_Tbl_Page under that exact name, or WriteToServer
            // fails. Destination columns missing from dtModule get no value from the copy.
            foreach (DataColumn clm in dtModule.Columns)
            {
                objSQLCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping(clm.ColumnName, clm.ColumnName));
            }

            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            // Sends every row of dtModule in one bulk operation.
            objSQLCopy.WriteToServer(dtModule);

            stopWatch.Stop();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void UpdateDefaultGradeForSE(string gradeName, int gradeLevel, int empAutoId)
    {
        try
        {
            htable.Clear();

            // The grade name and level are applied to the employee given by empAutoId.
            htable.Add("@gradeName", gradeName);
            htable.Add("@gradeLevel", gradeLevel);
            htable.Add("@empAutoId", empAutoId);

            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_UpdateDefaultSE");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // Updating default grade for SE while user makes into demo mode

    public void UpdateDefaultGradeForSEFromDemo(string gradeName, int gradeLevel, int empAutoId)
    {
        try
        {
            htable.Clear();

            // Same three parameters as UpdateDefaultGradeForSE, sent to the procedure used for
            // demo mode.
            htable.Add("@gradeName", gradeName);
            htable.Add("@gradeLevel", gradeLevel);
            htable.Add("@empAutoId", empAutoId);

            objDataAccess.GetStoredProcCommand(htable, "UpdateDefaultGradeForSEFromDemo");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // Give Default Enterprise Rights for admin
    public void UpdateDefaultRights(string enterprisePageIds, string parentIds,int employeeId)
    {
        try
        {
            htable.Clear();

            // Page ids and parent ids each go as a single string, and the parent ids are stored
            // under the key @parenIds.
            htable.Add("@enterprisePageIds", enterprisePageIds);
            htable.Add("@parenIds", parentIds);
            htable.Add("@employeeId", employeeId);

            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_UpdateDefaultRights");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    //Serial Key Version Update
    #region Serial Key Version Update

    public DataSet SelectLICPendingForwardedRecords()
    {
        DataSet dsVersionDetails = new DataSet();

        try
        {
            // Parameterless read of the licence records waiting to be forwarded.
            dsVersionDetails = objDataAccess.ExecuteDataSet("Proc_TA_SelectLICPendingForwardedRecords");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsVersionDetails;
    }

    public void EnterpriseGradeUpdation()
    {
        try
        {

            objDataAccess.ExecuteNonQuery("Proc_TA_EnterpriseGradeUpdation");
        }
        catch (Exception ex)
        {
        }
    }

    public DataSet GettingVersionNumber()
    {
        DataSet dsVersionDetails = new DataSet();

        try
        {
            // Returns the version details produced by the procedure.
            dsVersionDetails = objDataAccess.ExecuteDataSet("Proc_TA_GettingVersionNumber");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsVersionDetails;
    }

    //For Serial Key activation and Reactivation
    #region "Serial Key Activation and Reactivation logic"

    //For Serial Key Activation
    public DataSet GettingResponseStatus()
    {
        DataSet dsLicenseDetails = new DataSet();

        try
        {
            // Parameterless read used during activation to fetch response status.
            dsLicenseDetails = objDataAccess.ExecuteDataSet("Proc_TA_GettingResponseStatus");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsLicenseDetails;
    }

    public void InsertLicenseResponseData(long ResponseID, string MACAddress, bool Status)
    {
        try
        {
            htable.Clear();
            // The ResponseID argument is stored under @RequestID, the same key
            // UpdateResponseDetails uses.
            htable.Add("@RequestID", ResponseID);
            htable.Add("@MacAddress", MACAddress);
            htable.Add("@Status", Status);

            objDataAccess.GetStoredProcCommand(htable, "Proc_TC_InsertResponseDetails");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectLicenseRequestID()
    {
        DataSet dsLicenseDetails = new DataSet();
       
        try
        {
            // Activation reads the request id here, and reactivation reads it through
            // SelectLicenseRequestIDReactivation.
            dsLicenseDetails = objDataAccess.ExecuteDataSet("Proc_OL_SelectLicenseRequestID");
        }
        catch (Exception ex)
        {
            throw ex;
        }
       
        return dsLicenseDetails;
    }

    public DataSet SelectLicenseExpiryDate()
    {
        DataSet dsLicenseExpDate = new DataSet();

        try
        {
            // Returns the licence expiry data as produced by the procedure.
            dsLicenseExpDate = objDataAccess.ExecuteDataSet("Proc_OL_SelectLicenseExpiryDate");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsLicenseExpDate;
    }
    //For Serial Key Reactivation
    public DataSet SelectLicenseRequestIDReactivation()
    {
        DataSet dsLicenseDetails = new DataSet();

        try
        {
            dsLicenseDetails = objDataAccess.ExecuteDataSet("Proc_OL_SelectLicenseRequestIDReactivation");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsLicenseDetails;
    }

    public DataSet UpdateResponseDetails(long ResponseID, bool Status)
    {
        DataSet dsLicenseUpdateDetails = new DataSet();

        try
        {
            htable.Clear();
            // Returns the DataSet from the (name, table) overload, unlike
            // InsertLicenseResponseData, which keeps no result.
            htable.Add("@RequestID", ResponseID);
            htable.Add("@Status", Status);

            dsLicenseUpdateDetails = objDataAccess.GetStoredProcCommand("Proc_TC_UpdateResponseDetails", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLicenseUpdateDetails;
    }
    #endregion


    public void ActivateEmployeeBasedOnLicence(string strEmpCount)
    {
        try
        {
            htable.Clear();
            // The employee count is passed as a string, exactly as given, under @EmployeeCount.
            htable.Add("@EmployeeCount", strEmpCount);
   
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_ActivateEmployeeBasedOnLicence");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public void UpdateUserRightsDetails()
    {
        
        try
        {
            // Parameterless procedure that updates user rights data.
            objDataAccess.ExecuteNonQuery("Proc_Ta_UpdateLatestVersionDetails_UserRights");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }




    #endregion
}
