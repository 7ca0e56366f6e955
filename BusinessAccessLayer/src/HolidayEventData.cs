/*
 * Wraps stored procedures for holiday records: insert and update, select, delete, duplicate and
 * overlap checks, global-holiday counts and reprocessing of attendance data after holiday changes.
 * Every method runs one procedure on `dbCon`, which the constructor may replace with a
 * `SqlDatabase` built from a decrypted connection string. Writes return nothing. Selects return a
 * `DataSet`, or in one case its first table. Most check methods return an `ExecuteScalar` result
 * cast to `int`. That result is stored in the shared `count` field, or `Result` for the
 * global-holiday counts, before it is returned. Dates travel as strings and reach the procedures
 * unchanged, except in the restore check, which reformats them.
 */
using System;
using System.Data;
using System.Data.Common;
using DataAccessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Cryptographys;
using System.Data.SqlClient;

public class HolidayEventData
{
    // Data Layer initilization
    Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");
    int count;
    /// <summary>
    /// Holds the return value of `HoildayCount` and `HoildayCountUpdate`, while `count` serves the
    /// other check methods.
    /// </summary>
    int Result;


    #region "Reset database properties using decrypted connection string"
    public HolidayEventData()
    {
        String strKeyValue = String.Empty;

        strKeyValue = Cryptography.GetDecryptedConnectionString();
        if (strKeyValue != String.Empty)
        {
            ResetDatabaseConnection(strKeyValue);
        }
    }
    public void ResetDatabaseConnection(String strDecryptedString)
    {
        DbProviderFactory dbProviderFactory = dbCon.DbProviderFactory;
        // From here on every method uses the new `SqlDatabase`. The method is public, so callers
        // can switch databases after construction too.
        dbCon = new SqlDatabase(strDecryptedString);
    }

    #endregion

