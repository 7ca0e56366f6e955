/*
 * Wraps stored-procedure calls for short-hour permission applications: listing them, checking
 * requested hours, inserting, editing, deleting and sanctioning them, their comment threads, shift
 * data and approver lookups. All calls go through the single DBCon database object, which the
 * constructor may swap for a SqlDatabase built from a decrypted connection string. Each method
 * passes its arguments by position to a named procedure, so their order must match the procedure's
 * parameter order. Several methods store their result in an instance DataSet field that the next
 * call replaces, so a field holds only the latest result. Every catch block rethrows, so database
 * errors always reach the caller.
 */
using System;
using System.Data;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

public class PermissionEventData_Angler
{
    /// <summary>
    /// Written by both CheckPermissionHours and CheckPermissionUpdate, so it holds whichever check
    /// ran last on this instance.
    /// </summary>
    int count;
    /// <summary>
    /// Built from the configured "DBConnection" entry when the object is created. The constructor
    /// body runs after this initializer, so this factory call happens even when the database is
    /// then replaced.
    /// </summary>
    Microsoft.Practices.EnterpriseLibrary.Data.Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Shared by both select methods, InsertPermissionHours and EditPermissionApplication. Each of
    /// these calls replaces it with its own result.
    /// </summary>
    DataSet ds_PermissionDetails = new DataSet();
    /// <summary>
    /// Also reused by CheckPermissionBeforeAfterWithLeave, so it holds the result of whichever of
    /// the two methods ran last.
    /// </summary>
    DataSet ds_CheckPermissionHours=new DataSet();
    DataSet ds_PermissionByPermissionID = new DataSet();
    DataSet ds_PermissionHoursAlreadyTaken = new DataSet();
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    DataSet ds_EmailIdOfReportingTo = new DataSet();
    DataSet ds_CheckPermissionUpdate = new DataSet();
    DataSet ds_PermissionByPermissionId = new DataSet();
    DataSet ds_PermissionSanctionDetailsForSuperAdmin = new DataSet();
    DataSet ds_PermissionSanctionDetails = new DataSet();
    public PermissionEventData_Angler()
    {
        string strConnString = string.Empty;
        strConnString = Cryptographys.Cryptography.GetDecryptedConnectionString();

        // When the decrypted string is empty, the configured database from the field initializer
        // stays in use.
        if (strConnString != string.Empty)
        {
            ResetDatabaseConnection(strConnString);
        }
    }

