/*
 * Runs shift-allocation, overtime, geo-fencing, reprocessing and import work by calling stored
 * procedures. Each method hands its arguments to the procedure and either returns the DataSet (or
 * scalar) it produces or runs it for its side effects. The constructor builds db_Con from the
 * "DBConnection" configuration entry, then replaces it with a SqlDatabase on a decrypted
 * connection string when one is returned. Every later call on the instance uses whichever handle
 * is current. Most calls pass values by position, so each argument list has to follow the
 * procedure's parameter order. Two calls instead go through DataAccess with a Hashtable of
 * parameters.
 */
#region Using Directives
using System;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Cryptographys;
using DataAccessLayer;
using System.Configuration.Assemblies;
#endregion


/// <summary>
/// Holds one database handle per instance. Constructing the object or calling
/// ResetDatabaseConnection are the only points where that handle is chosen or changed.
/// </summary>
public class ShiftAllocationEvendata
{
    /// <summary>
    /// Field initializers run before the constructor body, so this handle is always built first.
    /// The "DBConnection" configuration entry must therefore exist even when a decrypted string
    /// later replaces it.
    /// </summary>
    Database db_Con = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Parameter table reused across calls on this instance. Only AuditTrailUpdate fills it, and it
    /// clears it first because Hashtable.Add throws when a key is already present.
    /// </summary>
    Hashtable htable = new Hashtable();
    public  ShiftAllocationEvendata()
    {
        string connectionstring = string.Empty;
        // Plain connection string obtained through the Cryptography helper. It is only used to
        // rebuild db_Con.
        connectionstring = Cryptography.GetDecryptedConnectionString();

        // An empty result leaves db_Con as created from configuration. Any other result swaps the
        // handle before any method can run.
        if (connectionstring != string.Empty)
        {
            this.ResetDatabaseConnection(connectionstring);
        }
    }
    /// <summary>
    /// Replaces db_Con with a SQL Server database built from the given connection string. Every
    /// method called afterwards on this instance uses the new handle, and the previous one is no
    /// longer referenced by this object.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        DbProviderFactory factory = db_Con.DbProviderFactory;
         db_Con=new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
    }
    #region Procedure Execution Methods

    #region "Select Methods"
    
    /// <summary>
    /// Method to select for Employee Information
    /// </summary>
    /// <returns>DataSet</returns>
    public DataSet SelectEmployee(int EmpAutoID, string LevelId, string UserGroupName, string GradeLevel, int ParentId)
    {
        //  Variable Declaration
        DataSet selectEmployee = new DataSet();
        // Enterprise Library matches the five values against the procedure's discovered parameters
        // by position. Swapping two arguments here silently feeds them to the wrong parameters.
        try
        {
            //  Get select results
            selectEmployee = db_Con.ExecuteDataSet("Proc_TA_SelectEmployee", EmpAutoID, LevelId, UserGroupName, GradeLevel, ParentId);
        }
        catch (Exception ex)
        {
            // The exception is thrown on to the caller, so a failed query never yields the empty
            // DataSet created above.
            throw ex;
        }

        // Returns the procedure's result sets as the DataSet's tables, in the order the procedure
        // produces them.
        return selectEmployee;

    }


    /// <summary>
    /// Ten positional values. ParentId comes before EmployeeId and EmployeeName here, and the shift
    /// category and type ints follow them, matching this procedure's parameter order.
    /// </summary>
    public DataSet SelectEmployeeforpopup(int EmpID, string LevelId, string UserGroupName, string GradeLevel, int ParentId, string EmployeeId, string EmployeeName, int EmpCategoryShift, int EmpTypeShift, string isFrom)
    {
        //  Variable Declaration
        DataSet selectEmployeeforpopup = new DataSet();
        try
        {
            //  Get select results

            selectEmployeeforpopup = db_Con.ExecuteDataSet("Proc_TA_SelectEmployeeForPopup", EmpID, LevelId, UserGroupName, GradeLevel, ParentId, EmployeeId, EmployeeName, EmpCategoryShift, EmpTypeShift, isFrom);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return selectEmployeeforpopup;

    }

    /// <summary>
    /// Unlike SelectEmployeeforpopup, EmployeeID is passed before ParentId, and a Religion filter
    /// ends the list. Each method follows its own procedure's order, so the two argument lists
    /// cannot be swapped.
    /// </summary>
    public DataSet SelectEmployeeForShiftAlloc(int EmpID, string LevelId, string UserGroupName, string GradeLevel, string EmployeeID, int ParentId, string EmployeeName, int EmployeeCategory, int EmployeeType, int Religion)
    {
        //  Variable Declaration
        DataSet selectEmployeeForShiftAlloc = new DataSet();
        try
        {
            //  Get select results
            selectEmployeeForShiftAlloc = db_Con.ExecuteDataSet("Proc_TA_SelectEmployeeForShiftAlloc", EmpID, LevelId, UserGroupName, GradeLevel, EmployeeID, ParentId, EmployeeName, EmployeeCategory, EmployeeType, Religion);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return selectEmployeeForShiftAlloc;
    }

    /// <summary>
    /// Method to update overtime details
    /// </summary>
    public void UpdateOTHours(string Type, int OTMins, string UpOTHours, string OTHours, int UpOTHrs, int Process_Rec_ID)
    {
        try
        {
            // Builds the command first instead of passing the procedure name to ExecuteNonQuery,
            // so its timeout can be changed before it runs.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_UpdateOTHours", Type, OTMins, UpOTHours, OTHours, UpOTHrs, Process_Rec_ID);
            // A CommandTimeout of 0 makes ADO.NET wait without limit, so the caller is blocked
            // until the server finishes the update.
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        
    }

    /// <summary>
    /// Single-value lookup by employee id. It runs with the default command timeout because
    /// ExecuteDataSet with a procedure name offers no way to change it.
    /// </summary>
    public DataSet GetEmployee(int EmpID)
    {
        //  Variable Declaration
        DataSet dsEmployee = new DataSet();

        //  Get employee details
        try
        {
            dsEmployee = db_Con.ExecuteDataSet("Proc_TA_GetEmpforShift", EmpID);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsEmployee;
    }
    
    public DataSet GetEmployeeUsingCode(string EmployeeCode, string UserGroupName, int empAutoID)
    {
        DataSet dsEmployee = new DataSet();

        //  Get employee details
        try
        {
            // The code, user group and employee id are passed in signature order. The result is
            // returned unchanged for the caller to inspect.
            dsEmployee = db_Con.ExecuteDataSet("Proc_TA_SelectEmployeeCode", EmployeeCode, UserGroupName, empAutoID);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsEmployee;
    }

    public DataSet SelectGeoFencing()
    {
        DataSet dsGeoFence = new DataSet();
        
        try
        {
            // Takes no parameters, so the procedure's own logic decides which allocation rows come
            // back.
            dsGeoFence = db_Con.ExecuteDataSet("Proc_TA_GeoFencingAllocationSelect");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        
        return dsGeoFence;
    }

    /// <summary>
    /// Despite the Select prefix, this runs the insert procedure and returns whatever result set it
    /// produces. The htable parameter hides the field of the same name, so the shared field is not
    /// touched here.
    /// </summary>
    public DataSet SelectGeoFencingInsert(Hashtable htable)
    {
        DataAccess dac = new DataAccess();
        DataSet dsSelectGeoFence = new DataSet();

        try
        {
            // Goes through a new DataAccess object rather than db_Con, passing the caller's
            // Hashtable unchanged. Parameter names and values come entirely from that table.
            dsSelectGeoFence = dac.GetStoredProcCommand("Proc_TA_GeoFencingAllocationInsert", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsSelectGeoFence;
    }

    public DataSet SelectGeoFencingGrid(string EmployeeName,DateTime FromDate,DateTime ToDate,string EmployeeCode)
    {
        DataSet dsGeoFence = new DataSet();

        try
        {
            // The name, date range and code are passed positionally, with both DateTime values
            // sent as they are.
            dsGeoFence = db_Con.ExecuteDataSet("Proc_TA_GeoFencingAllocationGridSelect", EmployeeName, FromDate, ToDate, EmployeeCode);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsGeoFence;
    }

    public void InsertEmpDetails(int EmpID, string EmployeeId, string EmpName, int loginEmployeeId)
    {        
        try
        {
            // Adds one employee row tied to the logged-in user. Like every write here, it runs
            // with no timeout.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_InsertEmpName", EmpID, EmployeeId, EmpName, loginEmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteEmpDetails(int EmpId, int loginEmployeeId)
    {
        try
        {
            // Shares Proc_TA_DeleteEmpName with DeleteEmpShiftDetails. The 'I' flag plus a real
            // EmpId selects the single-employee branch.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_DeleteEmpName", 'I', EmpId, loginEmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void DeleteEmpShiftDetails(int loginEmployeeId)
    {
        try
        {
            // Same procedure with the 'A' flag and EmpId fixed at 0. Only the login id is
            // supplied, so this call is not limited to one employee.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_DeleteEmpName", 'A', 0, loginEmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet DeleteEmpFromTempTable(string xmlData,int loginEmployeeId)
    {
        DataSet dsEmp = new DataSet();

        try
        {
            // The employee list travels as one XML string alongside the login id. The procedure's
            // result is returned as a DataSet.
            dsEmp = db_Con.ExecuteDataSet("Proc_TA_DeleteEmployeesFromTempTable", xmlData, loginEmployeeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmp;
    }

    public string GetCommaSeparatedValues(string xmlData)
    {
        string returnValue = string.Empty;
        try
        {
            // ExecuteScalar returns the first column of the first row. The direct string cast
            // means no row gives null rather than string.Empty, and a database NULL throws
            // InvalidCastException.
            returnValue = (string)db_Con.ExecuteScalar("Proc_TA_GetCommaSeparatedValues", xmlData);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return returnValue;
    }

    public void InsertShiftAllocationindi(int loginEmployeeId)
    {        
        try
        {
            // Only the login id is passed, so the procedure works from rows already stored against
            // that user rather than from values supplied here.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftShiftInsert", loginEmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectEmployeeDetails(int loginEmployeeId)
    {
        DataSet dsEmployee = new DataSet();

        try
        {
            // Reads back the rows held for the logged-in user, keyed only by that id.
            dsEmployee = db_Con.ExecuteDataSet("Proc_TA_SelectDetails", loginEmployeeId); 
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmployee;
    }

    
    public DataSet SelectShiftRequisitionGridView(string Month,int CompanyID)
    {
        DataSet dsGrid = new DataSet();

        try
        {            
            // Month is passed as a string, not a number or date, followed by the company id.
            dsGrid = db_Con.ExecuteDataSet("Proc_TA_SelectDetailsForShiftRequisitionAddonGrid", Month, CompanyID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGrid;
    }

    public DataSet SelectShiftRequisitionMonth()
    {
        DataSet dsGrid = new DataSet();

        try
        {
            // Parameterless lookup whose result set is returned as is.
            dsGrid = db_Con.ExecuteDataSet("Proc_TA_SelectShiftRequisitionMonth");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGrid;
    }
    
    public DataSet SelectShiftRequisitionParentID(int LoginID)
    {
         DataSet dsGrid = new DataSet();

        try
        {
            // Despite the method name, this runs the company-id lookup procedure for the given
            // login id.
            dsGrid = db_Con.ExecuteDataSet( "Proc_TA_GetEmployeeCompanyID", LoginID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGrid;
    }

    public DataSet SelectShiftRequisitionGridViewDll(int CompanyID)
    {
        DataSet dsGrid = new DataSet();

        try
        {
            // Returns the shift short-name list for one company.
            dsGrid = db_Con.ExecuteDataSet("Proc_TA_SelectShiftShortNameGet", CompanyID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGrid;
    }

    public DataSet SelectShiftRequisitionGridLoad(int CompanyID,string EmployeeCodeID )
    {
        DataSet dsGrid = new DataSet();

        try
        {
            // Filters by company and by the employee code id string, passed in that order.
            dsGrid = db_Con.ExecuteDataSet("Proc_TA_ShiftRequisitionSelectGrid", CompanyID, EmployeeCodeID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGrid;
    }

    public DataSet SelectShiftPattern_ShiftAllocDetails(int PatternID)
    {
        DataSet dsGrid = new DataSet();

        try
        {
            // Takes a single pattern id and returns the procedure's result sets.
            dsGrid = db_Con.ExecuteDataSet("Proc_TA_SelectShiftPattern_ShiftAllocation", PatternID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsGrid;
    }

    public int CheckShiftAllocation(int EmpId, int Year, int Month)
    {
        DataSet dsSelect = new DataSet();

        try
        {
            // Only the row count of the first table is used. For example, three rows returned
            // gives 3 and none gives 0.
            dsSelect = db_Con.ExecuteDataSet("Proc_TA_CheckShiftAllocation", EmpId, Year, Month);  
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // If the procedure returns no result set at all, indexing Tables[0] throws instead of
        // returning 0.
        return dsSelect.Tables[0].Rows.Count;

    }

    public int CheckTempShiftAllocation(int EmpId, int Year, int Month)
    {
        DataSet dsSelect = new DataSet();

        try
        {
            // Same counting rule as CheckShiftAllocation, but against the temporary-allocation
            // procedure.
            dsSelect = db_Con.ExecuteDataSet("Proc_TA_CheckTempShiftAllocation", EmpId, Year, Month);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsSelect.Tables[0].Rows.Count;

    }

    public void InsertShiftAllocation(int Year, int Month, int UserId, string EntryDate, string DateShift, string XMLdata)
    {
        try
        {
            // The year, month, user, entry date and shift-date string are scalars, while the
            // per-employee data arrives as one XML string in the last position.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_InsertShiftAllocation", Year, Month, UserId, EntryDate, DateShift, XMLdata);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void InsertTempShiftAllocation(int EmpId, int Year, int Month, int UserId, string EntryDate, string DateShift)
    {
        try
        {
            // Single-employee form: EmpId comes first and no XML is passed.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_InsertTemporaryShiftAllocation", EmpId, Year, Month, UserId, EntryDate, DateShift);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void InsertTempShiftAllocation_Bulk(int Year, int Month, int UserId, string EntryDate, string DateShift, string XMLdata)
    {
        try
        {
            // Bulk form of the temporary insert. EmpId is dropped and the employees travel in
            // XMLdata, which sits last as in InsertShiftAllocation.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_InsertTemporaryShiftAllocation_Bulk", Year, Month, UserId, EntryDate, DateShift, XMLdata);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
  
    public void UpdateShiftAllocation(string Query)
    {
        try
        {
            // The single string is handed to the procedure as its only parameter. What it contains
            // is decided by the caller and the procedure.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_UpdateShiftAllocation", Query);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void UpdateShiftAddLocation(int locationId, DateTime Shiftdate, int userId)
    {
        try
        {
            // Arguments go in the order Shiftdate, userId, locationId, not the method's signature
            // order. This positional list must keep the procedure's order.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ProInsertShiftLocation", Shiftdate, userId, locationId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectShiftroaster()
    { 
         //  Variable Declaration
        DataSet dSetShiftType = new DataSet();

        //  Get select results
        try
        {
            // Procedure without parameters. The result is returned with the default command
            // timeout.
            dSetShiftType = db_Con.ExecuteDataSet("Temp_ShiftRoaster");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType;
    }

    public DataSet Shiftpattern(int Id)
    { 
         DataSet dSetShiftType = new DataSet();

        //  Get select results
        try
        {
            // Passes the given id as the procedure's only parameter.
            dSetShiftType = db_Con.ExecuteDataSet("Temp_ShiftPatternId", Id);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType;
    }

    public DataSet UpdateShift(string ColName, int EmpId, int year, int month)
    { 
         DataSet dSet = new DataSet();

        //  Get select results
        try
        {
            // Although named Update, this reads results through ExecuteDataSet, so it runs under
            // the default command timeout rather than the unlimited one used by the write methods.
            dSet = db_Con.ExecuteDataSet("Proc_TA_UpdateShift", ColName, EmpId, year, month);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSet;
    }

    public void Update_ShiftAllocation(string ColName, int year, int month, string employeeAutoID)
    {
        try
        {
            // The column name, period and employee auto id string are passed positionally, with no
            // timeout.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_Update_ShiftAllocation", ColName, year, month, employeeAutoID);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void ShiftReAllocation(string ColName, int year, int month, string employeeAutoID,string XMLData)
    {
        try
        {
            // Same leading values as Update_ShiftAllocation, plus an XML string in the last
            // position.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftReAllocation", ColName, year, month, employeeAutoID, XMLData);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void UpdateClockProcess(int EmployeeId, DateTime dtmStartDate, DateTime dtmToDate)
    {
        try
        {
            // Covers one employee over an inclusive pair of DateTime bounds supplied by the
            // caller.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_UpdateClockProcess", EmployeeId, dtmStartDate, dtmToDate);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectOverLappedEmployee(int ShiftId, int LoggedInEmployeeId, string XMLData)
    {
        //  Variable Declaration
        DataSet dSetShiftType = new DataSet();

        //  Get select results
        try
        {
            // The shift id, logged-in user and XML list go in that order. The returned rows are
            // what the caller inspects for overlaps.
            dSetShiftType = db_Con.ExecuteDataSet("Proc_TA_CheckShiftOverLapping_ForShiftReallocation",ShiftId, LoggedInEmployeeId, XMLData);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType;
    }

    public DataSet SelectPermanentShiftForDate(DateTime dtFromDate, string EmployeeId)
    {
        DataSet dSetShiftType = new DataSet();

        try
        {
            // Permanent-shift lookup for a single date and an employee id string.
            dSetShiftType = db_Con.ExecuteDataSet("Proc_TA_SelectPermanentShiftForDate", dtFromDate, EmployeeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType;
    }

    public DataSet SelectTemporaryShiftForDate(DateTime dtFromDate, string EmployeeId)
    {
        DataSet dSetShiftType = new DataSet();

        try
        {
            // Temporary counterpart of SelectPermanentShiftForDate, with the same argument order.
            dSetShiftType = db_Con.ExecuteDataSet("Proc_TA_SelectTemporaryShiftForDate", dtFromDate,EmployeeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType;
    }

    public DataSet SelectPermanentTemporaryShiftDates(DateTime dtFromDate, DateTime dtToDate, string EmployeeId)
    {
        DataSet dSetShiftType = new DataSet();

        try
        {
            // Takes a from and to DateTime plus the employee id string, in that order. The same
            // triple is used by the two methods that follow.
            dSetShiftType = db_Con.ExecuteDataSet("Proc_TA_SelectPermanentAndTemporaryShiftFromAndToDate",dtFromDate,dtToDate,EmployeeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType;
    }
    
    public DataSet SelectTemporarayShiftAllocationForDates(DateTime dtFromDate, DateTime dtToDate, string EmployeeId)
    {
        DataSet dSetShiftType = new DataSet();

        try
        {
            // Temporary-allocation query over the given date range.
            dSetShiftType = db_Con.ExecuteDataSet("Proc_TA_SelectTemporarayShiftAllocationForDates",dtFromDate,dtToDate,EmployeeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType;
    }

    public DataSet SelectPermanentShiftAllocationForDates(DateTime dtFromDate, DateTime dtToDate, string EmployeeId)
    {
        DataSet dSetShiftType = new DataSet();

        try
        {
            // Permanent-allocation query over the given date range.
            dSetShiftType = db_Con.ExecuteDataSet("Proc_TA_SelectPermanentShiftAllocationForDates",dtFromDate,dtToDate,EmployeeId); 
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType;
    }

    public DataSet SelectShiftPatternForShiftAllocation( int companyId)
    { 
         DataSet dSetShiftType = new DataSet();

        //  Get select results
        try
        {
            // Patterns are filtered by company id only.
            dSetShiftType = db_Con.ExecuteDataSet("Proc_TA_SelectShiftPatternForShiftAllocation", companyId); 
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType; 
    }
    
    
    public DataSet SelectShiftRoasterForShiftAllocation(int companyId)
    { 
        DataSet dSetShiftType = new DataSet();

        //  Get select results
        try
        {
            // Rosters are filtered by company id only.
            dSetShiftType = db_Con.ExecuteDataSet("Proc_TA_SelectShiftRosterForShiftAllocation", companyId);   
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dSetShiftType; 
    }
 
    

    #endregion


    #region "Update Methods"
    public void ShiftAllocationReprocess(DateTime FromDate, DateTime ToDate, string EmployeeId)
    {
        try
        {
            // Reprocesses the range for the given employee id string, with no time limit on the
            // command.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftAllocationReprocess", FromDate, ToDate, EmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void AuditTrailUpdate(DateTime FromDate, DateTime ToDate, int EmployeeID)
    {
        try
        {
            //  Call procedure
            DataAccess dac = new DataAccess();  
            // Clearing first lets this shared table be reused: a second call would otherwise throw
            // on the duplicate "@FromDate" key.
            htable.Clear();
            htable.Add("@FromDate", FromDate);
            htable.Add("@ToDate", ToDate);
            htable.Add("@EmployeeID", EmployeeID);
            // Note the argument order: the Hashtable comes first and the procedure name second,
            // the reverse of the overload used in SelectGeoFencingInsert. No result is read back.
            dac.GetStoredProcCommand(htable, "Proc_TA_DataReprocessInsertforAudit");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void ShiftAllocationReprocess_ProcessedData(DateTime FromDate, DateTime ToDate, string LoginEmployeeId)
    {
        try
        {
            // One of four reprocess steps that share the same range and login id. Each runs as its
            // own command, so a failure in one does not undo the steps already run.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftAllocReprocess_ProcessedData", FromDate, ToDate, LoginEmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public void ShiftAllocationReprocess_ClockDetails(DateTime FromDate, DateTime ToDate, string LoginEmployeeId)
    {
        try
        {
            // Clock-details step, with the same arguments and unlimited timeout as the
            // processed-data step.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftAllocReprocess_ClockDetails", FromDate, ToDate, LoginEmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }



    public void ShiftAllocationReprocess_ManualEntry(DateTime FromDate, DateTime ToDate, string LoginEmployeeId)
    {
        try
        {
            // Manual-entry step, with the same arguments.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftAllocReprocess_ManualEntry", FromDate, ToDate, LoginEmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }



    public void ShiftAllocationReprocess_RawData(DateTime FromDate, DateTime ToDate, string LoginEmployeeId)
    {
        try
        {
            // Raw-data step, with the same arguments.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftAllocReprocess_RawData", FromDate, ToDate, LoginEmployeeId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void ShiftReAllocation_Reprocess_ProcessedData(DateTime FromDate, DateTime ToDate,  string XMLData, int PreviousShiftId)
    {
        try
        {
            // Reallocation variant. The XML list replaces the login id, and only this step also
            // receives the previous shift id.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftReAlloc_Reprocess_ProcessedData", FromDate, ToDate, XMLData, PreviousShiftId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void ShiftReAllocation_Reprocess_ClockDetails(DateTime FromDate, DateTime ToDate,  string XMLData)
    {
        try
        {
            // Same range and XML as the processed-data reallocation step, without the previous
            // shift id.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftReAlloc_Reprocess_ClockDetails", FromDate, ToDate, XMLData);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void ShiftReAllocation_Reprocess_ManualEntry(DateTime FromDate, DateTime ToDate, string XMLData)
    {
        try
        {
            // Manual-entry reallocation step.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftReAlloc_Reprocess_ManualEntry", FromDate, ToDate, XMLData);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void ShiftReAllocation_Reprocess_RawData(DateTime FromDate, DateTime ToDate, string XMLData)
    {
        try
        {
            // Raw-data reallocation step.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftReAlloc_Reprocess_RawData", FromDate, ToDate, XMLData);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public DataSet CheckLeaveAndPermissionWhileDeleteEmpShift(string EmployeeId, string FromDate, string ToDate,string Func)
    {
        DataSet dsEmployee = new DataSet();
        try
        {
            // Dates travel as strings here, not DateTime. Func is passed last and its meaning is
            // left to the procedure.
            dsEmployee = db_Con.ExecuteDataSet("Proc_TA_CheckLeaveAndPermissionWhileDeleteEmpShift", EmployeeId, FromDate, ToDate, Func);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmployee;
    }

    #endregion

    #region "Import"

    public DataSet EmployeeShiftAllcationImport(string ShiftData, string WeekOff,bool SkipValid)
    {
        DataSet dsEmployee = new DataSet();
        
        try
        {
            // Built as a command so the timeout can be lifted before LoadDataSet fills the
            // DataSet. SkipValid is passed as a boolean parameter.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftAllcation_Import", ShiftData, WeekOff,SkipValid);
            cmdReprocess.CommandTimeout = 0;
            // The first result set is loaded into a table named "Table", so callers can read it by
            // that name as well as by index.
            db_Con.LoadDataSet(cmdReprocess, dsEmployee, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmployee;
    }

    public DataSet EmployeeShiftAllcationImport_Quavilor(string ShiftData)
    {
        DataSet dsEmployee = new DataSet();

        try
        {
            // Single-argument import with the same unlimited timeout and "Table" naming as
            // EmployeeShiftAllcationImport.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_ShiftAllcation_Import_Quavilor", ShiftData);
            cmdReprocess.CommandTimeout = 0;
            db_Con.LoadDataSet(cmdReprocess, dsEmployee, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmployee;
    }

    public DataSet ImportAutoShiftDetails(string ShiftData, int EmpId,string usergroup)
    {
        DataSet dsImport = new DataSet();

        try
        {
            // Auto-shift import taking the data string, the employee id and the user group. It is
            // loaded the same way as the other imports.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_AutoShiftConfiguration_Import", ShiftData, EmpId, usergroup);
            cmdReprocess.CommandTimeout = 0;
            db_Con.LoadDataSet(cmdReprocess, dsImport, "Table");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsImport;
    }

    #endregion


    public DataSet EmployeeInformation(string EmployeeCodeId)
    {
        //  Variable Declaration
        DataSet dsEmployee = new DataSet();

        try
        {
            // Looks up by the employee code id string and returns the procedure's rows.
            dsEmployee = db_Con.ExecuteDataSet("Proc_TA_GetEmployeeAutoId", EmployeeCodeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmployee;
    }

    public DataSet ReprocessEmployeeData(DateTime FromDate, DateTime ToDate, string EmployeeCodeId)
    {
        //  Variable Declaration
        DataSet dsEmployee = new DataSet();

        try
        {
            // Unlike the void reprocess methods, this returns a DataSet and runs under the default
            // timeout.
            dsEmployee = db_Con.ExecuteDataSet("Proc_TA_ReprocessEmpData", FromDate, ToDate, EmployeeCodeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmployee;
    }

    public void InsertNearestShiftDetails(int empid,DateTime shftDate,int shiftID)
    {
        try
        {
            // Records one shift id against one employee and date.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_InsertNearingShiftDetails", empid, shftDate, shiftID);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    
    }


    public void InsertAutoShiftDetails(int EmployeeId, int shiftID1, int shiftID2, int shiftID3, int shiftID4, int shiftID5, int UserId, string NSENDTime, int companyId)
    {
        try
        {
            // Five shift ids are passed in slots one to five, followed by the user, the end-time
            // string and the company id.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_InsertAutoShiftDetails", EmployeeId, shiftID1, shiftID2, shiftID3, shiftID4, shiftID5, UserId, NSENDTime, companyId);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    public void UpdateOvertimeHours(int intOTHrs, int intWOFOTHrs, int intHDOTFrs, string OTHours, string WOFOTHours, string HDOTHours, int intUpOTHrs, int intUpWOFOTHrs, int intUpHDOTFrs, string UpOTHours, string UpWOFOTHours, string UpHDOTHours, long Pro_RecordID, string Employee_code_id, string Date, int Modified_Spec_NormOTMins1, int Modified_Spec_NormOTMins2, int Modified_Spec_OffOTMins1, int Modified_Spec_OffOTMins2, int Modified_Spec_HolOTMins1, int Modified_Spec_HolOTMins2, string Modified_Spec_NormOTHrs1, string Modified_Spec_NormOTHrs2, string Modified_Spec_OffOTHrs1, string Modified_Spec_OffOTHrs2, string Modified_Spec_HolOTHrs1, string Modified_Spec_HolOTHrs2, double uploadedEmpid, string updatedExpiryDate)
    {
        try
        {
            // Twenty-nine positional values. Every one must stay in the procedure's parameter
            // order, including Pro_RecordID as a long and uploadedEmpid as a double.
            DbCommand cmdReprocess = db_Con.GetStoredProcCommand("Proc_TA_UpdateOvertimeHours", intOTHrs, intWOFOTHrs, intHDOTFrs, OTHours, WOFOTHours, HDOTHours, intUpOTHrs, intUpWOFOTHrs, intUpHDOTFrs, UpOTHours, UpWOFOTHours, UpHDOTHours, Pro_RecordID, Employee_code_id, Date, Modified_Spec_NormOTMins1, Modified_Spec_NormOTMins2, Modified_Spec_OffOTMins1, Modified_Spec_OffOTMins2, Modified_Spec_HolOTMins1, Modified_Spec_HolOTMins2, Modified_Spec_NormOTHrs1, Modified_Spec_NormOTHrs2, Modified_Spec_OffOTHrs1, Modified_Spec_OffOTHrs2, Modified_Spec_HolOTHrs1, Modified_Spec_HolOTHrs2, uploadedEmpid, updatedExpiryDate);
            cmdReprocess.CommandTimeout = 0;
            db_Con.ExecuteNonQuery(cmdReprocess);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    public DataSet GetCompanyDetailsUsingEmpCodeForShiftSettings(string EmployeeCode)
    {
        //  Variable Declaration
        DataSet dsEmployee = new DataSet();

        //  Get employee details
        try
        {
            // Returns company details for the given employee code.
            dsEmployee = db_Con.ExecuteDataSet("Proc_TA_GetCompanyDetailsUsingEmpCode", EmployeeCode); 
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return dsEmployee;
    }

    #endregion
}
