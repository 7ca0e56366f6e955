/*
 * Wraps the shift, company and approval-setting stored procedures behind one data class. The field
 * initializer builds dbCon from the "DBConnection" setting. The constructor then replaces it with
 * a SqlDatabase on the decrypted connection string when that string is non-empty, and every method
 * runs on whatever dbCon holds at call time. Each method hands its arguments by position to a
 * single procedure and returns a DataSet, a count, a string or nothing. The Check methods share
 * the count field, so each call overwrites the value the previous one left. Exceptions are caught
 * and rethrown to the caller.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Cryptographys;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using DataAccessLayer;

public class ShiftEvenData
{

    /// <summary>
    /// Created from configuration when the object is built; field initializers run before the
    /// constructor body, so the constructor can still overwrite it.
    /// </summary>
    Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");
    DataSet ds_LoanDetails = new DataSet();
   string strCount = string.Empty;
   /// <summary>
   /// Shared result slot for CheckShiftName, CheckShiftShortName, CheckShiftNameUpdate,
   /// CheckShiftShortNameUpdate, CheckShift_Delete and CheckShift_Restore; each of them writes it
   /// before returning it.
   /// </summary>
   private int count;
   /// <summary>
   /// Used only by InsertUpdateShiftRequisition, which sends its values as a Hashtable instead of
   /// by position.
   /// </summary>
   DataAccess objDataAccess = new DataAccess();

    public ShiftEvenData()
    {
        string strConnString = string.Empty;
        // An empty result keeps the dbCon built from configuration; any other value replaces it
        // through ResetDatabaseConnection.
        strConnString = Cryptographys.Cryptography.GetDecryptedConnectionString();
        if (strConnString != string.Empty)
            ResetDatabaseConnection(strConnString);
    }

    /// <summary>
    /// Method for resetting the database connecrion for opening a new database connection at runtime.
    /// </summary>
    /// <param name="strDecryptedString">The connection string</param>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        // Every method reads dbCon when it runs, so all calls made after this one use the new
        // connection string.
        dbCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    #region Business Layer Method

    #region --Employees--

    /// <summary>
    /// This method selects all the Shifts present in the Shifts Table.
    /// </summary>
    /// <returns>The method returns a dataset.</returns>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectShift(string usergroupname, string UserLevels, int ParentId)
    {
        // The DataObjectMethod attribute above marks this as the default Select method an
        // ObjectDataSource offers at design time.
        DataSet ds = new DataSet();
        try
        {
            // Enterprise Library discovers the procedure's parameters and fills them from the
            // object[] in order, so usergroupname, UserLevels, ParentId must follow the
            // procedure's parameter order.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectShift", new object[] { usergroupname, UserLevels, ParentId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    ///  This method selects all the Shifts Details present in the Shifts Table.
    /// </summary>
    /// <returns>The method returns a dataset.</returns>
    public DataSet SelectShiftDetails(string usergroupname, string UserLevels, int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Takes the same three values in the same order as SelectShift but runs a separate
            // procedure.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectShiftDetails", new object[] { usergroupname, UserLevels, ParentId });
            
        }
        catch (Exception ex)
        {
            throw ex;
        }
                                                            
                                                                                                                           
        return ds;
    }


    /// <summary>
    /// Dates travel as strings, so their format is whatever Proc_Ta_Employee_ForShiftReAllocation
    /// accepts; eight values bind by position.
    /// </summary>
    public DataSet SelectEmployeeForShiftReAllocation(string FromDate, string ToDate, string EmployeeCodeId, int ShiftId, string EmployeeName, string UserGroupName, int ParentId, int LoggedInEmployeeId)  
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_Ta_Employee_ForShiftReAllocation", FromDate, ToDate, EmployeeCodeId, ShiftId, EmployeeName, UserGroupName, ParentId, LoggedInEmployeeId);
            // A CommandTimeout of 0 makes ADO.NET wait without limit instead of stopping at the
            // default 30 seconds.
            cmd.CommandTimeout = 0;
            // The command overload is used here because only a command object lets the timeout be
            // set; the name-and-values overload keeps the default.
            ds = dbCon.ExecuteDataSet(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    /// <summary>
    ///  This method selects the Shifts of the given company.
    /// </summary>
    /// <returns>The method returns a dataset.</returns>
    public DataSet SelectShiftByCompany(int iLevelID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Unlike SelectShift, no user group or level values are sent; only iLevelID reaches
            // the procedure.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectShiftByCompany", new object[] { iLevelID });

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    ///  This method selects the data for the Shift analysis chart.
    /// </summary>
    /// <returns>The method returns a dataset.</returns>
    public DataSet SelectShiftChartAnalysis()
    {
        DataSet ds = new DataSet();
        try
        {
            // The name-only overload sends no parameters, so no value from the caller reaches the
            // chart procedure.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectShiftAnalysisChart");

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// This method selects all the Shifts Details for the given Shift Id.
    /// </summary>
    /// <param name="ShiftID">The Shift Id.</param>
    /// <returns> The method returns a Dataset.</returns>

    public DataSet SearchShift(int ShiftID, int iCompanyID)
    {
        DataSet ds = new DataSet();
        try
        {
            
            // ShiftID then iCompanyID fill the procedure's first two parameters in that order.
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectSearchShift", new object[] { ShiftID,iCompanyID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Counterpart to SearchShift that looks a shift up by its short name instead of its id, still
    /// within iCompanyID.
    /// </summary>
    public DataSet SearchShiftByShortName(string strShortName, int iCompanyID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectSearchShiftByShortName", new object[] { strShortName, iCompanyID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// This method selects all the Shifts Details for the given Shift Id.
    /// </summary>
    /// <param name="ShiftId">The Shift Id.</param>
    /// <returns> The method returns a Dataset.</returns>

    public DataSet SelectShiftById(int ShiftId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_ShiftDetailsById", new object[] { ShiftId });

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Sends 36 values to Proc_TA_InsertShift in declared order. Times and hours travel as strings
    /// and ShiftWorkingDayOvertime as a float, so parsing is left to the procedure. Adding or
    /// moving a parameter here needs the same change in the procedure's parameter list, since
    /// values bind by position.
    /// </summary>
    public void InsertShift(int levelId, int ShiftId, string ShiftName, string ShiftShortName, string ShiftDescription,
    string ShiftStartTime, string ShiftEndTime,string FirstHalfStartTime, string FirstHalfEndTime, string SecondHalfStartTime, string SecondHalfEndTime, string ShiftGraceInTime, string ShiftGraceOutTime,
   string ShiftBreakStartTime1, string ShiftBreakEndTime1, string ShiftBreakStartTime2, string ShiftBreakEndTime2, string ShiftBreakStartTime3, string ShiftBreakEndTime3,
   string ShiftMinTimeOT, string ShiftMaxTimeOT, float ShiftWorkingDayOvertime, string ShiftTotalWorkingHours, string strFirstHalfWorkHrs, string strSecondHalfWorkHrs, string Emp_ID, int DefaultShift, int ServiceType, 
   int int24HrsShift, int isStraightShift, string StraightPresentTime, string BreakHours,
    int empCategory, 
   string overtimestart1,string overtimestart2,string MaxShiftWorkHours
  )
    {
        try
        {
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_TA_InsertShift", levelId, ShiftId, ShiftName, ShiftShortName, ShiftDescription,
      ShiftStartTime, ShiftEndTime, FirstHalfStartTime, FirstHalfEndTime ,SecondHalfStartTime, SecondHalfEndTime, ShiftGraceInTime, ShiftGraceOutTime,
      ShiftBreakStartTime1, ShiftBreakEndTime1, ShiftBreakStartTime2, ShiftBreakEndTime2, ShiftBreakStartTime3, ShiftBreakEndTime3,
      ShiftMinTimeOT, ShiftMaxTimeOT, ShiftWorkingDayOvertime, ShiftTotalWorkingHours, strFirstHalfWorkHrs,strSecondHalfWorkHrs,Emp_ID, DefaultShift, ServiceType, 
      int24HrsShift, isStraightShift, StraightPresentTime, BreakHours,
      empCategory, 
     overtimestart1, overtimestart2, MaxShiftWorkHours
      );

            // No time limit, as with the other command-based calls.
            cmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    
    public int CheckShiftName(int companyId,string ShiftName)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_CheckShift", new object[] { companyId, ShiftName });
            // Reads SCount from the first row of the first table and stores it in the shared count
            // field; an empty result makes Rows[0] throw, and that exception reaches the caller.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["SCount"]);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public int CheckShiftShortName(int companyId, string ShiftShortName)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_CheckShiftShortName", new object[] { companyId, ShiftShortName });
            // Same shape as CheckShiftName, checking the short name through its own procedure.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["SCount"]);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    /// <summary>
    /// Takes the first 28 values of InsertShift in the same order, but none of the 24-hour,
    /// straight-shift, break-hours, category, overtime-start or maximum-hours values, so those
    /// cannot be sent through this call.
    /// </summary>
    public  void UpdateShift(int levelId,int ShiftId, string ShiftName, string ShiftShortName, string ShiftDescription,
        string ShiftStartTime, string ShiftEndTime, string ShiftFirstHalfStartTime, string ShiftFirstHalfEndTime, string ShiftSecondHalfStartTime, string ShiftSecondHalfEndTime, string ShiftGraceInTime, string ShiftGraceOutTime,
       string ShiftBreakStartTime1, string ShiftBreakEndTime1, string ShiftBreakStartTime2, string ShiftBreakEndTime2, string ShiftBreakStartTime3, string ShiftBreakEndTime3,
       string ShiftMinTimeOT, string ShiftMaxTimeOT, float ShiftWorkingDayOvertime, string ShiftTotalWorkingHours, string strFirstHalfWorkHrs, string strSecondHalfWorkHrs, string Emp_ID, int DefaultShift, int ServiceType)
    {
        try
        {
          
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_TA_UpdateShiftDetails", levelId, ShiftId, ShiftName, ShiftShortName, ShiftDescription,
                                    ShiftStartTime, ShiftEndTime, ShiftFirstHalfStartTime, ShiftFirstHalfEndTime, ShiftSecondHalfStartTime, ShiftSecondHalfEndTime, ShiftGraceInTime, ShiftGraceOutTime,
                                    ShiftBreakStartTime1, ShiftBreakEndTime1, ShiftBreakStartTime2, ShiftBreakEndTime2, ShiftBreakStartTime3, ShiftBreakEndTime3,
                                    ShiftMinTimeOT, ShiftMaxTimeOT, ShiftWorkingDayOvertime, ShiftTotalWorkingHours, strFirstHalfWorkHrs, strSecondHalfWorkHrs, Emp_ID, DefaultShift, ServiceType);

            cmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public int CheckShiftNameUpdate(int companyId,int ShiftId, string ShiftName)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_CheckShiftUpdate", new object[] { companyId, ShiftId, ShiftName });
            // Reads column SName rather than SCount, and sends ShiftId with the name, unlike
            // CheckShiftName.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["SName"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public int CheckShiftShortNameUpdate(int companyId, int ShiftId, string ShiftShortName)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_CheckShiftShortNameUpdate", new object[] { companyId, ShiftId, ShiftShortName });
            // Same shape as CheckShiftNameUpdate, reading SName from the short-name procedure.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["SName"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public void DeleteShift(int ShiftId, int auditEmpId)
    {
        try
        {
            // Removes one shift by id; auditEmpId is sent as the second value.
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteShift", ShiftId, auditEmpId);
            cmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteShiftAll(string ShiftIds, string DeleteRestoreOption, int auditEmpId)
    {
        try
        {
            // DeleteShiftAll, PermanentDeleteShiftAll and RestoreShiftAll all run
            // Proc_TA_DeleteRestoreShiftAll with the same three values. Only the
            // DeleteRestoreOption string the caller passes decides what the procedure does, so the
            // method name alone does not choose the action.
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteRestoreShiftAll", ShiftIds,DeleteRestoreOption,auditEmpId);
            cmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void PermanentDeleteShiftAll(string ShiftIds, string DeleteRestoreOption, int auditEmpId)
    {
        try
        {
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteRestoreShiftAll", ShiftIds, DeleteRestoreOption, auditEmpId);
            cmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void RestoreShiftAll(string ShiftIds, string DeleteRestoreOption, int auditEmpId)
    {
        try
        {
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteRestoreShiftAll", ShiftIds, DeleteRestoreOption, auditEmpId);
            cmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet CheckShiftId()
    {
        DataSet ds = new DataSet();
        try
        {
            // Runs Proc_TA_CheckShiftName with no arguments and returns the raw DataSet rather
            // than a count.
            ds = dbCon.ExecuteDataSet("Proc_TA_CheckShiftName");

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public int CheckShift_Delete(int ShiftId)
    {
        DataSet ds = new DataSet();
        // Reset first so that an empty result returns 0 instead of the value an earlier Check call
        // left in the field.
        count = 0;
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_CheckShiftDelete",new object[]{ShiftId});

            // Both guards turn a missing table or a table with no rows into 0 instead of an
            // exception; a procedure that returns one empty table yields 0.
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    count = Convert.ToInt32(ds.Tables[0].Rows[0]["ShiftCount"]);
                }
            }
        }

        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public int CheckShift_Restore(int ShiftId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_CheckShiftRestore",new object[]{ShiftId});
            // This reads Rows[0] without the guards CheckShift_Delete uses, so an empty result
            // throws instead of returning 0.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["ShiftCount"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

      public DataSet SelectCompany(string userGroupName, string userLevels, int ParentId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectCompany", new object[] { userGroupName, userLevels, ParentId});
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

      public DataSet SelectCompanyForOverTime(string userGroupName, string userLevels, int ParentId)
      {
          DataSet ds = new DataSet();
          try
          {
              // Takes the same three values as SelectCompany but calls a separate procedure.
              ds = dbCon.ExecuteDataSet("Proc_TA_SelectCompanyForOverTime", new object[] { userGroupName, userLevels, ParentId });
          }
          catch (Exception ex)
          {
              throw ex;
          }
          return ds;
      }

    public int SelectDefaultShiftcount(int ParentId)
    {
        int result;
        try
        {
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_Ta_CheckDefaultShiftCount", ParentId);
            cmd.CommandTimeout = 0;
            // Convert.ToInt32 turns a null scalar, as when no row comes back, into 0, while a
            // DBNull value makes it throw InvalidCastException.
            result = Convert.ToInt32(dbCon.ExecuteScalar(cmd));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    public int SelectDefaultShiftcountForUpdate(int ParentId,int ShiftId)
    {
        int result;
        try
        {
            // Sends ShiftId along with ParentId, unlike SelectDefaultShiftcount.
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_Ta_CheckDefaultShiftCountForUpdate", ParentId, ShiftId);
            cmd.CommandTimeout = 0;
            result = Convert.ToInt32(dbCon.ExecuteScalar(cmd));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    public DataSet SelectCompanyWithApprovalSettings(string userGroupName, string userLevels, int ParentId, string Type)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectCompanyWithApprovalSettings", new object[] { userGroupName, userLevels, ParentId, Type });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    public DataSet SelectApprovalSettings(int intCompanyId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_SelectApprovalSettings", new object[] { intCompanyId});
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// ReportBasedOn goes to the procedure as a bool, which maps to a SQL bit parameter.
    /// </summary>
    public string GetApprovalStatus(int EmpAutoId,string EmpCodeID, bool ReportBasedOn)
    {
        string result = string.Empty;
        try
        {
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_Ta_GetApprovalStatus",EmpAutoId,EmpCodeID,ReportBasedOn);
            cmd.CommandTimeout = 0;
            // The scalar is cast directly: a null result gives a null string, and any non-string
            // value, DBNull included, makes the cast throw.
            result = (string)dbCon.ExecuteScalar(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return result;
    }

    public void InsertUpdateApprovalSettings(int intCompanyId, int intPattern, int intRoster,int intOTApproval,int intLeaveSanction,int intPermissionSanction,int intManualEntry, int intOnDutyEntry, int Approval, int Emp_Id, bool webclockInOut, int intShiftRequisition) 
    {
        try
        {
            // Twelve values bind by position; webclockInOut is the only bool among them.
            DbCommand cmd = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateApprovalSettings", intCompanyId, intPattern, intRoster, intOTApproval, intLeaveSanction, intPermissionSanction, intManualEntry,intOnDutyEntry,Approval,Emp_Id,webclockInOut,intShiftRequisition);
            cmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Positional form of the shift requisition save: EmployeeID, RequisitionDate, Status,
    /// Timestamp and EMP_ID, then one value per day from DAY1 to DAY31, then Tag and
    /// ShiftRequisitionID. That makes 38 values in all for InsertUpdateShiftRequstion.
    /// </summary>
    public void InsertUpdateShiftRequisitionssssss(string EmployeeID, string RequisitionDate, string Status, DateTime Timestamp, string EMP_ID, string DAY1, string DAY2,
                                                   string DAY3, string DAY4, string DAY5, string DAY6, string DAY7, string DAY8, string DAY9, string DAY10, string DAY11,
                                                   string DAY12, string DAY13, string DAY14, string DAY15, string DAY16, string DAY17, string DAY18, string DAY19, string DAY20,
                                                   string DAY21, string DAY22, string DAY23, string DAY24, string DAY25, string DAY26, string DAY27, string DAY28, string DAY29,
                                                   string DAY30, string DAY31, int Tag, int ShiftRequisitionID)
    {
        try
        {
            DbCommand cmd = dbCon.GetStoredProcCommand("InsertUpdateShiftRequstion", EmployeeID, RequisitionDate, Status, Timestamp, EMP_ID, DAY1, DAY2,
                                                          DAY3, DAY4, DAY5, DAY6, DAY7, DAY8, DAY9, DAY10, DAY11,
                                                          DAY12, DAY13, DAY14, DAY15, DAY16, DAY17, DAY18, DAY19, DAY20,
                                                           DAY21, DAY22, DAY23, DAY24, DAY25, DAY26, DAY27, DAY28, DAY29,
                                                           DAY30, DAY31, Tag, ShiftRequisitionID);
            cmd.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

        /// <summary>
    ///  Insert/Update Shift Requisition details in the Database
    /// </summary>
    /// <param name="htable">Hashtable with ShiftRequisitionID,WeekDays,Tag as Keys and values</param>
    /// <returns>Dataset</returns>
    public DataSet InsertUpdateShiftRequisition(Hashtable htable)
    {
        DataSet ds = new DataSet();
        try
        {
            // Calls the same procedure as InsertUpdateShiftRequisitionssssss, but the values go
            // through DataAccess as the Hashtable's entries, and the DataSet it returns is passed
            // back.
            ds = objDataAccess.GetStoredProcCommand("InsertUpdateShiftRequstion", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    #endregion

    #region-- Auto Shift Allocation--

    public DataSet SelectLocation()
    {
        DataSet ds = new DataSet();
        try
        {
            // No filter values are sent; the procedure runs with no parameters.
            ds = dbCon.ExecuteDataSet("Proc_TA_selectLocation");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectShiftsByCompany(int companyID)
    {
        DataSet ds = new DataSet();
        try
        {
            // companyID is the only value passed to the auto shift allocation procedure.
            ds = dbCon.ExecuteDataSet("Proc_TA_GetShiftDetailsForAutoShiftAllocation", new object[] { companyID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
	
	#endregion

    #endregion
}
