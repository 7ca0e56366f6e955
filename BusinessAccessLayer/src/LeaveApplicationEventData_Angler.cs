/*
 * Runs the stored procedures behind leave applications, leave balances, holidays, sanction steps
 * and mail records, and returns what they yield as a DataSet, DataTable, scalar or nothing. Most
 * public methods pass their arguments by position to one named procedure through the Enterprise
 * Library Database held in DBCon. The constructor first builds DBCon from the "DBConnection"
 * configuration entry. When a non-empty decrypted connection string is available, it replaces
 * DBCon through ResetDatabaseConnection, so later calls use that database. Many methods store
 * their result in a shared DataSet field before returning it, and the count-returning checks also
 * write the count field, so those fields reflect only the latest call. ShowAlert is the one member
 * that works with the current web page rather than the database.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.ComponentModel;
using System.Web;
using System.Web.UI;

// BusinessAccessLayer

public class LeaveApplicationEventData_Angler
{
    /// <summary>
    /// Created from the "DBConnection" entry when the instance is built. The constructor may swap
    /// it for a SqlDatabase, so every query method reads this field at call time rather than
    /// holding its own copy.
    /// </summary>
    private Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Each of these DataSet fields holds the result of the last method that assigned it. Several
    /// are shared by more than one method (ds_LeaveApplication, ds_CheckLeaveApplication,
    /// ds_EmployeeForLeaveApplication, ds_RemainingNumberOfLeaves), so a later call on the same
    /// instance reassigns the field, while the DataSet already returned to a caller stays as it
    /// was.
    /// </summary>
    private DataSet ds_LeaveApplicationDetails = new DataSet();
    private DataSet ds_LeaveApplication = new DataSet();
    private DataSet ds_RemainingNumberOfLeaves = new DataSet();
    private DataSet ds_CheckLeaveApplication = new DataSet();
    private DataSet ds_RestrictedHolidays = new DataSet();
    private DataSet ds_EmployeeForLeaveApplication = new DataSet();
    private DataSet ds_LeaveTypesOfEmployees = new DataSet();
    private DataSet ds_RestrictedHoliday = new DataSet();
    private DataSet ds_MaximumNoOfHolidays = new DataSet();
    private DataSet ds_NumberOfHolidaysTaken = new DataSet();
    private DataSet ds_EmployeeRequiredPeriod = new DataSet();
    private DataSet ds_EmployeeDetails = new DataSet();
    private DataSet ds_LeavePolicyDetailsLeaveApplication = new DataSet();
    private DataSet ds_ShiftIdBeforeAfterWeekOff = new DataSet();
    private DataSet ds_EmployeeGroupName = new DataSet();
    private DataSet ds_SpellCountByLeaveType = new DataSet();
    private DataSet ds_RecordsCountLeaveSanction = new DataSet();
    private DataSet ds_LeaveApplicationByLeaveApplicationId = new DataSet();
    private DataSet ds_LeaveSanctionDetailsForSuperAdmin = new DataSet();
    private DataSet ds_LeaveSanctionDetails = new DataSet();
    private DataSet ds_EmailScripts = new DataSet();
    /// <summary>
    /// Last value written by a count-returning check such as CheckLeaveApplication,
    /// CheckLeaveWithPermission or CheckBorrowLeaveExists; each of those methods also returns the
    /// value directly.
    /// </summary>
    private int count;
    public LeaveApplicationEventData_Angler() {
        string strDecryptedString=string.Empty;
        // Runs after the field initializers, so DBCon already points at the configured database.
        // The decrypted string is fetched on every construction, so each new instance decides its
        // database independently.
        strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
        if (strDecryptedString != string.Empty)
        {
            ResetDatabaseConnection(strDecryptedString);
        }
    }

    // Call Database Connection
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        //------Get Connection String and Provider type ------//
        DbProviderFactory dbFactoryProvider = DBCon.DbProviderFactory;
        // Replaces the database object outright with a SQL Server database built from the given
        // string. Every call made after this point on this instance uses the new connection
        // string, whatever provider the configured entry used.
        DBCon = new SqlDatabase(strDecryptedString);
    }

    // Get Employee Level
    public DataSet GetEmployeeLevel(int EmployeeId)
    {
        DataSet ds_EmployeeLevelDetails = new DataSet();
        // Passes the employee id as the only value to Proc_TA_SelectEmployeeLevel. There is no
        // try/catch here, so a database error reaches the caller as thrown.
        ds_EmployeeLevelDetails = this.DBCon.ExecuteDataSet("Proc_TA_SelectEmployeeLevel", new object[] { EmployeeId });
        return ds_EmployeeLevelDetails;
    }

    // Reporting To And Sanction Authority
    public DataSet ReportingToAndSanctionAuthority(int EmployeeId)
    {
        DataSet ReportingToAndSanctionAuthority = new DataSet();
        try
        {
			// This procedure name has no Proc_TA_ prefix, so it is looked up under exactly this
			// name. The employee id is the only value sent.
			ReportingToAndSanctionAuthority = this.DBCon.ExecuteDataSet("ReportingToAndSanctionAuthority", new object[] { EmployeeId });
        }
        catch (Exception exp)
        {
            // Rethrows the caught exception so the caller sees the database failure. Nothing is
            // logged or wrapped; the same pattern repeats in most methods below.
            throw exp;
        }
        return ReportingToAndSanctionAuthority;
    }

    // Show Message

    public void ShowAlert(string message)
    {
        // Backslashes are doubled before quotes are escaped. Reversing the order would double the
        // backslash added for each quote. For example, C:\a it's becomes C:\\a it\'s, which stays
        // intact inside the single-quoted JavaScript string built next.
        string cleanMessage = message.Replace(@"\", @"\\");
        cleanMessage = cleanMessage.Replace("'", "\\'");
        string script = "<script language='javascript' type='text/javascript'>alert('" + cleanMessage + "');</script>";
        // Needs a current HTTP request. When the current handler is not a Page, the cast yields
        // null and no alert is registered.
        Page page = HttpContext.Current.CurrentHandler as Page;
        // Because the key is always "alert", only the first ShowAlert in a page request is
        // registered; later messages in the same request are dropped rather than combined.
        if (page != null && !page.ClientScript.IsClientScriptBlockRegistered("alert"))
        {
            // Registers the script block under the page's own type, so the same key used from
            // another type would not be treated as a duplicate.
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "alert", script);
        }
    }


    /// <summary>
    /// Stores the mail fields for a leave application: id, sender, recipients, CC list, subject,
    /// body, attachment and origin label. Values are matched to the procedure's parameters by
    /// position, so this argument order must follow the procedure's declaration.
    /// </summary>
    public void InsertLeaveApplicationDetailsInEmailTrigger(int leaveApplicationid, string fromEmailid, string toEmailid, string ccMailid, string subjects,
       string Bodycontent, String attachment, string AraisedFrom)
    {
        try
        {
            // GetStoredProcCommand discovers the procedure's parameters and fills them with these
            // values in order. Adding or reordering a procedure parameter needs the same change
            // here.
            DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_InsertLeaveApplicationDetailsInEmailTrigger", leaveApplicationid,
                fromEmailid, toEmailid, ccMailid, subjects, Bodycontent, attachment, AraisedFrom);
            // Executes as a single non-query call outside any transaction started by this class;
            // no result or row count is returned to the caller.
            this.DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // Get Leave Private Notes

    public DataSet GetLeavePrivateNotes(int leaveApplicationId)
    {
        DataSet dsLeavePrivateNotes = new DataSet();
        try
        {
            // The single id goes through the params overload, which builds the same one-element
            // value array that other methods write out as new object[].
            dsLeavePrivateNotes = this.DBCon.ExecuteDataSet("Proc_TA_GetLeavePrivateNotes", leaveApplicationId);
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return dsLeavePrivateNotes;
    }

    // Get Leave Conversation

    public DataSet GetLeaveConversation(int leaveApplicationId)
    {
        DataSet dsLeaveConversation = new DataSet();
        try
        {
            // Uses its own fresh local DataSet, like GetLeavePrivateNotes, so neither method
            // touches a shared field.
            dsLeaveConversation = this.DBCon.ExecuteDataSet("Proc_TA_GetLeaveConversation", leaveApplicationId);
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return dsLeaveConversation;
    }

    // Get Employee Name

    public string GetEmployeeName(int EmployeeID)
    {
        string empName = string.Empty;
        try
        {
            // Convert.ToString turns both a null scalar (no rows) and DBNull into an empty string,
            // so an unknown employee id yields "" rather than an exception.
            empName = Convert.ToString(this.DBCon.ExecuteScalar("Proc_TA_GetEmployeeName", new object[] { EmployeeID }));
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return empName;
    }

    // Get Approval Authority Ids

    public DataTable GetApprovalAuthorityIds(int Applicant_Id)
    {
        DataSet dsGetApprovalAuthorityIds = new DataSet();
        DataTable dtGetApprovalAuthorityIds = new DataTable();
        try
        {
            // Only the applicant id is sent; the procedure's result is inspected below before
            // anything is returned.
            dsGetApprovalAuthorityIds = DBCon.ExecuteDataSet("Proc_TA_GetApprovalAuthority",
                new object[] { Applicant_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // When the procedure returns no result set, the caller receives the empty DataTable
        // created above instead of null. Only the first result set is ever exposed.
        if (dsGetApprovalAuthorityIds.Tables.Count > 0)
        {
            dtGetApprovalAuthorityIds = dsGetApprovalAuthorityIds.Tables[0];
        }
        return dtGetApprovalAuthorityIds;
    }

    // Get Leave Application leave taken in month.
    public DataTable LoadEmployeeLeaveAvailedinMonth(int LeaveApplicationId)
    {
        try
        {
            // Overwrites ds_LeaveApplication, the field also assigned by SelectLeaveApplication,
            // InsertLeaveApplication, SelectLeaveApplicationWithCancellation,
            // InsertLeaveApplicationByAdmin and LoadEmployeeLeaveAvailed.
            ds_LeaveApplication = DBCon.ExecuteDataSet("Proc_TA_LeaveAvailedinMonth", new object[] { LeaveApplicationId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // Indexes Tables[0] without a count check, so a procedure that returns no result set
        // raises IndexOutOfRangeException here.
        return ds_LeaveApplication.Tables[0];
    }

    // Get Leave Application details 
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLeaveApplicationDetails(int Employee_Id, string GradeLevel, string LevelRights, string LeaveStartDate, string LeaveEndDate, string UserGroupName, int parentLevelId)
    {
        // The literal 01/01/1900 is the caller's marker for no date. When the start date carries
        // it, both dates go to the procedure exactly as supplied, even if the end date is a real
        // date in the user's format.
        if (LeaveStartDate != "01/01/1900")
        {
            cls_Common objCommon = new cls_Common();
            // Convert.ToString gives an empty string when MDateFormat is missing from the session.
            // The today branch below calls ToString on the same session value, so that branch
            // needs the key present.
            String mDateFormat = System.Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
            LeaveStartDate = objCommon.DateConvertion(mDateFormat, LeaveStartDate);

            if (LeaveEndDate == "01/01/1900")
            {
                DateTime toDate = DateTime.Now;
                // Cuts the time of day from DateTime.Now by formatting with ToShortDateString and
                // parsing back under the current culture. The end date therefore becomes today at
                // midnight.
                toDate = Convert.ToDateTime(toDate.ToShortDateString());
                // Today is first written in the session's own format, so DateConvertion receives
                // it in the same form as a user-entered end date. With a format such as
                // dd/MM/yyyy, day, month and year appear in that order before conversion.
                LeaveEndDate = toDate.ToString(HttpContext.Current.Session["MDateFormat"].ToString());
                LeaveEndDate = objCommon.DateConvertion(mDateFormat, LeaveEndDate);
            }
            else
            {
                LeaveEndDate = objCommon.DateConvertion(mDateFormat, LeaveEndDate);
            }
        }
        try
        {
            // The seven values follow the procedure's parameter order. Start and end are either
            // both converted or both passed as supplied, depending on the start-date check. The
            // result also replaces ds_LeaveApplicationDetails, which the super-admin variant
            // shares.
            ds_LeaveApplicationDetails = this.DBCon.ExecuteDataSet("Proc_TA_SelectLeaveApplicationDetailsByEmpId",
                new object[] { Employee_Id, GradeLevel, LevelRights, LeaveStartDate, LeaveEndDate, UserGroupName, parentLevelId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveApplicationDetails;
    }

    // SelectLeaveApplicationDetails for super admin
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet SelectLeaveApplicationDetailsSuperAdmin(string LevelRights, string EmpCodeId, string EmpFirstName, string LeaveStartDate,
    string LeaveEndDate, string strSwipeCard, string UserGroupName, int parentLevelId)
    {
        // Applies the same 01/01/1900 handling as SelectLeaveApplicationDetails, including today
        // as the default end date. A change to one should be mirrored in the other so both lists
        // filter dates alike. This variant is marked as a non-default select method for
        // data-source controls.
        if (LeaveStartDate != "01/01/1900")
        {
            cls_Common objCommon = new cls_Common();
            String mDateFormat = System.Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
            LeaveStartDate = objCommon.DateConvertion(mDateFormat, LeaveStartDate);

            if (LeaveEndDate == "01/01/1900")
            {
                DateTime toDate = DateTime.Now;
                toDate = Convert.ToDateTime(toDate.ToShortDateString());
                LeaveEndDate = toDate.ToString(HttpContext.Current.Session["MDateFormat"].ToString());
                LeaveEndDate = objCommon.DateConvertion(mDateFormat, LeaveEndDate);
            }
            else
            {
                LeaveEndDate = objCommon.DateConvertion(mDateFormat, LeaveEndDate);
            }
        }
        try
        {
            // Filters by employee code, first name and swipe card instead of one employee id, and
            // calls a different procedure. The eight values must stay in this order.
            ds_LeaveApplicationDetails = this.DBCon.ExecuteDataSet("Proc_TA_SelectLeaveApplicationDetails",
                new object[] { LevelRights, EmpCodeId, EmpFirstName, LeaveStartDate, LeaveEndDate, strSwipeCard, UserGroupName, parentLevelId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveApplicationDetails;
    }

    // Get Previous Leave Details
    public DataSet GetPreviousLeaveDetails(int iEmployeeId, string strEmployeeCode, string strType)
    {
        DataSet ds = new DataSet();
        try
        {
            // Identifies the employee by both id and code plus a type string. All three are
            // forwarded as given, with no validation or defaulting here.
            ds = DBCon.ExecuteDataSet("Proc_TA_GetPreviousLeaveDetails",
                new object[] { iEmployeeId, strEmployeeCode, strType });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds;
    }

    //Get Leave Summary
    public double GetLeaveSummary(DateTime dtFromdate, DateTime dtToDate, int EmployeeID)
    {
        double Result = 0;
        try
        {
            Result = Convert.ToDouble(DBCon.ExecuteScalar("Proc_TA_GetLeaveSummary", dtFromdate, dtToDate, EmployeeID));
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return Result;
    }

    // Leave Policy Dates
    public DataSet GetLeavePolicyDatesExists_Angler(int EmpId, string FromDate, string ToDate)
    {
        DataSet ds_ApplicationDatesExists = new DataSet();
        try
        {
            // Dates are passed as strings in whatever form the caller supplies.
            // GetLeavePolicyDatesExists differs: it also sends a level id and calls a different
            // procedure.
            ds_ApplicationDatesExists = DBCon.ExecuteDataSet("Proc_TA_CheckLeavePolicyDatesExists_Angler", new object[] { EmpId, FromDate, ToDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_ApplicationDatesExists;
    }

    // Get Saturday Work Hrs for LA Service
    public DataSet dsGetSaturdayWorkHrs(int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Uses a fresh local DataSet per call, so its result is never shared with other
            // methods.
            ds = DBCon.ExecuteDataSet("Proc_TA_GetSaturday_WorkHrs", new object[] { EmployeeId });
        }
        catch (Exception Exp)
        {
            throw Exp;
        }
        return ds;
    }

    // GetMaxDaysPerMonth
    public string GetMaxDaysPerMonth(int EmployeeID, int LeaveTypeID, string LeaveFromDate, bool isAccumulated, int LeaveApplicationId)
    {
        string result = string.Empty;
        try
        {
            // The boolean and the application id follow the from-date string by position. The
            // scalar comes back as a string, so a null or DBNull result becomes an empty string
            // and callers must parse any number themselves.
            result = Convert.ToString(DBCon.ExecuteScalar("Proc_TA_SelectMaxDayMonth", new object[] { EmployeeID, LeaveTypeID, LeaveFromDate, isAccumulated, LeaveApplicationId }));
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return result;
    }

    // GetLeave Taken In monthwise 
    public float GetLeaveTakenInMonth(string EmployeeId, string leaveTypeId, string dtFromDate, string dtTodate, int LeaveApplicationId)
    {
        float numberOfdays = 0;
        // The command is built before the try block, so a failure while discovering the
        // procedure's parameters propagates without passing through the catch; for the caller the
        // exception is the same.
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_GetLeaveTakenInMonth", new object[] { EmployeeId, leaveTypeId, dtFromDate, dtTodate, LeaveApplicationId });
        try
        {
            // Convert.ToSingle returns 0 for a null scalar and throws on DBNull. Because the
            // result is a float, fractional counts such as 0.5 are kept.
            numberOfdays = Convert.ToSingle(DBCon.ExecuteScalar(DBCmd));
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return numberOfdays;
    }

    // Get Leave Application for editing
    public DataSet SelectLeaveApplication(Int32 LeaveApplication_Id)
    {
        try
        {
            // Calls the same procedure as GetLeaveApplicationByLeaveApplicationId, but returns the
            // whole DataSet and caches it in ds_LeaveApplication rather than
            // ds_LeaveApplicationByLeaveApplicationId.
            ds_LeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_GetLeaveApplicationByLeaveApplicationId_Angler", new object[] { LeaveApplication_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveApplication;
    }

    // Holiday for mobile recursion
    public DataSet HolidayRecursion(DateTime date)
    {
        DataSet dsDate = new DataSet();
        try
        {
            // The date is sent as a DateTime and the result is returned from inside the try. The
            // bare throw in the catch rethrows the original exception object.
            dsDate = this.DBCon.ExecuteDataSet("Proc_TA_HolidayRecursion", new object[] { date });
            return dsDate;
        }
        catch
        {
            throw;
        }
    }

    // Insert or Update Leave Application
    public DataSet InsertLeaveApplication(Int32 leaveApplicationId, int EmployeeID, String Leave_ApplicationDate, Int32 LeaveType_id, String Type, String Leave_FromDate,
        String Leave_ToDate, String Leave_SessionFrom, String Leave_SessionTo, Decimal NumberOfDaysApplied, String Reason, int IsBorrow ,
       string auEmpId  , string YearSettings_Id, string strLeaveStatus, string intimationType,string strCCMail,string InformTo)
    {
        try
        {
            // Eighteen values go to the procedure in the order of the signature, with
            // leaveApplicationId first and IsBorrow as an int. The returned DataSet is also stored
            // in ds_LeaveApplication.
            ds_LeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_InsertLeaveApplication_Angler",
                new object[] { leaveApplicationId, EmployeeID, Leave_ApplicationDate, LeaveType_id, Type, Leave_FromDate, Leave_ToDate,
                    Leave_SessionFrom, Leave_SessionTo, NumberOfDaysApplied, Reason, IsBorrow, auEmpId, YearSettings_Id,
                    strLeaveStatus, intimationType,strCCMail,InformTo });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveApplication;
    }

    // Edit Leave Application
    public void EditLeaveApplication(Int32 LeaveApplication_Id, int EmployeeID, String Leave_ApplicationDate, Int32 LeaveType_id, String Type, String Leave_FromDate, String Leave_ToDate, String Leave_SessionFrom, String Leave_SessionTo, Decimal NumberOfDaysApplied, String Reason)
    {
        // Eleven values, led by the application id, are matched to Proc_TA_UpdateLeaveApplication
        // by position. Unlike InsertLeaveApplication this returns nothing, so callers learn of a
        // failure only through an exception.
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_UpdateLeaveApplication",
            LeaveApplication_Id, EmployeeID, Leave_ApplicationDate, LeaveType_id, Type, Leave_FromDate, Leave_ToDate, Leave_SessionFrom, Leave_SessionTo, NumberOfDaysApplied, Reason);
        try
        {
            this.DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // Get Leave Application And LeaveCancellation For update
    public DataSet SelectLeaveApplicationWithCancellation(Int32 LeaveApplication_Id)
    {
        try
        {
            // Also writes ds_LeaveApplication, so calling it after SelectLeaveApplication replaces
            // that field with this procedure's result.
            ds_LeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_GetLeaveApplicationCancellation", new object[] { LeaveApplication_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveApplication;
    }

    // Delete Leave Application
    public DataSet Delete_LeaveApplication(Int32 LeaveApplication_Id, int auEmpId, DateTime LeaveFrom, DateTime LeaveTo, String SessionFrom, String SessionTo, String Type)
    {
        DataSet ds_DeleteLeaveApplication = new DataSet();
        // The from and to dates are DateTime values here, while most other methods pass dates as
        // strings. They travel with the acting employee id, the two sessions and the type, all in
        // signature order.
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_DeleteLeaveApplication_Angler", LeaveApplication_Id, auEmpId, LeaveFrom, LeaveTo, SessionFrom, SessionTo, Type);
        try
        {
            // ExecuteDataSet with the prepared command returns any rows the procedure selects.
            // They are kept in a local DataSet rather than a field.
            ds_DeleteLeaveApplication = this.DBCon.ExecuteDataSet(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_DeleteLeaveApplication;
    }

   
    // Get Sanctioned Leave
    public DataSet GetRemainingNumberOfLeavesForLeaveApplication(int Employee_Id, int LeaveType_id, int yearSettingsId)
    {

        try
        {
            // The procedure called is Proc_TA_GetRemainingNumberOfLeavesForSuccessiveYear, with
            // the year settings id as third value. The result is written to
            // ds_RemainingNumberOfLeaves, which the GetRemainingNumberOfLeaves overloads and
            // GetRemainingNumberOfLeave share.
            ds_RemainingNumberOfLeaves = this.DBCon.ExecuteDataSet("Proc_TA_GetRemainingNumberOfLeavesForSuccessiveYear",
                new object[] { Employee_Id, LeaveType_id, yearSettingsId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RemainingNumberOfLeaves;
    }


    // Get Remaining Number Of Leaves for yearclosure
    public DataSet LoadFirstYearLeaveQuota(int YearSettingsId,int EmployeeId)
    {
        // This local hides the ds_RemainingNumberOfLeaves field of the same name, so this method
        // leaves the shared field untouched.
        DataSet ds_RemainingNumberOfLeaves = new DataSet();
        try
        {
            // The year settings id is sent before the employee id, matching this signature rather
            // than the employee-first order used by most other methods.
            ds_RemainingNumberOfLeaves = this.DBCon.ExecuteDataSet("Proc_TA_LoadFirstYearLeaveQuota",
                new object[] { YearSettingsId, EmployeeId });
        }
        catch (Exception)
        {
            // The bare throw rethrows the original exception object unchanged.
            throw;
        }
        return ds_RemainingNumberOfLeaves;
    }

    // Get Sanctioned Leave
    public DataSet GetRemainingNumberOfLeaves(int Employee_Id, int LeaveType_id)
    {
        
        try
        {
            // Sends only the employee and leave type, and caches the result in
            // ds_RemainingNumberOfLeaves, replacing whatever the other remaining-leave lookups
            // left there.
            ds_RemainingNumberOfLeaves = this.DBCon.ExecuteDataSet("Proc_TA_GetRemainingNumberOfLeaves",
                new object[] { Employee_Id, LeaveType_id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RemainingNumberOfLeaves;
    }

    // Get Sanctioned Borrow Leave
    public DataSet GetRemainingNumberOfBorrowLeaves(int Employee_Id, int LeaveType_id)
    {
        DataSet dsGetRemainingNumberOfBorrowLeaves = new DataSet();
        try
        {
            // Kept in a local DataSet, so it does not disturb the remaining-leave field used by
            // the non-borrow lookups.
            dsGetRemainingNumberOfBorrowLeaves = this.DBCon.ExecuteDataSet("Proc_TA_GetRemainingNumberOfBorrowLeaves",
                new object[] { Employee_Id, LeaveType_id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return dsGetRemainingNumberOfBorrowLeaves;
    }

    // Check Borrow Leave application already exists
    public DataSet CheckBorrowExists(int Employee_Id, int LeaveType_id)
    {
        DataSet ds_BorrowLeave = new DataSet();
        try
        {
            // Returns the raw DataSet and leaves it to the caller to read it.
            // CheckBorrowLeaveExists instead reduces its result to the BorrowCount value.
            ds_BorrowLeave = this.DBCon.ExecuteDataSet("Proc_TA_CheckBorrowExists", new object[] { Employee_Id, LeaveType_id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_BorrowLeave;
    }

    // Check LeaveApplication
    public Int32 CheckLeaveApplication(int Employee_Id, String Leave_FromDate, String Leave_ToDate)
    {
        Int32 result = new int();
        try
        {
            // Writes ds_CheckLeaveApplication, the field shared by the checks in this class. That
            // includes CheckLeavePermissionOnSameDate, which returns the field directly.
            ds_CheckLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_CheckLeaveApplication", new object[] { Employee_Id, Leave_FromDate, Leave_ToDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // Expects a first row with a CS column. An empty result throws IndexOutOfRangeException,
        // and DBNull throws InvalidCastException. Because Convert.ToInt16 runs before widening to
        // Int32, a value outside -32768..32767 raises OverflowException. The count is also left in
        // the count field.
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        result = count;
        return result;
    }

    // Recursion
    public DataSet RecursionLeaveDays(int EmployeeId, DateTime LeavePrevious, DateTime LeaveNext)
    {
        DataSet dsDate = new DataSet();
        try
        {
            // Sends the employee id and the two boundary dates as DateTime values. The bare throw
            // in the catch rethrows the original exception object.
            dsDate = this.DBCon.ExecuteDataSet("Proc_TA_RecursionLeaveDays", new object[] { EmployeeId,LeavePrevious,LeaveNext  });
            return dsDate;
        }
        catch
        {
            throw;
        }
    }

    // Check LeaveApplication
    public Int32 CheckLeaveApplication(int leaveApplicationId, int Employee_Id, String Leave_FromDate, String Leave_ToDate, String SessionFrom, String SessionTo)
    {
        Int32 result = new int();
        try
        {
            // Same procedure as the three-value overload, here led by the application id and
            // followed by the two session values.
            ds_CheckLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_CheckLeaveApplication",
                new object[] {leaveApplicationId, Employee_Id, Leave_FromDate, Leave_ToDate, SessionFrom, SessionTo });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // Same CS read as the other overload: a first row is required and the value must fit in
        // Int16.
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        result = count;
        return result;
    }

    // Check Half Day Leave
    public Int32 CheckHalfDayLeave( int Employee_Id, String Leave_FromDate, String Leave_ToDate, String SessionFrom, String SessionTo)
    {
        Int32 result = new int();
        try
        {
            // Uses its own procedure but the same ds_CheckLeaveApplication field and CS column, so
            // its result replaces any earlier check's DataSet in that field.
            ds_CheckLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_CheckHalfDayLeave",
                new object[] { Employee_Id, Leave_FromDate, Leave_ToDate, SessionFrom, SessionTo });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        result = count;
        return result;
    }

    /// <summary>
    /// Counts by employee and holiday id rather than by a date range. The answer comes from the CS
    /// column of the first row, converted through Int16 like the other checks.
    /// </summary>
    public Int32 CheckLeaveApplicationRestrictedHolidays(int Employee_Id,int HolidayId)
    {
        Int32 result = new int();
        try
        {
            ds_CheckLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_CheckLeaveApplicationRestrictedHolidays",
                new object[] { Employee_Id, HolidayId});
        }
        catch (Exception exp)
        {
            throw exp;
        }
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        result = count;
        return result;
    }

    // Check LeaveApplication while editing
    public Int32 CheckLeaveApplicationUpdate(int LID, int Employee_Id, String Leave_FromDate, String Leave_ToDate)
    {
        Int32 result = new int();
        try
        {
            // LID is sent first, ahead of the employee id and the date strings. The CS read below
            // follows the shared check convention.
            ds_CheckLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_CheckLeaveApplicationUpdate",
                new object[] { LID, Employee_Id, Leave_FromDate, Leave_ToDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        result = count;
        return result;
    }

    // GetMax days applicable per leave
    public DataSet GetMaxNoOfLeave_ByLeavePolicy(int Employee_Id)
    {
        DataSet ds_ApplicableMaxNoOfLeaves = new DataSet();      
        try
        {
            // Only the employee id is sent, and the result is returned in a local DataSet without
            // inspection.
            ds_ApplicableMaxNoOfLeaves=this.DBCon.ExecuteDataSet("Proc_TA_GetMaxDaysApplicableByLeavePolicy",
                new object[] { Employee_Id});
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_ApplicableMaxNoOfLeaves;
    }

    // Select Restricted Holiday Details
    public DataSet SelectRestrictedHolidayDetails(int Employee_Id)
    {
        try
        {
            // Caches into ds_RestrictedHolidays, which no other method here assigns. It is a
            // different field from ds_RestrictedHoliday, which GetRestrictedHoliday uses.
            ds_RestrictedHolidays = this.DBCon.ExecuteDataSet("Proc_TA_SelectRestrictedHolidayDetails",
                new object[] { Employee_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RestrictedHolidays;
    }

    // Leavetypes by Policy
    public DataSet SelectLeavetypeByPloicy(string EmpId)
    {
        DataSet dsLeavetype = new DataSet();
        try
        {
            // Calls the same Proc_TA_SelectLeaveTypesOfEmployees as GetLeaveTypesOfEmployees, but
            // sends only an employee id, and as a string.
            dsLeavetype = this.DBCon.ExecuteDataSet("Proc_TA_SelectLeaveTypesOfEmployees", new object[] { EmpId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return dsLeavetype;
    }

    // Leavetypes by Encashment
    public DataSet SelectLeavetypeByEncashment(string EmpId)
    {
        DataSet dsLeavetype = new DataSet();
        try
        {
            // Same shape as SelectLeavetypeByPloicy; only the procedure differs, and the result
            // stays in a local DataSet.
            dsLeavetype = this.DBCon.ExecuteDataSet("Proc_TA_SelectLeaveTypesForEncashment", new object[] { EmpId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return dsLeavetype;
    }

    // Sanction Sanctioned Leaves wrt Year
    public DataSet GetRemainingNumberOfLeave(string Employee_Id, int LeaveType_id, int leaveApplicationId)
    {
        
        try
        {
            // Takes the employee id as a string and adds the application id as a third value. The
            // result is cached in ds_RemainingNumberOfLeaves like the plural overloads.
            ds_RemainingNumberOfLeaves = this.DBCon.ExecuteDataSet("Proc_TA_GetRemainingNumberOfLeaves",
                new object[] { Employee_Id, LeaveType_id, leaveApplicationId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RemainingNumberOfLeaves;
    }

    // updateyearclosureEncashment
    public void updateYearclosureEncashment(string EmpId, double NoDays, int LeaveTypeId)
    {
        try
        {
            // NoDays is a double, so fractional day counts reach the procedure as they are. The
            // command is built inside the try, so parameter discovery failures also pass through
            // the catch.
            DbCommand DBCmd = DBCon.GetStoredProcCommand("Proc_TA_UpdateYearClosureByEncashment", new object[] { EmpId, NoDays, LeaveTypeId });
            DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // Check leave for given date
    public DataTable CheckLeaveForDate(string SwipeCardNo, DateTime dtmDate)
    {
        DataSet dsLeaveCheck = new DataSet();
        try
        {
            // Looks the employee up by swipe card number and a DateTime, not by employee id.
            dsLeaveCheck = this.DBCon.ExecuteDataSet("Proc_TA_CheckLeaveForGivenDate", new object[] { SwipeCardNo, dtmDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // Returns the first result set without a count check, so a procedure with no result set
        // throws IndexOutOfRangeException.
        return dsLeaveCheck.Tables[0];
    }

    // GetEmployeeForLeaveApplication
    public DataSet GetEmployeeForLeaveApplication(string levelId, string UserGroupName, string GradeLevel, int ParentId)
    {
        try
        {
            // Four-value form of Proc_TA_SelectEmployee including the parent id; the overload
            // below omits it. Both cache into ds_EmployeeForLeaveApplication, which
            // GetSuccessiveDaysCount and GetInformToEmployee also assign.
            ds_EmployeeForLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_SelectEmployee", new object[] { levelId, UserGroupName, GradeLevel, ParentId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_EmployeeForLeaveApplication;
    }

    // GetEmployeeForLeaveApplication
    public DataSet GetEmployeeForLeaveApplication(string levelId, string UserGroupName, string GradeLevel)
    {
        try
        {
            ds_EmployeeForLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_SelectEmployee", new object[] { levelId, UserGroupName, GradeLevel });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_EmployeeForLeaveApplication;
    }


    // NoOfSuccessiveYear_appliedInDays
    public int GetSuccessiveDaysCount(int levelId)
    {
        try
        {
            // Reuses ds_EmployeeForLeaveApplication for its own query, so after this call that
            // field no longer holds an employee list.
            ds_EmployeeForLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_SelectSuccessiveDates", new object[] { levelId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // Requires a first row with a NoOfSuccessiveDaysInYear column. An empty result throws
        // IndexOutOfRangeException, and DBNull throws InvalidCastException.
        return Convert.ToInt32(ds_EmployeeForLeaveApplication.Tables[0].Rows[0]["NoOfSuccessiveDaysInYear"]);
    }

    // GetLeaveTypesOfEmployees
    public DataSet GetLeaveTypesOfEmployees(int EmployeeId, string LeaveFromDate, string LeaveToDate)
    {
        try
        {
            // Three-value call with the date range as strings. It shares ds_LeaveTypesOfEmployees
            // with the _Angler variant below.
            ds_LeaveTypesOfEmployees = this.DBCon.ExecuteDataSet("Proc_TA_SelectLeaveTypesOfEmployees",
                new object[] { EmployeeId, LeaveFromDate, LeaveToDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveTypesOfEmployees;
    }

    /// GetLeaveTypesOfEmployees
    public DataSet GetLeaveTypesOfEmployees_Angler(int EmployeeId)
    {
        try
        {
            // Sends only the employee id to the _Angler procedure; the result replaces the shared
            // ds_LeaveTypesOfEmployees field.
            ds_LeaveTypesOfEmployees = this.DBCon.ExecuteDataSet("Proc_TA_SelectLeaveTypesOfEmployees_Angler",
                new object[] { EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveTypesOfEmployees;
    }

    // SelectHoliday
    public DataSet GetRestrictedHoliday(string HolidayType, int HolidayId, string UserGroupName, int LevelId, int yearsettingsId, int parentId, int Employeeid)
    {
        try
        {
            // Seven values in the signature's order go to Proc_TA_SelectHoliday. A three-value
            // overload further down calls the same procedure and shares ds_RestrictedHoliday.
            ds_RestrictedHoliday = this.DBCon.ExecuteDataSet("Proc_TA_SelectHoliday", new object[] { HolidayType, HolidayId, UserGroupName, LevelId, yearsettingsId, parentId, Employeeid });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RestrictedHoliday;
    }

    // GetMaximumNoOfHolidays
    public DataSet GetMaximumNoOfHolidays(int YearSettingId)
    {
        try
        {
            // The year setting id is the only value sent, and the result is cached in
            // ds_MaximumNoOfHolidays, which the parameterless overload also assigns.
            ds_MaximumNoOfHolidays = this.DBCon.ExecuteDataSet("Proc_TA_SelectMaximumNoOfHolidays", new object[] { YearSettingId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_MaximumNoOfHolidays;
    }

    // GetMaximumNoOfHolidays
    public DataSet GetMaximumNoOfHolidays()
    {
        try
        {
            // Parameterless call: the procedure runs with no values supplied, and the result
            // replaces ds_MaximumNoOfHolidays.
            ds_MaximumNoOfHolidays = this.DBCon.ExecuteDataSet("Proc_TA_SelectMaximumNoOfHolidays");
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_MaximumNoOfHolidays;
    }

    // GetNumberOfHolidaysTaken
    public DataSet GetNumberOfHolidaysTaken(int EmpId, int leaveTypeId, int YearSettingId)
    {

        try
        {
            ds_NumberOfHolidaysTaken = this.DBCon.ExecuteDataSet("Proc_TA_GetNumberOfHolidaysTaken",
                new object[] { EmpId, leaveTypeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_NumberOfHolidaysTaken;
    }

    // GetNumberOfHolidaysTaken
    public DataSet GetNumberOfHolidaysTaken(int EmpId, int leaveTypeId)
    {

        try
        {
            // Two-value call with employee and leave type; the result replaces
            // ds_NumberOfHolidaysTaken.
            ds_NumberOfHolidaysTaken = this.DBCon.ExecuteDataSet("Proc_TA_GetNumberOfHolidaysTaken",
                new object[] { EmpId, leaveTypeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_NumberOfHolidaysTaken;
    }

    // GetRemainingNoOfLOP
    public DataSet GetRemainingNoOfLOP(int Employee_Id, int LeaveType_Id)
    {
        DataSet ds_GetRemainingNoOfLOP = new DataSet();
        try
        {
            // The result is kept in a local DataSet, separate from any field.
            ds_GetRemainingNoOfLOP = this.DBCon.ExecuteDataSet("Proc_TA_GetRemainingNoOfLOP", new object[] { Employee_Id, LeaveType_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_GetRemainingNoOfLOP;
    }

    // GetEmployeeRequiredPeriod
    public DataSet GetEmployeeRequiredPeriod(int EmpId, int leaveTypeId, string LeaveFromDate, string LeaveTODate)
    {

        try
        {
            // Four-value form with the leave date range as strings; the overload below omits the
            // dates. Both cache into ds_EmployeeRequiredPeriod.
            ds_EmployeeRequiredPeriod = this.DBCon.ExecuteDataSet("Proc_TA_GetEmployeeRequiredPeriod",
                new object[] { EmpId, leaveTypeId, LeaveFromDate, LeaveTODate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_EmployeeRequiredPeriod;
    }

    // GetEmployeeRequiredPeriod
    public DataSet GetEmployeeRequiredPeriod(int EmpId, int leaveTypeId)
    {
        try
        {
            ds_EmployeeRequiredPeriod = this.DBCon.ExecuteDataSet("Proc_TA_GetEmployeeRequiredPeriod", new object[] { EmpId, leaveTypeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_EmployeeRequiredPeriod;
    }

    // GetApplicableAfterDays
    public DataSet GetApplicableAfterDays(int EmpId, int leaveTypeId, string FromDate)
    {
        DataSet ds_GetApplicableAfterDays = new DataSet();
        try
        {
            // Sends employee, leave type and the from-date string, and returns the procedure's
            // rows without examining them.
            ds_GetApplicableAfterDays = this.DBCon.ExecuteDataSet("Proc_TA_CheckApplicableAfterDays", new object[] { EmpId, leaveTypeId, FromDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_GetApplicableAfterDays;
    }


    // GetGivenDatesExistsYearsettings
    public DataSet GetGivenDatesExistsYearsettings(string FromDate, string ToDate, int YearsettingsId)
    {
        DataSet ds_ApplicationDatesExists = new DataSet();
        try
        {
            // This procedure name has no Proc_TA_ prefix. The two date strings go first, then the
            // year settings id.
            ds_ApplicationDatesExists = DBCon.ExecuteDataSet("CheckApplicationDateExistsinYearsettings",
                new object[] { FromDate, ToDate, YearsettingsId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_ApplicationDatesExists;
    }

    // Leave Policy Dates
    public DataSet GetLeavePolicyDatesExists(int EmpId, string FromDate, string ToDate, int levelId)
    {
        DataSet ds_ApplicationDatesExists = new DataSet();
        try
        {
            // Adds the level id as a fourth value; the _Angler variant sends three values to a
            // different procedure.
            ds_ApplicationDatesExists = DBCon.ExecuteDataSet("Proc_TA_CheckLeavePolicyDatesExists", new object[] { EmpId, FromDate, ToDate, levelId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_ApplicationDatesExists;
    }

    // Get EmployeeDetails
    public DataSet GetEmployeeDetails(int EmployeeId)
    {
        try
        {
            // Caches into ds_EmployeeDetails, which no other method here assigns.
            ds_EmployeeDetails = this.DBCon.ExecuteDataSet("Proc_TA_SelectEmployeeDetails", new object[] { EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_EmployeeDetails;
    }

    // GetLeavePolicyDetailsLeaveApplication
    public DataSet GetLeavePolicyDetailsLeaveApplication(int EmployeeId, int LeaveTypeId, DateTime FromDate, DateTime ToDate)
    {
        try
        {
            // The dates are DateTime values here, so no string date conversion applies before the
            // call.
            ds_LeavePolicyDetailsLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_SelectLeavePolicyDetailsLeaveApplication",
                new object[] { EmployeeId, LeaveTypeId, FromDate, ToDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeavePolicyDetailsLeaveApplication;
    }

    //GetShiftIdBeforeAfterWeekOff
    public DataSet GetShiftIdBeforeAfterWeekOff(int EmployeeId, DateTime FromDate, DateTime ToDate, string Type)
    {

        try
        {
            // The Type string is forwarded as given, after the DateTime range, and the result
            // replaces ds_ShiftIdBeforeAfterWeekOff.
            ds_ShiftIdBeforeAfterWeekOff = this.DBCon.ExecuteDataSet("Proc_TA_GetShiftIdBeforeAfterWeekOff",
                 new object[] { EmployeeId, FromDate, ToDate, Type });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_ShiftIdBeforeAfterWeekOff;
    }

    // Get ShiftId For Monthly weekoff
    public DataSet GetShiftIdForWeekOff(int EmployeeId, DateTime SearchDate)
    {
        DataSet dsShiftIdForWeekoff = new DataSet();
        try
        {
            // Takes a single search date instead of a range and returns a local DataSet.
            dsShiftIdForWeekoff = this.DBCon.ExecuteDataSet("Proc_TA_GetShiftIdForWeekOff", new object[] { EmployeeId, SearchDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return dsShiftIdForWeekoff;
    }

    // GetEmployeeGroupName
    public DataSet GetEmployeeGroupName(int EmployeeId)
    {
        try
        {
            // The employee id is the only value sent; the result replaces ds_EmployeeGroupName.
            ds_EmployeeGroupName = this.DBCon.ExecuteDataSet("Proc_TA_SelectEmployeeGroupName",
                new object[] { EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_EmployeeGroupName;
    }

    /// <summary>
    /// Returns the rows for an employee and leave type, cached in ds_SpellCountByLeaveType. No
    /// count is pulled out here, so the caller reads the value from the DataSet itself.
    /// </summary>
    public DataSet GetSpellCountByLeaveType(int Employee_Id, int leaveType_Id)
    {
        try
        {
            ds_SpellCountByLeaveType = this.DBCon.ExecuteDataSet("Proc_TA_SelectSpellCountByLeaveType", new object[] { Employee_Id, leaveType_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_SpellCountByLeaveType;
    }

    // GetRecordsCountLeaveSanction
    public DataSet GetRecordsCountLeaveSanction(int Employee_Id)
    {
        try
        {
            // Returns the whole DataSet rather than a number, so the caller reads any count
            // itself. The result is cached in ds_RecordsCountLeaveSanction.
            ds_RecordsCountLeaveSanction = this.DBCon.ExecuteDataSet("Proc_TA_GetRecordsCountLeaveSanction", new object[] { Employee_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RecordsCountLeaveSanction;
    }

    // GetRecordsCountLeaveReportingTo
    public DataSet GetRecordsCountLeaveReportingTo(int Employee_Id)
    {
        DataSet ds_RecordsCountLeaveReportingTo = new DataSet();
        try
        {
            // Counterpart of GetRecordsCountLeaveSanction that uses a local DataSet instead of a
            // field.
            ds_RecordsCountLeaveReportingTo = this.DBCon.ExecuteDataSet("Proc_TA_GetRecordsCountLeaveReportingTo", new object[] { Employee_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RecordsCountLeaveReportingTo;
    }

    /// <summary>
    /// Keyed by leave application id rather than by employee id as in
    /// ReportingToAndSanctionAuthority. The local variable shares the method's name, which C#
    /// allows.
    /// </summary>
    public DataSet SelectReportingToSanctionAuthority(Int32 LeaveApplication_ID)
    {
        DataSet SelectReportingToSanctionAuthority = new DataSet();
        try
        {
            SelectReportingToSanctionAuthority = this.DBCon.ExecuteDataSet("Proc_TA_SelectReportingToSanctionAuthority", new object[] { LeaveApplication_ID });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return SelectReportingToSanctionAuthority;
    }

    /// <summary>
    /// Same shape keyed by permission application id. The procedure name has no Proc_TA_ prefix.
    /// </summary>
    public DataSet SelectReportingToSanctionAuthorityForPermission(Int32 PermissionApplication_ID)
    {
        DataSet SelectReportingToSanctionAuthority = new DataSet();
        try
        {
            SelectReportingToSanctionAuthority = this.DBCon.ExecuteDataSet("SelectReportingToSanctionAuthorityForPermission",
                new object[] { PermissionApplication_ID });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return SelectReportingToSanctionAuthority;
    }

    // GetLeaveApplicationByLeaveApplicationId. For approval or rejection
    public DataTable GetLeaveApplicationByLeaveApplicationId(Int32 LeaveApplication_Id)
    {
        DataSet ds = new DataSet();
        try
        {
            // Same procedure as SelectLeaveApplication, but the cache is
            // ds_LeaveApplicationByLeaveApplicationId and only the first result set is returned.
            ds_LeaveApplicationByLeaveApplicationId = this.DBCon.ExecuteDataSet("Proc_TA_GetLeaveApplicationByLeaveApplicationId_Angler", new object[] { LeaveApplication_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // There is no table-count check, so a procedure that returns no result set raises
        // IndexOutOfRangeException.
        return ds_LeaveApplicationByLeaveApplicationId.Tables[0];
    }

    // Update LeaveApplicationSanction
    public void UpdateLeaveApplicationSanction(int LeaveApplication_Id, string Status, string Remarks, int auEmpId,string IntimationType)
    {
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_UpdateLeaveApplicationSanction_Angler", new object[] { LeaveApplication_Id, Status, Remarks, auEmpId , IntimationType });
        // A CommandTimeout of zero makes ADO.NET wait without limit, so this procedure is never
        // cut off by the default 30-second timeout. The calling thread stays blocked until it
        // finishes.
        DBCmd.CommandTimeout = 0;
        try
        {
            this.DBCon.ExecuteNonQuery(DBCmd);

        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // UpdateYearClosureByLeaveSanction
    public void UpdateYearClosureByLeaveSanction(Double NumberOfDays, int LeaveTypeId, int Employee_Id, String ModeType, int auEmpId,int Year_ID)
    {
        // Six-value form including Year_ID; the overload below sends only the first five. ModeType
        // is forwarded as given.
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_UpdateYearClosureByLeaveSanction", new object[] { NumberOfDays, LeaveTypeId, Employee_Id, ModeType, auEmpId, Year_ID });
        try
        {
            this.DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // UpdateYearClosureByLeaveSanction
    public void UpdateYearClosureByLeaveSanction(Double NumberOfDays, int LeaveTypeId, int Employee_Id, String ModeType, int auEmpId)
    {
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_UpdateYearClosureByLeaveSanction", new object[] { NumberOfDays, LeaveTypeId, Employee_Id, ModeType, auEmpId });
        try
        {
            this.DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // Delete LeaveApplicationCancellation
    public void Delete_LeaveApplicationChildDetails(Int32 LeaveApplication_Id, int auEmpId)
    {
        // Sends the application id and the acting employee id; nothing is returned.
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_DeleteLeaveApplicationChildDetails", new object[] { LeaveApplication_Id, auEmpId });
        try
        {
            this.DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // UpdateLeaveApplicationMaster
    public void UpdateLeaveApplicationMaster(int leaveApplicationId, string Reason)
    {
        // Sends only the application id and the reason text, in that order.
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_UpdateLeaveApplicationMaster",
            new object[] { leaveApplicationId, Reason });
        try
        {
            this.DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // LOP LeaveID and Leave type name
    public DataSet GetLOPLeaveTypeDetails(int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // One-value call; the overload further down adds a date range for the same procedure.
            ds = DBCon.ExecuteDataSet("Proc_TA_GetLOPLeaveTypeDetails",
                new object[] { EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds;
    }

    // CheckLeaveApplication on same day
    public DataSet CheckLeavePermissionOnSameDate(int Employee_Id, String Leave_FromDate, String Leave_ToDate)
    {
        try
        {
            // Returns the shared ds_CheckLeaveApplication field itself. A later check on this
            // instance reassigns the field but does not change the DataSet already handed back.
            ds_CheckLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_CheckLeaveOnSameDay", new object[] { Employee_Id, Leave_FromDate, Leave_ToDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_CheckLeaveApplication;
    }

    // GetEmployeeCategoryDetailForSat
    public double GetEmployeeCategoryDetailForSat(int EmployeeId, DateTime dtTodate)
    {
        double dblresult = 0;
        dblresult = Convert.ToDouble(DBCon.ExecuteScalar("Proc_TA_SelectEmployeeSatDetails", new object[] { EmployeeId, dtTodate }));
        return dblresult;
    }

    // SelectHoliday
    public DataSet GetRestrictedHoliday(string HolidayType, int HolidayId, string UserGroupName)
    {
        try
        {
            // Three-value form of Proc_TA_SelectHoliday; it shares ds_RestrictedHoliday with the
            // seven-value overload.
            ds_RestrictedHoliday = this.DBCon.ExecuteDataSet("Proc_TA_SelectHoliday", new object[] { HolidayType, HolidayId, UserGroupName });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RestrictedHoliday;
    }

    // GetLeaveSanctionDetailsForSuperAdmin
    public DataTable GetLeaveSanctionDetailsForSuperAdmin(string LevelId, string Status, string From_Date, string To_Date,
        string strSwipeCardNo, string strEmployeeName, string strEmployeeCodeId, string UserGroupName, int ParentId)
    {
        try
        {
            // A literal 0 is sent as the fifth value, between To_Date and the swipe card number,
            // so the procedure must keep a parameter in that position for the later values to line
            // up.
            ds_LeaveSanctionDetailsForSuperAdmin = this.DBCon.ExecuteDataSet("Proc_TA_GetLeaveSanctionDetailsForSuperAdmin_Tarno",
                new object[] { LevelId, Status, From_Date, To_Date, 0, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, UserGroupName, ParentId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // Only the first result set is returned, with no table-count check.
        return ds_LeaveSanctionDetailsForSuperAdmin.Tables[0];
    }

    // GetLeaveSanctionDetails
    public DataTable GetLeaveSanctionDetails(int Employee_Id, string LevelId, string Status, string From_Date, string To_Date,
        string strSwipeCardNo, string strEmployeeName, string strEmployeeCodeId, string UserGroupName, int ParentId)
    {
        try
        {
            // Same layout as the super-admin call with a leading employee id. The constant 0 sits
            // after To_Date again, now as the sixth value.
            ds_LeaveSanctionDetails = this.DBCon.ExecuteDataSet("Proc_TA_GetLeaveSanctionDetails_Angler",
                new object[] { Employee_Id, LevelId, Status, From_Date, To_Date, 0, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, UserGroupName, ParentId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveSanctionDetails.Tables[0];
    }

    // GetEmailScripts
    public DataTable GetEmailScripts(string ScriptType)
    {
        try
        {
            // Looks up rows by script type string. The caller gets Tables[0], which must exist or
            // IndexOutOfRangeException is raised.
            ds_EmailScripts = this.DBCon.ExecuteDataSet("Proc_TA_GetEmailScripts",
                new object[] { ScriptType });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_EmailScripts.Tables[0];
    }

    // GetRemainingNoOfLOP
    public DataSet GetRemainingNoOfLOP(int Employee_Id, int LeaveType_Id,string LeaveFromDate,string LeaveToDate, int YearSettingId)
    {
        DataSet ds_GetRemainingNoOfLOP = new DataSet();
        try
        {
            ds_GetRemainingNoOfLOP = this.DBCon.ExecuteDataSet("Proc_TA_GetRemainingNoOfLOP", new object[] { Employee_Id, LeaveType_Id });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_GetRemainingNoOfLOP;
    }

    // InsertLeaveApplicationMaster
    public int InsertLeaveApplicationMaster(int EmployeeID, String Leave_ApplicationDate, String Reason, string auEmpId,
        string YearSettings_Id, string strLeaveStatus, string intimationType,string strCcMail,
        decimal LeaveAvailedYear, decimal LeaveAvailedMonth)
    {
        int result = 0;
        try
        {
            // ExecuteScalar yields the first column of the first row, converted with
            // Convert.ToInt32. A null scalar becomes 0 and DBNull throws. The two decimal availed
            // values are sent last.
            result = Convert.ToInt32(DBCon.ExecuteScalar("Proc_TA_InsertLeaveApplicationMaster",
                new object[] { EmployeeID, Leave_ApplicationDate, Reason, auEmpId, YearSettings_Id, strLeaveStatus, intimationType,strCcMail, 
                    LeaveAvailedYear, LeaveAvailedMonth }));
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return result;
    }

    // Insert leave application by Admin
    public DataSet InsertLeaveApplicationByAdmin(Int32 leaveApplicationId, int EmployeeID, String Leave_ApplicationDate, Int32 LeaveType_id, String Type, String Leave_FromDate,
        String Leave_ToDate, String Leave_SessionFrom, String Leave_SessionTo, Decimal NumberOfDaysApplied, String Reason, int IsBorrow ,
       string auEmpId  , string YearSettings_Id, string strLeaveStatus, string intimationType,string strCCMail,string InformTo)
    {
        try
        {
            // Sends the same eighteen values in the same order as InsertLeaveApplication, but to
            // the admin procedure. The result also replaces ds_LeaveApplication.
            ds_LeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_InsertLeaveApplicationByAdmin",
                new object[] { leaveApplicationId, EmployeeID, Leave_ApplicationDate, LeaveType_id, Type, Leave_FromDate, Leave_ToDate,
                    Leave_SessionFrom, Leave_SessionTo, NumberOfDaysApplied, Reason, IsBorrow, auEmpId, YearSettings_Id,
                    strLeaveStatus, intimationType,strCCMail,InformTo });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveApplication;
    }

    // LOP LeaveID and Leave type name
    public DataSet GetLOPLeaveTypeDetails(int EmployeeId, string LeaveFromDate, string LeaveToDate)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_GetLOPLeaveTypeDetails",
                new object[] { EmployeeId, LeaveFromDate, LeaveToDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds;
    }

    // GetCompOffDays
    public DataSet GetCompOffDays(int EmployeeId, int YearSettingId, string strDate)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_GetCompOffDays",
                new object[] { EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds;
    }

    // GetCompOffDays
    public DataSet GetCompOffDays_Angler(int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Employee id only; the result is returned in a local DataSet.
            ds = DBCon.ExecuteDataSet("Proc_TA_GetCompOffDays_Angler",
                new object[] { EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds;
    }
    // CheckLeaveApplicationAlreadyExistsOnSat
    public Int32 CheckLeaveApplicationAlreadyExistsOnSat(int leaveApplicationId, int Employee_Id, String Leave_FromDate, String Leave_ToDate, String SessionFrom, String SessionTo)
    {
        try
        {
            ds_CheckLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_CheckLeaveApplicationAlreadyExistsOnSat",
                new object[] { leaveApplicationId, Employee_Id, Leave_FromDate, Leave_ToDate, SessionFrom, SessionTo });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // Reads CS through Int16 like the other checks and returns the count field directly, so
        // the same empty-row, DBNull and range limits apply.
        count = Convert.ToInt16(ds_CheckLeaveApplication.Tables[0].Rows[0]["CS"]);
        return count;
    }

    // CheckLeaveWithPermission
    public int CheckLeaveWithPermission(string LeaveFromDate, string LeaveToDate, int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // The date strings go first and the employee id last.
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveWithPermission",
                new object[] { LeaveFromDate, LeaveToDate, EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // PermissionCount is read with Convert.ToInt32, so it is not held to the Int16 range of
        // the CS checks. A first row is still required.
        count = Convert.ToInt32(ds.Tables[0].Rows[0]["PermissionCount"]);
        return count;
    }

    // CheckLeaveBeforeAfterWithPermission
    public DataSet CheckLeaveBeforeAfterWithPermission(string LeaveFromDate, string LeaveToDate, string LeaveType, int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Leaves the DataSet for the caller to inspect. LeaveType is a string here, not an id.
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveBeforeAfterWithPermission",
                new object[] { LeaveFromDate, LeaveToDate, LeaveType, EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds;
    }

    // Check Borrow Leave Already Exists
    public int CheckBorrowLeaveExists(string LeaveFromDate, string LeaveToDate, int LeaveTypeId, int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckBorrowLeaveExists",
                new object[] { LeaveFromDate, LeaveToDate, LeaveTypeId, EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // BorrowCount is read from the first row, so a procedure that returns no rows throws
        // IndexOutOfRangeException rather than returning 0.
        count = Convert.ToInt32(ds.Tables[0].Rows[0]["BorrowCount"]);
        return count;
    }

    // Check Leave Exists Before Borrow
    public int CheckLeaveExistsBeforeBorrow(string LeaveFromDate, string LeaveToDate, int LeaveTypeId, int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveExistsBeforeBorrow",
                new object[] { LeaveFromDate, LeaveToDate, LeaveTypeId, EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        // Same shape as CheckBorrowLeaveExists, with its own procedure and the LeaveCount column.
        count = Convert.ToInt32(ds.Tables[0].Rows[0]["LeaveCount"]);
        return count;
    }

    // Update LeaveApplication Flag For Recalculation
    public void UpdateProcessedDataFlag(int EmployeeId, string FromDate, string ToDate, int ProcessFlag)
    {
        // No try/catch, so any failure reaches the caller directly. ProcessFlag is sent last,
        // after the date strings.
        DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_UpdateProcessedDataFlag", new object[] { EmployeeId, FromDate, ToDate,ProcessFlag });
        this.DBCon.ExecuteNonQuery(DBCmd);
    }

    
    // UpdateLeaveApplicationPrivateNotes
    public void UpdateLeaveApplicationPrivateNotes(int leaveApplicationId, string status, int commentsBy, string remarks, int empAutoId,
        string ToMailIds, string CcMailIds)
    {
        try
        {
            // Seven values, including the To and CC mail id strings, are passed in signature
            // order; commentsBy and empAutoId are separate ints.
            DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_UpdateLeaveApplicationPrivateNotes",
                leaveApplicationId, status, commentsBy, remarks, empAutoId, ToMailIds, CcMailIds);
            DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }
    // UpdateLeaveApplicationConversation
    public void UpdateLeaveApplicationConversation(int leaveApplicationId, string status, int commentsBy, string remarks, int empAutoId)
    {
        try
        {
            // Same first five values as the private-notes update, without the mail lists.
            DbCommand DBCmd = this.DBCon.GetStoredProcCommand("Proc_TA_UpdateLeaveApplicationConversation",
                leaveApplicationId, status, commentsBy, remarks, empAutoId);
            DBCon.ExecuteNonQuery(DBCmd);
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    // Get Sanctioned Leave
    public DataSet GetRemainingNumberOfLeaves(int Employee_Id, int LeaveType_id, int leaveApplicationId, string FromDate)
    {
        try
        {
            // Four-value form with the from-date string last; the result replaces
            // ds_RemainingNumberOfLeaves.
            ds_RemainingNumberOfLeaves = this.DBCon.ExecuteDataSet("Proc_TA_GetRemainingNumberOfLeaves",
                new object[] { Employee_Id, LeaveType_id, leaveApplicationId, FromDate });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_RemainingNumberOfLeaves;
    }

    // GetLeave taken for the year
    public DataSet LoadEmployeeLeaveAvailed(string EmployeeId)
    {
        try
        {
            // The employee id is sent as a string. The result overwrites ds_LeaveApplication, the
            // same field LoadEmployeeLeaveAvailedinMonth uses.
            ds_LeaveApplication = DBCon.ExecuteDataSet("Proc_TA_EmpLeaveAvailed", new object[] { EmployeeId });
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return ds_LeaveApplication;
    }

    // GetInformToEmployee
    public DataTable GetInformToEmployee()
    {
        DataTable dtGetInformToEmployee = new DataTable();
        // Clearing the shared field first means that if the query throws,
        // ds_EmployeeForLeaveApplication is left null rather than holding an earlier employee
        // list.
        ds_EmployeeForLeaveApplication = null;
        try
        {
            ds_EmployeeForLeaveApplication = this.DBCon.ExecuteDataSet("Proc_TA_GetInformToEmployee");
            // When the procedure returns no result set, the caller gets the empty DataTable
            // created above.
            if (ds_EmployeeForLeaveApplication.Tables.Count > 0)
            {
                dtGetInformToEmployee = ds_EmployeeForLeaveApplication.Tables[0];
             }
        }
        catch (Exception exp)
        {
            throw exp;
        }
        return dtGetInformToEmployee;
    }
}