    public void InsertHoliday(string Holiday_Type, string Holiday_FromDate, string Holiday_ToDate, string Holiday_Description, string YearSettings_Id, string Emp_Id, string LevelId)
    {

        try
        {

            // Nine positional values matched to the procedure's parameters by order. Mode 'I' goes
            // with ID 0, since a new holiday has no ID yet.
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_InsertHoliday",
                    new object[] { 'I', 0, Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description, YearSettings_Id, Emp_Id, LevelId });
            cmdSelect.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public DataSet SelectHolidayDetails(string UserGroupName, int YearsettingsId)
    {
        DataSet dataset = new DataSet();
        try
        {

            // Seven positional values: mode 'A', ID 0 and zeros in the fourth, sixth and seventh
            // slots, with the year-settings ID fifth.
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_SelectHoliday",
                            new object[] { 'A', 0, UserGroupName, 0, YearsettingsId, 0, 0 });
            cmdSelect.CommandTimeout = 0;
            dataset = dbCon.ExecuteDataSet(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dataset;
    }

    public DataSet SelectHolidayDetailsById(int Holiday_Id, string UserGroupName,int yearsettingsId)
    {
        DataSet dataset = new DataSet();
        try
        {

            // Same procedure and layout as `SelectHolidayDetails`, but mode 'P' carries the given
            // holiday ID.
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_SelectHoliday",
                            new object[] { 'P', Holiday_Id, UserGroupName, 0, yearsettingsId, 0, 0 });
            cmdSelect.CommandTimeout = 0;
            dataset = dbCon.ExecuteDataSet(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dataset;
    }

    public void UpdateHolidayDetails(int Holiday_Id, string Holiday_Type, string Holiday_FromDate, string Holiday_ToDate, string Holiday_Description, string YearSettings_Id, string Emp_Id, string LevelId)
    {
        try
        {

            // Uses the insert procedure with mode 'U' and the real ID. It differs from
            // `InsertHoliday` only in those first two values.
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_InsertHoliday",
                    new object[] { 'U', Holiday_Id, Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description, YearSettings_Id, Emp_Id, LevelId });
            cmdSelect.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteHolidayDetails(string Holiday_Id, string strType, int auditEmpId)
    {
        try
        {
            // Here the ID string comes first and the type second, the reverse of the entrance
            // delete call.
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_DeleteHoliday",
                    new object[] { Holiday_Id, strType, auditEmpId });
            cmdSelect.CommandTimeout = 0;
            dbCon.ExecuteNonQuery(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //Holiday--Insert

    public int checkHoliday(string HolidayType, string HolidayFromdate, string HolidayTodate, string HolidayDescription, int LevelId)
    {
        DataSet CheckCount = new DataSet();
        try
        {
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_CheckHolidays",
                                       new object[] { HolidayType, HolidayFromdate, HolidayTodate, HolidayDescription, LevelId });
            cmdSelect.CommandTimeout = 0;
            // `ExecuteScalar` returns the first column of the first row. The `(int)` unbox throws
            // if that value is null, `DBNull` or not an `int`.
            count = (int)dbCon.ExecuteScalar(cmdSelect);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public int checkHolidayTempWeekDay(string HolidayFromdate, string HolidayTodate)
    {
        DataSet CheckCount = new DataSet();
        try
        {
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_CheckHolidaysTempWeekDay",
                                       new object[] {HolidayFromdate, HolidayTodate });
            cmdSelect.CommandTimeout = 0;
            // Sends only the two date strings, in from/to order. The result is cast like the other
            // checks.
            count = (int)dbCon.ExecuteScalar(cmdSelect);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }


    public DataSet GetHolidayDetailsByHolidayID(int HolidayID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Passes the ID with no mode character, unlike the `Proc_TA_SelectHoliday` calls.
            ds = dbCon.ExecuteDataSet("Proc_TA_GetHolidayDetailsByHolidayID", new object[] { HolidayID });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }



    //Holiday--Update

    public int checkHolidayUp(int Holidayid, string HolidayType, string HolidayFromdate, string HolidayTodate, string HolidayDescription, int LevelId)
    {
        try
        {
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_CheckHolidaysUpdate",
                                       new object[] { Holidayid, HolidayType, HolidayFromdate, HolidayTodate, HolidayDescription, LevelId });
            cmdSelect.CommandTimeout = 0;
            // Adds the holiday ID as the first value so the procedure can tell the row being
            // updated apart from others.
            count = (int)dbCon.ExecuteScalar(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public int checkHolidayRestore(int Holidayid, string HolidayType, string HolidayFromdate, string HolidayTodate, string HolidayDescription)
    {
        try
        {
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_CheckHolidaysRestore",
                                       new object[] { Holidayid, HolidayType, DateTime.Parse(HolidayFromdate).ToShortDateString(), DateTime.Parse(HolidayTodate).ToShortDateString(), HolidayDescription });
            cmdSelect.CommandTimeout = 0;
            count = (int)dbCon.ExecuteScalar(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }


    //used to Count Global Holiday while adding New Global Holidays
    public int HoildayCount(string HTYPE)
    {
        try
        {
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_CheckGlobalHoliday",
                                       new object[] { HTYPE });
            cmdSelect.CommandTimeout = 0;
            // Stored in `Result` rather than `count`. The same null or non-int cast rule applies.
            Result = (int)dbCon.ExecuteScalar(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return Result;
    }

    //used to Count Global Holiday While update the Global Holiday
    public int HoildayCountUpdate(int HID, string HTYPE)
    {
        try
        {
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_CheckGlobalHolidayUpdate",
                                       new object[] { HID, HTYPE });
            cmdSelect.CommandTimeout = 0;
            // Sends the holiday ID before the type, so the procedure can leave that holiday out of
            // the count.
            Result = (int)dbCon.ExecuteScalar(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return Result;
    }


    //Query used to retrieve Global Holiday Having Max Days
    public DataSet MaxHoliday()
    {
        DataSet dataset = new DataSet();
        try
        {
            // Called with no parameter values; the whole result set is returned as is.
            dataset = dbCon.ExecuteDataSet("Proc_TA_CheckMaxHoliday");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dataset;
    }

    public DataTable CheckDateForHoliday(String strDate, String EmployeeCodeId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = dbCon.ExecuteDataSet("Proc_TA_CheckDateForHoliday", new object[] { strDate, EmployeeCodeId });
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Returns only the first table. If the procedure returns no result set, the indexer throws
        // instead of returning null.
        return ds.Tables[0];
    }

    public int GetRestrictedHolidayCount(int Holiday_Id)
    {
        DataSet CheckCount = new DataSet();
        try
        {
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_TA_GetRestrictedHolidayCount",
                                       new object[] { Holiday_Id });
            cmdSelect.CommandTimeout = 0;
            // Reads a single scalar for the given holiday ID and stores it in `count`.
            count = (int)dbCon.ExecuteScalar(cmdSelect);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }
    // This function is used to update the processed date flag in the Attendance_SystemInfo table
    //after change in the holiday
    public void UpdateProcessedDataFlag(string FromDate, string ToDate)
    {
        try
        {
            DbCommand cmdSelect = dbCon.GetStoredProcCommand(@"Proc_Ta_Reprocess_HolidayData",
                                       new object[] { FromDate, ToDate });
            cmdSelect.CommandTimeout = 0;
            // Runs without a timeout. The from/to strings reach the procedure as given, without
            // parsing.
            dbCon.ExecuteNonQuery(cmdSelect);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public DataSet CheckHolidays_GlobalDate(string fromDate, string toDate, string mode, int holidayId)
    {

        DataSet CheckCount = new DataSet();
        try
        {
            // Four positional values: both dates, a mode string and the holiday ID, passed
            // unchanged to the procedure.
            CheckCount = dbCon.ExecuteDataSet("Proc_TA_CheckHolidays_GlobalDate",
                                       new object[] { fromDate, toDate, mode, holidayId });
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return CheckCount;
    }
}
