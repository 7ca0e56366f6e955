/*
 * Reads, creates, checks and deletes year settings, and copies holidays and shift allocations into
 * a new year setting, all through stored procedure calls via DataAccess. InsertYearsettingDetails
 * returns the id that the procedure puts in the YearSettingsID column. AutoInsertHoliday sends an
 * old and a new year setting id, and AutoInsertShiftAllocation sends an inserted year setting id
 * with user and week-off data. The existence checks return a count or scalar for the caller to act
 * on. Every parameterised method clears and refills one shared Hashtable, so calls on one instance
 * must not overlap.
 */
using System;
using System.Collections;
using System.Data;
using DataAccessLayer;
namespace BusinessAccessLayer
{
  public class YearSettingsEventData
    {
        Hashtable htable = new Hashtable();
        DataAccess objDataAccess = new DataAccess();
        #region SELECT
        /// <summary>
        /// To Get YearSettings By Id
        /// </summary>
        public DataSet GetYearSettingsByID(int YearsettingId)
        {
            DataSet dr = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@YearSettingId", YearsettingId);
                // The single id is the only parameter, and the DataSet is returned unchanged.
                dr = objDataAccess.GetStoredProcCommand("Proc_TA_SelectYearSettingbyId",htable);
                return dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Get Active YearSettings
        /// </summary>
        public DataSet GetActiveYearSettings()
        {
            DataSet dr = new DataSet();
            try
            {
                // Three parameterless reads use ExecuteDataSet with only a procedure name, and
                // differ only in which procedure runs.
                dr = objDataAccess.ExecuteDataSet("Proc_TA_SelectYearSetting");
                return dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Get YearSettings
        /// </summary>
        public DataSet GetYearsettings()
        {
            DataSet Dr = new DataSet();
            try
            {
                Dr=objDataAccess.ExecuteDataSet("Proc_TA_SelectYearSettings");
                return Dr;
            }
            catch (Exception ex)
            {
                throw ex ;
            }
        }
        /// <summary>
        /// To GetAll YearSettings
        /// </summary>
        public DataSet GetAllYearSettings()
        {
            DataSet Dr = new DataSet();
            try
            {
                Dr = objDataAccess.ExecuteDataSet("Proc_TA_SelectAllYearSetting");
                return Dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region INSERT
        /// <summary>
        /// To Insert YearSettings
        /// </summary>
        public int InsertYearsettingDetails(string StarMonth, int StartYear, string EndMonth, int EndYear, string FromDate, string ToDate, string Employee_Id)
        {
            DataSet dr = new DataSet();
            try
            {
                htable.Clear();
                // StarMonth is sent as @StartMonth. Months and dates go as strings, years as ints,
                // and Employee_Id as a string.
                htable.Add("@StartMonth", StarMonth);
                htable.Add("@StartYear", StartYear);
                htable.Add("@EndMonth", EndMonth);
                htable.Add("@EndYear", EndYear);
                htable.Add("@FromDate", FromDate);
                htable.Add("@ToDate", ToDate);
                htable.Add("@Employee_Id", Employee_Id);
                dr = objDataAccess.GetStoredProcCommand("Proc_TA_InsertYearSetting",htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // This read sits after the try block, so a missing table or row, or a DBNull id,
            // throws straight to the caller without passing the catch. For example, a first row
            // holding YearSettingsID 7 returns 7.
            return Convert.ToInt32(dr.Tables[0].Rows[0]["YearSettingsID"]);
        }
        /// <summary>
        /// To Update YearSettingId
        /// </summary>
        public void UpdateYearSettingId(int NewID)
        {
            try
            {
                htable.Clear();
                htable.Add("@NewId", NewID);
                 // Sends only the new id as @NewId; no result is read back.
                 objDataAccess.GetStoredProcCommand(htable,"Proc_TA_UpdateYearsetting");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Check YearSetting Exists
        /// </summary>
        public int CheckYearSettingExists(string FromDate, string ToDate, Char YearType, int YearSettings_Id)
        {
            DataSet dr = new DataSet();
            try
            {
                htable.Clear();
                htable.Add("@FromDate", FromDate);
                htable.Add("@ToDate", ToDate);
                // YearType goes as a single char, and YearSettings_Id is sent alongside the dates.
                htable.Add("@YearType", YearType);
                htable.Add("@YearSettings_Id", YearSettings_Id);
                dr = objDataAccess.GetStoredProcCommand("Proc_TA_CheckYearSettingExists",htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // As in the insert, the YearCount read happens outside the try block, so an empty
            // result throws directly to the caller.
            return Convert.ToInt32(dr.Tables[0].Rows[0]["YearCount"]);
        }

        /// <summary>
        /// Check Year Settings Exists while year closing
        /// </summary>
        public int CheckYearSettingExistsWhileYearClosing(string fromDate, string toDate, string yearSettingId)
        {
            int Dr = 0;
            try
            {
                htable.Clear();
                htable.Add("@fromDate", fromDate);
                htable.Add("@toDate", toDate);
                // yearSettingId is a string here, whereas CheckYearClosureAlreadyProcessedOrNot
                // takes it as an int.
                htable.Add("@yearSettingId", yearSettingId);

                Dr = objDataAccess.ExecuteScaler("Proc_TA_CheckYearSettingExistsWhileYearClosing", htable);
                return Dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Check Year closure Already Processed or Not
        /// </summary>
        public int CheckYearClosureAlreadyProcessedOrNot(int yearSettingId, int organizationId)
        {
            int Dr = 0;
            try
            {
                htable.Clear();
                htable.Add("@yearSettingId", yearSettingId);
                htable.Add("@organizationId", organizationId);

                // Both ids go to the procedure, and its scalar comes back as an int.
                Dr = objDataAccess.ExecuteScaler("Proc_TA_CheckYearClosureAlreadyProcessedOrNot", htable);
                return Dr;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        #region DELETE
        /// <summary>
        /// To Delete YearSettingId
        /// </summary>
        public void DeleteYearSettingYearSetting(int YearSettingId)
        {
            try
            {
                htable.Clear();
                htable.Add("@YearSettingId", YearSettingId);
                // Sends only the year setting id; shift and holiday rows are handled by the
                // separate call below.
                objDataAccess.GetStoredProcCommand(htable,"Proc_TA_DeleteYearsetting");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Delete Shift and Holidays on Year Setting
        /// </summary>
        public void DeleteShiftHolidayYearSetting(int YearSettingId)
        {
            try
            {
                htable.Clear();
                htable.Add("@YearSettingId", YearSettingId);
                // Another call with the same single @YearSettingId key, aimed at a different
                // procedure; nothing in this class orders it against the delete above.
                objDataAccess.GetStoredProcCommand(htable,"Proc_TA_DeleteShiftHoliday_YrSettings");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Auto Insert Holiday in New Year Setting
        /// <summary>
        /// To Auto Insert Holiday based On New year settings created On the last year
        /// </summary>
        public void AutoInsertHoliday(int OldYearsettingId, int InsertedYearSettingsID)
        {
            try
            {
                htable.Clear();
                // The source and target year setting ids go under @OldYearSettingsID and
                // @NewYearSettingsID.
                htable.Add("@OldYearSettingsID", OldYearsettingId);
                htable.Add("@NewYearSettingsID", InsertedYearSettingsID);
                objDataAccess.GetStoredProcCommand(htable,"Proc_Ta_HolidayInsert_YearCreation");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Auto Insert Shift Allocation as per Last Year settings created On the last year
        /// </summary>
        public void AutoInsertShiftAllocation(string ToDate, int InsertedYearSettingsID, string UserGroupName, string ParentId, string LoggedInEmployeeId, string WeekOff)
        {
            try
            {
                htable.Clear();
                // ToDate is sent under the key @ToDat. ParentId and LoggedInEmployeeId go as
                // strings, and nothing is read back.
                htable.Add("@ToDat", ToDate);
                htable.Add("@InsertedYearSettingsID", InsertedYearSettingsID);
                htable.Add("@UserGroupName", UserGroupName);
                htable.Add("@ParentId", ParentId);
                htable.Add("@LoggedInEmployeeId", LoggedInEmployeeId);
                htable.Add("@WeekOff",WeekOff);
                objDataAccess.GetStoredProcCommand(htable,"Proc_Ta_Emp_ShiftAlloc_YearCreation");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
