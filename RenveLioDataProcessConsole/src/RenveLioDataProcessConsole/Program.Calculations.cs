/*
 * Computes one employee's daily attendance figures from punch data and shift settings: break
 * minutes, physical plus on-duty minutes, late arrival after grace, expected minutes under leave
 * sessions, and rounded overtime. Most methods call a stored procedure through
 * objDatafunction.SelectDatas or SP_Execute and read the first row of the result. OLE DB binds
 * parameters by position, so the order of each parameter array matters. Shared fields carry state
 * between calls: GetLevelId sets gstrCompanyId, which GetCompanyId and GetLastOut read, and
 * GetCompanyId(int) sets gintCompanyId, which FillTempProcessTable sends. CalculateLateEntry
 * clears strLeaveDay before CheckLeave reads and updates it. Errors are written to the event log,
 * and each method then either rethrows or returns an empty or zero value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using RenvelioDataProcess;

namespace RenveLioDataProcessConsole
{
    partial class Program
    {
        #region Calculation Functions

        /// <summary>
        /// Get the Total Hours in Hours and Mins.
        /// </summary>
        public string GetTotalHours(TimeSpan tsDayHoursMins)
        {
            char charDot = '.';
            string[] strSplitTotalHrsMins;
            string strTotalHrsMins = string.Empty;
            try
            {
                // When the span has whole days, TimeSpan.ToString gives "d.hh:mm:ss", so splitting
                // on the dot leaves the day count in the first part; for example 1 day 2 h 5 min
                // gives "1.02:05:00", then 24 + 2 = 26 hours and the result "26:05".
                strSplitTotalHrsMins = tsDayHoursMins.ToString().Split(charDot);
                int intHours = 0;
                // A span with fractional seconds and no days also contains a dot, so the days
                // are taken from the span itself.
                if (strSplitTotalHrsMins.Length > 1)
                {
                    intHours = tsDayHoursMins.Days;
                    intHours = intHours * 24;
                }
                intHours += tsDayHoursMins.Hours;

                // Hours can pass 24 and are padded to at least two digits; seconds are dropped.
                strTotalHrsMins = intHours.ToString("00") + ":" + tsDayHoursMins.Minutes.ToString("00");

                return strTotalHrsMins;
            }
            catch (Exception exGetTotalHours)
            {
                WriteErrorToEventLog("DataProcess", "GetTotalHours\r\n" + exGetTotalHours.Message);
                // Callers receive an empty string rather than an exception.
                return string.Empty;
            }
        }

        #endregion

        #region Break mins calculation

        /// <summary>
        /// Finds the shift id for a date, walking back one day at a time while GetShiftId reports
        /// -1 for that day; any exception gives 0.
        /// </summary>
        public int GetWeeklyOffShiftId(int inEmployeeId, string inClk_Date, string inEmployee_Code_Id)
        {
            try
            {
                DataTable dtbl = new DataTable();
                string strShift_Name = string.Empty;
                string strShift_StartTime = string.Empty;
                string strShift_EndTime = string.Empty;
                int intShiftId = 0;

                intShiftId = GetShiftId(inEmployeeId, DateTime.Parse(inClk_Date), inEmployee_Code_Id);

                if (intShiftId == -1)
                {
                    // Recurses on the previous date, so the result is the id from the nearest
                    // earlier day whose GetShiftId result is not -1.
                    intShiftId = GetWeeklyOffShiftId(inEmployeeId, (DateTime.Parse(inClk_Date).AddDays(-1)).ToString("yyyy-MM-dd"), inEmployee_Code_Id);
                }

                return intShiftId;
            }
            catch (Exception exGetWeeklyOffShiftId)
            {
                WriteErrorToEventLog("DataProcess", "GetWeeklyOffShiftId\r\n" + exGetWeeklyOffShiftId.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns the total break minutes of the shift found by GetWeeklyOffShiftId for this date,
        /// computed by CalculateTotalBreakHours; errors are logged and rethrown.
        /// </summary>
        public double GetWeeklyOffBreakMins(int inEmployeeId, string inClk_Date, string inEmployee_Code_Id)
        {
            try
            {
                int intShiftId = 0;
                intShiftId = GetWeeklyOffShiftId(inEmployeeId, inClk_Date, inEmployee_Code_Id);
                DataTable dtbl = new DataTable();
                string strShift_Name = string.Empty;
                // If the shift has no row, every time below keeps its default, so the breaks stay
                // "00:00" and count as zero.
                dtbl = GettingShiftDetailsUsingShiftId(intShiftId);

                #region Assign value to local variables
                string strShift_StartTime = string.Empty;
                string strShift_EndTime = string.Empty;
                // "00:00" is the value CalculateTotalBreakHours reads as "no break", so a null or
                // empty break column leaves that pair out of the total.
                string BreakStart1 = "00:00";
                string BreakEnd1 = "00:00";
                string BreakStart2 = "00:00";
                string BreakEnd2 = "00:00";
                string BreakStart3 = "00:00";
                string BreakEnd3 = "00:00";
                bool Is24HrsShift = false;
                if (dtbl.Rows.Count > 0)
                {
                    if (dtbl.Rows[0]["Shift_StartTime"] != DBNull.Value && dtbl.Rows[0]["Shift_StartTime"].ToString() != string.Empty)
                    {
                        strShift_StartTime = dtbl.Rows[0]["Shift_StartTime"].ToString();
                    }
                    if (dtbl.Rows[0]["Shift_EndTime"] != DBNull.Value && dtbl.Rows[0]["Shift_EndTime"].ToString() != string.Empty)
                    {
                        strShift_EndTime = dtbl.Rows[0]["Shift_EndTime"].ToString();
                    }
                    if (dtbl.Rows[0]["Shift_BreakStartTime1"] != DBNull.Value && dtbl.Rows[0]["Shift_BreakStartTime1"].ToString() != string.Empty)
                    {
                        BreakStart1 = dtbl.Rows[0]["Shift_BreakStartTime1"].ToString();
                    }
                    if (dtbl.Rows[0]["Shift_BreakEndTime1"] != DBNull.Value && dtbl.Rows[0]["Shift_BreakEndTime1"].ToString() != string.Empty)
                    {
                        BreakEnd1 = dtbl.Rows[0]["Shift_BreakEndTime1"].ToString();
                    }
                    if (dtbl.Rows[0]["Shift_BreakStartTime2"] != DBNull.Value && dtbl.Rows[0]["Shift_BreakStartTime2"].ToString() != string.Empty)
                    {
                        BreakStart2 = dtbl.Rows[0]["Shift_BreakStartTime2"].ToString();
                    }
                    if (dtbl.Rows[0]["Shift_BreakEndTime2"] != DBNull.Value && dtbl.Rows[0]["Shift_BreakEndTime2"].ToString() != string.Empty)
                    {
                        BreakEnd2 = dtbl.Rows[0]["Shift_BreakEndTime2"].ToString();
                    }
                    if (dtbl.Rows[0]["Shift_BreakStartTime3"] != DBNull.Value && dtbl.Rows[0]["Shift_BreakStartTime3"].ToString() != string.Empty)
                    {
                        BreakStart3 = dtbl.Rows[0]["Shift_BreakStartTime3"].ToString();
                    }
                    if (dtbl.Rows[0]["Shift_BreakEndTime3"] != DBNull.Value && dtbl.Rows[0]["Shift_BreakEndTime3"].ToString() != string.Empty)
                    {
                        BreakEnd3 = dtbl.Rows[0]["Shift_BreakEndTime3"].ToString();
                    }
                    if (dtbl.Rows[0]["24HrsShift"] != DBNull.Value && dtbl.Rows[0]["24HrsShift"].ToString() != string.Empty)
                    {
                        Is24HrsShift = Convert.ToBoolean(dtbl.Rows[0]["24HrsShift"]);
                    }
                }
                #endregion

                #region Determine PM/AM
                bool IsPMAM = false;
                DateTime dteShift_StartTime = new DateTime();
                DateTime dteShift_EndTime = new DateTime();
                string Shift_StartTime = inClk_Date + " " + strShift_StartTime;
                dteShift_StartTime = DateTime.Parse(Shift_StartTime);
                string Shift_EndTime = inClk_Date + " " + strShift_EndTime;
                dteShift_EndTime = DateTime.Parse(Shift_EndTime);
                // The "hh:mm:ss tt" format puts the AM/PM designator at index 9, which the
                // Substring(9, 2) checks below read.
                string Shift_StartTime_PMAM = dteShift_StartTime.ToString("hh:mm:ss tt");
                string Shift_EndTime_PMAM = dteShift_EndTime.ToString("hh:mm:ss tt");
                // A shift that starts in the PM and ends in the AM crosses midnight. For example,
                // 10 PM to 6 AM sets IsPMAM, so break times marked AM are moved to the next day.
                if ((Shift_StartTime_PMAM.Substring(9, 2) == "PM") && (Shift_EndTime_PMAM.Substring(9, 2) == "AM"))
                {
                    IsPMAM = true;
                    dteShift_EndTime = dteShift_EndTime.AddDays(1);
                }

                if (Is24HrsShift)
                {
                    dteShift_EndTime = dteShift_EndTime.AddDays(1);
                }
                #endregion

                #region Calculate total break mins
                double dbl_TotalBreakHrs = 0;
                // The value is in minutes despite the variable's name, and it is passed to the
                // caller unchanged.
                dbl_TotalBreakHrs = CalculateTotalBreakHours(inClk_Date, IsPMAM, BreakStart1, BreakEnd1, BreakStart2, BreakEnd2, BreakStart3, BreakEnd3);
                #endregion

                return dbl_TotalBreakHrs;
            }
            catch (Exception exWeeklyOffBreakMins)
            {
                WriteErrorToEventLog("DataProcess", "function : GetWeeklyOffBreakMins; EmployeeId : " + inEmployeeId + "; Date : " + inClk_Date + "; Error : " + exWeeklyOffBreakMins.Message);
                throw exWeeklyOffBreakMins;
            }
        }

        /// <summary>
        /// Adds the minutes of up to three break pairs on inDate. A pair counts only when neither
        /// of its ends is "00:00", and the result is in minutes.
        /// </summary>
        private double CalculateTotalBreakHours(string inDate, bool inIsPMAM, string inFirstBreakStartTime, string inFirstBreakEndTime, string inSecondBreakStartTime,
           string inSecondBreakEndTime, string inThirdBreakStartTime, string inThirdBreakEndTime)
        {
            try
            {
                double dblTotalBreakTimeMins = 0;
                TimeSpan tspDifferenceTime;
                TimeSpan tspDifferenceTime2;
                TimeSpan tspDifferenceTime3;

                DateTime dtmBreakStart1;
                DateTime dtmBreakEnd1;
                DateTime dtmBreakStart2;
                DateTime dtmBreakEnd2;
                DateTime dtmBreakStart3;
                DateTime dtmBreakEnd3;
                // If only one end of a pair is "00:00", the whole pair is skipped, so a
                // half-filled break adds nothing.
                if (inFirstBreakStartTime != "00:00" && inFirstBreakEndTime != "00:00")
                {
                    dtmBreakStart1 = DateTime.Parse(inDate + " " + inFirstBreakStartTime);
                    dtmBreakEnd1 = DateTime.Parse(inDate + " " + inFirstBreakEndTime);
                    if (inIsPMAM)
                    {
                        // Assumes break strings carry the designator at index 6, as in "11:30 PM";
                        // a shorter string makes Substring throw, which is logged and rethrown.
                        if (inFirstBreakStartTime.Substring(6, 2) == "AM")
                        {
                            dtmBreakStart1 = dtmBreakStart1.AddDays(1);
                        }
                        if (inFirstBreakEndTime.Substring(6, 2) == "AM")
                        {
                            dtmBreakEnd1 = dtmBreakEnd1.AddDays(1);
                        }
                    }

                    // With an overnight shift, a break from "11:30 PM" to "12:30 AM" has its end
                    // moved to the next day, giving 60 minutes. Without the move, the end would
                    // fall before the start on the same date and the difference would be negative.
                    tspDifferenceTime = dtmBreakEnd1.Subtract(dtmBreakStart1);
                    dblTotalBreakTimeMins = dblTotalBreakTimeMins + tspDifferenceTime.TotalMinutes;
                }

                if (inSecondBreakStartTime != "00:00" && inSecondBreakEndTime != "00:00")
                {
                    dtmBreakStart2 = DateTime.Parse(inDate + " " + inSecondBreakStartTime);
                    dtmBreakEnd2 = DateTime.Parse(inDate + " " + inSecondBreakEndTime);
                    if (inIsPMAM)
                    {
                        if (inSecondBreakStartTime.Substring(6, 2) == "AM")
                        {
                            dtmBreakStart2 = dtmBreakStart2.AddDays(1);
                        }
                        if (inSecondBreakEndTime.Substring(6, 2) == "AM")
                        {
                            dtmBreakEnd2 = dtmBreakEnd2.AddDays(1);
                        }
                    }

                    tspDifferenceTime2 = dtmBreakEnd2.Subtract(dtmBreakStart2);
                    dblTotalBreakTimeMins = dblTotalBreakTimeMins + tspDifferenceTime2.TotalMinutes;
                }

                if (inThirdBreakStartTime != "00:00" && inThirdBreakEndTime != "00:00")
                {
                    dtmBreakStart3 = DateTime.Parse(inDate + " " + inThirdBreakStartTime);
                    dtmBreakEnd3 = DateTime.Parse(inDate + " " + inThirdBreakEndTime);
                    if (inIsPMAM)
                    {
                        if (inThirdBreakStartTime.Substring(6, 2) == "AM")
                        {
                            dtmBreakStart3 = dtmBreakStart3.AddDays(1);
                        }
                        if (inThirdBreakEndTime.Substring(6, 2) == "AM")
                        {
                            dtmBreakEnd3 = dtmBreakEnd3.AddDays(1);
                        }
                    }

                    tspDifferenceTime3 = dtmBreakEnd3.Subtract(dtmBreakStart3);
                    dblTotalBreakTimeMins = dblTotalBreakTimeMins + tspDifferenceTime3.TotalMinutes;
                }

                return dblTotalBreakTimeMins;
            }
            catch (Exception exCalculateTotalBreakHours)
            {
                WriteErrorToEventLog("DataProcess", "function : CalculateTotalBreakHours; Date : " + inDate + "; Error : " + exCalculateTotalBreakHours.Message);
                throw exCalculateTotalBreakHours;
            }
        }

        #endregion

        #region Overtime Round off functions

        /// <summary>
        /// Rounding is done by the stored procedure from the shift setting and the round-off flag;
        /// this method passes the raw overtime minutes and returns the RoundedOff column of the
        /// first row.
        /// </summary>
        private double OverTimeRoundOff(double inOvertimeMins, long inShiftSettingId, string inIsOTRoundOff)
        {
            DataTable dtblOT = new DataTable();
            string strQuery = string.Empty;
            try
            {
                OleDbParameter spOTShiftSettingId = new OleDbParameter("@inShiftSettingId", inShiftSettingId);
                OleDbParameter spOTOvertimeMins = new OleDbParameter("@inOvertimeMins", inOvertimeMins);
                OleDbParameter spOTisOTRoundOff = new OleDbParameter("@inIsOTRoundOff", inIsOTRoundOff);
                OleDbParameter[] prmOTRoundOff = { spOTShiftSettingId, spOTOvertimeMins, spOTisOTRoundOff };
                dtblOT = objDatafunction.SelectDatas(prmOTRoundOff, "Proc_Ta_GettingOTRoundOffValuesForService");
            }
            catch (Exception exOTRoundOff)
            {
                WriteErrorToEventLog("DataProcess", "Proc.Name:Proc_Ta_GettingOTRoundOffValuesForService(" + inShiftSettingId + "," + inOvertimeMins + "," + inIsOTRoundOff + "); Error : " + exOTRoundOff.ToString());
            }
            return Convert.ToDouble(dtblOT.Rows[0]["RoundedOff"]);
        }

        #endregion

        #region Calculatation Methods

        public bool AllowFlexibleHours(string inIsFlexible, int inFlexibleFlag, string IsEmployeewiseFlexiHours)
        {
            try
            {
                // Exact, case-sensitive string compare; bool.ToString produces "True", but "true"
                // or "1" would count as not flexible.
                if (inIsFlexible == "True")
                {
                    // Flag 1 makes the shift flexible for every employee, and flag 2 defers to the
                    // employee-wise setting; any other flag value gives false.
                    if (inFlexibleFlag == 1)
                    {
                        return true;
                    }
                    else if (inFlexibleFlag == 2)
                    {
                        if (IsEmployeewiseFlexiHours == "True")
                        {
                            return true;
                        }
                        else if (IsEmployeewiseFlexiHours == "False")
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                // Reached when flag 2 is set and the employee-wise value is neither "True" nor
                // "False".
                return false;
            }
            catch (Exception exAllowFlexibleHours)
            {
                WriteErrorToEventLog("DataProcess", "AllowFlexibleHours\r\n" + exAllowFlexibleHours.Message);
                throw exAllowFlexibleHours;
            }
        }

        /// <summary>
        /// Returns minutes: the procedure's first cell, which is the punch-based total, plus the
        /// on-duty minutes from CalculateOnDutyWorkHours.
        /// </summary>
        public double CalculatePhysicalWorkHours(string inSwipeCardNo, string Date)
        {
            DataTable dtblPunches = new DataTable();
            string strPhysicalWorkHrs = string.Empty;
            string strQuery = string.Empty;
            double TotalWorkHours = 0;

            try
            {
                OleDbParameter spSwipeCardNo = new OleDbParameter("@inSwipeCardNo", inSwipeCardNo);
                OleDbParameter spDate = new OleDbParameter("@Date", Date);
                OleDbParameter[] prmPWorkHrs = { spSwipeCardNo, spDate };
                dtblPunches = objDatafunction.SelectDatas(prmPWorkHrs, "Proc_TA_CalculatePhysicalWorkHoursForService");
                if (dtblPunches.Rows.Count > 0)
                {
                    // Only the first column of the first row is used; with no rows the punch total
                    // stays 0.
                    TotalWorkHours = Convert.ToDouble(dtblPunches.Rows[0][0]);
                }
            }
            catch (Exception exPhysicalWorkHours)
            {
                WriteErrorToEventLog("DataProcess", "function : CalculatePhysicalWorkHours; SwipeCardNo : " + inSwipeCardNo + "; Date : " + Date + "; Error : " + exPhysicalWorkHours.Message);
                throw exPhysicalWorkHours;
            }

            // Runs only after the punch query succeeded; a failed query is rethrown above.
            double OnDutyMinutes = CalculateOnDutyWorkHours(inSwipeCardNo, Date);

            strPhysicalWorkHrs = ConvertMinutesToHoursMins(TotalWorkHours + OnDutyMinutes);

            return TotalWorkHours + OnDutyMinutes;
        }

        /// <summary>
        /// Sums, in minutes, each gap that starts at an "In Duty" out-punch on one row and ends at
        /// an "Out Duty" in-punch on the next row; failures are logged and rethrown.
        /// </summary>
        public double CalculateOnDutyWorkHours(string inSwipeCardNo, string Date)
        {
            DataTable dtblPunches = new DataTable();
            string strOnDutyMins = string.Empty;
            string strQuery = string.Empty;
            double dblOTTotalMins = 0;
            try
            {
                OleDbParameter spSwipeCardNo = new OleDbParameter("@inSwipeCardNo", inSwipeCardNo);
                OleDbParameter spDate = new OleDbParameter("@Date", Date);
                OleDbParameter[] prmOnDuty = { spSwipeCardNo, spDate };
                
                // The pairing depends on the row order the procedure returns, since each row is
                // matched only with the row just before it.
                dtblPunches = objDatafunction.SelectDatas(prmOnDuty, "Proc_Ta_CalculateOnDutyWorkHoursForService");
                if (dtblPunches.Rows.Count > 0)
                {
                    for (int i = 0; i <= dtblPunches.Rows.Count - 1; i++)
                    {
                        if (dtblPunches.Rows[i]["Clk_InDate"] != DBNull.Value && dtblPunches.Rows[i]["Clk_InTime"] != DBNull.Value)
                        {
                            if (dtblPunches.Rows[i]["Clk_InDate"].ToString() != string.Empty && dtblPunches.Rows[i]["Clk_InTime"].ToString() != string.Empty)
                            {
                                if (dtblPunches.Rows[i]["Clk_InPunchType"].ToString() != string.Empty && dtblPunches.Rows[i]["Clk_InPunchType"].ToString() == "Out Duty")
                                {
                                   
                                    // Row 0 has no earlier row to pair with, so an "Out Duty"
                                    // in-punch on the first row adds nothing.
                                    if (i != 0)
                                    {
                                       
                                        if (dtblPunches.Rows[i - 1]["Clk_OutDate"] != DBNull.Value && dtblPunches.Rows[i - 1]["Clk_OutTime"] != DBNull.Value && dtblPunches.Rows[i - 1]["Clk_OutPunchType"].ToString() == "In Duty")
                                        {
                                            
                                            if (dtblPunches.Rows[i - 1]["Clk_OutDate"].ToString() != string.Empty && dtblPunches.Rows[i - 1]["Clk_OutTime"].ToString() != string.Empty)
                                            {
                                                // Date and time come from separate columns and are
                                                // joined through ToShortTimeString, which drops the
                                                // seconds and follows the current culture's short
                                                // time format.
                                                string strDutyIn = Convert.ToDateTime(dtblPunches.Rows[i]["Clk_InDate"].ToString()).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(dtblPunches.Rows[i]["Clk_InTime"].ToString()).ToShortTimeString();
                                                string strDutyOut = Convert.ToDateTime(dtblPunches.Rows[i - 1]["Clk_OutDate"].ToString()).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(dtblPunches.Rows[i - 1]["Clk_OutTime"].ToString()).ToShortTimeString();
                                                DateTime dtmInTime = DateTime.Parse(strDutyIn);
                                                DateTime dtmOutTime = DateTime.Parse(strDutyOut);
                                                // For example, an "In Duty" out at 13:00 followed by
                                                // an "Out Duty" in at 15:30 on the same date adds
                                                // 150 minutes.
                                                dblOTTotalMins = dblOTTotalMins + double.Parse((dtmInTime.Subtract(dtmOutTime)).TotalMinutes.ToString());
                                                
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

            }
            catch (Exception exOnDutyHours)
            {
                WriteErrorToEventLog("DataProcess", "function : CalculateOnDutyWorkHours; SwipeCardNo : " + inSwipeCardNo + "; Date : " + Date + "; Error : " + exOnDutyHours.Message);
                throw exOnDutyHours;
            }

            return dblOTTotalMins;
        }

        /// <summary>
        /// Returns the minutes an employee is expected to work, given the leave session from
        /// CheckLeave.
        /// </summary>
        public double CalculateSupposedToWorkHours(TimeSpan ShiftWorkHrs, double inFirstHalfMins, double inSecondHalfMins, string LeaveDay)
        {
            double SupposedMins = 0;
            SupposedMins = ShiftWorkHrs.TotalMinutes;

            // A first-session leave leaves only the second half to work, and a second-session
            // leave only the first. For example, an 8-hour shift with 240 second-half minutes
            // gives 240 instead of 480. Any other value keeps the full shift length.
            if (LeaveDay == "First Session")
            {
                SupposedMins = inSecondHalfMins;
            }
            else if (LeaveDay == "Second Session")
            {
                SupposedMins = inFirstHalfMins;
            }
            else if (LeaveDay == "Full Day")
            {
                SupposedMins = 0;
            }
            else
            {
            }

            return SupposedMins;
        }

        /// <summary>
        /// Returns how late the first punch is, measured from the effective shift start. The first
        /// punch counts as late only once it passes start plus grace. Leave and permission on the
        /// day can move the effective start.
        /// </summary>
        public TimeSpan CalculateLateEntry(string inEmployeeCodeId, DateTime dtmDate, string inActualShfInTime, string inShftGraceInTime, string inSecondHalfStartTime, TimeSpan tsFirstInTime, DateTime dtmFirstInDateTime, string strDate)
        {
            try
            {
                // strLeaveDay is a shared field that CheckLeave builds on when it is already set,
                // so it is cleared first to stop a previous employee's or day's session from
                // carrying over.
                strLeaveDay = string.Empty;
                string strlatemins = string.Empty;
                DataTable dtbl = new DataTable();
                DataTable dtbl_Leave = new DataTable();

                #region Permission Entry Calculation

                try
                {
                    // Permission lookup failures are logged and swallowed, so the calculation goes
                    // on as if no permission existed.
                    dtbl = CheckPermissionAppliedorNot(inEmployeeCodeId, dtmDate);

                    DateTime dtmPermissionFromTime = new DateTime();
                    DateTime dtmPermissionToTime = new DateTime();
                    if (dtbl.Rows.Count > 0)
                    {
                        dtmPermissionFromTime = DateTime.Parse(dtbl.Rows[0]["Permission_FromTime"].ToString());
                        dtmPermissionToTime = DateTime.Parse(dtbl.Rows[0]["Permission_ToTime"].ToString());

                    }
                }
                catch (Exception exAppLateEntryPer)
                {
                    WriteErrorToEventLog("DataProcess", "function : CalculateLateEntry(Permission) ; EmployeeCodeId : " + inEmployeeCodeId + "; Date : " + dtmDate + "; Error : " + exAppLateEntryPer.Message);
                }

                #endregion

                #region Application Leave Details

                dtbl_Leave = new DataTable();
                try
                {
                    dtbl_Leave = CheckLeaveAppliedorNot(inEmployeeCodeId, dtmDate);
                    if (dtbl_Leave.Rows.Count > 0)
                    {
                        // Only the first leave row is passed to CheckLeave.
                        strLeaveDay = CheckLeave(dtmDate, dtbl_Leave.Rows[0]["Leave_FromDate"].ToString(), dtbl_Leave.Rows[0]["Leave_ToDate"].ToString(), dtbl_Leave.Rows[0]["Leave_SessionFrom"].ToString(), dtbl_Leave.Rows[0]["Leave_SessionTo"].ToString());
                    }
                }
                catch (Exception exAppLateEntryLeave)
                {
                   WriteErrorToEventLog("DataProcess", "function : CalculateLateEntry(Leave) ; EmployeeCodeId : " + inEmployeeCodeId + "; Date : " + dtmDate + "; Error : " + exAppLateEntryLeave.Message);
                }

                #endregion

                #region Late entry calculation
                string dtmActualShiftInTime = string.Empty;
                // With the morning on leave, the effective start becomes the second-half start,
                // and the permission checks below are skipped.
                if (strLeaveDay == "First Session")
                {
                    dtmActualShiftInTime = inSecondHalfStartTime;
                }

                TimeSpan ts_Permission = new TimeSpan();
                bool IsPermission = false;
                if (dtmActualShiftInTime == string.Empty)
                {
                    #region Permission Entry
                    if (dtbl.Rows.Count > 0)
                    {
                        DateTime dtmShiftInDateTime = new DateTime();
                        string strShiftDateTime = dtmDate.ToString("yyyy-MM-dd") + " " + inActualShfInTime;
                        dtmShiftInDateTime = DateTime.Parse(strShiftDateTime);

                        // When the shift start falls inside the permission window held in
                        // dtmPermissionFromDateTime and dtmPermissionToDateTime, the end of the
                        // permission becomes the effective start.
                        if (dtmShiftInDateTime >= dtmPermissionFromDateTime && dtmShiftInDateTime <= dtmPermissionToDateTime)
                        {
                            // For example, a 09:00 shift with permission from 09:00 to 10:00 is
                            // measured from 10:00, so arriving at 10:05 with no grace counts as 5
                            // minutes late.
                            dtmActualShiftInTime = DateTime.Parse(dtbl.Rows[0]["Permission_ToTime"].ToString()).ToShortTimeString();
                        }
                        else
                        {
                            // Shift starts at or after the permission end record the whole
                            // permission length in ts_Permission, and starts strictly inside the
                            // window record the part from the permission start.
                            if (dtmShiftInDateTime >= DateTime.Parse(dtbl.Rows[0]["Permission_ToTime"].ToString()))
                            {
                                IsPermission = true;
                                ts_Permission = DateTime.Parse(dtbl.Rows[0]["Permission_ToTime"].ToString()).Subtract(DateTime.Parse(dtbl.Rows[0]["Permission_FromTime"].ToString()));
                            }
                            else if (dtmShiftInDateTime > DateTime.Parse(dtbl.Rows[0]["Permission_FromTime"].ToString()) && dtmShiftInDateTime < DateTime.Parse(dtbl.Rows[0]["Permission_ToTime"].ToString()))
                            {
                                IsPermission = true;
                                ts_Permission = (dtmShiftInDateTime.Subtract(DateTime.Parse(dtbl.Rows[0]["Permission_FromTime"].ToString())));
                            }

                            // Outside the permission window, the start is the shift's own time.
                            dtmActualShiftInTime = inActualShfInTime;
                        }
                    }
                    else
                    {
                        dtmActualShiftInTime = inActualShfInTime;
                    }
                    #endregion
                }


                // Only the time of day is kept; the date comes from strDate below.
                TimeSpan dtmSlabTime = DateTime.Parse(dtmActualShiftInTime).TimeOfDay;
                TimeSpan dtmLatetimeFormat = new TimeSpan();
                DateTime dtmGraceDateTime = new DateTime();
                DateTime dtmShiftDateTime = new DateTime();
                TimeSpan ResultTime = new TimeSpan();

                // Grace is parsed as a time of day and added to the start, so "00:10" on a 09:00
                // start gives 09:10.
                dtmLatetimeFormat = dtmSlabTime.Add(DateTime.Parse(inShftGraceInTime).TimeOfDay);
                dtmShiftDateTime = DateTime.Parse(strDate + " " + dtmSlabTime.ToString());
                dtmGraceDateTime = DateTime.Parse(strDate + " " + dtmLatetimeFormat.ToString());
                tsFirstInTime = DateTime.Parse(tsFirstInTime.ToString().Substring(0, 5)).TimeOfDay;

                // Lateness is measured from the start, not from the end of grace. With start
                // 09:00, grace 10 minutes and first in 09:25, the result is 25 minutes; first in
                // at 09:08 returns a zero TimeSpan.
                if (dtmFirstInDateTime > dtmGraceDateTime)
                {
                    ResultTime = dtmFirstInDateTime.Subtract(dtmShiftDateTime);
                    strlatemins = GetTotalHours(ResultTime);
                }

                if (strlatemins == string.Empty)
                {
                    strlatemins = "00:00";
                }

                return ResultTime;

                #endregion
            }
            catch (Exception exCalculateLateEntry)
            {
                WriteErrorToEventLog("DataProcess", "function : CalculateLateEntry ; EmployeeCodeId : " + inEmployeeCodeId + "; Date : " + dtmDate + "; Error : " + exCalculateLateEntry.ToString());
                throw exCalculateLateEntry;
            }
        }

        /// <summary>
        /// Runs the reset procedure for the employee and date; errors are logged and not rethrown.
        /// </summary>
        public void ResetBonusLeave(string Employee_Code_Id, DateTime dtmDate)
        {
            string strPerLateEntryMins = string.Empty;
            try
            {
                OleDbParameter spEmpCodeId = new OleDbParameter("@Employee_Code_Id", Employee_Code_Id);
                OleDbParameter spDate = new OleDbParameter("@dtmDate", dtmDate);
                OleDbParameter[] prmLopMinsOutPass = { spEmpCodeId, spDate };
                objDatafunction.SP_Execute(prmLopMinsOutPass, "Proc_Ta_ResetBonusLeaveForService");
            }
            catch (Exception exBonusReset)
            {
                WriteErrorToEventLog("DataProcess", "function : ResetBonusLeave ; EmployeeCodeId : " + Employee_Code_Id + "; Date : " + dtmDate + "; Error : " + exBonusReset.Message);
            }
        }

        /// <summary>
        /// Stores the procedure's first cell in the shared field gstrCompanyId and returns it. The
        /// stored value is "0" when no row comes back or the cell is empty, and errors are
        /// rethrown.
        /// </summary>
        public string GetLevelId(string inClk_EmpId, string inClk_Date)
        {
            DataTable dtbl = new DataTable();
            try
            {
                OleDbParameter spClk_EmpId = new OleDbParameter("@inClk_EmpId", inClk_EmpId);
                OleDbParameter spClk_Date = new OleDbParameter("@inClk_Date", inClk_Date);
                OleDbParameter[] prmClock = { spClk_EmpId, spClk_Date };

                dtbl = objDatafunction.SelectDatas(prmClock, "Proc_Ta_GetLevelIdForService");
                if (dtbl.Rows.Count != 0 && dtbl.Rows[0][0].ToString() != string.Empty)
                {
                    // This value is read later by GetCompanyId(string, string) and sent by
                    // GetLastOut, so this method has to run for the same card and date first.
                    gstrCompanyId = dtbl.Rows[0][0].ToString();
                }
                else
                {
                    gstrCompanyId = "0";
                }
            }
            catch (Exception exGetLevelId)
            {
                WriteErrorToEventLog("DataProcess", "function : GetLevelId; SwipeCardNo : " + inClk_EmpId + "; Date : " + inClk_Date + "; Error : " + exGetLevelId.Message);
                throw exGetLevelId;
            }
            return gstrCompanyId;
        }

        /// <summary>
        /// Finds the level for the card and date, then walks up the level tree to the top.
        /// </summary>
        public int GetCompanyId(string inClk_EmpId, string inClk_Date)
        {
            int intCompanyId = 0;
           
            GetLevelId(inClk_EmpId, inClk_Date);

            // int.Parse reads the field that GetLevelId just set; a "0" starts the walk at level
            // 0.
            intCompanyId = GetCompanyId(int.Parse(gstrCompanyId));


            return intCompanyId;
        }

        /// <summary>
        /// Follows ParentId links recursively until a row with ParentId 0 is found, and stores that
        /// row's Id in gintCompanyId. For example, level 12 with parent 5, and level 5 with parent
        /// 0, gives 5.
        /// </summary>
        public int GetCompanyId(int LevelId)
        {
            DataTable dtbl = new DataTable();

            try
            {
                int intParentId = 0;
                string strQuery = string.Empty;

                OleDbParameter spLevelId = new OleDbParameter("@LevelId", LevelId);
                OleDbParameter[] prmCompany = {spLevelId};

                dtbl = objDatafunction.SelectDatas(prmCompany, "Proc_Ta_GetCompanyIdForService");
                if (dtbl.Rows.Count > 0)
                {
                    intParentId = int.Parse(dtbl.Rows[0]["ParentId"].ToString());
                    if (intParentId == 0)
                    {
                        gintCompanyId = int.Parse(dtbl.Rows[0]["Id"].ToString());
                    }
                    else
                    {
                        // The recursive call's return value is ignored; it sets gintCompanyId,
                        // which the return below reads.
                        GetCompanyId(intParentId);
                    }
                }
                else
                {
                    gintCompanyId = 0;
                }

                // With no row for the level, the field is set to 0.
                return gintCompanyId;
            }

            catch (Exception exGetCompanyId)
            {
                WriteErrorToEventLog("DataProcess", "function : GetCompanyId ; LevelId : " + LevelId + "; Error : " + exGetCompanyId.Message);
                throw exGetCompanyId;
            }
        }

        /// <summary>
        /// Maps a leave's date range and from/to sessions onto dtmDate as "Full Day", "First
        /// Session" or "Second Session". Dates are compared as yyyy-MM-dd strings, so time parts
        /// are ignored. Cases that match nothing leave strLeaveDay unchanged, and parse errors
        /// return an empty string.
        /// </summary>
        public string CheckLeave(DateTime dtmDate, string inLeaveFromDate, string inLeaveToDate, string inLeaveFromSession, string inLeaveToSession)
        {
            try
            {
                DateTime dteFromDate = DateTime.Parse(inLeaveFromDate);
                DateTime dteToDate = DateTime.Parse(inLeaveToDate);

                String strFromDateSession = inLeaveFromSession;
                String strToDateSession = inLeaveToSession;

                if (dteFromDate.ToString("yyyy-MM-dd") == dtmDate.ToString("yyyy-MM-dd") && dteToDate.ToString("yyyy-MM-dd") == dtmDate.ToString("yyyy-MM-dd"))
                {
                    // On the first leave for a single day, First half to Second half is a full
                    // day, and a matching half pair is that session.
                    if (strLeaveDay == string.Empty)
                    {
                        if (strFromDateSession == "First half" && strToDateSession == "Second half")
                        {
                            strLeaveDay = "Full Day";
                        }
                        else if (strFromDateSession == "First half" && strToDateSession == "First half")
                        {
                            strLeaveDay = "First Session";
                        }
                        else if (strFromDateSession == "Second half" && strToDateSession == "Second half")
                        {
                            strLeaveDay = "Second Session";
                        }
                        else { }
                    }
                    else
                    {
                        // When a session is already set for the day, another same-half leave turns
                        // it into "Full Day"; for example "First Session" followed by "Second
                        // half"/"Second half" gives "Full Day".
                        if ((strFromDateSession == "First half" && strToDateSession == "First half") || (strFromDateSession == "Second half" && strToDateSession == "Second half"))
                        {
                            strLeaveDay = "Full Day";
                        }
                    }
                }
                else if (dteFromDate.ToString("yyyy-MM-dd") == dtmDate.ToString("yyyy-MM-dd") && dteToDate.ToString("yyyy-MM-dd") != dtmDate.ToString("yyyy-MM-dd"))
                {
                    // On the first day of a multi-day leave, starting in the first half covers the
                    // whole day, and starting in the second half covers only the second session.
                    if (strFromDateSession == "First half")
                    {
                        strLeaveDay = "Full Day";
                    }
                    else if (strFromDateSession == "Second half")
                    {
                        strLeaveDay = "Second Session";
                    }
                    else { }
                }
                else if (dteFromDate.ToString("yyyy-MM-dd") != dtmDate.ToString("yyyy-MM-dd") && dteToDate.ToString("yyyy-MM-dd") == dtmDate.ToString("yyyy-MM-dd"))
                {
                    // On the last day, ending in the first half leaves only the first session on
                    // leave, and ending in the second half covers the whole day.
                    if (strToDateSession == "First half")
                    {
                        strLeaveDay = "First Session";
                    }
                    else if (strToDateSession == "Second half")
                    {
                        strLeaveDay = "Full Day";
                    }
                    else { }
                }
                else if (DateTime.Parse(dteFromDate.ToString("yyyy-MM-dd")) < dtmDate && DateTime.Parse(dteToDate.ToString("yyyy-MM-dd")) > dtmDate)
                {
                    // Days strictly between the start and end dates are always full days.
                    strLeaveDay = "Full Day";
                }
                else { }

                return strLeaveDay;
            }
            catch (Exception exCheckLeave)
            {
                WriteErrorToEventLog("DataProcess", "CheckLeave()\r\n" + exCheckLeave.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Maps a leave type name to its category code; only "Restricted Holiday" is shortened
        /// ("RH"), and unknown names give an empty string.
        /// </summary>
        public string GetLeaveCategory(string inType)
        {
            try
            {
                string strLeaveCategory = string.Empty;

                if (inType == "Leave")
                {
                    strLeaveCategory = "Leave";
                }
                else if (inType == "Restricted Holiday")
                {
                    strLeaveCategory = "RH";
                }
                else if (inType == "Comp Off")
                {
                    strLeaveCategory = "Comp Off";
                }
                else if (inType == "ESI")
                {
                    strLeaveCategory = "ESI";
                }
                else if (inType == "LOP")
                {
                    strLeaveCategory = "LOP";
                }
                else { }

                return strLeaveCategory;
            }
            catch (Exception exGetLeaveCategory)
            {
                WriteErrorToEventLog("DataProcess", "GetLeaveCategory()\r\n" + exGetLeaveCategory.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the LeaveType text for the id. The result is empty when there is no row, the
        /// value is null or empty, or the query fails, and errors are not rethrown.
        /// </summary>
        public string GetLeaveType(long inLeaveTypeId)
        {
            try
            {
                string strLeaveType = string.Empty;
                DataTable dtbl = new DataTable();
                OleDbParameter spLeaveTypeId = new OleDbParameter("@inLeaveTypeId", inLeaveTypeId);
                OleDbParameter[] prmLeave = { spLeaveTypeId };
                dtbl = objDatafunction.SelectDatas(prmLeave, "Proc_Ta_GettingLeaveTypeDetailsForservice");
                if (dtbl.Rows.Count > 0)
                {
                    if (dtbl.Rows[0]["LeaveType"] != DBNull.Value && dtbl.Rows[0]["LeaveType"].ToString() != string.Empty)
                    {
                        strLeaveType = dtbl.Rows[0]["LeaveType"].ToString();
                    }
                }
                return strLeaveType;
            }
            catch (Exception exGetLeaveType)
            {
                WriteErrorToEventLog("DataProcess", "function : GetLeaveType ; inLeaveTypeId : " + inLeaveTypeId + "; Error : " + exGetLeaveType.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the YearSettings_Id the procedure finds for the date, or 0 when there is none;
        /// errors are rethrown.
        /// </summary>
        public int GetYearSettingId(DateTime dtmDate)
        {
            try
            {
                DataTable dtbl = new DataTable();
                int intYearSettingId = 0;
                OleDbParameter spdtmDate = new OleDbParameter("@date", dtmDate);
                OleDbParameter[] prmLeave = { spdtmDate };
                dtbl = objDatafunction.SelectDatas(prmLeave, "Proc_Ta_GetYearSettingIdForService");
                if (dtbl.Rows.Count > 0)
                {
                    if (dtbl.Rows[0]["YearSettings_Id"] != DBNull.Value && dtbl.Rows[0]["YearSettings_Id"].ToString() != string.Empty)
                    {
                        intYearSettingId = int.Parse(dtbl.Rows[0]["YearSettings_Id"].ToString());
                    }
                }
                return intYearSettingId;
            }
            catch (Exception exYearSetting)
            {
                WriteErrorToEventLog("DataProcess", "function : GetYearSettingId ; Date : " + dtmDate + "; Error : " + exYearSetting.ToString());
                throw exYearSetting;
            }
        }

        /// <summary>
        /// Returns the FirstIn column as text, or an empty string when the card has no first punch
        /// on the date; errors are rethrown.
        /// </summary>
        public string GetFirstIn(string inSwipeCardNo, string inDate)
        {
            try
            {
                DataTable dtbl = new DataTable();
                string strFirstIn = string.Empty;
                OleDbParameter spSwipeCardNo = new OleDbParameter("@inSwipeCardNo", inSwipeCardNo);
                OleDbParameter spDate = new OleDbParameter("@inDate", inDate);
                OleDbParameter[] prmFirstIn = { spSwipeCardNo, spDate };
                dtbl = objDatafunction.SelectDatas(prmFirstIn, "Proc_Ta_GetFirstInDetailsForService");

                if (dtbl.Rows.Count > 0)
                {
                    if (dtbl.Rows[0]["FirstIn"] != DBNull.Value && dtbl.Rows[0]["FirstIn"].ToString() != string.Empty)
                    {
                        strFirstIn = dtbl.Rows[0]["FirstIn"].ToString();
                    }
                }
                return strFirstIn;
            }
            catch (Exception exGetFirstIn)
            {
                WriteErrorToEventLog("DataProcess", "function : GetFirstIn; SwipeCardNo : " + inSwipeCardNo + "; Date : " + inDate + "; Error : " + exGetFirstIn.Message);
                throw exGetFirstIn;
            }
        }

        /// <summary>
        /// Returns the LastOut column as text, or an empty string when none is found; errors are
        /// rethrown.
        /// </summary>
        public string GetLastOut(string inSwipeCardNo, string inDate, int intShiftId)
        {
            try
            {
                DataTable dtbl = new DataTable();
                string strLastOut = string.Empty;
                OleDbParameter spSwipeCardNo = new OleDbParameter("@Employeecode", inSwipeCardNo);
                OleDbParameter spDate = new OleDbParameter("@Date", inDate);
                // Sends the level stored by the last GetLevelId call, so that call must come first
                // for the same employee and date.
                OleDbParameter spCompId = new OleDbParameter("@CompanyId", gstrCompanyId);
                OleDbParameter spShiftId = new OleDbParameter("@intShiftId", intShiftId);
                OleDbParameter[] prmLastOut = { spSwipeCardNo, spDate, spCompId, spShiftId };
                dtbl = objDatafunction.SelectDatas(prmLastOut, "Proc_Ta_GetLastOutForServiceDataProcess");

                if (dtbl.Rows.Count > 0)
                {
                    if (dtbl.Rows[0]["LastOut"] != DBNull.Value && dtbl.Rows[0]["LastOut"].ToString() != string.Empty)
                    {
                        strLastOut = dtbl.Rows[0]["LastOut"].ToString();
                    }
                }

                return strLastOut;
            }
            catch (Exception exGetLastOut)
            {
                WriteErrorToEventLog("DataProcess", "function : GetLastOut; SwipeCardNo : " + inSwipeCardNo + "; Date : " + inDate + "; Error : " + exGetLastOut.Message);
                throw exGetLastOut;
            }
        }

        /// <summary>
        /// Runs the month-closure procedure with the company from the last GetCompanyId call and
        /// the default closure date held in gstrDefaultMonthClosureDate, so both fields must be set
        /// before this is called; errors are rethrown.
        /// </summary>
        public void FillTempProcessTable()
        {
            try
            {
                OleDbParameter spCompId = new OleDbParameter("@CompanyId", gintCompanyId);
                OleDbParameter spDefMonthDate = new OleDbParameter("@DefaultMonthClosureDate", gstrDefaultMonthClosureDate);
                OleDbParameter[] prmMonthClosure = { spCompId, spDefMonthDate };
                objDatafunction.SP_Execute(prmMonthClosure, "Proc_Ta_GetMonthClosureEndDateForService");
            }
            catch (Exception exDateWiseLvAllow)
            {
                WriteErrorToEventLog("DataProcess", "function : FillTempProcessTable() ; Error : " + exDateWiseLvAllow.Message);
                throw exDateWiseLvAllow;
            }
        }

        #endregion
    }
}
