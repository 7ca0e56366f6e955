/*
 * Handles work-from-home requests end to end: submission, listings, approval queues, sanction,
 * withdrawal, deletion and an audit trail, all through stored procedures on one database
 * connection. Submission creates a header, then for each date decides whether the day is
 * "Clubbed", meaning it reaches a leave day within MaxBridgeHops days crossing only week-offs and
 * holidays, and stores a detail row and a manual time entry. Clubbed days are added to the
 * employee's per-year counter, and a warning flag is set on the request when the counter passes
 * the company limit. When leave is approved later, ReclassifyWFHForApprovedLeave re-runs the same
 * classification on nearby requests and updates counters and warnings the same way. State-changing
 * calls read the prior status first and write an audit row only after the change succeeds.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Common;
using System.Data.SqlClient;  
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using DataAccessLayer;

public class WFHEventData
{
    /// <summary>
    /// Configured database; the constructor may replace it with one built from the decrypted
    /// connection string, and all methods use whatever it holds.
    /// </summary>
    private Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

    /// <summary>
    /// Number of days searched in each direction for adjacent leave, and the fallback
    /// clubbing day limit when the company has none configured.
    /// </summary>
    private const int MaxBridgeHops = 4;

    public WFHEventData()
    {
        string str = string.Empty;
        str = Cryptographys.Cryptography.GetDecryptedConnectionString();
        // When decryption yields an empty string the configured connection stays in use.
        if (str != string.Empty)
        {
            ResetDatabaseConnection(str);
        }
    }

    /// <summary>
    /// Reset the Database connection at run time.
    /// </summary>
    /// <param name="strDecryptedString"></param>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory provFactory = DBCon.DbProviderFactory;
        // Later calls go through this SqlDatabase instead of the configured one.
        DBCon = new SqlDatabase(strDecryptedString);
    }

    // ==========================================================================
    // STORED PROCEDURE WRAPPERS
    // ==========================================================================

    /// <summary>
    /// Wraps Proc_TA_InsertUpdateWFHEntry.
    /// </summary>
    public DataSet InsertUpdateWFHEntry(string Opr, int WFH_ID, string WFH_EmployeeID, int Emp_Id,
                                        string WFH_Reason, string Remarks, string WFH_Status, int YearSettings_Id)
    {
        DataSet ds = new DataSet();
        try
        {
            // Values map to the procedure's parameters by position; SubmitWFHEntry calls this with
            // Opr "I" and WFH_ID 0 and reads the new WFH_ID from the first row of the first table.
            ds = DBCon.ExecuteDataSet("Proc_TA_InsertUpdateWFHEntry", Opr, WFH_ID, WFH_EmployeeID, Emp_Id,
                                      WFH_Reason, Remarks, WFH_Status, YearSettings_Id);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    // ==========================================================================
    // WFH SUBMISSION ENGINE
    // ==========================================================================

    /// <summary>
    /// Get year settings ID for a given date.
    /// </summary>
    public int GetYearSettingsIdForDate(DateTime forDate)
    {
        try
        {
            DataSet ds = DBCon.ExecuteDataSet("Proc_TA_GetYearSettingsIdForDate", forDate);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return Convert.ToInt32(ds.Tables[0].Rows[0]["YearSettings_Id"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Reached when no row came back, so callers get 0 rather than an exception for a date
        // outside every configured year.
        return 0;
    }

    /// <summary>
    /// Get the WFH clubbing day limit for a company.
    /// Falls back to MaxBridgeHops if no value is returned.
    /// </summary>
    public int GetWFHClubbedDayLimit(int CompanyId)
    {
        try
        {
            DataSet ds = DBCon.ExecuteDataSet("Proc_TA_GetWFHClubbedDayLimit", CompanyId);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return Convert.ToInt32(ds.Tables[0].Rows[0]["WFHClubbedDayLimit"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Used only when the procedure returns no row; a returned value, including 0, is used as
        // it is.
        return MaxBridgeHops; // Fallback: 4
    }

    /// <summary>
    /// Get current clubbed days count for an employee.
    /// </summary>
    public int GetWFHClubbedCount(int Emp_Id, int YearSettings_Id)
    {
        try
        {
            DataSet ds = DBCon.ExecuteDataSet("Proc_TA_GetWFHClubbedCount", Emp_Id, YearSettings_Id);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return Convert.ToInt32(ds.Tables[0].Rows[0]["ClubbedDaysUsed"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Reports 0 when the procedure returns no row for that employee and year.
        return 0;
    }

    /// <summary>
    /// Increment the clubbed count for an employee.
    /// </summary>
    public int IncrementWFHClubbedCount(int Emp_Id, int YearSettings_Id, int incrementBy)
    {
        try
        {
            // Returns the running total after the increment, which callers compare against the
            // company limit; 0 when no row comes back.
            DataSet ds = DBCon.ExecuteDataSet("Proc_TA_IncrementWFHClubbedCount", Emp_Id, YearSettings_Id, incrementBy);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return Convert.ToInt32(ds.Tables[0].Rows[0]["ClubbedDaysUsed"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return 0;
    }

    /// <summary>
    /// Returns the week-off row's flag for the date's day of the week.
    /// </summary>
    private bool IsWeekend(DateTime date, DataRow weekOffRow)
    {
        // Each weekday maps to its same-named boolean column of the week-off row; true marks a
        // week-off, so a row with only Saturday and Sunday true treats just those days as weekend.
        switch (date.DayOfWeek)
        {
            case DayOfWeek.Monday: return Convert.ToBoolean(weekOffRow["Monday"]);
            case DayOfWeek.Tuesday: return Convert.ToBoolean(weekOffRow["Tuesday"]);
            case DayOfWeek.Wednesday: return Convert.ToBoolean(weekOffRow["Wednesday"]);
            case DayOfWeek.Thursday: return Convert.ToBoolean(weekOffRow["Thursday"]);
            case DayOfWeek.Friday: return Convert.ToBoolean(weekOffRow["Friday"]);
            case DayOfWeek.Saturday: return Convert.ToBoolean(weekOffRow["Saturday"]);
            case DayOfWeek.Sunday: return Convert.ToBoolean(weekOffRow["Sunday"]);
        }
        return false;
    }

    /// <summary>
    /// Check if a date is a holiday for the employee.
    /// </summary>
    private bool IsHoliday(DateTime date, string EmployeeCodeId)
    {
        // The date goes to the holiday check as MM/dd/yyyy text; any returned row marks the day a
        // holiday, and a null table counts as none.
        HolidayEventData holData = new HolidayEventData();
        DataTable dtHoliday = holData.CheckDateForHoliday(date.ToString("MM/dd/yyyy"), EmployeeCodeId);
        return dtHoliday != null && dtHoliday.Rows.Count > 0;
    }

    /// <summary>
    /// Check if there is a leave on the given date for the employee.
    /// </summary>
    private bool IsLeave(DateTime date, string EmployeeCodeId)
    {
        // Counts as leave only when the procedure returns a LeaveCount above zero; no table or no
        // row also means no leave.
        DataSet ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveForWFHClubbing", date.ToString("MM/dd/yyyy"), EmployeeCodeId);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && Convert.ToInt32(ds.Tables[0].Rows[0]["LeaveCount"]) > 0;
    }

    /// <summary>
    /// Check if the given day already has a half-day leave for the employee.
    /// </summary>
    private bool IsHalfDayLeaveSameDay(DateTime date, string EmployeeCodeId)
    {
        // Half-day leave is found only when HalfDayLeaveCount is above zero.
        DataSet ds = DBCon.ExecuteDataSet("Proc_TA_CheckHalfDayLeaveSameDay", date.ToString("MM/dd/yyyy"), EmployeeCodeId);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && Convert.ToInt32(ds.Tables[0].Rows[0]["HalfDayLeaveCount"]) > 0;
    }

    /// <summary>
    /// Walk in one direction (direction = +1 for forward, -1 for backward) from wfhDate.
    /// If a leave is found within MaxBridgeHops (4) days, passing only over weekends and
    /// holidays, return true (Clubbed). A working day without leave stops the walk (Normal).
    /// </summary>
    private bool BridgesToLeave(DateTime wfhDate, int direction, string EmployeeCodeId, DataRow weekOffRow)
    {
        // Starts at the WFH day itself and moves one day per step before testing, so the WFH day
        // is never tested. Example with a Saturday-Sunday week-off: WFH Friday, direction +1,
        // leave on Monday; step 1 Saturday has no leave but is a week-off, step 2 Sunday likewise,
        // step 3 Monday has leave, so true.
        DateTime checkDate = wfhDate;

        for (int stepCount = 1; stepCount <= MaxBridgeHops; stepCount++)
        {
            checkDate = checkDate.AddDays(direction);

            // First check if this is a LEAVE day
            if (IsLeave(checkDate, EmployeeCodeId))
            {
                // Leave is tested before the week-off test, so a leave recorded on a week-off or
                // holiday still counts as adjacent.
                return true; // Found leave within 4 consecutive days -> Clubbed
            }

            // If this day is neither a weekend nor a holiday, the bridge is broken
            bool isNonWorking = IsWeekend(checkDate, weekOffRow) || IsHoliday(checkDate, EmployeeCodeId);
            // IsHoliday runs only when the day is not a week-off, because || stops at the first
            // true operand.
            if (!isNonWorking)
            {
                return false; // hit a working day -> not a bridge in this direction (Normal)
            }
            // isNonWorking = true but no leave -> continue to next day
        }

        // Reached after MaxBridgeHops non-working days with no leave, such as a four-day holiday
        // block that ends before any leave day.
        return false; // 4 days without meeting leave -> Normal
    }

    /// <summary>
    /// Classify a WFH entry as "Clubbed" or "Normal" based on adjacency to leave.
    /// Half-day WFH on same day as half-day LEAVE is always "Normal".
    /// </summary>
    public string ClassifyClubbing(DateTime wfhDate, string Session, string EmployeeCodeId, int CompanyId)
    {
        // Rule: Half-day WFH on a day that has a half-day LEAVE -> always Normal
        if (Session != "Full Day" && IsHalfDayLeaveSameDay(wfhDate, EmployeeCodeId))
        {
            // Any Session other than exactly "Full Day" counts as half-day here, and such a day
            // with half-day leave on the same date skips the bridge search.
            return "Normal";
        }

        // Get the global week-off pattern
        DataSet dsWeekOff = DBCon.ExecuteDataSet("Proc_TA_GetGlobalWeekOff", CompanyId);
        if (dsWeekOff.Tables.Count == 0 || dsWeekOff.Tables[0].Rows.Count == 0)
        {
            return "Normal"; // Defensive: no week-off config = can't classify = Normal
        }
        // Only the first returned row is used as the week-off pattern for every step of both
        // walks.
        DataRow weekOffRow = dsWeekOff.Tables[0].Rows[0];

        // Check forward and backward bridges
        if (BridgesToLeave(wfhDate, 1, EmployeeCodeId, weekOffRow)) return "Clubbed";
        // Forward is tried first; the backward walk runs only if forward finds no leave, so a day
        // needs leave on just one side to be Clubbed.
        if (BridgesToLeave(wfhDate, -1, EmployeeCodeId, weekOffRow)) return "Clubbed";

        return "Normal";
    }

    /// <summary>
    /// Re-runs classification on the employee's WFH detail rows near a newly approved leave and
    /// promotes those that now come out Clubbed. Rows that still classify Normal are left
    /// untouched, and the method never writes a row back to Normal.
    /// </summary>
    public void ReclassifyWFHForApprovedLeave(string EmployeeCodeId, DateTime LeaveFromDate, DateTime LeaveToDate, int CompanyId, long ActingEmpId)
    {
        // A 5-day margin on each side is wider than the MaxBridgeHops walk; leave from the 10th to
        // the 12th searches WFH rows from the 5th to the 17th.
        DateTime rangeStart = LeaveFromDate.AddDays(-5);
        DateTime rangeEnd   = LeaveToDate.AddDays(5);

        DataSet dsWFH = DBCon.ExecuteDataSet(
            "Proc_TA_SelectWFHDetailForReclassification",
            EmployeeCodeId, rangeStart, rangeEnd);

        if (dsWFH.Tables.Count == 0 || dsWFH.Tables[0].Rows.Count == 0) return;

        // Both maps are keyed "empId|yearSettingsId": ncInc counts promoted days per key and
        // ncRows lists each distinct WFH_ID to flag if that key's total passes the limit.
        Dictionary<string, int> ncInc = new Dictionary<string, int>();
        Dictionary<string, List<int>> ncRows = new Dictionary<string, List<int>>();

        foreach (DataRow row in dsWFH.Tables[0].Rows)
        {
            DateTime wfhDate   = Convert.ToDateTime(row["WFHDate"]);
            string   session   = Convert.ToString(row["Session"]);
            // Classification uses the row's own date and session, so the same half-day and
            // week-off rules as at submission apply.
            string   currentStatus = ClassifyClubbing(wfhDate, session, EmployeeCodeId, CompanyId);
            if (currentStatus != "Clubbed") continue;

            int wfhDetailId  = Convert.ToInt32(row["WFHDetail_ID"]);
            int wfhId        = Convert.ToInt32(row["WFH_ID"]);
            int empId        = Convert.ToInt32(row["Emp_Id"]);
            int yearSettingsId = Convert.ToInt32(row["YearSettings_Id"]);

            DBCon.ExecuteNonQuery("Proc_TA_UpdateWFHDetailClubbedStatus", wfhDetailId, "Clubbed");

            // One audit row per promoted detail, logged against the header's WFH_ID and attributed
            // to the acting employee.
            LogAuditEvent(wfhId, "ClubbedCountUpdated",
                "Normal (adjacent leave was pending)",
                "Clubbed (adjacent leave approved " + LeaveFromDate.ToString("dd-MMM-yyyy") + ")",
                ActingEmpId);

            // Example: two promoted days for employee 42 in year setting 7 give ncInc["42|7"] = 2;
            // if both sit under WFH_ID 100, ncRows["42|7"] holds 100 once.
            string key = empId + "|" + yearSettingsId;
            ncInc[key] = ncInc.ContainsKey(key) ? ncInc[key] + 1 : 1;
            if (!ncRows.ContainsKey(key)) ncRows[key] = new List<int>();
            if (!ncRows[key].Contains(wfhId)) ncRows[key].Add(wfhId);
        }

        // Nothing promoted means no counter change and no limit lookup.
        if (ncInc.Count == 0) return;

        // Read once and applied to every key, since all rows share this CompanyId.
        int limit = GetWFHClubbedDayLimit(CompanyId);

        foreach (KeyValuePair<string, int> kvp in ncInc)
        {
            string[] parts = kvp.Key.Split('|');
            int    empId        = int.Parse(parts[0]);
            int    yearSettingsId = int.Parse(parts[1]);

            // Each key's counter is raised by its promoted-day count in one call, and the returned
            // running total decides the warning.
            int totalClubbed = IncrementWFHClubbedCount(empId, yearSettingsId, kvp.Value);

            // Example: limit 4, previous total 3 and two promoted days give 5, so every WFH_ID
            // under that key is flagged; a total of exactly 4 flags nothing.
            if (totalClubbed > limit)
            {
                foreach (int wfhId in ncRows[kvp.Key])
                {
                    // Only ever sets the flag to true; a key whose total stays within the limit
                    // leaves existing flags unchanged.
                    DBCon.ExecuteNonQuery("Proc_TA_UpdateWFHWarningGenerated", wfhId, true);
                }
            }
        }
    }

    /// <summary>
    /// Checks if a WFH date range overlaps with any existing WFH entry for the employee.
    /// </summary>
    public bool HasWFHOverlap(string WFH_EmployeeID, DateTime FromDate, DateTime ToDate, int ExcludeWFH_ID = 0)
    {
        // Any returned row counts as an overlap; ExcludeWFH_ID is passed through unchanged, 0 when
        // omitted.
        DataSet ds = DBCon.ExecuteDataSet("Proc_TA_CheckWFHOverlapForRange", WFH_EmployeeID, FromDate, ToDate, ExcludeWFH_ID);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
    }

    /// <summary>
    /// Checks if a WFH date range overlaps with any existing PRO entry.
    /// </summary>
    public bool HasPROOverlap(string Onduty_EmployeeID, DateTime FromDate, DateTime ToDate)
    {
        // Same rule against PRO entries: one returned row is enough to report an overlap.
        DataSet ds = DBCon.ExecuteDataSet("Proc_TA_CheckPROOverlapForRange", Onduty_EmployeeID, FromDate, ToDate);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
    }

    /// <summary>
    /// Submission Engine: creates the WFH header, inserts a detail and a manual time entry for each
    /// date/session pair, classifies clubbing for each, updates the counter and sets the warning flag.
    /// </summary>
    public int SubmitWFHEntry(string WFH_EmployeeID, int Emp_Id, List<KeyValuePair<DateTime, string>> WFHDates,
                              string WFH_Reason, string Remarks, string WFH_Status, int CompanyId,
                              out bool WarningGenerated, out int ClubbedDaysUsedAfter, int? ActingEmpId = null)
    {
        // Both outputs start at defaults and only take their final values in the counter and limit
        // steps at the end.
        WarningGenerated = false;
        ClubbedDaysUsedAfter = 0;

        // Rejects a null or empty list before anything is written, so no empty header is created.
        if (WFHDates == null || WFHDates.Count == 0)
            throw new ArgumentException("At least one WFH date is required.");

        // Get YearSettings_Id from the first date to anchor the header entry.
        int yearSettingsId = GetYearSettingsIdForDate(WFHDates[0].Key);

        // Create header entry
        DataSet dsHeader = InsertUpdateWFHEntry("I", 0, WFH_EmployeeID, Emp_Id,
                                                WFH_Reason, Remarks, WFH_Status, yearSettingsId);
        // The header must exist before any detail, since each detail and time entry is inserted
        // with this new WFH_ID; a missing table or row here throws.
        int newWFHId = Convert.ToInt32(dsHeader.Tables[0].Rows[0]["WFH_ID"]);

        // Counts Clubbed days across the whole submission so the counter is raised once instead of
        // per date.
        int totalClubbedToAdd = 0;

        // Each pair's Key is the WFH date and Value the session text, such as "Full Day"; every
        // pair produces one detail row and one manual time entry.
        foreach (KeyValuePair<DateTime, string> pair in WFHDates)
        {
            // Classify each date with its session.
            string clubbingStatus = ClassifyClubbing(pair.Key, pair.Value, WFH_EmployeeID, CompanyId);

            // Insert detail entry
            DbCommand cmdDetail = DBCon.GetStoredProcCommand("Proc_TA_InsertWFHEntryDetail",
                                                             newWFHId, pair.Key, clubbingStatus, pair.Value);
            DBCon.ExecuteNonQuery(cmdDetail);

            if (clubbingStatus == "Clubbed")
                totalClubbedToAdd++;

            // Insert manual time entry
            DbCommand cmdAttendance = DBCon.GetStoredProcCommand("Proc_TA_InsertWFHManualTimeEntry",
                                                                  newWFHId, WFH_EmployeeID, Emp_Id, pair.Key, WFH_Status, pair.Value);
            // The time entry carries the request's WFH_Status, so attendance rows are created at
            // submission whatever that status is.
            DBCon.ExecuteNonQuery(cmdAttendance);
        }

        // Update counter once per submission
        if (totalClubbedToAdd > 0)
            ClubbedDaysUsedAfter = IncrementWFHClubbedCount(Emp_Id, yearSettingsId, totalClubbedToAdd);
        else
            ClubbedDaysUsedAfter = GetWFHClubbedCount(Emp_Id, yearSettingsId);

        // Check limit and set flags
        int limit = GetWFHClubbedDayLimit(CompanyId);
        // Example: three dates with two Clubbed and a prior count of 3 make the counter 5; with
        // limit 4, 5 > 4 sets the warning, while a total of exactly 4 would not. When nothing was
        // Clubbed the current count is read instead, so an employee already over the limit gets
        // the warning on a Normal submission too.
        WarningGenerated = (ClubbedDaysUsedAfter > limit);
        // The flag is written on every submission, false included.
        DBCon.ExecuteNonQuery("Proc_TA_UpdateWFHWarningGenerated", newWFHId, WarningGenerated);

        // Audit Log — attribute to the acting user; fallback to Emp_Id for self-submissions
        long auActingEmpId = ActingEmpId ?? Emp_Id;
        // Logged after all inserts and the counter update, with no old value since the entry is
        // new.
        LogAuditEvent(newWFHId, "Submitted", null, WFH_Status, auActingEmpId);
        // The old value is rebuilt as the new total minus the added days, so 5 and 2 log "3" to
        // "5".
        if (totalClubbedToAdd > 0)
            LogAuditEvent(newWFHId, "ClubbedCountUpdated", (ClubbedDaysUsedAfter - totalClubbedToAdd).ToString(), ClubbedDaysUsedAfter.ToString(), auActingEmpId);

        return newWFHId;
    }

    // ==========================================================================
    // CORE STORED PROCEDURE WRAPPERS (Lists, Queues, Update, Audit)
    // ==========================================================================

    public DataSet GetWFHEntryById(int WFH_ID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Also read by GetPriorWFHStatus, which expects a WFH_Status column in the first
            // table.
            ds = DBCon.ExecuteDataSet("Proc_TA_GetWFHEntryById", WFH_ID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Employee module: WFH entries of one employee.
    /// </summary>
    public DataSet SelectWFHEntryForEmployee(int Emp_Id, object StartDate = null, object EndDate = null,
                                              string Reason = null, string Status = null)
    {
        DataSet ds = new DataSet();
        try
        {
            // Omitted dates or filters are sent as DBNull.Value; the string filters need the
            // (object) cast because ?? requires its two operands to share a type.
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectWFHEntryForEmployee", Emp_Id,
                                      StartDate ?? DBNull.Value, EndDate ?? DBNull.Value,
                                      Reason ?? (object)DBNull.Value,
                                      Status ?? (object)DBNull.Value);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    // Admin module: all WFH entries with optional filters
    public DataSet SelectAllWFHEntries(string EmpFirstName = null, string EmpCodeId = null,
                                       object StartDate = null, object EndDate = null,
                                       string Reason = null, string Status = null)
    {
        DataSet ds = new DataSet();
        try
        {
            // Every filter is optional and a null becomes DBNull.Value, so with no arguments the
            // procedure receives six nulls.
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectAllWFHEntries",
                                      EmpFirstName ?? (object)DBNull.Value,
                                      EmpCodeId ?? (object)DBNull.Value,
                                      StartDate ?? DBNull.Value,
                                      EndDate ?? DBNull.Value,
                                      Reason ?? (object)DBNull.Value,
                                      Status ?? (object)DBNull.Value);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// WFH entries for the listing table, filtered by employee and user hierarchy.
    /// </summary>
    public DataSet SelectWFHEntryForTable(string EmpFirstName, string EmpCodeId, object StartDate, object EndDate,
                                          string EmpSwipeCard, string UserGroupName, string UserLevels,
                                          string GradeLevel, string EmpAutoId, int ParentID,
                                          string Reason = null, string Status = null)
    {
        DataSet ds = new DataSet();
        try
        {
            // UserGroupName and EmpAutoId are passed as given, while the other nullable filters
            // become DBNull.Value when null.
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectWFHEntryForTable", EmpFirstName ?? (object)DBNull.Value,
                                      EmpCodeId ?? (object)DBNull.Value, StartDate ?? DBNull.Value, EndDate ?? DBNull.Value,
                                      EmpSwipeCard ?? (object)DBNull.Value, UserGroupName, UserLevels ?? (object)DBNull.Value,
                                      GradeLevel ?? (object)DBNull.Value, EmpAutoId, ParentID,
                                      Reason ?? (object)DBNull.Value, Status ?? (object)DBNull.Value);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectWFHSanctionQueue(int ApproverEmpId, string Status, string EmpFirstName = null, string EmpCodeId = null,
                                          object StartDate = null, object EndDate = null,
                                          string UserGroupName = null, int ParentID = 0)
    {
        DataSet ds = new DataSet();
        try
        {
            // ApproverEmpId, Status and ParentID always carry values; ParentID is 0 when omitted.
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectWFHSanctionQueue", ApproverEmpId, Status,
                                      EmpFirstName ?? (object)DBNull.Value, EmpCodeId ?? (object)DBNull.Value,
                                      StartDate ?? DBNull.Value, EndDate ?? DBNull.Value,
                                      UserGroupName ?? (object)DBNull.Value, ParentID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Returns the sanction history of WFH entries for an approver.
    /// </summary>
    public DataSet SelectWFHSanctionHistory(int ApproverEmpId, bool IsSuperAdmin, string Status,
                                            string EmpFirstName = null, string EmpCodeId = null,
                                            object StartDate = null, object EndDate = null,
                                            string UserGroupName = null, int ParentID = 0)
    {
        DataSet ds = new DataSet();
        try
        {
            // Same argument order as the queue query with IsSuperAdmin inserted after the approver
            // ID; the order must match the procedure's parameters.
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectWFHSanctionHistory", ApproverEmpId, IsSuperAdmin, Status,
                                      EmpFirstName ?? (object)DBNull.Value, EmpCodeId ?? (object)DBNull.Value,
                                      StartDate ?? DBNull.Value, EndDate ?? DBNull.Value,
                                      UserGroupName ?? (object)DBNull.Value, ParentID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet UpdateWFHSanction(int WFH_ID, string Status, string Remarks, string Justification, int auEmpId)
    {
        // The status is read before the update so the audit row can record the old and new values;
        // it is null if the lookup fails.
        string prior = GetPriorWFHStatus(WFH_ID);
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_UpdateWFHSanction", WFH_ID, Status, Remarks, Justification, auEmpId);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            string res = ds.Tables[0].Rows[0]["Result"].ToString();
            // The audit is written only when the procedure reports "Ok"; any other result, or no
            // row, leaves the log untouched and is returned to the caller.
            if (res == "Ok")
            {
                // Example: Status "Rejected" with Remarks "Late request" logs "Rejected (Remarks:
                // Late request)"; empty Remarks logs just "Rejected".
                string newVal = string.IsNullOrEmpty(Remarks) ? Status : Status + " (Remarks: " + Remarks + ")";
                LogAuditEvent(WFH_ID, Status, prior, newVal, auEmpId);
                // A justification gets its own audit row only on approval; for other statuses it
                // is passed to the procedure but not logged.
                if (Status == "Approved" && !string.IsNullOrEmpty(Justification))
                    LogAuditEvent(WFH_ID, "JustificationRecorded", null, Justification, auEmpId);
            }
        }
        return ds;
    }

    public DataSet UpdateWFHSanction_Group(string Status, string Remarks, int auEmpId, string XMLData)
    {
        DataSet ds = new DataSet();
        try
        {
            // The whole batch goes in one XMLData argument; this method reads no prior status and
            // writes no audit rows of its own.
            ds = DBCon.ExecuteDataSet("Proc_TA_UpdateWFHSanction_Group", Status, Remarks, auEmpId, XMLData);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public int WithdrawWFHEntry(int WFH_ID, int Emp_Id)
    {
        // Captured before withdrawal so the audit row keeps the status the entry had.
        string prior = GetPriorWFHStatus(WFH_ID);
        int rowsAffected = 0;
        try
        {
            DataSet ds = DBCon.ExecuteDataSet("Proc_TA_WithdrawWFHEntry", WFH_ID, Emp_Id);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                rowsAffected = Convert.ToInt32(ds.Tables[0].Rows[0]["RowsAffected"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        // When the procedure reports no affected rows nothing is logged and 0 is returned.
        if (rowsAffected > 0)
            LogAuditEvent(WFH_ID, "Withdrawn", prior, "Withdrawn", Emp_Id);
        return rowsAffected;
    }

    private string GetPriorWFHStatus(int WFH_ID)
    {
        try
        {
            DataSet dsWfh = GetWFHEntryById(WFH_ID);
            // Returns the status only when the first row exists, has a WFH_Status column and a
            // non-null value; in every other case, or on any exception, it returns null, so
            // callers log a null old value instead of failing.
            if (dsWfh != null && dsWfh.Tables.Count > 0 && dsWfh.Tables[0].Rows.Count > 0
                && dsWfh.Tables[0].Columns.Contains("WFH_Status")
                && dsWfh.Tables[0].Rows[0]["WFH_Status"] != DBNull.Value)
            {
                return Convert.ToString(dsWfh.Tables[0].Rows[0]["WFH_Status"]);
            }
        }
        catch { }
        return null;
    }

    public int DeleteWFHEntry(int WFH_ID, int AdminEmpId)
    {
        string prior = GetPriorWFHStatus(WFH_ID);
        int rowsAffected = 0;
        try
        {
            DataSet ds = DBCon.ExecuteDataSet("Proc_TA_DeleteWFHEntry", WFH_ID, AdminEmpId);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                rowsAffected = Convert.ToInt32(ds.Tables[0].Rows[0]["RowsAffected"]);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        // Attributed to AdminEmpId, and logged only when the procedure reports affected rows.
        if (rowsAffected > 0)
            LogAuditEvent(WFH_ID, "Deleted", prior, "Deleted", AdminEmpId);
        return rowsAffected;
    }

    public void LogAuditEvent(int WFH_ID, string EventType, string OldValue, string NewValue, long Emp_Id)
    {
        try
        {
            // OldValue and NewValue may be null, as in the Submitted and JustificationRecorded
            // events; a failure here is rethrown to the caller.
            DBCon.ExecuteNonQuery("Proc_TA_InsertWFHAuditLog", WFH_ID, EventType, OldValue, NewValue, Emp_Id);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectWFHAuditLog(int WFH_ID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = DBCon.ExecuteDataSet("Proc_TA_SelectWFHAuditLog", WFH_ID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public static string FormatAuditEventType(string eventType)
    {
        // Turns stored event codes into display labels; unlisted codes such as "Submitted" or
        // "Approved" are returned unchanged.
        switch (eventType)
        {
            case "Withdrawn":          return "Withdrawn by Employee";
            case "Deleted":            return "Cancelled by Admin/HR";
            case "ClubbedCountUpdated": return "Clubbed-Day Count Updated";
            case "JustificationRecorded": return "Justification Recorded";
            default:                   return eventType;
        }
    }
}
