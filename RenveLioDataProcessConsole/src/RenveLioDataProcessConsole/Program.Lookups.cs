/*
 * Supplies the per-employee lookups and upkeep steps of the data-processing run. It runs the
 * stored procedures of the company and employee refresh, finds an employee's shift for a date, and
 * decides whether a date is an additional weekly off. It also fetches leave, permission, shift and
 * overtime-setting tables, reads the first-in and last-out punch types, updates bonus leave, and
 * converts between minutes and "HH:mm" text. Every database call goes through the one shared
 * objDatafunction, which opens a new connection per call. Most methods log a failure and rethrow
 * it, while FillMissedOutEmployees, CheckAdditionalWeekOff and OverTimeStatus log and carry on
 * with a default result.
 */
using System;
using System.Data;
using System.Data.OleDb;
using RenvelioDataProcess;

namespace RenveLioDataProcessConsole
{
    partial class Program
    {
        /// <summary>
        /// Shared by every method here; each DataFunction call creates, opens and closes its own
        /// connection, so no connection stays open between these calls.
        /// </summary>
        DataFunction objDatafunction = new DataFunction();
        string gstrDefaultMonthClosureDate = string.Empty;
        int gintCompanyId = 0;
        string gstrCompanyId = string.Empty;
        string gStrOverTimeStatus = string.Empty;

        #region Permission
        DataTable dtPermission = new DataTable();
        DataTable dtPermissionEndtime = new DataTable();
        DataTable dtPermissionEndtimeFlexi1 = new DataTable();
        DataTable dtPermissionEndtimeFlexi2 = new DataTable();
        DataTable dtPermissionEndtimeFlexi3 = new DataTable();
        DateTime dtmPermissionFromDateTime = System.DateTime.MinValue;
        DateTime dtmPermissionToDateTime = System.DateTime.MinValue;
        #endregion

        string strLeaveDay = string.Empty;

      /// <summary>
      /// Runs three stored procedures in a fixed order: the company-details delete,
      /// Proc_Ta_GetChildrenLevels for gintCompanyId, then PROC_TA_INSERT_PROCESSDATA_SERVICE. Each
      /// call sits in its own try block, so a failure is logged and the later steps still run, and
      /// the method never throws for a database error.
      /// </summary>
      public void FillMissedOutEmployees()
        {
            try
            {
                objDatafunction.SP_Execute_NoParam("Proc_Ta_Delete_CompanyDetailsForService");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "function : FillMissedOutEmployees() ; Error : " + ex.Message);
            }

            OleDbParameter ParaCompID = new OleDbParameter("@ParentID", gintCompanyId);
            OleDbParameter[] OldPara = { ParaCompID };
            try
            {
                objDatafunction.SP_Execute(OldPara, "Proc_Ta_GetChildrenLevels");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "function : FillMissedOutEmployees(GetChildrenLevels) ; Error : " + ex.Message);
            }

