/*
 * Wraps the stored procedures used to close a month of leave. It reads closure master and detail
 * rows, inserts and deletes closure masters, updates per-employee closure figures and process
 * flags, and reads quotas, worked days and counts. Every method uses the one Database held in db.
 * Enterprise Library matches the arguments to each procedure's parameters by position, so argument
 * order must follow the procedure signature. Database errors always reach the caller, either
 * rethrown or uncaught.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.ComponentModel;

public class MonthlyLeaveClosureEventData
{
    /// <summary>
    /// Created from the "DBConnection" configuration entry when the object is built and used by
    /// every method; this class has no way to replace it.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("DBConnection");
    public MonthlyLeaveClosureEventData()
    {
    }

    //To get details of month closed master
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectMonthlyLeaveMasterCloseDetails()
    {
        DataSet ds = new DataSet();
        try
        {
            // The fixed arguments 'A', the current time and 0 fill the procedure's three
            // parameters. SelectMonthlyLeaveMasterCloseDetails1 and
            // SelectMonthlyLeaveMasterCloseDetailsByIDview call the same procedure and differ only
            // in the values they pass.
            ds = db.ExecuteDataSet("Proc_TA_SelectMonthlyLeaveCloseDetails", 'A', DateTime.Now, 0);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }
    //To get details of month closed master
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectMonthlyLeaveMasterCloseDetails1(char Type, int OrganisationID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Type takes the slot where the parameterless variant passes 'A'. The date is still
            // the current time, and OrganisationID replaces the fixed 0.
            ds = db.ExecuteDataSet("Proc_TA_SelectMonthlyLeaveCloseDetails", Type, DateTime.Now, OrganisationID);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }

    /// <summary>
    /// Marked as the default insert method for an ObjectDataSource. The procedure receives 'I' and
    /// 0 ahead of the caller's five values, so its parameter list has seven entries in this order.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Insert, true)]
    public void InsertMonthlyLeaveClosureMaster(int OrgLevel_Id, DateTime MonthClosure_Month, int AuditEmp_Id, DateTime TimeStamp, int YearSettings_Id
        )
    {
        DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_Insert_MonthlyLeaveClosureMaster", 'I', 0, OrgLevel_Id, MonthClosure_Month, AuditEmp_Id, TimeStamp, YearSettings_Id
);
        try {
            // A CommandTimeout of 0 removes the time limit, so a long-running closure write is not
            // cut off by the default timeout.
            dbCmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCmd);
        }
        catch (Exception objException) {
            throw objException;
        }
    }
    // To get detail in monthly closure master
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet SelectMonthlyLeaveMasterCloseDetailsByIDview(DateTime MonthCloseMonth,int LevelId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Calls the same procedure as the two methods above with mode 'I', passing the
            // caller's month and level in place of the current time and organisation ID.
            ds = db.ExecuteDataSet("Proc_TA_SelectMonthlyLeaveCloseDetails", 'I',MonthCloseMonth,LevelId);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }
    //To Delete a MonthlyLeaveClosureMaster
    public void DeleteMonthlyLeaveClosureMaster(int MonthClosureMasterId)
    {
        DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_Delete_MonthlyLeaveClosureMaster", MonthClosureMasterId);
        try {
            dbCmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCmd);
        }
        catch (Exception objException) {
            throw objException; 
        }
    }
    //To get Monthly closed Details for Modification
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet SelectMonthlyLeaveCloseDetailsForModify(DateTime MonthClosure_Month, string OrglLevelId,string IsMonthProcessed)
    {
        DataSet ds = new DataSet();
        try
        {
            // OrglLevelId and IsMonthProcessed are strings passed as given; the procedure's
            // parameter types decide how they are converted.
            ds = db.ExecuteDataSet("Proc_TA_SelectMonthlyLeaveCloseDetailsForModify", MonthClosure_Month, OrglLevelId, IsMonthProcessed);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }
    /// <summary>
    /// Returns 1 when the procedure's first result table has at least one row for the month and
    /// level, otherwise 0. For example, an empty table gives 0, and two rows still give 1.
    /// </summary>
    public int CheckMonthlyClosureMasterProcessFlag(DateTime MonthClosureMonth,int OrglLevelId)
    {
        int Flag = 0;
        DataSet ds1 = new DataSet();
        try
        {
          ds1= db.ExecuteDataSet("Proc_TA_CheckMonthlyClosureMasterProcessFlag",  MonthClosureMonth,OrglLevelId);
          if (ds1.Tables[0].Rows.Count > 0)
          {
              Flag = 1;
          }
        return Flag;
        }
        catch (Exception objException)
        {
            throw objException;
        }
    }
    //To delete the Monthly closured Details
    [DataObjectMethod(DataObjectMethodType.Delete, true)]
    public void DeleteMonthlyClosureMasterDetails(string MonthCloseID,int EmpAutoId)
    {
        try
        {
            // Marked as the default delete method for an ObjectDataSource. MonthCloseID is sent as
            // a string, followed by EmpAutoId.
            DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_DeleteMonthlyClosureMasterDetails", MonthCloseID, EmpAutoId);
            dbCmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCmd);
        }
        catch (Exception objException)
        {
            throw objException;
        }
    }
    //To update the Customize Monthly Closure  
    public void UpdateMonthlyClosureModify(int MonthlyClosureId, float CarryPrevMonth, float CurrentQuota, float LeaveTaken, float AvailableLeave,float Encashment)
    {
        // The five floats go in this order: carry-over, current quota, taken, available,
        // encashment. They must stay in that order to match the procedure's parameters by
        // position.
        DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_UpdateYMonthlyClosureModify", MonthlyClosureId, CarryPrevMonth, CurrentQuota, LeaveTaken,AvailableLeave, Encashment);
        try {
            dbCmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCmd);
        }
        catch (Exception objException) {
            throw objException;   
        }
    }
    public float GetAvailableCount(int EmployeeId, int LeaveTypeId, float CarryPrev)
    {
        float availCount = 0;
        try
        {
            DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_CheckCarryPrevMonth", EmployeeId, LeaveTypeId, CarryPrev);
            dbCmd.CommandTimeout = 0;
            // ExecuteScalar reads the first column of the first row. Convert.ToSingle turns a null
            // result (no rows) into 0, but a DBNull value throws InvalidCastException.
            availCount = Convert.ToSingle(db.ExecuteScalar(dbCmd));
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return availCount;
    }

   public DataSet selectMonthClosuredetails(int YearSettingID,string LevelID, DateTime MonthClosureMonth)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_SelectMonthlyClosuredetails", YearSettingID,LevelID, MonthClosureMonth);
        
        }
        catch (Exception objException)
        {
            throw objException;
           
        }
        return ds;   
    }

    public DataSet selectLeavedetails_Monthclosure(int EmpID, int YearSettingID, DateTime ClosingMonth)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_SelectLeaveDetails_MonthClosure", EmpID, YearSettingID, ClosingMonth);

        }
        catch (Exception objException)
        {
            throw objException;

        }
        return ds;
   }

    public void updateMonthlyLeaveClosure(int LevelID, int EmpID, int YearID, int LeaveID, float availLeave,int EmployeeID,DateTime ClosedMonth)
    {
            
        // EmpID and EmployeeID are separate arguments in different positions, so swapping them
        // changes which procedure parameter each one fills.
        DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_UpdateMonthlyLeaveClosure", LevelID, EmpID,YearID,LeaveID,availLeave,EmployeeID, ClosedMonth);
        try {
            dbCmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCmd);
        }
        catch (Exception objException) {
            throw objException;
        }
    }

    public void InsertDataAfterMlonthlyLeaveClosure(int YearsettingID, int OrgLevelId, int EmployeeID, int LeaveTypeID, float CarryPrevMonth, float CurrentQuota, float AvailableLeaves, int AuditEmpID, DateTime MonthClosureMonth,float Encashment, float LeaveTaken)
    {
        // Eleven values go to the procedure by position. Here Encashment comes before LeaveTaken,
        // unlike UpdateMonthlyClosureModify, where LeaveTaken comes before AvailableLeave and
        // Encashment is last.
        DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_InsertDataAfterMlonthlyLeaveClosure", YearsettingID, OrgLevelId, EmployeeID, LeaveTypeID, CarryPrevMonth, CurrentQuota, AvailableLeaves, AuditEmpID, MonthClosureMonth, Encashment, LeaveTaken);
        try {
            dbCmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbCmd);
        }
        catch (Exception objException) {
            throw objException;
        }
    }

    public DataSet GetNextMonthQuota(int EmployeeID,int? LeaveTypeID,DateTime NextMonth)
    {
        DataSet ds = new DataSet();
        try
        {        
            // LeaveTypeID is nullable and is passed through unchanged, null included.
            ds = db.ExecuteDataSet("Proc_Ta_GetNextMonthQuota", EmployeeID, LeaveTypeID, NextMonth);
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }
    
    public void UpdateMonthlyLeaveClosureMaster_ProcessFlag(DateTime ClosedMonth, int OrgLevelId)
    {
        try
        {
            // Runs through ExecuteDataSet, and any returned rows are discarded; only the changes
            // the procedure makes are kept.
            db.ExecuteDataSet("Proc_TA_UpdateMonthlyLeaveClosureMaster_ProcessFlag", ClosedMonth, OrgLevelId);
        }
        catch (Exception objException)
        {
            throw objException;
        }
    }
    public float GetEmployeeWorkedDaysMonthly(string EmployeeId, string FromDate, string ToDate)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_GetEmployeeWorkedDays_Monthly", EmployeeId, FromDate, ToDate);
            // Each check guards the next. A missing set, table or row, or a DBNull WorkedDays,
            // falls through to return 0. A row with WorkedDays 21.5 returns 21.5f.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["WorkedDays"] != DBNull.Value)
            {
                return Convert.ToSingle(ds.Tables[0].Rows[0]["WorkedDays"]);
            }
        }
        catch (Exception objException)
        {
            throw objException;
        }
        return 0;
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet Select_MonthlyLeaveClosure(string MonthlyClosureId, string YearSettingID, string OrglLevelId, string EmployeeId, string LeaveTypeId, string MonthClosureMonth)
    {
        DataSet ds = new DataSet();
        try
        {
            // All six filters are strings passed unchanged, including the month, so the procedure
            // alone decides how empty or unparsable values behave.
            ds = db.ExecuteDataSet("Proc_TA_Select_MonthlyLeaveClosure",MonthlyClosureId, YearSettingID, OrglLevelId, EmployeeId, LeaveTypeId, MonthClosureMonth);

        }
        catch (Exception objException)
        {
            throw objException;
        }
        return ds;
    }
    public int GetLeaveDetails_MonthlyLeaveClosure(string LevelID, string ClosingMonth)
    {
        try
        {
            DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_GetLeaveDetails_MonthlyLeaveClosure", LevelID, ClosingMonth);
            dbCmd.CommandTimeout = 0;
            // Convert.ToInt32 maps a missing row (null) to 0 and throws on DBNull.
            return Convert.ToInt32(db.ExecuteScalar(dbCmd));
        }
        catch (Exception  ex)
        {
            throw ex;
        }
    }
    public string SelectProcessCountMonthlyClosure(int YearSettingID, string Level, DateTime ClosingMonth)
    {
        string monthclosecount = string.Empty;
        try
        {
            DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_SelectProcessCountMonthlyClosure",YearSettingID,Level,ClosingMonth);
            dbCmd.CommandTimeout = 0;
            // Convert.ToString gives an empty string when the procedure returns no row, so callers
            // get "" rather than null.
            monthclosecount = Convert.ToString(db.ExecuteScalar(dbCmd));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return monthclosecount;
    }
     public DataSet GetCurrentLeaveQuota(int EmpID)
   {
       DataSet ds = new DataSet();
       // No try/catch here, so any database exception goes straight to the caller.
       ds = db.ExecuteDataSet("Proc_TA_GetCurrentLeaveType",  EmpID);
       return ds;
   }
   public int InsertLeavePolicyMonthlyLeaveClosure(int Empid, int LpId, string from, string to, int auEmployeeid, int YearSettingId)
   {
       int emp_LeavePolicyId =0;
       DataSet ds = new DataSet();
       try
       {
           DbCommand dbCmd = db.GetStoredProcCommand("Proc_TA_InsertEmp_LeavePolicy_MonthlyLeaveClosure",Empid,LpId,from,to,auEmployeeid,YearSettingId);
           dbCmd.CommandTimeout = 0;
           ds = db.ExecuteDataSet(dbCmd);
           // Returns 0 when no set, table or row comes back or the ID is DBNull. Otherwise it
           // returns the Emp_LeavePolicyId from the first row, for example 57.
           if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["Emp_LeavePolicyId"] != DBNull.Value)
           {
               emp_LeavePolicyId = Convert.ToInt32( ds.Tables[0].Rows[0]["Emp_LeavePolicyId"]);
           }
       }catch (Exception objException)
       {
           throw objException;
       }
       return emp_LeavePolicyId;
   }
    
   public DataSet SelectMaximunClosedMonth()
   {
       DataSet ds = new DataSet();
       try
       {
           // new object[1] is taken as the params array itself, so the procedure receives a single
           // parameter value of null. SelectMaximunClosedMonthForOrg calls the same procedure with
           // OrgID in that slot.
           ds = db.ExecuteDataSet("Proc_TA_Select_MaxClosedMonth", new object[1]);
       }
       catch (Exception objException)
       {
           throw objException;
       }
       return ds;
   }
   public DataSet SelectMaximunClosedMonthForOrg(int OrgID)
   {
       DataSet ds = new DataSet();
       try
       {
           ds = db.ExecuteDataSet("Proc_TA_Select_MaxClosedMonth", OrgID);
       }
       catch (Exception objException)
       {
           throw objException;
       }
       return ds;
   }
}
