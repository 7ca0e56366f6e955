/*
 * Runs the dashboard, calendar, sanction and leave-policy stored procedures and returns each
 * result as a DataSet. Every public method follows the same path: clear the shared htable, add
 * parameter-name keys with the caller's values, then hand the procedure name and the table to
 * objDataAccess.GetStoredProcCommand. All methods reuse that single Hashtable, so calls on one
 * Dashboard instance must run one at a time, or one call's parameters would mix into another's.
 * Values mostly pass through as strings; only GetIndividualEmployeeLeavePolicy parses its date
 * first.
 */
#region NameSpaces

using System;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Data.SqlClient;
using System.Collections;


using Cryptographys;



#endregion

/// <summary>
/// Dashboard and calendar data access
/// </summary>
/// 
public class Dashboard
{
    /// <summary>
    /// Created with each Dashboard and used by every method here to execute its procedure and build
    /// the returned DataSet.
    /// </summary>
    private DataAccessLayer.DataAccess objDataAccess = new DataAccessLayer.DataAccess();
    // Parameters passed to the stored procedures
    private Hashtable htable = new Hashtable();

    /// <summary>
    /// To get the Leave information accross the Organisation
    /// </summary>
    /// <param name="UserGroupName"></param>
    /// <param name="EmpID"></param>
    /// <returns></returns>
    public DataSet GetTheDashboardInformation(string strEmployeeId, string strFromDate, string strToDate, int Session, int ShiftId, int ParentID,string UserGroupName, string GradeLevel, string EmpID)
    {
        DataSet dsLeaveInformation = new DataSet();
        try
        {
            // Clearing first is required. Hashtable.Add throws ArgumentException on an existing
            // key, so without it a second call on the same instance would fail at its first Add,
            // and keys left by another method would be sent along.
            htable.Clear();
            htable.Add("@EmployeeCodeId", strEmployeeId);
            htable.Add("@FromDate", strFromDate);
            htable.Add("@ToDate", strToDate);
            // Session, ShiftId and ParentID are added as boxed ints, so they reach the data layer
            // as numbers rather than text.
            htable.Add("@Session", Session);
            htable.Add("@ShiftId", ShiftId);
            htable.Add("@ParentID", ParentID);
            htable.Add("@UserGroupName", UserGroupName);
            htable.Add("@GradeLevel", GradeLevel);
            // strEmployeeId and EmpID are separate inputs, sent as @EmployeeCodeId and @empID, so
            // the procedure receives both identifiers.
            htable.Add("@empID", EmpID);

            dsLeaveInformation = objDataAccess.GetStoredProcCommand("Proc_TA_GetDashboardInformation", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveInformation;
    }

/// <summary>
/// To get the Leave information accross the Organisation
/// </summary>
/// <param name="UserGroupName"></param>
/// <param name="EmpID"></param>
/// <returns></returns>
    public DataSet GetMyCalendarData(string UserGroupName, string EmpID)
    {
        DataSet dsLeaveInformation = new DataSet();
        try
        {
            htable.Clear();
            // Here EmpID is sent as @EmpAutoId, while the team and individual calendar methods
            // send it as @EmployeeID.
            htable.Add("@USERGROUPNAME", UserGroupName);
            htable.Add("@EmpAutoId", EmpID);
            dsLeaveInformation = objDataAccess.GetStoredProcCommand("Proc_TA_RptMyCalendar", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveInformation;
    }

    /// <summary>
    /// To get the leave policy of an individual employee
    /// </summary>
    /// <param name="shiftDate"></param>
    /// <param name="EmpID"></param>
    /// <param name="tag"></param>
    /// <returns></returns>
    public DataSet GetIndividualEmployeeLeavePolicy(string shiftDate, string EmpID, string tag)
    {
        DataSet dsLeaveInformation = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@tag", tag);
            // Convert.ToDateTime parses with the current culture before the call. Null becomes
            // DateTime.MinValue, and text it cannot parse throws FormatException, so the procedure
            // never runs.
            htable.Add("@ShiftDate", Convert.ToDateTime(shiftDate));
            htable.Add("@EmployeeID", EmpID);
            dsLeaveInformation = objDataAccess.GetStoredProcCommand("Proc_TA_GetEmployeeLeavepolicyID", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveInformation;
    }

    /// <summary>
    /// To Get MyCalendar Data For Team Report
    /// </summary>
    /// <param name="UserGroupName"></param>
    /// <param name="EmpID"></param>
    /// <returns></returns>
    /// 
    public DataSet GetMyCalendarDataTeam(string UserGroupName, string EmpID)
    {
        DataSet dsLeaveInformation = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@UserGroupName", UserGroupName);
            htable.Add("@EmployeeID", EmpID);
            dsLeaveInformation = objDataAccess.GetStoredProcCommand("Proc_TA_GetMyCalendarTeamData", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveInformation;
    }

    /// <summary>
    /// Returns the procedure's DataSet rather than a bool, so callers decide from its rows.
    /// </summary>
    public DataSet GetIsSanctionUser(string EmpID)
    {
        DataSet dsLeaveInformation = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@EmployeeID", EmpID);
            dsLeaveInformation = objDataAccess.GetStoredProcCommand("Proc_TA_GetSanctionUser", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveInformation;
    }

    /// <summary>
    /// Unlike GetIndividualEmployeeLeavePolicy, this method adds ShiftDate as the raw string, so
    /// any date parsing happens beyond this layer.
    /// </summary>
    public DataSet GetMyCalendarDataforIndividual(string ShiftDate, string EmpID)
    {
        DataSet dsLeaveInformation = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@ShiftDate", ShiftDate);
            htable.Add("@EmployeeID", EmpID);
            dsLeaveInformation = objDataAccess.GetStoredProcCommand("Proc_TA_GetMyCalendarData", htable);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveInformation;
    }

    /// <summary>
    /// To Get Information for Dashboard - Quavilor Code
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="fromdate"></param>
    /// <param name="todate"></param>
    /// <param name="employeeCardNo"></param>
    /// <param name="empid"></param>
    /// <param name="usergroup"></param>
    /// <returns></returns>
    public DataSet GetDashboardData_Quavilor(string flag, string fromdate, string todate,string employeeCardNo, string empid, string usergroup,int daily,int present,int weekly,int quarterly,int absent,int isExport,int selectedYear)
    {
        DataSet dsLeaveInformation = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@Flag", flag);
            htable.Add("@FromDate", fromdate);
            htable.Add("@ToDate", todate);
            htable.Add("@EmployeeCardNo", employeeCardNo);
            htable.Add("@empAutoID", empid);
            htable.Add("@UserGroupName", usergroup);
            // The option values and isExport are ints rather than bool, so callers pass numeric
            // values for each.
            htable.Add("@DailyChkbox", daily);
            htable.Add("@PresentChkbox", present);
            htable.Add("@Weekly", weekly);
            htable.Add("@Quarterly", quarterly);
            htable.Add("@absent", absent);
            htable.Add("@isExport", isExport);
            // selectedYear goes in as @Year alongside the date range, and both are sent whichever
            // option values are set.
            htable.Add("@Year", selectedYear);
            dsLeaveInformation = objDataAccess.GetStoredProcCommand("Proc_Ta_DashboardDeviation", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveInformation;
    }


    /// <summary>
    /// This overload shares only its name with the thirteen-argument one: it calls a different
    /// procedure with a single date and a fixed flag.
    /// </summary>
    public DataSet GetDashboardData_Quavilor(string fromdate)
    {
        DataSet dsLeaveInformation = new DataSet();
        try
        {
            htable.Clear();
            htable.Add("@Given_Fromdate", fromdate);
            // The flag is always "A" here, so this path cannot request any other mode of the
            // procedure.
            htable.Add("@flag", "A");
            dsLeaveInformation = objDataAccess.GetStoredProcCommand("Proc_TA_GetCurrentWeekOrQuarter_WorkHoursDetails", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsLeaveInformation;
    }

    



}
