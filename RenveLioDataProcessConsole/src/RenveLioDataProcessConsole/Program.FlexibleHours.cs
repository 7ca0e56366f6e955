/*
 * Turns one employee's punches for one date into the processed attendance row, and takes one of
 * three paths: both first-in and last-out found, only one of them, or neither. The shift row, the
 * holiday flag and the leave sessions are read first because every path uses them. Each of these
 * sets the forenoon and afternoon codes, and later steps may overwrite them, so the order of steps
 * decides priority. The full path derives the expected arrival and departure from leave,
 * permission and temporary closing times. It then works out late entry, early exit, late exit,
 * shortfall and overtime, and writes them in one UPDATE statement passed to a stored procedure.
 * Each stage logs failures to the event log under its own tag and rethrows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Net.Mail;

namespace RenveLioDataProcessConsole
{
    partial class Program
    {


        /// <summary>
        /// Flags such as inOT_Eligible, inCompoffEligible, inIsOTRoundOff and inIsHalfDayAttendance
        /// are strings and count as set only when they equal "True" exactly. lateEntryCalc and
        /// earlyOutCalc turn the late-entry and early-exit calculations on when they are 1, while
        /// EarlyEntryCalc and lateExitCalc are only copied into the EarlyEntry and LateExit
        /// columns. inShftWeekOffOverTime and inShftHolyOverTime are multipliers for weekly-off and
        /// holiday overtime. inProcess_Rec_ID selects the TA_Tbl_ProcessedData row that every
        /// UPDATE below targets.
        /// </summary>
        private void FlexibleHoursCalculation(long inProcess_Rec_ID, int inEmployee_Id, string inEmployee_Code_Id, string inDate, string inInTime,
    string inOT_Eligible, string inStatus, double inShftWeekOffOverTime, double inShftHolyOverTime, string inHolidayOnWeeklyOff, long inShiftSettingsId,
    string inIsOTRoundOff, string inIsHalfDayAttendance, string inLevelId, string inCompoffEligible, int lateEntryCalc, int earlyOutCalc,
                int EarlyEntryCalc, int lateExitCalc)
        {
            // Outer guard: any failure, including one already logged by an inner stage, is logged
            // again under the generic tag and rethrown. One error can therefore produce two
            // event-log entries, and the caller still receives the exception.
            try
            {
                // These record which punches were found; the single-punch path uses them to
                // compute late entry only when there is an in punch but no out punch.
                bool InTimePresent = false;
                bool OutTimePresent = false;
                // Set from the shift's 24HrsShift column; when true the shift end is moved to the
                // next day, so a shift that starts and ends at the same clock time spans a whole
                // day.
                bool is24hrs = false;
                string strLeaveCode = string.Empty;
                string strAttendance = string.Empty;

                // Forenoon (FN) and afternoon (AN) codes start as Absent. They are overwritten in
                // turn by the holiday check, the leave sessions, the punch results and the leave
                // again, so the last assignment that runs decides the stored value.
                string strFNAttendanceCode = "Absent";
                string strANAttendanceCode = "Absent";

                // These keep "00:00" throughout, so the break and lunch minutes parsed from them
                // are zero, and the record gets zero break and lunch columns in every path.
                string strBreakHrs = "00:00";
                string strLunchHrs = "00:00";

                int iYearSettingId = 0;
                double dPermissionMins = 0;
                // The year setting id for the date is written unchanged to YearSettingId by all
                // three UPDATE statements.
                iYearSettingId = GetYearSettingId(Convert.ToDateTime(inDate));
                int Shiftid = 0;
                // The shift id steers the method: -1 is handled as a weekly off and a positive id
                // as a scheduled shift. An id of 0 gets neither the weekly-off nor the shift
                // calculations.
                Shiftid = GetShiftId(inEmployee_Id, Convert.ToDateTime(inDate), inEmployee_Code_Id);
                string strQuery = string.Empty;
                // The shift row is read once here, and the same table is reused below for start,
                // end, break, grace, half-day and overtime settings. Later reads index Rows[0]
                // directly inside the scheduled-shift code, so they rely on this row existing when
                // Shiftid is positive.
                strQuery = "Select * From TA_Tbl_Shift Where Shift_Id = " + Shiftid + " and Isdeleted = 0";
                System.Data.DataTable dt_WorkingHours = new System.Data.DataTable();

                // The shift's total working hours are kept in the time-of-day part of a DateTime.
                // The default value has a zero time, so a shift without Shift_TotalWorkingHours
                // counts as zero expected hours.
                DateTime shftWorkingHrs = new DateTime();
                string workingHrs = "00:00";

                // Set when a temporary closing time shortens the day; the UPDATE then writes the
                // workingHrs string instead of reformatting shftWorkingHrs.
                bool isWorkingHrsChanged = false;

                try
                {
                    dt_WorkingHours = objDatafunction.ExeQuery(strQuery, "TA_Tbl_Shift");
                    if (dt_WorkingHours.Rows.Count > 0)
                    {
                        if ((dt_WorkingHours.Rows[0]["Shift_TotalWorkingHours"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_TotalWorkingHours"].ToString() != string.Empty))
                        {
                            shftWorkingHrs = Convert.ToDateTime(dt_WorkingHours.Rows[0]["Shift_TotalWorkingHours"]);
                        }
                    }

                    // dtPermission is not a local, so this result stays on the instance after the
                    // call. When an approved permission carries No_Of_Hours, that duration is
                    // taken off the shift hours right away.
                    dtPermission = CheckPermissionAppliedorNot(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                    if (dtPermission.Rows.Count > 0)
                    {
                        if (dtPermission.Rows[0]["No_Of_Hours"] != DBNull.Value)
                        {
                            if (dtPermission.Rows[0]["No_Of_Hours"].ToString() != string.Empty)
                            {
                                DateTime dtnoOfHrs = DateTime.Now;
                                dtnoOfHrs = Convert.ToDateTime(dtPermission.Rows[0]["No_Of_Hours"].ToString());

                                // Subtracting a TimeSpan keeps a DateTime whose time of day is the
                                // remaining hours: 08:00 of shift hours minus a 01:30 permission
                                // leaves 06:30 for the steps below.
                                shftWorkingHrs = Convert.ToDateTime(shftWorkingHrs.Subtract(dtnoOfHrs.TimeOfDay));
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Each stage logs its own tag with the process record, employee and date, then
                    // rethrows, so processing of this day stops at the first failing stage.
                    WriteErrorToEventLog("DataProcess", "function : FlexibleHoursCalculation(Shift); ProcessRecID : " +
                        inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                        inDate + "; Error : " + ex.Message);

                    throw ex;
                }


                string strDate = string.Empty;
                // The yyyy-MM-dd form is used as the holiday procedure's date range. It is also
                // the prefix onto which clock times are appended and parsed into full DateTimes
                // further down.
                strDate = Convert.ToDateTime(inDate).ToString("yyyy-MM-dd");

                OleDbParameter FromDate = new OleDbParameter("@FromDate", strDate);
                OleDbParameter ToDate = new OleDbParameter("@ToDate", strDate);
                OleDbParameter HolidayType = new OleDbParameter("@HolidayType", "G");
                OleDbParameter EmployeeAutoId = new OleDbParameter("@EmployeeAutoId", inEmployee_Id);
                // The procedure gets the same date as both from and to, so it checks this single
                // day for the employee.
                OleDbParameter[] Param = { FromDate, ToDate, HolidayType, EmployeeAutoId };
                int Holiday = 0;
                try
                {
                    // Any non-zero return marks the date as a holiday for this employee; zero
                    // means an ordinary day.
                    Holiday = objDatafunction.SP_ExecuteWithReturn(Param, "Proc_TA_CheckHolidayBasedOnLevel");
                }
                catch (Exception ex)
                {
                    WriteErrorToEventLog("DataProcess", "function : FlexibleHoursCalculation(Holiday); ProcessRecID : " +
                        inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                        inDate + "; Error : " + ex.Message);

                    throw ex;
                }

                // Holiday fills both halves first; an approved leave read next can still replace
                // either half.
                if (Holiday != 0)
                {
                    strANAttendanceCode = "Holiday";
                    strFNAttendanceCode = "Holiday";
                }

                // strLeaveDay lives on the instance, so it is cleared here; otherwise a previous
                // call's session label would carry into this employee and date.
                strLeaveDay = "";

                string strLeaveType = string.Empty;
                string strLeaveAttendance = string.Empty;
                System.Data.DataTable dtLeave = new System.Data.DataTable();
                try
                {
                    // Approved leave covering the date; an empty table leaves the codes set by the
                    // holiday step.
                    dtLeave = CheckLeaveAppliedorNot(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                    if (dtLeave.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtLeave.Rows.Count; i++)
                        {
                            // CheckLeave turns the leave's date range and sessions into a label
                            // for this date. The code later compares that label with "Full Day",
                            // "First Session" and "Second Session".
                            strLeaveDay = CheckLeave(Convert.ToDateTime(inDate), dtLeave.Rows[i]["Leave_FromDate"].ToString(),
                            dtLeave.Rows[i]["Leave_ToDate"].ToString(), dtLeave.Rows[i]["Leave_SessionFrom"].ToString(),
                            dtLeave.Rows[i]["Leave_SessionTo"].ToString());

                            // A category of "Leave" is resolved to the specific leave type through
                            // LeaveType_id. Any other non-empty category text is used directly as
                            // the attendance code.
                            strLeaveType = GetLeaveCategory(dtLeave.Rows[i]["Type"].ToString());
                            if (strLeaveType != string.Empty && strLeaveType == "Leave")
                            {
                                {
                                    // Only a positive LeaveType_id is looked up. A non-numeric
                                    // value makes int.Parse throw, which the catch below logs and
                                    // rethrows.
                                    if (int.Parse(Convert.ToString(dtLeave.Rows[i]["LeaveType_id"])) > 0)
                                    {
                                        strLeaveAttendance = GetLeaveType(int.Parse(Convert.ToString(dtLeave.Rows[i]["LeaveType_id"])));
                                        // Sessions map onto halves. First half to Second half
                                        // fills both codes, First half to First half fills only
                                        // the forenoon, and Second half to Second half fills only
                                        // the afternoon. Any other pairing leaves both codes as
                                        // they were.
                                        if (Convert.ToString(dtLeave.Rows[i]["Leave_SessionFrom"]) == "First half" &&
                                        Convert.ToString(dtLeave.Rows[i]["Leave_SessionTo"]) == "Second half")
                                        {
                                            strFNAttendanceCode = strANAttendanceCode = strLeaveAttendance;
                                        }
                                        else if (Convert.ToString(dtLeave.Rows[i]["Leave_SessionFrom"]) == "First half" &&
                                            Convert.ToString(dtLeave.Rows[i]["Leave_SessionTo"]) == "First half")
                                        {
                                            strFNAttendanceCode = strLeaveAttendance;

                                        }
                                        else if (Convert.ToString(dtLeave.Rows[i]["Leave_SessionFrom"]) == "Second half" &&
                                            Convert.ToString(dtLeave.Rows[i]["Leave_SessionTo"]) == "Second half")
                                        {
                                            strANAttendanceCode = strLeaveAttendance;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same session mapping as above, except that the category text
                                // itself becomes the code for the halves the leave covers.
                                if (Convert.ToString(dtLeave.Rows[i]["Leave_SessionFrom"]) == "First half" &&
                                 Convert.ToString(dtLeave.Rows[i]["Leave_SessionTo"]) == "Second half")
                                {
                                    strFNAttendanceCode = strANAttendanceCode = strLeaveType;
                                }
                                else if (Convert.ToString(dtLeave.Rows[i]["Leave_SessionFrom"]) == "First half" &&
                                    Convert.ToString(dtLeave.Rows[i]["Leave_SessionTo"]) == "First half")
                                {
                                    strFNAttendanceCode = strLeaveType;

                                }
                                else if (Convert.ToString(dtLeave.Rows[i]["Leave_SessionFrom"]) == "Second half" &&
                                    Convert.ToString(dtLeave.Rows[i]["Leave_SessionTo"]) == "Second half")
                                {
                                    strANAttendanceCode = strLeaveType;
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorToEventLog("DataProcess", "function : FlexibleHoursCalculation(Leave); ProcessRecID : " +
                        inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                        inDate + "; Error : " + ex.Message);

                    throw ex;
                }

                string strInTime = string.Empty;
                string strOutTime = string.Empty;

                // Late-in, early-out and late-exit durations default to "00:00" and their minute
                // counts to 0. They keep these values unless the matching calculation finds a
                // difference.
                string strLateIn = "00:00";
                string strEarlyOut = "00:00";
                string strLateExitHours = "00:00";


                double LateEntryMins = 0;
                double EarlyOutMins = 0;
                double LateExitMins = 0;
                // Written to TotalDays: 1 for a whole day, and 0.5 when a first- or second-session
                // leave covers half of it.
                double DayFraction = 1;
                string FirstIn = string.Empty;
                string LastOut = string.Empty;
                string FirstInPunchType = string.Empty;
                string LastOutPunchType = string.Empty;
                DateTime Indate = new DateTime();
                DateTime Outdate = new DateTime();
                string Indatestr = string.Empty;
                string Outdatestr = string.Empty;
                string strShiftfirsthalfendtime = string.Empty;
                string strShiftsecondhalfstarttime = string.Empty;

                // Becomes "Y" on holidays. It suppresses late entry, early exit and late exit, and
                // makes all hours worked count as extra hours.
                string OT_Only = "N";
                try
                {
                    // First-in time and punch type come back as strings; an empty string means the
                    // date has no in punch.
                    FirstIn = GetFirstIn(inEmployee_Code_Id, strDate);
                    FirstInPunchType = GetFirstInPunchType(inEmployee_Code_Id, strDate);
                }
                catch (Exception ex)
                {
                    WriteErrorToEventLog("DataProces", "function : FlexibleHoursCalculation(GetFirstIn); ProcessRecID : " +
                        inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                        inDate + "; Error : " + ex.Message);

                    throw ex;
                }

                try
                {
                    // Unlike the first-in lookup, the last-out lookup also receives the shift id;
                    // an empty result means no out punch.
                    LastOut = GetLastOut(inEmployee_Code_Id, strDate, Shiftid);
                    LastOutPunchType = GetLastOutPunchType(inEmployee_Code_Id, strDate);
                }
                catch (Exception ex)
                {
                    WriteErrorToEventLog("DataProcess", "function : FlexibleHoursCalculation(GetLastOut); ProcessRecID : " +
                        inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                        inDate + "; Error : " + ex.Message);

                    throw ex;
                }

                if (FirstIn != string.Empty)
                {
                    // Full timestamps are kept in Indate and Outdate for comparisons. The short
                    // time and date strings go to the InTime, OutTime, Indate and Outdate columns.
                    Indate = DateTime.Parse(FirstIn);
                    strInTime = Indate.ToShortTimeString();
                    Indatestr = Indate.ToShortDateString();
                    InTimePresent = true;
                }
                if (LastOut != string.Empty)
                {
                    Outdate = DateTime.Parse(LastOut);
                    strOutTime = Outdate.ToShortTimeString();
                    Outdatestr = Outdate.ToShortDateString();
                    OutTimePresent = true;
                }

                // At least one punch exists, so the punch-based paths run. With no punches, the
                // final else branch sets attendance from holiday, weekly off and leave alone.
                if (FirstIn != string.Empty || LastOut != string.Empty)
                {
                    TimeSpan InTime = new TimeSpan();
                    TimeSpan OutTime = new TimeSpan();
                    DateTime entrytime = DateTime.Now;
                    // InTime and OutTime hold only clock times parsed back from the short time
                    // strings, so seconds are dropped.
                    if (strInTime != string.Empty)
                    {
                        entrytime = DateTime.Parse(strInTime.ToString());
                        InTime = entrytime.TimeOfDay;
                    }
                    if (strOutTime != string.Empty)
                    {
                        entrytime = DateTime.Parse(strOutTime.ToString());
                        OutTime = entrytime.TimeOfDay;
                    }

                    string strShiftStartTime = string.Empty;
                    string strShiftEndTime = string.Empty;
                    string strShiftBreakStartTime1 = "00:00";
                    string strShiftBreakEndTime1 = "00:00";
                    string strShiftBreakStartTime2 = "00:00";
                    string strShiftBreakEndTime2 = "00:00";
                    string strShiftBreakStartTime3 = "00:00";
                    string strShiftBreakEndTime3 = "00:00";
                    string strGraceIn = "00:00";
                    string strGraceOut = "00:00";
                    double dShiftWrkdayOverTime = 0;
                    double dShftWeekOffOverTime = 0;
                    double dShftHolyOverTime = 0;
                    double differdr = 0;
                    string strMinTimeorOT = "00:00";
                    string strMaxTimeorOT = "00:00";
                    string fhwh = "00:00";
                    string shwh = "00:00";
                    int iHrsIn_Hr = 0;
                    int iHrsIn_Min = 0;
                    bool bShiftType = true;

                    // Each shift column is copied only when it is neither NULL nor empty.
                    // Otherwise the defaults above stay in place: "00:00" for breaks, grace and
                    // overtime limits, and zero for the working-day overtime multiplier.
                    if (dt_WorkingHours.Rows.Count > 0)
                    {
                        if ((dt_WorkingHours.Rows[0]["Shift_TotalWorkingHours"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_TotalWorkingHours"].ToString() != string.Empty))
                        {
                            iHrsIn_Hr = shftWorkingHrs.Hour; iHrsIn_Min = shftWorkingHrs.Minute;
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_StartTime"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_StartTime"].ToString() != string.Empty))
                        {
                            strShiftStartTime = dt_WorkingHours.Rows[0]["Shift_StartTime"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_EndTime"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_EndTime"].ToString() != string.Empty))
                        {
                            strShiftEndTime = dt_WorkingHours.Rows[0]["Shift_EndTime"].ToString();
                        }
                        // Up to three breaks are read; a pair that is not configured stays "00:00"
                        // and is passed on to the break calculation as such.
                        if ((dt_WorkingHours.Rows[0]["Shift_BreakStartTime1"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_BreakStartTime1"].ToString() != string.Empty))
                        {
                            strShiftBreakStartTime1 = dt_WorkingHours.Rows[0]["Shift_BreakStartTime1"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_BreakEndTime1"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_BreakEndTime1"].ToString() != string.Empty))
                        {
                            strShiftBreakEndTime1 = dt_WorkingHours.Rows[0]["Shift_BreakEndTime1"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_BreakStartTime2"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_BreakStartTime2"].ToString() != string.Empty))
                        {
                            strShiftBreakStartTime2 = dt_WorkingHours.Rows[0]["Shift_BreakStartTime2"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_BreakEndTime2"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_BreakEndTime2"].ToString() != string.Empty))
                        {
                            strShiftBreakEndTime2 = dt_WorkingHours.Rows[0]["Shift_BreakEndTime2"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_BreakStartTime3"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_BreakStartTime3"].ToString() != string.Empty))
                        {
                            strShiftBreakStartTime3 = dt_WorkingHours.Rows[0]["Shift_BreakStartTime3"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_BreakEndTime3"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_BreakEndTime3"].ToString() != string.Empty))
                        {
                            strShiftBreakEndTime3 = dt_WorkingHours.Rows[0]["Shift_BreakEndTime3"].ToString();
                        }
                        // Grace-in is added to the expected arrival, and grace-out is subtracted
                        // from the expected departure, when late entry and early exit are tested.
                        if ((dt_WorkingHours.Rows[0]["Shift_GraceInTime"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_GraceInTime"].ToString() != string.Empty))
                        {
                            strGraceIn = dt_WorkingHours.Rows[0]["Shift_GraceInTime"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_GraceOutTime"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_GraceOutTime"].ToString() != string.Empty))
                        {
                            strGraceOut = dt_WorkingHours.Rows[0]["Shift_GraceOutTime"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_WorkingDay_OverTime"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_WorkingDay_OverTime"].ToString() != string.Empty))
                        {
                            // Working-day overtime multiplier. While it stays 0 no working-day
                            // overtime is paid, because the overtime step requires it to be
                            // non-zero.
                            dShiftWrkdayOverTime = Convert.ToDouble(dt_WorkingHours.Rows[0]["Shift_WorkingDay_OverTime"]);
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_MinTimeOT"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_MinTimeOT"].ToString() != string.Empty))
                        {
                            // Minimum and maximum overtime durations bound the working-day
                            // overtime window applied near the end of the scheduled-shift code.
                            strMinTimeorOT = dt_WorkingHours.Rows[0]["Shift_MinTimeOT"].ToString();
                        }
                        // First-half end and second-half start adjust the expected arrival and
                        // departure for half-day leave, permission and temporary closing times.
                        if ((dt_WorkingHours.Rows[0]["shift_FirstHalf_EndTime"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["shift_FirstHalf_EndTime"].ToString() != string.Empty))
                        {
                            strShiftfirsthalfendtime = Convert.ToString(dt_WorkingHours.Rows[0]["shift_FirstHalf_EndTime"]);
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_SecondHalf_StartTime"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_SecondHalf_StartTime"].ToString() != string.Empty))
                        {
                            strShiftsecondhalfstarttime = dt_WorkingHours.Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_MaxTimeOT"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_MaxTimeOT"].ToString() != string.Empty))
                        {
                            strMaxTimeorOT = dt_WorkingHours.Rows[0]["Shift_MaxTimeOT"].ToString();
                        }
                        // First- and second-half working hours in hh:mm form. They feed the
                        // expected-minutes calculation and replace the day's hours when half of
                        // the day is on leave.
                        if ((dt_WorkingHours.Rows[0]["Shift_FirstHalfWorkingHours"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_FirstHalfWorkingHours"].ToString() != string.Empty))
                        {
                            fhwh = dt_WorkingHours.Rows[0]["Shift_FirstHalfWorkingHours"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_SecondHalfWorkingHours"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["Shift_SecondHalfWorkingHours"].ToString() != string.Empty))
                        {
                            shwh = dt_WorkingHours.Rows[0]["Shift_SecondHalfWorkingHours"].ToString();
                        }
                        if ((dt_WorkingHours.Rows[0]["ShiftType"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["ShiftType"].ToString() != string.Empty))
                        {
                            bShiftType = Convert.ToBoolean(dt_WorkingHours.Rows[0]["ShiftType"]);
                        }
                        if ((dt_WorkingHours.Rows[0]["24HrsShift"] != DBNull.Value) && (dt_WorkingHours.Rows[0]["24HrsShift"].ToString() != string.Empty))
                        {
                            is24hrs = Convert.ToBoolean(dt_WorkingHours.Rows[0]["24HrsShift"]);
                        }
                    }

                    TimeSpan diffTime = TimeSpan.MaxValue;
                    TimeSpan minTime = new TimeSpan();
                    // Window bounds as durations: a Shift_MinTimeOT of "00:30" gives 30 minutes
                    // and a Shift_MaxTimeOT of "02:00" gives 120. A "00:00" value leaves the bound
                    // at zero for the minimum and sets no maximum.
                    if (strMinTimeorOT != "00:00")
                    {
                        entrytime = DateTime.Parse(strMinTimeorOT);
                        minTime = entrytime.TimeOfDay;
                    }
                    if (strMaxTimeorOT != "00:00")
                    {
                        entrytime = DateTime.Parse(strMaxTimeorOT);
                        diffTime = entrytime.TimeOfDay;
                    }

                    // Holiday is checked again here to set OT_Only, which the holiday branch and
                    // the single-punch path both test.
                    if (Holiday != 0)
                    {
                        OT_Only = "Y";
                        strANAttendanceCode = "Holiday";
                        strFNAttendanceCode = "Holiday";
                    }

                    // Both punches present: full calculation. The else branch handles a day with
                    // only one punch.
                    if (strInTime != string.Empty && strOutTime != string.Empty)
                    {
                        bool boolcheck = false;
                        DateTime dateShftStartTime = new DateTime();
                        DateTime dateShftEndTime = new DateTime();

                        string strStartTime = strDate + " " + strShiftStartTime;
                        dateShftStartTime = DateTime.Parse(strStartTime);
                        string strEndTime = strDate + " " + strShiftEndTime;
                        dateShftEndTime = DateTime.Parse(strEndTime);

                        string strshftstarttime = dateShftStartTime.ToString("hh:mm:ss tt");
                        string strshftendtime = dateShftEndTime.ToString("hh:mm:ss tt");
                        // In the "hh:mm:ss tt" form the AM/PM designator follows the first nine
                        // characters. A shift starting 10:00 PM and ending 06:00 AM reads PM then
                        // AM, so its end moves to the next day and boolcheck marks the shift as
                        // overnight.
                        string strShiftTimeSub = strshftstarttime.Substring(9, 2);
                        string strShiftTimeSub1 = strshftendtime.Substring(9, 2);

                        if (strShiftTimeSub == "PM" && strShiftTimeSub1 == "AM")
                        {
                            boolcheck = true;
                            dateShftEndTime = dateShftEndTime.AddDays(1);
                        }
                        // A 24-hour shift also ends on the next day, so its window spans a full
                        // day from the start time.
                        if (is24hrs)
                            dateShftEndTime = dateShftEndTime.AddDays(1);
                        // Weekly-off and holiday overtime multipliers come from the parameters,
                        // not from the shift row.
                        dShftWeekOffOverTime = inShftWeekOffOverTime;
                        dShftHolyOverTime = inShftHolyOverTime;

                        string strHoursWorked = "00:00";
                        string strLessHrs = "00:00";
                        string strExtraHrs = "00:00";
                        string strOT = "00:00";
                        string strNormOT = "00:00";
                        string strOffHrsOT = "00:00";
                        string strHolHrsOT = "00:00";

                        double WorkingMins = 0;
                        double dRoundDayWorkingHours = 0;
                        double dHolOTMins = 0;
                        double dOffOTMins = 0;
                        double dOTMins = 0;
                        // Minutes physically worked on the date. The rest of the method treats
                        // this value as minutes and clamps a negative result to zero before using
                        // it.
                        dRoundDayWorkingHours = CalculatePhysicalWorkHours(inEmployee_Code_Id, strDate);

                        double TotalBreakMins = 0;
                        TotalBreakMins = CalculateTotalBreakHours(strDate, boolcheck, strShiftBreakStartTime1,
                            strShiftBreakEndTime1, strShiftBreakStartTime2, strShiftBreakEndTime2, strShiftBreakStartTime3,
                            strShiftBreakEndTime3);

                        // Holiday path: every worked minute becomes holiday overtime when the
                        // employee is OT- or comp-off-eligible. For example, 300 minutes with a
                        // multiplier of 2 give 600 overtime minutes, and with a multiplier of 0
                        // the 300 minutes are kept as they are.
                        if (Holiday != 0)
                        {
                            strFNAttendanceCode = "Holiday";
                            strANAttendanceCode = "Holiday";
                            strAttendance = "Holiday";
                            OT_Only = "Y";
                            if (dRoundDayWorkingHours < 0)
                            {
                                dRoundDayWorkingHours = 0;
                            }
                            if (inOT_Eligible == "True" || inCompoffEligible == "True")
                            {
                                // With no scheduled shift, a holiday that falls on a weekly off
                                // uses the weekly-off multiplier instead of the holiday one.
                                if (Shiftid == -1)
                                {
                                    if (inHolidayOnWeeklyOff == "WeeklyOff")
                                    {
                                        dShftHolyOverTime = dShftWeekOffOverTime;
                                    }
                                }
                                // A zero multiplier means worked minutes count one for one rather
                                // than being zeroed.
                                if (dShftHolyOverTime != 0)
                                {
                                    dHolOTMins = dRoundDayWorkingHours * dShftHolyOverTime;
                                }
                                else
                                {
                                    dHolOTMins = dRoundDayWorkingHours;
                                }
                                // Rounding applies only when inIsOTRoundOff is "True"; the
                                // settings id is passed along with the minutes.
                                if (inIsOTRoundOff == "True")
                                {
                                    dHolOTMins = OverTimeRoundOff(dHolOTMins, inShiftSettingsId, inIsOTRoundOff);
                                }

                                strHolHrsOT = TimeFormat(dHolOTMins);

                            }
                            else
                            {
                                strHolHrsOT = "00:00";
                                dHolOTMins = 0;
                            }
                            // On a holiday the reported hours worked are the full physical
                            // minutes.
                            WorkingMins = dRoundDayWorkingHours;
                        }
                        else
                        {
                            int cntWeekday = 0;

                            // A return of 1 means the date is an extra weekly off for this
                            // employee, which the next test handles in the same way as a shift id
                            // of -1.
                            cntWeekday = CheckAdditionalWeekOff(Convert.ToDateTime(inDate), inEmployee_Code_Id);
                            if (((Shiftid == -1) || (cntWeekday == 1)))
                            {
                                // On a weekly off the break minutes come from the weekly-off
                                // calculation rather than from the shift's breaks.
                                TotalBreakMins = GetWeeklyOffBreakMins(inEmployee_Id, strDate, inEmployee_Code_Id);
                                if (dRoundDayWorkingHours < 0)
                                {
                                    dRoundDayWorkingHours = 0;
                                }
                                if (inOT_Eligible == "True" || inCompoffEligible == "True")
                                {
                                    if (dShftWeekOffOverTime != 0)
                                    {
                                        // Weekly-off overtime is all worked minutes times the
                                        // multiplier: 360 minutes at 1.5 give 540, and a zero
                                        // multiplier leaves 360.
                                        dOffOTMins = dRoundDayWorkingHours * dShftWeekOffOverTime;
                                    }
                                    else
                                    {
                                        dOffOTMins = dRoundDayWorkingHours;
                                    }
                                    if (inIsOTRoundOff == "True")
                                    {
                                        dOffOTMins = OverTimeRoundOff(dOffOTMins, inShiftSettingsId, inIsOTRoundOff);
                                    }
                                    strOffHrsOT = TimeFormat(dOffOTMins);
                                }
                                else
                                {
                                    strOffHrsOT = "00:00";
                                    dOffOTMins = 0;
                                }
                                // Shiftid is forced to -1 so that the rest of the method,
                                // including the UPDATE, treats an additional weekly off like a
                                // normal one. Hours worked come from physical minutes, and WorkHrs
                                // is written as NULL.
                                Shiftid = -1;
                                strAttendance = "Weekly Off";
                                strANAttendanceCode = "Weekly Off";
                                strFNAttendanceCode = "Weekly Off";

                                WorkingMins = dRoundDayWorkingHours;
                            }
                            else if (Shiftid > 0)
                            {
                                // Scheduled-shift path. A shift id of 0 on a day that is neither a
                                // holiday nor a weekly off matches no branch, so its worked and
                                // overtime minutes stay zero. Here the permission is re-read with
                                // its From and To times, which the first lookup did not use.
                                System.Data.DataTable dtPermissionDetail = new System.Data.DataTable();
                                TimeSpan dtnoOfHrs = new TimeSpan(); string strPermissionPeriod = "00:00";
                                DateTime dtPermissionStartTime = new DateTime();
                                DateTime dtPermissionEndTime = new DateTime();
                                try
                                {
                                    // Reads the approved, non-deleted permission for this
                                    // employee's swipe card on the date. Quotes in the card number
                                    // are doubled so that the literal stays intact.
                                    string strpermissionquery = "SELECT P.Permission_FromTime,P.Permission_ToTime,P.No_Of_Hours " +
                                              "FROM TA_Tbl_Permission P,TA_Tbl_Employee E WHERE E.Employee_Id = P.Employee_Id " +
                                              "AND E.SwipeCardNo='" + (inEmployee_Code_Id ?? string.Empty).Replace("'", "''") + "' AND P.Permission_Date = '" + Convert.ToDateTime(inDate) + "' AND P.Permission_Status='Approved' AND P.IsDeleted=0";

                                    dtPermissionDetail = objDatafunction.ExeQuery(strpermissionquery, "TA_Tbl_Permission");

                                    // Only the first permission row is used.
                                    if (dtPermissionDetail.Rows.Count > 0)
                                    {
                                        dtPermissionStartTime = DateTime.Parse(dtPermissionDetail.Rows[0]["Permission_FromTime"].ToString());
                                        dtPermissionEndTime = DateTime.Parse(dtPermissionDetail.Rows[0]["Permission_ToTime"].ToString());
                                        // The permission period is To minus From: 10:00 to 11:30
                                        // gives 01:30:00, which is kept as a string and converted
                                        // to minutes later.
                                        dtnoOfHrs = dtPermissionEndTime.Subtract(dtPermissionStartTime);
                                        strPermissionPeriod = dtnoOfHrs.ToString();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WriteErrorToEventLog("DataError", "function : FlexibleHoursCalculation(Permission); ProcessRecID : " +
                                    inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                                    inDate + "; Error : " + ex.ToString());
                                    throw ex;
                                }

                                string LeaveInTime = string.Empty;

                                // A first-session leave means the employee is expected from the
                                // second-half start, and the day counts as half.
                                if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveDay == "First Session")
                                    {
                                        DayFraction = 0.5;
                                        LeaveInTime = dt_WorkingHours.Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    }
                                }
                                // Without a first-session leave, a permission can move the
                                // expected arrival. If it ends at the first-half end, arrival
                                // moves to the second-half start. If it ends when the second break
                                // starts, arrival moves to the second break end. Otherwise, if the
                                // shift start lies inside the permission, arrival moves to the
                                // permission end. Example: shift start 09:00 and permission
                                // 09:00–10:30 give an expected arrival of 10:30.
                                if (LeaveInTime == string.Empty)
                                {
                                    if (dtPermissionDetail.Rows.Count > 0)
                                    {
                                        DateTime dtPertime = DateTime.Parse(dtPermissionDetail.Rows[0]["Permission_ToTime"].ToString());
                                        string ptime = dtPertime.ToShortTimeString();
                                        DateTime dtPertime1 = DateTime.Parse(dt_WorkingHours.Rows[0]["Shift_FirstHalf_EndTime"].ToString());

                                        // Times are compared through their short time strings, so
                                        // they match on hour and minute only.
                                        if (ptime == dtPertime1.ToShortTimeString())
                                        {
                                            LeaveInTime = dt_WorkingHours.Rows[0]["Shift_SecondHalf_StartTime"].ToString();

                                        }
                                        else
                                        {
                                            DateTime dtPertime2 = DateTime.Parse(dtPermissionDetail.Rows[0]["Permission_ToTime"].ToString());
                                            string ptime2 = dtPertime2.ToShortTimeString();
                                            DateTime dtPertime3 = DateTime.Parse(strShiftBreakStartTime2);

                                            if (ptime2 == dtPertime3.ToShortTimeString())
                                            {
                                                LeaveInTime = strShiftBreakEndTime2;
                                            }
                                            else
                                            {
                                                if (dateShftStartTime >= dtPermissionStartTime && dateShftStartTime <= dtPermissionEndTime)
                                                {
                                                    LeaveInTime = dtPermissionDetail.Rows[0]["Permission_ToTime"].ToString();

                                                }
                                            }
                                        }
                                    }

                                }
                                // With no leave or permission adjustment, the expected arrival is
                                // the shift start.
                                if (LeaveInTime == string.Empty)
                                {
                                    LeaveInTime = strShiftStartTime;
                                }

                                // LeaveInTime holds a clock time; only its time of day is kept,
                                // and it is then attached to the processing date again.
                                DateTime In_Time = DateTime.Parse(LeaveInTime);
                                TimeSpan StartTime = In_Time.TimeOfDay;
                                TimeSpan GraceInTime = new TimeSpan();
                                DateTime ShiftStartTime = new DateTime();
                                DateTime Shiftandgraceintime = new DateTime();
                                TimeSpan TotalMinorHrsLateComingLeaving = new TimeSpan();

                                // Grace is added to the expected arrival: a 09:00 start with 00:10
                                // grace gives a cut-off of 09:10 on the processing date.
                                entrytime = DateTime.Parse(strGraceIn);
                                GraceInTime = StartTime.Add(entrytime.TimeOfDay);
                                ShiftStartTime = DateTime.Parse(strDate + " " + StartTime.ToString());
                                Shiftandgraceintime = DateTime.Parse(strDate + " " + GraceInTime.ToString());

                                // InTime is cut to hours and minutes by taking the first five
                                // characters of its hh:mm:ss text.
                                entrytime = DateTime.Parse(InTime.ToString().Substring(0, 5));
                                InTime = entrytime.TimeOfDay;
                                #region LateEntry Calculation
                                // Late entry is measured from the expected arrival, not from the
                                // grace cut-off. With a 09:00 start, 00:10 grace and a first in at
                                // 09:25, it is 25 minutes. An arrival of exactly 09:10 is not
                                // late, because the test is strictly greater. Holidays and
                                // full-day leave give zero.
                                if (lateEntryCalc == 1)
                                {
                                    if (OT_Only != "Y" && strLeaveDay != "Full Day")
                                    {
                                        if (Indate > Shiftandgraceintime)
                                        {
                                            TotalMinorHrsLateComingLeaving = Indate.Subtract(ShiftStartTime);
                                            LateEntryMins = double.Parse(TotalMinorHrsLateComingLeaving.TotalMinutes.ToString());
                                            strLateIn = GetTotalHours(TotalMinorHrsLateComingLeaving);

                                        }
                                    }
                                    else
                                    {
                                        strLateIn = "00:00";
                                        LateEntryMins = 0;
                                    }
                                }
                                else
                                {
                                    strLateIn = "00:00";
                                    LateEntryMins = 0;
                                }
                                #endregion

                                string DayFractionOT = string.Empty;


                                // A second-session leave makes the first-half end the expected
                                // departure and halves the day.
                                if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveDay == "Second Session")
                                    {
                                        DayFraction = 0.5;
                                        DayFractionOT = dt_WorkingHours.Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                }

                                // Looks up a temporary closing for the employee's level. A
                                // matching closing time shortens the expected departure and the
                                // day's working hours.
                                DataTable dtTemporaryWeekday = new DataTable();
                                string stringTimeNew = string.Empty;
                                string str2addday = string.Empty;
                                try
                                {
                                    string strTempquery = string.Empty;
                                    // The query depends on the shift shape. An overnight shift
                                    // matches entries that start between the shift's start and end
                                    // dates and also cover the start date. A 24-hour shift matches
                                    // entries starting on that date. Other shifts match any entry
                                    // whose range covers the date. inLevelId must be numeric,
                                    // because long.Parse throws otherwise.
                                    if (boolcheck)
                                    {
                                        strTempquery = "SELECT T.ClosingTime,T.ShiftId FROM TA_Tbl_TemWeekday T ";
                                        strTempquery += " inner join Ta_Tbl_Temporary_WeeklyOff_Levels TL on T.TempWeekday_Id = TL.TempWeekday_Id WHERE " +
                                           "(T.TempWeekday_FromDate between '" + dateShftStartTime.ToString("yyyy-MM-dd") + "' and '" + dateShftEndTime.ToString("yyyy-MM-dd") +
                                           "')";
                                        strTempquery += " AND T.IsDeleted = 0 AND TL.LevelId=" + long.Parse(inLevelId) + " AND '" + dateShftStartTime.ToString("yyyy-MM-dd") + "' " +
                                        " Between  T.TempWeekday_FromDate And T.TempWeekday_ToDate ";
                                    }
                                    else if (is24hrs)
                                    {
                                        strTempquery = "SELECT T.ClosingTime,T.ShiftId FROM TA_Tbl_TemWeekday T ";
                                        strTempquery += " inner join Ta_Tbl_Temporary_WeeklyOff_Levels TL on T.TempWeekday_Id = TL.TempWeekday_Id WHERE " +
                                           "(T.TempWeekday_FromDate = '" + dateShftStartTime.ToString("yyyy-MM-dd") + "')";
                                        strTempquery += " AND T.IsDeleted = 0 AND TL.LevelId=" + long.Parse(inLevelId);
                                    }
                                    else
                                    {
                                        strTempquery = "SELECT T.ClosingTime,T.ShiftId FROM TA_Tbl_TemWeekday T inner join Ta_Tbl_Temporary_WeeklyOff_Levels " +
                                        "TL on T.TempWeekday_Id = TL.TempWeekday_Id WHERE (T.TempWeekday_FromDate <= '" + dateShftStartTime.ToString("yyyy-MM-dd") +
                                       "' and T.TempWeekday_ToDate >= '" + dateShftStartTime.ToString("yyyy-MM-dd") + "') AND T.IsDeleted = 0 AND TL.LevelId=" + long.Parse(inLevelId) + " ";
                                    }

                                    // Every matching entry is examined in turn, so a later
                                    // matching row overwrites the closing time taken from an
                                    // earlier one.
                                    dtTemporaryWeekday = objDatafunction.ExeQuery(strTempquery, "TA_Tbl_TemWeekday");

                                    if (dtTemporaryWeekday.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < dtTemporaryWeekday.Rows.Count; i++)
                                        {
                                            // ShiftId holds a comma-separated list. An entry
                                            // applies only if it has a closing time and the list
                                            // contains this shift id as text; for example,
                                            // "3,7,12" matches shift 7.
                                            string shiftIdArray = Convert.ToString(dtTemporaryWeekday.Rows[i]["ShiftId"]);
                                            string[] spltShiftIdArray = shiftIdArray.Split(',');
                                            bool boolClosingTime = false;
                                            for (int a = 0; a < spltShiftIdArray.Length; a++)
                                            {
                                                DateTime Declare1sthalf = DateTime.Parse(strDate + " " + strShiftfirsthalfendtime);

                                                if (dtTemporaryWeekday.Rows[i]["ClosingTime"] != DBNull.Value
                                                    && dtTemporaryWeekday.Rows[i]["ClosingTime"].ToString() != string.Empty)
                                                {
                                                    if (Convert.ToString(spltShiftIdArray[a]) == Convert.ToString(Shiftid))
                                                    {
                                                        boolClosingTime = true;
                                                        break;

                                                    }

                                                }
                                            }
                                            // Only an entry that lists this shift changes the
                                            // closing time and the afternoon code.
                                            if (boolClosingTime)
                                            {
                                                DateTime Declare1sthalf = DateTime.Parse(strDate + " " + strShiftfirsthalfendtime);
                                                if (dtTemporaryWeekday.Rows[i]["ClosingTime"] != DBNull.Value
                                                    && dtTemporaryWeekday.Rows[i]["ClosingTime"].ToString() != string.Empty)
                                                {
                                                    entrytime = DateTime.Parse(dtTemporaryWeekday.Rows[i]["ClosingTime"].ToString());
                                                    stringTimeNew = entrytime.ToShortTimeString();

                                                    // For an overnight shift an AM closing time belongs
                                                    // to the next day, so both the closing timestamp and
                                                    // strDate move forward one day. Every later value
                                                    // built from strDate then uses that next date.
                                                    if (boolcheck && stringTimeNew.Contains("AM"))
                                                    {
                                                        str2addday = strDate + " " + stringTimeNew;

                                                        entrytime = DateTime.Parse(str2addday);
                                                        entrytime = entrytime.AddDays(1);

                                                        str2addday = entrytime.ToString();
                                                        entrytime = DateTime.Parse(strDate);
                                                        entrytime = entrytime.AddDays(1);
                                                        strDate = entrytime.ToString("yyyy-MM-dd");
                                                    }
                                                    else
                                                    {
                                                        str2addday = strDate + " " + stringTimeNew;
                                                    }
                                                    // A closing time outside the shift's start-to-end
                                                    // window is ignored by clearing stringTimeNew, which
                                                    // leaves the expected departure unchanged.
                                                    if (dateShftStartTime <= DateTime.Parse(str2addday) && dateShftEndTime >= DateTime.Parse(str2addday))
                                                    {

                                                    }
                                                    else
                                                        stringTimeNew = string.Empty;


                                                    // On this path an AM first-half end refers to the
                                                    // next day, so the comparison point moves forward
                                                    // one day.
                                                    if (strShiftfirsthalfendtime.Contains("AM"))
                                                    {
                                                        Declare1sthalf = Declare1sthalf.AddDays(1);
                                                    }

                                                }
                                                // If the closing time is at or before the first-half
                                                // end, the afternoon is treated as worked and marked
                                                // Present.
                                                if ((DateTime.Parse(dtTemporaryWeekday.Rows[i]["ClosingTime"].ToString()) <= DateTime.Parse(strShiftfirsthalfendtime)) || DateTime.Parse(str2addday) <= Declare1sthalf)
                                                {
                                                    strANAttendanceCode = "Present";
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WriteErrorToEventLog("DataProcess", "function : NonFlexibleHoursCalculation(TemporaryWeekDay); ProcessRecID : " +
                                        inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                                        inDate + "; Error : " + ex.Message);

                                    throw ex;
                                }

                                // The expected departure is chosen here unless a second-session
                                // leave already set it.
                                if (DayFractionOT == string.Empty)
                                {

                                    if (stringTimeNew != string.Empty)
                                    {
                                        DayFractionOT = stringTimeNew;
                                        // A closing within the first half shortens the first-half
                                        // hours. With first-half hours of 04:00, a first-half end
                                        // of 13:00 and closing at 12:00, the day's working hours
                                        // become 04:00 − 01:00 = 03:00.
                                        if (DateTime.Parse(str2addday) <= DateTime.Parse(strDate + " " + strShiftfirsthalfendtime))
                                        {
                                            DateTime calcworkinghrs1 = Convert.ToDateTime(dt_WorkingHours.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                            DateTime datefirsthalfend = Convert.ToDateTime(strShiftfirsthalfendtime);
                                            DateTime datedayfranc = Convert.ToDateTime(DayFractionOT);
                                            TimeSpan sub = datefirsthalfend.Subtract(datedayfranc);
                                            DateTime calcworkinghrs2 = Convert.ToDateTime(sub.ToString());

                                            TimeSpan sub2 = calcworkinghrs1.Subtract(calcworkinghrs2);
                                            shftWorkingHrs = Convert.ToDateTime(sub2.ToString());
                                            workingHrs = GetTotalHours(sub2);
                                            isWorkingHrsChanged = true;
                                        }
                                        else
                                        {
                                            // A closing in the second half takes the lost time off
                                            // the full hours: shift hours 08:00, shift end 18:00
                                            // and closing 16:00 give 08:00 − 02:00 = 06:00.
                                            DateTime calcworkinghrs1 = Convert.ToDateTime(strshftendtime);
                                            DateTime datefirsthalfend = Convert.ToDateTime(DayFractionOT);
                                            TimeSpan sub = calcworkinghrs1.Subtract(datefirsthalfend);
                                            DateTime calcworkinghrs2 = Convert.ToDateTime(sub.ToString());

                                            TimeSpan sub2 = shftWorkingHrs.Subtract(calcworkinghrs2);
                                            workingHrs = GetTotalHours(sub2);

                                            isWorkingHrsChanged = true;
                                            // shftWorkingHrs is reduced by the same amount, so the
                                            // expected minutes computed below use the shortened
                                            // day.
                                            shftWorkingHrs = Convert.ToDateTime(shftWorkingHrs - (Convert.ToDateTime(strshftendtime).Subtract(Convert.ToDateTime(DayFractionOT))));
                                        }

                                    }
                                    else
                                    {
                                        // With no closing time, a permission that covers the shift
                                        // end lets the employee leave at the permission start. For
                                        // example, an 18:00 end with a 16:30–18:00 permission
                                        // gives 16:30. Otherwise the shift end applies.
                                        if (dtPermissionDetail.Rows.Count > 0)
                                        {
                                            if (dateShftEndTime >= dtPermissionStartTime && dateShftEndTime <= dtPermissionEndTime)
                                            {
                                                DayFractionOT = dtPermissionDetail.Rows[0]["Permission_FromTime"].ToString();
                                            }
                                            else
                                            {
                                                DayFractionOT = strShiftEndTime;
                                            }
                                        }
                                        else
                                        {
                                            DayFractionOT = strShiftEndTime;
                                        }
                                    }

                                }
                                TimeSpan OutTime1 = new TimeSpan();
                                TimeSpan shiftEndTime = new TimeSpan();
                                entrytime = DateTime.Parse(DayFractionOT);
                                OutTime1 = entrytime.TimeOfDay;
                                DateTime EarlyOutCutOff = new DateTime();

                                // Holds the expected departure on the current strDate without any
                                // grace; grace-out is subtracted separately to get the early-exit
                                // cut-off.
                                DateTime ExpectedOutTime = DateTime.Parse(strDate + " " + OutTime1.ToString());
                                if (dt_WorkingHours.Rows[0]["Shift_GraceOutTime"] != DBNull.Value && dt_WorkingHours.Rows[0]["Shift_GraceOutTime"].ToString() != string.Empty)
                                {
                                    strGraceOut = dt_WorkingHours.Rows[0]["Shift_GraceOutTime"].ToString();
                                }

                                entrytime = DateTime.Parse(dt_WorkingHours.Rows[0]["Shift_EndTime"].ToString());
                                shiftEndTime = entrytime.TimeOfDay;
                                entrytime = DateTime.Parse(strDate + " " + strGraceOut);

                                // The early-exit cut-off is the expected departure minus
                                // grace-out: 18:00 with 00:10 grace gives 17:50.
                                EarlyOutCutOff = ExpectedOutTime.Subtract(entrytime.TimeOfDay);
                                // For an overnight shift whose date was not already moved by a
                                // closing time, or a 24-hour shift whose departure falls at or
                                // before its start, the expected departure and its cut-off move to
                                // the next day, to line up with the out punch.
                                if ((boolcheck && strDate == Convert.ToDateTime(inDate).ToString("yyyy-MM-dd")) || (is24hrs && ExpectedOutTime <= dateShftStartTime))
                                {
                                    EarlyOutCutOff = EarlyOutCutOff.AddDays(1);
                                    ExpectedOutTime = ExpectedOutTime.AddDays(1);
                                }
                                // Early exit is counted only when enabled, not on a holiday or
                                // full-day leave, and only for an out punch before the cut-off. It
                                // is measured up to the expected departure: with a departure of
                                // 18:00 and a cut-off of 17:50, an out at 17:40 gives 20 minutes,
                                // while 17:55 gives none.
                                if (earlyOutCalc == 1)
                                {
                                    if (OT_Only != "Y" && strLeaveDay != "Full Day")
                                    {
                                        if (Outdate < EarlyOutCutOff)
                                        {
                                            TimeSpan EarlyMins = new TimeSpan();
                                            EarlyMins = ExpectedOutTime.Subtract(Outdate);
                                            EarlyOutMins = double.Parse(EarlyMins.TotalMinutes.ToString());

                                            strEarlyOut = GetTotalHours(EarlyMins);
                                        }
                                        else
                                        {
                                            strEarlyOut = "00:00";
                                            EarlyOutMins = 0;
                                        }
                                    }
                                    else
                                    {
                                        strEarlyOut = "00:00";
                                        EarlyOutMins = 0;
                                    }
                                }
                                else
                                {
                                    strEarlyOut = "00:00";
                                    EarlyOutMins = 0;
                                }

                                // With a half-session leave, the expected hours become the other
                                // half's working hours. This replaces any closing-time adjustment
                                // made above, so half-day leave takes precedence.
                                if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveDay == "Second Session")
                                    {

                                        shftWorkingHrs = Convert.ToDateTime(dt_WorkingHours.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                        workingHrs = Convert.ToString(dt_WorkingHours.Rows[0]["Shift_FirstHalfWorkingHours"]);

                                    }
                                    else if (strLeaveDay == "First Session")
                                    {
                                        shftWorkingHrs = Convert.ToDateTime(dt_WorkingHours.Rows[0]["Shift_SecondHalfWorkingHours"]);
                                        workingHrs = Convert.ToString(dt_WorkingHours.Rows[0]["Shift_SecondHalfWorkingHours"]);

                                    }
                                }
                                else if (dtPermissionDetail.Rows.Count > 0)
                                {
                                    // Without leave, No_Of_Hours was already taken off the
                                    // expected hours at the start; when that column is empty or
                                    // NULL, To − From comes off here: 08:00 minus 01:30 leaves 06:30.
                                    if (dtPermissionDetail.Rows[0]["No_Of_Hours"] != DBNull.Value)
                                    {
                                        if (dtPermissionDetail.Rows[0]["No_Of_Hours"].ToString() != string.Empty)
                                        {
                                            TimeSpan Workinghrs = shftWorkingHrs.TimeOfDay;
                                            shftWorkingHrs = Convert.ToDateTime(Workinghrs.ToString());

                                            workingHrs = GetTotalHours(Workinghrs);
                                        }
                                        else
                                        {
                                            DateTime Perendtime = Convert.ToDateTime(dtPermissionDetail.Rows[0]["Permission_ToTime"].ToString());
                                            DateTime Perstarttime = Convert.ToDateTime(dtPermissionDetail.Rows[0]["Permission_FromTime"].ToString());
                                            TimeSpan t1 = Perendtime.Subtract(Perstarttime);

                                            DateTime dt1 = Convert.ToDateTime(t1.ToString());
                                            TimeSpan Workinghrs = shftWorkingHrs.Subtract(dt1);
                                            shftWorkingHrs = Convert.ToDateTime(Workinghrs.ToString());

                                            workingHrs = GetTotalHours(Workinghrs);
                                        }
                                    }
                                    else
                                    {
                                        DateTime Perendtime = Convert.ToDateTime(dtPermissionDetail.Rows[0]["Permission_ToTime"].ToString());
                                        DateTime Perstarttime = Convert.ToDateTime(dtPermissionDetail.Rows[0]["Permission_FromTime"].ToString());
                                        TimeSpan t1 = Perendtime.Subtract(Perstarttime);

                                        DateTime dt1 = Convert.ToDateTime(t1.ToString());
                                        TimeSpan Workinghrs = shftWorkingHrs.Subtract(dt1);
                                        shftWorkingHrs = Convert.ToDateTime(Workinghrs.ToString());

                                        workingHrs = GetTotalHours(Workinghrs);
                                    }

                                }

                                // Late exit is any time past the expected departure, with no
                                // grace: a departure of 18:00 and an out at 18:45 give 45 minutes.
                                // It is not counted on holidays.
                                if (Outdate > ExpectedOutTime)
                                {
                                    TimeSpan LateMins = new TimeSpan();

                                    if (OT_Only != "Y")
                                    {
                                        LateMins = Outdate.Subtract(ExpectedOutTime);
                                        LateExitMins = double.Parse(LateMins.TotalMinutes.ToString());
                                        strLateExitHours = GetTotalHours(LateMins);
                                    }

                                }

                                double HrsShouldWorked = 0;
                                double Breakmins = 0;
                                double LunchBreakmins = 0;
                                double ShiftWorkingMins = 0;
                                double FirstHalfMins = 0;
                                double SecondHalfMins = 0;

                                // fhwh and shwh default to "00:00". A shift without half-day hours
                                // therefore gives 0 half minutes, and the half-day rule below then
                                // marks the forenoon Present for any worked time.
                                ShiftWorkingMins = shftWorkingHrs.TimeOfDay.TotalMinutes;
                                if (fhwh != string.Empty)
                                {
                                    FirstHalfMins = TimeSpan.Parse(fhwh).TotalMinutes;
                                }
                                if (shwh != string.Empty)
                                {
                                    SecondHalfMins = TimeSpan.Parse(shwh).TotalMinutes;
                                }

                                // Expected minutes for the day are derived from the possibly
                                // reduced shift hours, the half-day hours and the leave session.
                                HrsShouldWorked = CalculateSupposedToWorkHours(shftWorkingHrs.TimeOfDay, FirstHalfMins, SecondHalfMins, strLeaveDay);

                                if (strBreakHrs != string.Empty)
                                {
                                    Breakmins = TimeSpan.Parse(strBreakHrs).TotalMinutes;
                                }
                                if (strLunchHrs != string.Empty)
                                {
                                    LunchBreakmins = TimeSpan.Parse(strLunchHrs).TotalMinutes;

                                }
                                if (strPermissionPeriod != string.Empty && strPermissionPeriod != "00:00")
                                {
                                    entrytime = DateTime.Parse(strPermissionPeriod);
                                    dPermissionMins = entrytime.TimeOfDay.TotalMinutes;
                                }
                                if (dRoundDayWorkingHours < 0)
                                {
                                    dRoundDayWorkingHours = 0;
                                }
                                // When the employee worked at least the expected minutes, the
                                // surplus is the raw overtime; for example, 540 worked against 480
                                // expected gives 60. Both halves then become Present.
                                if (dRoundDayWorkingHours >= HrsShouldWorked)
                                {
                                    WorkingMins = HrsShouldWorked;
                                    dOTMins = dRoundDayWorkingHours - HrsShouldWorked;
                                    // Shift settings are looked up for the company the employee
                                    // belongs to on this date.
                                    int companyid = GetCompanyId(inEmployee_Code_Id, Convert.ToDateTime(inDate).ToString("yyyy-MM-dd"));

                                    DataTable dtsettigs = new DataTable();
                                    try
                                    {
                                        string strsett = "SELECT 'True' AfterShiftTime, 'True' BeforeShiftTime, MaxHoursBeforeShift, 'True' DefinedWorkhrs FROM TA_Tbl_ShiftSettings where CompanyId=" + companyid;
                                        dtsettigs = objDatafunction.ExeQuery(strsett, "TA_Tbl_ShiftSettings");

                                        // When the company has no settings row, the row with
                                        // CompanyId -1 is used instead.
                                        if (dtsettigs.Rows.Count == 0)
                                        {
                                            string strsett1 = "SELECT 'True' AfterShiftTime, 'True' BeforeShiftTime, MaxHoursBeforeShift,'True' DefinedWorkhrs FROM TA_Tbl_ShiftSettings where CompanyId=-1";
                                            dtsettigs = objDatafunction.ExeQuery(strsett1, "TA_Tbl_ShiftSettings");

                                        }
                                        if (dtsettigs != null)
                                        {
                                            if (dtsettigs.Rows.Count > 0)
                                            {
                                                if (Convert.ToString(dtsettigs.Rows[0]["AfterShiftTime"]) == "False")
                                                {
                                                    if (OT_Only != "Y")
                                                    {
                                                        if (Outdate > ExpectedOutTime)
                                                        {
                                                            TimeSpan LateMins = new TimeSpan();
                                                            LateMins = Outdate.Subtract(ExpectedOutTime);
                                                            double Lamins1 = double.Parse(LateMins.TotalMinutes.ToString());
                                                            dOTMins -= Lamins1;
                                                        }
                                                    }
                                                }

                                                if (Convert.ToString(dtsettigs.Rows[0]["BeforeShiftTime"]) == "False")
                                                {
                                                    if (OT_Only != "Y")
                                                    {
                                                        if (Indate < ShiftStartTime)
                                                        {
                                                            TimeSpan LateMins = new TimeSpan();
                                                            LateMins = ShiftStartTime.Subtract(Indate);
                                                            double lateenternewmin = double.Parse(LateMins.TotalMinutes.ToString());
                                                            dOTMins -= lateenternewmin;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        WriteErrorToEventLog("DataError", "function : FlexibleHoursCalculation(ShiftSettings); ProcessRecID : " +
                                        inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                                        inDate + "; Error : " + ex.Message);
                                        throw ex;
                                    }

                                    strFNAttendanceCode = "Present";
                                    strANAttendanceCode = "Present";
                                }
                                else
                                {
                                    // Short day: the shortfall goes to HrsLess and
                                    // LessHoursInMins, and no working-day overtime is paid.
                                    // Example: 480 expected and 300 worked give 180 minutes.
                                    string Absentdvr = "False";
                                    differdr = HrsShouldWorked - dRoundDayWorkingHours;
                                    strLessHrs = TimeFormat(differdr);
                                    dOTMins = 0;

                                    // With half-day attendance enabled, enough minutes for the
                                    // first half mark the forenoon Present and the afternoon
                                    // Absent; for example, 300 worked against a 240-minute first
                                    // half. Without the setting, or below that threshold, both
                                    // halves are Absent.
                                    if (inIsHalfDayAttendance == "True")
                                    {
                                        if (dRoundDayWorkingHours >= FirstHalfMins)
                                        {
                                            strFNAttendanceCode = "Present";
                                            strANAttendanceCode = "Absent";
                                        }
                                        else
                                        {
                                            Absentdvr = "True";
                                        }
                                    }
                                    else
                                    {

                                        Absentdvr = "True";
                                    }

                                    if (Absentdvr == "True")
                                    {
                                        strFNAttendanceCode = "Absent";
                                        strANAttendanceCode = "Absent";
                                    }
                                }
                                // Leave is applied after the punch result, so the leave code
                                // replaces Present or Absent in the half it covers, and Attendance
                                // takes the leave code.
                                if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveType != string.Empty)
                                    {
                                        if (strLeaveType == "Leave")
                                        {
                                            if (strLeaveAttendance != string.Empty)
                                            {
                                                if (strLeaveDay == "Full Day")
                                                {
                                                    DayFraction = 1;
                                                }
                                                else if (strLeaveDay == "First Session")
                                                {
                                                    strFNAttendanceCode = strLeaveAttendance;
                                                    DayFraction = 0.5;
                                                }
                                                else if (strLeaveDay == "Second Session")
                                                {
                                                    strANAttendanceCode = strLeaveAttendance;
                                                    DayFraction = 0.5;
                                                }
                                                strAttendance = strLeaveAttendance;

                                            }
                                        }
                                        else
                                        {
                                            strAttendance = strLeaveType;
                                            if (strLeaveDay == "Full Day")
                                            {
                                                DayFraction = 1;
                                            }
                                            else if (strLeaveDay == "First Session")
                                            {
                                                strFNAttendanceCode = strLeaveType;
                                                DayFraction = 0.5;
                                            }
                                            else if (strLeaveDay == "Second Session")
                                            {
                                                strANAttendanceCode = strLeaveType;
                                                DayFraction = 0.5;
                                            }

                                        }
                                    }
                                }

                                // The reported hours worked are the full physical minutes, not
                                // capped at the expected minutes.
                                WorkingMins = dRoundDayWorkingHours;
                                // Working-day overtime needs OT or comp-off eligibility and a
                                // non-zero working-day multiplier; otherwise it is zero.
                                if (((inOT_Eligible == "True" || inCompoffEligible == "True") && dShiftWrkdayOverTime != 0))
                                {
                                    double dOTHrsFromMin = 0;
                                    double dOTHrsToMin = 0;
                                    string OT_Only2 = "N";
                                    dOTHrsFromMin = minTime.TotalMinutes;
                                    dOTHrsToMin = diffTime.TotalMinutes;

                                    // Overtime inside the window is kept, overtime above the
                                    // maximum is capped, and overtime below the minimum is
                                    // dropped. With bounds of 30 and 120, 45 stays 45, 150 becomes
                                    // 120 and 20 becomes 0. The kept minutes are then multiplied
                                    // (120 × 1.5 = 180), rounded if requested, and formatted for
                                    // NormOT.
                                    if ((dOTHrsFromMin <= dOTMins && dOTMins <= dOTHrsToMin))
                                    {
                                        OT_Only2 = "Y";
                                    }
                                    else
                                    {
                                        if (dOTMins >= dOTHrsToMin)
                                        {
                                            dOTMins = dOTHrsToMin;
                                            OT_Only2 = "Y";
                                        }
                                    }
                                    if (OT_Only2 == "Y")
                                    {
                                        if (dShiftWrkdayOverTime != 0)
                                        {
                                            dOTMins = dOTMins * dShiftWrkdayOverTime;
                                        }

                                        if (inIsOTRoundOff == "True")
                                        {
                                            dOTMins = OverTimeRoundOff(dOTMins, inShiftSettingsId, inIsOTRoundOff);
                                        }
                                        strNormOT = ConvertMinutesToHoursMins(dOTMins);
                                    }
                                    else
                                    {
                                        dOTMins = 0;
                                    }
                                }
                                else
                                {
                                    dOTMins = 0;
                                }
                            }
                        }
                        // On a weekly off, the physical minutes are formatted directly as the
                        // hours worked.
                        strHoursWorked = ConvertMinutesToHoursMins(WorkingMins);
                        if (Shiftid == -1)
                        {
                            strHoursWorked = ConvertMinutesToHoursMins(dRoundDayWorkingHours);
                        }

                        TimeSpan HrsForm = new TimeSpan();

                        TimeSpan HrsIn = new TimeSpan();
                        TimeSpan HrsOut = new TimeSpan();
                        double ExtraMins = 0;

                        // On a scheduled day, extra hours are the hours worked beyond the shift
                        // hours: 09:15 against 08:00 gives 01:15, or 75 minutes. On a holiday or
                        // weekly off all hours worked are extra.
                        entrytime = DateTime.Parse(strHoursWorked);
                        HrsForm = entrytime.TimeOfDay;

                        if (Shiftid != -1 && OT_Only != "Y")
                        {
                            // HrsIn uses the possibly reduced expected hours, so a permission or
                            // closing time increases the extra hours.
                            HrsIn = shftWorkingHrs.TimeOfDay;
                            if (HrsForm > HrsIn)
                            {
                                HrsOut = HrsForm - HrsIn;
                                strExtraHrs = GetTotalHours(HrsOut);
                                ExtraMins = ConvertHoursMinsToMinutes(strExtraHrs);
                            }
                        }
                        else
                        {
                            HrsOut = HrsForm;
                            strExtraHrs = GetTotalHours(HrsOut);
                            ExtraMins = ConvertHoursMinsToMinutes(strExtraHrs);

                        }

                        double TotOTMins = 0;
                        // The branches above set at most one of these three overtime amounts, so
                        // the sum is the day's overtime minutes.
                        TotOTMins = dHolOTMins + dOffOTMins + dOTMins;
                        // A BL status is reset through ResetBonusLeave when the employee punched
                        // on the day, and the UPDATE also sets Status to NULL.
                        if (inStatus == "BL")
                        {
                            ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                        }
                        string updateProcessedData = string.Empty;



                        string strOTStatusDetQry = string.Empty;
                        try
                        {

                            // This UPDATE writes Attendance as the literal 'Present'; the forenoon
                            // and afternoon codes carry any holiday, weekly-off, leave or absent
                            // result. HrsOT is written from strOT, which is not changed from
                            // "00:00" on this path.
                            updateProcessedData = "UPDATE TA_Tbl_ProcessedData SET InTime = '" + strInTime + "',OutTime = '" + strOutTime + @"',Shift_Id = " + Shiftid +
                                ",HrsWork = '" + strHoursWorked + @"',LateIn = '" + strLateIn + @"',LateInMins = " + LateEntryMins + ",EarlyOut = '" + strEarlyOut +
                             "',EarlyOutMins = " + EarlyOutMins + @",HrsOT = '" + strOT + @"', NormOT = '" + strNormOT + @"',Status = NULL,";
                            updateProcessedData = updateProcessedData + "OffOT = '" + strOffHrsOT + "', HolOT = '" + strHolHrsOT + @"', Attendance = 'Present',";
                            updateProcessedData = updateProcessedData + " FNAttendanceCode='" + strFNAttendanceCode.Replace("'", "''") + "' , ANAttendanceCode='" + strANAttendanceCode.Replace("'", "''") + "',";
                            updateProcessedData = updateProcessedData + @"BreakHrs = '00:00'," +
                                @"LunchHrs = '00:00'," +
                                @"HoursWorkInMins = '" + dRoundDayWorkingHours + "'," +
                                            @"BreakHrsInMins = '0'," +
                                            @"LunchHrsInMins = '0'," +
                                @"YearSettingId = '" + iYearSettingId + "'," +
                                @" Indate='" + Indatestr + @"' , Outdate='" + Outdatestr + "'," +
                                @" Inpunch='" + (FirstInPunchType ?? string.Empty).Replace("'", "''") + @"' , Outpunch='" + (LastOutPunchType ?? string.Empty).Replace("'", "''") + "',";

                            DataTable dtOTStatus = new System.Data.DataTable();

                            // A scheduled shift writes its start and end in hh:mm tt form. WorkHrs
                            // is chosen just below.
                            if (Shiftid > 0)
                            {

                                updateProcessedData = updateProcessedData + "Shift_StartTime = '" + DateTime.Parse(strshftstarttime).ToString("hh:mm tt") + @"',"
                                        + "Shift_EndTime = '" + DateTime.Parse(strshftendtime).ToString("hh:mm tt") + @"',";
                                string Wkhrs = string.Empty;
                                string Wkmins = string.Empty;

                                // Full-day leave writes 00:00, which takes precedence over a
                                // closing-time adjustment; next comes the adjusted workingHrs, and
                                // otherwise the shift hours.
                                if (strLeaveDay == "Full Day")
                                    updateProcessedData = updateProcessedData + "WorkHrs = '00:00'";
                                else if (isWorkingHrsChanged)
                                    updateProcessedData = updateProcessedData + "WorkHrs = '" + (workingHrs ?? string.Empty).Replace("'", "''") + "'";
                                else
                                {
                                    // Hours and minutes are padded to two digits: 7 hours 5
                                    // minutes becomes "07:05".
                                    Wkhrs = shftWorkingHrs.Hour.ToString().Length > 1 ? shftWorkingHrs.Hour.ToString() : "0" + shftWorkingHrs.Hour.ToString();
                                    Wkmins = shftWorkingHrs.Minute.ToString().Length > 1 ? shftWorkingHrs.Minute.ToString() : "0" + shftWorkingHrs.Minute.ToString();
                                    updateProcessedData = updateProcessedData + "WorkHrs = '" + Wkhrs + ":" + Wkmins + "'";
                                }

                            }
                            else
                            {
                                // Weekly-off path: shift times are still written, but WorkHrs is
                                // NULL.
                                updateProcessedData = updateProcessedData + "Shift_StartTime = '" + DateTime.Parse(strshftstarttime).ToString("hh:mm tt") + "'," + "Shift_EndTime = '" + DateTime.Parse(strshftendtime).ToString("hh:mm tt") + "'," + "WorkHrs = NULL";

                            }

                            dtOTStatus = new System.Data.DataTable();
                            // When both OT and comp-off apply, an existing TA_Tbl_OverTimeStatus
                            // row for this record keeps its status, and otherwise 'Pending' is
                            // set. With only one eligibility, positive overtime with a non-empty
                            // gStrOverTimeStatus takes that value, and otherwise the column is set
                            // to NULL. With neither, OvertimeStatus is not touched.
                            if ((TotOTMins > 0) && (gStrOverTimeStatus != string.Empty))
                            {
                                if (inOT_Eligible == "True" && inCompoffEligible == "True")
                                {
                                    strOTStatusDetQry = "select * from TA_Tbl_OverTimeStatus where Process_RecID=" + inProcess_Rec_ID;
                                    dtOTStatus = objDatafunction.ExeQuery(strOTStatusDetQry, "TA_Tbl_OverTimeStatus");
                                    if (dtOTStatus.Rows.Count > 0)
                                    {
                                        updateProcessedData = updateProcessedData + @",OvertimeStatus = (select OverTimeStatus from TA_Tbl_OverTimeStatus where Process_RecID="
                                           + inProcess_Rec_ID + ")";
                                    }
                                    else
                                    {
                                        updateProcessedData = updateProcessedData + ",OvertimeStatus = 'Pending'";
                                    }
                                }
                                else if (inOT_Eligible == "True" || inCompoffEligible == "True")
                                {
                                    updateProcessedData = updateProcessedData + ",OvertimeStatus = '" + (gStrOverTimeStatus ?? string.Empty).Replace("'", "''") + "'";
                                }

                            }
                            else
                            {
                                if (inOT_Eligible == "True" && inCompoffEligible == "True")
                                {
                                    strOTStatusDetQry = "select * from TA_Tbl_OverTimeStatus where Process_RecID=" + inProcess_Rec_ID;
                                    dtOTStatus = objDatafunction.ExeQuery(strOTStatusDetQry, "TA_Tbl_OverTimeStatus");
                                    if (dtOTStatus.Rows.Count > 0)
                                    {
                                        updateProcessedData = updateProcessedData + @",OvertimeStatus = (select OverTimeStatus from TA_Tbl_OverTimeStatus where Process_RecID="
                                            + inProcess_Rec_ID + ")";
                                    }
                                    else
                                    {
                                        updateProcessedData = updateProcessedData + ",OvertimeStatus = 'Pending'";
                                    }
                                }
                                else if (inOT_Eligible == "True" || inCompoffEligible == "True")
                                {
                                    updateProcessedData = updateProcessedData + @",OvertimeStatus = NULL";
                                }
                            }
                            // EarlyEntry and LateExit only store the flags passed in.
                            if (EarlyEntryCalc == 1)
                            {
                                updateProcessedData = updateProcessedData + ",EarlyEntry = 1";
                            }
                            else
                            {
                                updateProcessedData = updateProcessedData + ",EarlyEntry = 0";
                            }
                            if (lateExitCalc == 1)
                            {
                                updateProcessedData = updateProcessedData + ",LateExit = 1";
                            }
                            else
                            {
                                updateProcessedData = updateProcessedData + ",LateExit = 0";
                            }

                            updateProcessedData = updateProcessedData + ",HrsLess = '" + strLessHrs + @"',HrsExtra = '" + strExtraHrs +
                                 @"',ExtraMins = " + ExtraMins + @",OtMins = " + TotOTMins + ",TotalDays = " + DayFraction + ",LeaveCode = '" + strLeaveCode.Replace("'", "''") + "'," +
                                    @"ProcessFlag = 1 ";


                            // Late-exit and shortfall values are written even when zero;
                            // LessHoursInMins stays 0 unless the day fell short.
                            updateProcessedData = updateProcessedData + ",LateExitHours ='" + strLateExitHours + @"'";
                            updateProcessedData = updateProcessedData + @",LateExitMins =" + LateExitMins;
                            updateProcessedData = updateProcessedData + ",LessHoursInMins = '" + differdr + "'";
                            updateProcessedData = updateProcessedData + @" WHERE Process_Rec_ID = " + inProcess_Rec_ID;

                            // The assembled statement is passed as the single @UpdateQuery
                            // parameter to the update procedure.
                            if (updateProcessedData != string.Empty)
                            {
                                OleDbParameter UpdateQuery = new OleDbParameter("@UpdateQuery", updateProcessedData);
                                OleDbParameter[] objparam ={ UpdateQuery };
                                objDatafunction.SP_Execute(objparam, "Proc_Ta_UpdateProcessedDataForService");
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteErrorToEventLog("DataProcess", "function : FlexibleHoursCalculation(UPDATE TA_Tbl_ProcessedData1); ProcessRecID : " +
                                inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                                inDate + "; Error : " + ex.Message);

                            throw ex;
                        }
                    }
                    else
                    {
                        // Only one punch: no hours, shortfall or overtime are computed. Both
                        // halves start Absent, and the row records whichever punch exists.
                        bool boolcheck = false;
                        strFNAttendanceCode = "Absent";
                        strANAttendanceCode = "Absent";
                        strAttendance = "Absent";

                        string StartTime = string.Empty;
                        string EndTime = string.Empty;
                        string str3;
                        // For a scheduled working day, the shift start and end are formatted for
                        // the record, with the same overnight and 24-hour adjustment as in the
                        // full path.
                        if (Shiftid != -1 && Shiftid != 0 && OT_Only != "Y")
                        {

                            DateTime dateShftStartTime = new DateTime();
                            DateTime dateShftEndTime = new DateTime();

                            string strStartTime = strDate + " " + strShiftStartTime;
                            dateShftStartTime = DateTime.Parse(strStartTime);
                            string strEndTime = strDate + " " + strShiftEndTime;
                            dateShftEndTime = DateTime.Parse(strEndTime);

                            StartTime = dateShftStartTime.ToString("hh:mm:ss tt");
                            EndTime = dateShftEndTime.ToString("hh:mm:ss tt");
                            string strShiftTimeSub = StartTime.Substring(9, 2);
                            string strShiftTimeSub1 = EndTime.Substring(9, 2);

                            if (strShiftTimeSub == "PM" && strShiftTimeSub1 == "AM")
                            {
                                boolcheck = true;
                                dateShftEndTime = dateShftEndTime.AddDays(1);
                            }
                            if (is24hrs)
                                dateShftEndTime = dateShftEndTime.AddDays(1);

                            // Late entry is computed by CalculateLateEntry only when there is an
                            // in punch but no out punch and the calculation is enabled.
                            if (InTimePresent && !OutTimePresent)
                            {

                                TimeSpan lateentermins = new TimeSpan();
                                if (strInTime == string.Empty)
                                {
                                    strInTime = inInTime;
                                }
                                if (lateEntryCalc == 1)
                                {
                                    lateentermins = CalculateLateEntry(inEmployee_Code_Id, Convert.ToDateTime(inDate), strShiftStartTime, strGraceIn, strShiftsecondhalfstarttime, InTime, Indate, strDate);
                                    LateEntryMins = double.Parse(lateentermins.TotalMinutes.ToString());

                                    strLateIn = GetTotalHours(lateentermins);
                                }
                                else
                                {
                                    LateEntryMins = 0;
                                    strLateIn = "00:00";
                                }

                            }

                        }

                        // Weekly off and then holiday replace the Absent codes; holiday is applied
                        // last, so it wins when both apply.
                        if (Shiftid == -1)
                        {
                            strFNAttendanceCode = "Weekly Off";
                            strANAttendanceCode = "Weekly Off";
                            strAttendance = "Weekly Off";

                        }
                        if (OT_Only == "Y")
                        {
                            strFNAttendanceCode = "Holiday";
                            strANAttendanceCode = "Holiday";
                            strAttendance = "Holiday";

                        }

                        str3 = string.Empty;
                        // A missing punch writes NULL to its time, date and punch type. A missing
                        // out punch also zeroes early exit, extra hours and all overtime fields,
                        // and clears OvertimeStatus.
                        str3 = "UPDATE TA_Tbl_ProcessedData SET Shift_Id = " + Shiftid;
                        if (strInTime == string.Empty)
                        {
                            str3 += ",InTime = NULL,LateIn='00:00',LateInMins=0";
                            str3 += " ,Indate=NULL";
                            str3 += " ,Inpunch=NULL";
                        }
                        else
                        {
                            str3 = str3 + ",InTime = '" + strInTime.Replace("'", "''") + "',LateIn = '" + strLateIn + "',LateInMins = " + LateEntryMins;
                            str3 = str3 + " ,Indate='" + Indatestr + "'";
                            str3 = str3 + " ,Inpunch='" + (FirstInPunchType ?? string.Empty).Replace("'", "''") + "' ";
                        }
                        if (strOutTime == string.Empty)
                        {
                            str3 += ",OutTime = NULL,EarlyOut='00:00',EarlyOutMins=0,HrsExtra='00:00',ExtraMins=0,OtMins=0,OvertimeStatus=NULL,NormOT='00:00',OffOT='00:00',HolOT='00:00'";
                            str3 += " ,Outdate=NULL";
                            str3 += " ,Outpunch=NULL";
                        }
                        else
                        {
                            str3 = str3 + ",OutTime = '" + strOutTime + "'";
                            str3 = str3 + " ,Outdate='" + Outdatestr + "'";
                            str3 = str3 + " ,Outpunch='" + (LastOutPunchType ?? string.Empty).Replace("'", "''") + "'";
                        }
                        // Any punch resets the bonus leave for a BL status and clears Status.
                        if (strInTime != string.Empty || strOutTime != string.Empty)
                        {
                            if (inStatus == "BL")
                            {
                                ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                            }
                            str3 += ",Status = NULL";
                        }
                        if (strInTime == string.Empty && strOutTime == string.Empty)
                        {
                            if (inStatus == "BL")
                            {
                                if (Holiday != 0)
                                {
                                    strAttendance = "Holiday";
                                    strFNAttendanceCode = "Holiday";
                                    strANAttendanceCode = "Holiday";
                                    str3 += ",Status = NULL";
                                    ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                                }
                                else if (Shiftid == -1)
                                {
                                    strAttendance = "Weekly Off";
                                    strFNAttendanceCode = "Weekly Off";
                                    strANAttendanceCode = "Weekly Off";
                                    str3 += ",Status = NULL";
                                    ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                                }
                                else if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveType != string.Empty)
                                    {
                                        if (strLeaveType == "Leave")
                                        {
                                            if (strLeaveAttendance != string.Empty)
                                            {
                                                if (strLeaveDay == "Full Day")
                                                {
                                                    DayFraction = 1;
                                                }
                                                else if (strLeaveDay == "First Session")
                                                {
                                                    strFNAttendanceCode = strLeaveAttendance;
                                                    DayFraction = 0.5;
                                                }
                                                else if (strLeaveDay == "Second Session")
                                                {
                                                    strANAttendanceCode = strLeaveAttendance;
                                                    DayFraction = 0.5;
                                                }
                                                strAttendance = strLeaveAttendance;
                                            }
                                        }
                                        else
                                        {
                                            strAttendance = strLeaveType;
                                            if (strLeaveDay == "Full Day")
                                            {
                                                DayFraction = 1;
                                            }
                                            else if (strLeaveDay == "First Session")
                                            {
                                                strFNAttendanceCode = strLeaveType;
                                                DayFraction = 0.5;
                                            }
                                            else if (strLeaveDay == "Second Session")
                                            {
                                                strANAttendanceCode = strLeaveType;
                                                DayFraction = 0.5;
                                            }
                                        }
                                    }
                                    str3 = str3 + ",LeaveCode = '" + strLeaveCode.Replace("'", "''") + "',Status = NULL";
                                    ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                                }
                                else
                                {
                                    strFNAttendanceCode = "Present";
                                    strANAttendanceCode = "Present";
                                }
                            }
                        }
                        if (EarlyEntryCalc == 1)
                        {
                            str3 = str3 + ",EarlyEntry = 1";
                        }
                        else
                        {
                            str3 = str3 + ",EarlyEntry = 0";
                        }
                        if (lateExitCalc == 1)
                        {
                            str3 = str3 + ",LateExit = 1";
                        }
                        else
                        {
                            str3 = str3 + ",LateExit = 0";
                        }
                        // With the early-exit calculation off and an out punch present, the
                        // early-exit fields are zeroed explicitly.
                        if (earlyOutCalc == 0 && strOutTime != string.Empty)
                        {
                            str3 += ",EarlyOut = '00:00',EarlyOutMins=0";
                        }
                        // WorkHrs gets the shift hours for a scheduled shift and NULL otherwise.
                        if (Shiftid > 0)
                        {
                            str3 = str3 + ",WorkHrs = '" + shftWorkingHrs.ToString("HH:mm") + "'";
                        }
                        else
                        {
                            str3 += ",WorkHrs = NULL";
                        }
                        // Shift times are written only when the scheduled-shift block above
                        // formatted them; otherwise both are NULL.
                        if (StartTime != string.Empty)
                        {
                            entrytime = DateTime.Parse(StartTime);
                            str3 = str3 + ",Shift_StartTime = '" + entrytime.ToString("hh:mm tt") + "'";
                            entrytime = DateTime.Parse(EndTime);
                            str3 = str3 + ",Shift_EndTime = '" + entrytime.ToString("hh:mm tt") + "'";
                        }
                        else
                        {
                            str3 += ",Shift_StartTime = Null,Shift_EndTime = Null";
                        }

                        str3 = str3 + ",HrsLess ='00:00'";
                        str3 = str3 + ",LateExitHours ='" + strLateExitHours + @"'";
                        str3 = str3 + @",LateExitMins =" + LateExitMins;
                        str3 = str3 + ",LessHoursInMins = '" + differdr + "'";
                        str3 = str3 + ",BreakHrs = '00:00'";
                        str3 = str3 + ",LunchHrs = '00:00'";
                        str3 = str3 + ",HoursWorkInMins = '0'";
                        str3 = str3 + ",BreakHrsInMins = '0'";
                        str3 = str3 + ",LunchHrsInMins = '0'";
                        str3 = str3 + ",YearSettingId = '" + iYearSettingId + "'";
                        // HrsWork is NULL on this path because hours worked are not computed from
                        // a single punch.
                        str3 = str3 + ",HrsWork = NULL,Attendance = '" + strAttendance.Replace("'", "''") + "',FNAttendanceCode = '" + strFNAttendanceCode.Replace("'", "''") +
                            "',ANAttendanceCode = '" + strANAttendanceCode.Replace("'", "''") + "',TotalDays = " + DayFraction + ",ProcessFlag = 1 WHERE Process_Rec_ID = " + inProcess_Rec_ID;
                        if (str3 != string.Empty)
                        {
                            OleDbParameter UpdateQuery = new OleDbParameter("@UpdateQuery", str3);
                            OleDbParameter[] objparam = { UpdateQuery };
                            objDatafunction.SP_Execute(objparam, "Proc_Ta_UpdateProcessedDataForService");
                        }
                    }
                }
                else
                {
                    // No punches: attendance comes from holiday, weekly off, additional weekly
                    // off, leave or absence, checked in that order.
                    string Dshft_StartTime = string.Empty;
                    string Dshft_EndTime = string.Empty;
                    if (dt_WorkingHours.Rows.Count > 0)
                    {
                        if ((dt_WorkingHours.Rows[0]["Shift_StartTime"] != DBNull.Value) && (Convert.ToString(dt_WorkingHours.Rows[0]["Shift_StartTime"]) != string.Empty))
                        {
                            Dshft_StartTime = Convert.ToString(dt_WorkingHours.Rows[0]["Shift_StartTime"]);
                        }
                        if ((dt_WorkingHours.Rows[0]["Shift_EndTime"] != DBNull.Value) && (Convert.ToString(dt_WorkingHours.Rows[0]["Shift_EndTime"]) != string.Empty))
                        {
                            Dshft_EndTime = Convert.ToString(dt_WorkingHours.Rows[0]["Shift_EndTime"]);
                        }
                    }

                    // A day without punches counts as a whole day unless a half-session leave sets
                    // 0.5 below.
                    DayFraction = 1;

                    if (Holiday != 0)
                    {
                        strAttendance = "Holiday";
                        strANAttendanceCode = "Holiday";
                        strFNAttendanceCode = "Holiday";
                        ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                    }
                    else
                    {
                        if (Shiftid == -1)
                        {
                            strAttendance = "Weekly Off";
                            strANAttendanceCode = "Weekly Off";
                            strFNAttendanceCode = "Weekly Off";
                            ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                        }
                        else
                        {
                            int cntWeekday = 0;

                            // An additional weekly off is recorded with shift id -1, so WorkHrs
                            // and the shift times are written as NULL.
                            cntWeekday = CheckAdditionalWeekOff(Convert.ToDateTime(inDate), inEmployee_Code_Id);
                            if (cntWeekday == 1)
                            {
                                strAttendance = "Weekly Off";
                                strANAttendanceCode = "Weekly Off";
                                strFNAttendanceCode = "Weekly Off";
                                Shiftid = -1;
                                ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                            }
                            else
                            {
                                if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveType != string.Empty)
                                    {
                                        if (strLeaveType == "Leave")
                                        {
                                            // The leave type is resolved from the first leave row.
                                            // A NULL or non-positive LeaveType_id leaves
                                            // strAttendance empty, which is written as NULL.
                                            if (dtLeave.Rows[0]["LeaveType_id"] != DBNull.Value)
                                            {
                                                if (int.Parse(dtLeave.Rows[0]["LeaveType_id"].ToString()) > 0)
                                                {
                                                    strLeaveAttendance = GetLeaveType(int.Parse(dtLeave.Rows[0]["LeaveType_id"].ToString()));
                                                    if (strLeaveAttendance != string.Empty)
                                                    {
                                                        if (strLeaveDay == "Full Day")
                                                        {
                                                            DayFraction = 1;
                                                        }
                                                        else if (strLeaveDay == "First Session")
                                                        {
                                                            strFNAttendanceCode = strLeaveAttendance;
                                                            DayFraction = 0.5;
                                                            // With half of the day on leave, the hours written
                                                            // to WorkHrs become the other half's working hours.
                                                            shftWorkingHrs = Convert.ToDateTime(dt_WorkingHours.Rows[0]["Shift_SecondHalfWorkingHours"]);
                                                        }
                                                        else if (strLeaveDay == "Second Session")
                                                        {
                                                            strANAttendanceCode = strLeaveAttendance;
                                                            DayFraction = 0.5;
                                                            shftWorkingHrs = Convert.ToDateTime(dt_WorkingHours.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                                        }
                                                        strAttendance = strLeaveAttendance;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            strAttendance = strLeaveType;
                                            if (strLeaveDay == "Full Day")
                                            {
                                                DayFraction = 1;
                                            }
                                            else if (strLeaveDay == "First Session")
                                            {
                                                strFNAttendanceCode = strLeaveType;
                                                DayFraction = 0.5;
                                                shftWorkingHrs = Convert.ToDateTime(dt_WorkingHours.Rows[0]["Shift_SecondHalfWorkingHours"]);
                                            }
                                            else if (strLeaveDay == "Second Session")
                                            {
                                                strANAttendanceCode = strLeaveType;
                                                DayFraction = 0.5;
                                                shftWorkingHrs = Convert.ToDateTime(dt_WorkingHours.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                            }
                                        }
                                    }
                                    ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                                }
                                else
                                {
                                    // A scheduled shift with no holiday, weekly off or leave is
                                    // Absent; with shift id 0, Attendance is left empty.
                                    if (Shiftid > 0)
                                    {
                                        strAttendance = "Absent";
                                        strFNAttendanceCode = "Absent";
                                        strANAttendanceCode = "Absent";
                                        ResetBonusLeave(inEmployee_Code_Id, Convert.ToDateTime(inDate));
                                    }
                                    else
                                    {
                                        strAttendance = string.Empty;
                                    }

                                }
                            }
                        }
                    }

                    try
                    {
                        // Every no-punch update clears Status and HrsWork and marks the row as
                        // processed.
                        string str2 = "UPDATE TA_Tbl_ProcessedData SET Shift_Id = " + Shiftid +
                            @",TotalDays = " + DayFraction + ",LeaveCode = '" + strLeaveCode.Replace("'", "''") +
                            @"',ProcessFlag = 1,HrsWork = NULL,Status = NULL,";

                        // Empty attendance writes NULL and leaves the FN and AN code columns as
                        // they are.
                        if (strAttendance == string.Empty)
                        {
                            str2 = str2 + @"Attendance = NULL,";
                        }
                        else
                        {
                            str2 = str2 + "Attendance = '" + strAttendance.Replace("'", "''") + "',";
                            str2 = str2 + " FNAttendanceCode='" + strFNAttendanceCode.Replace("'", "''") + "' , ANAttendanceCode='" + strANAttendanceCode.Replace("'", "''") + "',";
                        }

                        // On this path, missing punches write '00:00' to InTime and OutTime rather
                        // than NULL, together with zeroed late, early, extra and overtime fields.
                        if (FirstIn == string.Empty)
                        {
                            str2 = str2 + @"InTime = '00:00',LateIn='00:00',LateInMins=0,";
                            str2 = str2 + @" Inpunch=NULL,";
                            str2 = str2 + @"Indate=NULL,";
                        }
                        if (LastOut == string.Empty)
                        {
                            str2 = str2 + @"OutTime = '00:00',EarlyOut='00:00',EarlyOutMins=0,HrsExtra='00:00',ExtraMins=0,OtMins=0,OvertimeStatus=NULL,NormOT='00:00',OffOT='00:00',HolOT='00:00',";
                            str2 = str2 + @"Outdate=NULL,";
                            str2 = str2 + @"Outpunch=NULL,";
                        }

                        // WorkHrs is chosen in the same order as in the full path. The shift start
                        // and end come from the raw shift columns, which must parse as times.
                        if (Shiftid > 0)
                        {
                            string Wkhrs = string.Empty;
                            string Wkmins = string.Empty;
                            if (strLeaveDay == "Full Day")
                                str2 = str2 + "WorkHrs = '00:00'";
                            else if (isWorkingHrsChanged)
                                str2 = str2 + "WorkHrs = '" + (workingHrs ?? string.Empty).Replace("'", "''") + "'";
                            else
                            {
                                Wkhrs = shftWorkingHrs.Hour.ToString().Length > 1 ? shftWorkingHrs.Hour.ToString() : "0" + shftWorkingHrs.Hour.ToString();
                                Wkmins = shftWorkingHrs.Minute.ToString().Length > 1 ? shftWorkingHrs.Minute.ToString() : "0" + shftWorkingHrs.Minute.ToString();
                                str2 = str2 + "WorkHrs = '" + Wkhrs + ":" + Wkmins + "'";
                            }
                            str2 = str2 + ",Shift_StartTime = '" + DateTime.Parse(Dshft_StartTime).ToString("hh:mm tt") + "'," +
                                "Shift_EndTime = '" + DateTime.Parse(Dshft_EndTime).ToString("hh:mm tt") + "'";
                        }
                        else
                        {
                            str2 = str2 + "WorkHrs = NULL,";
                            str2 = str2 + "Shift_StartTime = Null,";
                            str2 = str2 + "Shift_EndTime = Null";
                        }
                        if (EarlyEntryCalc == 1)
                        {
                            str2 = str2 + ",EarlyEntry = 1";
                        }
                        else
                        {
                            str2 = str2 + ",EarlyEntry = 0";
                        }
                        if (lateExitCalc == 1)
                        {
                            str2 = str2 + ",LateExit = 1";
                        }
                        else
                        {
                            str2 = str2 + ",LateExit = 0";
                        }
                        str2 = str2 + ",HrsLess = '00:00'";
                        str2 = str2 + ",BreakHrs = '00:00'";
                        str2 = str2 + ",LunchHrs = '00:00'";
                        str2 = str2 + ",HoursWorkInMins = '0'";
                        str2 = str2 + ",BreakHrsInMins = '0'";
                        str2 = str2 + ",LunchHrsInMins = '0'";
                        str2 = str2 + ",YearSettingId = '" + iYearSettingId + "'";
                        str2 = str2 + @" WHERE Process_Rec_ID = " + inProcess_Rec_ID;
                        if (str2 != string.Empty)
                        {
                            OleDbParameter UpdateQuery = new OleDbParameter("@UpdateQuery", str2);
                            OleDbParameter[] objparam = { UpdateQuery };
                            objDatafunction.SP_Execute(objparam, "Proc_Ta_UpdateProcessedDataForService");
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteErrorToEventLog("DataProcess", "function : FlexibleHoursCalculation(UPDATE TA_Tbl_ProcessedData3); ProcessRecID : " +
                            inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                            inDate + "; Error : " + ex.Message);

                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches anything not handled above, including rethrows from inner stages, logs
                // it under the generic tag and passes it on to the caller.
                WriteErrorToEventLog("DataProcess", "function : FlexibleHoursCalculation(); ProcessRecID : " +
                    inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " +
                    inDate + "; Error : " + ex.Message);

                throw ex;
            }
        }
    }
}
