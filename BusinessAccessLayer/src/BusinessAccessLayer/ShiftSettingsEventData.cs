/*
 * Reads and writes shift, report-period, email-trigger and overtime round-off settings by calling
 * stored procedures through a DataAccess helper. Every parameterised method clears the one shared
 * Hashtable, adds one entry per argument under a parameter key, and hands the table to DataAccess,
 * so calls on one instance must not overlap. Reads return DataSets. The calls made through
 * ExecuteScaler return an int, and the round-off insert and delete return nothing. Exceptions are
 * caught only to be thrown again.
 */
using System;
using System.Collections;
using System.Data;
using DataAccessLayer;
namespace BusinessAccessLayer
{
    public class ShiftSettingsEventData
    {
        /// <summary>
        /// Parameter table shared by every method of the instance; each method clears it before
        /// adding its own keys.
        /// </summary>
        Hashtable htable = new Hashtable();
        DataAccess objDataAccess= new DataAccess();

        /// <summary>
        /// To Bind Shift Settings
        /// </summary>
        public DataSet GetShiftSettings()
        {
            DataSet Dr = new DataSet();
            try
            {

                // No parameters are needed, so this uses the ExecuteDataSet form that takes only
                // the procedure name.
                Dr = objDataAccess.ExecuteDataSet("Proc_TA_getShiftSettings");
                return Dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Bind Shift Settings based on Company Id
        /// </summary>
        public DataSet GetShiftSettingsByComId(int CompanyId)
        {
            DataSet Dr = new DataSet();
            try
            {
                htable.Clear();
                // CompanyId is an int here, while the email-trigger methods below take the company
                // id as a string.
                htable.Add("@CompanyId", CompanyId);
                Dr = objDataAccess.GetStoredProcCommand("Proc_TA_GetShiftSettingsByComId",htable);
                return Dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Update Shift report Setting
        /// </summary>
        public int UpdateShiftReportSetting(string weekStartDay, string weekEndDay, string monthStartDay, string monthEndDay, string MapKey)
        {
            // Holds the int from ExecuteScaler; an exception is thrown again before the return is
            // reached.
            int Dr = 0;
            try
            {
                htable.Clear();
                // The four day values go as strings exactly as given; nothing here parses them or
                // checks their range.
                htable.Add("@WeekStartDay", weekStartDay);
                htable.Add("@WeekEndDay", weekEndDay);
                htable.Add("@MonthStartDay", monthStartDay);
                htable.Add("@MonthEndDay", monthEndDay);
                htable.Add("@MapKey", MapKey);
                Dr = objDataAccess.ExecuteScaler("Proc_TA_UpdateShiftReport", htable);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Dr;
        }
        /// <summary>
        /// To select Email Trigger Setting Loading
        /// </summary>
        public DataSet SelectEmailTriggerSetting(string CompanyID)
        {
            DataSet ds = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@CompanyID", CompanyID);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_SelectAbsentLateINEarlyoutTriggerTimeSetting", htable);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Select Email Notification
        /// </summary>
        public DataSet SelectEmailNotification(string CompanyID)
        {
            DataSet ds = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@CompanyID", CompanyID);
                ds = objDataAccess.GetStoredProcCommand("Proc_TA_SelectNotificationddl", htable);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Insert / Update Email Trigger Settings
        /// </summary>
        public int InsertUpdateEmailTriggerSetting(string EmailTriggerID, string AbsentYES, string AbsentNo, string AbsentTime, string LateINYes, string LateINNo, string LateINTime,
                    string EarlyOutYes, string EarlyOutNo, string EarlyOutTime, string CompanyID, string Tag)
        {
            int strID = 0;

            try
            {
                // Absent, late-in and early-out each send a yes value, a no value and a time. All
                // twelve arguments go as given, and Tag is sent under the lowercase key @tag.
                htable.Clear();
                htable.Add("@EmailTriggerID", EmailTriggerID);
                htable.Add("@AbsentYES", AbsentYES);
                htable.Add("@AbsentNo", AbsentNo);
                htable.Add("@AbsentTime", AbsentTime);

                htable.Add("@LateINYes", LateINYes);
                htable.Add("@LateINNo", LateINNo);
                htable.Add("@LateINTime", LateINTime);

                htable.Add("@EarlyOutYes", EarlyOutYes);
                htable.Add("@EarlyOutNo", EarlyOutNo);
                htable.Add("@EarlyOutTime", EarlyOutTime);
                htable.Add("@CompanyID", CompanyID);
                htable.Add("@tag", Tag);
                // The int that ExecuteScaler returns is handed back unchanged.
                strID =objDataAccess.ExecuteScaler("Proc_TA_InsertAbsentLateINEarlyoutTriggerTimeSetting", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return strID;
        }
        #region Insert Update ShiftSettings
        public int insertShiftSetting(string tag, int CompanyId, string maxHoursBeforeShift, string maxHoursAfterShift, string shiftBreak, string shiftMaxBreakHours, string monthlyWorkingHours, string weeklyWorkingHours, string AuditEmp, string HolidayOT, string WeekOffOT,
           string TwentyFourmaxHoursBeforeShift, string TwentyFourweeklyWorkingHours, string otOption, string strMonthClosureDate, int flexibleStatus, int flexibleValue, int otStatus, int fullAttendance, int halfAttendance, string WeekOffStartHours, int IgnorePunches, string IgnorePunchInterval, int AfterShiftTime, int BeforeShiftTime, int WorkHrs,
            int NoOfSuccessiveDays, int CompensationDays, string HalfDayComoff, string FullDayComoff, int ValidsDays, int LateEntry, int EarlyEntry, int EarlyExit, int LateExit, bool IsLunchDeduction, string LunchDeductionHours, int flexiAfter, int flexiBefore, int flexiConsider,
              string CumulativeWeekStartDay, string CumulativeWeekEndDay, string defaultLunch, string maxLunchHrs, String ExceptionHours, int isCarryForwardCOff, int isRequestingforCompOff, bool FirstAndLast, int SpecialOverTime1, int SpecialOverTime2,
           int LateMintsperDay, int LateDaysPerMonth, int EarlyExitperDay, int EarlyExitDaysPerMonth, int EnableAbsent, int isLOPRequired, int isReqrdReminder, int reminderDays, int mon, int tues, int wed, int thurs, int fri, int satur, int sun )
            
         {
            int res = 0;
            try
            {
                htable.Clear();
                htable.Add("@tag", tag);
                htable.Add("@CompanyId", CompanyId);
                htable.Add("@maxHoursBeforeShift", maxHoursBeforeShift);
                htable.Add("@maxHoursAfterShift", maxHoursAfterShift);
                htable.Add("@shiftBreak", shiftBreak);
                htable.Add("@shiftMaxBreakHours", shiftMaxBreakHours);
                htable.Add("@monthlyWorkingHours", monthlyWorkingHours);
                htable.Add("@weeklyWorkingHours", weeklyWorkingHours);
                htable.Add("@AuditEmp", AuditEmp);
                htable.Add("@HolidayOT", HolidayOT);
                htable.Add("@WeekOffOT", WeekOffOT);
                // The TwentyFour arguments map to keys that begin with the digits 24, e.g.
                // TwentyFourweeklyWorkingHours becomes @24weeklyWorkingHours.
                htable.Add("@24maxHoursBeforeShift", TwentyFourmaxHoursBeforeShift);
                htable.Add("@24weeklyWorkingHours", TwentyFourweeklyWorkingHours);
                htable.Add("@otOption", otOption);
                htable.Add("@strMonthClosureDate", strMonthClosureDate);
                htable.Add("@flexibleStatus", flexibleStatus);
                htable.Add("@flexibleValue", flexibleValue);
                htable.Add("@otStatus", otStatus);
                htable.Add("@fullAttendance", fullAttendance);
                htable.Add("@halfAttendance", halfAttendance);
                htable.Add("@WeekOffStartHours", WeekOffStartHours);
                // Key and argument names part here: IgnorePunches is sent as @IgnorePunch, and
                // WorkHrs below goes as @DefinedWorkhrs.
                htable.Add("@IgnorePunch", IgnorePunches);
                htable.Add("@IgnorePunchInterval", IgnorePunchInterval);
                htable.Add("@AfterShiftTime", AfterShiftTime);
                htable.Add("@BeforeShiftTime", BeforeShiftTime);
                htable.Add("@DefinedWorkhrs", WorkHrs);

                // These keys differ from the argument names: NoOfSuccessiveDays becomes
                // @NoOfSuccessiveDaysInYear, CompensationDays becomes @CompensationValidityDays
                // and ValidsDays becomes @VaildityCompOffDays, with that exact spelling.
                htable.Add("@NoOfSuccessiveDaysInYear", NoOfSuccessiveDays);
                htable.Add("@CompensationValidityDays", CompensationDays);
                htable.Add("@HalfDayCompOff", HalfDayComoff);
                htable.Add("@FullDayCompOff", FullDayComoff);
                htable.Add("@VaildityCompOffDays", ValidsDays);
                htable.Add("@LateEntry", LateEntry);
                htable.Add("@EarlyEntry", EarlyEntry );
                htable.Add("@EarlyExit", EarlyExit);
                htable.Add("@LateExit", LateExit);
                // IsLunchDeduction is passed as a bool, while the lunch deduction hours go as a
                // string.
                htable.Add("@IsLunchDeduction", IsLunchDeduction);
                htable.Add("@LunchDeductionHours", LunchDeductionHours);

                // flexiAfter and flexiBefore map to the Flexi_ shift-time keys, and flexiConsider
                // is sent as @Flexi_DefinedWorkhrs.
                htable.Add("@Flexi_AfterShiftTime", flexiAfter);
                htable.Add("@Flexi_BeforeShiftTime", flexiBefore);
                htable.Add("@Flexi_DefinedWorkhrs", flexiConsider);

                htable.Add("@CumulativeWeekStartDay", CumulativeWeekStartDay);
                htable.Add("@CumulativeWeekEndDay", CumulativeWeekEndDay);
                htable.Add("@ExceptionHours", ExceptionHours);
                // defaultLunch is sent as @DefaultLunchHours. It and maxLunchHrs stay strings with
                // no conversion.
                htable.Add("@DefaultLunchHours", defaultLunch);
                htable.Add("@MaxLunchHrs", maxLunchHrs);

                htable.Add("@isCarryForwardCOff", isCarryForwardCOff);
                htable.Add("@isRequestingforCompOff", isRequestingforCompOff);
                // FirstAndLast is a bool, unlike the int flags on either side of it.
                htable.Add("@FirstAndLast", FirstAndLast);

                htable.Add("@SpecialOverTime1", SpecialOverTime1);
                htable.Add("@SpecialOverTime2", SpecialOverTime2);

                // LateMintsperDay is sent as @LateMinsPerDay, and isReqrdReminder below goes under
                // @isRemindRrd_Pas_Vis.
                htable.Add("@LateMinsPerDay", LateMintsperDay);
                htable.Add("@LateDaysPerMonth", LateDaysPerMonth);
                htable.Add("@EarlyExitperDay", EarlyExitperDay);
                htable.Add("@EarlyExitDaysPerMonth", EarlyExitDaysPerMonth);
                htable.Add("@EnableAbsent", EnableAbsent);
                htable.Add("@isLOPRequired", isLOPRequired);
                htable.Add("@isRemindRrd_Pas_Vis", isReqrdReminder);
                htable.Add("@reminderDays", reminderDays);

                // One int per day key, from @mon through @sun, each in its own entry.
                htable.Add("@mon", mon);
                htable.Add("@tues", tues);
                htable.Add("@wed", wed);
                htable.Add("@thurs", thurs);
                htable.Add("@fri", fri);
                htable.Add("@satur", satur);
                htable.Add("@sun", sun);

                res = objDataAccess.ExecuteScaler("Proc_TA_UpdateShiftSettings", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        /// <summary>
        /// To Insert OT round off
        /// </summary>
        public void InsertOTRoundoffSetting(int shiftSettingId, string startTime, string endTime, float startMins, float endMins, string roundedAs)
        {
            try
            {
                // startMins and endMins go as floats, while startTime, endTime and roundedAs go as
                // strings.
                htable.Clear();
                htable.Add("@shiftSettingId", shiftSettingId);
                htable.Add("@startTime", startTime);
                htable.Add("@endTime", endTime);
                htable.Add("@startMins", startMins);
                htable.Add("@endMins", endMins);
                htable.Add("@roundedAs", roundedAs);

                // This GetStoredProcCommand form takes the table first and the procedure name
                // second. In these classes it serves every call whose result is not read, while
                // calls that return a DataSet pass the name first.
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_UpdateOTRoundoffSettings");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetOTRoundoffByShiftSettingId(int shiftSettingId)
        {
            DataSet Dr = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@shiftSettingId", shiftSettingId);
                // This read passes its parameter through ExecuteDataSet with both the name and the
                // table, rather than through GetStoredProcCommand.
                Dr = objDataAccess.ExecuteDataSet("Proc_TA_GetOTRoundoffByShiftSettingId", htable);
                return Dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void DeleteOTRoundoffSetting(int shiftSettingId)
        {
            try
            {
                htable.Clear();
                htable.Add("@shiftSettingId", shiftSettingId);
               
                // Only the shift setting id is sent, and no result is read back.
                objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DeleteOTRoundoffSettings");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
