/*
 * Builds attendance, shift, payslip and scheduler report data by running stored procedures and
 * returning DataSets. The typed Select methods bind named filters through db_Con. SelectReportData
 * instead parses a comma-separated name=value filter string into a Hashtable, stores the date
 * range and swipe type in instance members, and maps a report name to a procedure that the static
 * GetDataSet runs. GetDataSet builds a SqlCommand through GetDataCommand on a connection that
 * GetConnection opens with a decrypted connection string, and closes that connection after the
 * fill. For shift allocation the raw result is pivoted into a per-day grid of shift short names,
 * and temporary shift assignments from TempShiftAllocation are overlaid on that grid.
 */
using DataAccessLayer;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Cryptographys;

public partial class GetReports
{ 
    #region Early and Late Entry Report
    /// <summary>
    /// Takes a single start date, bound as DateTime, so the string must convert to a date.
    /// EmpAutoID is long here and is sent as Int64, while ParentId is still narrowed to Int16.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTempShiftReport(string dtFromDate, string levelId, string EmployeeId, string employeeName, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int ShiftId, long EmpAutoID)
    {
        DataSet dtst = new DataSet();
        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptTemporaryShift");
            dbcmd.CommandTimeout = 0;
            db_Con.AddInParameter(dbcmd, "@fromDate", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbcmd, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, employeeName);
            db_Con.AddInParameter(dbcmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@shift", DbType.Int32, ShiftId);
            db_Con.AddInParameter(dbcmd, "@EmpAutoId", DbType.Int64, EmpAutoID);
            // Loads into a table named "Table" so callers can find the result by that name.
            db_Con.LoadDataSet(dbcmd, dtst, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dtst;
    }

    /// <summary>
    /// Unlike the range reports, this method binds both dates as strings and leaves their
    /// conversion to the procedure. ExportType and MinExceptkHours are passed through unchanged.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectEarlyEntryReport(string Emp_Id, string levelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int ExportType, string MinExceptkHours, int EmpAutoID)
    {
        DataSet dtst = new DataSet();
        try
        {
            // A null name becomes an empty string, so @EmployeeName always carries a value rather
            // than a null.
            if (empName == null)
            {
                empName = "";
            }
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptEarlyEntry");
            dbcmd.CommandTimeout = 0;
            db_Con.AddInParameter(dbcmd, "@EmployeeID", DbType.String, Emp_Id);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levelID);
            db_Con.AddInParameter(dbcmd, "@FromDate", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@ToDate", DbType.String, dtToDate);
            db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbcmd, "@EmployeeCategory", DbType.Int32, employeeCategory);

            db_Con.AddInParameter(dbcmd, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@ExportType", DbType.Int32, ExportType);
            db_Con.AddInParameter(dbcmd, "@MINExceptionHOURS", DbType.String, MinExceptkHours);
            db_Con.AddInParameter(dbcmd, "@EmpAutoID", DbType.Int32, EmpAutoID);
            db_Con.LoadDataSet(dbcmd, dtst, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dtst;
    }

    /// <summary>
    /// Returns the stored filter settings for one email schedule, keyed by scheduleId, in a table
    /// named "Table".
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet GetEmailSchedulerFilterDetails(int scheduleId)
    {
        DataSet dtst = new DataSet();
        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_Ta_GetEmailScheduler_FilterDetails");
            dbcmd.CommandTimeout = 0;
            db_Con.AddInParameter(dbcmd, "@scheduleId", DbType.Int32, scheduleId);
            db_Con.LoadDataSet(dbcmd, dtst, "Table");
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return dtst;

    }
    /// <summary>
    /// Identical to the email variant except for the procedure it calls, so both return their
    /// filters in the same table shape.
    /// </summary>
    public DataSet GetWhatsAppSchedulerFilterDetails(int scheduleId)
    {
        DataSet dtst = new DataSet();
        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_Ta_GetWhatsAppScheduler_FilterDetails");
            dbcmd.CommandTimeout = 0;
            db_Con.AddInParameter(dbcmd, "@scheduleId", DbType.Int32, scheduleId);
            db_Con.LoadDataSet(dbcmd, dtst, "Table");
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return dtst;

    }

    #endregion

    #region General Monthly Attendance Report

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectGeneralMonthlyAttendanceReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, int DesignationId, string Gender, int shftId, int EmpAutoID)
    {
        DataSet dtst = new DataSet();
        try
        {
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptGeneralMonthlyAttendance");
            dbcmd.CommandTimeout = 0;
            db_Con.AddInParameter(dbcmd, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@ToDat", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbcmd, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbcmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@ShiftId", DbType.Int16, shftId);
            db_Con.AddInParameter(dbcmd, "@EmpAutoID", DbType.Int32, EmpAutoID);
            db_Con.LoadDataSet(dbcmd, dtst, "Table");
        }
        catch (Exception E)
        {
            throw E;
        }

        return dtst;
    }
    #endregion

    #region PayslipReport

    public DataSet SelectPayslipReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard,
        int ParentId, int DesignationId, string Gender, int shftId, int EmpAutoID)
    {
        DataSet dtst = new DataSet();
        try
        {

            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptPayrollgrid");
            dbcmd.CommandTimeout = 0;
            db_Con.AddInParameter(dbcmd, "@Fromdate1", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@Todate1", DbType.DateTime, dtToDate);
            db_Con.AddInParameter(dbcmd, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbcmd, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbcmd, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbcmd, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbcmd, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@DesignationID", DbType.Int32, DesignationId);
            db_Con.AddInParameter(dbcmd, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbcmd, "@EmpAutoID", DbType.Int32, EmpAutoID);
            db_Con.AddInParameter(dbcmd, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.LoadDataSet(dbcmd, dtst, "Table");

        }
        catch (Exception E)
        {
            throw E;
        }

        return dtst;
    }



    #endregion PayslipReport
    #region Select Report Data
    /// <summary>
    /// This function will use to get report data depending on filters and report name.
    /// </summary>
    /// <param name="Filters"></param>
    /// <param name="ReportName"></param>
    /// <param name="ReportType"></param>
    /// <returns></returns>
    public DataSet SelectReportData(string Filters, string ReportName, string ReportType)
    {
        // Returns an empty DataSet when ReportName matches no case, or when a case's own condition
        // is not met.
        DataSet objds = new DataSet();
        try
        {
            #region Df

            // Filters has the form "name=value,name=value". Commas therefore separate entries, and
            // a comma inside a value must be written as '~'.
            char[] chrSplit1 = new char[] { ',' };
            string[] ary_FilterParameter = Filters.Split(chrSplit1);
            Hashtable htble = new Hashtable();
            //Gettting DateFrom and Date To from Filters to Calculate Late and Early Exit
            foreach (string str in ary_FilterParameter)
            {
                char[] chrSplit2 = new char[] { '=' };
                // Every entry must contain '='. An entry without one splits into a single element,
                // and reading index 1 below throws.
                string[] ary_AddParameter = str.Split(chrSplit2);

                // FromDate and ToDate are kept in instance members because the shift-allocation
                // branch and TempShiftAllocation read them later in the same call. If a key
                // repeats, the last occurrence wins.
                if (ary_AddParameter[0].ToString() == "@fromDat" || ary_AddParameter[0].ToString() == "@FromDate1")
                {
                    FromDate = Convert.ToString(ary_AddParameter[1]);
                }
                if (ary_AddParameter[0].ToString() == "@ToDat" || ary_AddParameter[0].ToString() == "@ToDate1")
                {
                    ToDate = Convert.ToString(ary_AddParameter[1]);
                }
                // Every entry except @AllSwipesReportType goes into the parameter table. The swipe
                // type only selects the procedure and may overwrite @Type.
                if (ary_AddParameter[0] != "@AllSwipesReportType")
                {
                    // Restores commas inside values. For example, "@LevelID=1~2~3" is sent as
                    // "1,2,3".
                    ary_AddParameter[1] = ary_AddParameter[1].Replace('~', ',');
                    // Hashtable.Add throws on a duplicate key, so each parameter name may appear
                    // only once in Filters.
                    htble.Add(ary_AddParameter[0].ToString(), ary_AddParameter[1].ToString());
                    if (ReportName == "MustoRollReport")
                    {
                        if (ary_AddParameter[0] == "@Type")
                        {
                            // For this report the @Type value is also written to the session,
                            // which needs an active HTTP request with session state.
                            System.Web.HttpContext.Current.Session["strReportType"] = ary_AddParameter[1];
                        }
                    }
                }
                else
                {
                    // The swipe type is kept in an instance member, so it remains set from an
                    // earlier call on the same object when Filters omits it. For 2 or 4, @Type is
                    // replaced with the swipe type. If @Type appears later in Filters, its own Add
                    // then hits a duplicate key.
                    AllSwipesReportType = Convert.ToInt32(Convert.ToString(ary_AddParameter[1]));
                    if (AllSwipesReportType == 2 || AllSwipesReportType == 4)
                    {
                        htble.Remove("@Type");
                        htble.Add("@Type", ary_AddParameter[1].ToString());
                    }
                }


            }

            #endregion

            // Each case picks a procedure and may first add, change or remove parameters.
            // GetDataSet sends every remaining key as a named parameter.
            switch (ReportName)
            {

                #region Report_WeeklyWorkHours
                // if report name is Report_WeeklyWorkHours
                case "Report_WeeklyWorkHours":
                    // Drops @ReportType so it is not sent to this procedure.
                    htble.Remove("@ReportType");
                    objds = GetDataSet("Proc_TA_RptWeeklyWorkHours", htble);
                    break;
                #endregion

                #region Daily Portal Alerts

                // Runs only when the filters carry @IntimationType, and forces its value to "P".
                // Without that key the case leaves objds empty.
                case "DailyReport-DailyLeave":
                    if (htble.Contains("@IntimationType"))
                    {
                        htble["@IntimationType"] = "P";
                        objds = GetDataSet("Proc_TA_RptDailyLeaves_email", htble);
                    }
                    break;
                // The unplanned variant runs the same procedure as the previous case, with
                // @IntimationType forced to "U".
                case "DailyReport-DailyLeaveUnplanned":
                    if (htble.Contains("@IntimationType"))
                    {
                        htble["@IntimationType"] = "U";
                        objds = GetDataSet("Proc_TA_RptDailyLeaves_email", htble);
                    }
                    break;
                case "DailyReport-DailyPermission":
                    if (htble.Contains("@IntimationType"))
                    {
                        // The permission procedure takes the flag as @Type instead of
                        // @IntimationType. Add throws if the filters already contained @Type.
                        htble.Add("@Type", "P");
                        htble.Remove("@IntimationType");
                        objds = GetDataSet("Proc_TA_RptDailyPermission_email", htble);
                    }
                    break;
                case "DailyReport-DailyPermissionUnplanned":
                    if (htble.Contains("@IntimationType"))
                    {
                        htble.Add("@Type", "U");
                        htble.Remove("@IntimationType");
                        objds = GetDataSet("Proc_TA_RptDailyPermission_email", htble);
                    }
                    break;
                #endregion

                #region Report_Absent
                // if report name is Report_Absent
                case "Report_Absent":
                    objds = GetDataSet("Proc_Ta_rptAbsent", htble);
                    break;
                #endregion

                #region Report_GeneralMonthly_Attendance
                // if report name is Report_GeneralMonthly_Attendance
                case "Report_GeneralMonthly_Attendance":
                    objds = GetDataSet("Proc_TA_RptGeneralMonthlyAttendance", htble);
                    break;
                #endregion

                #region Report_EarltEntry
                // if report name is Report_EarltEntry
                case "Report_EarltEntry":

                    objds = GetDataSet("Proc_TA_RptEarlyEntry", htble);
                    break;
                #endregion

                #region Report_Late_Entry
                // if report name is Report_Late_Entry
                case "Report_Late_Entry":
                    objds = GetDataSet("Proc_TA_RptLateIn", htble);

                    break;
                #endregion

                #region Report_Early_Exit
                // if report name is Report_Early_Exit
                case "Report_Early_Exit":
                    objds = GetDataSet("Proc_TA_RptEarlyExit", htble);

                    break;
                #endregion

                #region Report_Late_Exit
                // if report name is Report_Late_Exit
                case "Report_Late_Exit":

                    objds = GetDataSet("proc_TA_RptLateExit", htble);

                    break;
                #endregion

                #region Report_OnDutyEntry
                // if report name is Report_OnDutyEntry
                case "Report_OnDutyEntry":

                    objds = GetDataSet("Proc_TA_RptOnDutyEntry", htble);

                    break;
                #endregion

                #region Report_Leave
                // if report name is Report_Leave
                case "Report_Leave":

                    // A ReportType of "0" selects the first procedure, and any other value selects
                    // the summary-details one.
                    if (ReportType == "0")
                    {
                        objds = GetDataSet("Proc_TA_RptLeave", htble);
                    }
                    else
                    {
                        objds = GetDataSet("Proc_TA_Rpt_LeaveSummaryDetails", htble);
                    }


                    break;
                #endregion Report_Leave

                #region Report_All_Swipes
                // if report name is Report_All_Swipes
                case "Report_All_Swipes":
                    // Values 2 and 4 share a procedure and, from the parsing step, carry the swipe
                    // type as @Type. Any value outside 0 to 4 leaves objds empty.
                    if (AllSwipesReportType == 0)
                    {
                        objds = GetDataSet("Proc_TA_RptMovementsEntry", htble);
                    }

                    else if (AllSwipesReportType == 1)
                    {
                        objds = GetDataSet("Proc_TA_RptMovementsEntry_FirstAndLast", htble);

                    }

                    else if (AllSwipesReportType == 2 || AllSwipesReportType == 4)
                    {
                        objds = GetDataSet("Proc_TA_RptMovementsEntryWithMatchedPunches", htble);

                    }


                    else if (AllSwipesReportType == 3)
                    {
                        objds = GetDataSet("Proc_TA_RptMovementsEntry_NotMatched", htble);
                    }

                    break;
                #endregion

                #region Report_Detailed_Attendance
                // if report name is Report_Detailed_Attendance
                case "Report_Detailed_Attendance":

                    objds = GetDataSet("Proc_TA_RptDetailAttendanceDynamicNew", htble);

                    break;
                #endregion

                #region Report_Monthly_Attendance
                // if report name is Report_Monthly_Attendance
                case "Report_Monthly_Attendance":

                    if (ReportType == "0")
                    {
                        objds = GetDataSet("Proc_TA_RptMonthlyAttendance", htble);
                    }
                    else
                    {
                        objds = GetDataSet("Proc_TA_RptMonthlyAttendance_Detail", htble);
                    }

                    break;
                #endregion

                #region Report_Punctuality
                // if report name is Report_Punctuality
                case "Report_Punctuality":

                    objds = GetDataSet("proc_ta_rptPunctuality", htble);

                    break;
                #endregion

                #region Report_Permission
                // if report name is Report_Permission
                case "Report_Permission":

                    objds = GetDataSet("Proc_TA_RptPermission", htble);

                    break;
                #endregion

                #region Report_Discrepancy
                // if report name is Report_Discrepancy
                case "Report_Discrepancy":

                    objds = GetDataSet("proc_ta_RptDiscrepancy", htble);

                    break;
                #endregion

                #region Report_ManualTimeEntry
                // if report name is Report_ManualTimeEntry
                case "Report_ManualTimeEntry":

                    objds = GetDataSet("Proc_TA_RptManualTimeEntry", htble);

                    break;
                #endregion

                #region Report_RawData
                // if report name is Report_RawData
                case "Report_RawData":
                // Both report names fall through to the same raw-data procedure.
                case "RawDataDetailed":
                    objds = GetDataSet("Proc_TA_rptRawData", htble);
                    break;
                #endregion

                #region MustoRollReport
                // if report name is MustoRollReport
                case "MustoRollReport":
                    if (ReportType == "0")
                    {
                        objds = GetDataSet("Proc_TA_RptEmployeeInOutSummary", htble);
                    }
                    else
                    {
                        // The detailed variant drops @Type, which for this report was still copied
                        // into the session during parsing.
                        htble.Remove("@Type");
                        objds = GetDataSet("Proc_TA_RptEmployeeInOutDetails", htble);
                    }

                    break;
                #endregion

                #region Report_SummaryReport
                // if report name is Report_SummaryReport
                case "Report_SummaryReport":

                    objds = GetDataSet("Proc_TA_RptHeadCountSummary", htble);

                    break;
                #endregion

                #region Report_Overtime
                // if report name is Report_Overtime
                case "Report_Overtime":
                    // The comp-off status procedure runs without @SanctionType. Every other
                    // ReportType goes to the overtime calculation with all filters.
                    if (ReportType == "OTCompOff")
                    {
                        htble.Remove("@SanctionType");
                        objds = GetDataSet("Proc_TA_RptEmployeeCompOffStatus", htble);
                    }

                    else
                    {
                        objds = GetDataSet("proc_OtCalculation", htble);
                    }
                    break;
                #endregion

                #region Report_LessHoursWorked
                // if report name is Report_LessHoursWorked
                case "Report_LessHoursWorked":

                    objds = GetDataSet("Proc_TA_RptLessHoursWorked", htble);
                    break;
                #endregion

                #region ShiftNotAllocatedReport
                case "Report_ShiftNotAllocated":
                    objds = GetDataSet("Proc_TA_RptShiftNotAllocated", htble);
                    break;
                #endregion

                #region Report_Employee_Shift_Allocation
                case "Report_Employee_Shift_Allocation":
                    // Pivots the raw shift-allocation rows into a grid with one column per day,
                    // replaces shift ids with short names, and overlays temporary shift
                    // assignments.
                    if (ReportType == "0")
                    {
                        DataSet myDs = new DataSet();
                        DataTable dtTemp = new DataTable();
                        // Runs first with the same filters and returns null when there are no
                        // temporary shifts. It depends on FromDate and ToDate having been set
                        // during parsing.
                        dtTemp = TempShiftAllocation(htble);

                        objds = GetDataSet("Proc_TA_RptShiftAllocation", htble);

                        DataTable dt1 = new DataTable();
                        // When the main result is empty, the temporary grid is appended as it
                        // stands, or an empty table if there is none, and the case ends.
                        if (objds.Tables["Table"] == null || objds.Tables["Table"].Rows.Count == 0)
                        {
                            if (dtTemp != null && dtTemp.Rows.Count != 0)
                            {
                                dt1 = dtTemp;
                            }
                            objds.Tables.Add(dt1);
                            break;
                        }


                        int days = 0;
                        int month = 0;
                        int year = 0;
                        int days1 = 0;
                        int month1 = 0;
                        int year1 = 0;

                        DataTable dt1Temp = new DataTable();
                        // Reads row 0 as the start date and row 1 as the end date, each laid out
                        // as year, month, day, so the procedure is expected to return two rows.
                        dt1Temp = GetDateMonthYear(FromDate, ToDate);
                        if (dt1Temp.Rows.Count > 0)
                        {
                            days = Convert.ToInt32(dt1Temp.Rows[0][2]);
                            month = Convert.ToInt32(dt1Temp.Rows[0][1]);
                            year = Convert.ToInt32(dt1Temp.Rows[0][0]);
                            days1 = Convert.ToInt32(dt1Temp.Rows[1][2]);
                            month1 = Convert.ToInt32(dt1Temp.Rows[1][1]);
                            year1 = Convert.ToInt32(dt1Temp.Rows[1][0]);
                        }

                        int abc = 0;
                        DataTable dt = new DataTable();
                        DataSet ds = new DataSet();
                        Hashtable htable = new Hashtable();
                        // Loads the Shift_Id to Shift_ShortName lookup once, with no parameters,
                        // and scans it for every day cell.
                        dt = GetDataSet("Proc_TA_GetShiftShortName", htable).Tables[0];
                        // Output columns run from 0 to N-5 for a source with N columns. For
                        // example, with N=40 the columns are Employee Name, Employee Id, Year,
                        // Month, then "1" to "31" at indexes 4 to 34, then Gender at index 35.
                        for (int i = 0; i <= objds.Tables[0].Columns.Count - 5; i++)
                        {
                            if (i == 0)
                            {
                                dt1.Columns.Add("Employee Name");
                            }
                            else if (i == 1)
                            {
                                dt1.Columns.Add("Employee Id");
                            }
                            else if (i == 2)
                            {
                                dt1.Columns.Add("Year");
                            }
                            else if (i == 3)
                            {
                                dt1.Columns.Add("Month");
                            }
                            else if (i == objds.Tables[0].Columns.Count - 5)
                            {
                                dt1.Columns.Add("Gender");
                            }
                            else
                            {
                                dt1.Columns.Add((i - 3).ToString());
                            }
                        }

                        foreach (DataRow dr in objds.Tables[0].Rows)
                        {
                            abc++;
                            dt1.Rows.Add();
                            for (int j = 0; j <= objds.Tables[0].Columns.Count - 5; j++)
                            {
                                // In the start month the loop jumps straight to the start day's
                                // column. For example, a start day of 15 sets j to 18, the column
                                // named "15", so earlier days stay empty.
                                if (j == 4 && Convert.ToInt32(dr["Month"]) == month && Convert.ToInt32(dr["Year"]) == year)
                                {
                                    j = days + 3;
                                }
                                if (j > 3 && j < objds.Tables[0].Columns.Count - 5)
                                {
                                    foreach (DataRow dr1 in dt.Rows)
                                    {
                                        // Every lookup row is compared with the cell. A matching
                                        // id gives its short name, "-1" gives "Off", and an id
                                        // with no match leaves the cell empty.
                                        if (dr[j].ToString() == dr1["Shift_Id"].ToString())
                                        {
                                            dt1.Rows[abc - 1][j] = dr1["Shift_ShortName"];
                                        }
                                        else if (dr[j].ToString() == "-1")
                                        {
                                            dt1.Rows[abc - 1][j] = "Off";
                                        }
                                    }
                                }
                                else
                                {
                                    if (j == 3)
                                    {
                                        // Turns the month number into an English month name
                                        // whatever the server culture. The merge below compares
                                        // months by this name.
                                        string monthName = new System.Globalization.CultureInfo("en-US", true).DateTimeFormat.GetMonthName(Convert.ToInt32(dr[j].ToString()));
                                        dt1.Rows[abc - 1][j] = monthName;
                                    }
                                    else if (j == objds.Tables[0].Columns.Count - 5)
                                    {
                                        dt1.Rows[abc - 1][j] = dr["Gender"];
                                    }
                                    else
                                    {
                                        dt1.Rows[abc - 1][j] = dr[j];
                                    }
                                }
                                // In the end month, after the end day's column the loop jumps to
                                // N-6, so the next step lands on Gender. For example, an end day
                                // of 10 stops after column 13, the column named "10".
                                if (days1 + 3 == j && Convert.ToInt32(dr["Month"]) == month1 && Convert.ToInt32(dr["Year"]) == year1)
                                {
                                    j = objds.Tables[0].Columns.Count - 6;
                                }
                            }

                        }
                        bool flag = false;
                        if (dtTemp != null)
                        {
                            foreach (DataRow dr1 in dtTemp.Rows)
                            {
                                flag = false;
                                foreach (DataRow dr in dt1.Rows)
                                {
                                    // A temporary row matches a grid row with the same Employee
                                    // Id, Year and month name. Both tables are built the same way,
                                    // so these values compare directly.
                                    if (dr1["Employee Id"].ToString() == dr["Employee Id"].ToString() && dr1["Year"].ToString() == dr["Year"].ToString() && dr1["Month"].ToString() == dr["Month"].ToString())
                                    {
                                        flag = true;
                                        for (int i = 0; i <= dtTemp.Columns.Count - 1; i++)
                                        {
                                            // Only day and later cells that are neither "0" nor
                                            // empty overwrite the grid, so a temporary assignment
                                            // replaces the regular shift only on the days it
                                            // covers.
                                            if (i > 3 && dr1[i].ToString() != "0" && dr1[i].ToString() != "")
                                            {
                                                dr[i] = dr1[i];
                                            }
                                        }
                                    }
                                }
                                if (!flag)
                                {
                                    // Temporary rows with no matching employee and month are added
                                    // as new grid rows.
                                    dt1.ImportRow(dr1);
                                }
                            }
                        }
                        // The pivoted grid is appended after the raw result, so Tables[0] still
                        // holds the procedure's own output.
                        objds.Tables.Add(dt1);
                    }
                    else
                    {
                        // A non-zero ReportType lists unallocated shifts instead, with @Religion
                        // removed from the filters.
                        htble.Remove("@Religion");
                        objds = GetDataSet("Proc_TA_RptShiftNotAllocated", htble);

                    }


                    break;
                #endregion

                #region MultiLingualReport
                case "System_MultiLingual":
                    objds = GetDataSet("Proc_TA_RptFirstInPunchDifference_email", htble);
                    break;

                    #endregion

            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        return objds;
    }
    #endregion

    #region Methods to get Data Set
    /// <summary>
    /// Instance-level access to the static GetDataSet, with the same behavior.
    /// </summary>
    public DataSet GetDatSet(string sql, Hashtable param)
    {
        return GetDataSet(sql, param);
    }

    /// <summary>
    /// Fills a new DataSet from the stored procedure. The finally block closes the connection that
    /// GetDataCommand opened and disposes the command and adapter, even when Fill throws.
    /// </summary>
    public static DataSet GetDataSet(string sql, Hashtable param)
    {
        try
        {
            DataSet data = new DataSet();
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = GetDataCommand(sql, param);
            try
            {
                adapter.Fill(data);
            }
            finally
            {
                adapter.SelectCommand.Connection.Close();
                adapter.SelectCommand.Dispose();
                adapter.Dispose();
            }

            return data;
        }
        catch (Exception x)
        {
            throw x;
        }
    }
    /// <summary>
    /// Builds a stored-procedure command on an already open connection. Each Hashtable key must be
    /// a string, or the foreach cast throws, and it becomes a named SqlParameter whose type is
    /// inferred from its value. Because the parser stores strings, every filter arrives as text.
    /// Parameters are matched by name, so the Hashtable's unordered iteration does not matter.
    /// </summary>
    public static System.Data.SqlClient.SqlCommand GetDataCommand(string sql, Hashtable param)
    {
        try
        {
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
            command.CommandText = sql;
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = GetConnection();

            if (param != null && param.Count > 0)
            {


                foreach (string name in param.Keys)
                {
                    command.Parameters.Add(new System.Data.SqlClient.SqlParameter(name, param[name]));

                }

            }
            return command;
        }
        catch (Exception x)
        {

            throw x;
        }
    }

    /// <summary>
    /// A newly constructed SqlConnection starts Closed, so the second branch opens it. The caller
    /// owns the open connection and must close it, as GetDataSet does.
    /// </summary>
    public static System.Data.SqlClient.SqlConnection GetConnection()
    {
        try
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(GetString());
            if (conn.State != ConnectionState.Closed)
            {
                conn.Close();
            }
            else if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
               
            return conn;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public static string GetString()
    {
        try
        {

            // The connection string is decrypted again on every call, since nothing here caches
            // it.
            string key = Cryptography.GetDecryptedConnectionString();
            return key;
        }

        catch (Exception G)
        {

            throw G;
        }
    }
    #endregion

    #region Methods to Get Date

    /// <summary>
    /// Returns the first table of the procedure, which SelectReportData reads as two rows: one for
    /// From and one for To.
    /// </summary>
    public DataTable GetDateMonthYear(string from, string to)
    {
        try
        {
            DataSet dtst=new DataSet();

            Hashtable param = new Hashtable();
            param.Add("@From", from);
            param.Add("@To", to);

            return GetDataSet("GetDateMonthYear", param).Tables[0];
        }
        catch (Exception e)
        {
            throw e;
        }
    }
    #endregion

    #region Method to TempShiftAllocation
    /// <summary>
    /// Builds the same day-column grid as the shift-allocation branch, but from temporary shift
    /// assignments. It returns null when the procedure yields no rows, which the caller checks.
    /// </summary>
    private DataTable TempShiftAllocation(Hashtable htable)
    {
        DataTable table = new DataTable();
        try
        {
            DataSet myDs = new DataSet();
            myDs = GetDataSet("Proc_TA_RptTempShiftAllocation", htable);

            if (myDs.Tables["Table"] == null || myDs.Tables["Table"].Rows.Count == 0)
            {
                table = null;
            }
            else
            {
                // Parses the FromDate and ToDate members with DateTime.Parse under the current
                // culture, so both must be in a format that culture accepts. The caller gets the
                // same values from GetDateMonthYear instead.
                int days = DateTime.Parse(Convert.ToString(FromDate)).Day;
                int month = DateTime.Parse(Convert.ToString(FromDate)).Month;
                int year = DateTime.Parse(Convert.ToString(FromDate)).Year;
                int month1 = DateTime.Parse(Convert.ToString(ToDate)).Month;
                int days1 = DateTime.Parse(Convert.ToString(ToDate)).Day;
                int year1 = DateTime.Parse(Convert.ToString(ToDate)).Year;

                int abc = 0;
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                Hashtable htable1 = new Hashtable();
                dt = GetDataSet("Proc_TA_GetShiftShortName", htable1).Tables[0];
                // Column layout matches the main grid: four fixed columns, day columns named "1"
                // upward, and Gender at index N-5.
                for (int i = 0; i <= myDs.Tables[0].Columns.Count - 5; i++)
                {
                    if (i == 0)
                    {
                        table.Columns.Add("Employee Name");
                    }
                    else if (i == 1)
                    {
                        table.Columns.Add("Employee Id");
                    }
                    else if (i == 2)
                    {
                        table.Columns.Add("Year");
                    }
                    else if (i == 3)
                    {
                        table.Columns.Add("Month");
                    }
                    else if (i == myDs.Tables[0].Columns.Count - 5)
                    {
                        table.Columns.Add("Gender");
                    }
                    else
                    {
                        table.Columns.Add((i - 3).ToString());
                    }
                }

                foreach (DataRow dr in myDs.Tables[0].Rows)
                {
                    abc++;
                    table.Rows.Add();
                    for (int j = 0; j <= myDs.Tables[0].Columns.Count - 5; j++)
                    {
                        // Starts the start month at the start day's column, as in the main pivot.
                        // Day d sits at index d+3.
                        if (j == 4 && Convert.ToInt32(dr["Month"]) == month && Convert.ToInt32(dr["Year"]) == year)
                        {
                            j = days + 3;
                        }
                        if (j > 3 && j < myDs.Tables[0].Columns.Count - 5)
                        {
                            foreach (DataRow dr1 in dt.Rows)
                            {
                                // Short names and "Off" are filled in the same way as the main
                                // grid, so the overlay compares like with like.
                                if (dr[j].ToString() == dr1["Shift_Id"].ToString())
                                {
                                    table.Rows[abc - 1][j] = dr1["Shift_ShortName"];
                                }
                                else if (dr[j].ToString() == "-1")
                                {
                                    table.Rows[abc - 1][j] = "Off";
                                }
                            }
                        }
                        else
                        {
                            if (j == 3)
                            {
                                string monthName = new System.Globalization.CultureInfo("en-US", true).DateTimeFormat.GetMonthName(Convert.ToInt32(dr[j].ToString()));
                                table.Rows[abc - 1][j] = monthName;
                            }
                            else if (j == myDs.Tables[0].Columns.Count - 5)
                            {
                                table.Rows[abc - 1][j] = dr["Gender"];
                            }
                            else
                            {
                                table.Rows[abc - 1][j] = dr[j];
                            }
                        }
                        // Stops the end month after the end day's column by jumping to N-6, so the
                        // next step fills Gender.
                        if (days1 + 3 == j && Convert.ToInt32(dr["Month"]) == month1 && Convert.ToInt32(dr["Year"]) == year1)
                        {
                            j = myDs.Tables[0].Columns.Count - 6;
                        }
                    }

                }
            }
        }
        catch (Exception e)
        {
            throw e;
        }
        return table;
    }
    #endregion

    #region Leaves & Permission Daily Report Angler
    /// <summary>
    /// Lists daily leaves for a single date, filtered by level, intimation type and the employee's
    /// reporting and sanctioning managers. Those ids are sent as Int64, and ParentId is sent as
    /// Int16.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLeavePermissionDailyReport_Leaves_Angler(string dtFromDate, string levelId, string IntimationType, long EmpAutoID,long ReportingTo, long SanctioningAuthority,
        int ParentId, string strUserGroupName)
    {
        DataSet dtst = new DataSet();
        try
        {
            
            DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_RptDailyLeaves");
            dbcmd.CommandTimeout = 0;

            
            db_Con.AddInParameter(dbcmd, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbcmd, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbcmd, "@IntimationType", DbType.String, IntimationType);
            db_Con.AddInParameter(dbcmd, "@EmpAutoId", DbType.Int64, EmpAutoID);

            db_Con.AddInParameter(dbcmd, "@ReportingTo", DbType.Int64, ReportingTo);
            db_Con.AddInParameter(dbcmd, "@SanctioningAuthority", DbType.Int64, SanctioningAuthority);
            db_Con.AddInParameter(dbcmd, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbcmd, "@UserGroupName", DbType.String, strUserGroupName);
            db_Con.LoadDataSet(dbcmd, dtst, "Table");
        }

        catch (Exception E)
        {
            throw E;



        }

        return dtst;

    }
   
    #endregion


    
}
