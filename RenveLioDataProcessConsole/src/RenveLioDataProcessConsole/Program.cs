using System;
using System.Data;
using System.Data.OleDb;

namespace RenveLioDataProcessConsole
{
    internal partial class Program
    {
        /// <summary>
        /// Works out and stores one employee's attendance for one date on a fixed-hour shift. Each
        /// step that fails logs the error and returns without updating the record. Statuses are set
        /// in order (holiday, weekly off, leave, punches), and later steps override earlier ones.
        /// </summary>
        private void NonFlexibleHoursCalculation(Int64 inProcess_Rec_ID, Int32 inEmployee_Id, String inEmployee_Code_Id,
                                                String inDate, String inInTime, String inOT_Eligible, String inStatus,
                                                Double inShftWeekOffOverTime, Double inShftHolyOverTime, String inHolidayOnWeeklyOff,
                                                Int64 inShiftSettingsId, String inIsOTRoundOff, String levelId,
                                                String InCompoffEligible, int EarlyEntryCalc, int lateExitCalc)
        {
            try
            {
                strLeaveDay = string.Empty;
                bool isInTimeEntered = false;
                bool isOutTimeEntered = false;
                bool isSecondHalfWorkingHoursCompleted = false;
                bool isFirstHalfWorkingHoursCompleted = false;
                String ShiftType = string.Empty;
                String ForenoonStatus = "Absent";
                String AfternoonStatus = "Absent";
                DateTime firstHalfEndTime = new DateTime();
                DateTime secondHalfStartTime = new DateTime();
                DataTable datatable_Days = new DataTable();
                string EffectiveStartTime = string.Empty;
                string ExtraHrs_OutTime = string.Empty;
                String ClosingTimeTemporaryday = string.Empty;
                String TemporaryShiftId = string.Empty;
                Int32 IntYearSettingId = 0;
                Int32 IntShiftId = 0;
                DateTime dtmInDate = new DateTime();
                DataTable datShiftDetails = new DataTable();
                DateTime TotalWorkingHoursTobeCompleted = new DateTime();
                String OutTimeForEarlyMins = "00:00";
                String InTimeForEarlyMins = "00:00";
                Boolean isStraightShift = false;

                // inDate is parsed with the current culture, so the caller must pass a date in a
                // format that culture accepts.
                dtmInDate = DateTime.Parse(inDate);
                IntYearSettingId = GetYearSettingId(dtmInDate);
                String strClockDate = dtmInDate.ToString("yyyy-MM-dd");
                IntShiftId = GetShiftId(inEmployee_Id, dtmInDate, inEmployee_Code_Id);
                Int32 intHolidayCount = 0;

                try
                {
                    OleDbParameter paramFromDate = new OleDbParameter("@FromDate", strClockDate);
                    OleDbParameter paramHolidayType = new OleDbParameter("@HolidayType", "G");
                    OleDbParameter paramEmployeeAutoId = new OleDbParameter("@EmployeeAutoId", inEmployee_Id);
                    OleDbParameter[] holidayParams = new OleDbParameter[] { paramFromDate, paramHolidayType, paramEmployeeAutoId };
                    // A non-zero count means the date is a general ("G") holiday for this
                    // employee. Both halves are marked before leave and punches are checked, and
                    // either of those may change them later.
                    intHolidayCount = objDatafunction.SP_ExecuteWithReturn(holidayParams, "Proc_TA_CheckHolidayForService");
                    if (intHolidayCount != 0)
                    {
                        AfternoonStatus = "Holiday";
                        ForenoonStatus = "Holiday";
                    }
                }
                catch (Exception ex)
                {
                    // A failed holiday lookup ends processing for this record, so the processed
                    // row is left as it was.
                    WriteErrorToEventLog("DataProcess", "Proc.Name: Proc_TA_CheckHolidayForService(" + inProcess_Rec_ID + "," + inEmployee_Id + "," + strClockDate + "); Error : " + ex.ToString());
                    return;
                }

                // A value of 1 marks an extra weekly off for this date. It has the same effect as
                // having no shift.
                Int32 additionalWeekOff = CheckAdditionalWeekOff(dtmInDate, inEmployee_Code_Id);
                try
                {
                    datShiftDetails = GettingShiftDetailsUsingShiftId(IntShiftId);
                    // Shift details are loaded before this check, so the later code can still read
                    // shift start and end times on a holiday or weekly off. Only the half-day
                    // boundaries and targets are skipped on those days.
                    if (IntShiftId != -1 && intHolidayCount == 0 && additionalWeekOff == 0)
                    {
                        if (datShiftDetails.Rows.Count > 0)
                        {
                            if (datShiftDetails.Rows[0]["Shift_TotalWorkingHours"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_TotalWorkingHours"]) != string.Empty)
                            {
                                // Required hours are stored as a time of day, so 8 hours is read
                                // as 08:00 on some date. Only the hour and minute are used later.
                                TotalWorkingHoursTobeCompleted = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_TotalWorkingHours"]);
                            }
                            if (datShiftDetails.Rows[0]["Shift_FirstHalf_EndTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_FirstHalf_EndTime"]) != string.Empty)
                            {
                                firstHalfEndTime = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_FirstHalf_EndTime"]);
                            }
                            if (datShiftDetails.Rows[0]["Shift_SecondHalf_StartTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_SecondHalf_StartTime"]) != string.Empty)
                            {
                                secondHalfStartTime = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_SecondHalf_StartTime"]);
                            }
                            if (datShiftDetails.Rows[0]["24HrsShift"] != DBNull.Value && datShiftDetails.Rows[0]["24HrsShift"].ToString() != string.Empty)
                            {
                                // The 24HrsShift column is stored in a flag whose name is about
                                // second-half working hours. Later steps read it as "the shift
                                // ends on the next day".
                                isSecondHalfWorkingHoursCompleted = Convert.ToBoolean(datShiftDetails.Rows[0]["24HrsShift"]);
                            }
                            if (datShiftDetails.Rows[0]["isStraightShift"] != DBNull.Value && datShiftDetails.Rows[0]["isStraightShift"].ToString() != string.Empty)
                            {
                                if (Convert.ToInt32(datShiftDetails.Rows[0]["isStraightShift"]) == 1)
                                {
                                    // This branch is reached only when the column equals 1, so the
                                    // boolean is always true here. StraightPresentTime is read
                                    // as-is and later given to TimeSpan.Parse, so it must hold a
                                    // valid time span string.
                                    isStraightShift = Convert.ToBoolean(datShiftDetails.Rows[0]["isStraightShift"]);
                                    InTimeForEarlyMins = Convert.ToString(datShiftDetails.Rows[0]["StraightPresentTime"]);
                                }
                            }
                        }
                    }
                    else if (additionalWeekOff == 1 || IntShiftId == -1)
                    {
                        AfternoonStatus = "Weekly Off";
                        ForenoonStatus = "Weekly Off";
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorToEventLog("DataProcess", "Function : NonFlexibleHoursCalculation(Shift); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.ToString());
                    return;
                }

                // strLeaveDay is a class field and was cleared at entry; clearing it again here
                // gives the leave loop a clean starting value.
                strLeaveDay = string.Empty;
                String strLeaveType = string.Empty;
                String strLeaveCategory = string.Empty;
                DataTable dtLeave = new DataTable();
                try
                {
                    dtLeave = CheckLeaveAppliedorNot(inEmployee_Code_Id, dtmInDate);
                    for (int leaveIndex = 0; leaveIndex < dtLeave.Rows.Count; leaveIndex++)
                    {
                        DataRow leaveRow = dtLeave.Rows[leaveIndex];
                        // Each leave row overwrites strLeaveDay, strLeaveCategory and the session
                        // statuses. When several rows match, the last row decides strLeaveDay and
                        // the category, while earlier rows may still have set a half-day status.
                        strLeaveDay = CheckLeave(dtmInDate, Convert.ToString(leaveRow["Leave_FromDate"]), Convert.ToString(leaveRow["Leave_ToDate"]), Convert.ToString(leaveRow["Leave_SessionFrom"]), Convert.ToString(leaveRow["Leave_SessionTo"]));
                        strLeaveCategory = GetLeaveCategory(Convert.ToString(leaveRow["Type"]));
                        String sessionCode = string.Empty;
                        bool applySession = false;
                        // For the "Leave" category, the session code is the leave type name, and
                        // it is applied only when LeaveType_id is positive. Any other non-empty or
                        // empty category is applied as the session code directly.
                        if (strLeaveCategory != string.Empty && strLeaveCategory == "Leave")
                        {
                            if (int.Parse(Convert.ToString(leaveRow["LeaveType_id"])) > 0)
                            {
                                strLeaveType = GetLeaveType(int.Parse(Convert.ToString(leaveRow["LeaveType_id"])));
                                sessionCode = strLeaveType;
                                applySession = true;
                            }
                        }
                        else
                        {
                            sessionCode = strLeaveCategory;
                            applySession = true;
                        }
                        if (applySession)
                        {
                            String sessionFrom = Convert.ToString(leaveRow["Leave_SessionFrom"]);
                            String sessionTo = Convert.ToString(leaveRow["Leave_SessionTo"]);
                            // Only the three session pairs shown here change the half-day
                            // statuses. Any other pair, such as "Second half" to "First half",
                            // leaves both statuses unchanged.
                            if (sessionFrom == "First half" && sessionTo == "Second half")
                            {
                                ForenoonStatus = AfternoonStatus = sessionCode;
                            }
                            else if (sessionFrom == "First half" && sessionTo == "First half")
                            {
                                ForenoonStatus = sessionCode;
                            }
                            else if (sessionFrom == "Second half" && sessionTo == "Second half")
                            {
                                AfternoonStatus = sessionCode;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorToEventLog("DataProcess", "ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.ToString());
                    return;
                }

                String InTime = string.Empty;
                String OutTime = string.Empty;
                String LateIn = "00:00";
                String EarlyOutHrs = "00:00";
                String EarlyInHrs = "00:00";
                String LateExitHrs = "00:00";
                Double LateInMins = 0;
                Double EarlyOutMins = 0;
                Double dblExtraHoursMins = 0;
                Double TotalDays = 1;
                Double EarlyInMins = 0;
                Double LateExitMins = 0;
                Double dblExtraMins = 0;
                String InTimeorg = string.Empty;
                String OutTimeorg = string.Empty;
                String InPunchType = string.Empty;
                String OutPunchType = string.Empty;
                String InDate = string.Empty;
                String OutDate = string.Empty;
                DateTime dtmInTime = new DateTime();
                DateTime dtmOutTime = new DateTime();
                String strFirstHalfEndTime = string.Empty;
                String strSecondHalfStartTime = string.Empty;
                String IsHoliday = "N";

                try
                {
                    // The first-in punch is cut to a short time and a short date using the current
                    // culture, and both strings are parsed again later.
                    InTimeorg = GetFirstIn(inEmployee_Code_Id, strClockDate);
                    InPunchType = GetFirstInPunchType(inEmployee_Code_Id, strClockDate);
                    if (InTimeorg != string.Empty)
                    {
                        dtmInTime = DateTime.Parse(InTimeorg);
                        InTime = dtmInTime.ToShortTimeString();
                        InDate = dtmInTime.ToShortDateString();
                        isInTimeEntered = true;
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorToEventLog("DataProcess", "Function : NonFlexibleHoursCalculation(GetFirstIn); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.ToString());
                    return;
                }

                try
                {
                    // The shift id is passed to the last-out lookup, while the first-in lookup
                    // receives only the clock date. Which punch counts as the out-punch can
                    // therefore depend on the shift.
                    OutTimeorg = GetLastOut(inEmployee_Code_Id, strClockDate, IntShiftId);
                    OutPunchType = GetLastOutPunchType(inEmployee_Code_Id, strClockDate);
                    if (OutTimeorg != string.Empty)
                    {
                        dtmOutTime = DateTime.Parse(OutTimeorg);
                        OutTime = dtmOutTime.ToShortTimeString();
                        OutDate = dtmOutTime.ToShortDateString();
                        isOutTimeEntered = true;
                    }
                }
                catch (Exception ex)
                {
                    WriteErrorToEventLog("DataProcess", "Function : NonFlexibleHoursCalculation(GetLastOut); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.ToString());
                    return;
                }

                // Three paths follow: both punches present (full calculation), only one punch
                // present (partial record), or no punches at all (the outer else that handles
                // holiday, weekly off, leave or absence).
                if (InTimeorg != string.Empty || OutTimeorg != string.Empty)
                {
                    TimeSpan InTimeSpan = new TimeSpan();
                    if (InTime != string.Empty)
                    {
                        // InTimeSpan is used only for the late-entry calculation in the
                        // single-punch path.
                        InTimeSpan = DateTime.Parse(Convert.ToString(InTime)).TimeOfDay;
                    }

                    String ShiftStartTime = string.Empty;
                    String ShiftEndTime = string.Empty;
                    String GraceInTime = "00:00";
                    String GraceOutTime = "00:00";
                    String MinTimeOT = "00:00";
                    String MaxTimeOT = "00:00";
                    String BreakStartTime1 = "00:00";
                    String BreakEndTime1 = "00:00";
                    String BreakStartTime2 = "00:00";
                    String BreakEndTime2 = "00:00";
                    Double dblWorkingDayOverTime = 0;
                    Double dblWeekOffOverTime = 0;
                    Double dblHolidayOverTime = 0;

                    // Empty shift columns keep their defaults: "00:00" for breaks, grace and
                    // overtime limits, and an empty string for start, end and half boundaries.
                    // DateTime.Parse then fails on the empty start or end, and the outer handler
                    // logs it.
                    if (datShiftDetails.Rows.Count > 0)
                    {
                        if (datShiftDetails.Rows[0]["Shift_StartTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_StartTime"]) != string.Empty)
                        {
                            ShiftStartTime = Convert.ToString(datShiftDetails.Rows[0]["Shift_StartTime"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_EndTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_EndTime"]) != string.Empty)
                        {
                            ShiftEndTime = Convert.ToString(datShiftDetails.Rows[0]["Shift_EndTime"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_BreakStartTime1"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_BreakStartTime1"]) != string.Empty)
                        {
                            BreakStartTime1 = Convert.ToString(datShiftDetails.Rows[0]["Shift_BreakStartTime1"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_BreakEndTime1"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_BreakEndTime1"]) != string.Empty)
                        {
                            BreakEndTime1 = Convert.ToString(datShiftDetails.Rows[0]["Shift_BreakEndTime1"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_BreakStartTime2"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_BreakStartTime2"]) != string.Empty)
                        {
                            BreakStartTime2 = Convert.ToString(datShiftDetails.Rows[0]["Shift_BreakStartTime2"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_BreakEndTime2"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_BreakEndTime2"]) != string.Empty)
                        {
                            BreakEndTime2 = datShiftDetails.Rows[0]["Shift_BreakEndTime2"].ToString();
                        }
                        if (datShiftDetails.Rows[0]["Shift_GraceInTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_GraceInTime"]) != string.Empty)
                        {
                            GraceInTime = Convert.ToString(datShiftDetails.Rows[0]["Shift_GraceInTime"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_GraceOutTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_GraceOutTime"]) != string.Empty)
                        {
                            GraceOutTime = Convert.ToString(datShiftDetails.Rows[0]["Shift_GraceOutTime"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_WorkingDay_OverTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_WorkingDay_OverTime"]) != string.Empty)
                        {
                            dblWorkingDayOverTime = Convert.ToDouble(datShiftDetails.Rows[0]["Shift_WorkingDay_OverTime"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_MinTimeOT"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_MinTimeOT"]) != string.Empty)
                        {
                            MinTimeOT = Convert.ToString(datShiftDetails.Rows[0]["Shift_MinTimeOT"]);
                        }
                        if (datShiftDetails.Rows[0]["shift_FirstHalf_EndTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["shift_FirstHalf_EndTime"]) != string.Empty)
                        {
                            strFirstHalfEndTime = Convert.ToString(datShiftDetails.Rows[0]["shift_FirstHalf_EndTime"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_SecondHalf_StartTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_SecondHalf_StartTime"]) != string.Empty)
                        {
                            strSecondHalfStartTime = Convert.ToString(datShiftDetails.Rows[0]["Shift_SecondHalf_StartTime"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_MaxTimeOT"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_MaxTimeOT"]) != string.Empty)
                        {
                            MaxTimeOT = Convert.ToString(datShiftDetails.Rows[0]["Shift_MaxTimeOT"]);
                        }
                    }

                    // The holiday flag is set here so that every later calculation in the punched
                    // path can test IsHoliday. Holiday statuses set earlier are repeated so the
                    // path keeps them whatever the shift row said.
                    if (intHolidayCount != 0)
                    {
                        IsHoliday = "Y";
                        AfternoonStatus = "Holiday";
                        ForenoonStatus = "Holiday";
                    }

                    // Both punches present: full calculation of presence, worked time, lateness,
                    // overtime and shortfall, then one UPDATE.
                    if (InTime != string.Empty && OutTime != string.Empty)
                    {
                        bool isNightShift = false;
                        bool isFirstHalfNextDay = false;
                        DateTime dtmShiftStart = DateTime.Parse(strClockDate + " " + ShiftStartTime);
                        DateTime dtmShiftEnd = DateTime.Parse(strClockDate + " " + ShiftEndTime);
                        DateTime dtmFirstHalfEnd = DateTime.Parse(strClockDate + " " + strFirstHalfEndTime);
                        String strShiftStart = dtmShiftStart.ToString("hh:mm:ss tt");
                        String strShiftEnd = dtmShiftEnd.ToString("hh:mm:ss tt");
                        // The start and end times are formatted as "hh:mm:ss tt", so characters 9
                        // and 10 always hold the AM/PM marker. A shift that starts in the PM and
                        // ends in the AM is treated as a night shift, and its end is moved to the
                        // next calendar day. For example, 22:00 to 06:00 on the 5th gives an end
                        // of 06:00 on the 6th.
                        if (strShiftStart.Substring(9, 2) == "PM" && strShiftEnd.Substring(9, 2) == "AM")
                        {
                            isNightShift = true;
                            dtmShiftEnd = dtmShiftEnd.AddDays(1);
                        }
                        // The 24HrsShift flag read from the shift row also pushes the end one day
                        // forward. For a night shift the two moves add up, so the end lands two
                        // days after the clock date.
                        if (isSecondHalfWorkingHoursCompleted)
                        {
                            dtmShiftEnd = dtmShiftEnd.AddDays(1);
                        }
                        // This looks at the last two characters of the raw first-half end string,
                        // so it only matches when the stored value ends in "AM" or "PM". When the
                        // shift starts in the PM and the first half ends in the AM, the first-half
                        // boundary belongs to the next day.
                        if (strShiftStart.Substring(strShiftStart.Length - 2, 2) == "PM" && strFirstHalfEndTime.Substring(strFirstHalfEndTime.Length - 2, 2) == "AM")
                        {
                            isFirstHalfNextDay = true;
                            dtmFirstHalfEnd = dtmFirstHalfEnd.AddDays(1);
                        }

                        // A full-day leave keeps the leave statuses, so punches do not change
                        // them.
                        if (strLeaveDay != "Full Day")
                        {
                            if (isStraightShift)
                            {
                                // In a straight shift, presence does not depend on half-day
                                // boundaries. Both halves get the same status from total time
                                // between punches. For example, StraightPresentTime "04:00" needs
                                // at least 240 minutes from first in to last out.
                                TimeSpan straightPresentSpan = TimeSpan.Parse(InTimeForEarlyMins);
                                if (InTimeorg != "" && OutTimeorg != string.Empty)
                                {
                                    TimeSpan presentSpan = DateTime.Parse(OutTimeorg).Subtract(DateTime.Parse(InTimeorg));
                                    String straightStatus = presentSpan.TotalMinutes >= straightPresentSpan.TotalMinutes ? "Present" : "Absent";
                                    ForenoonStatus = straightStatus;
                                    AfternoonStatus = straightStatus;
                                }
                            }
                            else
                            {
                                if (strFirstHalfEndTime != "")
                                {
                                    // Both sides are cut down to a time of day before subtracting,
                                    // so the dates are dropped. A negative difference means the
                                    // first punch came before the first-half end. For example, in
                                    // at 09:10 with a first-half end of 13:00 gives -230 minutes,
                                    // which counts as Present.
                                    TimeSpan firstHalfDiff = DateTime.Parse(DateTime.Parse(InTimeorg).ToShortTimeString()).Subtract(DateTime.Parse(DateTime.Parse(strFirstHalfEndTime).ToShortTimeString()));
                                    if (isNightShift)
                                    {
                                        // On a night shift where the in-punch is PM and the
                                        // first-half end is AM, the sign rule flips: a positive
                                        // difference counts as Present. AddDays(1) has no effect
                                        // once ToShortTimeString strips the date, so this compares
                                        // times of day only.
                                        if (InTimeorg.Substring(InTimeorg.Length - 2, 2) == "PM" && strFirstHalfEndTime.Substring(strFirstHalfEndTime.Length - 2, 2) == "AM")
                                        {
                                            firstHalfDiff = DateTime.Parse(DateTime.Parse(InTimeorg).ToShortTimeString()).Subtract(DateTime.Parse(DateTime.Parse(strFirstHalfEndTime).AddDays(1).ToShortTimeString()));
                                            ForenoonStatus = firstHalfDiff.TotalMinutes > 0 ? "Present" : "Absent";
                                        }
                                        else if (isFirstHalfNextDay)
                                        {
                                            // When the first half ends on the next day, presence
                                            // is a real date-time range check. The first in-punch
                                            // must fall from shift start up to the moved
                                            // first-half end, both ends included.
                                            ForenoonStatus = (DateTime.Parse(InTimeorg) >= dtmShiftStart && DateTime.Parse(InTimeorg) <= dtmFirstHalfEnd) ? "Present" : "Absent";
                                        }
                                        else
                                        {
                                            ForenoonStatus = firstHalfDiff.TotalMinutes < 0 ? "Present" : "Absent";
                                        }
                                    }
                                    else
                                    {
                                        ForenoonStatus = firstHalfDiff.TotalMinutes < 0 ? "Present" : "Absent";
                                    }
                                }
                                if (strSecondHalfStartTime != string.Empty)
                                {
                                    TimeSpan secondHalfDiff;
                                    // On a night shift, a second half that starts in the AM is
                                    // anchored to the day after the clock date. The last out-punch
                                    // must be strictly later than that instant to mark the
                                    // afternoon Present.
                                    if (isNightShift && strSecondHalfStartTime.Substring(strSecondHalfStartTime.Length - 2, 2) == "AM")
                                    {
                                        secondHalfDiff = Convert.ToDateTime(OutTimeorg).Subtract(Convert.ToDateTime(dtmInDate.AddDays(1).ToString("yyyy-MM-dd") + " " + strSecondHalfStartTime));
                                    }
                                    else
                                    {
                                        secondHalfDiff = Convert.ToDateTime(OutTimeorg).Subtract(Convert.ToDateTime(dtmInDate.ToString("yyyy-MM-dd") + " " + strSecondHalfStartTime));
                                    }
                                    AfternoonStatus = secondHalfDiff.TotalMinutes > 0 ? "Present" : "Absent";
                                }
                            }
                        }

                        // The multipliers come from the caller; only the working-day multiplier
                        // comes from the shift row.
                        dblWeekOffOverTime = inShftWeekOffOverTime;
                        dblHolidayOverTime = inShftHolyOverTime;
                        String HrsWork = string.Empty;
                        Double dblWorkedMins = 0;
                        String HrsLess = "00:00";
                        String HrsExtra = "00:00";
                        String HrsOT = "00:00";
                        String NormOT = "00:00";
                        String OffOT = "00:00";
                        String HolOT = "00:00";
                        Double HolOTMins = 0;
                        Double OffOTMins = 0;
                        Double NormOTMins = 0;
                        Double dblLunchMins = 0;
                        TimeSpan OTSpan = new TimeSpan();
                        TimeSpan excludedAfterShiftSpan = new TimeSpan();
                        TimeSpan excludedBeforeShiftSpan = new TimeSpan();
                        TimeSpan MaxOTSpan = TimeSpan.MaxValue;
                        TimeSpan MinOTSpan = new TimeSpan();
                        String OTFlag = "N";
                        Double OTMins = 0;
                        TimeSpan workedSpan = new TimeSpan();

                        // The permission table and times are held in class-level fields, not
                        // locals. Only the first permission row feeds the worked-time and
                        // shift-exit rules below.
                        dtPermissionEndtime = CheckPermissionAppliedorNot(inEmployee_Code_Id, dtmInDate);
                        if (dtPermissionEndtime.Rows.Count > 0)
                        {
                            dtmPermissionFromDateTime = DateTime.Parse(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_FromTime"]));
                            dtmPermissionToDateTime = DateTime.Parse(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_ToTime"]));
                            // When the permission window covers the shift end, work is counted
                            // only up to the permission start. For example, in at 09:00,
                            // permission from 17:00, and out at 17:30 gives 480 minutes.
                            if (dtmShiftEnd >= dtmPermissionFromDateTime && dtmShiftEnd <= dtmPermissionToDateTime)
                            {
                                if (dtmOutTime > dtmPermissionFromDateTime)
                                {
                                    workedSpan = DateTime.Parse(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_FromTime"])).Subtract(dtmInTime);
                                    dblWorkedMins = workedSpan.TotalMinutes;
                                }
                                else if (dtmOutTime >= dtmInTime)
                                {
                                    workedSpan = dtmOutTime.Subtract(dtmInTime);
                                    dblWorkedMins = workedSpan.TotalMinutes;
                                }
                            }
                            else if (dtmInTime >= dtmPermissionFromDateTime && dtmInTime <= dtmPermissionToDateTime)
                            {
                                dtmInTime = DateTime.Parse(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_ToTime"]));
                                workedSpan = dtmOutTime.Subtract(dtmInTime);
                                dblWorkedMins = workedSpan.TotalMinutes;
                            }
                            else if (dtmPermissionFromDateTime >= dtmInTime && dtmPermissionToDateTime <= dtmOutTime)
                            {
                                // When the permission sits wholly between in and out, its
                                // No_Of_Hours (parsed as a time of day) is taken off the gross
                                // span. For example, 09:00 to 18:00 with "01:00" gives 480
                                // minutes.
                                workedSpan = dtmOutTime.Subtract(dtmInTime) - Convert.ToDateTime(Convert.ToString(dtPermissionEndtime.Rows[0]["No_Of_Hours"])).TimeOfDay;
                                dblWorkedMins = workedSpan.TotalMinutes;
                            }
                            else if (dtmOutTime >= dtmInTime)
                            {
                                workedSpan = dtmOutTime.Subtract(dtmInTime);
                                dblWorkedMins = workedSpan.TotalMinutes;
                            }
                        }
                        else if (dtmOutTime >= dtmInTime)
                        {
                            workedSpan = dtmOutTime.Subtract(dtmInTime);
                            dblWorkedMins = workedSpan.TotalMinutes;
                        }

                        // Break and lunch are deducted from worked time whatever its source,
                        // including time already capped by a permission.
                        Double dblBreakMins = 0;
                        OleDbParameter paramClkEmpId = new OleDbParameter("@clk_empid", inEmployee_Code_Id);
                        OleDbParameter paramClkDate = new OleDbParameter("@clk_date", strClockDate);
                        OleDbParameter[] breakParams = new OleDbParameter[] { paramClkEmpId, paramClkDate };
                        dblBreakMins = objDatafunction.SP_ExecuteWithReturn(breakParams, "Proc_Ta_TotalBreakHours");
                        // Break minutes come from a stored procedure as a whole-number result.
                        // They are taken off only when the result would not go below zero;
                        // otherwise worked minutes stay as they were.
                        if (dblBreakMins > 0)
                        {
                            if (dblWorkedMins - dblBreakMins >= 0)
                            {
                                dblWorkedMins -= dblBreakMins;
                            }
                        }

                        // Lunch is deducted only when both halves are non-absent. Weekly-off and
                        // holiday pairs already meet the first test, so the second and third tests
                        // add no new cases.
                        if ((AfternoonStatus != "Absent" && ForenoonStatus != "Absent")
                            || (AfternoonStatus == "Weekly Off" && ForenoonStatus == "Weekly Off")
                            || (AfternoonStatus == "Holiday" && ForenoonStatus == "Holiday"))
                        {
                            // The additional weekly-off flag is fetched again here because the
                            // lunch procedure needs it as an input.
                            int lunchAdditionalWeekOff = CheckAdditionalWeekOff(dtmInDate, inEmployee_Code_Id);
                            OleDbParameter paramEmployeeCodeId = new OleDbParameter("@EmployeeCodeId", inEmployee_Code_Id);
                            OleDbParameter paramClockdate = new OleDbParameter("@Clockdate", strClockDate);
                            OleDbParameter paramShiftId = new OleDbParameter("@ShiftId", IntShiftId);
                            OleDbParameter paramLevelId = new OleDbParameter("@levelid", levelId);
                            OleDbParameter paramAddWeekOff = new OleDbParameter("@addWeekOff", lunchAdditionalWeekOff);
                            OleDbParameter[] lunchParams = new OleDbParameter[] { paramEmployeeCodeId, paramClockdate, paramShiftId, paramLevelId, paramAddWeekOff };
                            dblLunchMins = objDatafunction.SP_ExecuteWithReturn(lunchParams, "Proc_Ta_ToGetLunchHours");
                            // As with breaks, lunch is deducted only when it does not drive worked
                            // minutes below zero. Breaks are taken off first, so the check uses
                            // the already-reduced total.
                            if (dblLunchMins > 0)
                            {
                                if (dblWorkedMins - dblLunchMins >= 0)
                                {
                                    dblWorkedMins -= dblLunchMins;
                                }
                            }
                        }

                        // The holiday branch handles holiday overtime only. Late-in, early-out and
                        // working-day overtime stay at zero.
                        if (intHolidayCount != 0)
                        {
                            AfternoonStatus = "Holiday";
                            ForenoonStatus = "Holiday";
                            IsHoliday = "Y";
                            if (inOT_Eligible == "True" || InCompoffEligible == "True")
                            {
                                // A holiday that falls on a weekly off (shift -1 with the
                                // "WeeklyOff" option) uses the weekly-off multiplier instead of
                                // the holiday one.
                                if (IntShiftId == -1)
                                {
                                    if (inHolidayOnWeeklyOff == "WeeklyOff")
                                    {
                                        dblHolidayOverTime = dblWeekOffOverTime;
                                    }
                                }
                                // A multiplier of 0 means "no multiplier", so all worked minutes
                                // count as holiday overtime. For example, 480 worked minutes at
                                // 1.5 gives 720 minutes.
                                if (dblHolidayOverTime != 0)
                                {
                                    HolOTMins = dblWorkedMins * dblHolidayOverTime;
                                }
                                else
                                {
                                    HolOTMins = dblWorkedMins;
                                }
                                if (inIsOTRoundOff == "True")
                                {
                                    // Holiday round-off always passes "True" as the flag, while
                                    // weekly-off and working-day round-off pass the caller's
                                    // value.
                                    HolOTMins = OverTimeRoundOff(HolOTMins, inShiftSettingsId, "True");
                                }
                                HolOT = TimeFormat(HolOTMins);
                            }
                            else
                            {
                                HolOT = "00:00";
                                HolOTMins = 0;
                            }
                        }
                        else
                        {
                            // When the day is a weekly off, overtime is worked minutes times the
                            // weekly-off multiplier. The shift id is then forced to -1, so all
                            // later steps treat the day as having no shift.
                            int dayAdditionalWeekOff = CheckAdditionalWeekOff(dtmInDate, inEmployee_Code_Id);
                            if (IntShiftId == -1 || dayAdditionalWeekOff == 1)
                            {
                                if (inOT_Eligible == "True" || InCompoffEligible == "True")
                                {
                                    if (dblWeekOffOverTime != 0)
                                    {
                                        OffOTMins = dblWorkedMins * dblWeekOffOverTime;
                                    }
                                    else
                                    {
                                        OffOTMins = dblWorkedMins;
                                    }
                                    if (inIsOTRoundOff == "True")
                                    {
                                        OffOTMins = OverTimeRoundOff(OffOTMins, inShiftSettingsId, inIsOTRoundOff);
                                    }
                                    OffOT = TimeFormat(OffOTMins);
                                }
                                else
                                {
                                    OffOT = "00:00";
                                    OffOTMins = 0;
                                }
                                IntShiftId = -1;
                                ShiftType = "Weekly Off";
                                AfternoonStatus = "Weekly Off";
                                ForenoonStatus = "Weekly Off";
                            }
                            else if (IntShiftId > 0)
                            {
                                EffectiveStartTime = string.Empty;
                                // A half-day leave moves the reference points. With a
                                // first-session leave, the day starts at the second-half start.
                                // With a second-session leave, the day ends at the first-half end.
                                // TotalDays becomes 0.5 in both cases.
                                if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveDay == "First Session")
                                    {
                                        TotalDays = 0.5;
                                        TemporaryShiftId = strLeaveCategory == "Leave" ? strLeaveType : strLeaveCategory;
                                        ForenoonStatus = TemporaryShiftId;
                                        // The effective start time is used for the late-in
                                        // check and the early-entry flag.
                                        EffectiveStartTime = datShiftDetails.Rows[0]["Shift_SecondHalf_StartTime"].ToString();
                                    }
                                    else if (strLeaveDay == "Second Session")
                                    {
                                        TotalDays = 0.5;
                                        TemporaryShiftId = strLeaveCategory == "Leave" ? strLeaveType : strLeaveCategory;
                                        AfternoonStatus = TemporaryShiftId;
                                        ExtraHrs_OutTime = datShiftDetails.Rows[0]["Shift_FirstHalf_EndTime"].ToString();
                                    }
                                }

                                // When no half-day leave set the start, a permission ending at the
                                // first-half end or at the second break start moves the start
                                // forward. A permission covering the shift start moves it to the
                                // permission end.
                                if (EffectiveStartTime == string.Empty)
                                {
                                    if (dtPermissionEndtime.Rows.Count > 0)
                                    {
                                        String permissionToShort = DateTime.Parse(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_ToTime"])).ToShortTimeString();
                                        if (permissionToShort == DateTime.Parse(Convert.ToString(datShiftDetails.Rows[0]["Shift_FirstHalf_EndTime"])).ToShortTimeString())
                                        {
                                            EffectiveStartTime = Convert.ToString(datShiftDetails.Rows[0]["Shift_SecondHalf_StartTime"]);
                                        }
                                        else if (permissionToShort == DateTime.Parse(BreakStartTime2).ToShortTimeString())
                                        {
                                            EffectiveStartTime = BreakEndTime2;
                                        }
                                        else if (dtmShiftStart >= dtmPermissionFromDateTime && dtmShiftStart <= dtmPermissionToDateTime)
                                        {
                                            EffectiveStartTime = Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_ToTime"]);
                                        }
                                    }
                                }
                                // Without leave or a matching permission, the effective start is
                                // the shift start.
                                if (EffectiveStartTime == string.Empty)
                                {
                                    EffectiveStartTime = ShiftStartTime;
                                }

                                TimeSpan shiftStartSpan = DateTime.Parse(EffectiveStartTime).TimeOfDay;
                                // The grace limit is the effective start plus the grace-in time of
                                // day. For example, a start of 09:00 with grace 00:10 gives a
                                // limit of 09:10. An in-punch at 09:15 records 15 late minutes,
                                // counted from 09:00, not from 09:10.
                                TimeSpan graceInSpan = shiftStartSpan.Add(DateTime.Parse(GraceInTime).TimeOfDay);
                                DateTime dtmShiftStartTime = DateTime.Parse(strClockDate + " " + Convert.ToString(shiftStartSpan));
                                DateTime dtmGraceInTime = DateTime.Parse(strClockDate + " " + Convert.ToString(graceInSpan));
                                // Convert.ToString on a DateTime follows the current culture, so
                                // this "AM" test depends on the machine's time format. On a night
                                // shift, an AM grace limit is moved to the next day together with
                                // the start.
                                if (Convert.ToString(dtmGraceInTime).Contains("AM") && isNightShift)
                                {
                                    dtmGraceInTime = dtmGraceInTime.AddDays(1);
                                    dtmShiftStartTime = dtmShiftStartTime.AddDays(1);
                                }
                                // No late-in is recorded on a holiday or on a full-day leave.
                                if (IsHoliday != "Y" && strLeaveDay != "Full Day")
                                {
                                    if (dtmInTime > dtmGraceInTime)
                                    {
                                        TimeSpan lateSpan = dtmInTime.Subtract(dtmShiftStartTime);
                                        LateInMins = double.Parse(Convert.ToString(lateSpan.TotalMinutes));
                                        LateIn = GetTotalHours(lateSpan);
                                    }
                                }
                                else
                                {
                                    LateIn = "00:00";
                                    LateInMins = 0;
                                }

                                // A temporary working day with an early closing time can shorten
                                // the day for listed shifts at this level.
                                DataTable dtTempWeekday = new DataTable();
                                String strClosingTime = string.Empty;
                                String strClosingDateTime = string.Empty;
                                try
                                {
                                    Int32 intLevelId = 0;
                                    Int32.TryParse(levelId, out intLevelId);
                                    String strTempWeekdayQuery = string.Empty;
                                    // These temporary-weekday queries decide early closing for a
                                    // day. Night shifts search the range from shift start date to
                                    // shift end date. 24-hour shifts match only the start date.
                                    // Normal shifts match any range that covers the start date.
                                    if (isNightShift)
                                    {
                                        strTempWeekdayQuery = "SELECT T.ClosingTime,T.ShiftId FROM TA_Tbl_TemWeekday T ";
                                        strTempWeekdayQuery = strTempWeekdayQuery + " inner join Ta_Tbl_Temporary_WeeklyOff_Levels TL on T.TempWeekday_Id = TL.TempWeekday_Id WHERE (T.TempWeekday_FromDate between '" + dtmShiftStart.ToString("yyyy-MM-dd") + "' and '" + dtmShiftEnd.ToString("yyyy-MM-dd") + "')";
                                        strTempWeekdayQuery = strTempWeekdayQuery + " AND T.IsDeleted = 0 AND TL.LevelId=" + intLevelId + " AND '" + dtmShiftStart.ToString("yyyy-MM-dd") + "' Between  T.TempWeekday_FromDate And T.TempWeekday_ToDate ";
                                    }
                                    else if (isSecondHalfWorkingHoursCompleted)
                                    {
                                        strTempWeekdayQuery = "SELECT T.ClosingTime,T.ShiftId FROM TA_Tbl_TemWeekday T ";
                                        strTempWeekdayQuery = strTempWeekdayQuery + " inner join Ta_Tbl_Temporary_WeeklyOff_Levels TL on T.TempWeekday_Id = TL.TempWeekday_Id WHERE (T.TempWeekday_FromDate = '" + dtmShiftStart.ToString("yyyy-MM-dd") + "')";
                                        strTempWeekdayQuery = strTempWeekdayQuery + " AND T.IsDeleted = 0 AND TL.LevelId=" + intLevelId;
                                    }
                                    else
                                    {
                                        strTempWeekdayQuery = "SELECT T.ClosingTime,T.ShiftId FROM TA_Tbl_TemWeekday T inner join Ta_Tbl_Temporary_WeeklyOff_Levels TL on T.TempWeekday_Id = TL.TempWeekday_Id WHERE (T.TempWeekday_FromDate <= '" + dtmShiftStart.ToString("yyyy-MM-dd") + "' and T.TempWeekday_ToDate >= '" + dtmShiftStart.ToString("yyyy-MM-dd") + "') AND T.IsDeleted = 0 AND TL.LevelId=" + intLevelId + " ";
                                    }
                                    dtTempWeekday = objDatafunction.ExeQuery(strTempWeekdayQuery, "TA_Tbl_TemWeekday");
                                    for (int tempIndex = 0; tempIndex < dtTempWeekday.Rows.Count; tempIndex++)
                                    {
                                        DataRow tempRow = dtTempWeekday.Rows[tempIndex];
                                        // ShiftId in the temporary-weekday row is a
                                        // comma-separated list. A row applies only when it has a
                                        // closing time and lists this shift id as an exact string
                                        // match, so spaces around an id prevent a match.
                                        String[] tempShiftIds = Convert.ToString(tempRow["ShiftId"]).Split(new char[] { ',' });
                                        bool isShiftMatched = false;
                                        for (int idIndex = 0; idIndex < tempShiftIds.Length; idIndex++)
                                        {
                                            if (tempRow["ClosingTime"] != DBNull.Value && tempRow["ClosingTime"].ToString() != string.Empty)
                                            {
                                                if (Convert.ToString(tempShiftIds[idIndex]) == Convert.ToString(IntShiftId))
                                                {
                                                    isShiftMatched = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (isShiftMatched)
                                        {
                                            DateTime dtmFirstHalfLimit = DateTime.Parse(strClockDate + " " + strFirstHalfEndTime);
                                            if (tempRow["ClosingTime"] != DBNull.Value && tempRow["ClosingTime"].ToString() != string.Empty)
                                            {
                                                ExtraHrs_OutTime = string.Empty;
                                                strClosingTime = DateTime.Parse(tempRow["ClosingTime"].ToString()).ToShortTimeString();
                                                // On a night shift, an AM closing time belongs to
                                                // the next day. strClockDate is also moved one day
                                                // forward here, and every later step that builds
                                                // times from strClockDate uses the new date.
                                                if (isNightShift && strClosingTime.Contains("AM"))
                                                {
                                                    strClosingDateTime = DateTime.Parse(strClockDate + " " + strClosingTime).AddDays(1).ToString();
                                                    strClockDate = DateTime.Parse(strClockDate).AddDays(1).ToString("yyyy-MM-dd");
                                                }
                                                else if (isSecondHalfWorkingHoursCompleted)
                                                {
                                                    strClosingDateTime = DateTime.Parse(strClockDate + " " + strClosingTime).AddDays(1).ToString();
                                                }
                                                else
                                                {
                                                    strClosingDateTime = strClockDate + " " + strClosingTime;
                                                }
                                                // A closing time outside the shift window is
                                                // dropped, so it does not shorten the day.
                                                // strClosingDateTime keeps its value and is still
                                                // used in the checks below.
                                                if (!(dtmShiftStart <= DateTime.Parse(strClosingDateTime) && dtmShiftEnd >= DateTime.Parse(strClosingDateTime)))
                                                {
                                                    strClosingTime = string.Empty;
                                                }
                                                if (strFirstHalfEndTime.Contains("AM"))
                                                {
                                                    dtmFirstHalfLimit = dtmFirstHalfLimit.AddDays(1);
                                                }
                                            }
                                            // A closing time at or before the first-half end means
                                            // the afternoon does not need to be worked, so it is
                                            // marked Present even without a late out-punch.
                                            if (DateTime.Parse(tempRow["ClosingTime"].ToString()) <= DateTime.Parse(strFirstHalfEndTime) || DateTime.Parse(strClosingDateTime) <= dtmFirstHalfLimit)
                                            {
                                                AfternoonStatus = "Present";
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Only ex.Message is logged here, so the stack trace is lost
                                    // for this step. The method still returns without writing the
                                    // record.
                                    WriteErrorToEventLog("DataProcess", "function : NonFlexibleHoursCalculation(TemporaryWeekDay); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.Message);
                                    return;
                                }

                                if (ExtraHrs_OutTime == string.Empty)
                                {
                                    if (strClosingTime != string.Empty)
                                    {
                                        ExtraHrs_OutTime = strClosingTime;
                                        // When the early closing falls in the first half, the
                                        // required hours become the first-half hours minus the
                                        // time cut off before the first-half end. For example,
                                        // 04:00 first-half hours with closing at 12:00 and first
                                        // half ending at 13:00 leaves 03:00.
                                        if (DateTime.Parse(strClosingDateTime) <= DateTime.Parse(strClockDate + " " + strFirstHalfEndTime))
                                        {
                                            DateTime firstHalfWorkingHours = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                            TimeSpan closedSpan = Convert.ToDateTime(strFirstHalfEndTime).Subtract(Convert.ToDateTime(ExtraHrs_OutTime));
                                            TimeSpan remainingSpan = firstHalfWorkingHours.Subtract(Convert.ToDateTime(closedSpan.ToString()));
                                            // Required hours are kept as a DateTime whose time
                                            // part is the duration. Round-tripping through
                                            // TimeSpan.ToString only parses while the span stays
                                            // between zero and 24 hours.
                                            TotalWorkingHoursTobeCompleted = Convert.ToDateTime(remainingSpan.ToString());
                                            OutTimeForEarlyMins = GetTotalHours(remainingSpan);
                                            isFirstHalfWorkingHoursCompleted = true;
                                        }
                                        else if (DateTime.Parse(strClosingDateTime) >= DateTime.Parse(strClockDate + " " + BreakStartTime1) && DateTime.Parse(strClosingDateTime) <= DateTime.Parse(strClockDate + " " + BreakEndTime1))
                                        {
                                            ClosingTimeTemporaryday = BreakStartTime1;
                                            TimeSpan workedBeforeBreak = Convert.ToDateTime(ClosingTimeTemporaryday).Subtract(Convert.ToDateTime(EffectiveStartTime));
                                            TimeSpan remainingSpan = TotalWorkingHoursTobeCompleted.Subtract(Convert.ToDateTime(workedBeforeBreak.ToString()));
                                            OutTimeForEarlyMins = GetTotalHours(remainingSpan);
                                            isFirstHalfWorkingHoursCompleted = true;
                                            TotalWorkingHoursTobeCompleted = Convert.ToDateTime(remainingSpan.ToString());
                                        }
                                        else
                                        {
                                            // A later closing time takes off the span between
                                            // closing and shift end. For example, 08:00 required,
                                            // with shift end 18:00 and closing 16:00, leaves
                                            // 06:00.
                                            TimeSpan closedSpan = Convert.ToDateTime(strShiftEnd).Subtract(Convert.ToDateTime(ExtraHrs_OutTime));
                                            TimeSpan remainingSpan = TotalWorkingHoursTobeCompleted.Subtract(Convert.ToDateTime(closedSpan.ToString()));
                                            OutTimeForEarlyMins = GetTotalHours(remainingSpan);
                                            isFirstHalfWorkingHoursCompleted = true;
                                            TotalWorkingHoursTobeCompleted = TotalWorkingHoursTobeCompleted - Convert.ToDateTime(strShiftEnd).Subtract(Convert.ToDateTime(ExtraHrs_OutTime));
                                        }
                                    }
                                    else if (dtPermissionEndtime.Rows.Count > 0 && dtmShiftEnd >= dtmPermissionFromDateTime && dtmShiftEnd <= dtmPermissionToDateTime)
                                    {
                                        ExtraHrs_OutTime = dtPermissionEndtime.Rows[0]["Permission_FromTime"].ToString();
                                    }
                                    else
                                    {
                                        ExtraHrs_OutTime = ShiftEndTime;
                                    }
                                }

                                // The exit instant is built from the closing time when there is
                                // one; otherwise from the effective exit time of day on the clock
                                // date.
                                TimeSpan earlyOutSpan = new TimeSpan();
                                TimeSpan exitSpan = DateTime.Parse(ExtraHrs_OutTime).TimeOfDay;
                                // firstHalfEndTime and secondHalfStartTime keep their
                                // DateTime.MinValue defaults when the column was empty. Their time
                                // of day is then midnight on the clock date.
                                DateTime dtmFirstHalfEndActual = DateTime.Parse(strClockDate + " " + firstHalfEndTime.TimeOfDay.ToString());
                                DateTime dtmShiftExit;
                                if (strClosingTime != string.Empty)
                                {
                                    dtmShiftExit = DateTime.Parse(strClockDate + " " + strClosingTime);
                                }
                                else
                                {
                                    dtmShiftExit = DateTime.Parse(strClockDate + " " + exitSpan.ToString());
                                }
                                String strShiftStartActual = dtmShiftStartTime.ToString();
                                // These AM/PM tests read the last two characters of
                                // culture-formatted DateTime strings. A PM start paired with an AM
                                // boundary moves that boundary to the next day.
                                if (strShiftStartActual.Substring(strShiftStartActual.Length - 2, 2) == "PM" && firstHalfEndTime.ToString().Substring(firstHalfEndTime.ToString().Length - 2, 2) == "AM")
                                {
                                    dtmFirstHalfEndActual = dtmFirstHalfEndActual.AddDays(1);
                                }
                                DateTime dtmSecondHalfStart = DateTime.Parse(strClockDate + " " + secondHalfStartTime.TimeOfDay.ToString());
                                if (strShiftStartActual.Substring(strShiftStartActual.Length - 2, 2) == "PM" && secondHalfStartTime.ToString().Substring(secondHalfStartTime.ToString().Length - 2, 2) == "AM")
                                {
                                    dtmSecondHalfStart = dtmSecondHalfStart.AddDays(1);
                                }
                                if (datShiftDetails.Rows[0]["Shift_GraceOutTime"] != DBNull.Value && datShiftDetails.Rows[0]["Shift_GraceOutTime"].ToString() != string.Empty)
                                {
                                    GraceOutTime = datShiftDetails.Rows[0]["Shift_GraceOutTime"].ToString();
                                }
                                // The early-out limit is the exit time minus the grace-out time of
                                // day. For example, an exit at 18:00 with grace 00:15 gives 17:45;
                                // leaving at 17:40 records 20 minutes early-out.
                                DateTime dtmEarlyOutLimit = dtmShiftExit.Subtract(DateTime.Parse(strClockDate + " " + GraceOutTime).TimeOfDay);
                                // On night or 24-hour shifts with no closing day, the exit and its
                                // limit move to the next day. The "CL" afternoon status is left
                                // out of this rule.
                                if ((isNightShift || isSecondHalfWorkingHoursCompleted) && strClosingDateTime == string.Empty && AfternoonStatus != "CL")
                                {
                                    dtmEarlyOutLimit = dtmEarlyOutLimit.AddDays(1);
                                    dtmShiftExit = dtmShiftExit.AddDays(1);
                                }
                                else if ((isNightShift || isSecondHalfWorkingHoursCompleted) && strClosingDateTime != string.Empty && strClosingDateTime.Contains("AM")
                                         && dtmShiftStart <= DateTime.Parse(strClosingDateTime) && dtmShiftEnd >= DateTime.Parse(strClosingDateTime)
                                         && DateTime.Parse(dtmShiftEnd.ToString("yyyy-MM-dd")) != DateTime.Parse(DateTime.Parse(strClosingDateTime).ToString("yyyy-MM-dd")))
                                {
                                    dtmEarlyOutLimit = dtmEarlyOutLimit.AddDays(1);
                                }
                                else if ((isNightShift || isSecondHalfWorkingHoursCompleted) && strClosingTime.Contains("AM") && AfternoonStatus != "CL")
                                {
                                    dtmShiftExit = dtmShiftExit.AddDays(1);
                                }

                                // Early-out is measured from the exit, not from the grace limit,
                                // once the limit is passed.
                                if (IsHoliday != "Y" && strLeaveDay != "Full Day" && dtmOutTime < dtmEarlyOutLimit)
                                {
                                    earlyOutSpan = dtmShiftExit.Subtract(dtmOutTime);
                                    EarlyOutMins = double.Parse(earlyOutSpan.TotalMinutes.ToString());
                                    EarlyOutHrs = GetTotalHours(earlyOutSpan);
                                }
                                else
                                {
                                    EarlyOutHrs = "00:00";
                                    EarlyOutMins = 0;
                                }

                                // A half-day leave replaces the required hours with the working
                                // half's hours. This overrides any early-closing adjustment made
                                // above.
                                if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveDay == "Second Session")
                                    {
                                        TotalWorkingHoursTobeCompleted = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                        OutTimeForEarlyMins = Convert.ToString(datShiftDetails.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                    }
                                    else if (strLeaveDay == "First Session")
                                    {
                                        TotalWorkingHoursTobeCompleted = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_SecondHalfWorkingHours"]);
                                        OutTimeForEarlyMins = Convert.ToString(datShiftDetails.Rows[0]["Shift_SecondHalfWorkingHours"]);
                                    }
                                }
                                else if (dtPermissionEndtime.Rows.Count > 0)
                                {
                                    // Permission hours are taken off the required hours. When
                                    // No_Of_Hours is empty, the from-to span is used.
                                    if (dtPermissionEndtime.Rows[0]["No_Of_Hours"] != DBNull.Value && Convert.ToString(dtPermissionEndtime.Rows[0]["No_Of_Hours"]) != string.Empty)
                                    {
                                        DateTime permissionHours = Convert.ToDateTime(Convert.ToString(dtPermissionEndtime.Rows[0]["No_Of_Hours"]));
                                        TimeSpan remainingSpan = TotalWorkingHoursTobeCompleted.Subtract(permissionHours);
                                        TotalWorkingHoursTobeCompleted = Convert.ToDateTime(remainingSpan.ToString());
                                        OutTimeForEarlyMins = GetTotalHours(remainingSpan);
                                    }
                                    else
                                    {
                                        DateTime permissionTo = Convert.ToDateTime(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_ToTime"]));
                                        DateTime permissionFrom = Convert.ToDateTime(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_FromTime"]));
                                        TimeSpan permissionSpan = permissionTo.Subtract(permissionFrom);
                                        TimeSpan remainingSpan = TotalWorkingHoursTobeCompleted.Subtract(Convert.ToDateTime(permissionSpan.ToString()));
                                        TotalWorkingHoursTobeCompleted = Convert.ToDateTime(remainingSpan.ToString());
                                        OutTimeForEarlyMins = GetTotalHours(remainingSpan);
                                    }
                                }

                                // Working-day overtime and extra hours apply only to non-holidays;
                                // the else branch zeroes them.
                                if (IsHoliday != "Y")
                                {
                                    // The overtime rules are looked up by the level found for the
                                    // date, not by the levelId argument passed to this method.
                                    int intOTLevelId = Convert.ToInt32(GetLevelId(inEmployee_Code_Id, dtmInDate.ToString("yyyy-MM-dd")));
                                    try
                                    {
                                        datatable_Days = OverTimeStatus(intOTLevelId);
                                        if (datatable_Days.Rows.Count > 0)
                                        {
                                            if (inOT_Eligible == "True" || InCompoffEligible == "True")
                                            {
                                                // When AfterShiftTime is "True", overtime counts
                                                // from the exit, or from the first-half end on a
                                                // second-session leave. Otherwise the after-shift
                                                // stretch is kept only so it can be left out of
                                                // defined-hours overtime below.
                                                if (Convert.ToString(datatable_Days.Rows[0]["AfterShiftTime"]) == "True")
                                                {
                                                    if (strLeaveDay == "Second Session")
                                                    {
                                                        if (dtmOutTime > dtmFirstHalfEndActual)
                                                        {
                                                            OTSpan = dtmOutTime.Subtract(dtmFirstHalfEndActual);
                                                        }
                                                    }
                                                    else if (dtmOutTime > dtmShiftExit)
                                                    {
                                                        OTSpan = dtmOutTime.Subtract(dtmShiftExit);
                                                    }
                                                }
                                                else if (dtmOutTime > dtmShiftExit)
                                                {
                                                    excludedAfterShiftSpan = dtmOutTime.Subtract(dtmShiftExit);
                                                }

                                                if (Convert.ToString(datatable_Days.Rows[0]["BeforeShiftTime"]) == "True")
                                                {
                                                    if (strLeaveDay == "First Session")
                                                    {
                                                        if (dtmInTime < dtmSecondHalfStart)
                                                        {
                                                            // Before-shift overtime compares times of day only.
                                                            // An in-punch on the previous date is measured as if
                                                            // it were on the same day.
                                                            OTSpan += dtmSecondHalfStart.TimeOfDay.Subtract(dtmInTime.TimeOfDay);
                                                        }
                                                    }
                                                    else if (dtmInTime < dtmShiftStartTime)
                                                    {
                                                        OTSpan += dtmShiftStartTime.TimeOfDay.Subtract(dtmInTime.TimeOfDay);
                                                    }
                                                }
                                                else if (dtmInTime < dtmShiftStartTime)
                                                {
                                                    excludedBeforeShiftSpan = dtmShiftStartTime.TimeOfDay.Subtract(dtmInTime.TimeOfDay);
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        WriteErrorToEventLog("DataProcess", "function : NonFlexibleHoursCalculation(ShiftSettings); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.Message);
                                        return;
                                    }

                                    // Extra hours are any time past the exit, whether or not the
                                    // person is eligible for overtime.
                                    if (dtmOutTime > dtmShiftExit)
                                    {
                                        TimeSpan extraSpan = dtmOutTime.Subtract(dtmShiftExit);
                                        dblExtraHoursMins = double.Parse(dtmOutTime.Subtract(dtmShiftExit).TotalMinutes.ToString());
                                        HrsExtra = GetTotalHours(extraSpan);
                                    }

                                    // Working-day overtime needs overtime or comp-off eligibility
                                    // and a non-zero multiplier; otherwise it is zero.
                                    if ((inOT_Eligible == "True" || InCompoffEligible == "True") && dblWorkingDayOverTime != 0)
                                    {
                                        if (MinTimeOT != "00:00")
                                        {
                                            MinOTSpan = DateTime.Parse(MinTimeOT).TimeOfDay;
                                        }
                                        if (MaxTimeOT != "00:00")
                                        {
                                            MaxOTSpan = DateTime.Parse(MaxTimeOT).TimeOfDay;
                                        }
                                        // Overtime is kept only when it reaches the minimum. Above
                                        // the maximum, it is capped unless the person is eligible
                                        // for both overtime and comp-off. A max of "00:00" sets
                                        // no cap.
                                        if (MinOTSpan <= OTSpan && OTSpan <= MaxOTSpan)
                                        {
                                            OTMins = double.Parse(OTSpan.TotalMinutes.ToString());
                                            OTFlag = "Y";
                                        }
                                        else if (OTSpan >= MaxOTSpan)
                                        {
                                            if (inOT_Eligible == "True" && InCompoffEligible == "True")
                                            {
                                                OTMins = double.Parse(OTSpan.TotalMinutes.ToString());
                                            }
                                            else
                                            {
                                                OTMins = double.Parse(MaxOTSpan.TotalMinutes.ToString());
                                            }
                                            OTFlag = "Y";
                                        }
                                        if (OTFlag == "Y")
                                        {
                                            if (dblWorkingDayOverTime != 0)
                                            {
                                                // The multiplier is applied before round-off. NormOT
                                                // is formatted from the rounded minutes.
                                                OTMins *= dblWorkingDayOverTime;
                                            }
                                            OTMins = OverTimeRoundOff(OTMins, inShiftSettingsId, inIsOTRoundOff);
                                            NormOT = ConvertMinutesToHoursMins(OTMins);
                                            NormOTMins += OTMins;
                                        }
                                    }
                                    else
                                    {
                                        NormOT = "00:00";
                                        NormOTMins = 0;
                                    }
                                }
                                else
                                {
                                    HrsExtra = "00:00";
                                    dblExtraMins = 0;
                                    dblExtraHoursMins = 0;
                                    NormOT = "00:00";
                                    NormOTMins = 0;
                                }
                            }
                        }

                        Double dblLessMins = 0;
                        if (IntShiftId != -1 && IsHoliday != "Y")
                        {
                            // Shortfall uses only the hour and minute of the required-hours value,
                            // so a target of 24 hours or more cannot be shown.
                            Double dblRequiredMins = TotalWorkingHoursTobeCompleted.Hour * 60 + TotalWorkingHoursTobeCompleted.Minute;
                            if (dblRequiredMins > dblWorkedMins)
                            {
                                dblLessMins = dblRequiredMins - dblWorkedMins;
                                HrsLess = TimeFormat(dblLessMins);
                            }
                        }

                        // Worked minutes are split into whole hours and remaining minutes.
                        // Convert.ToInt32 rounds half to even, so 59.6 remaining minutes becomes
                        // 60. The check below then carries that into the hour.
                        Double dblWorkHours = Math.Floor(dblWorkedMins / 60);
                        Double dblWorkMinutes = dblWorkedMins % 60;
                        int intWorkHours = Convert.ToInt32(dblWorkHours);
                        int intWorkMinutes = Convert.ToInt32(dblWorkMinutes);
                        if (Convert.ToInt32(dblWorkMinutes) >= 60)
                        {
                            intWorkMinutes = Convert.ToInt32(dblWorkMinutes) % 60;
                            intWorkHours += Convert.ToInt32(dblWorkMinutes) / 60;
                        }
                        HrsWork = intWorkHours.ToString("00") + ":" + intWorkMinutes.ToString("00");
                        // The worked span is rebuilt from the formatted "HH:mm" text, so any
                        // seconds left after break and lunch deduction are dropped.
                        TimeSpan workedTimeSpan = new TimeSpan(int.Parse(HrsWork.Split(new char[] { ':' })[0]), int.Parse(HrsWork.Split(new char[] { ':' })[1]), 0);
                        TimeSpan workedTime = new TimeSpan();
                        TimeSpan requiredTime = new TimeSpan();
                        TimeSpan extraTime = new TimeSpan();

                        if (IsHoliday != "Y")
                        {
                            // This repeats the eligibility test. Without an overtime settings row,
                            // the defined-hours rule is skipped.
                            if ((inOT_Eligible == "True" || InCompoffEligible == "True") && dblWorkingDayOverTime != 0)
                            {
                                if (IntShiftId != -1)
                                {
                                    // DefinedWorkhrs replaces the punch-based overtime from above.
                                    // Overtime becomes the worked time beyond required hours,
                                    // after removing whichever before- or after-shift stretch the
                                    // level does not count. When the level allows neither stretch,
                                    // NormOT is 0.
                                    if (datatable_Days.Rows.Count > 0 && Convert.ToString(datatable_Days.Rows[0]["DefinedWorkhrs"]) == "True")
                                    {
                                        if (workedTimeSpan.TotalMinutes < TotalWorkingHoursTobeCompleted.TimeOfDay.TotalMinutes)
                                        {
                                            NormOT = "00:00";
                                            NormOTMins = 0;
                                        }
                                        else
                                        {
                                            // DateTime.Parse of "HH:mm" fails for 24 hours or more
                                            // of worked time, and the outer handler then logs the
                                            // error without updating the record.
                                            workedTime = DateTime.Parse(HrsWork).TimeOfDay;
                                            requiredTime = TotalWorkingHoursTobeCompleted.TimeOfDay;
                                            OTFlag = "N";
                                            if (workedTime > requiredTime)
                                            {
                                                extraTime = workedTime - requiredTime;
                                                HrsExtra = GetTotalHours(extraTime);
                                                dblExtraHoursMins = extraTime.TotalMinutes;
                                                dblExtraMins = extraTime.TotalMinutes;
                                            }
                                            String afterShiftTime = Convert.ToString(datatable_Days.Rows[0]["AfterShiftTime"]);
                                            String beforeShiftTime = Convert.ToString(datatable_Days.Rows[0]["BeforeShiftTime"]);
                                            if (afterShiftTime == "True" || beforeShiftTime == "True")
                                            {
                                                TimeSpan countedSpan = workedTimeSpan;
                                                if (afterShiftTime == "True" && beforeShiftTime == "False")
                                                {
                                                    countedSpan = countedSpan.Subtract(excludedBeforeShiftSpan);
                                                }
                                                else if (afterShiftTime == "False" && beforeShiftTime == "True")
                                                {
                                                    countedSpan = countedSpan.Subtract(excludedAfterShiftSpan);
                                                }
                                                TimeSpan definedOTSpan = countedSpan - TotalWorkingHoursTobeCompleted.TimeOfDay;
                                                if (MinOTSpan <= definedOTSpan && definedOTSpan <= MaxOTSpan)
                                                {
                                                    OTMins = double.Parse(definedOTSpan.TotalMinutes.ToString());
                                                }
                                                else if (definedOTSpan >= MaxOTSpan)
                                                {
                                                    if (inOT_Eligible == "True" && InCompoffEligible == "True")
                                                    {
                                                        OTMins = double.Parse(definedOTSpan.TotalMinutes.ToString());
                                                    }
                                                    else
                                                    {
                                                        OTMins = double.Parse(MaxOTSpan.TotalMinutes.ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    OTMins = 0;
                                                }
                                                OTFlag = "Y";
                                                if (dblWorkingDayOverTime != 0)
                                                {
                                                    OTMins *= dblWorkingDayOverTime;
                                                }
                                                OTMins = OverTimeRoundOff(OTMins, inShiftSettingsId, inIsOTRoundOff);
                                                NormOT = ConvertMinutesToHoursMins(OTMins);
                                                NormOTMins = OTMins;
                                            }
                                            else
                                            {
                                                NormOT = "00:00";
                                                NormOTMins = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without defined hours, extra hours are reported as the
                                        // punch-based overtime minutes worked out earlier.
                                        HrsExtra = ConvertMinutesToHoursMins(NormOTMins);
                                        dblExtraMins = NormOTMins;
                                    }
                                }
                            }
                            else
                            {
                                NormOT = "00:00";
                                NormOTMins = 0;
                                if (IntShiftId != -1)
                                {
                                    workedTime = DateTime.Parse(HrsWork).TimeOfDay;
                                    requiredTime = TotalWorkingHoursTobeCompleted.TimeOfDay;
                                    OTFlag = "N";
                                    if (workedTime > requiredTime)
                                    {
                                        extraTime = workedTime - requiredTime;
                                        HrsExtra = GetTotalHours(extraTime);
                                        dblExtraHoursMins = extraTime.TotalMinutes;
                                        dblExtraMins = extraTime.TotalMinutes;
                                    }
                                }
                                else
                                {
                                    workedTime = DateTime.Parse(HrsWork).TimeOfDay;
                                    extraTime = workedTime - requiredTime;
                                    HrsExtra = GetTotalHours(extraTime);
                                    dblExtraHoursMins = extraTime.TotalMinutes;
                                    dblExtraMins = extraTime.TotalMinutes;
                                }
                            }
                        }
                        else
                        {
                            workedTime = DateTime.Parse(HrsWork).TimeOfDay;
                            extraTime = workedTime;
                            HrsExtra = GetTotalHours(extraTime);
                            dblExtraHoursMins = extraTime.TotalMinutes;
                            dblExtraMins = extraTime.TotalMinutes;
                        }

                        // Total overtime adds the holiday, weekly-off and working-day parts; on
                        // any one day, at most one of them is non-zero.
                        Double dblTotalOTMins = HolOTMins + OffOTMins + NormOTMins;
                        // A bonus-leave status is reset for any day that has both punches.
                        if (inStatus == "BL")
                        {
                            ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                        }

                        try
                        {
                            String strUpdateQuery = string.Empty;
                            String strSelectQuery = string.Empty;
                            String BreakHours = "00";
                            String BreakMinutes = "00";
                            String LunchHours = "00";
                            String LunchMinutes = "00";
                            if (dblBreakMins >= 60)
                            {
                                // The hour text is zero-padded by length. Math.Floor is used for
                                // one digit, while Convert.ToInt32 rounds for two digits, so 150
                                // break minutes gives "02" but 630 minutes gives "10" or "11"
                                // depending on rounding.
                                BreakHours = Convert.ToInt32(dblBreakMins / 60).ToString().Length <= 1 ? "0" + Convert.ToString(Math.Floor(dblBreakMins / 60)) : Convert.ToInt32(dblBreakMins / 60).ToString();
                            }
                            else
                            {
                                BreakHours = "00";
                            }
                            // The minutes text pads the raw remainder. Whole minutes from the
                            // procedure keep it as an integer, for example 5 gives "05".
                            BreakMinutes = Convert.ToInt32(dblBreakMins % 60).ToString().Length <= 1 ? "0" + Convert.ToString(dblBreakMins % 60) : Convert.ToInt32(dblBreakMins % 60).ToString();
                            if (dblLunchMins >= 60)
                            {
                                LunchHours = Convert.ToInt32(dblLunchMins / 60).ToString().Length <= 1 ? "0" + Convert.ToString(Math.Floor(dblLunchMins / 60)) : Convert.ToInt32(dblLunchMins / 60).ToString();
                            }
                            else
                            {
                                LunchHours = "00";
                            }
                            LunchMinutes = Convert.ToInt32(dblLunchMins % 60).ToString().Length <= 1 ? "0" + Convert.ToString(dblLunchMins % 60) : Convert.ToInt32(dblLunchMins % 60).ToString();

                            // Early-in is measured from the shift start, while the early-entry
                            // flag below uses the effective start, so the flag and the minutes can
                            // disagree.
                            if (InTime != "")
                            {
                                if (IntShiftId != -1 && IsHoliday != "Y" && strLeaveDay != "Full Day")
                                {
                                    if (DateTime.Parse(ShiftStartTime) > DateTime.Parse(InTime))
                                    {
                                        TimeSpan earlyInSpan = DateTime.Parse(ShiftStartTime).Subtract(DateTime.Parse(InTime));
                                        EarlyInMins = double.Parse(Convert.ToString(earlyInSpan.TotalMinutes));
                                        EarlyInHrs = GetTotalHours(earlyInSpan);
                                    }
                                }
                            }
                            if (OutTime != "")
                            {
                                if (IntShiftId != -1 && IsHoliday != "Y" && strLeaveDay != "Full Day")
                                {
                                    // Late exit is measured against the effective exit (closing
                                    // time, permission start or shift end), compared as times of
                                    // day parsed on today's date.
                                    if (DateTime.Parse(ExtraHrs_OutTime) < DateTime.Parse(OutTime))
                                    {
                                        TimeSpan lateExitSpan = DateTime.Parse(OutTime).Subtract(DateTime.Parse(ExtraHrs_OutTime));
                                        LateExitMins = double.Parse(Convert.ToString(lateExitSpan.TotalMinutes));
                                        LateExitHrs = GetTotalHours(lateExitSpan);
                                    }
                                }
                            }

                            // The UPDATE is built as one SQL string and run by a stored procedure.
                            // Text values that come from statuses and leave codes have their
                            // single quotes doubled; the other values are put in directly.
                            strUpdateQuery = "UPDATE TA_Tbl_ProcessedData SET InTime = '" + InTime + "',OutTime = '" + OutTime + "',Shift_Id = " + IntShiftId + ",HrsWork = '" + HrsWork + "',LateIn = '" + LateIn + "',LateInMins = " + LateInMins + ",EarlyOut = '" + EarlyOutHrs + "',EarlyOutMins = " + EarlyOutMins + ",HrsOT = '" + HrsOT + "', NormOT = '" + NormOT + "',Status = NULL,";
                            strUpdateQuery = strUpdateQuery + "OffOT = '" + OffOT + "', HolOT = '" + HolOT + "', Attendance = 'Present',";
                            strUpdateQuery = strUpdateQuery + " FNAttendanceCode='" + ForenoonStatus.Replace("'", "''") + "' , ANAttendanceCode='" + AfternoonStatus.Replace("'", "''") + "',";
                            strUpdateQuery = strUpdateQuery + "BreakHrs = '" + BreakHours + ":" + BreakMinutes + "',";
                            strUpdateQuery = strUpdateQuery + "LunchHrs = '" + LunchHours + ":" + LunchMinutes + "',";
                            strUpdateQuery = strUpdateQuery + "HoursWorkInMins = '" + dblWorkedMins + "',";
                            strUpdateQuery = strUpdateQuery + "BreakHrsInMins = '" + dblBreakMins + "',";
                            strUpdateQuery = strUpdateQuery + "LunchHrsInMins = '" + dblLunchMins + "',";
                            strUpdateQuery = strUpdateQuery + "YearSettingId = '" + IntYearSettingId + "',";
                            strUpdateQuery = strUpdateQuery + " Indate='" + InDate + "' , Outdate='" + OutDate + "',";
                            strUpdateQuery = strUpdateQuery + " Inpunch='" + InPunchType + "' , Outpunch='" + OutPunchType + "',";
                            // Permission columns are written when a permission row exists, and
                            // only the first row's values are used.
                            if (dtPermissionEndtime.Rows.Count > 0)
                            {
                                DateTime permissionTo = Convert.ToDateTime(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_ToTime"]));
                                DateTime permissionFrom = Convert.ToDateTime(Convert.ToString(dtPermissionEndtime.Rows[0]["Permission_FromTime"]));
                                TimeSpan permissionSpan = permissionTo.Subtract(permissionFrom);
                                // The span is written in TimeSpan text form, such as "01:30:00",
                                // not as a number of minutes.
                                strUpdateQuery = strUpdateQuery + "PermissionHrsInMins= '" + permissionSpan + "',";
                                strUpdateQuery = strUpdateQuery + "PermissionHrs = '" + Convert.ToString(dtPermissionEndtime.Rows[0]["No_Of_Hours"]) + "',";
                            }
                            else
                            {
                                strUpdateQuery += "PermissionHrsInMins= 0,";
                                strUpdateQuery += "PermissionHrs = '00:00',";
                            }
                            // Shift times are written back in "hh:mm tt" form from the times built
                            // for the clock date.
                            if (IntShiftId > 0)
                            {
                                strUpdateQuery = strUpdateQuery + "Shift_StartTime = '" + DateTime.Parse(strShiftStart).ToString("hh:mm tt") + "',";
                                strUpdateQuery = strUpdateQuery + "Shift_EndTime = '" + DateTime.Parse(strShiftEnd).ToString("hh:mm tt") + "',";
                                // With a full-day leave, the target hours are written as zero.
                                if (strLeaveDay == "Full Day")
                                {
                                    strUpdateQuery += "WorkHrs = '00:00'";
                                    strUpdateQuery += ",WorkHoursInMins = '0'";
                                }
                                else if (isFirstHalfWorkingHoursCompleted)
                                {
                                    strUpdateQuery = strUpdateQuery + "WorkHrs = '" + OutTimeForEarlyMins + "'";
                                }
                                else
                                {
                                    // The target is written as zero-padded "HH:mm" together with
                                    // its minute count. For example, 07:30 is written as "07:30"
                                    // and 450.
                                    String workHours = TotalWorkingHoursTobeCompleted.Hour.ToString().Length <= 1 ? "0" + TotalWorkingHoursTobeCompleted.Hour.ToString() : TotalWorkingHoursTobeCompleted.Hour.ToString();
                                    String workMinutes = TotalWorkingHoursTobeCompleted.Minute.ToString().Length <= 1 ? "0" + TotalWorkingHoursTobeCompleted.Minute.ToString() : TotalWorkingHoursTobeCompleted.Minute.ToString();
                                    strUpdateQuery = strUpdateQuery + "WorkHrs = '" + workHours + ":" + workMinutes + "'";
                                    strUpdateQuery = strUpdateQuery + ",WorkHoursInMins = '" + (TotalWorkingHoursTobeCompleted.Hour * 60 + TotalWorkingHoursTobeCompleted.Minute) + "'";
                                }
                            }
                            else
                            {
                                strUpdateQuery += "Shift_StartTime = NULL,";
                                strUpdateQuery += "Shift_EndTime = NULL,";
                                strUpdateQuery += "WorkHrs = NULL";
                            }

                            DataTable dtOverTimeStatus = new DataTable();
                            // When the person is eligible for both overtime and comp-off, an
                            // existing approval status is kept, or "Pending" is set for a new one.
                            // With only one kind of eligibility, the global status is used when
                            // overtime exists, and the status is cleared when it does not.
                            if (dblTotalOTMins > 0 && gStrOverTimeStatus != string.Empty)
                            {
                                if (inOT_Eligible == "True" && InCompoffEligible == "True")
                                {
                                    strSelectQuery = "select * from TA_Tbl_OverTimeStatus where Process_RecID=" + inProcess_Rec_ID;
                                    dtOverTimeStatus = objDatafunction.ExeQuery(strSelectQuery, "TA_Tbl_OverTimeStatus");
                                    if (dtOverTimeStatus.Rows.Count > 0)
                                    {
                                        strUpdateQuery = strUpdateQuery + ",OvertimeStatus = (select OverTimeStatus from TA_Tbl_OverTimeStatus where Process_RecID=" + inProcess_Rec_ID + ")";
                                    }
                                    else
                                    {
                                        strUpdateQuery += ",OvertimeStatus = 'Pending'";
                                    }
                                }
                                else if (inOT_Eligible == "True" || InCompoffEligible == "True")
                                {
                                    strUpdateQuery = strUpdateQuery + ",OvertimeStatus = '" + gStrOverTimeStatus + "'";
                                }
                            }
                            else
                            {
                                if (inOT_Eligible == "True" && InCompoffEligible == "True")
                                {
                                    strSelectQuery = "select * from TA_Tbl_OverTimeStatus where Process_RecID=" + inProcess_Rec_ID;
                                    dtOverTimeStatus = objDatafunction.ExeQuery(strSelectQuery, "TA_Tbl_OverTimeStatus");
                                    if (dtOverTimeStatus.Rows.Count > 0)
                                    {
                                        strUpdateQuery = strUpdateQuery + ",OvertimeStatus = (select OverTimeStatus from TA_Tbl_OverTimeStatus where Process_RecID=" + inProcess_Rec_ID + ")";
                                    }
                                    else
                                    {
                                        strUpdateQuery += ",OvertimeStatus = 'Pending'";
                                    }
                                }
                                else if (inOT_Eligible == "True" || InCompoffEligible == "True")
                                {
                                    strUpdateQuery += ",OvertimeStatus =NULL";
                                }
                            }

                            if (IntShiftId != -1 && IsHoliday != "Y")
                            {
                                // Early entry is judged against the effective start, which may be
                                // the second-half start or a permission end, not only the shift
                                // start.
                                if (InTime != "" && DateTime.Parse(EffectiveStartTime) > DateTime.Parse(InTime))
                                {
                                    strUpdateQuery += ",EarlyEntry = 1";
                                    strUpdateQuery = strUpdateQuery + ",EarlyInmins = " + EarlyInMins;
                                    strUpdateQuery = strUpdateQuery + ",EarlyInHrs = '" + EarlyInHrs + "'";
                                }
                                else
                                {
                                    strUpdateQuery += ",EarlyEntry = 0";
                                    strUpdateQuery += ",EarlyInmins = 0";
                                    strUpdateQuery += ",EarlyInHrs = '00:00'";
                                }
                                // The late-exit flag follows extra hours. The minutes written come
                                // from the separate late-exit calculation, so these two values can
                                // differ.
                                if (dblExtraHoursMins > 0)
                                {
                                    strUpdateQuery += ",LateExit = 1";
                                    strUpdateQuery = strUpdateQuery + ",lateExitMins =" + LateExitMins;
                                    strUpdateQuery = strUpdateQuery + ",lateExitHours ='" + LateExitHrs + "'";
                                }
                                else
                                {
                                    strUpdateQuery += ",LateExit = 0";
                                    strUpdateQuery += ",lateExitMins =0";
                                    strUpdateQuery += ",lateExitHours ='00:00'";
                                }
                            }
                            else
                            {
                                strUpdateQuery += ",LateExit = 0,EarlyEntry = 0";
                                strUpdateQuery += ",lateExitMins =0";
                                strUpdateQuery += ",lateExitHours =0";
                                strUpdateQuery += ",EarlyInmins = 0";
                                strUpdateQuery += ",EarlyInHrs = '00:00'";
                            }
                            strUpdateQuery = strUpdateQuery + ",HrsLess = '" + HrsLess + "',HrsExtra = '" + HrsExtra + "',ExtraMins = " + dblExtraMins + ",OtMins = " + dblTotalOTMins + ",TotalDays = " + TotalDays + ",LeaveCode = '" + TemporaryShiftId.Replace("'", "''") + "',ProcessFlag = 1 ";
                            strUpdateQuery = strUpdateQuery + ",LessHoursInMins = '" + dblLessMins + "'";
                            // The space before WHERE comes from the end of the previous fragment;
                            // the LessHoursInMins fragment that is appended in between has no
                            // trailing space.
                            strUpdateQuery += "WHERE Process_Rec_ID = " + inProcess_Rec_ID;
                            if (strUpdateQuery != string.Empty)
                            {
                                OleDbParameter paramUpdateQuery = new OleDbParameter("@UpdateQuery", strUpdateQuery);
                                OleDbParameter[] updateParams = new OleDbParameter[] { paramUpdateQuery };
                                // The whole statement goes to the procedure as one parameter,
                                // which runs it against TA_Tbl_ProcessedData.
                                objDatafunction.SP_Execute(updateParams, "Proc_Ta_UpdateProcessedDataForService");
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteErrorToEventLog("DataProcess", "function : NonFlexibleHoursCalculation(UPDATE TA_Tbl_ProcessedData1); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.ToString());
                            // A failed update is logged and the record stays as it was.
                            return;
                        }
                    }
                    else
                    {
                        // With only one punch, no worked time, breaks, lunch or overtime are
                        // computed. Only the half-day statuses, late-in and early/late flags are
                        // written.
                        bool isNightShift = false;
                        String strShiftStart = string.Empty;
                        String strShiftEnd = string.Empty;
                        // Late entry and shift times apply only to a real shift on a non-holiday;
                        // ids -1 and 0 are both skipped.
                        if (IntShiftId != -1 && IntShiftId != 0 && IsHoliday != "Y")
                        {
                            DateTime dtmShiftStart = DateTime.Parse(strClockDate + " " + ShiftStartTime);
                            DateTime dtmShiftEnd = DateTime.Parse(strClockDate + " " + ShiftEndTime);
                            strShiftStart = dtmShiftStart.ToString("hh:mm:ss tt");
                            strShiftEnd = dtmShiftEnd.ToString("hh:mm:ss tt");
                            if (strShiftStart.Substring(9, 2) == "PM" && strShiftEnd.Substring(9, 2) == "AM")
                            {
                                isNightShift = true;
                            }
                            // Late entry is worked out only when there is an in-punch and no
                            // out-punch. inInTime fills InTime only if InTime is empty, but this
                            // branch is reached only when an in-punch was already found.
                            if (isInTimeEntered && !isOutTimeEntered)
                            {
                                if (InTime == string.Empty)
                                {
                                    InTime = inInTime;
                                }
                                TimeSpan lateEntrySpan = CalculateLateEntry(inEmployee_Code_Id, dtmInDate, ShiftStartTime, GraceInTime, strSecondHalfStartTime, InTimeSpan, dtmInTime, strClockDate);
                                LateInMins = double.Parse(lateEntrySpan.TotalMinutes.ToString());
                                LateIn = GetTotalHours(lateEntrySpan);
                            }
                        }

                        // Each SET fragment starts with a comma, so the parts can be added in any
                        // order after Shift_Id.
                        String strUpdateQuery = "UPDATE TA_Tbl_ProcessedData SET Shift_Id = " + IntShiftId;
                        if (InTime == string.Empty)
                        {
                            strUpdateQuery += ",InTime = NULL,LateIn='00:00',LateInMins=0";
                            strUpdateQuery += " ,Indate=NULL";
                            strUpdateQuery += " ,Inpunch=NULL";
                        }
                        else
                        {
                            strUpdateQuery += ",InTime = '" + InTime + "',LateIn = '" + LateIn + "',LateInMins = " + LateInMins;
                            strUpdateQuery = strUpdateQuery + " ,Indate='" + InDate + "'";
                            strUpdateQuery = strUpdateQuery + " ,Inpunch='" + InPunchType + "' ";
                        }
                        if (OutTime == string.Empty)
                        {
                            // With no out-punch, all out-side and overtime fields are reset, so
                            // earlier processing cannot leave stale values behind.
                            strUpdateQuery += ",OutTime = NULL,EarlyOut='00:00',EarlyOutMins=0,HrsExtra='00:00',ExtraMins=0,OtMins=0,OvertimeStatus=NULL,NormOT='00:00',OffOT='00:00',HolOT='00:00'";
                            strUpdateQuery += " ,Outdate=NULL";
                            strUpdateQuery += " ,Outpunch=NULL";
                        }
                        else
                        {
                            strUpdateQuery = strUpdateQuery + ",OutTime = '" + OutTime + "'";
                            strUpdateQuery = strUpdateQuery + " ,Outdate='" + OutDate + "'";
                            strUpdateQuery = strUpdateQuery + " ,Outpunch='" + OutPunchType + "'";
                        }

                        // The first-half boundary is rebuilt here because the two-punch path's
                        // local variables are not in scope.
                        bool isFirstHalfNextDay = false;
                        DateTime dtmFirstHalfEnd = DateTime.Parse(strClockDate + " " + strFirstHalfEndTime);
                        DateTime dtmShiftStartTime = DateTime.Parse(strClockDate + " " + ShiftStartTime);
                        String strShiftStartText = dtmShiftStartTime.ToString("hh:mm:ss tt");
                        if (strShiftStartText.Substring(strShiftStartText.Length - 2, 2) == "PM" && strFirstHalfEndTime.Substring(strFirstHalfEndTime.Length - 2, 2) == "AM")
                        {
                            isFirstHalfNextDay = true;
                            dtmFirstHalfEnd = dtmFirstHalfEnd.AddDays(1);
                        }

                        if (strLeaveDay != "Full Day")
                        {
                            // Each half is judged only from the punch that exists: the morning
                            // from the in-punch, the afternoon from the out-punch.
                            if (InTime != string.Empty && strFirstHalfEndTime != "")
                            {
                                TimeSpan firstHalfDiff = DateTime.Parse(DateTime.Parse(InTimeorg).ToShortTimeString()).Subtract(DateTime.Parse(DateTime.Parse(strFirstHalfEndTime).ToShortTimeString()));
                                if (isNightShift)
                                {
                                    if (InTimeorg.Substring(InTimeorg.Length - 2, 2) == "PM" && strFirstHalfEndTime.Substring(strFirstHalfEndTime.Length - 2, 2) == "AM")
                                    {
                                        firstHalfDiff = DateTime.Parse(DateTime.Parse(InTimeorg).ToShortTimeString()).Subtract(DateTime.Parse(DateTime.Parse(strFirstHalfEndTime).AddDays(1).ToShortTimeString()));
                                        ForenoonStatus = firstHalfDiff.TotalMinutes > 0 ? "Present" : "Absent";
                                    }
                                    else if (isFirstHalfNextDay)
                                    {
                                        ForenoonStatus = (DateTime.Parse(InTimeorg) >= dtmShiftStartTime && DateTime.Parse(InTimeorg) <= dtmFirstHalfEnd) ? "Present" : "Absent";
                                    }
                                    else
                                    {
                                        ForenoonStatus = firstHalfDiff.TotalMinutes < 0 ? "Present" : "Absent";
                                    }
                                }
                                else
                                {
                                    ForenoonStatus = firstHalfDiff.TotalMinutes < 0 ? "Present" : "Absent";
                                }
                            }
                            if (OutTime != string.Empty && strSecondHalfStartTime != string.Empty)
                            {
                                TimeSpan secondHalfDiff;
                                if (isNightShift && strSecondHalfStartTime.Substring(strSecondHalfStartTime.Length - 2, 2) == "AM")
                                {
                                    secondHalfDiff = Convert.ToDateTime(OutTimeorg).Subtract(Convert.ToDateTime(dtmInDate.AddDays(1).ToString("yyyy-MM-dd") + " " + strSecondHalfStartTime));
                                }
                                else
                                {
                                    secondHalfDiff = Convert.ToDateTime(OutTimeorg).Subtract(Convert.ToDateTime(dtmInDate.ToString("yyyy-MM-dd") + " " + strSecondHalfStartTime));
                                }
                                AfternoonStatus = secondHalfDiff.TotalMinutes > 0 ? "Present" : "Absent";
                            }
                        }

                        // The weekly-off and holiday statuses are set after presence, so they
                        // override it. Holiday is checked last and wins over weekly off.
                        if (IntShiftId == -1)
                        {
                            ForenoonStatus = "Weekly Off";
                            AfternoonStatus = "Weekly Off";
                            ShiftType = "Weekly Off";
                        }
                        if (IsHoliday == "Y")
                        {
                            ForenoonStatus = "Holiday";
                            AfternoonStatus = "Holiday";
                            ShiftType = "Holiday";
                        }

                        // Only the first leave row sets the status here, unlike the loop above,
                        // which goes through every row.
                        if (dtLeave.Rows.Count > 0 && strLeaveCategory != string.Empty)
                        {
                            if (strLeaveCategory == "Leave")
                            {
                                if (dtLeave.Rows[0]["LeaveType_id"] != DBNull.Value)
                                {
                                    if (int.Parse(dtLeave.Rows[0]["LeaveType_id"].ToString()) > 0)
                                    {
                                        strLeaveType = GetLeaveType(int.Parse(dtLeave.Rows[0]["LeaveType_id"].ToString()));
                                        if (strLeaveType != string.Empty)
                                        {
                                            if (strLeaveDay == "Full Day")
                                            {
                                                TotalDays = 1;
                                            }
                                            else if (strLeaveDay == "First Session")
                                            {
                                                ForenoonStatus = strLeaveType;
                                                TotalDays = 0.5;
                                            }
                                            else if (strLeaveDay == "Second Session")
                                            {
                                                AfternoonStatus = strLeaveType;
                                                TotalDays = 0.5;
                                            }
                                            ShiftType = strLeaveType;
                                        }
                                    }
                                    else
                                    {
                                        if (strLeaveDay == "Full Day")
                                        {
                                            TotalDays = 1;
                                        }
                                        ShiftType = Convert.ToString(dtLeave.Rows[0]["Type"]);
                                    }
                                }
                            }
                            else
                            {
                                ShiftType = strLeaveCategory;
                                if (strLeaveDay == "Full Day")
                                {
                                    TotalDays = 1;
                                }
                                else if (strLeaveDay == "First Session")
                                {
                                    ForenoonStatus = strLeaveCategory;
                                    TotalDays = 0.5;
                                }
                                else if (strLeaveDay == "Second Session")
                                {
                                    AfternoonStatus = strLeaveCategory;
                                    TotalDays = 0.5;
                                }
                            }
                        }

                        if (InTime != "")
                        {
                            if (IntShiftId != -1 && IsHoliday != "Y" && strLeaveDay != "Full Day")
                            {
                                if (DateTime.Parse(ShiftStartTime) > DateTime.Parse(InTime))
                                {
                                    TimeSpan earlyInSpan = DateTime.Parse(ShiftStartTime).Subtract(DateTime.Parse(InTime));
                                    EarlyInMins = double.Parse(Convert.ToString(earlyInSpan.TotalMinutes));
                                    EarlyInHrs = GetTotalHours(earlyInSpan);
                                }
                            }
                        }
                        if (OutTime != "")
                        {
                            if (IntShiftId != -1 && IsHoliday != "Y" && strLeaveDay != "Full Day")
                            {
                                // Late exit in this path is measured from the shift end, not from
                                // an effective exit.
                                if (DateTime.Parse(ShiftEndTime) < DateTime.Parse(OutTime))
                                {
                                    TimeSpan lateExitSpan = DateTime.Parse(OutTime).Subtract(DateTime.Parse(ShiftEndTime));
                                    LateExitMins = double.Parse(Convert.ToString(lateExitSpan.TotalMinutes));
                                    LateExitHrs = GetTotalHours(lateExitSpan);
                                }
                            }
                        }

                        // Any punch clears the stored Status. A bonus-leave status is also reset
                        // through its own routine.
                        if (InTime != string.Empty || OutTime != string.Empty)
                        {
                            if (inStatus == "BL")
                            {
                                ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                            }
                            strUpdateQuery += ",Status = NULL";
                        }

                        // With no punches, a bonus-leave day is turned into holiday, weekly off or
                        // leave where one applies. Otherwise only the half-day codes are written,
                        // and Attendance stays unchanged.
                        if (InTime == string.Empty && OutTime == string.Empty)
                        {
                            if (inStatus == "BL")
                            {
                                if (intHolidayCount != 0)
                                {
                                    strUpdateQuery += ",Attendance = 'Holiday',FNAttendanceCode = 'Holiday',ANAttendanceCode = 'Holiday',Status = NULL";
                                    ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                                }
                                else if (IntShiftId == -1)
                                {
                                    strUpdateQuery += ",Attendance = 'Weekly Off',FNAttendanceCode = 'Weekly Off',ANAttendanceCode = 'Weekly Off',Status = NULL";
                                    ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                                }
                                else if (dtLeave.Rows.Count > 0)
                                {
                                    if (strLeaveCategory != string.Empty)
                                    {
                                        if (strLeaveCategory == "Leave")
                                        {
                                            if (dtLeave.Rows[0]["LeaveType_id"] != DBNull.Value && int.Parse(dtLeave.Rows[0]["LeaveType_id"].ToString()) > 0)
                                            {
                                                strLeaveType = GetLeaveType(int.Parse(dtLeave.Rows[0]["LeaveType_id"].ToString()));
                                                if (strLeaveType != string.Empty)
                                                {
                                                    if (strLeaveDay == "Full Day")
                                                    {
                                                        TotalDays = 1;
                                                    }
                                                    else if (strLeaveDay == "First Session")
                                                    {
                                                        ForenoonStatus = strLeaveType;
                                                        TotalDays = 0.5;
                                                    }
                                                    else if (strLeaveDay == "Second Session")
                                                    {
                                                        AfternoonStatus = strLeaveType;
                                                        TotalDays = 0.5;
                                                    }
                                                    ShiftType = strLeaveType;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ShiftType = strLeaveCategory;
                                            if (strLeaveDay == "Full Day")
                                            {
                                                TotalDays = 1;
                                            }
                                            else if (strLeaveDay == "First Session")
                                            {
                                                ForenoonStatus = strLeaveCategory;
                                                TotalDays = 0.5;
                                            }
                                            else if (strLeaveDay == "Second Session")
                                            {
                                                AfternoonStatus = strLeaveCategory;
                                                TotalDays = 0.5;
                                            }
                                        }
                                    }
                                    strUpdateQuery = strUpdateQuery + ",Attendance = '" + ShiftType.Replace("'", "''") + "',LeaveCode = '" + TemporaryShiftId.Replace("'", "''") + "',Status = NULL  , FNAttendanceCode= '" + ForenoonStatus.Replace("'", "''") + "' ,ANAttendanceCode='" + AfternoonStatus.Replace("'", "''") + "'";
                                    ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                                }
                            }
                            else
                            {
                                strUpdateQuery = strUpdateQuery + " ,FNAttendanceCode= '" + ForenoonStatus.Replace("'", "''") + "' ,ANAttendanceCode='" + AfternoonStatus.Replace("'", "''") + "'";
                            }
                        }
                        else
                        {
                            strUpdateQuery = strUpdateQuery + " ,FNAttendanceCode= '" + ForenoonStatus.Replace("'", "''") + "' ,ANAttendanceCode='" + AfternoonStatus.Replace("'", "''") + "'";
                        }

                        // When there is no out-punch, the LateExit columns are left unchanged.
                        if (IntShiftId != -1 && IsHoliday != "Y")
                        {
                            if (InTime != "")
                            {
                                if (DateTime.Parse(ShiftStartTime) > DateTime.Parse(InTime))
                                {
                                    strUpdateQuery += ",EarlyEntry = 1";
                                    strUpdateQuery = strUpdateQuery + ",EarlyInmins = " + EarlyInMins;
                                    strUpdateQuery = strUpdateQuery + ",EarlyInHrs = '" + EarlyInHrs + "'";
                                }
                                else
                                {
                                    strUpdateQuery += ",EarlyEntry = 0";
                                    strUpdateQuery += ",EarlyInmins = 0";
                                    strUpdateQuery += ",EarlyInHrs = '00:00'";
                                }
                            }
                            else
                            {
                                strUpdateQuery += ",EarlyEntry = 0";
                            }
                            if (OutTime != "")
                            {
                                if (DateTime.Parse(ShiftEndTime) < DateTime.Parse(OutTime))
                                {
                                    strUpdateQuery += ",LateExit = 1";
                                    strUpdateQuery = strUpdateQuery + ",lateExitMins =" + LateExitMins;
                                    strUpdateQuery = strUpdateQuery + ",LateExitHours = '" + LateExitHrs + "'";
                                }
                                else
                                {
                                    strUpdateQuery += ",LateExit = 0";
                                    strUpdateQuery += ",lateExitMins = 0";
                                    strUpdateQuery += ",LateExitHours = '00:00'";
                                }
                            }
                            strUpdateQuery = strUpdateQuery + ",Shift_StartTime = '" + DateTime.Parse(strShiftStart).ToString("hh:mm tt") + "'";
                            strUpdateQuery = strUpdateQuery + ",Shift_EndTime = '" + DateTime.Parse(strShiftEnd).ToString("hh:mm tt") + "'";
                        }
                        else
                        {
                            strUpdateQuery += ",LateExit = 0,EarlyEntry = 0";
                            strUpdateQuery += ",Shift_StartTime = NULL";
                            strUpdateQuery += ",Shift_EndTime = NULL";
                        }
                        strUpdateQuery += ",BreakHrs = '00:00'";
                        strUpdateQuery += ",LunchHrs = '00:00'";
                        strUpdateQuery += ",HoursWorkInMins = '0'";
                        strUpdateQuery += ",BreakHrsInMins = '0'";
                        strUpdateQuery += ",LunchHrsInMins = '0'";
                        strUpdateQuery = strUpdateQuery + ",YearSettingId = '" + IntYearSettingId + "'";
                        // Worked, break and lunch values are zeroed because a single punch gives
                        // no span to measure.
                        strUpdateQuery += ",HrsWork = NULL,TotalDays = " + TotalDays + ",ProcessFlag = 1 WHERE Process_Rec_ID = " + inProcess_Rec_ID;
                        try
                        {
                            if (strUpdateQuery != string.Empty)
                            {
                                OleDbParameter paramUpdateQuery = new OleDbParameter("@UpdateQuery", strUpdateQuery);
                                OleDbParameter[] updateParams = new OleDbParameter[] { paramUpdateQuery };
                                objDatafunction.SP_Execute(updateParams, "Proc_Ta_UpdateProcessedDataForService");
                            }
                        }
                        catch (Exception ex)
                        {
                            // This handler only logs the error; there is no return, because this
                            // is the end of the path.
                            WriteErrorToEventLog("DataProcess", "function : NonFlexibleHoursCalculation(UPDATE TA_Tbl_ProcessedData2); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.ToString());
                        }
                    }
                }
                else
                {
                    // With no punches at all, the order of checks sets priority: holiday, then no
                    // shift, then additional weekly off, then leave, then absence.
                    TotalDays = 1;
                    dtPermission = new DataTable();
                    String strShiftStartTime = string.Empty;
                    String strShiftEndTime = string.Empty;
                    // Shift times are read only so they can be written back to the record; no
                    // calculation uses them here.
                    if (datShiftDetails.Rows.Count > 0)
                    {
                        if (datShiftDetails.Rows[0]["Shift_StartTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_StartTime"]) != string.Empty)
                        {
                            strShiftStartTime = Convert.ToString(datShiftDetails.Rows[0]["Shift_StartTime"]);
                        }
                        if (datShiftDetails.Rows[0]["Shift_EndTime"] != DBNull.Value && Convert.ToString(datShiftDetails.Rows[0]["Shift_EndTime"]) != string.Empty)
                        {
                            strShiftEndTime = Convert.ToString(datShiftDetails.Rows[0]["Shift_EndTime"]);
                        }
                    }

                    if (intHolidayCount != 0)
                    {
                        ShiftType = "Holiday";
                        AfternoonStatus = "Holiday";
                        ForenoonStatus = "Holiday";
                        ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                    }
                    else if (IntShiftId == -1)
                    {
                        ShiftType = "Weekly Off";
                        AfternoonStatus = "Weekly Off";
                        ForenoonStatus = "Weekly Off";
                        ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                    }
                    else if (CheckAdditionalWeekOff(dtmInDate, inEmployee_Code_Id) == 1)
                    {
                        ShiftType = "Weekly Off";
                        AfternoonStatus = "Weekly Off";
                        ForenoonStatus = "Weekly Off";
                        // An additional weekly off forces the shift id to -1, so the record is
                        // written without shift times or target hours.
                        IntShiftId = -1;
                        ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                    }
                    else if (dtLeave.Rows.Count > 0)
                    {
                        if (strLeaveCategory != string.Empty)
                        {
                            if (strLeaveCategory == "Leave")
                            {
                                if (dtLeave.Rows[0]["LeaveType_id"] != DBNull.Value)
                                {
                                    if (int.Parse(Convert.ToString(dtLeave.Rows[0]["LeaveType_id"])) > 0)
                                    {
                                        strLeaveType = GetLeaveType(int.Parse(Convert.ToString(dtLeave.Rows[0]["LeaveType_id"])));
                                        if (strLeaveType != string.Empty)
                                        {
                                            if (strLeaveDay == "Full Day")
                                            {
                                                TotalDays = 1;
                                            }
                                            else if (strLeaveDay == "First Session")
                                            {
                                                ForenoonStatus = strLeaveType;
                                                // A half-day leave sets the target to the hours of
                                                // the other half. This is written to WorkHrs even
                                                // though nothing was worked.
                                                TotalWorkingHoursTobeCompleted = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_SecondHalfWorkingHours"]);
                                                TotalDays = 0.5;
                                            }
                                            else if (strLeaveDay == "Second Session")
                                            {
                                                AfternoonStatus = strLeaveType;
                                                TotalDays = 0.5;
                                                TotalWorkingHoursTobeCompleted = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                            }
                                            ShiftType = strLeaveType;
                                        }
                                    }
                                    else
                                    {
                                        if (strLeaveDay == "Full Day")
                                        {
                                            TotalDays = 1;
                                        }
                                        ShiftType = Convert.ToString(dtLeave.Rows[0]["Type"]);
                                    }
                                }
                            }
                            else
                            {
                                ShiftType = strLeaveCategory;
                                if (strLeaveDay == "Full Day")
                                {
                                    TotalDays = 1;
                                }
                                else if (strLeaveDay == "First Session")
                                {
                                    ForenoonStatus = strLeaveCategory;
                                    TotalDays = 0.5;
                                    TotalWorkingHoursTobeCompleted = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_SecondHalfWorkingHours"]);
                                }
                                else if (strLeaveDay == "Second Session")
                                {
                                    AfternoonStatus = strLeaveCategory;
                                    TotalDays = 0.5;
                                    TotalWorkingHoursTobeCompleted = Convert.ToDateTime(datShiftDetails.Rows[0]["Shift_FirstHalfWorkingHours"]);
                                }
                            }
                        }
                        ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                    }
                    else
                    {
                        // A working day with a shift but no punches, holiday or leave is marked
                        // absent.
                        if (IntShiftId > 0)
                        {
                            ShiftType = "Absent";
                            ForenoonStatus = "Absent";
                            AfternoonStatus = "Absent";
                            ResetBonusLeave(inEmployee_Code_Id, dtmInDate);
                        }
                        else
                        {
                            // With no shift id above zero and no holiday, weekly off or leave,
                            // Attendance is written as NULL and the half-day codes are left
                            // unchanged.
                            ShiftType = string.Empty;
                        }
                        // The permission is read into a separate field here. Its hours reduce the
                        // target only on an absent day with a shift.
                        dtPermission = CheckPermissionAppliedorNot(inEmployee_Code_Id, dtmInDate);
                        if (dtPermission.Rows.Count > 0)
                        {
                            if (dtPermission.Rows[0]["No_Of_Hours"] != DBNull.Value && dtPermission.Rows[0]["No_Of_Hours"].ToString() != string.Empty)
                            {
                                // The DateTime minus TimeSpan gives a DateTime, so the target
                                // stays a time-of-day value. A permission longer than the target
                                // would move it onto an earlier date and wrap the hour.
                                TotalWorkingHoursTobeCompleted = Convert.ToDateTime(TotalWorkingHoursTobeCompleted.Subtract(Convert.ToDateTime(dtPermission.Rows[0]["No_Of_Hours"].ToString()).TimeOfDay));
                            }
                        }
                    }

                    try
                    {
                        // All three paths write ProcessFlag = 1 and clear Status, which marks the
                        // row as processed.
                        String strUpdateQuery = "UPDATE TA_Tbl_ProcessedData SET Shift_Id = " + IntShiftId + ",TotalDays = " + TotalDays + ",LeaveCode = '" + TemporaryShiftId.Replace("'", "''") + "',ProcessFlag = 1,Status = NULL,";
                        if (ShiftType == string.Empty)
                        {
                            strUpdateQuery += "Attendance = NULL,";
                        }
                        else
                        {
                            strUpdateQuery = strUpdateQuery + "Attendance = '" + ShiftType.Replace("'", "''") + "',";
                            strUpdateQuery = strUpdateQuery + " FNAttendanceCode='" + ForenoonStatus.Replace("'", "''") + "' , ANAttendanceCode='" + AfternoonStatus.Replace("'", "''") + "',";
                        }
                        if (InTimeorg == string.Empty)
                        {
                            // Missing punches are written as "00:00" times here, while the
                            // single-punch path writes NULL.
                            strUpdateQuery += "InTime = '00:00',LateIn='00:00',LateInMins=0,";
                            strUpdateQuery += " Inpunch=NULL,";
                            strUpdateQuery += "Indate=NULL,";
                        }
                        if (OutTimeorg == string.Empty)
                        {
                            strUpdateQuery += "OutTime = '00:00',EarlyOut='00:00',EarlyOutMins=0,HrsExtra='00:00',ExtraMins=0,OtMins=0,OvertimeStatus=NULL,NormOT='00:00',OffOT='00:00',HolOT='00:00',";
                            strUpdateQuery += "Outdate=NULL,";
                            strUpdateQuery += "Outpunch=NULL,";
                        }
                        // Target hours are written only for a real shift. A full-day leave writes
                        // zero, and an early-closing day writes the reduced target.
                        if (IntShiftId > 0)
                        {
                            if (strLeaveDay == "Full Day")
                            {
                                strUpdateQuery += "WorkHrs = '00:00'";
                            }
                            else if (isFirstHalfWorkingHoursCompleted)
                            {
                                strUpdateQuery = strUpdateQuery + "WorkHrs = '" + OutTimeForEarlyMins + "'";
                            }
                            else
                            {
                                String workHours = TotalWorkingHoursTobeCompleted.Hour.ToString().Length <= 1 ? "0" + TotalWorkingHoursTobeCompleted.Hour.ToString() : TotalWorkingHoursTobeCompleted.Hour.ToString();
                                String workMinutes = TotalWorkingHoursTobeCompleted.Minute.ToString().Length <= 1 ? "0" + TotalWorkingHoursTobeCompleted.Minute.ToString() : TotalWorkingHoursTobeCompleted.Minute.ToString();
                                strUpdateQuery = strUpdateQuery + "WorkHrs = '" + workHours + ":" + workMinutes + "'";
                            }
                            strUpdateQuery = strUpdateQuery + ",Shift_StartTime = '" + strShiftStartTime + "'";
                            strUpdateQuery = strUpdateQuery + ",Shift_EndTime = '" + strShiftEndTime + "'";
                        }
                        else
                        {
                            strUpdateQuery += "WorkHrs = NULL";
                            strUpdateQuery += ",Shift_StartTime = NULL";
                            strUpdateQuery += ",Shift_EndTime = NULL";
                        }
                        strUpdateQuery += ",LateExit = 0,EarlyEntry = 0 ";
                        strUpdateQuery += ",HrsWork = '00:00'";
                        strUpdateQuery += ",HrsLess = '00:00'";
                        strUpdateQuery += ",BreakHrs = '00:00'";
                        strUpdateQuery += ",LunchHrs = '00:00'";
                        strUpdateQuery += ",HoursWorkInMins = '0'";
                        strUpdateQuery += ",BreakHrsInMins = '0'";
                        strUpdateQuery += ",LunchHrsInMins = '0'";
                        strUpdateQuery = strUpdateQuery + ",YearSettingId = '" + IntYearSettingId + "'";
                        // As in the other paths, permission columns are filled when a permission
                        // row exists.
                        if (dtPermission.Rows.Count > 0)
                        {
                            DateTime permissionTo = Convert.ToDateTime(Convert.ToString(dtPermission.Rows[0]["Permission_ToTime"]));
                            DateTime permissionFrom = Convert.ToDateTime(Convert.ToString(dtPermission.Rows[0]["Permission_FromTime"]));
                            TimeSpan permissionSpan = permissionTo.Subtract(permissionFrom);
                            strUpdateQuery = strUpdateQuery + ",PermissionHrsInMins= '" + permissionSpan + "'";
                            strUpdateQuery = strUpdateQuery + ",PermissionHrs = '" + Convert.ToString(dtPermission.Rows[0]["No_Of_Hours"]) + "'";
                        }
                        else
                        {
                            strUpdateQuery += ",PermissionHrsInMins= 0";
                            strUpdateQuery += ",PermissionHrs = '00:00'";
                        }
                        strUpdateQuery += " WHERE Process_Rec_ID = " + inProcess_Rec_ID;
                        if (strUpdateQuery != string.Empty)
                        {
                            OleDbParameter paramUpdateQuery = new OleDbParameter("@UpdateQuery", strUpdateQuery);
                            OleDbParameter[] updateParams = new OleDbParameter[] { paramUpdateQuery };
                            objDatafunction.SP_Execute(updateParams, "Proc_Ta_UpdateProcessedDataForService");
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteErrorToEventLog("DataProcess", "function : NonFlexibleHoursCalculation(UPDATE TA_Tbl_ProcessedData3); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that the inner handlers did not catch ends here and is logged, and
                // no record is written.
                WriteErrorToEventLog("DataProcess", "function : NonFlexibleHoursCalculation(); ProcessRecID : " + inProcess_Rec_ID + "; EmployeeId : " + inEmployee_Id + "; Date : " + inDate + "; Error : " + ex.ToString());
            }
        }
    }
}
