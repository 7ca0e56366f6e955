    /*
     * Runs stored procedures for continuous-working, attendance, movement, late-in and exception
     * reports, and for employee transfer and email-notification records, returning query results
     * as DataSets. Every method follows the same path: it gets a stored-procedure command from
     * db_Con (or objDataAccess in one case), removes the command timeout, binds values, and then
     * either fills a fresh DataSet or runs the command without reading results. Values are bound
     * in one of two ways: by name through AddInParameter, or by position through the object-array
     * overload of GetStoredProcCommand. The only shared state is the two connection fields, and
     * each call stands alone, so the methods need no calling order. No method handles database
     * errors; each catch block sends the exception on to the caller.
     */
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using DataAccessLayer;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    public partial class GetReports
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet Select9DaysWorking(string dtFromDate)
        {
            // A new, empty DataSet is made for each call, so after LoadDataSet succeeds, Tables[0]
            // is the table named "Table" that holds the procedure's rows.
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_Continuos10Dayworking");
                // In ADO.NET a CommandTimeout of zero means no limit. A long report therefore
                // waits for the server instead of failing after the provider's default timeout.
                // The same setting appears in every method here.
                storedProcCommand.CommandTimeout = 0;
                // The date arrives as text but is declared DbType.DateTime, and the provider
                // converts it when the command runs. A string that cannot be read as a date
                // therefore fails at execution, not here.
                this.db_Con.AddInParameter(storedProcCommand, "@date", DbType.DateTime, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@type", DbType.String, "9days");
                // LoadDataSet runs the command and maps its result into the table named "Table" in
                // the DataSet created above.
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception)
            {
                // The bare throw rethrows the original exception with its stack trace. The catch
                // adds no handling, logging or fallback value.
                throw;
            }
            return dataSet;
        }


        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet Select10DaysWorking(string dtFromDate)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_Continuos10Dayworking");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@date", DbType.DateTime, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@type", DbType.String, "10days");
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception)
            {
                throw;
            }
            return dataSet;
        }
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet SelectContinuosWokring(string dtFromDate, string reportTypes,int parentId,string usergroupName,string employeeAutoId)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_Continuos10Dayworking");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@date", DbType.DateTime, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@type", DbType.String, reportTypes);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, usergroupName);
                // ParentID is sent here as Int32, whereas the attendance and movement methods
                // below send their ParentId as Int16.
                this.db_Con.AddInParameter(storedProcCommand, "@ParentID", DbType.Int32, parentId);
                // The employee auto id is taken and sent as a string. Other methods send a similar
                // value as Int32 or Int64.
                this.db_Con.AddInParameter(storedProcCommand, "@empid", DbType.String, employeeAutoId);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception)
            {
                throw;

            }
            return dataSet;
        }
        



        /// <summary>
        /// Runs Proc_TA_EmployeeTransferInsert, not a shift procedure, with thirteen values passed
        /// by position. The object-array overload matches the values to the procedure's parameters
        /// in order. The array must therefore follow the procedure's parameter list exactly, and
        /// reordering it writes values into the wrong columns.
        /// </summary>
        public void InsertShift(int Employeeid, string Employee_Code, string Employee_Name, string OrganizationLevels, DateTime Trnsfr_From, DateTime Trnsfr_Dte, int NwCompanyID, int NwBranchID, int NwdepartmentID, int NwDsgtonID, string Remarks, DateTime Trnsfr_EtyDteTme, string Trnsfr_Emp_ID)
        {
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_EmployeeTransferInsert", new object[] { Employeeid, Employee_Code, Employee_Name, OrganizationLevels, Trnsfr_From, Trnsfr_Dte, NwCompanyID, NwBranchID, NwdepartmentID, NwDsgtonID, Remarks, Trnsfr_EtyDteTme, Trnsfr_Emp_ID });
                // The timeout is changed after the command is built with its parameter values;
                // this works because it only needs to be set before ExecuteNonQuery.
                storedProcCommand.CommandTimeout = 0;
                // ExecuteNonQuery runs the insert and throws away the affected-row count, so the
                // caller gets no confirmation beyond the absence of an exception.
                this.db_Con.ExecuteNonQuery(storedProcCommand);
            }
            catch (Exception exception)
            {
                // Rethrows the caught exception to the caller. Nothing is logged or undone here,
                // so whether a partial write remains is up to the procedure.
                throw exception;
            }
        }

       

        public DataSet SelectAbsentForEmailNotification(string empId, string shift, string HdnReportName, string Tag)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_EmailNotificationSelectFor");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@Employee_Code_ID", DbType.String, empId);
                this.db_Con.AddInParameter(storedProcCommand, "@ShiftDate", DbType.String, shift);
                this.db_Con.AddInParameter(storedProcCommand, "@HdnReportName", DbType.String, HdnReportName);
                this.db_Con.AddInParameter(storedProcCommand, "@Tag", DbType.String, Tag);
                // Results land in the table named "Table", as in the other select methods, so
                // callers can read Tables[0].
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }

        /// <summary>
        /// Passes one employee code to Proc_TA_EmailGetIndividualReportandAuthority and returns
        /// whatever result it produces, loaded into the "Table" table of a new DataSet.
        /// </summary>
        public DataSet SelectTriggerEmail(string empId)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_EmailGetIndividualReportandAuthority");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeCode", DbType.String, empId);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }



        /// <summary>
        /// Loads the employee transfer grid, filtered by code, name, date range and a tag. The
        /// dates stay strings with DbType.String, unlike the report methods that declare them
        /// DateTime.
        /// </summary>
        public DataSet EmployeeDetailFetch(string EmployeeCode, string EmployeeName, string FromDate, string Todate, string Tag)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_EmployeeTransferGridSelect");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@Employee_Code_Id", DbType.String, EmployeeCode);
                this.db_Con.AddInParameter(storedProcCommand, "@FromDate", DbType.String, FromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@Todate", DbType.String, Todate);
                // Because binding is by name, adding @EmployeeName after the dates does not matter
                // even though the method signature lists the name before them.
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, EmployeeName);
                this.db_Con.AddInParameter(storedProcCommand, "@Tag", DbType.String, Tag);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }
        /// <summary>
        /// Returns the branch and department rows that Proc_TA_EmployeeTransferBranch yields for a
        /// parent id, which is sent as text rather than as a number.
        /// </summary>
        public DataSet TransferBranchandDepartment(string PerantID)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_EmployeeTransferBranch");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@ParentID", DbType.String, PerantID);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }
        /// <summary>
        /// Same shape as TransferBranchandDepartment, but it calls TransferGetDesign, the only
        /// procedure here without the Proc_TA_ prefix. The parent id is again sent as a string.
        /// </summary>
        public DataSet TransferDesignation(string PerantID)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("TransferGetDesign");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@ParentID", DbType.String, PerantID);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }
        /// <summary>
        /// Updates a notification record through Proc_TA_EmailNotificationUpdate, with values bound
        /// by position in the order EmployeeID, Reason, Status. That order must match the
        /// procedure's parameter list.
        /// </summary>
        public void ReasonEntry_LateInEmailUpdate(int EmployeeID, string Reason, string Status)
        {
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_EmailNotificationUpdate", new object[] { EmployeeID, Reason, Status });
                storedProcCommand.CommandTimeout = 0;
                // Runs the update without reading any result, so a call that matches no row still
                // returns normally.
                this.db_Con.ExecuteNonQuery(storedProcCommand);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// Unlike the other methods, this one goes through objDataAccess with a Hashtable rather
        /// than through db_Con, and it calls the same transfer-insert procedure as InsertShift. The
        /// keys and values the Hashtable must hold are decided by objDataAccess and the procedure.
        /// </summary>
        public DataSet InsertUpdateShiftRequisition(Hashtable htable)
        {
            // The empty DataSet is replaced by the one objDataAccess returns. If that call throws,
            // control leaves before the return, so no empty result reaches the caller on failure.
            DataSet dataSet = new DataSet();
            try
            {
                dataSet = this.objDataAccess.GetStoredProcCommand("Proc_TA_EmployeeTransferInsert", htable);
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }
        /// <summary>
        /// Deletes a transfer record by passing TriggerID as the single positional value to
        /// Proc_TA_EmployeeTransferDelete.
        /// </summary>
        public void EmployeeTransferDelete(int TriggerID)
        {
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_EmployeeTransferDelete", new object[] { TriggerID });
                storedProcCommand.CommandTimeout = 0;
                // As with the other non-query calls, the row count is discarded, so deleting an id
                // that does not exist is not reported.
                this.db_Con.ExecuteNonQuery(storedProcCommand);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// Updates approval status and remark through
        /// Proc_TA_EmailNotificationUpdateforApprovalRemark, with values bound by position. The
        /// order here is EmployeeID, Status, Remark, whereas ReasonEntry_LateInEmailUpdate uses
        /// EmployeeID, Reason, Status. Mixing up the two argument orders puts text into the wrong
        /// procedure parameters.
        /// </summary>
        public void ReasonEntry_ApprovalUpdateEmailTrigger(int EmployeeID, string Status, string Remark)
        {
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_EmailNotificationUpdateforApprovalRemark", new object[] { EmployeeID, Status, Remark });
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.ExecuteNonQuery(storedProcCommand);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }


        
    


        /// <summary>
        /// Calls Proc_TA_RptDetailAttendanceDynamic. Compared with SelectDetailAttend, it takes
        /// EmpAutoID as a long sent as Int64, adds an Export flag, and has no employee category or
        /// type filters.
        /// </summary>
        public DataSet SelectDetailAttend_Old(string dtFromDate, string dtToDate, string empId, string empName, string levId, string UserGroupName, string GradeLevel, string strSwipeCard, long EmpAutoID, Int32 DesignationId, string Gender, int ParentId, int Export)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptDetailAttendanceDynamic");
                storedProcCommand.CommandTimeout = 0;
                // Both date strings are declared DbType.DateTime, so each must be convertible to a
                // date when the command executes.
                this.db_Con.AddInParameter(storedProcCommand, "@fromDat", DbType.DateTime, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@ToDat", DbType.DateTime, dtToDate);
                this.db_Con.AddInParameter(storedProcCommand, "@empId", DbType.String, empId);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, empName);
                this.db_Con.AddInParameter(storedProcCommand, "@LevelID", DbType.String, levId);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, UserGroupName);
                this.db_Con.AddInParameter(storedProcCommand, "@GradeLevel", DbType.String, GradeLevel);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
                // EmpAutoID is a long here and bound as Int64, while the newer attendance methods
                // take an int and bind Int32.
                this.db_Con.AddInParameter(storedProcCommand, "@EmpAutoId", DbType.Int64, EmpAutoID);
                this.db_Con.AddInParameter(storedProcCommand, "@DesignationId", DbType.Int32, DesignationId);
                this.db_Con.AddInParameter(storedProcCommand, "@Gender", DbType.String, Gender);
                // ParentId and Export are ints sent as Int16. A value outside -32768 to 32767
                // cannot be converted and fails when the command runs.
                this.db_Con.AddInParameter(storedProcCommand, "@ParentID", DbType.Int16, ParentId);
                this.db_Con.AddInParameter(storedProcCommand, "@Export", DbType.Int16, Export);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }

        





        /// <summary>
        /// Calls Proc_TA_RptDetailAttendanceDynamicNew with fourteen named filters covering date
        /// range, identity, organisation level, group, grade, swipe card, parent, designation,
        /// gender, category, type and employee auto id. Select_DetailAttendanceforExportTally takes
        /// the same parameters with the same types.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet SelectDetailAttend(string dtFromDate, string dtToDate, string empId, string empName, string levId, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, Int32 DesignationId, string Gender, Int32 EmployeeCategory, Int32 EmployeeType, int EmpAutoID)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptDetailAttendanceDynamicNew");
                storedProcCommand.CommandTimeout = 0;
                // The from and to dates are strings declared DateTime, so the provider converts
                // them at execution and unparsable text fails there.
                this.db_Con.AddInParameter(storedProcCommand, "@fromDat", DbType.DateTime, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@ToDat", DbType.DateTime, dtToDate);
                this.db_Con.AddInParameter(storedProcCommand, "@empId", DbType.String, empId);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, empName);
                this.db_Con.AddInParameter(storedProcCommand, "@LevelID", DbType.String, levId);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, UserGroupName);
                this.db_Con.AddInParameter(storedProcCommand, "@GradeLevel", DbType.String, GradeLevel);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
                // ParentId is bound as Int16, so it must fit in -32768 to 32767 even though the
                // method accepts any int.
                this.db_Con.AddInParameter(storedProcCommand, "@ParentId", DbType.Int16, ParentId);
                this.db_Con.AddInParameter(storedProcCommand, "@DesignationId", DbType.Int32, DesignationId);
                this.db_Con.AddInParameter(storedProcCommand, "@Gender", DbType.String, Gender);
                // EmployeeCategory and EmployeeType are Int32 arguments narrowed to Int16
                // parameters, so the same 16-bit range applies to them.
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeCategory", DbType.Int16, EmployeeCategory);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeType", DbType.Int16, EmployeeType);
                // EmpAutoID stays Int32 here, unlike the Int64 used by SelectDetailAttend_Old and
                // the movement methods.
                this.db_Con.AddInParameter(storedProcCommand, "@EmpAutoID", DbType.Int32, EmpAutoID); 
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }




        /// <summary>
        /// Sends the same filters as SelectDetailAttend, minus the swipe-card value, to
        /// Proc_TA_RptDetailAttendanceSummary. The result is loaded into a fresh DataSet under the
        /// table name "Table".
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet SelectDetailAttendSummary(string dtFromDate, string dtToDate, string empId, string empName, string levId, string UserGroupName, string GradeLevel,int ParentId, Int32 DesignationId, string Gender, Int32 EmployeeCategory, Int32 EmployeeType, int EmpAutoID)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptDetailAttendanceSummary");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@fromDat", DbType.DateTime, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@ToDat", DbType.DateTime, dtToDate);
                this.db_Con.AddInParameter(storedProcCommand, "@empId", DbType.String, empId);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, empName);
                this.db_Con.AddInParameter(storedProcCommand, "@LevelID", DbType.String, levId);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, UserGroupName);
                this.db_Con.AddInParameter(storedProcCommand, "@GradeLevel", DbType.String, GradeLevel);
                // The same Int16 range limit applies to ParentId, EmployeeCategory and
                // EmployeeType in this summary call.
                this.db_Con.AddInParameter(storedProcCommand, "@ParentId", DbType.Int16, ParentId);
                this.db_Con.AddInParameter(storedProcCommand, "@DesignationId", DbType.Int32, DesignationId);
                this.db_Con.AddInParameter(storedProcCommand, "@Gender", DbType.String, Gender);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeCategory", DbType.Int16, EmployeeCategory);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeType", DbType.Int16, EmployeeType);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpAutoID", DbType.Int32, EmpAutoID);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }





        
        






        /// <summary>
        /// Takes exactly the same fourteen arguments as SelectDetailAttend and binds them under the
        /// same names and types. It sends them to Proc_TA_DetailAttendanceforExportTally instead.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet Select_DetailAttendanceforExportTally(string dtFromDate, string dtToDate, string empId, string empName, string levId, string UserGroupName, string GradeLevel, string strSwipeCard, int ParentId, Int32 DesignationId, string Gender, Int32 EmployeeCategory, Int32 EmployeeType, int EmpAutoID)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_DetailAttendanceforExportTally");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@fromDat", DbType.DateTime, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@ToDat", DbType.DateTime, dtToDate);
                this.db_Con.AddInParameter(storedProcCommand, "@empId", DbType.String, empId);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, empName);
                this.db_Con.AddInParameter(storedProcCommand, "@LevelID", DbType.String, levId);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, UserGroupName);
                this.db_Con.AddInParameter(storedProcCommand, "@GradeLevel", DbType.String, GradeLevel);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
                // ParentId, EmployeeCategory and EmployeeType are again narrowed to Int16, so
                // values beyond 32767 fail at execution.
                this.db_Con.AddInParameter(storedProcCommand, "@ParentId", DbType.Int16, ParentId);
                this.db_Con.AddInParameter(storedProcCommand, "@DesignationId", DbType.Int32, DesignationId);
                this.db_Con.AddInParameter(storedProcCommand, "@Gender", DbType.String, Gender);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeCategory", DbType.Int16, EmployeeCategory);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeType", DbType.Int16,EmployeeType);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpAutoID", DbType.Int32, EmpAutoID);

                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }





        /// <summary>
        /// Chooses one of three movement procedures from AllSwipesReportType and binds eighteen
        /// shared filters to whichever one is chosen. The filters cover employee, level, dates,
        /// shift, category, type, group, grade, swipe card, parent, designation, gender, in and out
        /// times, auto id and export type.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet SelectMovementsEntryReport(string EmployeeId, string LevelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, Int32 DesignationId, string Gender, string InTime, string OutTime, int AllSwipesReportType, string punchTypeValue, long strEmpAutoId, int ExportType)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand;

                // The value 0 selects the main movements procedure and 3 selects the not-matched
                // one. Any other value, for example 1, 2 or -1, falls through to the
                // first-and-last procedure.
                if (AllSwipesReportType == 0)
                {
                    storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptMovementsEntry");
                }
                else if (AllSwipesReportType == 3)
                {
                    storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptMovementsEntry_NotMatched");
                }
                else
                {
                    storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptMovementsEntry_FirstAndLast");
                }

                 // The timeout is set after the branch, so it applies to whichever of the three
                 // commands was chosen.
                 storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeID", DbType.String, EmployeeId);
                this.db_Con.AddInParameter(storedProcCommand, "@LevelID", DbType.String, LevelID);
                // Convert.ToString applied to a string returns that string unchanged, null
                // included. The dates therefore reach the procedure as the caller's text, typed
                // DbType.String.
                this.db_Con.AddInParameter(storedProcCommand, "@FromDate", DbType.String, Convert.ToString(dtFromDate));
                this.db_Con.AddInParameter(storedProcCommand, "@ToDate", DbType.String, Convert.ToString(dtToDate));
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, empName);
                this.db_Con.AddInParameter(storedProcCommand, "@shift", DbType.Int32, shift);
                this.db_Con.AddInParameter(storedProcCommand, "@employeeCategory", DbType.Int32, employeeCategory);
                this.db_Con.AddInParameter(storedProcCommand, "@employeeType", DbType.Int32, employeeType);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, userGroupName);
                this.db_Con.AddInParameter(storedProcCommand, "@GradeLevel", DbType.String, gradeLevel);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
                // ParentId is bound as Int16, while shift, category and type are Int32 in this
                // method. Only ParentId is limited to the 16-bit range here.
                this.db_Con.AddInParameter(storedProcCommand, "@ParentId", DbType.Int16, ParentId);
                this.db_Con.AddInParameter(storedProcCommand, "@DesignationID", DbType.Int32, DesignationId);
                this.db_Con.AddInParameter(storedProcCommand, "@Gender", DbType.String, Gender);
                this.db_Con.AddInParameter(storedProcCommand, "@InTime", DbType.String, InTime);
                this.db_Con.AddInParameter(storedProcCommand, "@OutTime", DbType.String, OutTime);
                // strEmpAutoId is a long despite its name and is sent as Int64.
                this.db_Con.AddInParameter(storedProcCommand, "@EmpAutoId", DbType.Int64, strEmpAutoId);
                this.db_Con.AddInParameter(storedProcCommand, "@ExportType", DbType.Int32, ExportType);

                // Only the procedure chosen for type 0 receives @punchTypeValue. For types 3 and
                // the fallback the argument is ignored, and those procedures get the eighteen
                // shared parameters only.
                if (AllSwipesReportType == 0)
                {
                    this.db_Con.AddInParameter(storedProcCommand, "@punchTypeValue", DbType.String, punchTypeValue);
                }

                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }

        /// <summary>
        /// Calls Proc_TA_RptMovementsEntryWithMatchedPunches with the same filters as
        /// SelectMovementsEntryReport. There is no procedure choice and no punch type; instead an
        /// integer Type is passed through to the procedure.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet SelectMatchedMovementsEntryReport(string EmployeeId, string LevelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, Int32 DesignationId, string Gender, string InTime, string OutTime, int Type, long strEmpAutoId, int ExportType)
        {

            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptMovementsEntryWithMatchedPunches");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeID", DbType.String, EmployeeId);
                this.db_Con.AddInParameter(storedProcCommand, "@LevelID", DbType.String, LevelID);
                // The dates are passed straight through as strings, with no Convert.ToString step,
                // which gives the same result as in SelectMovementsEntryReport.
                this.db_Con.AddInParameter(storedProcCommand, "@FromDate", DbType.String, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@ToDate", DbType.String, dtToDate);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, empName);
                this.db_Con.AddInParameter(storedProcCommand, "@shift", DbType.Int32, shift);
                this.db_Con.AddInParameter(storedProcCommand, "@employeeCategory", DbType.Int32, employeeCategory);
                this.db_Con.AddInParameter(storedProcCommand, "@employeeType", DbType.Int32, employeeType);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, userGroupName);
                this.db_Con.AddInParameter(storedProcCommand, "@GradeLevel", DbType.String, gradeLevel);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
                this.db_Con.AddInParameter(storedProcCommand, "@ParentId", DbType.Int16, ParentId);
                this.db_Con.AddInParameter(storedProcCommand, "@DesignationID", DbType.Int32, DesignationId);
                this.db_Con.AddInParameter(storedProcCommand, "@Gender", DbType.String, Gender);
                this.db_Con.AddInParameter(storedProcCommand, "@InTime", DbType.String, InTime);
                this.db_Con.AddInParameter(storedProcCommand, "@OutTime", DbType.String, OutTime);
                // Type is an int declared DbType.String, so the provider sends its text form; for
                // example, 2 becomes "2".
                this.db_Con.AddInParameter(storedProcCommand, "@Type", DbType.String, Type);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpAutoId", DbType.Int64, strEmpAutoId);
                this.db_Con.AddInParameter(storedProcCommand, "@ExportType", DbType.Int32, ExportType);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }
        /// <summary>
        /// Calls Proc_TA_RptEmployeeInOut with fourteen values passed by position rather than by
        /// name. The array order, from EmployeeID through EmpAutoID, must therefore match the
        /// procedure's parameter order exactly.
        /// </summary>
        public DataSet EmployeeInOutDetails(string EmployeeID, string FromDate, string ToDate, string EmployeeName, int shift,int employeeCategory,int employeeType, string UserGroupName, string GradeLevel, string EmpSwipeCard, int ParentId, Int32 DesignationId, string Gender, int EmpAutoID)
        {
            DataSet dataSet = new DataSet();
            try
            {
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptEmployeeInOut", new object[] { EmployeeID, FromDate, ToDate, EmployeeName,
                    shift,employeeCategory,employeeType, UserGroupName, GradeLevel, EmpSwipeCard,  ParentId, DesignationId, Gender,EmpAutoID });
                storedProcCommand.CommandTimeout = 0;
                // ExecuteDataSet returns its own DataSet, which replaces the empty one created
                // above. This is the only select here that does not use LoadDataSet.
                dataSet = this.db_Con.ExecuteDataSet(storedProcCommand);
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }


        /// <summary>
        /// Calls Proc_TA_RptLateIn with seventeen named parameters, the last being a
        /// minimum-exception-hours value sent as text. Before binding, a null employee name is
        /// turned into an empty string; the other string filters are passed exactly as received.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet SelectLateInstanceReport(string Emp_Id, string levelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, Int32 DesignationId, string Gender, long strEmpAutoId, int ExportType, string minExceptHrs)
        {
            DataSet dataSet = new DataSet();
            try
            {
                // Only empName gets this null-to-empty replacement. A null in any other string
                // argument is bound as given.
                if (empName == null)
                {
                    empName = "";
                }
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptLateIn");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeID", DbType.String, Emp_Id);
                this.db_Con.AddInParameter(storedProcCommand, "@LevelID", DbType.String, levelID);
                this.db_Con.AddInParameter(storedProcCommand, "@FromDate", DbType.String, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@ToDate", DbType.String, dtToDate);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, empName);
                this.db_Con.AddInParameter(storedProcCommand, "@shift", DbType.Int32, shift);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeCategory", DbType.Int32, employeeCategory);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeType", DbType.Int32, employeeType);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, userGroupName);
                this.db_Con.AddInParameter(storedProcCommand, "@GradeLevel", DbType.String, gradeLevel);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
                // ParentId is bound as Int16 here as well, so it must fit in -32768 to 32767.
                this.db_Con.AddInParameter(storedProcCommand, "@ParentId", DbType.Int16, ParentId);
                this.db_Con.AddInParameter(storedProcCommand, "@DesignationID", DbType.Int32, DesignationId);
                this.db_Con.AddInParameter(storedProcCommand, "@Gender", DbType.String, Gender);
                // The auto id is a long sent as Int64, and ExportType is an Int32.
                this.db_Con.AddInParameter(storedProcCommand, "@EmpAutoId", DbType.Int64, strEmpAutoId);
                this.db_Con.AddInParameter(storedProcCommand, "@ExportType", DbType.Int32, ExportType);
                this.db_Con.AddInParameter(storedProcCommand, "@MINExceptionHOURS", DbType.String, minExceptHrs);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return dataSet;
        }

        /// <summary>
        /// Calls Proc_TA_RptAllException with the same filters as SelectLateInstanceReport,
        /// including the null-name replacement. It differs in three ways: EmpAutoID is an int bound
        /// as Int32, it is bound last, and there is no ExportType parameter.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public DataSet SelectExceptionReport(string Emp_Id, string levelID, string dtFromDate, string dtToDate, string empName, int shift, int employeeCategory, int employeeType, string userGroupName, string gradeLevel, string strSwipeCard, int ParentId, Int32 DesignationId, string Gender, string minExceptHrs, int EmpAutoID)
        {
            DataSet dataSet = new DataSet();
            try
            {
                // A null employee name becomes "" so the procedure always receives a string for
                // @EmployeeName. For example, a page that passes null gets the same result as one
                // that passes "".
                if (empName==null)
                {
                    empName = "";
                }
                DbCommand storedProcCommand = this.db_Con.GetStoredProcCommand("Proc_TA_RptAllException");
                storedProcCommand.CommandTimeout = 0;
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeID", DbType.String, Emp_Id);
                this.db_Con.AddInParameter(storedProcCommand, "@LevelID", DbType.String, levelID);
                this.db_Con.AddInParameter(storedProcCommand, "@FromDate", DbType.String, dtFromDate);
                this.db_Con.AddInParameter(storedProcCommand, "@ToDate", DbType.String, dtToDate);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeName", DbType.String, empName);
                this.db_Con.AddInParameter(storedProcCommand, "@shift", DbType.Int32, shift);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeCategory", DbType.Int32, employeeCategory);
                this.db_Con.AddInParameter(storedProcCommand, "@EmployeeType", DbType.Int32, employeeType);
                this.db_Con.AddInParameter(storedProcCommand, "@UserGroupName", DbType.String, userGroupName);
                this.db_Con.AddInParameter(storedProcCommand, "@GradeLevel", DbType.String, gradeLevel);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpSwipeCard", DbType.String, strSwipeCard);
                this.db_Con.AddInParameter(storedProcCommand, "@ParentId", DbType.Int16, ParentId);
                this.db_Con.AddInParameter(storedProcCommand, "@DesignationID", DbType.Int32, DesignationId);
                this.db_Con.AddInParameter(storedProcCommand, "@Gender", DbType.String, Gender);
                // minExceptHrs is sent as a string, so any numeric or time reading of it happens
                // inside the procedure.
                this.db_Con.AddInParameter(storedProcCommand, "@MINExceptionHOURS", DbType.String, minExceptHrs);
                this.db_Con.AddInParameter(storedProcCommand, "@EmpAutoID", DbType.Int32, EmpAutoID);
                this.db_Con.LoadDataSet(storedProcCommand, dataSet, "Table");
            }
            catch (Exception exception)
            {
                // As elsewhere, the caught exception goes straight back to the caller, and no
                // partial DataSet is returned.
                throw exception;
            }
            return dataSet;
        }










    }
