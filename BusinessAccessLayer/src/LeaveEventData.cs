/*
 * Wraps the leave-type and leave-policy stored procedures in one data class, so that the business
 * layer gets DataSets, integer flags or nothing back. Each method passes its arguments straight to
 * a named procedure, and the Enterprise Library binds them by position. Select methods return the
 * raw DataSet. Check methods read a single value from the first row of the first table. Write
 * methods build a command with no timeout and run it. Every call goes through one Database object,
 * which the constructor may swap for a connection built from a decrypted string.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

    /// <summary>
    /// Each instance keeps its own connection object and scratch fields, so one instance should not
    /// be shared by concurrent callers.
    /// </summary>
    public class LeaveEventData
    {
        /// <summary>
        /// Starts from the "DBConnection" configuration entry; the constructor replaces it whenever
        /// a decrypted connection string is available.
        /// </summary>
        Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");
        /// <summary>
        /// Shared result holder that several select methods overwrite and then return, so a
        /// caller's earlier DataSet reference can point to the same object a later select on this
        /// instance reassigns.
        /// </summary>
        DataSet ds_LeaveDetails = new DataSet();
        /// <summary>
        /// Shared by the integer check methods, which each overwrite it before returning it, so its
        /// value only reflects the most recent check.
        /// </summary>
        int count;

        /// <summary>
        /// Holds the last result of CheckCountFacorLeaveTypes, and stays empty until that method
        /// runs.
        /// </summary>
        String strCount = String.Empty;
        #region "Constructors"
        /// <summary>
        /// Chooses the connection at construction, so every later call on the instance uses the
        /// same database.
        /// </summary>
        public LeaveEventData()
        {
            string strConn = String.Empty;
            strConn = Cryptographys.Cryptography.GetDecryptedConnectionString();          
            // An empty result leaves the configuration-based connection in place; any other value
            // replaces it.
            if (strConn != String.Empty)
            {
                ResetDatabaseConnection(strConn);
            }

        }

        /// <summary>
        /// Replaces DBCon with a SQL Server database built from the given string, and all later
        /// calls use it.
        /// </summary>
        public void ResetDatabaseConnection(string strDecryptedString)
        {
            DbProviderFactory o = DBCon.DbProviderFactory;
            // re-initialize the database connection with the new connection settings
            DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
        }

        #endregion "Constructors"

        #region "Leave Methods"


        //*********************** Select methods ***********************

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public DataSet SelectLeaveTypeDetails(string UserGroupName)
        {

            try
            {
                // The Enterprise Library fills the procedure's parameters in declaration order
                // from the trailing arguments, so their order here must match the procedure.
                ds_LeaveDetails = DBCon.ExecuteDataSet("Proc_TA_GetLeaveTypeDetails", UserGroupName); 
                
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds_LeaveDetails;
        }


        /// <summary>
        /// Marked as the default select for data-source controls that discover DataObject methods.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public DataSet SelectAutoCompleteExtender(string Id, string CardNo, string Empautoid, string ParentLevelId)
        {
            try
            {
                
                // The four strings go to the procedure in the order Id, CardNo, Empautoid,
                // ParentLevelId; nulls are passed through unchanged.
                ds_LeaveDetails = DBCon.ExecuteDataSet("Proc_TA_AutoCompleteExtender", Id, CardNo, Empautoid, ParentLevelId);


            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds_LeaveDetails;

        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public DataSet SelectAutoCompleteExtenderForReports(string Id, string CardNo, string Empautoid, string ParentLevelId)
        {
            try
            {
              // Same argument shape as SelectAutoCompleteExtender, but it calls the
              // report-specific procedure, so the two can return different rows.
              ds_LeaveDetails = DBCon.ExecuteDataSet("Proc_TA_AutoCompleteExtenderForReports", Id, CardNo, Empautoid, ParentLevelId);
                

            }
            catch (Exception eError)
            {
                throw eError;
            }
            return ds_LeaveDetails;

        }

        public DataSet SelectLeavePolicyDetails(string UserGroupName, string EmployeeCategory, string EmployeeType, string gender, string Religion)
        {
            try
            {
                // Filters by the five strings in positional order; the int-based
                // SelectLeavePolicyDetails overload below calls a different procedure.
                ds_LeaveDetails = DBCon.ExecuteDataSet("Proc_TA_GetLeavePolicyDetails",UserGroupName,EmployeeCategory,EmployeeType,gender,Religion);
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds_LeaveDetails;

        }



        public DataSet SelectLeaveTypeDetailsById(int id, string UserGroupName)
        {
            try
            {
                // Looks up one leave type by id, scoped to the user group, and returns it in the
                // shared result holder.
                ds_LeaveDetails = DBCon.ExecuteDataSet("Proc_TA_GetLeaveTypeDetailsById", id,UserGroupName);
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds_LeaveDetails;
        }

        //*********************** Insert methods ***********************


        public void InsertLeaveTypeDetails(string LeaveType, string LeaveDescription, long Emp_Id, int EmployeeCategory, int Employeetype, string Gender, int Religion, int CountFactor,int IsProrataRequired, int IsDocProofRequired, int leavetypeID)
        {
            try
            {

                DbCommand dBcom;
                
                // CountFactor is passed fourth, ahead of EmployeeCategory and Employeetype, which
                // differs from the method's own parameter order, so callers must not reorder the
                // call to match the signature.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_Insert_LeaveTypeDetails", LeaveType, LeaveDescription, Emp_Id, CountFactor, EmployeeCategory, Employeetype, Gender,Religion,IsProrataRequired,IsDocProofRequired,leavetypeID);
                // A timeout of zero lets ADO.NET wait without a limit, so a slow insert blocks the
                // caller instead of throwing a timeout.
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);

            }
            catch (Exception eError)
            {
                throw eError;
            }
        }

        //*********************** Update methods ***********************

        public void UpdateLeaveTypeDetails(string LeaveType, string LeaveDescription, int Id, int employeeId, int CountFactor, int EmpCatagory, int   empType,string Gender,int Religion)
        {
            try
            {


                DbCommand dBcom;

                // Here Id and employeeId come before CountFactor; this order is bound positionally
                // to the update procedure's parameters.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_Update_LeaveTypeDetails", LeaveType, LeaveDescription, Id, employeeId, CountFactor, EmpCatagory, empType,Gender,Religion);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);

            }
            catch (Exception eError)
            {
                throw eError;
            }
        }

        //*********************** Delete methods ***********************

        public void Delete_LeaveTypes(string LeaveTypeId, int auditEmpId)
        {
            try
            {
                DbCommand dBcom;
                // One procedure handles delete and restore for leave types; the first argument
                // picks the action, and this method sends "TemporaryDelete".
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreLeaveType", "TemporaryDelete", LeaveTypeId, auditEmpId);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void PermanentDeleteLeaveTypes(string LeaveTypeId, int auditEmpId)
        {
            try
            {
                DbCommand dBcom;
                // Same procedure with "PermanentDelete"; callers can run
                // CheckPermanentDeleteLeavePermanentDelete-style checks such as
                // CheckPermanentDeleteLeaveTypes first to see the procedure's answer.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreLeaveType", "PermanentDelete", LeaveTypeId, auditEmpId);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckPermanentDeleteLeaveTypes(string LeaveTypeId)
        {
            DataSet ds = new DataSet();
            try
            {
                // Returns the "Ltype" value of the first row; an empty result throws
                // IndexOutOfRangeException, and a null value makes Convert.ToInt32 throw.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveTypeForPermanentDelete", LeaveTypeId);

                count = Convert.ToInt32(ds.Tables[0].Rows[0]["Ltype"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }

        public void RestoreLeaveTypes(string LeaveTypeId, int auditEmpId)
        {
            try
            {
                DbCommand dBcom;
                // Sends "Restore" to the shared delete and restore procedure, with the same id
                // string and audit employee as the delete calls.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreLeaveType", "Restore", LeaveTypeId, auditEmpId);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //*********************** Check methods ***********************

        public int CheckLeaveType_Update(string LeaveType, int Id)
        {
            DataSet ds = new DataSet();
            try
            {
                // Passes the proposed name together with the record's own id, so the procedure can
                // compare against the other records during an update.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeave_Update", LeaveType, Id);

                count = Convert.ToInt32(ds.Tables[0].Rows[0]["Ltype"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }

        public string CheckCountFacorLeaveTypes(int LeaveTypeId)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckCountFacorLeaveTypes",LeaveTypeId);

                // Convert.ToString turns a database null into an empty string, so this method
                // returns "" rather than throwing when the count is null.
                strCount = Convert.ToString(ds.Tables[0].Rows[0]["count"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strCount;
        }

        public int CheckLeaveType_Insert(string LeaveType)
        {
            DataSet ds = new DataSet();
            try
            {
                // Insert-time variant that gets only the name, because no id exists yet.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeave_Insert", LeaveType);

                count = Convert.ToInt32(ds.Tables[0].Rows[0]["Ltype"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }

        public int CheckLeaveType(int LeaveType)
        {
            DataSet ds = new DataSet();
            try
            { 
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveType",LeaveType);

                // DataRow lookups by column name ignore case, so "LType" here and "Ltype"
                // elsewhere resolve to the same column when only one of them exists.
                count = Convert.ToInt32(ds.Tables[0].Rows[0]["LType"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }

        public int CheckRestoreLeaveType(int LeaveTypeId)
        {
            DataSet ds = new DataSet();
            try
            {
                // Result is read from the first row's "LType" column, the same way as in the other
                // integer checks.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckRestoreLeaveType",LeaveTypeId);

                count = Convert.ToInt32(ds.Tables[0].Rows[0]["LType"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }

        public int CheckLeaveType_LeaveApp(int LeaveType)
        {
            DataSet ds = new DataSet();
            try
            {
                // Same single-value pattern as CheckLeaveType, but it calls the procedure used for
                // leave applications.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveType_LeaveApp", LeaveType);

                count = Convert.ToInt32(ds.Tables[0].Rows[0]["LType"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }

        #region LeavePolicy Methods

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public DataSet SelectAllLeavePolicy(string strUserGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                // The char 'A' with id 0 selects the list mode of the procedure that
                // SelectLeavePolicyByID calls with 'P' and a real id.
                ds = DBCon.ExecuteDataSet("Proc_TA_SelectLeavePolicy",'A',0, strUserGroupName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public DataSet SelectAllLeavePolicyforEmployeeFilters(string LeavePolicy)
        {
            DataSet ds = new DataSet();
            try
            {
                // Passes the policy value through as a string for the employee-filter variant of
                // the select.
                ds = DBCon.ExecuteDataSet("Proc_TA_SelectLeavePolicyforEmployeeFilters",LeavePolicy);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet SelectLeavePolicyByID(int LeavePolicyID, string UserGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                // Same procedure as SelectAllLeavePolicy, with 'P' and the given id in place of
                // 'A' and 0.
                ds = DBCon.ExecuteDataSet("Proc_TA_SelectLeavePolicy", 'P', LeavePolicyID,UserGroupName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet ViewLeavePolicyDetails(string UserGroupName, string EmployeeCategory, string EmployeeType, string Gender, string Religion)
        {
            DataSet ds = new DataSet();
            try
            {
                // 'P' goes first, then the five filter strings; the procedure receives six
                // positional values.
                ds = DBCon.ExecuteDataSet("Proc_TA_ViewLeavePolicyDetails", 'P', UserGroupName, EmployeeCategory, EmployeeType, Gender, Religion);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public int LeavePolicyName(string PolicyName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeavepolicyName", PolicyName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reads the first column of the first row by position, so the procedure's column name
            // does not matter, but an empty result set throws.
            return Convert.ToInt32((ds.Tables[0]).Rows[0][0]);
        }




            /// <summary>
            /// Passes the id together with the name, so the procedure can tell an existing record's
            /// own name apart from a clash with another record.
            /// </summary>
            public int CheckPolicyName(int PolicyId,string Policyname)
            {
                DataSet ds = new DataSet();
                try
                {
                    ds = DBCon.ExecuteDataSet("Proc_TA_PolicyName",  PolicyId,Policyname);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return Convert.ToInt32((ds.Tables[0]).Rows[0][0]);
            }

        public void UpdateLeavePolicy(char type, int LeavePolicyID, string PolicyName, string Permission_MaxHrs_Month, int Permission_MaxInstances_Month, string Permission_MaxHrs_Instance, int Employee_Id, int PermissionBeforeLeave, int PermissionAfterLeave, int OtHourWise, int OtDayWise, string OtMinHrs, int EmployeeCategory, int EmployeeType, string Gender, int Religion, string  strHalfDayCompOff, int iValidDays,int companyID, string minHrsIns)
        {
            try
            {
                DbCommand dBcom;
               
                // The char type is forwarded first, so one procedure serves whichever mode the
                // caller selects. All twenty values are bound by position, and half-day comp-off
                // and the minimum hours are sent as strings.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_InsertLeavePolicy", type, LeavePolicyID, PolicyName, Permission_MaxHrs_Month, Permission_MaxInstances_Month, Permission_MaxHrs_Instance, Employee_Id, PermissionBeforeLeave, PermissionAfterLeave, OtHourWise, OtDayWise, OtMinHrs, EmployeeCategory, EmployeeType, Gender, Religion, strHalfDayCompOff, iValidDays, companyID, minHrsIns);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);

            
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public void Delete_LeavePolicies(string LeavePolicyIDs, int auditEmpId)
        {
            try
            {
                DbCommand dBcom;
                // Policies use their own delete and restore procedure, with the same action words
                // as leave types: here "TemporaryDelete".
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreLeavePolicy", "TemporaryDelete", LeavePolicyIDs, auditEmpId);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void PermanentDeleteLeavePolicies(string LeavePolicyIDs, int auditEmpId)
        {
            try
            {
                DbCommand dBcom;
                // Sends "PermanentDelete" for the given policy id string.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreLeavePolicy", "PermanentDelete", LeavePolicyIDs, auditEmpId);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void RestoreLeavePolicies(string LeavePolicyIDs, int auditEmpId)
        {
            try
            {
                DbCommand dBcom;

                // Sends "Restore" for the given policy id string.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_DeleteRestoreLeavePolicy", "Restore", LeavePolicyIDs, auditEmpId);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overload by parameter type: an int id reads policy detail rows, while the five-string
        /// version filters policies.
        /// </summary>
        public DataSet SelectLeavePolicyDetails(int LeavePolicyID)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_SelectLeavePolicyDetails", LeavePolicyID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public void InsertLeavePolicyDetails(int Policy_Id, int LeaveType_Id, float MaxDays_applicable, float MaxDays_Month, float MaxDays_avail, float MinDays_avail, int Spells, float MaxDays_Acc, bool LossOfPay, float Max_LOP_Days, bool Count_BeforeWeeklyOff, bool Count_AfterWeeklyOff, bool Count_Intervening, bool Borrow_FromNextYear, bool Carry_ToNextYear, bool Encashment, float Calc_Factor, float fltMinWorkDays, bool WeekDays, bool WeekOff, bool Leave, bool Holidays, float ApplicableAfterDays, int Employee_Id, int AvailServicePeriod)
        {
            try
            {
                DbCommand dBcom;
                // Twenty-five values are bound in this exact order. The bool arguments reach the
                // procedure as bit parameters and the float arguments as real values.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_InsertLeavePolicyDetails", Policy_Id, LeaveType_Id, MaxDays_applicable, MaxDays_Month, MaxDays_avail, MinDays_avail, Spells, MaxDays_Acc, LossOfPay, Max_LOP_Days, Count_BeforeWeeklyOff, Count_AfterWeeklyOff, Count_Intervening, Borrow_FromNextYear, Carry_ToNextYear, Encashment, Calc_Factor, fltMinWorkDays, WeekDays, WeekOff, Leave, Holidays, ApplicableAfterDays, Employee_Id, AvailServicePeriod);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void PermanentDeleteLeavePolicyDetails(int LeavePolicyID)
        {
            try
            {
                DbCommand dBcom;
                // Removes the detail rows of one policy, a step a caller can take before
                // re-inserting them with InsertLeavePolicyDetails.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_DeleteLeavePolicyDetails", LeavePolicyID);
                dBcom.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(dBcom);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CheckLeavePolicy(int LeavePolicy)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeavePolicy", LeavePolicy);

                // Unlike the leave-type checks, this reads a column named "count".
                count = Convert.ToInt32(ds.Tables[0].Rows[0]["count"]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }

        public DataSet  CheckLeavePolicyDuplicate(int LeavePolicy)
        {
            DataSet ds = new DataSet();
            try
            {
                // Calls the restore-check procedure but returns the whole DataSet, so callers
                // inspect its rows themselves.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckRestoreLeavePolicy", LeavePolicy);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public int selectMAXLeavePolicyID()
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_SelectMAXLeavePolicyID");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reads "MAX_PolicyID" from the first row; if the procedure returns null there,
            // Convert.ToInt32 throws instead of returning 0.
            return Convert.ToInt32(ds.Tables[0].Rows[0]["MAX_PolicyID"]);
        }

        #endregion

        #region Leave Policy Filter

        public DataSet SelectLeavePolicyDetailsBasedOnFilter(int EmployeeCategory, int EmployeeType, string gender, int Religion)
        {
            try
            {
                // Same filter fields as the string-based policy lookup, but category, type and
                // religion are ints here.
                ds_LeaveDetails = DBCon.ExecuteDataSet("Proc_TA_SelectLeavePolicyDetailsBasedOnFilter",EmployeeCategory,EmployeeType, gender,Religion);
            }
            catch (Exception eError)
            {
                throw eError;
            }

            return ds_LeaveDetails;
        }

        #endregion


        public string[] commaStringToArray(string strComma)
        {
            // Splits on every comma and keeps empty entries; for example "3,7,,9" gives four
            // items, "3", "7", "" and "9". A null input throws NullReferenceException.
            string[] singleString = strComma.Split(',');

            string[] multiStrings = new string[singleString.Length];

            // Copies each piece into a new array of the same length, so the result holds exactly
            // the split items in their original order.
            for (int i = 0; i < singleString.Length; i++)
            {
                multiStrings[i] = Convert.ToString(singleString[i]);
            }
            return multiStrings;
        }

        public int ImportPreviousYearLeaveBalance(string importData)
        {
            int  iOutputInfo;
            try
            {
                DbCommand dBcom;

                // The whole import payload goes to the procedure as a single string argument.
                dBcom = DBCon.GetStoredProcCommand("Proc_TA_LeaveBalanceImport", importData);
                dBcom.CommandTimeout= 0;
                // ExecuteNonQuery returns the number of rows affected, or -1 when the procedure
                // suppresses row counts, and that value is returned to the caller as is.
                iOutputInfo= DBCon.ExecuteNonQuery(dBcom);
            }
            catch
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
            return iOutputInfo;
            
        }

        #endregion "Leave methods"
    
  }
