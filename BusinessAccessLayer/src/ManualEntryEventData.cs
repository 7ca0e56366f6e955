/*
 * Manages manual time entries, on-duty entries, shift requisitions and their approvals in the
 * attendance database through stored procedures. Each instance starts with db_Con built from the
 * "DBConnection" configuration, and the constructor swaps it for a SqlDatabase when a decrypted
 * connection string is available, so all later calls use that connection. Most methods build a
 * command from a procedure name and positional values, lift the timeout, and run it for a DataSet,
 * a scalar or no result. The check methods reduce the reply to one number held in the shared count
 * field. Hashtable-based calls share htable and clear it before use, and errors are rethrown to
 * the caller.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Configuration;
using DataAccessLayer;


/// <summary>
/// Summary description for cls_ManualEntry
/// </summary>
public partial class ManualEntryEventData
{
    /// <summary>
    /// Field initializers run before the constructor body, so the configured "DBConnection"
    /// database exists even when no decrypted string is found.
    /// </summary>
    Microsoft.Practices.EnterpriseLibrary.Data.Database db_Con = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("DBConnection");
    
    /// <summary>
    /// A scratch parameter set reused by the Hashtable-based calls, each of which clears it before
    /// adding its '@'-named keys.
    /// </summary>
    private Hashtable htable = new Hashtable();
    /// <summary>
    /// In this class it is used only together with htable, for the calls that send '@'-named
    /// parameters instead of positional values.
    /// </summary>
    private DataAccess objDataAccess = new DataAccess();
    /// <summary>
    /// Holds the answer of the latest check call that assigns it. Those methods set it and then
    /// return it, so between calls it just keeps the last answer.
    /// </summary>
    int count;
	public ManualEntryEventData()
	{
        string strConnectionString = string.Empty;
        // An empty result leaves the configured database in place, and any other string replaces
        // it.
        strConnectionString = Cryptographys.Cryptography.GetDecryptedConnectionString();
        if (strConnectionString != string.Empty)
        {
            ResetDatabaseConnection(strConnectionString);
        }
	}
    /// <summary>
    /// Points db_Con at a new SqlDatabase for the given string, and every method called afterwards
    /// runs against it. Because it is public, a caller can also switch the connection after
    /// construction.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase sqldb = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
        db_Con = sqldb;
    }


   // Proc_TA_InsertManualTimeEntry
    public void InsertManualEntry(string EmployeeId, DateTime dtmManualEntryDate, string InDate, string InTime, string InPunchType, string OutDate,
        string OutTime, string OutPunchType, int InReaderId, int OutReaderId, string Reason, int RouteId, string Status,
        string TimeStamp, int UserId, string YearSettings_Id, int IsOnDuty, int IsImported)
    {
        try
        {
            // Eighteen values are matched by position to the procedure's parameters, so any change
            // to either list must keep the same order.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_InsertManualTimeEntry",
                EmployeeId, dtmManualEntryDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType, InReaderId, OutReaderId, Reason, RouteId,
                Status, TimeStamp, UserId, YearSettings_Id, IsOnDuty, IsImported);
            
            // A timeout of 0 lets the insert run with no ADO.NET time limit.
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public void InsertGeoAttendanceManualEntry(string EmployeeId, DateTime dtmManualEntryDate, string InDate, string InTime, string InPunchType, string OutDate,
       string OutTime, string OutPunchType, int InReaderId, int OutReaderId, string Reason, int RouteId, string Status,
       string TimeStamp, int UserId, string YearSettings_Id, int IsOnDuty, int IsImported, string Latvalue, string longvalue, string Clock_Address)
    {
        try
        {
            // Sends the same eighteen values as InsertManualEntry, then latitude, longitude and
            // clock address strings as the last three positions.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_InsertManualTimeEntryWithLocation",
                EmployeeId, dtmManualEntryDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType, InReaderId, OutReaderId, Reason, RouteId,
                Status, TimeStamp, UserId, YearSettings_Id, IsOnDuty, IsImported, Latvalue,longvalue,Clock_Address);
            
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void InsertManualEntryImport(string EmployeeId, DateTime dtmManualEntryDate, string InDate, string InTime, string InPunchType, string OutDate,
    string OutTime, string OutPunchType, int InReaderId, int OutReaderId, string Reason, int RouteId, string Status,
    string TimeStamp, int UserId, string YearSettings_Id, int IsOnDuty, int IsImport)
    {
        try
        {
            // Uses the same positional list as InsertManualEntry but sends it to the import
            // procedure.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_InsertManualTimeEntryImport",
                EmployeeId, dtmManualEntryDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType, InReaderId, OutReaderId, Reason, RouteId,
                Status, TimeStamp, UserId, YearSettings_Id, IsOnDuty, IsImport);
            
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void InsertOnDutyEntry(string EmployeeId, DateTime dtmManualEntryDate, string InDate, string InTime, string InPunchType, string OutDate,
        string OutTime, string OutPunchType, int InReaderId, int OutReaderId, string Reason, int RouteId, string Status,
        int UserId, string YearSettings_Id, int IsOnDuty, string ShiftID, string ShiftDate,int intOndutyID)
    {
        try
        {
            // Unlike the manual inserts, this list has no TimeStamp and adds ShiftID, ShiftDate
            // and intOndutyID after IsOnDuty.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_InsertOnDutyEntry",
                EmployeeId, dtmManualEntryDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType, InReaderId, OutReaderId, Reason, RouteId,
                Status, UserId, YearSettings_Id, IsOnDuty, ShiftID, 
                ShiftDate,
                intOndutyID
                );
            
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet InsertOnDutyEntryForTable(string type, int Onduty_ID, string Onduty_EmployeeID, DateTime Onduty_EntryDate, int Onduty_Type,
        int IncludeWeekOff, string Onduty_FromDate, string Onduty_FromTime, string Onduty_ToDate, string Onduty_ToTime,
        string Onduty_Reason, string Onduty_Status, int Emp_Id, string From_Session, string To_Session)
    {
        DataSet ds = new DataSet();
        try
        {
            // The type value goes to the procedure's first parameter ahead of the on-duty fields,
            // and the resulting DataSet is returned as is.
            ds = db_Con.ExecuteDataSet("Proc_TA_InsertOnDutyEntryForTable",
            type, Onduty_ID, Onduty_EmployeeID, Onduty_EntryDate, Onduty_Type, IncludeWeekOff,
                Onduty_FromDate, Onduty_FromTime, Onduty_ToDate, Onduty_ToTime, Onduty_Reason,
                Onduty_Status, Emp_Id, From_Session, To_Session);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }



    public void InsertManualEntry_Group(DateTime dtmManualEntryDate, string InDate, string InTime, string InPunchType, string OutDate,
        string OutTime, string OutPunchType, int InReaderId, int OutReaderId, string Reason, int RouteId, 
        string TimeStamp, int UserId, string YearSettings_Id, string XMLData)
    {
        try
        {
            // No EmployeeId is passed here; the employees travel inside XMLData, which is the last
            // positional value.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_InsertManualTimeEntry_Group",
                dtmManualEntryDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType, InReaderId, OutReaderId, Reason, RouteId, 
                TimeStamp, UserId, YearSettings_Id, XMLData);
            
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteManualTimeEntry(long ManualTimeEntryId, long UserId)
    {
        try
        {
            // Sends the entry id together with the acting user, with no time limit on the command.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteManualTimeEntry",
                ManualTimeEntryId, UserId);
            
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteOndutyEntry(long OndutyEntryId, long UserId)
    {
        try
        {
            // Works like DeleteManualTimeEntry but calls the on-duty delete procedure, again with
            // the acting user as the second value.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteOndutyEntry",
                OndutyEntryId, UserId);
            
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataTable SelectEmployeeShiftDateDetails(string Empcode,string ShiftDate)
    {
        DataSet ds = new DataSet();
        try
        {
            // The shift date goes first and the employee code second, the reverse of this method's
            // own parameter order, to match the procedure's positions.
            ds = db_Con.ExecuteDataSet("Proc_Ta_GetEmployeeShiftDateDetails", ShiftDate, Empcode);
        }

        catch (Exception ex)
        {
            throw ex;
        }

        // Returns only the first result table, so a reply with no table makes this index throw.
        return ds.Tables[0];
    }

    public void DeleteManualTimeEntryForOndutyID(long OndutyID)
    {
        try
        {
            // Deletes by on-duty id, not by manual entry id.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteManualTimeEntryForOndutyID",
                OndutyID);
            
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectEmpName(int EmpID, string Empcode, string UserGroupName, string GradeLevel, string level, int ParentId,string isFrom)
    {
        DataSet ds = new DataSet();
        try
        {
            // isFrom is passed as the last value, and the reply is returned untouched.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectEmpName",
            EmpID, Empcode, UserGroupName, GradeLevel, level,ParentId,isFrom);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public int CheckManualEntry(string EmpCode, string ManualInDate, string ManualInTime, string ManualOutDate, string ManualOutTime)
    {
        DataSet ds = new DataSet();
        try
        {
            // Unlike most of the checks, this one guards against both a missing table and zero
            // rows, and sets 0 in either case.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckManualEntry", EmpCode, ManualInDate, ManualInTime, ManualOutDate, ManualOutTime);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt16 throws OverflowException for a value outside -32768..32767
                    // and InvalidCastException for a database NULL.
                    count = Convert.ToInt16(ds.Tables[0].Rows[0]["ManualEntry"]);
                }
                else
                {
                    count = 0;
                }
            }
            else 
            {
                count = 0;
            }
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return count;
    }

    public int CheckManualODEntry(string EmpCode, string ManualInDate, string ManualInTime, string ManualOutDate, string ManualOutTime)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckManualODEntry", EmpCode, ManualInDate, ManualInTime, ManualOutDate, ManualOutTime);
            // count is reset to 0 before the read, so an empty result reports 0 and not a value
            // left over from an earlier check.
            count = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                    count = Convert.ToInt16(ds.Tables[0].Rows[0]["ManualEntry"]);
            }
        }
        
        catch (Exception ex)
        {
            throw ex;
        }

        return count;
    }

    //Proc_TA_CheckManualODEntryForODUpdate
    public int CheckManualODEntryForUpdation(long OD_ID, string EmpCode, string FromDate, string FromTime, string ToDate, string ToTime)
    {
        DataSet ds = new DataSet();
        try
        {
            // OD_ID is sent ahead of the employee and range values, and the answer is read the
            // same way as in CheckManualODEntry.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckManualODEntryForODUpdate", OD_ID,EmpCode, FromDate, FromTime, ToDate, ToTime);
            count = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                count = Convert.ToInt16(ds.Tables[0].Rows[0]["ManualEntry"]);
            }
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return count;
    }

    

    public DataSet CheckManualEntry_Group(string ManualInDate, string ManualInTime, string ManualOutDate, string ManualOutTime ,string XMLData)
    {
        DataSet ds = new DataSet();
        try
        {
            // The group form returns the whole DataSet rather than a single count, so the caller
            // reads the result tables itself.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckManualEntry_Group", ManualInDate, ManualInTime, ManualOutDate, ManualOutTime,XMLData);
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }

    //Proc_TA_CheckPermissionForManualEntry
    public int CheckPermissionForManualEntry(string EmpCode, string ManualInDate, string ManualInTime, string ManualOutDate, string ManualOutTime)
    {
        DataSet ds = new DataSet();
        try
        {
            // Reads the ManualEntry column in the same way as the other single checks, but through
            // the permission procedure.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckPermissionForManualEntry", EmpCode, ManualInDate, ManualInTime, ManualOutDate, ManualOutTime);
            count = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                count = Convert.ToInt16(ds.Tables[0].Rows[0]["ManualEntry"]);
            }
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return count;
    }

   


    //Proc_TA_CheckPermissionForManualEntry_OD
    public int CheckPermissionForOnDuty(string EmpCode, string ManualInDate, string ManualInTime, string ManualOutDate, string ManualOutTime)
    {
        DataSet ds = new DataSet();
        try
        {
            // Applies the same reading rule as CheckPermissionForManualEntry, against the on-duty
            // permission procedure.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckPermissionForManualEntry_OD", EmpCode, ManualInDate, ManualInTime, ManualOutDate, ManualOutTime);
            count = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                count = Convert.ToInt16(ds.Tables[0].Rows[0]["ManualEntry"]);
            }
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return count;
    }

    public DataTable CheckLeaveForOnDuty(string strDate, string EmployeeCodeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // The date goes first and the employee code second, and the first result table is
            // returned for the caller to test.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckLeaveForOnDuty", strDate, EmployeeCodeId);
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return ds.Tables[0];
    }

    public DataTable CheckHolidayForOnDuty(string strDate)
    {
        DataSet ds = new DataSet();
        try
        {
            // Only a date is sent, so the result does not depend on any employee.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckHolidayForOnDuty", strDate);
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return ds.Tables[0];
    }


    public DataSet CheckPermissionForManualEntry_Group(string ManualInDate, string ManualInTime, string ManualOutDate, string ManualOutTime, string XMLData)
    {
        DataSet ds = new DataSet();
        try
        {
            // Like CheckManualEntry_Group, this returns the full DataSet for the group carried in
            // XMLData.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckPermissionForManualEntry_Group", ManualInDate, ManualInTime, ManualOutDate, ManualOutTime, XMLData);
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }
    //Proc_TA_CheckManualEntryUpdate
    public int CheckManualEntryUpdate(int MID, string EmpCode, string ManualInDate, string ManualInTime, string ManualOutDate, string ManualOutTime)
    {
        DataSet ds = new DataSet();
        try
        {
            // MID leads the list, and the reply is reduced to the first row's ManualEntry value,
            // or 0 when there are no rows.
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckManualEntryUpdate",MID, EmpCode, ManualInDate, ManualInTime, ManualOutDate, ManualOutTime);
            count = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                count = Convert.ToInt16(ds.Tables[0].Rows[0]["ManualEntry"]);
            }
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return count;
    }

    public int CheckManualODEntryUpdate(int MID, string EmpCode, string ManualInDate, string ManualInTime, string ManualOutDate, string ManualOutTime)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckManualODEntryUpdate", MID, EmpCode, ManualInDate, ManualInTime, ManualOutDate, ManualOutTime);
            count = 0;
            // Tests the table count before the row count, so a reply with no result set gives 0
            // here instead of an exception.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                count = Convert.ToInt16(ds.Tables[0].Rows[0]["ManualEntry"]);
            }
        }

        catch (Exception ex)
        {
            throw ex;
        }

        return count;
    }

    //Proc_TA_SelectManualEntry
    public DataSet SelectManualEntry(string EmpFirstName, string EmpCodeId, string StartDate, string EndDate, string strSwipeCard,
        string UserGroupName, string UserLevels, string GradeLevel, int ParentID, string Type,int LoginEmployeeAutoId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Without the "01/01/1900" start marker both dates are converted, and with it both are
            // passed as given.
            if (StartDate != "01/01/1900")
            {
                cls_Common objcom = new cls_Common();
                string strShortDate = Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
                StartDate = objcom.DateConvertion(strShortDate, StartDate);
                // For an open-ended search, when only the end date carries the marker, today's
                // date replaces it before conversion.
                if (EndDate == "01/01/1900")
                {
                    DateTime Date = System.DateTime.Now;
                    // Round-tripping through ToShortDateString drops the time of day, so a call at
                    // 15:40 gives midnight of the same day.
                    Date = Convert.ToDateTime(Date.ToShortDateString());
                    // Formats today with the session's "MDateFormat" pattern so DateConvertion can
                    // read it back with the same format. A missing session value makes the
                    // ToString call on it throw.
                    EndDate = Date.ToString("" + HttpContext.Current.Session["MDateFormat"].ToString() + "");
                    EndDate = objcom.DateConvertion(strShortDate, EndDate);
                }
                else
                {
                    EndDate = objcom.DateConvertion(strShortDate, EndDate);
                }
            }
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectManualEntry",
            EmpFirstName, EmpCodeId, StartDate, EndDate, strSwipeCard, UserGroupName, UserLevels, GradeLevel, ParentID, Type,LoginEmployeeAutoId);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    //Proc_TA_GetManualEntryById
    public DataSet SelectManualEntryById(long MID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Returns the whole reply for one manual entry id. SelectManualODEntryById and
            // SelectODEntryById do the same with their own procedures.
            ds = db_Con.ExecuteDataSet("Proc_TA_GetManualEntryById", MID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectManualODEntryById(long MID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_GetManualODEntryById", MID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    public DataSet SelectODEntryById(long ODID)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_GetODEntryById", ODID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    //Proc_TA_UpdateManualTimeEntry
    public void UpdateManualEntry(int MID, string EmployeeId, string ManualEntryDate, string InDate, string InTime, string InPunchType, string OutDate,
        string OutTime, string OutPunchType, int InReaderId, int OutReaderId, string Reason, string TimeStamp, int UserId)
    {
        try
        {
            // Unlike the insert, ManualEntryDate is a string here, and no route, status, year
            // settings or flag values are sent.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_UpdateManualTimeEntry",
                MID, EmployeeId, ManualEntryDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType, InReaderId, OutReaderId, Reason, TimeStamp, UserId);
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    //Proc_TA_ReprocessEmpData

    public void ReprocessEmployeeData(DateTime FromDate, DateTime ToDate, string EmployeeCodeId)
    {
        try
        {
            // The dates are DateTime values here, so no session-format conversion takes place
            // before the call.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_ReprocessEmpData",
                FromDate, ToDate, EmployeeCodeId);
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //Proc_TA_DeleteManualEntry
    public void DeleteManualEntry(int MID)
    {
        try
        {
            // Sends a one-character mode flag with a single id and an empty list.
            // DeleteManualEntries calls the same procedure with a different flag, id 0 and a list
            // string.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteManualEntry",
                'I', MID, "");
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //Proc_TA_DeleteManualEntry
    public void DeleteManualEntries(string ManualEntryIDs)
    {
        // The command is built outside the try, so a failure while building it propagates
        // directly. No timeout is set, so the provider's default applies.
        System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_DeleteManualEntry",
                'C', 0, ManualEntryIDs);
        try
        {
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    //Proc_TA_CheckProcessedManualEntryId
        public int CheckProcessedManualEntry(int ManualEntryId)
    {
        DataSet ds = new DataSet();
        // This local variable hides the count field, so this check leaves the shared value
        // unchanged.
        int count=0;
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_CheckProcessedManualEntryId", ManualEntryId);
            // Each condition guards the next one: a missing DataSet, table or row, a NULL, or an
            // empty string all leave 0. Otherwise int.Parse must succeed on the text, so "3" gives
            // 3.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0
                && ds.Tables[0].Rows[0]["Count"] != System.DBNull.Value
                && ds.Tables[0].Rows[0]["Count"].ToString() != string.Empty)
            {
                count = int.Parse(ds.Tables[0].Rows[0]["Count"].ToString());
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }
    //Proc_TA_SelectEmployeesBasedOnRoutes
        public DataSet SelectEmployeesBasedOnRoutes(int intRouteId, string strDate, int LoginEmployeeId, string Parameter)
    {
        DataSet ds = new DataSet();
        try
        {
            // The route id, date, login employee and Parameter string are passed in that order,
            // and the reply is returned untouched.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectEmployeesBasedOnRoutes", intRouteId, strDate, LoginEmployeeId, Parameter);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    //Proc_TA_SelectMaxPayrollClosureDate
        public string SelectMaxPayrollClosureDate()
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectMaxPayrollClosureDate");

            // The table index is reached only when ds is not null. A NULL closure date falls
            // through to the empty string returned below.
            if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["MonthClosure_EndDate"] != System.DBNull.Value)
            {
                return ds.Tables[0].Rows[0]["MonthClosure_EndDate"].ToString();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

        // An empty string means no closure date was found, so callers must test for it before
        // parsing.
        return "";
    }

        public DataTable ShiftRequisitionApprovalGet(int EmpID, string LevelId, string Status, string EmployeeId, string EmployeeName, int EmployeeCategory, int EmployeeType, string From_Date, string To_Date, string UserGroupName, int ParentID)
        {
            DataSet ds = new DataSet(); ;
            try
            {
                // Cleared first because the shared Hashtable may still hold keys from an earlier
                // call, and Add would throw on a duplicate key.
                htable.Clear();
                htable.Add("@Empid", EmpID);
                htable.Add("@levelID", LevelId);
                htable.Add("@Status", Status);
                htable.Add("@Employee_Code_Id", EmployeeId);
                htable.Add("@EmployeeName", EmployeeName);
                htable.Add("@CategoryId", EmployeeCategory);
                htable.Add("@TypeId", EmployeeType);
                // From_Date and To_Date go to the requisition date parameters as plain strings.
                htable.Add("@RequisitionDate", From_Date);
                htable.Add("@RequisitionToDate", To_Date);
                htable.Add("@UserGroupName", UserGroupName);
                htable.Add("@parentLevelId", ParentID);

                ds = objDataAccess.ExecuteDataSet("Proc_TA_ShiftRequisitionApproval", htable);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Only the first result table is returned.
            return ds.Tables[0];
        }

        public void UpdateShiftRequisitionApprovalgri(string ShiftRequisition_Id, string Status, string MonthDate, int Tag)
        {
            htable.Clear();
            htable.Add("@ShiftRequisitionID", ShiftRequisition_Id);
            htable.Add("@Status", Status);
            htable.Add("@MonthDate", MonthDate);
            htable.Add("@Tag", Tag);
         
          
            // The command is created with no values, and the loop below adds each Hashtable entry
            // as a named input parameter.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_ShiftRequisitionApprovalUpdate");
            foreach (DictionaryEntry entry in htable)
            {
                // int values become Int32 parameters and every other value becomes a String.
                // Hashtable enumeration order is not insertion order, which works here because
                // SqlClient binds stored procedure parameters by name.
                db_Con.AddInParameter(dbcmd, entry.Key.ToString(), entry.Value is int ? DbType.Int32 : DbType.String, entry.Value);
            }
            try 
            {
                db_Con.ExecuteNonQuery(dbcmd);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        
        }

        public void UpdateShiftRequisitionApprovalgrid(int ShiftRequisition_Id , string Status, string MonthDate, int Tag)
        {
            // Calls the same procedure as UpdateShiftRequisitionApprovalgri, but by position, in
            // the order id, month date, tag, status, which differs from this method's own
            // parameter order.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_ShiftRequisitionApprovalUpdate",
                ShiftRequisition_Id, MonthDate, Tag, Status);
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }

        public DataTable GetManualEntrySanctionDetailsForSuperAdmin(int EmpID, string LevelId, string Status, string EmployeeId, string EmployeeName,int EmployeeCategory,int EmployeeType, string From_Date, string To_Date, string strSwipeCard, string UserGroupName, int ParentID)
        {
            DataSet ds = new DataSet();
            try
            {
                // A fixed 0 sits between To_Date and strSwipeCard, so callers cannot set that
                // procedure parameter. The first result table is returned.
                System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_GetManualEntrySanctionDetailsForSuperAdmin",
                    EmpID, LevelId, Status, EmployeeId, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, 0, strSwipeCard, UserGroupName, ParentID);
                dbcmd.CommandTimeout = 0;
                ds = db_Con.ExecuteDataSet(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds.Tables[0];
        }
        public DataTable GetOnDutyEntrySanctionDetailsForSuperAdmin(string LevelId, string Status, string EmployeeId, string EmployeeName, int EmployeeCategory, int EmployeeType, string From_Date, string To_Date, string strSwipeCard, string UserGroupName, int ParentID)
        {
            DataSet ds = new DataSet();
            try
            {
                // No employee id is sent, only the level and filters, with the same fixed 0 after
                // the date range.
                System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_GetOnDutyEntrySanctionDetailsForSuperAdmin",
                    LevelId, Status, EmployeeId, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, 0, strSwipeCard, UserGroupName, ParentID);
                dbcmd.CommandTimeout = 0;
                ds = db_Con.ExecuteDataSet(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds.Tables[0];
        }
        public DataTable GetOnDutyEntrySanctionForSuperAdmin(int Employee_Id, string LevelId, string Status, string EmployeeId, string EmployeeName,
            int EmployeeCategory, int EmployeeType, string From_Date, string To_Date, string strSwipeCard, string UserGroupName, int ParentID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Same layout as the manual-entry super-admin lookup, with Employee_Id first, then
                // calls the on-duty procedure.
                System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_GetOnDutyEntrySanctionForSuperAdmin",
                    Employee_Id, LevelId, Status, EmployeeId, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, 0, strSwipeCard, UserGroupName, ParentID);
                dbcmd.CommandTimeout = 0;
                ds = db_Con.ExecuteDataSet(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds.Tables[0];
        }
        public DataTable GetOnDutySanctionForUser(int Employee_Id, string LevelId, string Status, string EmployeeId, string EmployeeName, int EmployeeCategory, int EmployeeType, string From_Date, string To_Date, string strSwipeCard, string UserGroupName,int ParentId)
        {
            DataSet ds = new DataSet();
            try
            {
                // Runs the user-level on-duty procedure with the same positional layout, including
                // the fixed 0 after To_Date.
                System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_GetOnDutyEntrySanctionForUser",
                    Employee_Id, LevelId, Status, EmployeeId, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, 0, strSwipeCard, UserGroupName,ParentId);
                dbcmd.CommandTimeout = 0;
                ds = db_Con.ExecuteDataSet(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds.Tables[0];
        }
        public DataTable GetOnDutySanctionDetails(int Employee_Id, string LevelId, string Status, string EmployeeId, string EmployeeName, int EmployeeCategory, int EmployeeType, string From_Date, string To_Date, string strSwipeCard, string UserGroupName, int ParentId)
        {
            DataSet ds = new DataSet();
            try
            {
                // Uses the same layout again, this time for the on-duty sanction details
                // procedure.
                System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_GetOnDutyEntrySanctionDetails",
                    Employee_Id, LevelId, Status, EmployeeId, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, 0, strSwipeCard, UserGroupName, ParentId);
                dbcmd.CommandTimeout = 0;
                ds = db_Con.ExecuteDataSet(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds.Tables[0];
        }



        public DataTable GetManualEntrySanctionDetails(int Employee_Id, string LevelId, string Status, string EmployeeId, string EmployeeName, int EmployeeCategory, int EmployeeType, DateTime From_Date, DateTime To_Date, string strSwipeCard, string UserGroupName, int ParentId)
        {
            DataSet ds = new DataSet();
            try
            {
                // From_Date and To_Date are DateTime values here, unlike the string dates in the
                // on-duty sanction lookups.
                System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_GetManualTimeEntrySanctionDetails",
                    Employee_Id, LevelId, Status, EmployeeId, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, 0, strSwipeCard, UserGroupName, ParentId);
                dbcmd.CommandTimeout = 0;
                ds = db_Con.ExecuteDataSet(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds.Tables[0];
        }

        public int UpdateManualTimeEntrySanction(int ManualTimeEntry_Id, string Status, string Remarks, int auEmpId)
        {
            int i = 0;
            // The command is built outside the try block, so an error while building it propagates
            // directly.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_UpdateManualEntryApplicationSanction",
                    ManualTimeEntry_Id, Status, Remarks, auEmpId);
            try
            {
                // The procedure must return a scalar that unboxes to int, so a NULL or empty reply
                // makes this cast throw.
                i = (int)db_Con.ExecuteScalar(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return i;

        }

        public void UpdateOndutyEntrySanction_Approvel(int ODID, string Status, string Remarks, int auEmpId)
        {
            // There is no try block, so any database error propagates to the caller as is.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_OndutyApplicationApproved",
                    ODID,Status, Remarks, auEmpId);
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
             
        }
        public DataSet UpdateManualTimeEntrySanction_Group(string Status, string Remarks, int auEmpId, string XMLData)
        {
            DataSet ds = new DataSet();
            // XMLData carries the group of entries, and the returned DataSet is whatever the
            // procedure selects.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_UpdateManualEntryApplicationSanction_Group",
                    Status, Remarks, auEmpId,XMLData);
            try
            {
                dbcmd.CommandTimeout = 0;
                
                ds=db_Con.ExecuteDataSet(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }


        public DataSet UpdateODEntrySanction_Group(string Status, string Remarks, int auEmpId, string XMLData)
        {
            DataSet ds = new DataSet();
            // Follows the same flow as the manual-entry group sanction, but calls the on-duty
            // group procedure.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_UpdateODEntryApplicationSanction_Group_SA",
                    Status, Remarks, auEmpId, XMLData);
            try
            {
                dbcmd.CommandTimeout = 0;

                ds = db_Con.ExecuteDataSet(dbcmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

}
