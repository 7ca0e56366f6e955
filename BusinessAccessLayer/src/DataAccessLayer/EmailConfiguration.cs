/*
 * Reads and writes the email and WhatsApp scheduling data by calling SQL Server stored procedures:
 * schedule details, recipient addresses or numbers, message templates, filters, status flags, the
 * employee links for a schedule, and the report data a schedule sends. Most instance methods share
 * one Enterprise Library database object, build a stored-procedure command from positional
 * argument values, and either execute it or fill a DataSet. SelectReportData works differently: it
 * parses a filter string into named parameters and goes through static helpers that open their own
 * SqlConnection from the decrypted connection string. Every method rethrows any exception it
 * catches, so callers see the database error directly.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DataAccessLayer;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Management;
using System.Collections;
namespace DataAccessLayer
{
    /// <summary>
    /// Has no state other than the database object. Each instance resolves its connection once, in
    /// the constructor.
    /// </summary>
    public class EmailConfiguration
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the "DBConnection" configuration
        /// entry is always resolved first, even when the constructor then replaces this object with
        /// one built from the decrypted string.
        /// </summary>
        Microsoft.Practices.EnterpriseLibrary.Data.Database dbCon = DatabaseFactory.CreateDatabase("DBConnection");

        /// <summary>
        /// To reset the database connection
        /// </summary>
        public EmailConfiguration()
        {
            string strDecryptedString = string.Empty;
            // A non-empty decrypted string takes priority over the configured connection. An empty
            // result keeps the database created by the field initializer.
            strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
            if (strDecryptedString != string.Empty)
                ResetDatabaseConnection(strDecryptedString);
        }

        /// <summary>
        /// Replaces the shared database object for this instance only. Every instance method after
        /// this call uses the new connection string, while the static helpers always read the
        /// decrypted string again.
        /// </summary>
        public void ResetDatabaseConnection(string strDecryptedString)
        {
            dbCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
        }

        /// <summary>
        /// Marks this method as the default insert method for data-source controls that use
        /// component-model metadata.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Insert, true)]
        public void InsertMailIds(int ScheduleId, string MailType, string EmailId)
        {
            try
            {
                // Enterprise Library matches these values to the procedure's parameters by
                // position. The argument order here must therefore follow the order in which the
                // procedure declares its parameters.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_InsertEmailIdsForMailTriggering", ScheduleId, MailType, EmailId);
                // A CommandTimeout of zero removes the ADO.NET time limit, so a slow procedure
                // blocks the caller until it finishes.
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void InsertWhatsAppNumber(int WhatsAppscheduleId, string WhatsAppType, string MobileNum)
        {
            try
            {
                // Works the same way as InsertMailIds, but for WhatsApp numbers. Each call adds
                // one number for one schedule and type.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_InsertWhatsAppNumberForMessageTriggering", WhatsAppscheduleId, WhatsAppType, MobileNum);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void InsertUpdateEmailTemplate(int ScheduleId, string Subject, string EmailContent, string Type)
        {
            try
            {
                // Both insert and update go through one procedure, which receives the schedule id
                // and a Type value alongside the subject and body.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateEmailTemplate", ScheduleId, Subject, EmailContent, Type);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void InsertUpdateEmailScheduleFilters(int ScheduleId, string Filters, string ReportType, string Type, int CompanyId)
        {
            try
            {
                // The filter definition is passed as one string, together with the report type and
                // company id. This method does not parse or check it.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateEmailScheduleFilters", ScheduleId, Filters, ReportType, Type, CompanyId);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void InsertUpdateWhatsAppScheduleFilters(int ScheduleId, string Filters, string ReportType, string Type, int CompanyId)
        {
            try
            {
                // Mirrors the email filter method with the same five arguments, sent to the
                // WhatsApp procedure.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateWhatsAppScheduleFilters", ScheduleId, Filters, ReportType, Type, CompanyId);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet SelectEmailScheduleBasedOnId(int ScheduleId)
        {
            DataSet ds = new DataSet();
            try
            {
                // This overload of ExecuteDataSet takes a procedure name and values but no command
                // object, so no timeout is set here and the SqlClient default of 30 seconds
                // applies. The empty DataSet created above is replaced by the result.
                ds = dbCon.ExecuteDataSet("Proc_TA_SelectEmailScheduleBasedOnId", ScheduleId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        public DataSet SelectWhatsAppScheduleBasedOnId(int ScheduleId)
        {
            DataSet ds = new DataSet();
            try
            {
                // Same lookup by schedule id, run against the WhatsApp schedule procedure, with
                // the default timeout.
                ds = dbCon.ExecuteDataSet("Proc_TA_SelectWhatsAppScheduleBasedOnId", ScheduleId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }


        public DataSet SelectEmailScheduleBasedOnName(string ScheduleName)
        {
            DataSet ds = new DataSet();
            try
            {
                // Looks up an email schedule by its name rather than its id. There is no WhatsApp
                // counterpart in this class.
                ds = dbCon.ExecuteDataSet("Proc_TA_SelectEmailScheduleBasedOnName", ScheduleName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        public void UpdateScheduleStatus(string ScheduleIds, string Type)
        {
            try
            {
                // ScheduleIds reaches the procedure as one string value. Any splitting of multiple
                // ids happens inside the procedure, not here.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_UpdateScheduleStatus", ScheduleIds, Type);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void UpdateWhatsAppScheduleStatus(string ScheduleIds, string Type)
        {
            try
            {
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_UpdateWhatsAppScheduleStatus", ScheduleIds, Type);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet SelectReportsForEmailSchedule(string UserGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                // Lists the reports available for email schedules, filtered by user group name.
                ds = dbCon.ExecuteDataSet("Proc_TA_GetReportsForEmailSchedule", UserGroupName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        public DataSet SelectReportsForWhatsAppSchedule(string UserGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = dbCon.ExecuteDataSet("Proc_TA_GetReportsForWhatsAppSchedule", UserGroupName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        public DataSet SelectScheduleDetails(int EmployeeId, string UserGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                // EmployeeId and UserGroupName are passed in that order, and the procedure's
                // parameter order must match.
                ds = dbCon.ExecuteDataSet("Proc_TA_GetScheduleDetails", EmployeeId, UserGroupName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        public DataSet GetSampleWeekDays(int Frequency, string DayFrom, string DayTo, int DateFrom, int DateTo)
        {
            DataSet ds = new DataSet();
            try
            {
                // Unlike the other select methods, this one builds a command object so it can
                // remove the timeout before filling the DataSet.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_Ta_GetWeekDaysForEmailBasedOnConfiguration", Frequency, DayFrom, DayTo, DateFrom, DateTo);
                dbCmd.CommandTimeout = 0;
                ds = dbCon.ExecuteDataSet(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        public DataSet SelectWhatsAppScheduleDetails(int EmployeeId, string UserGroupName)
        {
            DataSet ds = new DataSet();
            try
            {
                // WhatsApp counterpart of SelectScheduleDetails, called with the default timeout.
                ds = dbCon.ExecuteDataSet("Proc_TA_GetWhatsAppScheduleDetails", EmployeeId, UserGroupName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        public int InsertUpdateEmailScheduleDetails(string ScheduleName, int ReportId, string Frequency,
                                                    string DayToSend, string DayFrom, string DayTo, int DateToSend,
                                                    int DateFrom, int DateTo, string TimeToSend, int EmployeeId, 
                                                    int EmailSendType, int Authentication, string FileType, int Enabled, 
                                                    int ScheduleId, string Type, string ReportName, int towhom, int TimeSendOption, int afterRemindDays)
        {
            int insertedId = 0;
            try
            {
                // All twenty-one values are bound by position. When a parameter is added to this
                // method, it must go at the matching position in the procedure's parameter list.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateEmailScheduleDetails", ScheduleName, ReportId, Frequency, DayToSend,
                                                                DayFrom, DayTo, DateToSend, DateFrom, DateTo, TimeToSend, EmployeeId,
                                                                EmailSendType, Authentication, FileType, Enabled, ScheduleId, Type, ReportName
                                                                , towhom, TimeSendOption, afterRemindDays);
                dbCmd.CommandTimeout = 0;
                // The first column of the first row is cast directly to int. A null result,
                // DBNull, or a numeric type other than Int32 (such as decimal) makes the cast
                // throw, and the insertedId of 0 is never returned.
                insertedId = (int)dbCon.ExecuteScalar(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return insertedId;
        }
        public int InsertUpdateWhatsAppScheduleDetails(string ScheduleName, int ReportId, string Frequency,
                                                    string DayToSend, string DayFrom, string DayTo, int DateToSend,
                                                    int DateFrom, int DateTo, string TimeToSend, int EmployeeId, 
                                                    int EmailSendType,  string FileType, int Enabled, 
                                                    int ScheduleId, string Type, string ReportName, int towhom, int TimeSendOption, int afterRemindDays)
        {
            int insertedId = 0;
            try
            {
                // Same as the email version without the Authentication argument, so the positions
                // after EmailSendType shift by one compared with the email procedure.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateWhatsAppScheduleDetails", ScheduleName, ReportId, Frequency, DayToSend,
                                                                DayFrom, DayTo, DateToSend, DateFrom, DateTo, TimeToSend, EmployeeId,
                                                                EmailSendType,  FileType, Enabled, ScheduleId, Type, ReportName
                                                                , towhom, TimeSendOption, afterRemindDays);
                dbCmd.CommandTimeout = 0;
                // Uses the same direct int cast as the email version, with the same failure on a
                // null or non-Int32 result.
                insertedId = (int)dbCon.ExecuteScalar(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return insertedId;
        }
        public void DeleteMailIDBeforeInserting(int ScheduleId)
        {
            try
            {
                // Removes every stored email address for the schedule id, so recipients can be
                // written again afterwards with InsertMailIds.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteScheduleEmailIdsBeforeUpdating", ScheduleId);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void DeleteWhatsAppIDBeforeInserting(int ScheduleId)
        {
            try
            {
                // Clears the stored WhatsApp numbers for one schedule, the counterpart of
                // DeleteMailIDBeforeInserting.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_DeleteScheduleWhatsAppNumberBeforeUpdating", ScheduleId);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void InsertAndUpdatEmployeeDetails(int InsertedId, string empDetails)
        {
            try
            {
                // empDetails is sent as a single string tied to the schedule id. The procedure
                // decides how to break it into employees.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_Ta_InsertAndUpdatEmployeeDetails_EmailScheduler", InsertedId, empDetails);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public void InsertAndUpdatWhatsAppEmployeeDetails(int InsertedId, string empDetails)
        {
            try
            {
                // Same shape as the email version, writing the employee links of a WhatsApp
                // schedule.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_Ta_InsertAndUpdatEmployeeDetails_WhatsAppScheduler", InsertedId, empDetails);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public void DeleteEmployeeDetails(int InsertedId)
        {
            try
            {
                // Deletes the employee links of an email schedule by the same id that
                // InsertAndUpdatEmployeeDetails uses.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_Ta_DeleteEmployeeDetails_EmailScheduler", InsertedId);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void DeleteEmployeeWhatsAppDetails(int InsertedId)
        {
            try
            {
                // WhatsApp counterpart of DeleteEmployeeDetails.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_Ta_DeleteEmployeeDetails_WhatsAppScheduler", InsertedId);
                dbCmd.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

      

        public DataSet SelectReportData(string Filters, string ReportName, string ReportType)
        {
            DataSet ds = new DataSet();
            try
            {
                // Filters is expected as comma-separated name=value pairs. A null Filters throws
                // here, before any database call.
                string[] FilterDetail = Filters.Split(',');
                Hashtable hFilters = new Hashtable();
                foreach (string filter in FilterDetail)
                {
                    // Only the text before the first '=' and the text between the first and second
                    // '=' are kept, and anything after a second '=' is dropped. A pair without '='
                    // throws IndexOutOfRangeException at the next line.
                    string[] FilterNameValues = filter.Split('=');
                    // Commas separate the pairs, so list values carry '~' instead. For example,
                    // "@Ids=1~2~3, @Status=A" gives the entries "@Ids" → "1,2,3" and "@Status" →
                    // "A".
                    if (FilterNameValues[1].ToString().Contains("~"))
                    {
                        FilterNameValues[1] = FilterNameValues[1].ToString().Replace("~", ",");
                    }
                    // Hashtable.Add throws ArgumentException when the same trimmed name appears
                    // twice. Each name becomes an SqlParameter name later, so it must match the
                    // procedure's parameter name exactly.
                    hFilters.Add(FilterNameValues[0].ToString().Trim(), FilterNameValues[1].ToString().Trim());
                }
                // The report name picks the procedure, and the comparison is exact and
                // case-sensitive.
                switch (ReportName)
                {
                    case "Report_Absent":
                        ds = GetDataSet("Proc_Ta_rptAbsent", hFilters);
                        break;
                    case "Report_EarltEntry":
                        ds = GetDataSet("Proc_TA_RptEarlyEntry", hFilters);
                        break;
                    case "Report_Late_Entry":
                        ds = GetDataSet("Proc_TA_RptLateIn", hFilters);
                        break;
                    case "Report_Early_Exit":
                        ds = GetDataSet("proc_TA_EarlyExit", hFilters);
                        break;
                    case "Report_Late_Exit":
                        ds = GetDataSet("proc_TA_RptLateExit", hFilters);
                        break;
                    case "Report_Leave":
                        ds = GetDataSet("Proc_TA_RptLeave", hFilters);
                        break;
                    case "Report_All_Swipes":
                        ds = GetDataSet("Proc_TA_RptMovementsEntry", hFilters);
                        break;
                    case "Report_Detailed_Attendance":
                        ds = GetDataSet("Proc_TA_RptDetailAttendanceDynamicNew", hFilters);
                        break;
                    case "Report_Monthly_Attendance":
                        // Only the exact string "0" selects the monthly summary. Any other value,
                        // including null, selects the detail procedure.
                        if (ReportType == "0")
                            ds = GetDataSet("Proc_TA_RptMonthlyAttendance", hFilters);
                        else
                            ds = GetDataSet("Proc_TA_RptMonthlyAttendance_Detail", hFilters);
                        break;
                    case "Report_Punctuality":
                        ds = GetDataSet("proc_ta_rptPunctuality", hFilters);
                        break;
                    case "Report_Permission":
                        ds = GetDataSet("Proc_TA_RptPermission", hFilters);
                        break;
                    case "Report_Discrepancy":
                        ds = GetDataSet("proc_ta_RptDiscrepancy", hFilters);
                        break;
                    case "Report_ManualTimeEntry":
                        ds = GetDataSet("Proc_TA_RptManualTimeEntry", hFilters);
                        break;
                    case "MustoRollReport":
                        // Only "Summary" selects the in/out summary. Every other value falls
                        // through to the details procedure.
                        if (ReportType == "Summary")
                            ds = GetDataSet("Proc_TA_RptEmployeeInOutSummary", hFilters);
                        else
                            ds = GetDataSet("Proc_TA_RptEmployeeInOutDetails", hFilters);
                        break;
                    case "Report_SummaryReport":
                        ds = GetDataSet("Proc_TA_RptHeadCountSummary", hFilters);
                        break;
                    case "Report_Overtime":
                        // Only "OverTime" selects the overtime calculation. Any other value runs
                        // the comp-off calculation.
                        if (ReportType == "OverTime")
                            ds = GetDataSet("proc_OtCalculation", hFilters);
                        else
                            ds = GetDataSet("Proc_TA_CompOffCalculation", hFilters);
                        break;
                    case "Report_LessHoursWorked":
                        ds = GetDataSet("Proc_TA_RptLessHoursWorked", hFilters);
                        break;
                    // An unknown report name runs no procedure, and the empty DataSet created at
                    // the start is returned.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        public static string GetString()
        {
            try
            {

                // Reads the decrypted connection string again on every call. The static helpers
                // below depend on this, not on the instance's database object.
                return Cryptographys.Cryptography.GetDecryptedConnectionString();



            }
            catch (Exception e)
            {

                throw e;
            }
        }

        public static SqlConnection GetConnection()
        {
            try
            {
                // A newly constructed SqlConnection starts in the Closed state, so the Open branch
                // runs and the caller receives an open connection. The caller owns that connection
                // and must close it.
                SqlConnection ct = new SqlConnection(GetString());
                if (ct.State != System.Data.ConnectionState.Closed)
                {
                    ct.Close();
                }
                else if (ct.State == System.Data.ConnectionState.Closed)
                {
                    ct.Open();
                }
                return ct;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// The command's connection is already open when it is returned, and the caller has to
        /// close it. Unlike GetDataSet, this method does not close anything.
        /// </summary>
        public static SqlCommand GetDataCommand(string sql)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = sql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = EmailConfiguration.GetConnection();
                return command;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        public static SqlCommand GetDataCommand(string sql, Hashtable param)
        {
            try
            {

                SqlCommand command = new SqlCommand();
                command.CommandText = sql;
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = EmailConfiguration.GetConnection();
                // A null or empty table adds no parameters. Each key becomes a named SqlParameter,
                // so parameters bind by name and the Hashtable's enumeration order does not
                // matter.
                if ((param != null) && (param.Count > 0))
                {
                    foreach (string key in param.Keys)
                    {
                        // Values arrive as strings from SelectReportData, so SqlClient infers a
                        // string parameter type, and any conversion to dates or numbers is left to
                        // SQL Server.
                        command.Parameters.Add(new SqlParameter(key, param[key]));
                    }
                }
                return command;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Builds the command, which opens its own connection, fills a new DataSet, and releases
        /// everything before returning. The caller gets disconnected data only.
        /// </summary>
        public static DataSet GetDataSet(string sql, Hashtable param)
        {
            try
            {
                DataSet ds = new DataSet();
                SqlDataAdapter adpt = new SqlDataAdapter();
                adpt.SelectCommand = GetDataCommand(sql, param);
                try
                {
                    // Fill adds one table for each result set the procedure returns. Because the
                    // connection is already open, Fill leaves it open afterwards.
                    adpt.Fill(ds);
                }
                finally
                {
                    // This cleanup runs even when Fill throws, so the connection opened in
                    // GetConnection is closed on both success and failure.
                    adpt.SelectCommand.Connection.Close();
                    adpt.SelectCommand.Dispose();
                    adpt.Dispose();
                }
                return ds;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

       

      

      
        /// <summary>
        /// Declared as a non-default select method for data-source controls.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public DataSet Search_EmployeeDetailsbyName(string UserGroupName, string UserLevels, string GradeLevel,int ParentId,int EmployeeAutoId,bool bApplnMode,int item0,int employeeCategory, int EmployeeType,string Gender,int EmpAutoID,int scheduleID,int UserGroupId,int LeavePolicyId,int ReportingTo,int SanctionTo,int EmailAvail,int expiryNo)
        {
             DataSet ds = new DataSet();
             try
            {
                // The procedure gets constant values at fixed positions: two empty strings first,
                // "Select" in the sixth place and an empty string in the seventh. The caller's
                // arguments fill every other position, in the order they are written here.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_EmployeeDetailsForSearch", "", "", UserGroupName, UserLevels, GradeLevel, "Select", "", ParentId, EmployeeAutoId, bApplnMode, item0,employeeCategory, EmployeeType,Gender,EmpAutoID,scheduleID, UserGroupId, LeavePolicyId, ReportingTo, SanctionTo, EmailAvail, expiryNo);
                dbCmd.CommandTimeout = 0;
                ds = dbCon.ExecuteDataSet(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

     
        public DataSet LDAPLinkValidation()
        {
            DataSet ds = new DataSet();
            try
            {
                // An empty value array means no parameter values are assigned. The procedure takes
                // its inputs from its own defaults or from none at all.
                DbCommand dbCmd = dbCon.GetStoredProcCommand("Proc_TA_LDAPValidation", new object[0]);
                dbCmd.CommandTimeout = 0;
                ds = dbCon.ExecuteDataSet(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }


       

    }
}
