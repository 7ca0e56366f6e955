/*
 * Reads attendance, leave, deviation, wage, payroll and canteen report data from stored
 * procedures, and writes leave-analysis notes, through the db_Con database object shared by the
 * GetReports partial class. Each select method builds a stored-procedure command and removes its
 * timeout. It then binds the caller's filter values and either fills a new DataSet under the table
 * name "Table" or returns the DataSet the library builds. Values are bound in one of two ways: by
 * named parameters with a declared DbType, or as positional values given to GetStoredProcCommand,
 * which the library matches to the procedure's parameters in order. Apart from db_Con and, in the
 * canteen report, AllSwipesReportType, the methods use only their arguments, and a database
 * failure reaches the caller as an exception.
 */
using System;
using System.Data;
using DataAccessLayer;
using System.Web.Security;
using System.Data.Common;
using System.Security.Cryptography;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.ComponentModel;

public partial class GetReports
{

   /// <summary>
   /// The attribute marks this as a default select method for data-source designers such as
   /// ObjectDataSource and does not change the query. The method sends the same parameters to
   /// Proc_TA_RptDailyPermission as SelectLeavePermissionDailyReport_Permission further down, so
   /// both return the same rows for the same input.
   /// </summary>
   [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectLeavePermissionDailyReport_Permission_Angler(string dtFromDate, string levelId,  string strType, long EmpAutoID, long ReportingTo, long SanctioningAuthority, int ParentId, string strUserGroupName)
    {



        // The DataSet is created outside the try so it can be returned after it; LoadDataSet adds
        // the procedure's rows to it as a table named "Table", which callers read as
        // result.Tables["Table"].
        DataSet result = new DataSet();

        try
        {
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptDailyPermission");
            // A CommandTimeout of 0 makes ADO.NET wait without limit, so a slow report is never
            // cut off by the client, and a stuck procedure blocks the calling thread until the
            // server ends it.
            dbCom.CommandTimeout = 0;
            // dtFromDate is still a string while the parameter is typed DateTime, so the text must
            // be in a form the provider can convert to a date, or the call fails when it executes.
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCom, "@Type", DbType.String, strType);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
            // ReportingTo and SanctioningAuthority are long values bound as String here, while
            // SelectLeavePermissionDailyReport_Leaves binds them as Int64; a value of 1024 reaches
            // this procedure as the text "1024".
            db_Con.AddInParameter(dbCom, "@ReportingTo", DbType.String, ReportingTo);
            db_Con.AddInParameter(dbCom, "@SanctioningAuthority", DbType.String, SanctioningAuthority);
            // ParentId is declared Int16, so the int must lie between -32768 and 32767 for the
            // conversion at execution to succeed.
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, strUserGroupName);
            db_Con.LoadDataSet(dbCom, result, "Table");


        }
        catch (Exception e)
        {
            // Any exception from building or running the command is thrown again to the caller, so
            // a failure never shows up as an empty DataSet.
            throw e;
        }

