/*
 * Data access for permission applications, which are requests for hours away during a shift: their
 * selection, insertion, editing, deletion, sanction and conversation records, plus lookups of
 * shift, employee code, reporting and approval people. Each public method sends its arguments
 * positionally to one stored procedure through the Enterprise Library Database held in DBCon, then
 * returns the resulting DataSet, its first DataTable, a count, or nothing. The constructor may
 * repoint DBCon at a decrypted SQL Server connection string before any call is made. Several
 * selects first convert user-entered dates from the format stored in the web session, treating
 * "01/01/1900" as "no date". Most results are also kept in instance DataSet fields that each call
 * overwrites, so one instance should not serve overlapping callers.
 */
using System;
using System.Linq;
using System.Data;
using System.Resources;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web.Hosting;
using System.Web.UI;
using System.Web;
using Cryptographys;

    /// <summary>
    /// Class for to handle the permission application data
    /// </summary>
    public class PermissionEventData
    {
        /// <summary>
        /// Holds the value most recently read by CheckPermissionHours or CheckPermissionUpdate;
        /// both methods write it, so it only reflects whichever of them ran last.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Field initializers run before the constructor body, so this configured "DBConnection"
        /// database is always created first, even when the constructor then replaces it with a
        /// decrypted connection.
        /// </summary>
        Database DBCon = DatabaseFactory.CreateDatabase("DBConnection");

        /// <summary>
        /// These fields keep the result of the last call that assigned them, and some are shared:
        /// ds_PermissionDetails is written by every selectPermissionDetails overload, by
        /// selectPermissionDetailsSuperAdmin and by the second EditPermissionApplication overload.
        /// Each call assigns a new DataSet to the field rather than filling the old one, so a
        /// DataSet handed back by an earlier call is not changed by a later call.
        /// </summary>
        DataSet ds_PermissionDetails = new DataSet();
        /// <summary>
        /// Shared by CheckPermissionHours and CheckPermissionBeforeAfterWithLeave, which overwrite
        /// each other's stored result.
        /// </summary>
        DataSet ds_CheckPermissionHours = new DataSet();
        DataSet ds_PermissionByPermissionID = new DataSet();
        DataSet ds_PermissionHoursAlreadyTaken = new DataSet();
        DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
        DataSet ds_EmailIdOfReportingTo = new DataSet();
        DataSet ds_CheckPermissionUpdate = new DataSet();
        DataSet ds_PermissionByPermissionId  = new DataSet();
        DataSet ds_PermissionSanctionDetailsForSuperAdmin = new DataSet();
        DataSet ds_PermissionSanctionDetails = new DataSet();
       

        /// <summary>
        /// After the field initializers have run, swaps in the decrypted connection when one is
        /// available, so every method below uses it without further setup.
        /// </summary>
        public PermissionEventData()
        {
            string strDecryptedString = string.Empty;
            strDecryptedString = Cryptography.GetDecryptedConnectionString();
            // Only a non-empty decrypted string replaces the connection; an empty result leaves
            // the configured "DBConnection" database in use.
            if (strDecryptedString != string.Empty)
            {
                ResetDatabaseConnection(strDecryptedString);
            }
        }

        /// <summary>
        /// Public, so a caller can repoint an existing instance at another connection string; it
        /// affects every later call on this instance but not calls already made.
        /// </summary>
        public void ResetDatabaseConnection(string strDecryptedString)
        {
            DbProviderFactory _Factory = DBCon.DbProviderFactory;
            // From here on the instance talks to SQL Server through a SqlDatabase, whatever
            // provider the configured connection used.
            DBCon = new SqlDatabase(strDecryptedString);
        }

        /// <summary>
        /// Select LeavePermission Details base Employee ID
        /// </summary>
        /// <param name="Employee_Id"></param>
        /// <returns></returns> 
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public DataSet selectPermissionDetails(int Employee_Id, string GradeLevel, string LevelRights, string PermissionStartDate, string PermissionEndDate, string UserGroupName, int parentLevelId)
        {
            try
            {
                // "01/01/1900" is the sentinel for "no date filter"; in that case both dates are
                // sent to the procedure untouched and no session access happens.
                if (PermissionStartDate != "01/01/1900")
                {
                    cls_Common common1 = new cls_Common();
                    // Requires a current HTTP request with session state. Convert.ToString turns a
                    // missing "MDateFormat" into an empty string here, whereas the ToString() call
                    // in the open-end-date branch throws on a missing value.
                    string strDateFormatCode = System.Convert.ToString(HttpContext.Current.Session["MDateFormat"]);
                    PermissionStartDate = common1.DateConvertion(strDateFormatCode, PermissionStartDate);
                    // An open end date with a real start date means "up to today", so the range
                    // always has a concrete upper bound.
                    if (PermissionEndDate == "01/01/1900")
                    {
                       
                        DateTime CurrDate = DateTime.Now;
                        // Round-tripping through ToShortDateString drops the time of day, leaving
                        // today's date at midnight.
                        CurrDate = Convert.ToDateTime(CurrDate.ToShortDateString());
                        // Today is first formatted in the session's own format, so the next line
                        // can convert it exactly like a date the user typed.
                        PermissionEndDate = CurrDate.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());

                        PermissionEndDate = common1.DateConvertion(strDateFormatCode, PermissionEndDate);
                    }
                    else
                    {
                        PermissionEndDate = common1.DateConvertion(strDateFormatCode, PermissionEndDate);
                    }
                   

                }
                // Enterprise Library assigns these values to the procedure's discovered parameters
                // by position, so the argument order must match the procedure's parameter order
                // exactly.
                ds_PermissionDetails = DBCon.ExecuteDataSet("Proc_TA_SelectPermissionDetailsByEmpId",
                    Employee_Id, GradeLevel, LevelRights, PermissionStartDate, PermissionEndDate, UserGroupName,parentLevelId);
            }
            catch (Exception ex)
            {
                // Every catch in this class rethrows the same exception, so callers see every
                // database or conversion failure.
                throw ex;
            }
            return ds_PermissionDetails;
        }


        /// <summary>
        /// Same date handling as the employee overload of selectPermissionDetails, but it calls a
        /// different procedure with extra filters for code, name and swipe card.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public DataSet selectPermissionDetailsSuperAdmin(int Employee_Id,string UserGroupName, string GradeLevel, string LevelRights, string EmpCodeId, string EmpFirstName, string PermissionStartDate, string PermissionEndDate, string strSwipeCard,int parentLevelId)
        {
            try
            {
                if (PermissionStartDate != "01/01/1900")
                {

                    cls_Common common1 = new cls_Common();

                    string strDateFormatCode = System.Convert.ToString(HttpContext.Current.Session["MDateFormat"]);

                    PermissionStartDate = common1.DateConvertion(strDateFormatCode, PermissionStartDate);
                    if (PermissionEndDate == "01/01/1900")
                    {
                       
                        DateTime CurrDate = DateTime.Now;
                        CurrDate = Convert.ToDateTime(CurrDate.ToShortDateString());
                        PermissionEndDate = CurrDate.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());

                        PermissionEndDate = common1.DateConvertion(strDateFormatCode, PermissionEndDate);
                    }
                    else
                    {
                        PermissionEndDate = common1.DateConvertion(strDateFormatCode, PermissionEndDate);
                    }
                    
                }
                // The user group name comes second here, unlike the employee overload, because the
                // positional order follows this procedure's parameter list.
                ds_PermissionDetails = DBCon.ExecuteDataSet("Proc_TA_SelectPermissionDetails",
                    Employee_Id,UserGroupName, GradeLevel, LevelRights, EmpCodeId, EmpFirstName, PermissionStartDate, PermissionEndDate, strSwipeCard, parentLevelId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds_PermissionDetails;
        }

        /// <summary>
        /// Both GetMaxNoOfHours_ByLeavePolicy overloads call the same procedure and differ only in
        /// whether a permission date is sent.
        /// </summary>
        public DataSet GetMaxNoOfHours_ByLeavePolicy(int Employee_Id)
        {
            DataSet dsMaxNoOfHours = new DataSet();
            try
            {
                dsMaxNoOfHours = DBCon.ExecuteDataSet("Proc_TA_GetMaxPermissionHoursByLeavePolicy", 
                Employee_Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsMaxNoOfHours;
        }


        /// <summary>
        /// The date string is passed as given, with no session-format conversion.
        /// </summary>
        public DataSet GetMaxNoOfHours_ByLeavePolicy(int Employee_Id,string PermissionDate)
        {
            DataSet dsMaxNoOfHours = new DataSet();
            try
            {
                dsMaxNoOfHours = DBCon.ExecuteDataSet("Proc_TA_GetMaxPermissionHoursByLeavePolicy",
                Employee_Id,PermissionDate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsMaxNoOfHours;
        }


        /// <summary>
        /// Check permission hours
        /// </summary>
        /// <param name="Employee_Id"></param>
        /// <param name="PermissionDate"></param>
        /// <param name="Permission_FromTime"></param>
        /// <param name="Permission_EndTime"></param>
        /// <returns></returns>
        public int CheckPermissionHours(int Employee_Id, String PermissionDate, String Permission_FromTime, String Permission_EndTime)
        {
            try
            {
                // The procedure's answer is read from the first row of its first table, after the
                // try block.
                ds_CheckPermissionHours = DBCon.ExecuteDataSet("Proc_TA_CheckPermissionHours", 
                    Employee_Id, PermissionDate, Permission_FromTime, Permission_EndTime);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reads column "CS" of the first row. An empty result throws an index error, and a
            // DBNull value makes Convert.ToInt32 throw, so the procedure must always return one
            // row with a value. The value is also kept in the shared count field.
            count = Convert.ToInt32(ds_CheckPermissionHours.Tables[0].Rows[0]["CS"]);
            return count;
        }

        /// <summary>
        /// Check permission update
        /// </summary>
        /// <param name="Employee_Id"></param>
        /// <param name="PermissionDate"></param>
        /// <param name="Permission_FromTime"></param>
        /// <param name="Permission_EndTime"></param>
        /// <returns></returns>
        public int CheckPermissionUpdate(int Employee_Id, String PermissionDate, String Permission_FromTime, String Permission_EndTime)
        {
            try
            {
                // Same shape as CheckPermissionHours but against the update-check procedure, so
                // the same first-row "CS" rule applies.
                ds_CheckPermissionUpdate = DBCon.ExecuteDataSet("Proc_TA_CheckPermissionUpdate",
                    Employee_Id, PermissionDate, Permission_FromTime, Permission_EndTime);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The same single-row, non-null "CS" requirement holds here; this also overwrites
            // count.
            count = Convert.ToInt32(ds_CheckPermissionUpdate.Tables[0].Rows[0]["CS"]);

            return count;
        }


        /// <summary>
        /// Insert LeavePermission Application details
        /// </summary>
        public DataSet InsertPermissionHours(int EmployeeID, String Permission_Date, int PermissionType_id,
        String Permission_FromTime, String Permission_EndTime, String Reason, String auEmpId, String YearSettings_Id
        , string strPermissionStatus, string strCcMail,string NoOfHours)
        {
            DataSet dsinsertId = new DataSet();
            try
            {
                // The command is built explicitly instead of passing the procedure name to
                // ExecuteDataSet, so that its timeout can be set before it runs.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_InsertPermission", EmployeeID, Permission_Date, PermissionType_id,
                   Permission_FromTime, Permission_EndTime, Reason, auEmpId, YearSettings_Id, strPermissionStatus, strCcMail, NoOfHours);
                // A CommandTimeout of 0 tells ADO.NET to wait without limit, so a slow insert
                // blocks the caller rather than failing with a timeout.
                cmd.CommandTimeout = 0;
                // Returns whatever rows the procedure selects after inserting; the method itself
                // does not read them.
                dsinsertId = DBCon.ExecuteDataSet(cmd);
            }
            catch (Exception ex)
            {    
                throw ex;
            }
            return dsinsertId;
        }

        public void InsertPrevPermissionHours(double Cur_Perm_ID, double Prev_Perm_ID, string Prev_Perm_date, string Prev_Perm_ShiftTime, string Prev_Perm_InTime, string Prev_Perm_LateHours, string Prev_Perm_Reason, string Prev_Perm_ReceivedDate)
        {
            try
            {
                // Takes both permission IDs as double and runs the procedure without reading any
                // result; the timeout is again unlimited.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_InsertPrevPermission_Nordanix", Cur_Perm_ID, Prev_Perm_ID, Prev_Perm_date, Prev_Perm_ShiftTime, Prev_Perm_InTime, Prev_Perm_LateHours, Prev_Perm_Reason, Prev_Perm_ReceivedDate);
                cmd.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetPermissionConversation(int permissionApplicationId)
        {
            DataSet dsConversation = new DataSet();
            try
            {
                // Returns the procedure's rows for one application unchanged; nothing is cached in
                // a field.
                dsConversation = DBCon.ExecuteDataSet("Proc_TA_GetPermissionConversation", permissionApplicationId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsConversation;
        }

        public void UpdatePermissionApplicationConversation(int PermissionApplicationId, string status, int commentsBy, string remarks, int empAutoId)
        {
            try
            {
                // Uses the command object with the default timeout, unlike the insert and delete
                // methods, which set it to 0.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_UpdatePermissionApplicationConversation", PermissionApplicationId, status, commentsBy, remarks, empAutoId);
                DBCon.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Select Permission Details base Permission ID
        /// </summary>
        /// <param name="Permission_Id"></param>
        /// <returns></returns>
        public DataSet SelectLeavePermissionByPermissionId(int Permission_Id)
        {
            try
            {
                // Differs from GetPermissionByPermissionId by calling a different procedure and
                // returning the whole DataSet instead of its first table.
                ds_PermissionByPermissionID = DBCon.ExecuteDataSet("Proc_TA_SelectPermissionDetailsByPermissionId",
                Permission_Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds_PermissionByPermissionID;
        }

        /// <summary>
        /// Edit LeavePermission detials
        /// </summary>
        /// <param name="Permission_Id"></param>
        /// <param name="EmployeeID"></param>
        /// <param name="PermissionType_id"></param>
        /// <param name="Permission_FromTime"></param>
        /// <param name="Permission_EndTime"></param>
        /// <param name="Reason"></param>
        /// <param name="auEmpId"></param>
        public DataSet EditPermissionApplication(int Permission_Id, int EmployeeID, int PermissionType_id,
       string PermissionDate, string Permission_FromTime, string Permission_EndTime, string Reason, string auEmpId, string NumberOfHours, string strStatus)
        {
            // A local DataSet is used here, so this overload does not touch ds_PermissionDetails.
            DataSet ds = new DataSet();
            try
            {
                // Ten values are sent, with null in the ninth position where the other overload
                // sends its CC mail string and no YearSettingId at the end. The EmployeeID
                // parameter is not part of the argument list.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_UpdatePermissionApplication",
                Permission_Id, PermissionType_id, PermissionDate, Permission_FromTime, Permission_EndTime, Reason, auEmpId, strStatus, null, NumberOfHours);
                // Unlimited timeout, as with insert; the other EditPermissionApplication overload
                // keeps the default timeout.
                cmd.CommandTimeout = 0;
                ds = DBCon.ExecuteDataSet(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// Edit LeavePermission detials
        /// </summary>
        /// <param name="Permission_Id"></param>
        /// <param name="PermissionType_id"></param>
        /// <param name="PermissionDate"></param>
        /// <param name="Permission_FromTime"></param>
        /// <param name="Permission_EndTime"></param>
        /// <param name="Reason"></param>
        /// <param name="auEmpId"></param>
        public DataSet EditPermissionApplication(int Permission_Id, int PermissionType_id,
       string PermissionDate, string Permission_FromTime, string Permission_EndTime, string Reason, string auEmpId,string status,string strCCMail,string strPerHours,string YearSettingId)
        {
            try
            {
                // Passes eleven values to the same procedure, including CC mail, hours and year
                // setting, and stores the result in the shared ds_PermissionDetails field.
                ds_PermissionDetails = DBCon.ExecuteDataSet("Proc_TA_UpdatePermissionApplication",
                Permission_Id, PermissionType_id, PermissionDate, Permission_FromTime, Permission_EndTime, Reason, auEmpId, status, strCCMail, strPerHours,YearSettingId);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds_PermissionDetails;
        }

        /// <summary>
        /// delete  Single Permission Application.
        /// </summary>
        /// <param name="Permission_Id"></param>
        public void Delete_PermissionApplication(int Permission_Id, int auEmpId)
        {
            // The command is created before the try block, but the catch only rethrows, so a
            // failure here reaches the caller the same way.
            DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_DeletePermissionApplication",
                Permission_Id, auEmpId);
            try
            {
                // Unlimited timeout, so the delete runs until the procedure completes.
                cmd.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Getting no o fhours already taken for a month
        /// </summary>
        public DataSet GetHoursAlreadyTaken(int Employee_Id, DateTime permissionDate)
        {
            try
            {
                // Unlike most methods, the date is passed as a DateTime rather than a preformatted
                // string, so no session format is involved.
                ds_PermissionHoursAlreadyTaken = DBCon.ExecuteDataSet("Proc_TA_GetPermissionHoursAlreadyTaken", Employee_Id, permissionDate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds_PermissionHoursAlreadyTaken;
        }

        /// <summary>
        /// Get Email Id of sanction authority for leave permission 
        /// </summary>
        /// <param name="Employee_Id"></param>
        /// <returns></returns>
        public DataSet SelectMailIdOfSanctionAuthority(int Employee_Id)
        {
            try
            {
                // Returns the procedure's rows as they are; reading the address out of them is
                // left to the caller.
                ds_EmailIdOfSanctionAuthority = DBCon.ExecuteDataSet("Proc_TA_SelectEmailOfSanctionAuthorityByEmpId",
                Employee_Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds_EmailIdOfSanctionAuthority;
        }

        /// <summary>
        /// Get Email Id of reporting to for leave permission 
        /// </summary>
        /// <param name="Employee_Id"></param>
        /// <returns></returns>
        public DataSet SelectMailIdOfReportingTo(int Employee_Id)
        {
            try
            {
                // Same pattern as the sanction-authority lookup, against the reporting-to
                // procedure.
                ds_EmailIdOfReportingTo = DBCon.ExecuteDataSet("Proc_TA_SelectEmailOfReportingToByEmpId",
                Employee_Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds_EmailIdOfReportingTo;
        }

        /// <summary>
        /// Select PermissionDetails by PermissionId
        /// </summary>
        public DataTable GetPermissionByPermissionId(int Permission_Id)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_GetPermissionByPermissionId",
                    Permission_Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns only the first table, so a procedure that returns no result set makes this
            // line throw.
            return ds.Tables[0];
        }

        public void UpdatePermissionSanction(int Permission_Id, string Status, string Remarks, int auEmpId)
        {
            // Runs as a non-query with unlimited timeout; any status or remarks validation is left
            // to the procedure.
            DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_UpdatePermissionSanction",
                Permission_Id, Status, Remarks, auEmpId);
            try
            {
                cmd.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// select the  PermissionSanctionDetails For SuperAdmin 
        /// </summary>
        /// <param name="Employee_Id"></param>
        /// <param name="LevelId"></param>
        /// <param name="Status"></param>
        /// <param name="From_Date"></param>
        /// <param name="To_Date"></param>
        public DataTable GetPermissionSanctionDetailsForSuperAdmin(int Employee_Id, string LevelId, string Status, string From_Date,
            string To_Date, string strSwipeCardNo, string strEmployeeName, string strEmployeeCodeId, string UserGroupName, int ParentId, int EmpCategory, int EmpType)
        {
            try
            {
                // The literal 0 fills the sixth procedure parameter. LevelId.ToString() is called
                // on a string, so a null LevelId throws here, whereas GetPermissionSanctionDetails
                // passes null through.
                ds_PermissionSanctionDetailsForSuperAdmin = DBCon.ExecuteDataSet("Proc_TA_GetPermissionSanctionDetailsForSuperAdmin",
                    Employee_Id, LevelId.ToString(), Status, From_Date, To_Date,0, strSwipeCardNo, strEmployeeName, 
                    strEmployeeCodeId, UserGroupName, ParentId, EmpCategory, EmpType);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Only the first table is returned; the full DataSet stays in the field until the next
            // call.
            return ds_PermissionSanctionDetailsForSuperAdmin.Tables[0];
        }

        /// <summary>
        /// select the  PermissionSanctionDetails 
        /// </summary>
        /// <param name="Employee_Id"></param>
        /// <param name="LevelId"></param>
        /// <param name="Status"></param>
        /// <param name="From_Date"></param>
        /// <param name="To_Date"></param>
        public DataTable GetPermissionSanctionDetails(int Employee_Id, string LevelId, string Status, string From_Date,
            string To_Date, string strSwipeCardNo, string strEmployeeName, string strEmployeeCodeId, string UserGroupName, int ParentId, int EmpCategory, int EmpType)
        {
            try
            {
                // Same argument layout as the super-admin variant, including the fixed 0 in the
                // sixth position, but against the non-admin procedure.
                ds_PermissionSanctionDetails = DBCon.ExecuteDataSet("Proc_TA_GetPermissionSanctionDetails",
                    Employee_Id, LevelId, Status, From_Date, To_Date,0, strSwipeCardNo, strEmployeeName, strEmployeeCodeId,
                    UserGroupName, ParentId, EmpCategory, EmpType);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // As with the super-admin variant, a result with no tables throws here.
            return ds_PermissionSanctionDetails.Tables[0];
        }


        public DataSet CheckPermissionBeforeAfterWithLeave(string PermissionFromDate, string PermissionToDate, string PermissionType, int EmployeeId, string Shiftdate)
        {
            try
            {
                // Writes to ds_CheckPermissionHours, replacing any result stored by
                // CheckPermissionHours on this instance.
                ds_CheckPermissionHours = DBCon.ExecuteDataSet("Proc_TA_CheckPermissionBeforeAfterWithLeave", PermissionFromDate, PermissionToDate, PermissionType, EmployeeId, Shiftdate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds_CheckPermissionHours;
        }

        public DataSet GetShiftID(string EmployeeID, int iyear, int imonth, int idate)
        {
            DataSet ds = new DataSet();
            try
            {
                // The date is sent as separate year, month and day integers, and the employee ID
                // as a string, in the procedure's parameter order.
                ds = DBCon.ExecuteDataSet("Proc_TA_SelectShiftId", EmployeeID, iyear, imonth, idate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet GetShiftTime(int ShiftID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Takes the numeric shift ID, for example one read from GetShiftID's result, and
                // returns that shift's time rows.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckShiftTime", ShiftID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet GetEmployeeCodeID(int EmployeeID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Returns the procedure's DataSet as is; the caller reads the code from it.
                ds = DBCon.ExecuteDataSet("Proc_TA_GetEmployeeCodeID", EmployeeID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet CheckReportingPerson(int iEmpID)
        {
            DataSet ds = new DataSet();
            try
            {
                // This and the three methods after it each pass one employee ID to a different
                // check procedure and return its rows unread.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckReportingPerson", iEmpID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet CheckSanctioningPerson(int iEmpID)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckSanctioningPerson", iEmpID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet CheckODForwardingPerson(int iEmpID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Calls the leave-forwarding procedure, so its result follows that procedure's
                // rules.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveForwardingPerson", iEmpID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet CheckODApprovalPerson(int iEmpID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Calls the leave-sanctioning procedure with the employee ID.
                ds = DBCon.ExecuteDataSet("Proc_TA_CheckLeaveSanctioningPerson", iEmpID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        #region Nordanix

        /// <summary>
        /// Select LeavePermission Details base Employee Code
        /// </summary>
        /// <param name="EmpCodeId"></param>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public DataSet selectPermissionDetails(string EmpCodeId, string PermissionStartDate)
        {
            try
            {
                // As in the other overloads, the sentinel date is sent unchanged; any other start
                // date is converted from the session's date format before the call.
                if (PermissionStartDate != "01/01/1900")
                {
                    cls_Common common1 = new cls_Common();
                    string strDateFormatCode = System.Convert.ToString(HttpContext.Current.Session["MDateFormat"]);

                    if (PermissionStartDate == "01/01/1900")
                    {
                       
                        DateTime CurrDate = DateTime.Now;
                        CurrDate = Convert.ToDateTime(CurrDate.ToShortDateString());
                        PermissionStartDate = CurrDate.ToString(System.Web.HttpContext.Current.Session["MDateFormat"].ToString());
                        PermissionStartDate = common1.DateConvertion(strDateFormatCode, PermissionStartDate);
                    }
                    else
                    {
                        PermissionStartDate = common1.DateConvertion(strDateFormatCode, PermissionStartDate);
                    }
                   

                }
                // This variant filters by employee code and start date only, so no end date or
                // group filters are sent.
                ds_PermissionDetails = DBCon.ExecuteDataSet("Proc_TA_SelectPermissionDetailsWithShiftStartAndInTime_NordaNix",
                    EmpCodeId, PermissionStartDate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds_PermissionDetails;
        }

        /// <summary>
        /// Select Permission Details by ID for print
        /// </summary>
        public DataSet SelectPermissionDetailsUsingIDForPrint_Nordanix(double Permission_Id)
        {
            DataSet dsPermission = new DataSet();
            try
            {
                // The double ID is passed straight to the print procedure, and the unlimited
                // timeout lets a long report query finish.
                DbCommand cmd = DBCon.GetStoredProcCommand("Proc_TA_SelectPermissionDetailsUsingIDForPrint_Nordanix", Permission_Id);
                cmd.CommandTimeout = 0;
                dsPermission = DBCon.ExecuteDataSet(cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsPermission;
        }
        #endregion
    }