    /// <summary>
    /// To Connect to another Database instance at runtime
    /// </summary>
    /// <param name="strDecryptedString">Connectionstring of Target Database(Decrypted)</param>
    public void ResetDatabaseConnection(String strDecryptedString)
    {
        // Every later call on this instance uses the new database. The string is not checked here.
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
    /// <summary>
    /// Marks this as the default select method for data-source controls that read DataObjectMethod
    /// attributes.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet selectPermissionDetails(int Employee_Id,string GradeLevel,string LevelRights,string PermissionStartDate,string PermissionEndDate,string UserGroupName,int parentLevelId)
    {
        // "01/01/1900" means "no date filter". In that case neither date is converted and both go
        // to the procedure exactly as passed, even if the end date holds a real value.
        if (PermissionStartDate != "01/01/1900")
        {
            cls_Common objcomn = new cls_Common();
            // Needs a live web request with session state, because HttpContext.Current is null
            // outside one. Convert.ToString yields an empty string when the key is missing.
            string datestring = Convert.ToString(System.Web.HttpContext.Current.Session["MDateFormat"]);

            PermissionStartDate = objcomn.DateConvertion(datestring, PermissionStartDate);
            if (PermissionEndDate == "01/01/1900")
            {


                DateTime currentdate = DateTime.Now;
                currentdate = Convert.ToDateTime(currentdate.ToShortDateString());
                PermissionEndDate = currentdate.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());


                PermissionEndDate = objcomn.DateConvertion(datestring, PermissionEndDate);
            }
            else
            {
                PermissionEndDate = objcomn.DateConvertion(datestring, PermissionEndDate);
            }
        }

        try
        {
            // Seven values in the procedure's parameter order. Dates arrive here as strings in
            // whatever form DateConvertion produced.
            ds_PermissionDetails = DBCon.ExecuteDataSet("Proc_TA_SelectPermissionDetailsByEmpId", Employee_Id,GradeLevel,LevelRights,PermissionStartDate,PermissionEndDate,UserGroupName,parentLevelId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PermissionDetails;
    }
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet selectPermissionDetailsSuperAdmin(string UserGroupName,string GradeLevel,string LevelRights,string EmpCodeId,string EmpFirstName,string PermissionStartDate,string PermissionEndDate,string strSwipeCard,int parentLevelId)
    {
        // Same sentinel and conversion rules as selectPermissionDetails, applied before the
        // nine-argument procedure call.
        if (PermissionStartDate != "01/01/1900")
        {
            cls_Common objcomn = new cls_Common();
            string datestring = Convert.ToString(System.Web.HttpContext.Current.Session["MDateFormat"]);



            PermissionStartDate = objcomn.DateConvertion(datestring, PermissionStartDate);
            if (PermissionEndDate == "01/01/1900")
            {


                DateTime currentdate = DateTime.Now;
                currentdate = Convert.ToDateTime(currentdate.ToShortDateString());
                PermissionEndDate = currentdate.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());


                PermissionEndDate = objcomn.DateConvertion(datestring, PermissionEndDate);
            }
            else
            {
                PermissionEndDate = objcomn.DateConvertion(datestring, PermissionEndDate);
            }

        }

        try
        {
            ds_PermissionDetails = DBCon.ExecuteDataSet("Proc_TA_SelectPermissionDetails", UserGroupName,GradeLevel, LevelRights, EmpCodeId, EmpFirstName, PermissionStartDate, PermissionEndDate,strSwipeCard,parentLevelId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PermissionDetails;
    }
    /// <summary>
    /// Uses a local DataSet, so this call does not disturb any shared field.
    /// </summary>
    public DataSet GetMaxNoOfHours_ByLeavePolicy(int Employee_Id,string PermissionDate)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_GetMaxPermissionHoursByLeavePolicy", Employee_Id, PermissionDate);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    /// <summary>
    /// Returns the "CS" column of the first row of the first table. The call throws if the
    /// procedure returns no table or no row. A DBNull value also throws, because Convert.ToInt32
    /// cannot convert DBNull.
    /// </summary>
    public int  CheckPermissionHours(int Employee_Id,string PermissionDate,string Permission_FromTime,string Permission_EndTime)
    {

        try
        {
            ds_CheckPermissionHours = DBCon.ExecuteDataSet("Proc_TA_CheckPermissionHours",Employee_Id,PermissionDate,Permission_FromTime,Permission_EndTime);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        count =Convert.ToInt32(ds_CheckPermissionHours.Tables[0].Rows[0]["CS"]);
        return count;
    }
    /// <summary>
    /// Same shape as CheckPermissionHours but against the update-check procedure. How the count is
    /// read is up to the caller.
    /// </summary>
    public int CheckPermissionUpdate(int Employee_Id, string PermissionDate, string Permission_FromTime, string Permission_EndTime)
    {

        try
        {
            ds_CheckPermissionUpdate = DBCon.ExecuteDataSet("Proc_TA_CheckPermissionUpdate", Employee_Id, PermissionDate, Permission_FromTime, Permission_EndTime);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        count = Convert.ToInt32(ds_CheckPermissionUpdate.Tables[0].Rows[0]["CS"]);
        return count;
    }
    /// <summary>
    /// The insert result is stored in ds_PermissionDetails, replacing any list fetched earlier on
    /// this instance.
    /// </summary>
    public DataSet InsertPermissionHours(int EmployeeID, string Permission_Date, int PermissionType_id, string Permission_FromTime, string Permission_EndTime, string Reason, string auEmpId, string YearSettings_Id, string strPermissionStatus, string strCcMail,string strPerHours)
    {

        try
        {
            ds_PermissionDetails = DBCon.ExecuteDataSet("Proc_TA_InsertPermission", EmployeeID, Permission_Date, PermissionType_id, Permission_FromTime, Permission_EndTime, Reason, auEmpId, YearSettings_Id,  strPermissionStatus,  strCcMail, strPerHours);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PermissionDetails;
    }
    /// <summary>
    /// Calls the same procedure as GetPermissionByPermissionId. This method returns the whole
    /// DataSet, while that one returns only the first table.
    /// </summary>
    public DataSet SelectLeavePermissionByPermissionId(int Permission_Id)
    {
        try
        {
            ds_PermissionByPermissionID = DBCon.ExecuteDataSet("Proc_TA_GetPermissionByPermissionId",Permission_Id);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PermissionByPermissionID;
    }
    /// <summary>
    /// Takes eleven values, and the year-settings id comes last here, unlike in
    /// InsertPermissionHours. The result also replaces ds_PermissionDetails.
    /// </summary>
    public DataSet EditPermissionApplication(int Permission_Id, int PermissionType_id, string PermissionDate, string Permission_FromTime, string Permission_EndTime, string Reason, string auEmpId,string status,string strCCMail,string strPerHours, string YearSettingId)
    {
        try
        {
            ds_PermissionDetails = DBCon.ExecuteDataSet("Proc_TA_UpdatePermissionApplication",Permission_Id,PermissionType_id,PermissionDate,Permission_FromTime,Permission_EndTime,Reason,auEmpId,status,strCCMail, strPerHours, YearSettingId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_PermissionDetails;
    }

    public void Delete_PermissionApplication(int Permission_Id,int auEmpId)
    {

        // Parameter values are bound by position from the procedure's discovered parameters. The
        // row count from ExecuteNonQuery is discarded, so the caller cannot tell whether a row was
        // removed.
        DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_DeletePermissionApplication",Permission_Id,auEmpId);
        try
        {
            DBCon.ExecuteNonQuery(dbCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
   /// <summary>
   /// Passes the date as a DateTime rather than the formatted strings used elsewhere.
   /// </summary>
   public DataSet GetHoursAlreadyTaken(int Employee_Id,DateTime permissionDate)
   {
       try
       {
           ds_PermissionHoursAlreadyTaken = DBCon.ExecuteDataSet("Proc_TA_GetPermissionHoursAlreadyTaken",Employee_Id,permissionDate);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds_PermissionHoursAlreadyTaken;
   }
   public DataSet SelectMailIdOfSanctionAuthority(int Employee_Id)
   {
       try
       {
           // Returns the procedure's result unchanged. Callers must check for empty tables
           // themselves.
           ds_EmailIdOfSanctionAuthority = DBCon.ExecuteDataSet("Proc_TA_SelectEmailOfSanctionAuthorityByEmpId",Employee_Id);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds_EmailIdOfSanctionAuthority;
   }
   public DataSet SelectMailIdOfReportingTo(int Employee_Id)
   {
       try
       {
           ds_EmailIdOfReportingTo = DBCon.ExecuteDataSet("Proc_TA_SelectEmailOfReportingToByEmpId",Employee_Id);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds_EmailIdOfReportingTo;
   }
   /// <summary>
   /// Throws if the procedure returns no result set, since only Tables[0] is returned.
   /// </summary>
   public DataTable GetPermissionByPermissionId(int Permission_Id)
   {
       DataSet ds = new DataSet();
       try
       {
           ds = DBCon.ExecuteDataSet("Proc_TA_GetPermissionByPermissionId",Permission_Id);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds.Tables[0];
   }
   public void UpdatePermissionSanction(int Permission_Id,string Status,string Remarks, int auEmpId)
   {

       // Writes status, remarks and the acting employee id for one application. No result is read
       // back.
       DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdatePermissionSanction",Permission_Id,Status,Remarks,auEmpId);
       try
       {
           DBCon.ExecuteNonQuery(dbCommand);
       }
       catch (Exception ex)
       {
           throw ex;
       }
   }
   public DataTable  GetPermissionSanctionDetailsForSuperAdmin(string LevelId,string Status,DateTime From_Date,DateTime To_Date,string strSwipeCardNo,string strEmployeeName,string strEmployeeCodeId,string UserGroupName,Int32 ParentId)
   {
       try
       {
           // The literal 0 is fixed as the fifth procedure argument, between To_Date and the
           // swipe-card number. LevelId.ToString() throws on a null LevelId before any database
           // call.
           ds_PermissionSanctionDetailsForSuperAdmin = DBCon.ExecuteDataSet("Proc_TA_GetPermissionSanctionDetailsForSuperAdmin_Angler",LevelId.ToString(),Status,From_Date,To_Date,0,strSwipeCardNo,strEmployeeName,strEmployeeCodeId,UserGroupName,ParentId);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds_PermissionSanctionDetailsForSuperAdmin.Tables[0];
   }
   public DataTable GetPermissionSanctionDetails(int Employee_Id,string LevelId, string Status, DateTime From_Date, DateTime To_Date, string strSwipeCardNo, string strEmployeeName, string strEmployeeCodeId, string UserGroupName, Int32 ParentId)
   {
       try
       {
           // The same argument list as the super-admin variant with Employee_Id prepended, so the
           // fixed 0 sits in sixth position here.
           ds_PermissionSanctionDetails = DBCon.ExecuteDataSet("Proc_TA_GetPermissionSanctionDetails_Angler",Employee_Id,LevelId, Status, From_Date, To_Date, 0, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, UserGroupName, ParentId);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds_PermissionSanctionDetails.Tables[0];
   }
   public DataSet CheckPermissionBeforeAfterWithLeave(string PermissionFromDate, string PermissionToDate, string PermissionType, int EmployeeId)
   {
       try
       {
           // The result overwrites ds_CheckPermissionHours, which CheckPermissionHours also uses.
           ds_CheckPermissionHours = DBCon.ExecuteDataSet("Proc_TA_CheckPermissionBeforeAfterWithLeave", PermissionFromDate, PermissionToDate, PermissionType, EmployeeId);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds_CheckPermissionHours;
   }

   /// <summary>
   /// The shift date is passed as separate year, month and day integers.
   /// </summary>
   public DataSet GetShiftID(string EmployeeID, int iyear, int imonth, int idate)
   {
       DataSet ds = new DataSet();
       try
       {
           ds = DBCon.ExecuteDataSet("Proc_TA_SelectShiftId", EmployeeID, iyear, imonth, idate);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds;
   }
   public DataSet GetShiftTime(int ShiftID)
   {
       DataSet ds = new DataSet();
       try
       {
           ds = DBCon.ExecuteDataSet("Proc_TA_CheckShiftTime", ShiftID);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds;
   }
   public DataSet GetEmployeeCodeID(int EmployeeID)
   {
       DataSet ds = new DataSet();
       try
       {
           ds = DBCon.ExecuteDataSet("Proc_TA_GetEmployeeCodeID", EmployeeID);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds;
   }

   public DataSet GetPermissionConversation(int permissionApplicationId)
   {
       DataSet ds = new DataSet();
       try
       {
           ds = DBCon.ExecuteDataSet("Proc_TA_GetPermissionConversation", permissionApplicationId);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds;
   }
   public void UpdatePermissionApplicationConversation(int PermissionApplicationId, string status, int commentsBy, string remarks, int empAutoId)
   {

       try
       {
           // Here the command is built inside the try, unlike in Delete_PermissionApplication and
           // UpdatePermissionSanction. Errors while preparing it pass through the same rethrowing
           // catch.
           DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdatePermissionApplicationConversation", PermissionApplicationId, status, commentsBy, remarks, empAutoId);
           DBCon.ExecuteNonQuery(dbCommand);
       }
       catch (Exception ex)
       {
           throw ex;
       }
   }

   /// <summary>
   /// Check functional approval person not having Higher level for approval (Reporting Person of this employee)
   /// </summary>
   public DataSet CheckReportingPerson(int iEmpID)
   {
       DataSet ds = new DataSet();
       try
       {
           ds = DBCon.ExecuteDataSet("Proc_TA_CheckReportingPerson", iEmpID);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds;
   }
   /// <summary>
   /// Check functional sanctioning/approval person not having Higher level for sanction/approval (Sanctioning Authority Person)
   /// </summary>
   public DataSet CheckSanctioningPerson(int iEmpID)
   {
       DataSet ds = new DataSet();
       try
       {
           ds = DBCon.ExecuteDataSet("Proc_TA_CheckSanctioningPerson", iEmpID);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds;
   }
   /// <summary>
   /// Check Leave forwarding person
   /// </summary>
   public DataSet CheckODForwardingPerson(int iEmpID)
   {
       DataSet ds = new DataSet();
       try
       {
           // Calls the leave forwarding-person procedure and returns its DataSet unchanged.
           ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveForwardingPerson", iEmpID);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds;
   }
   /// <summary>
   /// Check Leave sanctioning person
   /// </summary>
   public DataSet CheckODApprovalPerson(int iEmpID)
   {
       DataSet ds = new DataSet();
       try
       {
           // Calls the leave sanctioning-person procedure. Whether an approver exists is decided
           // by the caller from the returned rows.
           ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveSanctioningPerson", iEmpID);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return ds;
   }
}
