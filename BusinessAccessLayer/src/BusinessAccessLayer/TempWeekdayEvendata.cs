/*
 * Manages temporary weekday records through stored procedures called via DataAccess: inserting
 * them, listing them for a user group and date range, deleting them temporarily or permanently,
 * restoring them, and running the existence, holiday, restore and processed-day checks. Permanent
 * delete, temporary delete and restore share one procedure and differ only in the @type value
 * sent. The count checks read one named column from the first row of the first returned table. All
 * methods clear and refill one shared Hashtable, so calls on one instance must not overlap.
 */
using System;
using System.Collections;
using System.Data;
using DataAccessLayer;
namespace BusinessAccessLayer
{
    public class TempWeekdayEvendata
    {
        Hashtable htable = new Hashtable();
        DataAccess objDataAccess = new DataAccess();

        #region Insert Temp Weekday
        /// <summary>
        /// To Insert Temp Weekday
        /// </summary>
        public DataSet InsertWeekday(string TempWeekday_Fromdate, string TempWeekday_Todate, string ClosingTime, string Reason, int Employee_Id, string XmlData, int TempWeekId,string ShiftId)
        {
            DataSet Dr = new DataSet();
            try
            {
                htable.Clear();
                // Dates, closing time and shift id go as strings. XmlData is sent as @XMLdata and
                // TempWeekId as @TempWeeklyoffId.
                htable.Add("@TempWeekdayFromDate", TempWeekday_Fromdate);
                htable.Add("@TempWeekdayToDate", TempWeekday_Todate);              
                htable.Add("@ClosingTime", ClosingTime);
                htable.Add("@Reason", Reason);
                htable.Add("@Employee_Id", Employee_Id);
                htable.Add("@XMLdata", XmlData);
                htable.Add("@TempWeeklyoffId", TempWeekId);
                htable.Add("@ShiftId", ShiftId);
                Dr = objDataAccess.GetStoredProcCommand("Proc_TA_InsertTempWeekday",htable);

                return Dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// To Select Temporary Weekday
        /// </summary>
        public DataSet SelectTempweekday(string userGroupName, int ParentId, string FromDate,string ToDate)
        {
            DataSet dr = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@userGroupName", userGroupName);
                htable.Add("@ParentId", ParentId);
                htable.Add("@FromDate", FromDate);
                htable.Add("@ToDate", ToDate);

                // The user group, parent id and string date range are all passed to
                // Proc_SelectWeekday, and its DataSet is returned as is.
                dr = objDataAccess.GetStoredProcCommand("Proc_SelectWeekday",htable);
                return dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Delete Temp weekday
        /// </summary>
        public void PermanentDeleteTempWeekday(string WeekdayId, int auditEmpId)
        {
            try
            {
                htable.Clear();
                // The @type string picks the action within Proc_TA_DeleteRestoreWeekday. The id
                // key is spelled @WeedayId in all three calls that use it.
                htable.Add("@type", "PermanentDelete");
                htable.Add("@WeedayId", WeekdayId);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable,"Proc_TA_DeleteRestoreWeekday");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Temporary Delete Temp Weekday
        /// </summary>
        public void TemporaryDeleteTempWeekday(string WeekdayId, int auditEmpId)
        {
            try
            {
                htable.Clear();
                htable.Add("@type", "TemporaryDelete");
                htable.Add("@WeedayId", WeekdayId);
                htable.Add("@auditEmpId", auditEmpId);
                objDataAccess.GetStoredProcCommand(htable,"Proc_TA_DeleteRestoreWeekday");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Restore Temp Weekday
        /// </summary>
        public void RestoreTempWeekday(string WeekdayId,int auditEmpId)
        {
            // Unlike the two delete methods, the table is filled outside the try block. Because
            // the catch only throws again, the caller sees the same exceptions either way.
            htable.Clear();
            htable.Add("@type", "Restore");
            htable.Add("@WeedayId", WeekdayId);
            htable.Add("@auditEmpId", auditEmpId);
            try
            {
                objDataAccess.GetStoredProcCommand(htable,"Proc_TA_DeleteRestoreWeekday");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Check TempWeek day Is already Exists during Inserting
        /// </summary>
        public int CheckTempWeekDay_Insert(string WeekFromdate,string WeekToDate,string XmlData,string ClosingTime,string ShiftId)
        {
            int res = 0;
            DataSet dr = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@WeekFromdate", WeekFromdate);
                htable.Add("@WeekTodate", WeekToDate);
                htable.Add("@XMLdata", XmlData);
                htable.Add("@ClosingTime", ClosingTime);
                htable.Add("@ShiftId", ShiftId);
                dr = objDataAccess.GetStoredProcCommand("Proc_TA_CheckTempWeekDay_Insert",htable);
                // Takes WeekDateCount from the first row. With no table or no row, Tables[0] or
                // Rows[0] throws IndexOutOfRangeException, and a DBNull value makes
                // Convert.ToInt32 throw InvalidCastException; the catch throws both on.
                res = Convert.ToInt32(dr.Tables[0].Rows[0]["WeekDateCount"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }
        /// <summary>
        /// To check Temp WeekDay Holiday is  exists or not during Insert
        /// </summary>
        public int CheckTempWeekDayHoliday_Insert(int TempWeekDay_ID, string WeekFromDate, string WeekToDate, string Type, string LevelId)
        {
            int res = 0;
            DataSet dr = new DataSet();
            try
            {
                htable.Clear();
                // The holiday check also sends the weekday id, a type string and the level ids as
                // one string.
                htable.Add("@weekDayId",TempWeekDay_ID);
                htable.Add("@WeekFromdate", WeekFromDate);
                htable.Add("@weekTodate", WeekToDate);
                htable.Add("@Type", Type);
                htable.Add("@levelid", LevelId);
                dr = objDataAccess.GetStoredProcCommand("Proc_TA_CheckTempWeekDayHoliday_Insert",htable);
                // Same first-row read as the insert check, here using the WeekDateHolidayCount
                // column.
                res = Convert.ToInt32(dr.Tables[0].Rows[0]["WeekDateHolidayCount"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }
        /// <summary>
        /// To Check Temp weekday can be Restore or not
        /// </summary>
        public int CheckRestoreWeekdate(int TempWeekDay_ID)
        {
            int result = 0;
            try
            {
                htable.Clear();
                htable.Add("@weekDayId", TempWeekDay_ID);
                // The scalar from the procedure is returned as is; any reading of it is left to
                // the caller.
                result = objDataAccess.ExecuteScaler("Proc_TA_CheckRestoreWeekday",htable);
                }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// To Get Temporary WeekDay Level Details
        /// </summary>
        public DataSet GetTemporaryWeekdayLevels(int TempWeekId)
        {
            DataSet result = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@TempWeekdayId", TempWeekId);
                result = objDataAccess.GetStoredProcCommand("Proc_TA_TemporaryWeekDayLevelDetails",htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public DataSet LoadShiftByLevels(string LevelId)
        {
            DataSet result = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@LevelIds", LevelId);
                // All level ids travel in one string under @LevelIds.
                result = objDataAccess.GetStoredProcCommand("Proc_TA_LoadShiftByLevelsId",htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public int GetTempWeeklyOffProcessedDays(int TempWeekday_Id)
        {
            int res = 0;
            DataSet dr = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@tempWeekday_Id", TempWeekday_Id);
                dr = objDataAccess.GetStoredProcCommand("Proc_TA_GetTempWeeklyOffProcessedDays",htable);
                // Reads the column named count from the first row. An empty result throws just as
                // the other count checks do.
                res = Convert.ToInt32(dr.Tables[0].Rows[0]["count"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }

        public DataSet GetShiftByWeekDayId(int TempWeekDay)
        {
            DataSet result = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@TempWeekDayId", TempWeekDay);
                result = objDataAccess.GetStoredProcCommand("Proc_TA_getShiftByWeekDayId",htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