            try
            {
                objDatafunction.SP_Execute_NoParam("PROC_TA_INSERT_PROCESSDATA_SERVICE");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "function : FillMissedOutEmployees(PROC_TA_INSERT_PROCESSDATA_SERVICE) ; Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the shift id that Proc_TA_SelectShiftIdForService gives for the employee, date
        /// and company level. A query with no row yields 0 through SP_ExecuteScalar, and any
        /// failure is logged with the employee and date, then rethrown.
        /// </summary>
        public int GetShiftId(int inEmployeeId, DateTime dtmDate, string inEmployee_Code_Id)
        {
            try
            {
                int intReturn = 0;

                // The level lookup takes the employee code id and the date as "yyyy-MM-dd" text,
                // and its result is converted to the int sent as @CompanyId.
                int intCompanyId = Convert.ToInt32(GetLevelId(inEmployee_Code_Id, dtmDate.ToString("yyyy-MM-dd")));

                OleDbParameter paraEmployeeId = new OleDbParameter("@Employeecode", inEmployeeId);
                OleDbParameter paraDate = new OleDbParameter("@date", dtmDate);
                OleDbParameter paraCompanyId = new OleDbParameter("@CompanyId", intCompanyId);
                // The array order must match the procedure's parameter order, because OLE DB binds
                // stored-procedure parameters by position rather than by their names.
                OleDbParameter[] oledbPara = { paraEmployeeId, paraDate, paraCompanyId };
                intReturn = objDatafunction.SP_ExecuteScalar(oledbPara, "Proc_TA_SelectShiftIdForService");

                return intReturn;
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "function : GetShiftId(Proc_TA_SelectShiftIdForService) ; EmployeeId : " + inEmployeeId + "; Date : " + dtmDate + "; Error : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Turns a minute count into "HH:mm" text, taking whole hours from Math.Floor(TotMins / 60)
        /// and minutes from the remainder. For example, 125 gives 2 and 5, so "02:05". The "00"
        /// format only sets a minimum width, so 6000 gives "100:00".
        /// </summary>
        public string TimeFormat(double TotMins)
        {
            try
            {
                string TimeHMs = String.Empty;
                Double x = Math.Floor(TotMins / 60);
                Double y = TotMins % 60;
                int Hr = Convert.ToInt32(x);
                // Convert.ToInt32 rounds a fractional remainder to the nearest whole number, so a
                // remainder of 59.6 becomes 60. The branch below then carries it, turning 59.6
                // total minutes into "01:00" rather than "00:60".
                int Min = Convert.ToInt32(y);
                if (Convert.ToInt32(y) >= 60)
                {
                    Min = (Convert.ToInt32(y) % 60);
                    Hr += (Convert.ToInt32(y) / 60);
                }

                TimeHMs = Hr.ToString("00") + ":" + Min.ToString("00");
                return TimeHMs;
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "TimeFormat()\r\n" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Parses "H:mm" text into total minutes, so "07:30" gives 7 * 60 + 30 = 450. Text without
        /// a colon fails on str[1], and parts outside the Int16 range fail in Int16.Parse; either
        /// error is logged and rethrown.
        /// </summary>
        public int ConvertHoursMinsToMinutes(string inHoursMins)
        {
            try
            {
                int result = 0;
                int hours = 0;
                int mins = 0;

                string[] str = inHoursMins.Split(':');
                hours = Int16.Parse(str[0]);
                mins = Int16.Parse(str[1]);

                result = (hours * 60) + mins;

                return result;
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "ConvertHoursMinsToMinutes()\r\n" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Same arithmetic and output as TimeFormat, including the carry of a remainder that rounds
        /// to 60. An error is logged and rethrown, so callers get either formatted text or an
        /// exception.
        /// </summary>
        public string ConvertMinutesToHoursMins(double inTotalMinutes)
        {
            string result = "00:00";
            try
            {
                Double x = Math.Floor(inTotalMinutes / 60);
                Double y = inTotalMinutes % 60;
                int Hr = Convert.ToInt32(x);
                int Min = Convert.ToInt32(y);

                if (Convert.ToInt32(y) >= 60)
                {
                    Min = (Convert.ToInt32(y) % 60);
                    Hr += (Convert.ToInt32(y) / 60);
                }

                result = Hr.ToString("00") + ":" + Min.ToString("00");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "ConvertMinutesToHoursMins()\r\n" + ex.Message);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Returns 1 when dtmDate is the configured nth weekday of its month for any row that
        /// Proc_Ta_CheckAdditionalWeekOffForService returns for the card and date, otherwise 0. The
        /// date check runs only while both a weekday number and a week number are non-zero. Errors
        /// are logged and swallowed, giving 0.
        /// </summary>
        public int CheckAdditionalWeekOff(DateTime dtmDate, string SwipeCardNo)
        {
            DateTime FirstDayofMonth; string stTemp; string WeekDayName = ""; int DaytoAdd; int WeekoffWeek = 0; int WeekOffDay = 0;
            string Status = "NE";
            try
            {
                OleDbParameter param1 = new OleDbParameter("@SwipeCardNo", SwipeCardNo);
                OleDbParameter param2 = new OleDbParameter("@dtmDate", dtmDate);
                OleDbParameter[] paramCol = { param1, param2 };
                DataTable dtWeekOffChk = new DataTable();

                dtWeekOffChk = objDatafunction.SelectDatas(paramCol, "Proc_Ta_CheckAdditionalWeekOffForService");

                if (dtWeekOffChk.Rows.Count > 0)
                {
                    for (int i = 0; i < dtWeekOffChk.Rows.Count; i++)
                    {
                        WeekOffDay = 0;
                        WeekoffWeek = 0;
                        #region Find Weekoffday of month
                        if (dtWeekOffChk.Rows[i]["Addl_WeekOff_Day"] != DBNull.Value && dtWeekOffChk.Rows[i]["Addl_WeekOff_Day"].ToString() != string.Empty)
                        {
                            WeekOffDay = GetWeekDay(dtWeekOffChk.Rows[i]["Addl_WeekOff_Day"].ToString());
                        }
                        #endregion

                        #region WeekoffWeek Settings
                        if (dtWeekOffChk.Rows[i]["Addl_WeekOff_Week"] != DBNull.Value && dtWeekOffChk.Rows[i]["Addl_WeekOff_Week"].ToString() != string.Empty)
                        {
                            string stweek = dtWeekOffChk.Rows[i]["Addl_WeekOff_Week"].ToString();

                            // Only these five exact texts set a week number; any other text leaves
                            // WeekoffWeek unchanged.
                            if (stweek == "First Week")
                            {
                                WeekoffWeek = 1;
                            }
                            else if (stweek == "Second Week")
                            {
                                WeekoffWeek = 2;
                            }
                            else if (stweek == "Third Week")
                            {
                                WeekoffWeek = 3;
                            }
                            else if (stweek == "Fourth Week")
                            {
                                WeekoffWeek = 4;
                            }
                            else if (stweek == "Fifth Week")
                            {
                                WeekoffWeek = 5;
                            }
                        }
                        #endregion

                        if (WeekoffWeek != 0 && WeekOffDay != 0)
                        {
                            // The text is built month first and read by DateTime.Parse under the
                            // invariant culture settings, giving the first day of dtmDate's month at
                            // midnight.
                            stTemp = dtmDate.Month + "/01/" + dtmDate.Year;
                            FirstDayofMonth = DateTime.Parse(stTemp, System.Globalization.CultureInfo.InvariantCulture);
                            WeekDayName = FirstDayofMonth.DayOfWeek.ToString();
                            int getMonthfirstdayVal = GetWeekDay(WeekDayName);
                            // Counts the days from the 1st to the first occurrence of the target
                            // weekday, both numbered Sunday = 1 to Saturday = 7. If the 1st is a
                            // Wednesday (4) and the target is Saturday (7), (7 - ((4 + 0) % 7)) %
                            // 7 = 3, so the first Saturday is the 4th. When the 1st already is the
                            // target day, the outer % 7 turns 7 into 0.
                            DaytoAdd = (7 - ((getMonthfirstdayVal + (7 - WeekOffDay)) % 7)) % 7;
                            // Each later week adds seven days, so the second Saturday in that
                            // example is the 11th. A fifth occurrence that the month lacks falls
                            // into the next month and so never equals dtmDate.
                            DateTime dtmWeeksOffDay = FirstDayofMonth.AddDays(DaytoAdd + ((WeekoffWeek - 1) * 7));
                            // The computed date is at midnight, so dtmDate matches only when it
                            // carries no time of day.
                            if (dtmWeeksOffDay == dtmDate)
                            {
                                Status = "E";
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "function : CheckAdditionalWeekOff ; SwipeCardNo : " + SwipeCardNo + "; Date : " + dtmDate + "; Error : " + ex.ToString());
            }
            return (Status == "E") ? 1 : 0;
        }

        /// <summary>
        /// Maps an English day name, as DayOfWeek.ToString() produces it, to Sunday = 1 through
        /// Saturday = 7. Any other text, including a different case or spacing, gives 0, which
        /// CheckAdditionalWeekOff treats as no day set.
        /// </summary>
        public int GetWeekDay(string WeekDayName)
        {
            int WeekDay = 0;
            try
            {
                switch (WeekDayName)
                {
                    case "Sunday":
                        WeekDay = 1;
                        break;
                    case "Monday":
                        WeekDay = 2;
                        break;
                    case "Tuesday":
                        WeekDay = 3;
                        break;
                    case "Wednesday":
                        WeekDay = 4;
                        break;
                    case "Thursday":
                        WeekDay = 5;
                        break;
                    case "Friday":
                        WeekDay = 6;
                        break;
                    case "Saturday":
                        WeekDay = 7;
                        break;
                }
                return WeekDay;
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "GetWeekDay()\r\n" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Unqualified WriteErrorToEventLog calls inside Program bind to this static method, not to
        /// DataFunction.WriteErrorToEventLog, to which it hands the message on.
        /// </summary>
        public static void WriteErrorToEventLog(string applicationName, string msg)
        {
            DataFunction.WriteErrorToEventLog(applicationName, msg);
        }

        #region LeaveProcess
        /// <summary>
        /// Returns the first result set of Proc_Ta_SelectLeaveDetailsForService for the employee
        /// and date. There is no local catch, so database errors reach the caller unlogged.
        /// </summary>
        public DataTable CheckLeaveAppliedorNot(string inEmployeeCodeId, DateTime dtmDate)
        {
            DataTable dtbl = new DataTable();

            OleDbParameter paraEmployeeCodeId = new OleDbParameter("@inEmployee_Code_Id", inEmployeeCodeId);
            OleDbParameter paraDate = new OleDbParameter("@dtmDate", dtmDate);
            OleDbParameter[] oledbPara = { paraEmployeeCodeId, paraDate };
            dtbl = objDatafunction.SelectDatas(oledbPara, "Proc_Ta_SelectLeaveDetailsForService");

            return dtbl;
        }

        /// <summary>
        /// Same pattern as CheckLeaveAppliedorNot, using
        /// Proc_Ta_GettingPermissionDetailsForService; errors also reach the caller unlogged.
        /// </summary>
        public DataTable CheckPermissionAppliedorNot(string inEmployeeCodeId, DateTime dtmDate)
        {
            DataTable dtbl = new DataTable();

            OleDbParameter paraEmployeeCodeId = new OleDbParameter("@inEmployee_Code_Id", inEmployeeCodeId);
            OleDbParameter paraDate = new OleDbParameter("@dtmDate", dtmDate);
            OleDbParameter[] oledbPara = { paraEmployeeCodeId, paraDate };
            dtbl = objDatafunction.SelectDatas(oledbPara, "Proc_Ta_GettingPermissionDetailsForService");

            return dtbl;
        }

        #endregion LeaveProcess

        /// <summary>
        /// Returns the first result set of Proc_TA_ShiftDetailsByIdForService for the shift id, and
        /// errors propagate unlogged.
        /// </summary>
        public DataTable GettingShiftDetailsUsingShiftId(int intShiftId)
        {
            DataTable dtbl = new DataTable();

            OleDbParameter paraShiftId = new OleDbParameter("@intShiftId", intShiftId);
            OleDbParameter[] oledbPara = { paraShiftId };
            dtbl = objDatafunction.SelectDatas(oledbPara, "Proc_TA_ShiftDetailsByIdForService");

            return dtbl;
        }

        /// <summary>
        /// Returns the basic shift settings for a company. On failure the error is logged and the
        /// new empty DataTable is returned, so callers see zero rows rather than an exception.
        /// </summary>
        public DataTable OverTimeStatus(int intCompanyId)
        {
            DataTable dtbl = new DataTable();

            try
            {
                OleDbParameter paraCompanyId = new OleDbParameter("@CompanyId", intCompanyId);
                OleDbParameter[] oledbPara = { paraCompanyId };
                dtbl = objDatafunction.SelectDatas(oledbPara, "Proc_Ta_GetBasicShiftSettingDetailsForService");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "OverTimeStatus()\r\n" + ex.Message);
            }

            return dtbl;
        }

        /// <summary>
        /// Finds the punch type of the last completed out-punch for a card and date in two steps.
        /// It first takes the highest Clk_Id among non-void rows that have an out date, then reads
        /// that row's Clk_OutPunchType. It returns an empty string when there is no such row or the
        /// type is null or blank, and query errors are logged and rethrown.
        /// </summary>
        public string GetLastOutPunchType(string inSwipeCardNo, string inDate)
        {
            try
            {
                DataTable dtbl = new DataTable();
                DataTable dtbl1 = new DataTable();
                string strLastType = string.Empty;

                string strSQL = string.Empty;
                string strSQL1 = string.Empty;
                string strMaxClkId = string.Empty;
                int maxclkid = 0;
                // Single quotes in the card number and date are doubled so that each value stays
                // inside its SQL string literal, and a null argument becomes an empty string. The
                // latest out-punch is taken to be the one with the highest Clk_Id, not the latest
                // time.
                strSQL1 = "SELECT MAX(Clk_Id) AS LastOut FROM TA_Tbl_ClockDetails " +
                    "WHERE Clk_EmpId = '" + (inSwipeCardNo ?? string.Empty).Replace("'", "''") + "' AND Clk_Date = '" + (inDate ?? string.Empty).Replace("'", "''") + "' " +
                    "AND Clk_OutDate IS NOT NULL AND IsVoid = 0";

                dtbl = objDatafunction.ExeQuery(strSQL1, "TA_Tbl_ClockDetails");
                if (dtbl.Rows.Count > 0)
                {
                    if (dtbl.Rows[0]["LastOut"] != DBNull.Value && dtbl.Rows[0]["LastOut"].ToString() != string.Empty)
                    {
                        maxclkid = Convert.ToInt32(dtbl.Rows[0]["LastOut"]);

                        // The second query runs only for a positive id, and the int id is appended
                        // to the SQL text as a number.
                        if (maxclkid > 0)
                        {
                            strSQL = "SELECT Clk_OutPunchType AS LastOut FROM TA_Tbl_ClockDetails " +
                                "WHERE Clk_Id = " + maxclkid;

                            dtbl1 = objDatafunction.ExeQuery(strSQL, "TA_Tbl_ClockDetails");

                            if (dtbl1.Rows.Count > 0)
                            {
                                if (dtbl1.Rows[0]["LastOut"] != DBNull.Value && dtbl1.Rows[0]["LastOut"].ToString() != string.Empty)
                                {
                                    strLastType = Convert.ToString(dtbl1.Rows[0]["LastOut"]);
                                }
                            }
                        }
                    }
                }

                return strLastType;
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "function : GetLastOutPunchType; SwipeCardNo : " + inSwipeCardNo + "; Date : " + inDate + "; Error : " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Reads the FirstIn column of the first row from Proc_Ta_GetFirstInPunchTypeForService. It
        /// returns an empty string for no row or a null or blank value, and errors are logged and
        /// rethrown.
        /// </summary>
        public string GetFirstInPunchType(string inSwipeCardNo, string inDate)
        {
            try
            {
                DataTable dtbl = new DataTable();
                string strFirstType = string.Empty;
                string strSQL = string.Empty;

                OleDbParameter paraSwipeCardNo = new OleDbParameter("@inSwipeCardNo", inSwipeCardNo);
                OleDbParameter paraDate = new OleDbParameter("@inDate", inDate);
                OleDbParameter[] oledbPara = { paraSwipeCardNo, paraDate };
                dtbl = objDatafunction.SelectDatas(oledbPara, "Proc_Ta_GetFirstInPunchTypeForService");

                if (dtbl.Rows.Count > 0)
                {
                    if (dtbl.Rows[0]["FirstIn"] != DBNull.Value && dtbl.Rows[0]["FirstIn"].ToString() != string.Empty)
                    {
                        strFirstType = dtbl.Rows[0]["FirstIn"].ToString();
                    }
                }

                return strFirstType;
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("DataProcess", "function : GetFirstInPunchType; SwipeCardNo : " + inSwipeCardNo + "; Date : " + inDate + "; Error : " + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Runs Proc_Ta_UpdateBonusLeavesForService; a failure is rethrown without logging, so the
        /// caller decides how to handle it.
        /// </summary>
        public void UpdateBLLeave()
        {
            try
            {
                objDatafunction.SP_Execute_NoParam("Proc_Ta_UpdateBonusLeavesForService");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
