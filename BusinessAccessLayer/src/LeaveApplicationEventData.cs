/*
 * Runs the stored procedures for leave applications, compensation (comp-off) entries, sanction
 * approvals, holiday and leave-policy lookups, and email-trigger records, all through one database
 * object held in DBCon. Nearly every method follows the same path: build a DbCommand from a
 * procedure name plus values given by position, lift the timeout, execute, then hand back the
 * DataSet, its first DataTable, a scalar, or an int read from the first row. The constructor picks
 * the connection before any call runs, starting from the configured DBConnection entry and
 * switching to a SqlDatabase built from the decrypted connection string when that string is not
 * empty. Many methods store their result in instance DataSet fields and a shared count field, so
 * within one instance those fields hold whatever the most recent call put there.
 */
using System;
using System.Linq;
using System.ComponentModel;
using DataAccessLayer;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using Cryptographys;
using System.Data.SqlClient;

/// <summary>
/// Each instance has its own DBCon and its own result fields, and none of them are static, so two
/// instances never see each other's stored DataSets or count values.
/// </summary>
public class LeaveApplicationEventData
{
    /// <summary>
    /// Built from the DBConnection configuration entry. Field initializers run before the
    /// constructor body, so this database already exists when the constructor decides whether to
    /// replace it.
    /// </summary>
    Microsoft.Practices.EnterpriseLibrary.Data.Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Shared by SelectLeaveApplicationDetails, SelectCompensationListingDetails and
    /// SelectLeaveApplicationDetailsSuperAdmin. Each of them reassigns the field to the DataSet
    /// that ExecuteDataSet returns, so a DataSet handed out by an earlier call is not refilled by a
    /// later one.
    /// </summary>
    DataSet ds_LeaveApplicationDetails = new DataSet();
    DataSet ds_LeaveApplication = new DataSet();
    /// <summary>
    /// Shared by GetRemainingNumberOfLeavesForLeaveApplication, GetRemainingNumberOfLeaves and
    /// GetRemainingNumberOfLeave, which run three different procedures. After any of these calls
    /// the field holds only the result of the most recent one.
    /// </summary>
    DataSet ds_RemainingNumberOfLeaves = new DataSet();
    /// <summary>
    /// Shared by the four count checks (CheckLeaveApplication, CheckHalfDayLeave,
    /// CheckLeaveApplicationRestrictedHolidays, CheckLeaveApplicationUpdate). Each check stores its
    /// result here and then reads the CS column from it straight away.
    /// </summary>
    DataSet ds_CheckLeaveApplication = new DataSet();
    DataSet ds_RestrictedHolidays = new DataSet();
    /// <summary>
    /// Written by both GetEmployeeForLeaveApplication and GetSuccessiveDaysCount. The field
    /// therefore holds the successive-dates result after the latter runs, even though its name
    /// refers to employee lists.
    /// </summary>
    DataSet ds_EmployeeForLeaveApplication = new DataSet();
    DataSet ds_LeaveTypesOfEmployees = new DataSet();
    DataSet ds_RestrictedHoliday = new DataSet();
    DataSet ds_MaximumNoOfHolidays = new DataSet();
    DataSet ds_NumberOfHolidaysTaken = new DataSet();
    DataSet ds_EmployeeRequiredPeriod = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    DataSet ds_LeavePolicyDetailsLeaveApplication = new DataSet();
    DataSet ds_ShiftIdBeforeAfterWeekOff = new DataSet();
    DataSet ds_EmployeeGroupName = new DataSet();
    DataSet ds_SpellCountByLeaveType = new DataSet();
    DataSet ds_RecordsCountLeaveSanction = new DataSet();
    /// <summary>
    /// Reassigned by GetLeaveApplicationByLeaveApplicationId and also by
    /// GetMyProfileDetailsByEmployeeId, so after either call it holds that call's result.
    /// </summary>
    DataSet ds_LeaveApplicationByLeaveApplicationId = new DataSet();
    /// <summary>
    /// Reassigned by both GetMyProfileDetailsForSuperAdmin and
    /// GetLeaveSanctionDetailsForSuperAdmin. Each of them returns only Tables[0] from it.
    /// </summary>
    DataSet ds_LeaveSanctionDetailsForSuperAdmin = new DataSet();
    DataSet ds_LeaveSanctionDetails = new DataSet();
    DataSet ds_EmailScripts = new DataSet();
    /// <summary>
    /// Instance-wide result of the count checks. It is assigned just before being returned, so its
    /// value outlives the call and is overwritten by the next check on the same instance.
    /// </summary>
    int count = 0;

    /// <summary>
    /// The connection is decided once, here: the configured DBConnection database stays in use
    /// unless a non-empty decrypted connection string is available.
    /// </summary>
    public LeaveApplicationEventData()
    {
        string defaultconnection = string.Empty;
        // Cryptography comes from the Cryptographys namespace. Its result decides whether DBCon is
        // rebuilt on the next lines.
        defaultconnection = Cryptography.GetDecryptedConnectionString();
        // Only a non-empty string replaces the database. When the string is empty, every method in
        // this class keeps using the database from the DBConnection configuration entry.
        if (defaultconnection != string.Empty)
        {
            ResetDatabaseConnection(defaultconnection);
        }
    }

    #region "FormLoad Events"

    /// <summary>
    /// Marked as the default Select method for data-source controls that read DataObjectMethod
    /// attributes. It lists leave applications for an employee within a date range, first
    /// converting the dates from the user's session date format.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLeaveApplicationDetails(int Employee_Id, string GradeLevel, string LevelRights, string LeaveStartDate, string LeaveEndDate, string UserGroupName, int parentLevelId)
    {
        try
        {
            // When the start date equals the sentinel compared here, neither date is converted and
            // both raw strings go to the procedure unchanged, including an end date written in any
            // other form.
            if (LeaveStartDate != "01/01/1900")
            {
                cls_Common objcommon = new cls_Common();
                // Convert.ToString turns a missing MDateFormat session entry into an empty string.
                // HttpContext.Current must exist, so this branch works only inside a web request.
                string CurrentDateFormat = Convert.ToString(System.Web.HttpContext.Current.Session["MDateFormat"]);
                // The start date, written in the session's format, is passed through
                // cls_Common.DateConvertion before it reaches the procedure.
                LeaveStartDate = objcommon.DateConvertion(CurrentDateFormat, LeaveStartDate);

                // An end date equal to the sentinel means the range is open-ended, so today's date
                // is used in its place.
                if (LeaveEndDate == "01/01/1900")
                {
                    DateTime dtdate = DateTime.Now;
                    // Turning the short date string back into a DateTime drops the time of day, so
                    // the value is midnight today and no clock time leaks into the end date.
                    dtdate = Convert.ToDateTime(dtdate.ToShortDateString());
                    // Unlike the Convert.ToString read above, this .ToString() call needs the
                    // MDateFormat session entry to be present. Today's date is written in the
                    // session format so that DateConvertion receives the same format as a
                    // user-entered date.
                    LeaveEndDate = dtdate.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());
                    LeaveEndDate = objcommon.DateConvertion(CurrentDateFormat, LeaveEndDate);
                }
                else
                {
                    LeaveEndDate = objcommon.DateConvertion(CurrentDateFormat, LeaveEndDate);
                }
            }

            // The values are matched by position to the procedure's parameters. Adding, removing
            // or reordering arguments here must follow the parameter order the procedure declares.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectLeaveApplicationDetailsByEmpId", Employee_Id, GradeLevel, LevelRights, LeaveStartDate, LeaveEndDate, UserGroupName, parentLevelId);
            // A CommandTimeout of zero removes the time limit, so a slow listing query waits for
            // the server rather than failing after the provider's default timeout.
            dboCommand.CommandTimeout = 0;
            ds_LeaveApplicationDetails = DBCon.ExecuteDataSet(dboCommand);
        }