        return result;
    }

   [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet getHeader1_Angler(int id)
    {
        DataSet result = new DataSet();

        try
        {
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_Rpt_header");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@LevelId", DbType.Int32, id);
            db_Con.LoadDataSet(dbCom, result, "Table");

        }
        catch (Exception e)
        {
            throw e;
        }

        return result;
    }





  // Leave and Permission Analysis Notes
    public void InsertLeaveAnalysisNotes_Angler(string Notes, string strEntryDate, string iEmpID)
    {
        try
        {
            // The three values are passed positionally, so the library looks up
            // Proc_TA_InsertLeaveAnalysisNotes's parameters and assigns Notes, strEntryDate and
            // iEmpID in that order. Reordering these arguments silently puts values in the wrong
            // parameters, and a different count makes the call fail.
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_InsertLeaveAnalysisNotes", Notes, strEntryDate, iEmpID);
            // ExecuteNonQuery's affected-row count is not kept, so the caller cannot tell from
            // this method whether a row was written.
            db_Con.ExecuteNonQuery(dbCom);
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// Same stored procedure and binding as UpdateLeaveAnalysisNotes further down.
    /// </summary>
    public void UpdateLeaveAnalysisNotes_Angler(string strOpr, int Id, string Notes, string iEmpID, string DateIns)
    {
        try
        {
            // strOpr, Id, Notes and iEmpID are matched by position to
            // Proc_TA_UpdateLeaveAnalysisNotes's parameters, so their order here must follow the
            // procedure's declaration.
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_UpdateLeaveAnalysisNotes", strOpr, Id, Notes, iEmpID);
            db_Con.ExecuteNonQuery(dbCom);
        }
        catch (Exception e)
        {
            throw e;
        }
    }
    //Select Total Worked Hours
    
    public DataSet SelectTotalHrsList_Angler(string MinWorkHours, string dtFromDate, string dtToDate, string empId, string empName, string levId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, long EmpAutoID, string BreakLate, int ParentLevelId, int DesignationID, string Gender)
    {
        DataSet result = new DataSet();
        try
        {
            // Fifteen values are bound by position to Proc_TA_RptTotalHoursList, so the
            // procedure's parameter types, not the C# types, decide how each value is converted;
            // MinWorkHours and BreakLate, for example, go in as strings.
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptTotalHoursList", MinWorkHours, dtFromDate, dtToDate, empId, empName, levId, employeeCategory, employeeType, UserGroupName, GradeLevel, EmpAutoID, BreakLate, ParentLevelId, DesignationID, Gender);
            dbCom.CommandTimeout = 0;
            // ExecuteDataSet builds and returns its own DataSet, which replaces the empty one
            // created above.
            result = db_Con.ExecuteDataSet(dbCom);
        }
        catch (Exception e)
        {
            throw e;
        }
        return result;
    }
   /// <summary>
   /// Reads worked-day details with deviations from Proc_TA_RptPayslip_General;
   /// SelectWorkedDaysDetailsWithDeviationsExport_Angler binds the identical list to the export
   /// procedure.
   /// </summary>
   [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectWorkedDaysDetailsWithDeviations_Angler(string strEmpId, string strLevelID, string strFromDate, string strToDate, string strEmpName, int iEmpCategory, int iEmpType, string strUserGroupName, string strGradeLevel, string strSwipeCard, int iEmpAutoID, int designation, int ParentId, string gender)
    {
        DataSet result = new DataSet();


        try
        {
            // A null name is turned into an empty string before binding, so the procedure always
            // gets a string for @EmployeeName; the other string filters are bound as given.
            if (strEmpName == null) strEmpName = "";
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptPayslip_General");
            dbCom.CommandTimeout = 0;
            // The dates are bound as String here, unlike the DateTime-typed dates of the daily
            // reports, so the text is passed on unchanged and the procedure does its own
            // conversion.
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.String, strFromDate);
            db_Con.AddInParameter(dbCom, "@ToDat", DbType.String, strToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, strEmpName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, strLevelID);
            db_Con.AddInParameter(dbCom, "@empId", DbType.String, strEmpId);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, iEmpCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, iEmpType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, strUserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, strGradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            // iEmpAutoID is an int widened to Int64, which always fits; designation and ParentId
            // go the other way into Int16 and must stay within -32768 to 32767.
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, iEmpAutoID);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int16, designation);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, gender);
            db_Con.LoadDataSet(dbCom, result, "Table");

        }
        catch (Exception e)
        {
            throw e;
        }

        return result;
        
    }
   /// <summary>
   /// Reads early-entry rows from Proc_TA_RptEarlyEntry for the given employee, level, date range,
   /// shift and category filters.
   /// </summary>
   [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectEarlyEntryReport_Angler(string Emp_Id, string levelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId)
    {



        DataSet result = new DataSet();

        try
        {
            // As in the worked-days report, a null name is sent as an empty string rather than
            // null.
            if (empName == null) empName = "";
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptEarlyEntry");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@EmployeeID", DbType.String, Emp_Id);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelID);
            db_Con.AddInParameter(dbCom, "@FromDate", DbType.String, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDate", DbType.String, dtToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
            // shift is bound as Int32 here, while GetDailyWagesDetails and
            // SelectDailyAttendanceReport send their shift as Int16.
            db_Con.AddInParameter(dbCom, "@shift", DbType.Int32, shift);
            db_Con.AddInParameter(dbCom, "@EmployeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@EmployeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, gradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.LoadDataSet(dbCom, result, "Table");

        }
        catch (Exception e)
        {
            throw e;
        }

        return result;
    }
   
    //Select Data for EXCEL
   [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectWorkedDaysDetailsWithDeviationsExport_Angler(string strEmpId, string strLevelID, string strFromDate, string strToDate, string strEmpName, int iEmpCategory, int iEmpType, string strUserGroupName, string strGradeLevel, string strSwipeCard, int iEmpAutoID, int designation, int ParentId, string gender)
    {
        DataSet result = new DataSet();


        try
        {
            if (strEmpName == null) strEmpName = "";

            // Only the procedure name differs from SelectWorkedDaysDetailsWithDeviations_Angler,
            // so a parameter added to one of the two procedures must be added to both methods to
            // keep them in step.
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptPayslip_GeneralExport");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.String, strFromDate);
            db_Con.AddInParameter(dbCom, "@ToDat", DbType.String, strToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, strEmpName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, strLevelID);
            db_Con.AddInParameter(dbCom, "@empId", DbType.String, strEmpId);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, iEmpCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, iEmpType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, strUserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, strGradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, iEmpAutoID);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int16, designation);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, gender);
            db_Con.LoadDataSet(dbCom, result, "Table");


        }
        catch (Exception e)
        {
            throw e;
        }

        return result;
    }
   /// <summary>
   /// Reads daily deviation rows from Proc_TA_RptDailyDeviation; Export is bound as Int16 and
   /// passed through without any check by this method.
   /// </summary>
   [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectDailyDeviationReport(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, long EmpAutoID, int ParentLevelId, int DesignationID, string Gender, short Export)
    {



        DataSet result = new DataSet();

        try
        {
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptDailyDeviation");
            dbCom.CommandTimeout = 0;
            // Both dates are typed DateTime while held as strings, so both must be text the
            // provider can convert; a bad date in either ends the call with an exception.
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCom, "@ToDat", DbType.DateTime, dtToDate);
            // Unlike the worked-days methods, empName is not replaced when null, so whatever the
            // caller passes is bound directly.
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCom, "@EmployeeId", DbType.String, EmployeeId);
            db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
            db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
            // ParentLevelId is bound as Int64 under @ParentID, while most methods here send it as
            // Int16 @ParentId, so any int value fits in this call.
            db_Con.AddInParameter(dbCom, "@ParentID", DbType.Int64, ParentLevelId);
            db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int16, DesignationID);
            db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
            db_Con.AddInParameter(dbCom, "@Export", DbType.Int16, Export);
            db_Con.LoadDataSet(dbCom, result, "Table");


        }
        catch (Exception e)
        {
            throw e;
        }

        return result;
    }
   /// <summary>
   /// Reads monthly deviation hours from Proc_TA_RptMonthlyDeviationHrs; iDeviation is turned into
   /// a flag before it is bound.
   /// </summary>
   [DataObjectMethod(DataObjectMethodType.Select, true)]
    public DataSet SelectMonthlyDeviationHrs(string strEmpId, string strLevelID, string strFromDate, string strToDate, string strEmpName, int iEmpCategory, int iEmpType, string strUserGroupName, string strGradeLevel, string strSwipeCard, int iEmpAutoID, int iDeviation, int ParentId)
    {
        DataSet result = new DataSet();
        try
        {
            if (strEmpName == null) strEmpName = "";
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptMonthlyDeviationHrs");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@FromDate", DbType.String, strFromDate);
            db_Con.AddInParameter(dbCom, "@ToDate", DbType.String, strToDate);
            db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, strEmpName);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, strLevelID);
            db_Con.AddInParameter(dbCom, "@EmployeeID", DbType.String, strEmpId);
            db_Con.AddInParameter(dbCom, "@EmployeeCategory", DbType.Int32, iEmpCategory);
            db_Con.AddInParameter(dbCom, "@EmployeeType", DbType.Int32, iEmpType);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, strUserGroupName);
            db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, strGradeLevel);
            db_Con.AddInParameter(dbCom, "@EmpSwipeCard", DbType.String, strSwipeCard);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, iEmpAutoID);
            // Convert.ToBoolean maps 0 to false and any other int to true, so iDeviation of 1 or 5
            // both send true and only 0 sends false.
            db_Con.AddInParameter(dbCom, "@Deviation", DbType.Boolean, Convert.ToBoolean(iDeviation));
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.LoadDataSet(dbCom, result, "Table");


        }
        catch (Exception e)
        {
            throw e;
        }

        return result;
    }



   public DataSet SelectLeaveAnalysis(string dtFromDate, string dtToDate, string empId, string empName, string levId, string UserGroupName, string GradeLevel, string strLeavePlanned, string strLeaveWI, string strLeaveWOI, long EmpAutoID)
   {
       DataSet result = new DataSet();
       try
       {
           // Eleven values are matched by position to Proc_TA_RptLeaveAnalysis, with EmpAutoID
           // last; the order here has to match the procedure's parameter list.
           DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptLeaveAnalysis", dtFromDate, dtToDate, empId, empName, levId, UserGroupName, GradeLevel, strLeavePlanned, strLeaveWI, strLeaveWOI, EmpAutoID);
           dbCom.CommandTimeout = 0;
           // The DataSet built by ExecuteDataSet replaces the empty one created above.
           result = db_Con.ExecuteDataSet(dbCom);
       }
       catch (Exception ex)
       {
           throw ex;
       }
       return result;
   }
    // Leave and Permission Analysis Notes
    public void InsertLeaveAnalysisNotes(string Notes, string strEntryDate, string iEmpID)
    {
        try
        {
            // Same procedure and positional order as InsertLeaveAnalysisNotes_Angler: Notes,
            // strEntryDate, iEmpID.
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_InsertLeaveAnalysisNotes", Notes, strEntryDate, iEmpID);
            db_Con.ExecuteNonQuery(dbCom);
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    public void UpdateLeaveAnalysisNotes(string strOpr, int Id, string Notes, string iEmpID, string DateIns)
    {
        try
        {
            // Same positional binding as UpdateLeaveAnalysisNotes_Angler; strOpr goes to the
            // procedure's first parameter.
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_UpdateLeaveAnalysisNotes", strOpr, Id, Notes, iEmpID);
            db_Con.ExecuteNonQuery(dbCom);
        }
        catch (Exception e)
        {
            throw e;
        }
    }
      /// <summary>
      /// Reads stored leave-analysis notes for the given date. There is no try/catch, so a failure
      /// reaches the caller directly, which has the same effect as the rethrow in the other
      /// methods.
      /// </summary>
      public DataSet SelectLeaveAnalysisNotes(string strDate)
    {
        DataSet result = new DataSet();
        DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_SelectLeaveAnalysisNotes");
        dbCom.CommandTimeout = 0;
        // strDate is bound as DateTime, so it must be text the provider can turn into a date.
        db_Con.AddInParameter(dbCom, "@fromDate", DbType.DateTime, strDate);
        db_Con.LoadDataSet(dbCom, result, "Table");
        return result;
    }
   [DataObjectMethod(DataObjectMethodType.Select, true)]
      public DataSet SelectLeavePermissionDailyReport_Leaves(string dtFromDate, string levelId, string IntimationType,  long EmpAutoID, long ReportingTo, long SanctioningAuthority, int ParentId, string strUserGroupName)
    {



        DataSet result = new DataSet();

        try
        {
            DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptDailyLeaves");
            dbCom.CommandTimeout = 0;
            db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
            db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
            db_Con.AddInParameter(dbCom, "@IntimationType", DbType.String, IntimationType);
            db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
            // ReportingTo and SanctioningAuthority are bound as Int64 here, keeping the full long
            // range, unlike the string binding in the permission methods.
            db_Con.AddInParameter(dbCom, "@ReportingTo", DbType.Int64, ReportingTo);
            db_Con.AddInParameter(dbCom, "@SanctioningAuthority", DbType.Int64, SanctioningAuthority);
            db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
            db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, strUserGroupName);
            db_Con.LoadDataSet(dbCom, result, "Table");


        }
        catch (Exception e)
        {
            throw e;
        }

        return result;
    }
      /// <summary>
      /// Binds exactly the same parameters, with the same types, as
      /// SelectLeavePermissionDailyReport_Permission_Angler, and calls the same procedure.
      /// </summary>
      [DataObjectMethod(DataObjectMethodType.Select, true)]
       public DataSet SelectLeavePermissionDailyReport_Permission(string dtFromDate, string levelId, string strType, long EmpAutoID, long ReportingTo, long SanctioningAuthority, int ParentId, string strUserGroupName)
       {



           DataSet result = new DataSet();

           try
           {
               DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptDailyPermission");
               dbCom.CommandTimeout = 0;
               db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
               db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
               db_Con.AddInParameter(dbCom, "@Type", DbType.String, strType);
               db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
               // As in the Angler variant, the two long values are sent as their text form.
               db_Con.AddInParameter(dbCom, "@ReportingTo", DbType.String, ReportingTo);
               db_Con.AddInParameter(dbCom, "@SanctioningAuthority", DbType.String, SanctioningAuthority);
               db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
               db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, strUserGroupName);
               db_Con.LoadDataSet(dbCom, result, "Table");


           }
           catch (Exception e)
           {
               throw e;
           }

           return result;
       }

  [DataObjectMethod(DataObjectMethodType.Select, true)]

       public DataSet GetDailyWagesDetails(string dtFromDate, string dtToDate, string empName, string levelId, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, int ParentId, int DesignationId, string Gender, int shift, long EmpAutoID, int isDetailed_Summary)
       {

           // Reads daily wage penalty rows from Proc_TA_RptDailyWagesPenalty over a DateTime-typed
           // date range.
           DataSet result = new DataSet();
           
           try
           {
               DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptDailyWagesPenalty");
               dbCom.CommandTimeout = 0;
               db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
               db_Con.AddInParameter(dbCom, "@ToDat", DbType.DateTime, dtToDate);
               db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
               db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, levelId);
               db_Con.AddInParameter(dbCom, "@EmployeeId", DbType.String, EmployeeId);
               db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
               db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
               db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
               db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
               db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
               db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, DesignationId);
               db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
               // shift is narrowed to Int16, so it must fit in 16 bits; DesignationId is kept as
               // Int32.
               db_Con.AddInParameter(dbCom, "@Shift", DbType.Int16, shift);
               db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
               // isDetailed_Summary is an int bound as Int64, so any int value is carried
               // unchanged.
               db_Con.AddInParameter(dbCom, "@isDetailed_Summary", DbType.Int64, isDetailed_Summary);
               db_Con.LoadDataSet(dbCom, result, "Table");
           }
           catch (Exception e)
           {
               throw e;
           }
           return result;
       }
     [DataObjectMethod(DataObjectMethodType.Select, true)]
  public DataSet SelectDailyAttendanceReport(string procedureName, string MinWorkHours, string dtFromDate, string empName, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, int ParentId, int DesignationId, string Gender, int shift, long EmpAutoID, int LocationId)
  {
      // The procedure is chosen by the caller through procedureName, while the fourteen named
      // parameters below are fixed. Any procedure passed in must accept all of them by these exact
      // names, or the call fails.
      DataSet result = new DataSet();

      try
      {
          DbCommand dbCom = db_Con.GetStoredProcCommand(procedureName);
          dbCom.CommandTimeout = 0;
          db_Con.AddInParameter(dbCom, "@MinWorkHours", DbType.String, MinWorkHours);
          // Only a single date, bound as DateTime, is sent; no end date is part of this parameter
          // set.
          db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
          db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
          db_Con.AddInParameter(dbCom, "@EmployeeId", DbType.String, EmployeeId);
          db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
          db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
          db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
          db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
          db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
          db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, DesignationId);
          db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
          db_Con.AddInParameter(dbCom, "@Shift", DbType.Int16, shift);
          db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, EmpAutoID);
          // LocationId is the only filter in this method that the other report methods here do not
          // bind.
          db_Con.AddInParameter(dbCom, "@LocationId", DbType.Int32, LocationId);
          db_Con.LoadDataSet(dbCom, result, "Table");
      }
      catch (Exception e)
      {
          throw e;
      }
      return result;
  }

     [DataObjectMethod(DataObjectMethodType.Select, true)]

       public DataSet GetPayrollDetails(string dtFromDate, string dtToDate, string empName, string EmployeeId, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, int ParentId, int DesignationId, string Gender, long EmpAutoID)
       {

           // Reads payroll rows from Proc_TA_RptPayroll; unlike most reports here, it takes no
           // level-id filter.
           DataSet result = new DataSet();
           
           try
           {
               DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptPayroll");
               dbCom.CommandTimeout = 0;
               db_Con.AddInParameter(dbCom, "@fromDat", DbType.DateTime, dtFromDate);
               db_Con.AddInParameter(dbCom, "@ToDat", DbType.DateTime, dtToDate);
               db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
               db_Con.AddInParameter(dbCom, "@empId", DbType.String, EmployeeId);
               db_Con.AddInParameter(dbCom, "@EmployeeCategory", DbType.Int32, employeeCategory);
               db_Con.AddInParameter(dbCom, "@EmployeeType", DbType.Int32, employeeType);
               db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, UserGroupName);
               db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, GradeLevel);
               db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
               db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, DesignationId);
               db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
               // The parameter name here is spelled @EmpAutoID; the named-binding methods
               // elsewhere use @EmpAutoId.
               db_Con.AddInParameter(dbCom, "@EmpAutoID", DbType.Int64, EmpAutoID);

               db_Con.LoadDataSet(dbCom, result, "Table");
           }
           catch (Exception e)
           {
               throw e;
           }
           return result;
       }

        //Canteen Report
    [DataObjectMethod(DataObjectMethodType.Select, true)]
       public DataSet SelectCanteenReport(string EmployeeId, string LevelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, int ParentId, int DesignationId, string Gender, string punchTypeValue, long strEmpAutoId, int ExportType)
       {

           // Reads canteen rows from Proc_TA_RptCanteenReport; the dates are bound as String, and
           // ExportType is passed through as Int32.
           DataSet result = new DataSet();

           try
           {
               DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptCanteenReport");
               dbCom.CommandTimeout = 0;
               db_Con.AddInParameter(dbCom, "@EmployeeID", DbType.String, EmployeeId);
               db_Con.AddInParameter(dbCom, "@LevelID", DbType.String, LevelID);
               db_Con.AddInParameter(dbCom, "@FromDate", DbType.String, dtFromDate);
               db_Con.AddInParameter(dbCom, "@ToDate", DbType.String, dtToDate);
               db_Con.AddInParameter(dbCom, "@EmployeeName", DbType.String, empName);
               db_Con.AddInParameter(dbCom, "@shift", DbType.Int32, shift);
               db_Con.AddInParameter(dbCom, "@employeeCategory", DbType.Int32, employeeCategory);
               db_Con.AddInParameter(dbCom, "@employeeType", DbType.Int32, employeeType);
               db_Con.AddInParameter(dbCom, "@UserGroupName", DbType.String, userGroupName);
               db_Con.AddInParameter(dbCom, "@GradeLevel", DbType.String, gradeLevel);
               db_Con.AddInParameter(dbCom, "@ParentId", DbType.Int16, ParentId);
               db_Con.AddInParameter(dbCom, "@DesignationID", DbType.Int32, DesignationId);
               db_Con.AddInParameter(dbCom, "@Gender", DbType.String, Gender);
               db_Con.AddInParameter(dbCom, "@EmpAutoId", DbType.Int64, strEmpAutoId);
               db_Con.AddInParameter(dbCom, "@ExportType", DbType.Int32, ExportType);
               // @punchTypeValue is added only when the class member AllSwipesReportType is 0. For
               // any other value, punchTypeValue is ignored and the procedure runs without that
               // parameter, so it must have a default for it.
               if (AllSwipesReportType == 0)
               {
                   db_Con.AddInParameter(dbCom, "@punchTypeValue", DbType.String, punchTypeValue);
               }

               // Because the punch-type parameter is optional here, the procedure gets either
               // fifteen or sixteen parameters, depending on AllSwipesReportType at the moment of
               // the call.
               db_Con.LoadDataSet(dbCom, result, "Table");
           }
           catch (Exception e)
           {
               throw e;
           }
           return result;
       }
  

       //Over  Time
       public DataSet GetEmployeesWorkHours_OvertimeDetails(string empId, string empName, string levId, string employeeCategory, string employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, string Fromdate, string Todate, int DesignationId, string Gender, int EmpAutoID)
       {
           // Reads overtime muster-roll rows. Here employeeCategory and employeeType arrive as
           // strings, and the procedure's declared types decide how they are converted.
           DataSet result = new DataSet();
           // Fourteen values are matched by position in signature order, from empId through
           // EmpAutoID; with no try/catch, any failure goes straight to the caller.
           DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptOvertime_MusterRoll ", empId, empName, levId, employeeCategory, employeeType, UserGroupName, GradeLevel, strSwipeCard, ParentId, Fromdate, Todate, DesignationId, Gender, EmpAutoID);
           dbCom.CommandTimeout = 0;
           result = db_Con.ExecuteDataSet(dbCom);
           return result;
       }
        public DataSet GetDeviationEmployeesDetails(string empId, string empName, string levId, string employeeCategory, string employeeType, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId,  string Fromdate, string Todate, int DesignationId, string Gender, int EmpAutoID, string processType)
       {
           // Reads deviation rows for the filtered employees from Proc_TA_RptDeviationReport, with
           // processType passed through as a string.
           DataSet result = new DataSet();
           // The positional order here is not the signature's order. Fromdate and Todate go first,
           // followed by empId, empName, UserGroupName, DesignationId, employeeCategory,
           // employeeType, ParentId, Gender, processType and EmpAutoID. That makes twelve values
           // in the procedure's order, so changing this list means checking the procedure's
           // parameter order.
           DbCommand dbCom = db_Con.GetStoredProcCommand("Proc_TA_RptDeviationReport", Fromdate, Todate, empId, empName, UserGroupName, DesignationId, employeeCategory, employeeType, ParentId, Gender, processType, EmpAutoID);
           dbCom.CommandTimeout = 0;
           // The DataSet from ExecuteDataSet is returned as is, with no table renaming, unlike the
           // LoadDataSet methods that name the table "Table".
           result = db_Con.ExecuteDataSet(dbCom);
           return result;
       }
    
}
