/*
 * Wraps SQL Server stored procedures for the employee master and its related records, with one
 * method per call. The related records are children, spouse, leave policies, yearly and monthly
 * leave closure, login tracking, documents and lookup lists. One further method runs a direct
 * OleDb update against a separately supplied database. Every other method goes either through the
 * shared Enterprise Library Database field db or, for the two methods that take a Hashtable,
 * through the DataAccess helper. The constructor may replace db with a SqlDatabase built from a
 * decrypted connection string before any call runs. Values are matched to procedure parameters by
 * position, several procedures are shared by more than one method through a leading mode
 * character, and failures are rethrown except in LoadLeaveType and FillLeaveTypesforEmployee,
 * which return null.
 */
using Cryptographys;
using DataAccessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

public class EmployeeEventData
{
    #region Declaration
    /// <summary>
    /// Created from the configuration entry named DBConnection. Field initializers run before the
    /// constructor body, so this instance always exists, even when the constructor then replaces
    /// it.
    /// </summary>
    Database db = DatabaseFactory.CreateDatabase("DBConnection");
    /// <summary>
    /// Used only by GetReportingToWhatsAppIds and the Hashtable overload of
    /// InsertUpdateMyProfileDetails. The DataSet it returns is handed back unchanged.
    /// </summary>
    DataAccess objDataAccess = new DataAccess();
    #endregion
    /// <summary>
    /// When the decrypted connection string is non-empty, db is rebound to it, so every later call
    /// on this instance targets that database. An empty result keeps the database from the
    /// DBConnection entry.
    /// </summary>
    public EmployeeEventData()
    {
        string strQuery = string.Empty;
        strQuery = Cryptography.GetDecryptedConnectionString();
        if (strQuery != string.Empty)
        {
            ResetDatabaseConnection(strQuery);
        }
    }

    #region ConnetionString
    /// <summary>
    /// Replaces db with a new SqlDatabase over the given connection string. Every method builds its
    /// command from db at call time, so all calls made after this one use the new connection. The
    /// method is public, so a caller can switch databases at any point in the object's life.
    /// </summary>
    public void ResetDatabaseConnection(string strDecryptedString)
    {
        var factory = db.DbProviderFactory;
        this.db = new SqlDatabase(strDecryptedString);
    }
    #endregion

    #region InsertAndUpdateEmployeeDetailsForBioAdmin

    /// <summary>
    /// Sets one caller-named column to NULL in rows whose swipe-card column equals nUserId. It
    /// opens its own OleDb connection from strBioAdminConnection and does not use db. The table and
    /// column names become part of the statement text; only the compared value is sent as a
    /// parameter.
    /// </summary>
    public void BioAdminUpdate(string strBioAdminConnection, string strTableName, string strRDBMS_MDBFlag, string strSwipeCardFieldName, string nUserId)
    {
        OleDbConnection cnnDetails = new OleDbConnection(strBioAdminConnection);

        try
        {
            string strQuery = "Update " + strTableName + " set " + strRDBMS_MDBFlag + " =null where " + strSwipeCardFieldName + " = ?";
            cnnDetails.Open();
            OleDbCommand cmdDetails = new OleDbCommand(strQuery, cnnDetails);
            // OleDb binds parameters by position to the ? placeholder, so the name @UserId has no
            // effect. A null nUserId is sent as DBNull.
            cmdDetails.Parameters.AddWithValue("@UserId", (object)nUserId ?? DBNull.Value);
            cmdDetails.ExecuteNonQuery();
        }
        catch (Exception)
        {
            throw;
        }
        finally
        {
            // Runs on both success and failure, so the connection opened above is closed even when
            // the update throws. The exception still reaches the caller.
            cnnDetails.Close();
        }
    }
    #endregion

