using System;
using System.Data;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccessLayer;
using Cryptographys;

public class MultiLingualEventData
{
    DataSet ds_LanguageDetails = new DataSet();
    DataAccess objDataAccess = new DataAccess();
    Hashtable htable = new Hashtable();
	public MultiLingualEventData()
	{
		
	}


    /// <summary>
    /// This method is used to Get the Language Details. 
    /// </summary>
    public DataSet GetActiveLanguageDetails()
    {
        try
        {
            ds_LanguageDetails = objDataAccess.ExecuteDataSet("Proc_TA_GetActiveLanguageDetails");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LanguageDetails;
    }

    /// <summary>
    /// This method is used to Insert or update the Language Details. 
    /// </summary>
    /// <param name="Language_Id">Language Id</param>
    public void InsertUpdateActiveLanguage(int Language_Id)
    {
        try
        {
            htable.Clear();
            htable.Add("@Language_Id", Language_Id);

            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertUpdateActiveLanguage");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// This method is used to get the Language Details. 
    /// </summary>
    public DataSet GetLanguageDetails()
    {
        try
        {
            ds_LanguageDetails = objDataAccess.ExecuteDataSet("Proc_TA_GetLanguageDetails");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LanguageDetails;
    }

    /// <summary>
    /// This method is used to Insert or Update the Employee Lingual Details. 
    /// </summary>
    /// <param name="LanguageId">Language Id</param>
    /// <param name="EmployeeId">Employee Id</param>
    public void InsertorUpdateEmployeeLingual(int LanguageId, int EmployeeId)
    {
        try
        {
            htable.Clear();
            htable.Add("@LanguageId", LanguageId);
            htable.Add("@EmployeeId", EmployeeId);

            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertorUpdateEmployeeLingual");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// This method is used to get the Employee Lingual Details. 
    /// </summary>
    /// <param name="EmployeeId">Employee Id</param>
    public DataSet GetEmployeeLingual(int EmployeeId)
    {
        try
        {
            htable.Clear();
            htable.Add("@EmployeeId", EmployeeId);

            ds_LanguageDetails = objDataAccess.GetStoredProcCommand("Proc_TA_GetEmployeeLingual", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LanguageDetails;
    }
}