        catch (Exception ex)
        {
            throw ex;
        }
        // Returns the field itself. Another select on this instance reassigns the field, but a
        // caller's reference to this DataSet keeps pointing at this result.
        return ds_LeaveApplicationDetails;
    }

    //Fn :for compensation entry and listing details

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectCompensationListingDetails(int Employee_Id, string GradeLevel, string LeaveStartDate, string LeaveEndDate, string UserGroupName, int parentLevelId)
    {
        try
        {
            if (LeaveStartDate != "01/01/1900")
            {
                cls_Common objcommon = new cls_Common();
                string CurrentDateFormat = Convert.ToString(System.Web.HttpContext.Current.Session["MDateFormat"]);
                LeaveStartDate = objcommon.DateConvertion(CurrentDateFormat, LeaveStartDate);

                // When a start date is given and the end date is the sentinel, today's date
                // becomes the end of the range, as in the leave listing.
                if (LeaveEndDate == "01/01/1900")
                {
                    DateTime dtdate = DateTime.Now;
                    dtdate = Convert.ToDateTime(dtdate.ToShortDateString());
                    LeaveEndDate = dtdate.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());
                    LeaveEndDate = objcommon.DateConvertion(CurrentDateFormat, LeaveEndDate);
                }
                else
                {
                    LeaveEndDate = objcommon.DateConvertion(CurrentDateFormat, LeaveEndDate);
                }
            }

            // Writes into ds_LeaveApplicationDetails as well, so on one instance this call
            // replaces whatever a leave-application listing stored there.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CompensationListingByEmpId", Employee_Id, GradeLevel, LeaveStartDate, LeaveEndDate, UserGroupName, parentLevelId);
            dboCommand.CommandTimeout = 0;
            ds_LeaveApplicationDetails = DBCon.ExecuteDataSet(dboCommand);
        }

        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LeaveApplicationDetails;
    }

    /// <summary>
    /// Registered as a non-default Select method. It searches by employee code, first name and
    /// swipe card as well as a date range, using the same date handling as the per-employee
    /// listing.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet SelectLeaveApplicationDetailsSuperAdmin(int EmpID, string LevelRights, string EmpCodeId, string EmpFirstName, string LeaveStartDate, string LeaveEndDate, string strSwipeCard, string UserGroupName, int parentLevelId)
    {
        try
        {
            // The date preprocessing matches the other listings. Only when a real start date is
            // given is an end date filled in or converted.
            if (LeaveStartDate != "01/01/1900")
            {
                cls_Common objcommon = new cls_Common();
                string CurrentDateFormat = Convert.ToString(System.Web.HttpContext.Current.Session["MDateFormat"]);
                LeaveStartDate = objcommon.DateConvertion(CurrentDateFormat, LeaveStartDate);

                if (LeaveEndDate == "01/01/1900")
                {
                    DateTime dtdate = DateTime.Now;
                    dtdate = Convert.ToDateTime(dtdate.ToShortDateString());
                    LeaveEndDate = dtdate.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());
                    LeaveEndDate = objcommon.DateConvertion(CurrentDateFormat, LeaveEndDate);
                }
                else
                {
                    LeaveEndDate = objcommon.DateConvertion(CurrentDateFormat, LeaveEndDate);
                }
            }

            // Nine values in procedure order. The employee filters sit between LevelRights and the
            // dates, so keep their relative order if the signature changes.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectLeaveApplicationDetails", EmpID, LevelRights, EmpCodeId, EmpFirstName, LeaveStartDate, LeaveEndDate, strSwipeCard, UserGroupName, parentLevelId);
            dboCommand.CommandTimeout = 0;
            ds_LeaveApplicationDetails = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LeaveApplicationDetails;
    }

    /// <summary>
    /// Fetches one leave application by its id into ds_LeaveApplication and returns that field.
    /// </summary>
    public DataSet SelectLeaveApplication(int LeaveApplication_Id)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectLeaveApplicationById", LeaveApplication_Id);
            dboCommand.CommandTimeout = 0;
            ds_LeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LeaveApplication;
    }

    /// <summary>
    /// Inserts a leave application from values the caller has already converted and validated. The
    /// date strings go to the procedure as given, with no session-format conversion.
    /// </summary>
    public DataSet InsertLeaveApplication(int EmployeeID, string Leave_ApplicationDate, int LeaveType_id, string Type, string Leave_FromDate, string Leave_ToDate,
        string Leave_SessionFrom, string Leave_SessionTo, decimal NumberOfDaysApplied, string Reason, int IsBorrow, string auEmpId, string YearSettings_Id, string strLeaveStatus, int SuccessiveYear, string Intervening, int iscalendar)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            // Seventeen values given by position. The borrow flag, year settings id, status,
            // successive-year flag, intervening value and calendar flag follow the core leave
            // fields in the procedure's order.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertLeaveApplication", EmployeeID, Leave_ApplicationDate, LeaveType_id, Type, Leave_FromDate, Leave_ToDate,
                Leave_SessionFrom, Leave_SessionTo, NumberOfDaysApplied, Reason, IsBorrow, auEmpId, YearSettings_Id, strLeaveStatus, SuccessiveYear, Intervening, iscalendar);
            dboCommand.CommandTimeout = 0;
            // Whatever result sets the insert procedure returns are handed back unchanged to the
            // caller.
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }

    /// <summary>
    /// Updates an existing application's core fields. Unlike the insert, it does not pass the
    /// borrow, year-settings, status or calendar values, and it returns nothing.
    /// </summary>
    public void EditLeaveApplication(int LeaveApplication_Id, int EmployeeID, string Leave_ApplicationDate, int LeaveType_id, string Type, string Leave_FromDate, string Leave_ToDate,
        string Leave_SessionFrom, string Leave_SessionTo, decimal NumberOfDaysApplied, string Reason)
    {
        try
        {

            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdateLeaveApplication", LeaveApplication_Id, EmployeeID, Leave_ApplicationDate, LeaveType_id, Type, Leave_FromDate, Leave_ToDate,
                Leave_SessionFrom, Leave_SessionTo, NumberOfDaysApplied, Reason);
            dboCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Deletes an application. The acting user's id (auEmpId) goes to the procedure alongside the
    /// application id.
    /// </summary>
    public void Delete_LeaveApplication(int LeaveApplication_Id, int auEmpId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_DeleteLeaveApplication", LeaveApplication_Id, auEmpId);
            dboCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Gets the remaining balance for a leave type within the given year settings. It runs the
    /// successive-year procedure, unlike GetRemainingNumberOfLeaves.
    /// </summary>
    public DataSet GetRemainingNumberOfLeavesForLeaveApplication(int Employee_Id, int LeaveType_id, int yearSettingsId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetRemainingNumberOfLeavesForSuccessiveYear", Employee_Id, LeaveType_id, yearSettingsId);
            dboCommand.CommandTimeout = 0;
            ds_RemainingNumberOfLeaves = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_RemainingNumberOfLeaves;
    }

    /// <summary>
    /// Records a compensation entry from worked times and an expiry date. EmployeeID is a string,
    /// while EmpAutoID is the numeric id passed last.
    /// </summary>
    public DataSet InsertCompensation(string EmployeeID, DateTime ApplicationDate, DateTime Fromdate, string status, string InTime, string OutTime, string WorkedHours,
        string DayWorked, DateTime ExpDate, decimal Quota, long EmpAutoID)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertCompensationEntry", EmployeeID, ApplicationDate, Fromdate, status, InTime, OutTime, WorkedHours,
                DayWorked, ExpDate, Quota, EmpAutoID);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }

    /// <summary>
    /// Selects compensation data using name, id, date, comp-off id and remarks, all passed through
    /// unchanged.
    /// </summary>
    public DataSet SelectCompensationData(String EmployeeName, String EmployeeId, String Date, int CompOffID, string Remarks)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectCompensation", EmployeeName, EmployeeId, Date, CompOffID, Remarks);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }
    /// <summary>
    /// Despite its name, this only runs Proc_TA_CompensationEntryByID with the id and returns
    /// whatever that procedure produces.
    /// </summary>
    public DataSet DeletedCompensationEntrybyID(int Compensation_ID)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CompensationEntryByID", Compensation_ID);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }
    /// <summary>
    /// Returns the result of Proc_TA_CheckCompOffMapped for one compensation id. Interpreting the
    /// result is left to the caller.
    /// </summary>
    public DataSet CheckCompensationMapped(int Compensation_ID)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckCompOffMapped", Compensation_ID);

            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }
    /// <summary>
    /// Fetches one compensation record by its comp-off id.
    /// </summary>
    public DataSet SelectCompensationDatabyid(int CompOffID)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectCompensationbyID", CompOffID);

            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }

    /// <summary>
    /// Lists compensation entries with each date converted on its own: a sentinel start date no
    /// longer stops the end date from being converted, and a sentinel end date is not replaced by
    /// today.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet CompensationListing(string EmployeeName, string EmployeeId, string Fromdate, string ToDate, string UserGroupName, int ParentLevelId, int EmpAutoID)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            cls_Common objcommon = new cls_Common();
            // Read before any date check, so this method touches HttpContext.Current on every
            // call, even when both dates are the sentinel.
            string CurrentDateFormat = Convert.ToString(System.Web.HttpContext.Current.Session["MDateFormat"]);

            if (Fromdate != "01/01/1900")
            {
                Fromdate = objcommon.DateConvertion(CurrentDateFormat, Fromdate);
            }
            if (ToDate != "01/01/1900")
            {

                ToDate = objcommon.DateConvertion(CurrentDateFormat, ToDate);
            }
            // A date equal to the sentinel is passed through as the raw string, so the procedure
            // receives either the sentinel or a converted date in each position.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CompensationListing", EmployeeName, EmployeeId, Fromdate, ToDate, UserGroupName, ParentLevelId, EmpAutoID);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }
    /// <summary>
    /// Loads the first-year leave quota for an employee. Note the argument order: year settings id
    /// first, then employee id.
    /// </summary>
    public DataSet LoadFirstYearLeaveQuota(int YearSettingsId,int EmployeeId)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_LoadFirstYearLeaveQuota", YearSettingsId, EmployeeId);

            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }


    /// <summary>
    /// Remaining balance without a year-settings filter. The result is stored in the same field the
    /// year-specific and encashment versions use.
    /// </summary>
    public DataSet GetRemainingNumberOfLeaves(int Employee_Id, int LeaveType_id)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetRemainingNumberOfLeaves", Employee_Id, LeaveType_id);
            dboCommand.CommandTimeout = 0;
            ds_RemainingNumberOfLeaves = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_RemainingNumberOfLeaves;
    }

    /// <summary>
    /// Remaining borrowable balance for an employee and leave type, returned in a fresh local
    /// DataSet.
    /// </summary>
    public DataSet GetRemainingNumberOfBorrowLeaves(int Employee_Id, int LeaveType_id)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetRemainingNumberOfBorrowLeaves", Employee_Id, LeaveType_id);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }

    /// <summary>
    /// Returns the procedure's rows describing any existing borrow for this employee and leave
    /// type. Reading them is up to the caller.
    /// </summary>
    public DataSet CheckBorrowExists(int Employee_Id, int LeaveType_id)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckBorrowExists", Employee_Id, LeaveType_id);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }

    /// <summary>
    /// Returns the CS count from Proc_TA_CheckLeaveApplication for an employee, date range and
    /// leave type. The caller decides what a non-zero count means.
    /// </summary>
    public int CheckLeaveApplication(int Employee_Id, string Leave_FromDate, string Leave_ToDate, int LeaveType)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckLeaveApplication", Employee_Id, Leave_FromDate, Leave_ToDate, LeaveType);
            dboCommand.CommandTimeout = 0;
            ds_CheckLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Needs at least one result set with one row. Row 0 of table 0 must exist, a DBNull CS
        // throws InvalidCastException, and a value above 32767 throws OverflowException from
        // Convert.ToInt16.
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        return count;
    }

    /// <summary>
    /// Same pattern as CheckLeaveApplication, but the sessions (the two halves of a day) are also
    /// sent, so half-day overlaps can be counted separately from whole days.
    /// </summary>
    public int CheckHalfDayLeave(int Employee_Id, string Leave_FromDate, string Leave_ToDate, string SessionFrom, string SessionTo) {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckHalfDayLeave", Employee_Id, Leave_FromDate, Leave_ToDate, SessionFrom, SessionTo);
            dboCommand.CommandTimeout = 0;
            ds_CheckLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Read outside the try, so a missing row or a DBNull value raises its exception directly
        // instead of going through the catch.
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        return count;


  }
    

    /// <summary>
    /// Counts through a holiday id rather than a date range, for restricted (optional) holidays.
    /// The result is read from the same CS column.
    /// </summary>
    public int CheckLeaveApplicationRestrictedHolidays(int Employee_Id, int HolidayId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckLeaveApplicationRestrictedHolidays", Employee_Id, HolidayId);
            dboCommand.CommandTimeout = 0;
            ds_CheckLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        return count;
    }

    /// <summary>
    /// Passes the application id (LID) first, so an edit can be checked against other applications
    /// in the same period.
    /// </summary>
    public int CheckLeaveApplicationUpdate(int LID, int Employee_Id, string Leave_FromDate, string Leave_ToDate)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckLeaveApplicationUpdate", LID, Employee_Id, Leave_FromDate, Leave_ToDate);
            dboCommand.CommandTimeout = 0;
            ds_CheckLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        return count;
    }

    /// <summary>
    /// Returns the procedure's maximum-days-by-policy data for one employee, with no leave-type
    /// filter.
    /// </summary>
    public DataSet GetMaxNoOfLeave_ByLeavePolicy(int Employee_Id)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetMaxDaysApplicableByLeavePolicy", Employee_Id);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }

    /// <summary>
    /// Restricted-holiday details for one employee, stored in ds_RestrictedHolidays, which is
    /// separate from the ds_RestrictedHoliday field used by GetRestrictedHoliday.
    /// </summary>
    public DataSet SelectRestrictedHolidayDetails(int Employee_Id)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectRestrictedHolidayDetails", Employee_Id);
            dboCommand.CommandTimeout = 0;
            ds_RestrictedHolidays = DBCon.ExecuteDataSet(dboCommand);
        }

        catch (Exception ex)
        {
            throw ex;
        }
        return ds_RestrictedHolidays;

    }
    /// <summary>
    /// Runs the same procedure as GetLeaveTypesOfEmployees but sends only the employee id, given
    /// here as a string, with no date range.
    /// </summary>
    public DataSet SelectLeavetypeByPloicy(string EmpId)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectLeaveTypesOfEmployees", EmpId);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }
    /// <summary>
    /// Leave types that take part in encashment, for the employee id given as a string.
    /// </summary>
    public DataSet SelectLeavetypeByEncashment(string EmpId)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectLeaveTypesForEncashment", EmpId);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }
    /// <summary>
    /// Encashment balance for one leave type. It overwrites the same ds_RemainingNumberOfLeaves
    /// field as the other remaining-leave lookups.
    /// </summary>
    public DataSet GetRemainingNumberOfLeave(string Employee_Id, int LeaveType_id)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetRemainingNumberOfLeavesforEncashment", Employee_Id, LeaveType_id);
            dboCommand.CommandTimeout = 0;
            ds_RemainingNumberOfLeaves = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_RemainingNumberOfLeaves;
    }
    /// <summary>
    /// Updates the year-closure balance after encashing NoDays of a leave type. A fractional double
    /// is passed straight through to the procedure.
    /// </summary>
    public void updateYearclosureEncashment(string EmpId, Double NoDays, int LeaveTypeId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdateYearClosureByEncashment", EmpId, NoDays, LeaveTypeId);
            dboCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Looks up leave on one date by swipe card number and returns only the first table.
    /// </summary>
    public DataTable CheckLeaveForDate(string SwipeCardNo, DateTime dtmDate)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckLeaveForGivenDate", SwipeCardNo, dtmDate);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Tables[0] requires the procedure to return at least one result set; otherwise this line
        // throws instead of returning an empty table.
        return dsLeaveApplication.Tables[0];
    }

    #endregion

    #region "FormLoad Methods Calling"

    /// <summary>
    /// Employee list for the leave screens. The list is filtered by level, user group, grade and
    /// parent id, which narrows who can be picked.
    /// </summary>
    public DataSet GetEmployeeForLeaveApplication(int EmpID, string levelId, string UserGroupName, string GradeLevel, int ParentId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectEmployee", EmpID, levelId, UserGroupName, GradeLevel, ParentId);
            dboCommand.CommandTimeout = 0;
            ds_EmployeeForLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_EmployeeForLeaveApplication;
    }

    /// <summary>
    /// Returns the NoOfSuccessiveDaysInYear value from the first row for a level. It throws if
    /// there is no row or the value is DBNull.
    /// </summary>
    public int GetSuccessiveDaysCount(int levelId)
    {
        int noOfDays = 0;
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectSuccessiveDates", levelId);
            dboCommand.CommandTimeout = 0;
            // Replaces ds_EmployeeForLeaveApplication, so the field no longer holds the employee
            // list that GetEmployeeForLeaveApplication stored there.
            ds_EmployeeForLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
            noOfDays = System.Convert.ToInt32(ds_EmployeeForLeaveApplication.Tables[0].Rows[0]["NoOfSuccessiveDaysInYear"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return noOfDays;
    }

    /// <summary>
    /// Leave types available to an employee within the given date range. The date strings are
    /// passed unconverted.
    /// </summary>
    public DataSet GetLeaveTypesOfEmployees(int EmployeeId, string LeaveFromDate, string LeaveToDate)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectLeaveTypesOfEmployees", EmployeeId, LeaveFromDate, LeaveToDate);
            dboCommand.CommandTimeout = 0;
            ds_LeaveTypesOfEmployees = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LeaveTypesOfEmployees;
    }

    /// <summary>
    /// Holiday lookup filtered by type, id, user group, level, year settings, parent and employee.
    /// All seven values go to the procedure by position.
    /// </summary>
    public DataSet GetRestrictedHoliday(string HolidayType, int HolidayId, string UserGroupName, int LevelId, int yearsettingsId, int parentId, int Employeeid)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectHoliday", HolidayType, HolidayId, UserGroupName, LevelId, yearsettingsId, parentId, Employeeid);
            dboCommand.CommandTimeout = 0;
            ds_RestrictedHoliday = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_RestrictedHoliday;
    }

    /// <summary>
    /// Maximum holiday allowance configured for a year setting.
    /// </summary>
    public DataSet GetMaximumNoOfHolidays(int YearSettingId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectMaximumNoOfHolidays", YearSettingId);
            dboCommand.CommandTimeout = 0;
            ds_MaximumNoOfHolidays = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_MaximumNoOfHolidays;
    }

    /// <summary>
    /// Holidays an employee has already taken for a leave type in a year setting. Callers can
    /// compare this with GetMaximumNoOfHolidays.
    /// </summary>
    public DataSet GetNumberOfHolidaysTaken(int EmpId, int leaveTypeId, int YearSettingId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetNumberOfHolidaysTaken", EmpId, leaveTypeId, YearSettingId);
            dboCommand.CommandTimeout = 0;
            ds_NumberOfHolidaysTaken = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_NumberOfHolidaysTaken;
    }

    /// <summary>
    /// Required-period data for an employee, leave type and date range, stored in its own field.
    /// </summary>
    public DataSet GetEmployeeRequiredPeriod(int EmpId, int leaveTypeId, string LeaveFromDate, string LeaveTODate)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetEmployeeRequiredPeriod", EmpId, leaveTypeId, LeaveFromDate, LeaveTODate);
            dboCommand.CommandTimeout = 0;
            ds_EmployeeRequiredPeriod = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_EmployeeRequiredPeriod;
    }

    /// <summary>
    /// Result of Proc_TA_CheckApplicableAfterDays for an employee, leave type and start date. It
    /// needs only the start date, not a range.
    /// </summary>
    public DataSet GetApplicableAfterDays(int EmpId, int leaveTypeId, string FromDate)
    {
        DataSet dsEmpRequiredPeriods = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckApplicableAfterDays", EmpId, leaveTypeId, FromDate);
            dboCommand.CommandTimeout = 0;
            dsEmpRequiredPeriods = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmpRequiredPeriods;

    }

   
    /// <summary>
    /// The procedure name has no Proc_TA_ prefix. It receives the range and year settings id in
    /// that order and returns its rows unchanged.
    /// </summary>
    public DataSet GetGivenDatesExistsYearsettings(string FromDate, string ToDate, int YearsettingsId)
    {
        DataSet dsDatesForYear = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("CheckApplicationDateExistsinYearsettings", FromDate, ToDate, YearsettingsId);
            dboCommand.CommandTimeout = 0;
            dsDatesForYear = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDatesForYear;
    }

    /// <summary>
    /// Checks the range against the employee's leave policy at the given level. FromDate and ToDate
    /// travel as strings.
    /// </summary>
    public DataSet GetLeavePolicyDatesExists(int EmpId, string FromDate, string ToDate, int levelId)
    {
        DataSet dsDatesForLeavePolicy = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckLeavePolicyDatesExists", EmpId, FromDate, ToDate, levelId);
            dboCommand.CommandTimeout = 0;
            dsDatesForLeavePolicy = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsDatesForLeavePolicy;
    }


    /// <summary>
    /// Employee details by numeric id, stored in ds_EmployeeDetails.
    /// </summary>
    public DataSet GetEmployeeDetails(int EmployeeId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectEmployeeDetails", EmployeeId);
            dboCommand.CommandTimeout = 0;
            ds_EmployeeDetails = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_EmployeeDetails;
    }

    /// <summary>
    /// Policy details for an employee and leave type. Unlike most lookups here, the dates are
    /// DateTime values, so no string format is involved.
    /// </summary>
    public DataSet GetLeavePolicyDetailsLeaveApplication(int EmployeeId, int LeaveTypeId, DateTime FromDate, DateTime ToDate)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectLeavePolicyDetailsLeaveApplication", EmployeeId, LeaveTypeId, FromDate, ToDate);
            dboCommand.CommandTimeout = 0;
            ds_LeavePolicyDetailsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LeavePolicyDetailsLeaveApplication;
    }

    /// <summary>
    /// Shift data around week-offs for the range. The Type string selects which variant the
    /// procedure returns.
    /// </summary>
    public DataSet GetShiftIdBeforeAfterWeekOff(int EmployeeId, DateTime FromDate, DateTime ToDate, string Type)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetShiftIdBeforeAfterWeekOff", EmployeeId, FromDate, ToDate, Type);
            dboCommand.CommandTimeout = 0;
            ds_ShiftIdBeforeAfterWeekOff = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_ShiftIdBeforeAfterWeekOff;
    }

    /// <summary>
    /// Shift data for the week-off on a single date, returned in a new local DataSet.
    /// </summary>
    public DataSet GetShiftIdForWeekOff(int EmployeeId, DateTime SearchDate)
    {
        DataSet dsEmpWeekOff = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetShiftIdForWeekOff", EmployeeId, SearchDate);
            dboCommand.CommandTimeout = 0;
            dsEmpWeekOff = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmpWeekOff;


    }

    /// <summary>
    /// The employee's group name, returned as a DataSet and not as a string.
    /// </summary>
    public DataSet GetEmployeeGroupName(int EmployeeId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectEmployeeGroupName", EmployeeId);
            dboCommand.CommandTimeout = 0;
            ds_EmployeeGroupName = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_EmployeeGroupName;
    }

    /// <summary>
    /// Number of spells (separate stretches) already taken for a leave type by the employee.
    /// </summary>
    public DataSet GetSpellCountByLeaveType(int Employee_Id, int leaveType_Id)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectSpellCountByLeaveType", Employee_Id, leaveType_Id);
            dboCommand.CommandTimeout = 0;
            ds_SpellCountByLeaveType = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_SpellCountByLeaveType;
    }

    /// <summary>
    /// Sanction record count for an employee, stored in ds_RecordsCountLeaveSanction.
    /// </summary>
    public DataSet GetRecordsCountLeaveSanction(int Employee_Id)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetRecordsCountLeaveSanction", Employee_Id);
            dboCommand.CommandTimeout = 0;
            ds_RecordsCountLeaveSanction = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_RecordsCountLeaveSanction;
    }

    /// <summary>
    /// Reporting-to record count, kept in a local DataSet rather than a field.
    /// </summary>
    public DataSet GetRecordsCountLeaveReportingTo(int Employee_Id)
    {
        DataSet ds_RecordsCountLeaveReportingTo = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetRecordsCountLeaveReportingTo", Employee_Id);
            dboCommand.CommandTimeout = 0;
            ds_RecordsCountLeaveReportingTo = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_RecordsCountLeaveReportingTo;
    }

    /// <summary>
    /// Reporting-to and sanction authority details for one leave application.
    /// </summary>
    public DataSet SelectReportingToSanctionAuthority(int LeaveApplication_ID)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectReportingToSanctionAuthority", LeaveApplication_ID);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsLeaveApplication;
    }

    /// <summary>
    /// The same lookup for a permission application. The procedure name has no Proc_TA_ prefix.
    /// </summary>
    public DataSet SelectReportingToSanctionAuthorityForPermission(int PermissionApplication_ID)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("SelectReportingToSanctionAuthorityForPermission", PermissionApplication_ID);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsLeaveApplication;
    }


    /// <summary>
    /// Returns only the first table of the application lookup. The DataSet stays in
    /// ds_LeaveApplicationByLeaveApplicationId until the next call that writes there.
    /// </summary>
    public DataTable GetLeaveApplicationByLeaveApplicationId(int LeaveApplication_Id)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetLeaveApplicationByLeaveApplicationId", LeaveApplication_Id);
            dboCommand.CommandTimeout = 0;
            ds_LeaveApplicationByLeaveApplicationId = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        // Throws if the procedure returns no result set, since Tables[0] is read without a count
        // check.
        return ds_LeaveApplicationByLeaveApplicationId.Tables[0];
    }

    /// <summary>
    /// Profile details by employee. The result is stored in
    /// ds_LeaveApplicationByLeaveApplicationId, the same field the application lookup uses.
    /// </summary>
    public DataSet GetMyProfileDetailsByEmployeeId(int Employee_Id)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_Ta_GettingMyProfileDetailsByID", Employee_Id);
            dboCommand.CommandTimeout = 0;
            ds_LeaveApplicationByLeaveApplicationId = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds_LeaveApplicationByLeaveApplicationId;
    }

    /// <summary>
    /// Profile details for sanction screens, filtered by swipe card, status and date strings. It
    /// returns only the first table.
    /// </summary>
    public DataTable GetMyProfileDetailsForSuperAdmin(string strSwipeCardNo, string Status, string From_Date, String To_Date)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_Ta_GetMyProfileDetailsForSanction", strSwipeCardNo, Status, From_Date, To_Date);
            dboCommand.CommandTimeout = 0;
            ds_LeaveSanctionDetailsForSuperAdmin = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception)
        {

            // Rethrows with a bare throw, unlike the other methods here, which use throw ex.
            throw;
        }
        return ds_LeaveSanctionDetailsForSuperAdmin.Tables[0];
    }

    /// <summary>
    /// Reporting-to and sanction authority looked up by employee id rather than by application.
    /// </summary>
    public DataSet GetReportingToSanctionAuthorityforID(int EmployeeID)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectReportingToSanctionAuthorityforID", EmployeeID);
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsLeaveApplication;
    }

    /// <summary>
    /// Records a sanction decision: status, commenter, remarks and the acting user's id.
    /// </summary>
    public void UpdateLeaveApplicationSanction(int LeaveApplication_Id, string Status, int commentsBy, string Remarks, int auEmpId)
    {
        try
        {

            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdateLeaveApplicationSanction", LeaveApplication_Id, Status, commentsBy, Remarks, auEmpId);

            dboCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Adjusts the year-closure balance after a sanction. ModeType and Year_ID tell the procedure
    /// how to apply NumberOfDays, which can be fractional.
    /// </summary>
    public void UpdateYearClosureByLeaveSanction(double NumberOfDays, int LeaveTypeId, int Employee_Id, string ModeType, int auEmpId, int Year_ID)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdateYearClosureByLeaveSanction", NumberOfDays, LeaveTypeId, Employee_Id, ModeType, auEmpId, Year_ID);

            dboCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Sanction list for administrators with many filters. It returns only the first table of the
    /// result.
    /// </summary>
    public DataTable GetLeaveSanctionDetailsForSuperAdmin(int EmpID, string LevelId, string Status, string From_Date, String To_Date, string strSwipeCardNo,
        string strEmployeeName, string strEmployeeCodeId, string UserGroupName, int ParentId, int EmpCategory, int EmpType)
    {
        try
        {
            // The literal 0 fills the sixth procedure parameter, between To_Date and the swipe
            // card number. Leave it in place, or every following value shifts by one position.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetLeaveSanctionDetailsForSuperAdmin", EmpID, LevelId, Status, From_Date, To_Date,
                0, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, UserGroupName, ParentId, EmpCategory, EmpType);
            dboCommand.CommandTimeout = 0;
            ds_LeaveSanctionDetailsForSuperAdmin = DBCon.ExecuteDataSet(dboCommand);
        }

        catch (Exception ex)
        {
            throw ex;
        }
        return ds_LeaveSanctionDetailsForSuperAdmin.Tables[0];
    }

    /// <summary>
    /// Same filters as the super-admin version but with DateTime dates. It stores its result in
    /// ds_LeaveSanctionDetails.
    /// </summary>
    public DataTable GetLeaveSanctionDetails(int Employee_Id, string LevelId, string Status, DateTime From_Date, DateTime To_Date, string strSwipeCardNo,
        string strEmployeeName, string strEmployeeCodeId, string UserGroupName, int ParentId, int EmpCategory, int EmpType)
    {
        try
        {
            // The sixth position is again the fixed 0, so the parameter layout matches the
            // super-admin procedure.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetLeaveSanctionDetails", Employee_Id, LevelId, Status, From_Date, To_Date, 0,
                strSwipeCardNo, strEmployeeName, strEmployeeCodeId, UserGroupName, ParentId, EmpCategory, EmpType);
            dboCommand.CommandTimeout = 0;
            ds_LeaveSanctionDetails = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds_LeaveSanctionDetails.Tables[0];
    }

    /// <summary>
    /// Email templates of one script type, from the first table of the result.
    /// </summary>
    public DataTable GetEmailScripts(string ScriptType)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetEmailScripts", ScriptType);
            dboCommand.CommandTimeout = 0;
            ds_EmailScripts = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds_EmailScripts.Tables[0];
    }

    /// <summary>
    /// Loss-of-pay balance data for an employee, leave type, range and year setting.
    /// </summary>
    public DataSet GetRemainingNoOfLOP(int Employee_Id, int LeaveType_Id, string LeaveFromDate, string LeaveToDate, int YearSettingId)
    {
        DataSet dsRemainingNoOfLOP = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetRemainingNoOfLOP", Employee_Id, LeaveType_Id, LeaveFromDate,
                LeaveToDate, YearSettingId);
            dboCommand.CommandTimeout = 0;
            dsRemainingNoOfLOP = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsRemainingNoOfLOP;
    }

    /// <summary>
    /// Loss-of-pay leave-type details within a date range.
    /// </summary>
    public DataSet GetLOPLeaveTypeDetails(int EmployeeId, string LeaveFromDate, string LeaveToDate)
    {
        DataSet dsLOPLeaveTypeDetails = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetLOPLeaveTypeDetails", EmployeeId, LeaveFromDate, LeaveToDate);
            dboCommand.CommandTimeout = 0;
            dsLOPLeaveTypeDetails = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLOPLeaveTypeDetails;
    }

    /// <summary>
    /// Comp-off days for an employee in a year setting, relative to the date string given.
    /// </summary>
    public DataSet GetCompOffDays(int EmployeeId, int YearSettingId, string strDate)
    {
        DataSet dsCompOffDays = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetCompOffDays", EmployeeId, YearSettingId, strDate);
            dboCommand.CommandTimeout = 0;
            dsCompOffDays = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsCompOffDays;
    }

    /// <summary>
    /// Returns the PermissionCount value from the first row for the range and employee.
    /// Convert.ToInt32 takes larger counts than the Int16 checks above.
    /// </summary>
    public int CheckLeaveWithPermission(string LeaveFromDate, string LeaveToDate, int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckLeaveWithPermission", LeaveFromDate, LeaveToDate, EmployeeId);
            dboCommand.CommandTimeout = 0;
            ds = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Also stores the value in the shared count field before returning it.
        count = Convert.ToInt32(ds.Tables[0].Rows[0]["PermissionCount"]);
        return count;

    }

    /// <summary>
    /// Returns the raw DataSet rather than a count, so the caller interprets the before/after
    /// permission rows for the given leave type.
    /// </summary>
    public DataSet CheckLeaveBeforeAfterWithPermission(string LeaveFromDate, string LeaveToDate, string LeaveType, int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckLeaveBeforeAfterWithPermission", LeaveFromDate, LeaveToDate, LeaveType, EmployeeId);
            dboCommand.CommandTimeout = 0;
            ds = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// BorrowCount is read inside the try here, so its conversion errors go through the catch and
    /// are rethrown.
    /// </summary>
    public int CheckBorrowLeaveExists(string LeaveFromDate, string LeaveToDate, int LeaveTypeId, int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckBorrowLeaveExists", LeaveFromDate, LeaveToDate, LeaveTypeId, EmployeeId);
            dboCommand.CommandTimeout = 0;
            ds = DBCon.ExecuteDataSet(dboCommand);

            // Row 0 of table 0 must exist. The value also goes into the shared count field.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["BorrowCount"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    /// <summary>
    /// Counts existing leave (the LeaveCount column) in the range for a leave type, to check before
    /// a borrow.
    /// </summary>
    public int CheckLeaveExistsBeforeBorrow(string LeaveFromDate, string LeaveToDate, int LeaveTypeId, int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_CheckLeaveExistsBeforeBorrow", LeaveFromDate, LeaveToDate, LeaveTypeId, EmployeeId);
            dboCommand.CommandTimeout = 0;
            ds = DBCon.ExecuteDataSet(dboCommand);

            count = Convert.ToInt32(ds.Tables[0].Rows[0]["LeaveCount"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    /// <summary>
    /// Sets the processed-data flag for an employee over a date range. It runs a non-query, so the
    /// procedure returns nothing to the caller.
    /// </summary>
    public void UpdateProcessedDataFlag(int EmployeeId, string FromDate, string ToDate, int ProcessFlag)
    {

        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdateProcessedDataFlag", EmployeeId, FromDate, ToDate, ProcessFlag);
            dboCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dboCommand);

        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// Despite its name, it still passes EmployeeId. The difference is the procedure it runs, the
    /// after-deletion variant of the flag update.
    /// </summary>
    public void UpdateProcessedDataFlagWithOutEmployeeID(int EmployeeId, string FromDate, string ToDate, int ProcessFlag)
    {

        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdateProcessedDataFlagAfterDeletion", EmployeeId, FromDate, ToDate, ProcessFlag);
            dboCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dboCommand);

        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    #endregion


    /// <summary>
    /// Conversation history of a leave application.
    /// </summary>
    public DataSet GetLeaveConversation(int leaveApplicationId)
    {
        DataSet dsLeaveApplication = new DataSet();
        try
        {
            // Uses the ExecuteDataSet overload that takes a procedure name and values directly, so
            // no CommandTimeout is set and the provider's default applies.
            dsLeaveApplication = DBCon.ExecuteDataSet("Proc_TA_GetLeaveConversation", leaveApplicationId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveApplication;
    }


    /// <summary>
    /// Replaces DBCon for every later call on this instance. The constructor uses it for the
    /// decrypted connection string, and callers can switch connections the same way.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory fact = DBCon.DbProviderFactory;
        // Always builds a SQL Server SqlDatabase, whatever provider the DBConnection configuration
        // entry names.
        DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }

    /// <summary>
    /// Level data for one employee.
    /// </summary>
    public DataSet GetEmployeeLevel(int EmployeeId)
    {
        DataSet dsEmployeeLevel = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_SelectEmployeeLevel", EmployeeId);
            dboCommand.CommandTimeout = 0;
            dsEmployeeLevel = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmployeeLevel;
    }


    /// <summary>
    /// Reporting-to and sanction authority for an employee, from a procedure without the Proc_TA_
    /// prefix.
    /// </summary>
    public DataSet ReportingToAndSanctionAuthority(int EmployeeId)
    {
        DataSet dsReportAndSanction = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("ReportingToAndSanctionAuthority", EmployeeId);
            dboCommand.CommandTimeout = 0;
            dsReportAndSanction = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsReportAndSanction;
    }

    public void ShowAlert(String message)
    {
        // Backslashes are doubled before quotes are escaped. Reversing the order would double the
        // backslash that the quote escape adds, so it\'s would turn into it\\'s and end the
        // JavaScript string early.
        string cleanMessage = message.Replace("\\", "\\\\");
        // Each single quote gets a backslash so the message cannot close the alert('...') literal
        // built below. For example, it's becomes it\'s.
        cleanMessage = cleanMessage.Replace("'", "\\'");
        string script = "<script language='javascript' type='text/javascript'>alert('" + cleanMessage + "');</script>";
        // The current handler is cast with as, so a non-page handler gives null rather than an
        // exception.
        Page page = HttpContext.Current.CurrentHandler as Page;

        if (page != null && !page.ClientScript.IsClientScriptBlockRegistered("alert"))
        {
        }
    }
    /// <summary>
    /// Returns the employee's name as a string, taken from the first column of the first row the
    /// procedure returns.
    /// </summary>
    public string GetEmployeeName(int EmployeeID)
    {
        string strEmployee_Name=string.Empty;
        try
        {
             // Convert.ToString turns both a null result (no rows) and DBNull into an empty
             // string, so callers get an empty name instead of an exception.
             strEmployee_Name = Convert.ToString(DBCon.ExecuteScalar("Proc_TA_GetEmployeeName", EmployeeID));
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return strEmployee_Name;
    }

    /// <summary>
    /// Stores an outgoing email (sender, recipients, cc, subject, body, attachment and its source)
    /// for one leave application.
    /// </summary>
    public void InsertLeaveApplicationDetailsInEmailTrigger(int leaveApplicationid, string fromEmailid, string toEmailid, string ccMailid, string subjects,
        string Bodycontent, string attachment, string AraisedFrom)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertLeaveApplicationDetailsInEmailTrigger", leaveApplicationid, fromEmailid, toEmailid,
                ccMailid, subjects, Bodycontent, attachment, AraisedFrom);
            dboCommand.CommandTimeout = 0;
            DBCon.ExecuteNonQuery(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Approval authority rows for an applicant. It returns an empty DataTable when the procedure
    /// produces no result set.
    /// </summary>
    public DataTable GetApprovalAuthorityIds(int Applicant_Id)
    {
        DataSet dsLeaveAppDetails = new DataSet();
        DataTable dtLeaveAppDetails = new DataTable();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_GetApprovalAuthority", Applicant_Id);
            dboCommand.CommandTimeout = 0;
            dsLeaveAppDetails = DBCon.ExecuteDataSet(dboCommand);
            // Guards against a missing result set, unlike the Tables[0] reads elsewhere in this
            // class.
            if (dsLeaveAppDetails.Tables.Count > 0)
            {
                dtLeaveAppDetails = dsLeaveAppDetails.Tables[0];
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dtLeaveAppDetails;
    }

    /// <summary>
    /// Runs a procedure that takes no parameters and returns its first table.
    /// </summary>
    public DataTable GetWhiteListData()
    {
        DataSet dsData = new DataSet();
        try
        {
            // An empty value array passes no parameter values to the procedure.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_Ta_ReplacingSMSContent", new object[0]);
            dboCommand.CommandTimeout = 0;
            dsData = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsData.Tables[0];
    }

    /// <summary>
    /// Appends or updates conversation data for an application. No CommandTimeout is set, so the
    /// default timeout applies.
    /// </summary>
    public void UpdateLeaveApplicationConversation(int leaveApplicationId, string status, int commentsBy, string remarks, int empAutoId)
    {
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdateLeaveApplicationConversation", leaveApplicationId, status, commentsBy, remarks, empAutoId);
            DBCon.ExecuteNonQuery(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Totals of leave availed by an employee. The id is passed as a long.
    /// </summary>
    public DataSet GetTotalLeavesAvailedDetails_Employee(long EmployeeId)
    {
        DataSet dsData = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("TotalLeavesAvailedDetails_Employee", EmployeeId);
            dboCommand.CommandTimeout = 0;
            dsData = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsData;
    }

    /// <summary>
    /// Day values from the employee's earlier leave applications.
    /// </summary>
    public DataSet GetPreviousLeaveApplicationDaysValues(long EmployeeId)
    {
        DataSet dsData = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("GetPreviousLeaveApplicationDaysValues", EmployeeId);
            dboCommand.CommandTimeout = 0;
            dsData = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsData;
    }

    /// <summary>
    /// Sends the whole leave import payload as one string, together with the importing user's id
    /// and user group.
    /// </summary>
    public DataSet ImportLeaveApplication(string LeaveData,long empid,string usergroup)
    {

        DataSet ds = new DataSet();
        try
        {
            DbCommand dbCommand = DBCon.GetStoredProcCommand("Proc_Ta_ImportLeaveData",LeaveData,empid,usergroup);
            dbCommand.CommandTimeout = 0;
            // LoadDataSet loads the first result set into a table named dtLeave, so callers can
            // read it by that name rather than by index.
            DBCon.LoadDataSet(dbCommand, ds, "dtLeave");
            
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;

    }

    /// <summary>
    /// Records an uploaded file against an application. Type selects the mode, since
    /// EditLeaveApplication_FileUpload runs the same procedure.
    /// </summary>
    public DataSet InsertLeaveApplication_FileUpload(string FileName, string FilePath, int Emp_Id, int LeaveApplication_Id, string Type)
    {
        DataSet DSApplication = new DataSet();
        try
        {
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_Tbl_LeaveApplication_FileUpload", FileName, FilePath, Emp_Id, LeaveApplication_Id, Type);
            dboCommand.CommandTimeout = 0;
            DSApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return DSApplication;
    }

    /// <summary>
    /// Fetches the leave application id the procedure returns, with no parameters.
    /// </summary>
    public DataSet GetLeaveApplication_Id()
    {

        DataSet dsLeaveApplication_Id = new DataSet();
        try
        {

            // Built as a text command, not a stored-procedure command. SQL Server runs a procedure
            // name that stands alone as the first statement of a batch.
            DbCommand dboCommand = DBCon.GetSqlStringCommand("Pro_GetLeaveApplicationId");
            dboCommand.CommandTimeout = 0;
            dsLeaveApplication_Id = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsLeaveApplication_Id;
    }

    /// <summary>
    /// Runs the upload procedure with nulls for file name, path and employee id, passing only the
    /// application id and Type.
    /// </summary>
    public DataSet EditLeaveApplication_FileUpload(int LeaveApplication_Id, string Type)
    {
        DataSet DSEditApplication = new DataSet();
        try
        {
            // The nulls keep the five positions in line with the upload call, so
            // LeaveApplication_Id and Type reach the same parameters.
            DbCommand dboCommand = DBCon.GetStoredProcCommand("Proc_TA_Tbl_LeaveApplication_FileUpload", null, null, null, LeaveApplication_Id, Type);
            dboCommand.CommandTimeout = 0;
            DSEditApplication = DBCon.ExecuteDataSet(dboCommand);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return DSEditApplication;
    }

}
