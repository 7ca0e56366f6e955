/*
 * Inserts, updates and lists leave-encashment records through SQL Server stored procedures. As in
 * the other data classes, the constructor switches from the configured "DBConnection" database to
 * the decrypted connection string when one is available. Both list methods store their result in
 * the shared ds_EncashmentDetails field before returning it, so the latest call on an instance
 * overwrites the previous one. The super-admin list also reads the date format from the ASP.NET
 * session, so it needs a current HTTP context.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;


public class EncashmentEventData
{
    Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    /// <summary>
    /// Both select methods share this field; it holds whichever result was fetched last and is
    /// returned by reference.
    /// </summary>
    DataSet ds_EncashmentDetails = new DataSet();

    public EncashmentEventData()
    {
        string houseKeepingDatabaseName = string.Empty;
        houseKeepingDatabaseName = Cryptographys.Cryptography.GetDecryptedConnectionString();

        if (houseKeepingDatabaseName != string.Empty)
        { 
            ResetDatabaseConnection(houseKeepingDatabaseName);
        }
    }
    
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory dbProviderFactory = DBCon.DbProviderFactory;
        DBCon = new SqlDatabase(strDecryptedString );
    }

    public void InsertEncashmentDetails( int Employee_Id,int LeaveTypeId,double NumberOfDays ,string Reason)
    {
        try
        {
            // NumberOfDays is a double, so fractional days such as 0.5 pass through unchanged.
            DbCommand command = DBCon.GetStoredProcCommand("Proc_TA_InsertEncashmentDetails", Employee_Id, LeaveTypeId, NumberOfDays, Reason);
            command.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(command);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void UpdateEncashmentDetails(int EncashmentId, double NumberOfDays, string Reason)
    {
        try
        {
            DbCommand command = DBCon.GetStoredProcCommand("Proc_TA_UpdateEncashmentDetails",  EncashmentId, NumberOfDays, Reason);
            command.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(command);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// This attribute marks the default select method for designer-driven data binding.
    /// </summary>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, true)]
    public DataSet  SelectEncashmentDetails(int Employee_Id,string GradeLevel,string LevelRights,string UserGroupName,int parentLevelId)
    {
        try
        {
            ds_EncashmentDetails = DBCon.ExecuteDataSet("Proc_TA_SelectEncashmentDetailsByEmpId", Employee_Id, GradeLevel, LevelRights, UserGroupName, parentLevelId);
        }
        catch (Exception ex) { throw ex; }
        return ds_EncashmentDetails;
    }

    /// <summary>
    /// This is also a select method for data binding, but not the default one.
    /// </summary>
    [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Select, false)]
    public DataSet SelectEncashmentDetailsSuperAdmin(int Employee_Id,  string LevelRights, string EmpCodeId, string EmpFirstName, string StartDate, string EndDate, string strSwipeCard, string UserGroupName, int parentLevelId)
    {
        try
        {
            // The fixed literal stands for no start date; in that case both dates go to the
            // procedure exactly as given, even a real end date.
            if (StartDate != "01/01/1900")
            {
                cls_Common obj = new cls_Common();
                // The session value is read again below when today's date is formatted, so both
                // reads must agree.
                String sysdateformat = Convert.ToString(System.Web.HttpContext.Current.Session["MDateFormat"]);
                StartDate = obj.DateConvertion(sysdateformat, StartDate);

                if (EndDate == "01/01/1900")
                {
                    DateTime dt = DateTime.Now;
                    // Round-tripping through the short date string drops the time of day and
                    // leaves midnight today.
                    dt = Convert.ToDateTime(dt.ToShortDateString());
                    // Today is written in the session's format so that it goes through the same
                    // conversion as an end date supplied by the caller.
                    EndDate = dt.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());
                    EndDate = obj.DateConvertion(sysdateformat, EndDate);
                }
                else
                {
                    EndDate = obj.DateConvertion(sysdateformat, EndDate);
                }
            }

            ds_EncashmentDetails = DBCon.ExecuteDataSet("Proc_TA_SelectEncashmentDetailsSuperAdmin", Employee_Id, LevelRights,  EmpCodeId, EmpFirstName, StartDate, EndDate, strSwipeCard, UserGroupName, parentLevelId);
           
        }
   
        catch (Exception ex) { throw ex; }
        return ds_EncashmentDetails;
    }
}
