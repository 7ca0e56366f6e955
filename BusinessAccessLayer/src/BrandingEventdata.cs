using System;
using System.Linq;
using DataAccessLayer;
using System.Collections;
using System.Data;


public class BrandingEventdata
{
    private DataAccess objDataAccess = new DataAccess();
    private Hashtable htable = new Hashtable();
    
    //to Insert Customer logo in table
    public void InsertCustomerLogo(byte[] image)
    {
        try
        {
            htable.Clear();
            htable.Add("@logo", image);
            objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertLogo");
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    //To Delete customer logo from database
    public int DeleteLogo()
    {
        int i = 0;
        try
        {
            i = objDataAccess.ReturnExecuteNonQuery("Proc_TA_DeleteLogo");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return i;

    }
    //To get Customer logo form database
    /// <summary>
    /// Here customer logo using select procedure
    /// </summary>
    ///  <returns> DataSet cus </returns>
    public DataSet SelectCusLogo()
    {
        DataSet cus = new DataSet();
        try
        {
            cus = objDataAccess.ExecuteDataSet("Proc_TA_SelectLogo");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return cus;

    }

}