    #region InsertAndUpdateEmployeeDetails
    /// <summary>
    /// The DataObjectMethod attribute only marks this method for design-time data-source tools as
    /// the default insert. It has no effect at run time.
    /// </summary>
    [DataObjectMethod(DataObjectMethodType.Insert, true)]
    public void Insert_EmployeeDetails(int LevelID, string usergroupID, int designationID, int busrouteID, string empfirstname, string empmiddlename, string emplastname, string fathername, string mothername, string dob, string dobrecord, string bloodgroup, string emailID, string contactaddress, string permanentaddress, string phoneno, string mobileno, string gender, string maritalstatus, string nationality, int religion, byte[] photo, string personalmailID, string passportno, string pexpiry, string visano, string vexpiry, string vehicletype, string vehicleno, string anniversary, int nativeplace, string district, int state, int country, int spouseno, int childrenno, string empcodeID, string doj, int reportingto, int leave_sanc_authority, float prevexp, float basicsalary, bool HostelWorker, string username, string password, string qual_join, string qual_employment, bool outdoor, bool compoff_eligible, bool OT_eligible, bool ESIeligible, bool PFeligible, bool ExclReport, bool empstatus, string swipecardno, int intEmpCategory, int intEmpType, int EmpID, string strBasicSalEffDate, string strDesigEffDate, int intYearSettingsId, string strLevelEffDate, string strEmpCatEffDate, string strEmpTypeEffDate, int intFlexibleTimings, string inActiveDate, string CustomField1, string CustomField2, string CustomField3, string CustomField4, string CustomField5, bool bApplnMode)
    {
        try
        {
            // Calls the procedure that InsertUpdateEmployeeDetails and update_Employeedetails also
            // call, here with mode 'I' and employee id 0. GetStoredProcCommand discovers the
            // procedure's parameters and assigns these values in order. Adding, removing or
            // reordering an argument therefore shifts every later value into the wrong parameter,
            // or fails when the counts differ.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertEmployeeDetails", 'I', 0, LevelID, usergroupID, designationID, busrouteID, empfirstname, empmiddlename, emplastname, fathername, mothername, dob, dobrecord, bloodgroup, emailID, contactaddress, permanentaddress, phoneno, mobileno, gender, maritalstatus, nationality, religion, photo, personalmailID, passportno, pexpiry, visano, vexpiry, vehicletype, vehicleno, anniversary, nativeplace, district, state, country, spouseno, childrenno, empcodeID, doj, reportingto, leave_sanc_authority, prevexp, basicsalary, HostelWorker, username, password, qual_join, qual_employment, outdoor, compoff_eligible, OT_eligible, ESIeligible, PFeligible, ExclReport, empstatus, swipecardno, intEmpCategory, intEmpType, EmpID, strBasicSalEffDate, strDesigEffDate, intYearSettingsId, strLevelEffDate, strEmpCatEffDate, strEmpTypeEffDate, intFlexibleTimings, inActiveDate, CustomField1, CustomField2, CustomField3, CustomField4, CustomField5, bApplnMode);
            // A CommandTimeout of 0 lets the command run without a time limit instead of the
            // provider's default. Every command this class builds with GetStoredProcCommand sets
            // it the same way.
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet Select_EmployeeDetails(string UserGroupName, string UserLevels, string GradeLevel, int ParentId)
    {
        // The empty DataSet is only a starting value. On success it is replaced by the procedure's
        // result; on failure the exception propagates and it is never returned.
        DataSet ds = new DataSet();
        try
        {
            // Mode 'A' with an empty string in the second position. Select_EmployeeDetailsbyName
            // calls the same procedure with 'N' and puts the employee name there.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_EmployeeDetailsForUpdate", 'A', "", UserGroupName, UserLevels, GradeLevel, ParentId);
            dbcmd.CommandTimeout = 0;
            ds = db.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet Select_EmployeeDetailsForMonthClosure(string MonthClosureEndDate, string Levels, string UserGroupName, int ParentId, int MonthCloseID, int AuditEmpId, int intProcessedCount, string ProcessType, string strEmployees, string stremployeecodeId, string stremployeeName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Sends the closure end date, scope filters, closure and audit ids, the processed
            // count, the process type and three employee filter strings, in exactly this order. No
            // mode character is added for this procedure.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_EmployeeDetailsForPayrollProcess", MonthClosureEndDate, Levels, UserGroupName, ParentId, MonthCloseID, AuditEmpId, intProcessedCount, ProcessType, strEmployees, stremployeecodeId, stremployeeName);
            dbcmd.CommandTimeout = 0;
            ds = db.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet Select_ActiveEmployeeDetails()
    {
        DataSet ds = new DataSet();
        try
        {
            // Takes no arguments, so the procedure alone decides which employees count as active.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_ActiveEmployeeDetails");
            dbcmd.CommandTimeout = 0;
            ds = db.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataTable SelectEmployeeOTEligible(string strEmployeeCodeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Only the employee code is sent. The procedure's own output decides what OT
            // eligibility looks like in the result.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_GetEmployeeOTEligible", strEmployeeCodeId);
            dbcmd.CommandTimeout = 0;
            ds = db.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Returns only the first result table. If the procedure returns no table at all, Tables[0]
        // throws IndexOutOfRangeException.
        return ds.Tables[0];

    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet Select_EmployeeDetailsbyId(int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // This ExecuteDataSet overload takes the procedure name and its values directly. No
            // command object is built here, so the provider's default timeout applies, as in every
            // other call of this form in the class.
            ds = db.ExecuteDataSet("Proc_TA_SelectEmployeeDetails", EmployeeId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }
    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet Select_EmployeeDetailsNewbyId(int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'P' with the employee id and an empty string as the trailing value.
            ds = db.ExecuteDataSet("Proc_TA_SelectEmployeeDetailsNew", 'P', EmployeeId, "");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet Select_EmployeeDetailsbyName(string EmployeeName, string UserGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'N' on the procedure that Select_EmployeeDetails calls with 'A'. Here the
            // employee name fills the slot where that method passes an empty string.
            ds = db.ExecuteDataSet("Proc_TA_EmployeeDetailsForUpdate", 'N', EmployeeName, UserGroupName);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet Search_EmployeeDetailsbyName(string EmployeeName, string empId,
        string UserGroupName, string UserLevels, string GradeLevel, string strEmpSwipeCard, string strSwipeCard,
        int ParentId, int EmployeeAutoId, bool bApplnMode, int item0, int employeeCategory, int EmployeeType,
        string Gender, int EmpAutoID, int scheduleID, int UserGroupId, int LeavePolicyId, int ReportingTo, int SanctionTo, int EmailAvail, int expiryNo)
    {
        DataSet ds = new DataSet();
        try
        {
            // Sends all twenty-two search values in signature order. EmployeeAutoId and EmpAutoID
            // are separate positions, as are empId and the two swipe-card strings, so swapping any
            // pair silently changes the filter.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_EmployeeDetailsForSearch", EmployeeName, empId, UserGroupName, UserLevels, GradeLevel, strEmpSwipeCard, strSwipeCard, ParentId, EmployeeAutoId, bApplnMode, item0, employeeCategory, EmployeeType, Gender, EmpAutoID, scheduleID, UserGroupId, LeavePolicyId, ReportingTo, SanctionTo, EmailAvail, expiryNo);
            dbcmd.CommandTimeout = 0;
            ds = db.ExecuteDataSet(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    public DataSet GetReportingToWhatsAppIds(Hashtable ht)
    {
        DataSet ds = new DataSet();
        try
        {
            // The Hashtable is handed to DataAccess, which builds and runs the procedure call
            // itself. Its DataSet is returned as is.
            ds = objDataAccess.GetStoredProcCommand("Proc_TA_GetEmployeeWhatsAppNumber", ht);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }
    /// <summary>
    /// Gets the year settings id.
    /// </summary>
    /// <param name="Fromdate">The fromdate.</param>
    /// <param name="ToDate">To date.</param>
    /// <returns></returns>
    public DataSet GetYearSettingsId(string Fromdate, string ToDate)
    {
        DataSet ds = new DataSet();

        try
        {
            // Both dates are sent as strings, so the procedure performs any date conversion.
            ds = db.ExecuteDataSet("Proc_TA_GetYearSettingId", Fromdate, ToDate);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }


    /// <summary>
    /// Checks the holiday leave application.
    /// </summary>
    /// <param name="Fromdate">The fromdate.</param>
    /// <param name="ToDate">To date.</param>
    /// <returns></returns>
    public DataSet CheckHolidayLeaveApplication(string Fromdate, string ToDate)
    {
        DataSet ds = new DataSet();

        try
        {
            // The two date strings go to TA_Tbl_checkHolidayLeaveApplication unchanged. Its result
            // is returned without inspection.
            ds = db.ExecuteDataSet("TA_Tbl_checkHolidayLeaveApplication", Fromdate, ToDate);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;

    }

    /// <summary>
    /// The widest employee save. The caller supplies both the mode in type and the employee id. The
    /// eligibility and status flags arrive as ints, where Insert_EmployeeDetails takes them as
    /// bools.
    /// </summary>
    public void InsertUpdateEmployeeDetails(string type, int employeeID, int LevelID, string usergroupID, int designationID, int busrouteID, string empfirstname, string empmiddlename, string emplastname, string fathername, string mothername, string dob, string dobrecord, string bloodgroup, string emailID, string contactaddress, string permanentaddress, string phoneno, string mobileno, string gender, string maritalstatus, string nationality, int religion, byte[] photo, string personalmailID, string passportno, string pexpiry, string visano, string vexpiry, string vehicletype, string vehicleno, string anniversary, int nativeplace, string district, int state, int country, int Spouseno, int childrenno, string empcodeID, string doj, int reportingto, int leave_sanc_authority, float prevexp, float basicsalary, bool HostelWorker, string username, string password, string qual_join, string qual_employment, int outdoor, int compoff_eligible, int OT_eligible, int ESIeligible, int PFeligible, int ExclReport, int empstatus, string swipecardno, int intEmpCategory, int intEmpType, int EmpID, string strBasicSalEffDate, string strDesigEffDate, int intYearSettingsId, string strLevelEffDate, string strEmpCatEffDate, string strEmpTypeEffDate, int intFlexibleTimings, string InActiveDate, string strCustomField1, string strCustomField2, string strCustomField3, string strCustomField4, string strCustomField5, bool bApplnMode, int penaltyCat, int MobileClockInOut, int SMS, bool IsPassportReminderRequired,
        int PassportRemindDays, bool IsVisaReminderRequired, int VisaRemindDays, int hra, int da, int ma, int ca, int pfesi, int taxpolicy, int cea, long ctc, object contractorId, string strEmpContractEffDate, string IFSC, string InActiveReason)
    {
        try
        {
            // After the values shared with Insert_EmployeeDetails come the penalty, mobile
            // clock-in, SMS, passport and visa reminder, salary component, CTC, contractor,
            // contract date, IFSC and inactive-reason values, in that order. contractorId is typed
            // object and is passed exactly as given.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertEmployeeDetails", type, employeeID, LevelID, usergroupID, designationID, busrouteID, empfirstname, empmiddlename, emplastname, fathername, mothername, dob, dobrecord, bloodgroup, emailID, contactaddress, permanentaddress, phoneno, mobileno, gender, maritalstatus, nationality, religion, photo, personalmailID, passportno, pexpiry, visano, vexpiry, vehicletype, vehicleno, anniversary, nativeplace, district, state, country, Spouseno, childrenno, empcodeID, doj, reportingto, leave_sanc_authority, prevexp, basicsalary, HostelWorker, username, password, qual_join, qual_employment, outdoor, compoff_eligible, OT_eligible, ESIeligible, PFeligible, ExclReport, empstatus, swipecardno, intEmpCategory, intEmpType, EmpID, strBasicSalEffDate, strDesigEffDate, intYearSettingsId, strLevelEffDate, strEmpCatEffDate, strEmpTypeEffDate, intFlexibleTimings, InActiveDate, strCustomField1, strCustomField2, strCustomField3, strCustomField4, strCustomField5, bApplnMode, penaltyCat, MobileClockInOut, SMS, IsPassportReminderRequired, PassportRemindDays, IsVisaReminderRequired, VisaRemindDays, hra, da, ma, ca, pfesi, taxpolicy, cea, ctc, contractorId, strEmpContractEffDate, IFSC, InActiveReason);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    public void delete_Employees(string EmployeeIDs, string strType, int auditEmpId, bool bApplnMode)
    {
        try
        {
            // EmployeeIDs goes to the procedure as one string value. Any list format inside it is
            // parsed by the procedure, not here.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteEmployeedetails", EmployeeIDs, strType, auditEmpId, bApplnMode);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet GetEmployeesDetailsForDuplicationChecking(string EmployeeIDs)
    {
        DataSet ds = new DataSet();

        try
        {
            // The id string is passed as one value, as in delete_Employees.
            ds = db.ExecuteDataSet("Proc_TA_GetEmployeesDetailsForDuplicationChecking", EmployeeIDs);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }
    public DataSet select_Designationdetails(int LevelID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Designations are filtered by the single level id.
            ds = db.ExecuteDataSet("Proc_TA_GetDesignationByLevelId", LevelID);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public int SelectFlexibleEmployeeDetails(int LevelID)
    {

        int count = 0;
        try
        {
            // ExecuteScalar returns the first column of the first row. Convert.ToInt32 turns a
            // null result (no rows) into 0, but throws InvalidCastException if the cell is DBNull.
            count = Convert.ToInt32(db.ExecuteScalar("Proc_TA_GetCountFlexibleTimings", LevelID));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }
    public DataSet select_CommonDesignation()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; lists designations without a level filter.
            ds = db.ExecuteDataSet("Proc_TA_GetDesignation");
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    /// <summary>
    /// Selects the devices ids.
    /// </summary>
    /// <returns></returns>
    public DataSet select_DevicesIds()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; the procedure's full result is returned.
            ds = db.ExecuteDataSet("Proc_TA_GetDevices");
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public DataSet select_Usergroupdetails()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the procedure's user-group rows.
            ds = db.ExecuteDataSet("Proc_TA_GetUsergroupDetails");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public DataSet select_Busdetails()
    {
        DataSet ds = new DataSet();
        try
        {
            // GetRouteDetails calls this same procedure with no arguments, so both methods return
            // identical data.
            ds = db.ExecuteDataSet("Proc_TA_GetTransportation_VehicleDetails");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet GetRouteDetails()
    {
        DataSet ds = new DataSet();
        try
        {
            // Same procedure and arguments as select_Busdetails.
            ds = db.ExecuteDataSet("Proc_TA_GetTransportation_VehicleDetails");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet SelectReportingPerson(int TitleID)
    {
        DataSet ds = new DataSet();

        try
        {
            // TitleID is the only value sent to the leave-sanction-authority procedure.
            ds = db.ExecuteDataSet("Proc_TA_LeavSancAuthority", TitleID);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet SelectCountries()
    {
        DataSet ds = new DataSet();
        try
        {
            // One lookup procedure serves three lists, chosen by the mode character. 'C' with 0
            // lists countries, 'S' with a country id lists its states, and 'T' with a state id
            // lists its cities.
            ds = db.ExecuteDataSet("Proc_TA_LookupTable", 'C', 0);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet SelectStates(int countryID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'S', filtered by countryID.
            ds = db.ExecuteDataSet("Proc_TA_LookupTable", 'S', countryID);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet SelectCities(int StateID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'T', filtered by StateID.
            ds = db.ExecuteDataSet("Proc_TA_LookupTable", 'T', StateID);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public int CheckDuplicateEmployeeCode(string EmployeeCode, int LevelId, bool bApplnMode)
    {
        DataSet ds = new DataSet();
        int count = 0;
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_CheckDuplicateEmployeeCode", EmployeeCode, LevelId, bApplnMode);
            // Reads EID from the first row of the first table. An empty result throws
            // IndexOutOfRangeException and a DBNull value throws InvalidCastException, so the
            // procedure must return exactly one usable row. For example, an EID of 2 returns 2.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["EID"]);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return count;
    }

    /// <summary>
    /// Checks the duplicate email ID.
    /// </summary>
    /// <param name="tag">The tag.</param>
    /// <param name="Employee_ID">The employee ID.</param>
    /// <param name="EmailID">The email ID.</param>
    /// <returns></returns>
    public int CheckDuplicateEmailID(string tag, int Employee_ID, string EmailID)
    {
        DataSet ds = new DataSet();
        int count = 0;
        try
        {
            // tag is sent first and steers the procedure. Employee_ID and EmailID follow in that
            // order.
            ds = db.ExecuteDataSet("Proc_TA_CheckDuplicateEmailID", tag, Employee_ID, EmailID);
            // Same single-row EID rule as CheckDuplicateEmployeeCode.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["EID"]);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return count;
    }

    public int CheckDuplicateEmployeeCodeupdate(string EmployeeCode, int Employeeid, bool bApplnMode)
    {
        DataSet ds = new DataSet();
        int count = 0;
        try
        {
            // The update variant takes the employee id in place of the level id. The rest of the
            // call shape matches CheckDuplicateEmployeeCode.
            ds = db.ExecuteDataSet("Proc_TA_CheckDuplicateEmployeeCodeupdate", EmployeeCode, Employeeid, bApplnMode);
            // Same single-row EID rule: no row or a NULL EID throws instead of returning 0.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["EID"]);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return count;
    }
    public int CheckDuplicateEmployeeSwipeCardAddupdate(string EmployeeSwipeCard, string Employeeid, string inType)
    {
        DataSet ds = new DataSet();
        int count = 0;
        try
        {
            // Employeeid is a string here, and inType is passed last, selecting add or update
            // handling inside the procedure.
            ds = db.ExecuteDataSet("Proc_TA_CheckDuplicateEmployeeSwipeCardAddupdate", EmployeeSwipeCard, Employeeid, inType);
            // Same single-row EID rule as the other duplicate checks.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["EID"]);

        }
        catch
        {
            throw;
        }

        return count;
    }

    public void InsertChildrenDetails(int Empid, string name, string date, int Employeeid)
    {
        try
        {
            // Empid and Employeeid are two separate positional values, with the child's name and
            // date string between them.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertChildrendetails", Empid, name, date, Employeeid);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public int select_MaxEmpID()
    {
        DataSet ds = new DataSet();
        int MaxID = 0;
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_SelectMaxEmpID");
            // Unlike select_MaxEmpLeavepolicyID, there is no row check. An empty result throws,
            // and a NULL MaxID throws InvalidCastException.
            MaxID = Convert.ToInt32(ds.Tables[0].Rows[0]["MaxID"]);
        }
        catch (Exception ex)
        {

            throw ex;
        }
        return MaxID;
    }
    public DataSet select_ChildrenDetails(int empid)
    {
        DataSet ds = new DataSet();
        try
        {
            // Returns the children rows for the given id.
            ds = db.ExecuteDataSet("Proc_TA_SelectChildrenDetails", empid);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    public void delete_EmployeeChildren(int employeeID)
    {
        try
        {
            // Removes children rows by employee id. delete_EmployeeChildrenupdate calls a
            // different procedure with the same single id.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteChildrenDetails", employeeID);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public void delete_EmployeeChildrenupdate(int employeeID)
    {
        try
        {
            // Uses Proc_TA_DeleteEmployeeChildrenDetails, not the procedure
            // delete_EmployeeChildren calls.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteEmployeeChildrenDetails", employeeID);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public void InsertSpouseDetails(int Empid, string name, string date, int Employeeid)
    {
        try
        {
            // Mirrors InsertChildrenDetails: Empid, name, date string, then Employeeid.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertSpousedetails", Empid, name, date, Employeeid);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public DataSet select_SpouseDetails(int empid)
    {
        DataSet ds = new DataSet();
        try
        {
            // Returns the spouse rows for the given id.
            ds = db.ExecuteDataSet("Proc_TA_SelectSpouseDetails", empid);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }


    public void delete_EmployeeSpouse(int employeeID)
    {
        try
        {
            // Spouse counterpart of delete_EmployeeChildren.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteSpouseDetails", employeeID);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    #region Emp_LeavePolicy

    public void InsertLeavePolicy(int EmployeeId, int LpId, string from, string to, int auEmpId)
    {
        try
        {
            // The policy period is sent as two strings, with the auditing employee id last.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertEmp_LeavePolicy", EmployeeId, LpId, from, to, auEmpId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);

        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    public void InsertEmpLeavePolicyDetails(int EmployeeId, int EmpPolicyID, int policyID, int LeaveId, decimal days, int auEmpId, decimal Maxdays_month)
    {

        try
        {
            // days and Maxdays_month are decimals, so fractional values such as 1.5 reach the
            // procedure unrounded. Note that EmpPolicyID precedes policyID.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertEmpLeavePolicydetails", EmployeeId, EmpPolicyID, policyID, LeaveId, days, auEmpId, Maxdays_month);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    public DataSet select_EmpLeavePolicyDetails(int policyid)
    {
        DataSet ds = new DataSet();
        try
        {
            // The single id is sent as the procedure's only value.
            ds = db.ExecuteDataSet("Proc_TA_EmpLeavePolicy", policyid);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public int select_MaxEmpLeavepolicyID()
    {
        DataSet ds = new DataSet();
        int MaxID = 0;
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_SelectMAXEmpLeavepolicyID");
            // Returns 0 when there is no table or no row. A row whose MaxID is NULL still throws
            // InvalidCastException; select_MaxEmpLeavepolicyIDUpdated also guards that case.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                MaxID = Convert.ToInt32(ds.Tables[0].Rows[0]["MaxID"]);
            }

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return MaxID;
    }

    public int select_MaxEmpLeavepolicyIDUpdated(string strFromDate, string strToDate, int EmployeeID)
    {
        DataSet ds = new DataSet();
        int MaxID = 0;
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_SelectMAXEmpLeavepolicyIDUpdated", strFromDate, strToDate, EmployeeID);

            // The three checks short-circuit left to right, so 0 is returned for no table, no row
            // or a NULL MaxID. For example, a row with MaxID 7 returns 7, while a NULL MaxID
            // returns 0 instead of throwing.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["MaxID"] != System.DBNull.Value)
            {
                MaxID = Convert.ToInt32(ds.Tables[0].Rows[0]["MaxID"]);
            }

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return MaxID;
    }

    public DataSet select_EmpLeavepolicyDetails(int Empid)
    {
        DataSet ds = new DataSet();
        try
        {
            // Returns the procedure's result for the employee id unchanged.
            ds = db.ExecuteDataSet("Proc_TA_SelectEmp_LeavePolicyDetais", Empid);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet select_EmpLeavepolicyLeaveDetails(int Empid)
    {
        DataSet ds = new DataSet();
        try
        {
            // Same employee id, but a separate procedure that returns the leave breakdown.
            ds = db.ExecuteDataSet("Proc_TA_EmpLeavePolicyLeaveDetails", Empid);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet select_EmpLeavepolicyDetailsForUpdateYearClosure(int Empid)
    {
        DataSet ds = new DataSet();
        try
        {
            // Used for year-closure updates; only the employee id is sent.
            ds = db.ExecuteDataSet("Proc_TA_EmpLeavePolicyDetailsForUpdateYearClosure", Empid);
        }
        catch
        {
            // Rethrows the caught exception unchanged.
            throw;
        }
        return ds;
    }

    public void delete_EmployeeLeavePolicy(int employeeID)
    {
        try
        {
            // The one-argument overload calls Proc_TA_DeleteEmpLeavePolicy. The overload below
            // adds the year setting and calls a separate year-close procedure.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteEmpLeavePolicy", employeeID);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void delete_EmployeeLeavePolicy(int employeeID, int Yearsetting)
    {
        try
        {
            // The year setting id follows the employee id positionally.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteEmpLeavePolicy_Yearclose", employeeID, Yearsetting);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    #region YearClosure
    public void InsertYearclosure(int LevelID, int Employee_Id, int LeavetypeID, decimal quota, int auEmpId)
    {
        try
        {
            // Mode 'I' on Proc_TA_InsertYearclosure. InsertYearclosure_Modify sends the same
            // values with 'U'.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertYearclosure", 'I', LevelID, Employee_Id, LeavetypeID, quota, auEmpId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch
        {
            throw;
        }
    }

    public void InsertYearclosure_Modify(int LevelID, int Employee_Id, int LeavetypeID, decimal quota, int auEmpId)
    {
        try
        {
            // Mode 'U' on the same procedure InsertYearclosure calls with 'I'.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertYearclosure", 'U', LevelID, Employee_Id, LeavetypeID, quota, auEmpId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void InsertYearclosureNewLeaveTypes(int LevelID, int Employee_Id, int LeavetypeID, decimal quota, int auEmpId)
    {
        try
        {
            // A separate procedure with no mode character. The remaining values keep the order
            // InsertYearclosure uses.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertYearclosureNewLeaveTypes", LevelID, Employee_Id, LeavetypeID, quota, auEmpId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion

    public string GetEmployeeGroupName(int EmployeeId)
    {
        DataSet ds = new DataSet();
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_GetGroupNameForEmployee", EmployeeId);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        // This runs after the try, so a result with no table throws here. With rows, the first
        // cell's text is returned; a DBNull cell becomes an empty string through ToString, the
        // same value returned when there are no rows.
        if (ds.Tables[0].Rows.Count > 0)
            return ds.Tables[0].Rows[0][0].ToString();
        else
            return "";
    }

    public DataSet select_EmpLP(int Empid)
    {
        DataSet ds = new DataSet();
        try
        {
            // Only the employee id is sent; the result is returned unchanged.
            ds = db.ExecuteDataSet("Proc_TA_SelectforcheckLP", Empid);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public int CountEmployee(int EmpId)
    {
        int count = 0;
        try
        {
            // Same scalar rule as SelectFlexibleEmployeeDetails: no rows gives 0 and a DBNull cell
            // throws.
            count = Convert.ToInt32(db.ExecuteScalar("Proc_TA_delEmployee", EmpId));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public DataSet GetEmployeeDateOfJoining(string EmpCodeid, string xmlData, string ManualEntryDate, string Parameter)
    {
        DataSet ds = new DataSet();
        try
        {
            // xmlData is sent as a plain string, so the procedure does any XML parsing. Parameter
            // is the last positional value.
            ds = db.ExecuteDataSet("Proc_TA_GetDateOfJoining", EmpCodeid, xmlData, ManualEntryDate, Parameter);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataTable SelectEmployeeByLevel(int LevelId, string UserGroupName, string GradeLevel)
    {
        DataSet ds = new DataSet();
        try
        {
            // Level, group name and grade are sent in signature order.
            ds = db.ExecuteDataSet("Proc_TA_SelectEmployee", LevelId, UserGroupName, GradeLevel);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        // Returns only the first table. A result with no tables throws IndexOutOfRangeException.
        return ds.Tables[0];
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectSelectEmailByEmpId(string EmployeeCodeId)
    {
        DataSet ds = new DataSet();
        try
        {
            // The employee code is the only value sent.
            ds = db.ExecuteDataSet("Proc_TA_SelectEmailByEmpId", EmployeeCodeId);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet GetLastLoginTime(string UserName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Returns the procedure's rows for the user name; an unknown name yields whatever the
            // procedure returns.
            ds = db.ExecuteDataSet("Proc_TA_GetLastLogin", UserName);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public void InsertUpdateLastLogin(string username)
    {
        try
        {
            // Records a login for the user name. InsertUpdateLastLogout and UpdateLastLogout use
            // two other procedures.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertUpdate_LastLogin", username);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }
    public void InsertUpdateLastLogout(string username)
    {
        try
        {
            // Differs from UpdateLastLogout only in which procedure it calls.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertUpdate_LastLogout", username);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    public DataSet GetMyProfileDetails(string strEmployeeID)
    {
        DataSet ds = new DataSet();
        try
        {
            // The employee id is passed as a string.
            ds = db.ExecuteDataSet("Proc_Ta_GetMyProfileDetails", strEmployeeID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    public void InsertUpdateLockLogin(string username, int IsActive)
    {
        try
        {
            // IsActive is an int, sent as given after the user name.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertUpdate_LoginLock", username, IsActive);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    public void UpdateDomainPassword(string username, string password)
    {
        try
        {
            // The password is forwarded exactly as received, with no processing in this method.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_UpdateDomainPassword", username, password);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }
    public void UpdateLastLogout(string username)
    {
        try
        {
            // Calls Proc_TA_Update_LastLogout, distinct from the insert-or-update procedure used
            // by InsertUpdateLastLogout.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_Update_LastLogout", username);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet GetLockLogin(string UserName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Reads the lock state that InsertUpdateLockLogin writes, through a separate select
            // procedure.
            ds = db.ExecuteDataSet("Proc_TA_SelectLoginLock", UserName);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
    public int GetUserNameExists(string UserName)
    {
        DataSet ds = new DataSet();
        int count = 0;
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_CheckUserExists", UserName);
            // Reads UserCount from the first row. An empty result or a NULL count throws rather
            // than returning 0.
            count = Convert.ToInt32(ds.Tables[0].Rows[0]["UserCount"]);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return count;
    }

    #region Select Employee Details
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectCategoryDetails(string strUserGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'A' with 0. SelectCategoryDetailsEmployee calls the same procedure with 'I'.
            ds = db.ExecuteDataSet("Proc_TA_SelectCategoryDetails", 'A', 0, strUserGroupName);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectCategoryDetailsEmployee(string strUserGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'I' on the category procedure, otherwise the same values as
            // SelectCategoryDetails.
            ds = db.ExecuteDataSet("Proc_TA_SelectCategoryDetails", 'I', 0, strUserGroupName);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectTypeDetailsEmployee(string strUserGroupName)
    {
        DataSet ds = new DataSet();
        try
        {
            // Mode 'I' and 0 on the type procedure, in the same shape as the category calls.
            ds = db.ExecuteDataSet("Proc_TA_SelectTypeDetails", 'I', 0, strUserGroupName);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet SelectReligion()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the religion rows.
            ds = db.ExecuteDataSet("Proc_TA_SelectReligion");
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public DataSet SelectCompanyEmployee(string nUserID)
    {
        DataSet ds = new DataSet();
        try
        {
            // nUserID is a string here and is the only value sent.
            ds = db.ExecuteDataSet("Proc_TA_SelectCompanyEmployee", nUserID);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public DataSet SelectEmployeeSwipeCardNo(int MaxID)
    {

        DataSet ds = new DataSet();
        try
        {
            // MaxID is sent as the procedure's only value.
            ds = db.ExecuteDataSet("Proc_TA_SelectEmployeeSwipeCardNo", MaxID);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public float GetEmployeeWorkedDays(string EmployeeId, string LeaveTypes, string FromDate, string ToDate)
    {
        DataSet ds = new DataSet();
        try
        {
            // LeaveTypes is one string value; any list inside it is parsed by the procedure.
            ds = db.ExecuteDataSet("Proc_TA_GetEmployeeWorkedDays", EmployeeId, LeaveTypes, FromDate, ToDate);

            // Returns WorkedDays from the first row as a float; for example, 21.5 returns 21.5f.
            // No table, no row or a NULL value all fall through to the final return of 0, so a
            // result of 0 cannot be told apart from a missing one.
            if (ds != null)
            {
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["WorkedDays"] != System.DBNull.Value)
                    {
                        return Convert.ToSingle(ds.Tables[0].Rows[0]["WorkedDays"]);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return 0;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public int SelectGradeLevel(string EmpAutoID)
    {
        DataSet ds = new DataSet();
        int MaxID = 0;
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_SelectGradeLevel", EmpAutoID);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Grade_Level is read from the first row; no table or no row gives 0. The variable
                // name does not affect the value.
                MaxID = Convert.ToInt32(ds.Tables[0].Rows[0]["Grade_Level"]);
            }

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return MaxID;
    }

    public int CheckLeaveAndPermissionIsExistsWhileDeleteEmpLeavePolicy(int intEmpId, string leavePolicyFromDate, string leavePolicyToDate)
    {
        int count = 0;
        try
        {
            // Same scalar rule as the other counts: no rows gives 0, a DBNull cell throws.
            count = Convert.ToInt32(db.ExecuteScalar("Proc_TA_CheckLeaveAndPermissionWhileDeleteEmpLeavePolicy", intEmpId, leavePolicyFromDate, leavePolicyToDate));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    public DataSet SelectPreviousYearLeaveDetails(string Emp_Id)
    {
        // Runs before the try. A null string becomes 0, non-numeric text throws FormatException,
        // and the resulting number is sent as the year setting id.
        int Yearsetting_Id = Convert.ToInt32(Emp_Id);
        DataSet ds = new DataSet();
        try
        {
            ds = db.ExecuteDataSet("Proc_TA_SelectPreviousYearLeaveDetails", Yearsetting_Id);
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }
    public void DeleteYearClosureLeaveTypedetails(int EmployeeIDs, string MappedLeaveTypes, int YearSettingId, int auditEmpId)
    {
        try
        {
            // MappedLeaveTypes is one string value, followed by the year setting and the auditing
            // employee id.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteYearClosureLeaveTypedetails", EmployeeIDs, MappedLeaveTypes, YearSettingId, auditEmpId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public DataSet GetCurrentLeaveQuota(int EmpID, int LeaveID)
    {
        DataSet ds = new DataSet();
        // There is no try block, so database errors reach the caller directly, as in
        // GetReportingToSanctionAuthorityByCodeID.
        ds = db.ExecuteDataSet("Proc_TA_GetQuotaDetails", EmpID, LeaveID);
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet GetReportingToSanctionAuthorityByCodeID(string EmployeeCodeId)
    {
        DataSet dsReportingToSanctionAuthority = new DataSet();
        // Called without a try block; exceptions propagate unchanged.
        dsReportingToSanctionAuthority = db.ExecuteDataSet("Proc_TA_GetReportToAndSanctionAuthority", EmployeeCodeId);
        return dsReportingToSanctionAuthority;
    }
    #endregion

    public int RawDataCountEmployee(string SwipeCardNo)
    {
        int count = 0;
        try
        {
            // Same scalar rule: a missing row gives 0, a DBNull cell throws.
            count = Convert.ToInt32(db.ExecuteScalar("Proc_TA_SwipeCardNoExists", SwipeCardNo));
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet Select_EmployeeForGroupPolicy(int EmpID, string LevelId, string UserGroupName, string GradeLevel, string Designation, string LeavePolicyName, int ParentId, string empid, string empname, int isNotAllocated)
    {
        DataSet ds = new DataSet();
        try
        {
            // EmpID and empid are separate positions, an int and a string. isNotAllocated is sent
            // as an int after the name filter.
            ds = db.ExecuteDataSet("Proc_TA_SelectEmployeeForGroupPolicy", EmpID, LevelId, UserGroupName, GradeLevel, Designation, LeavePolicyName, ParentId, empid, empname, isNotAllocated);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    #region EMployeeMonthlyLeavePolicyDetails

    public void delete_EmployeeMonthlyLeavePolicy(int employeeID)
    {
        try
        {


            // Deletes the employee's monthly leave policy rows by the single id.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteEmpMonthlyLeavePolicy", employeeID);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);

        }
        catch (Exception ex)
        {
            throw ex;

        }
    }
    public void InsertEmpLeavePolicyDetailsMonthly(int EmployeeId, int EmpPolicyID, int policyid, int LeaveId, int YearSettingID, float Month1, float Month2, float Month3, float Month4, float Month5, float Month6, float Month7, float Month8, float Month9, float Month10, float Month11, float Month12, int auEmpId)
    {

        try
        {


            // The first value is null, so the procedure's first parameter receives NULL.
            // EmpPolicyID then comes before EmployeeId, the reverse of the signature order. The
            // twelve month floats follow in order, and the call appends DateTime.Now (this
            // machine's local time) and false after auEmpId.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_Insert_Emp_LeavePolicyDetailsMonthly", null, EmpPolicyID, EmployeeId, policyid, LeaveId, YearSettingID, Month1, Month2, Month3, Month4, Month5, Month6, Month7, Month8, Month9, Month10, Month11, Month12, auEmpId, DateTime.Now, false);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);

        }
        catch (Exception ex)
        {
            throw ex;

        }
    }
    #endregion

    #region MonthlyleaveClosure

    public void UpdateMonthlyLeaveClosure(int LevelID, int Employee_Id, int LeavetypeID, DateTime MonthNumber, decimal quota, int auEmpId)
    {
        try
        {


            // Mode 'P' on Proc_TA_Insert_MonthlyLeaveClosure. InsertMonthlyLeaveClosure sends the
            // same values with 'I'.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_Insert_MonthlyLeaveClosure", 'P', LevelID, Employee_Id, LeavetypeID, MonthNumber, quota, auEmpId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);

        }
        catch (Exception ex)
        {
            throw ex;

        }
    }
    public void InsertMonthlyLeaveClosure(int LevelID, int Employee_Id, int LeavetypeID, DateTime MonthNumber, decimal quota, int auEmpId)
    {
        try
        {


            // Mode 'I' on the procedure UpdateMonthlyLeaveClosure calls with 'P'.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_Insert_MonthlyLeaveClosure", 'I', LevelID, Employee_Id, LeavetypeID, MonthNumber, quota, auEmpId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);

        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    #endregion

    #region Leave Policy

    public int ValidateLeavePolicyByFilters(int EmpCategory, int EmpType, string Gender, int Religion, int LeavePolicyId)
    {
        int ExisitingLPIdCount;
        try
        {
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_ValidateLeavePolicyByFilters", EmpCategory, EmpType, Gender, Religion, LeavePolicyId);
            dbcmd.CommandTimeout = 0;
            // The direct (int) cast requires the first cell to be a non-null int. No rows gives
            // null, which throws NullReferenceException, and a DBNull or a wider numeric type
            // throws InvalidCastException.
            ExisitingLPIdCount = (int)db.ExecuteScalar(dbcmd);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ExisitingLPIdCount;

    }

    #endregion

    #region leaveClosure

    public DataSet LoadLeaveType(int YearSettingsId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Only the year setting id is sent.
            ds = db.ExecuteDataSet("Proc_TA_LoadLeaveTypes", YearSettingsId);
        }
        catch (Exception)
        {
            // Any failure is swallowed and null is returned, so callers must check for null rather
            // than catch.
            return null;
        }
        return ds;

    }


    public void InsertLeavetypeDetails(int EmployeeId, int LeaveTypeId, decimal PreviousYearBalance,
        decimal NoOfLeaveAvailed, int YearSettingsid)
    {
        try
        {

            // Previous-year balance and availed days are decimals, sent unrounded.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertUpdate_EmpLeaveTypes", EmployeeId,
                LeaveTypeId, PreviousYearBalance, NoOfLeaveAvailed, YearSettingsid);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception)
        {
            throw;
        }
    }


    public DataSet InsertUpdateMyProfileDetails(Hashtable htable)
    {
        DataSet ds = new DataSet();
        try
        {
            // Parameters come from the Hashtable through DataAccess, and a DataSet is returned.
            // The overload below calls the same procedure through db with positional values and
            // returns nothing.
            ds = objDataAccess.GetStoredProcCommand("Proc_Ta_InsertUpDateMyProfileDetails", htable);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ds;
    }

    public void InsertUpdateMyProfileDetails(int EmployeeId, string SwipecardNo, string Employee_FirstName,
        string Employee_MiddleName, string Employee_LastName, string Father_name, string Mother_name, string DateofBirth,
        string DateofBirth_Record, string Blood_Group, string EmailId, string Personal_mailid, string Contact_Address,
        string Permanent_Address, string Phone_Number, string Mobile_Number, string Marital_status, string Nationality,
        int Religion, int country, int state, int city, string District, string Status)
    {
        try
        {
            // Sends all 24 profile values positionally, so their order must match the procedure's
            // parameter list exactly.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_Ta_InsertUpDateMyProfileDetails", EmployeeId, SwipecardNo,
                Employee_FirstName, Employee_MiddleName, Employee_LastName, Father_name, Mother_name, DateofBirth,
                DateofBirth_Record, Blood_Group, EmailId, Personal_mailid, Contact_Address, Permanent_Address,
                Phone_Number, Mobile_Number, Marital_status, Nationality, Religion, country, state, city, District,
                Status);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }



    public DataSet FillLeaveTypesforEmployee(int EmployeeId, int YearsettingsId)
    {
        DataSet ds = new DataSet();
        try
        {
            // Employee id first, then the year setting id.
            ds = db.ExecuteDataSet("Proc_TA_FillingLeaveTypesforEmployeeMaster", EmployeeId, YearsettingsId);
        }
        catch (Exception)
        {
            // Like LoadLeaveType, any failure becomes a null return.
            return null;
        }
        return ds;

    }

    public void DeleteLeaveType(int EmployeeId, int YearSettingsId)
    {
        try
        {

            // Deletes leave types for one employee within one year setting.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_DeleteLeaveType", EmployeeId, YearSettingsId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch
        {
            throw;
        }
    }
    #endregion

    public void InsertandUpdateDemoType(string strDemoType)
    {

        try
        {
            // The demo type string is the only value sent.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertDemoInfo", strDemoType);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }


    }

    public DataSet SelectEmployeeEmailId(string LevelId, string EmployeeName, string EmployeeCodeId, string UserGroupName, string GradeLevel)
    {
        DataSet ds = new DataSet();
        try
        {
            // LevelId is sent last, although it is the first argument of the method.
            ds = db.ExecuteDataSet("Proc_TA_SelectEmployeeEmailId", EmployeeName, EmployeeCodeId, UserGroupName, GradeLevel, LevelId);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public DataSet GetEmployeeEmailIds(string EmployeeIds)
    {
        DataSet dsEmail = new DataSet();
        try
        {
            // EmployeeIds is sent as one string value.
            dsEmail = db.ExecuteDataSet("Proc_TA_GetEmployeeEmailIds", EmployeeIds);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dsEmail;

    }

    public void EmployeeBulkConfiguration(string Data, int Eligible, int FromYesToNo)
    {
        try
        {
            // Data is one string applied in bulk. Eligible and FromYesToNo are sent as ints.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_EmployeeBulkConfiguration", Data, Eligible, FromYesToNo);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectReportingPerson_Angler()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the procedure's rows.
            ds = db.ExecuteDataSet("Proc_TA_Get_ReportingToEmployeeDetails");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public DataSet SelectSanctioningPerson_Angler()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the procedure's rows.
            ds = db.ExecuteDataSet("Proc_TA_Get_SanctioningEmployeeDetails");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    [DataObjectMethod(DataObjectMethodType.Insert, true)]
    public void Insert_EmployeeEntranceDetails(string EmployeeCodeId, int deviceId)
    {
        try
        {
            // The employee code comes first, then the device id.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertEmployeeEntranceDetails_Angler", EmployeeCodeId, deviceId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet LoadInEntrance()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the procedure's rows.
            ds = db.ExecuteDataSet("Proc_TA_GetEntrance_Angler");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public DataSet LoadInContractor()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the contractor rows.
            ds = db.ExecuteDataSet("Proc_TA_GetContractor");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public void update_Employeedetails(int employeeID, int LevelID, string usergroupID, int designationID, int busrouteID, string empfirstname, string empmiddlename, string emplastname, string fathername, string mothername, string dob, string dobrecord, string bloodgroup, string emailID, string contactaddress, string permanentaddress, string phoneno, string mobileno, string gender, string maritalstatus, string nationality, int religion, byte[] photo, string personalmailID, string passportno, string pexpiry, string visano, string vexpiry, string vehicletype, string vehicleno, string anniversary, int nativeplace, string district, int state, int country, int Spouseno, int childrenno, string empcodeID, string doj, int reportingto, int leave_sanc_authority, float prevexp, float basicsalary, bool HostelWorker, string username, string password, string qual_join, string qual_employment, int outdoor, int compoff_eligible, int OT_eligible, int ESIeligible, int PFeligible, int ExclReport, int empstatus, string swipecardno, int intEmpCategory, int intEmpType, int EmpID, string strBasicSalEffDate, string strDesigEffDate, int intYearSettingsId, string strLevelEffDate, string strEmpCatEffDate, string strEmpTypeEffDate, int intFlexibleTimings, string InActiveDate, string strCustomField1, string strCustomField2, string strCustomField3, string strCustomField4, string strCustomField5, bool bApplnMode)
    {
        try
        {


            // Mode 'U' on the employee procedure. The password position always receives an empty
            // string, and the password argument is not sent.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertEmployeeDetails", 'U', employeeID, LevelID, usergroupID, designationID, busrouteID, empfirstname, empmiddlename, emplastname, fathername, mothername, dob, dobrecord, bloodgroup, emailID, contactaddress, permanentaddress, phoneno, mobileno, gender, maritalstatus, nationality, religion, photo, personalmailID, passportno, pexpiry, visano, vexpiry, vehicletype, vehicleno, anniversary, nativeplace, district, state, country, Spouseno, childrenno, empcodeID, doj, reportingto, leave_sanc_authority, prevexp, basicsalary, HostelWorker, username, "", qual_join, qual_employment, outdoor, compoff_eligible, OT_eligible, ESIeligible, PFeligible, ExclReport, empstatus, swipecardno, intEmpCategory, intEmpType, EmpID, strBasicSalEffDate, strDesigEffDate, intYearSettingsId, strLevelEffDate, strEmpCatEffDate, strEmpTypeEffDate, intFlexibleTimings, InActiveDate, strCustomField1, strCustomField2, strCustomField3, strCustomField4, strCustomField5, bApplnMode);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);

        }
        catch (Exception ex)
        {
            throw ex;

        }
    }

    public DataSet select_Location()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the location rows.
            ds = db.ExecuteDataSet("Proc_TA_selectLocation");
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public int ValidateSelectedLeavePolicy(string LeavePolicyName)
    {
        int Count = 0;
        try
        {
            // Same direct-cast rule as ValidateLeavePolicyByFilters: the procedure must return a
            // non-null int in its first cell.
            Count = (int)db.ExecuteScalar("Proc_TA_ValidateSelectedLeavePolicy", LeavePolicyName);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return Count;
    }

    public DataSet SelectReportingPersonReport()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the procedure's rows.
            ds = db.ExecuteDataSet("Proc_TA_GetEmployeeSpecificDetails");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public DataSet SelectLICEmployeCount()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the procedure's rows.
            ds = db.ExecuteDataSet("Proc_TA_GetLicenseEmpCountDetails");

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public DataSet SelectUserandReporting(int Employee_ID)
    {
        DataSet ds = new DataSet();
        try
        {
            // Employee_ID is the only value sent.
            ds = db.ExecuteDataSet("Proc_TA_LoadEmployeeBasedOnReportingto", Employee_ID);

        }
        catch (Exception ex)
        {
            throw ex;

        }
        return ds;
    }

    public DataSet GetFolderPathDetails()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the folder-path rows.
            ds = db.ExecuteDataSet("Proc_TA_GetFolderPath_Samsung");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public void InsertFolderPath(string path1, string path2, string path3, string path4, int empautoid)
    {

        try
        {
            // The four paths go in order, followed by the employee auto id.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_InsertFolderPath", path1, path2, path3, path4, empautoid);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public void UpdateReminderDays(int empautoid, int remind_days, int remindOption)
    {
        try
        {
            // remindOption follows the day count and is passed as an int.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_UpdateExpiryReminderDays_Employees", empautoid, remind_days, remindOption);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    [DataObjectMethod(DataObjectMethodType.Select, false)]
    public DataSet GetEmployeeDetailsbyId(int empAutoID)
    {
        DataSet ds = new DataSet();
        try
        {
            // The employee auto id is the only value sent.
            ds = db.ExecuteDataSet("Proc_Ta_GetEmployeeDetailsForProfile", empAutoID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }

    public void updateEmployeeDocument(string empcodeId, string customfieldvalue, string cusFlag)
    {

        try
        {
            // The order is value, flag, employee code, which differs from the method's signature
            // order.
            DbCommand dbcmd = db.GetStoredProcCommand("Proc_TA_EmployeeMasterDocumentUpload", customfieldvalue, cusFlag, empcodeId);
            dbcmd.CommandTimeout = 0;
            db.ExecuteNonQuery(dbcmd);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public DataSet SelectBlocking420employess()
    {
        DataSet ds = new DataSet();
        try
        {
            // No arguments; returns the procedure's result set.
            ds = db.ExecuteDataSet("Proc_TA_BlockingActive_Update");
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return ds;
    }
}
