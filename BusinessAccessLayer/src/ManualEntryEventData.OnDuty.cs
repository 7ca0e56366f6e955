/*
 * Reads and writes on-duty records in the attendance database by calling stored procedures and
 * returning their DataSets or tables. The search methods first convert the caller's start and end
 * dates with cls_Common.DateConvertion, using the format kept in the session under "MDateFormat".
 * They then pass every filter by position to the procedure through the db_Con field. Two lookups
 * instead fill the shared htable and run it through objDataAccess, so each clears it first.
 * Long-running lookups set CommandTimeout to 0, which in ADO.NET lets the command wait with no
 * limit, and every failure is rethrown to the caller.
 */
using System;
using System.Data;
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
/// Summary description for ManualEntryEventData
/// </summary>
public partial class ManualEntryEventData
{


    /// <summary>
    /// Returns the on-duty entries that match the name, code, date, card, group, level and grade
    /// filters, as returned by Proc_TA_SelectManualEntryOnDuty.
    /// </summary>
    public DataSet SelectManualEntryOnDuty(string EmpFirstName, string EmpCodeId, string StartDate, string EndDate, string strSwipeCard,
        string UserGroupName, string UserLevels, string GradeLevel, string EmpAutoId,int ParentID)
    {
        DataSet ds = new DataSet();
        try
        {
            // When StartDate equals "01/01/1900", neither date is converted and both strings reach
            // the procedure as given. Otherwise EndDate is converted too, so it must use the same
            // session format as StartDate.
            if (StartDate != "01/01/1900")
            {
                cls_Common objcom = new cls_Common();
                // Convert.ToString turns a missing session value into an empty string instead of
                // throwing, so DateConvertion then gets an empty format. Reading the session needs
                // a live HttpContext.
                string strShortDate = Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
                StartDate = objcom.DateConvertion(strShortDate, StartDate);
                EndDate = objcom.DateConvertion(strShortDate, EndDate);
            }
            // This Enterprise Library overload matches the values to the procedure's parameters by
            // position, so the argument order must follow the procedure's parameter list.
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectManualEntryOnDuty",
            EmpFirstName, EmpCodeId, StartDate, EndDate, strSwipeCard, UserGroupName, UserLevels, GradeLevel, EmpAutoId,ParentID);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    /// <summary>
    /// Filters and date handling are the same as in SelectManualEntryOnDuty, but
    /// Proc_TA_SelectManualEntryOnDutyForTable runs instead, so the returned shape is whatever that
    /// procedure yields.
    /// </summary>
    public DataSet SelectManualEntryOnDutyForTable(string EmpFirstName, string EmpCodeId, string StartDate, string EndDate, string strSwipeCard,
        string UserGroupName, string UserLevels, string GradeLevel, string EmpAutoId, int ParentID)
    {
        DataSet ds = new DataSet();
        try
        {
            if (StartDate != "01/01/1900")
            {
                cls_Common objcom = new cls_Common();
                string strShortDate = Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
                StartDate = objcom.DateConvertion(strShortDate, StartDate);
                EndDate = objcom.DateConvertion(strShortDate, EndDate);
            }
            ds = db_Con.ExecuteDataSet("Proc_TA_SelectManualEntryOnDutyForTable",
            EmpFirstName, EmpCodeId, StartDate, EndDate, strSwipeCard, UserGroupName, UserLevels, GradeLevel, EmpAutoId, ParentID);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectManualEntryOnDutyByID(string EmployeeCodeId, string EmpFirstName, string EmpCodeId, string StartDate, string EndDate,
        string strSwipeCard, string UserGroupName, string UserLevels, string GradeLevel, string EmpAutoId, int ParentID)
    {
        DataSet ds = new DataSet();
        try
        {

            if (StartDate != "01/01/1900")
            {
                cls_Common objcom = new cls_Common();
                string strShortDate = Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
                StartDate = objcom.DateConvertion(strShortDate, StartDate);
                EndDate = objcom.DateConvertion(strShortDate, EndDate);
            }
            // The command is built before it runs so its timeout can be lifted. EmployeeCodeId
            // goes ahead of the shared filters, one place earlier than in the list-style searches.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_SelectManualEntryOnDutyByID",
            EmployeeCodeId, EmpFirstName, EmpCodeId, StartDate, EndDate, strSwipeCard, UserGroupName, UserLevels, GradeLevel, EmpAutoId, ParentID);
            // A timeout of 0 removes the ADO.NET command limit, so a slow search waits instead of
            // failing after the default interval.
            dbcmd.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    /// <summary>
    /// Works the same way as SelectManualEntryOnDutyByID and differs only in calling
    /// Proc_TA_SelectOnDutyEntryByID.
    /// </summary>
    public DataSet SelectOnDutyEntryByID(string EmployeeCodeId, string EmpFirstName, string EmpCodeId, string StartDate, string EndDate,
      string strSwipeCard, string UserGroupName, string UserLevels, string GradeLevel, string EmpAutoId, int ParentID)
    {
        DataSet ds = new DataSet();
        try
        {

            if (StartDate != "01/01/1900")
            {
                cls_Common objcom = new cls_Common();
                string strShortDate = Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
                StartDate = objcom.DateConvertion(strShortDate, StartDate);
                EndDate = objcom.DateConvertion(strShortDate, EndDate);
            }
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_SelectOnDutyEntryByID",
            EmployeeCodeId, EmpFirstName, EmpCodeId, StartDate, EndDate, strSwipeCard, UserGroupName, UserLevels, GradeLevel, EmpAutoId, ParentID);
            dbcmd.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    //Proc_TA_UpdateOnDutyApplicationConversation
    public void UpdateOnDutyApplicationConversation(long ODApplicationId, string status, string remarks, int empAutoId)
    {
        try
        {
            // Writes a status and remarks from empAutoId onto the conversation of one on-duty
            // application. Nothing is returned, so a failure shows only as an exception.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_UpdateOnDutyApplicationConversation",
                ODApplicationId, status, remarks, empAutoId);
            dbcmd.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }




public DataSet GetOndutyConversation(long ODApplicationId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Fetches the conversation rows stored for one on-duty application, which
            // UpdateOnDutyApplicationConversation writes.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_GetOnDutyConversation",ODApplicationId);
            dbcmd.CommandTimeout = 0;
          ds =  db_Con.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


   

   ///////Group insert
    public DataSet SelectEmployeeForGroupManual(string year, string month, string date, int shiftid)
    {
        DataSet ds = new DataSet();
        try
        {
            // htable is an instance field shared with other methods, and Hashtable.Add throws on a
            // key that already exists, so the table must be emptied before each fill.
            htable.Clear();
            htable.Add("@year", year);
            htable.Add("@month", month);
            htable.Add("@date", date);
            htable.Add("@shiftid", shiftid);
            ds = objDataAccess.ExecuteDataSet("Proc_TA_SelectEmployeeForGroupManual", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet SelectEmployeesByIds(string EmployeeIds)
    {
        DataSet ds = new DataSet();
        try
        {
            htable.Clear();
            // All the ids travel as one string under a single parameter, so the list format inside
            // it is agreed between the caller and the procedure.
            htable.Add("@Employee_Id", EmployeeIds);
           
            ds = objDataAccess.ExecuteDataSet("Proc_TA_SelectEmployeesByIds", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    //Proc_TA_GetEmployeeAutoIdForImport

    public DataSet getEmployeeAutoIdForImport(string EmployeeCodeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // No timeout is set here, so the provider's default command timeout applies.
            ds = db_Con.ExecuteDataSet("Proc_TA_GetEmployeeAutoIdForImport", EmployeeCodeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    //Proc_TA_SelectShiftIdForOnDuty
    
    public DataSet SelectShiftIdforOnduty(string Employeecode, string year, string month, string date)
    {
        DataSet ds = new DataSet();
        try
        {
            // Year, month and date go as separate strings after the employee code.
            // SelectShiftforOndutyEmployee sends the same four values to a different procedure.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_SelectShiftIdForOnDuty",
            Employeecode, year, month, date);
            dbcmd.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    //Proc_TA_SelectShiftIdForSelectedEmployee
    public DataSet SelectShiftforOndutyEmployee(string Employeecode, string year, string month, string date)
    {
        DataSet ds = new DataSet();
        try
        {
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_TA_SelectShiftIdForSelectedEmployee",
            Employeecode, year, month, date);
            dbcmd.CommandTimeout = 0;
            ds = db_Con.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }
    //Proc_Ta_GetParentLevelidUsingEmpid
    public int GettingParentLevelidUsingEmpAutoID(int EmpAutoID)
    {
        int value = 0;
        try
        {
            // The procedure's first column of the first row is the answer. If it yields no value
            // or a database NULL, the method returns 0.
            System.Data.Common.DbCommand dbcmd = db_Con.GetStoredProcCommand("Proc_Ta_GetParentLevelidUsingEmpid", EmpAutoID);
            dbcmd.CommandTimeout = 0;
            object result = db_Con.ExecuteScalar(dbcmd);
            // The unboxing cast needs the scalar to be a boxed int, so a bigint or decimal value
            // would raise InvalidCastException.
            if (result != null && result != DBNull.Value)
                value = (int)result;
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return value;

    }


    //Proc_TA_ImportOndutyData
    public DataTable ImportOndutyData(string ONDUTYDATA, string procName,string loginEmpID,string userGroup)
    {
        DataSet ds = new DataSet();
        try
        {
            System.Data.Common.DbCommand dbcmd;
            // Only Proc_TA_ImportOndutyData gets the login employee and user group as extra
            // values. Any other procedure the caller names receives just the data string.
            if (procName == "Proc_TA_ImportOndutyData")
            {
                dbcmd = db_Con.GetStoredProcCommand(procName, ONDUTYDATA, loginEmpID, userGroup);
            }
            else
            {
                dbcmd = db_Con.GetStoredProcCommand(procName, ONDUTYDATA);
            }
            dbcmd.CommandTimeout = 0;
            // LoadDataSet fills the first result under the name "Table", and ds.Tables[0] below
            // returns that table.
            db_Con.LoadDataSet(dbcmd, ds, "Table");


        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds.Tables[0];
    }

    //Proc_TA_ValidateOndutyForImport

    public int CheckManualODEntry(string EmpCode, int shiftID,string date)
    {
        DataSet ds = new DataSet();
        try
        {
            // The result comes from the ManualEntry column of the first row and stays 0 when there
            // are no rows. The value must fit a 16-bit integer for Convert.ToInt16. count is the
            // instance field, so the result stays on the object until the next check overwrites
            // it.
            ds = db_Con.ExecuteDataSet("Proc_TA_ValidateOndutyForImport", EmpCode,shiftID,date);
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

    /// <summary>
    /// This single-argument overload always calls Proc_TA_ImportOndutyData with the data alone. The
    /// four-argument overload also adds the login employee and user group for that same procedure.
    /// </summary>
    public DataTable ImportOndutyData(string ondutyData)
    {
        DataSet ds = new DataSet();
        try
        {
            System.Data.Common.DbCommand dbcmd;

            dbcmd = db_Con.GetStoredProcCommand("Proc_TA_ImportOndutyData", ondutyData);
            
            dbcmd.CommandTimeout = 0;
            db_Con.LoadDataSet(dbcmd, ds, "Table");


        }
        catch (Exception ex)
        {
            throw ex;
        }
        if (ds == null)
            return null;

        return ds.Tables[0];
    }
}
