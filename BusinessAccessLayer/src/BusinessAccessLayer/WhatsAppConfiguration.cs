/*
 * Handles data access for scheduled report delivery settings. Instance methods pass their
 * arguments by position to SQL Server stored procedures through the Enterprise Library Database in
 * dbCon; they cover schedule details, recipient addresses, templates, filters, status and week-day
 * lookup. A second, static group builds plain ADO.NET SqlCommand objects from a Hashtable of named
 * parameters on a new connection made from the decrypted connection string. GetDataSet fills a
 * DataSet from such a command and then closes its connection. SelectReportData uses these helpers:
 * it turns a comma-separated filter string into that Hashtable and picks a report procedure by
 * report name.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessAccessLayer
{
    public class WhatsAppConfiguration
    {
        public WhatsAppConfiguration()
        {

            // dbCon's initializer has already run at this point. When the decrypted string is
            // non-empty it takes the place of the configured database for every later call.
            string strDecryptedString = string.Empty;
            strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
            if (strDecryptedString != string.Empty)
            {
                ResetDatabaseConnection(strDecryptedString);
            }
        }

        #region variable declaration
        Microsoft.Practices.EnterpriseLibrary.Data.Database dbCon = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("DBConnection");
        #endregion

        public void ResetDatabaseConnection(string strDecryptedString)
        {
            dbCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);
        }


        #region methods

        /// <summary>
        /// function used to Insert Mail Ids for Scheduling
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert, true)]
        public void InsertMailIds(int ScheduleId, string MailType, string EmailId)
        {
            try
            {

                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_TA_InsertEmailIdsForMailTriggering", ScheduleId, MailType, EmailId);
                selectCommand.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(selectCommand);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// function used to Insert Update Email Template Content
        /// </summary>
        public void InsertUpdateEmailTemplate(int ScheduleId, string Subject, string EmailContent, string Type)
        {
            try
            {

                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateEmailTemplate", ScheduleId, Subject, EmailContent, Type);
                selectCommand.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(selectCommand);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// function used to Insert Update Email Schedule Filters
        /// </summary>
        public void InsertUpdateEmailScheduleFilters(int ScheduleId, string Filters, string ReportType, string Type, int CompanyId)
        {
            try
            {

                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateEmailScheduleFilters", ScheduleId, Filters, ReportType, Type, CompanyId);
                selectCommand.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(selectCommand);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// function returns Email Schedule details based on ScheduleId
        /// </summary>
        public DataSet SelectEmailScheduleBasedOnId(int ScheduleId)
        {
            DataSet objDS = new DataSet();
            try
            {
                objDS = dbCon.ExecuteDataSet("Proc_TA_SelectEmailScheduleBasedOnId", ScheduleId);
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return objDS;
        }

        /// <summary>
        /// function returns Email Schedule details based on ScheduleName
        /// </summary>
        public DataSet SelectEmailScheduleBasedOnName(string ScheduleName)
        {
            DataSet objDS = new DataSet();
            try
            {
                objDS = dbCon.ExecuteDataSet("Proc_TA_SelectEmailScheduleBasedOnName", ScheduleName);
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return objDS;
        }

        /// <summary>
        /// function updates the status of the given schedules
        /// </summary>
        public void UpdateScheduleStatus(string ScheduleIds, string Type)
        {
            try
            {
                // ScheduleIds is passed whole as one string, so any list inside it must be in the
                // format the procedure parses.
                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_TA_UpdateScheduleStatus", ScheduleIds, Type);
                selectCommand.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(selectCommand);

            }

            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// function to select reports based on usergroupname
        /// </summary>
        public DataSet SelectReportsForWhatsAppSchedule(string UserGroupName)
        {
            DataSet objDS = new DataSet();
            try
            {
                // Reads reports through the email schedule report procedure, with the user group
                // name as its only argument.
                objDS = dbCon.ExecuteDataSet("Proc_TA_GetReportsForEmailSchedule", UserGroupName);
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return objDS;
        }

        /// <summary>
        /// function to select schedule details based on employee and usergroupname
        /// </summary>
        public DataSet SelectWhatsAppScheduleDetails(int EmployeeId, string UserGroupName)
        {
            DataSet objDS = new DataSet();
            try
            {
                objDS = dbCon.ExecuteDataSet("Proc_TA_GetWhatsAppScheduleDetails", EmployeeId, UserGroupName);
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return objDS;
        }

        /// <summary>
        /// function used to Insert Update Emailschedule Details Content
        /// </summary>
        public int InsertUpdateEmailScheduleDetails(string ScheduleName, int ReportId, string Frequency,
            string DayToSend, string DayFrom, string DayTo, int DateToSend, int DateFrom, int DateTo,
           string TimeToSend, int EmployeeId, int EmailSendType, int Authentication, string FileType, int Enabled, int ScheduleId, string Type, string ReportName, int towhom, int TimeSendOption, int afterRemindDays)
        {
            int InsertedId = 0;
            try
            {

                // All twenty-one values are positional. A new procedure parameter means putting
                // its value at the matching place in this list, not just adding a method argument.
                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_TA_InsertUpdateEmailScheduleDetails", ScheduleName, ReportId, Frequency,
                    DayToSend, DayFrom, DayTo, DateToSend, DateFrom, DateTo, TimeToSend, EmployeeId, EmailSendType, Authentication, FileType, Enabled, ScheduleId, Type, ReportName, towhom, TimeSendOption, afterRemindDays);
                selectCommand.CommandTimeout = 0;
                // ExecuteScalar returns the first column of the first row. Unboxing it to int
                // throws if the procedure returns no row (null), DBNull, or a type other than int
                // such as decimal, and that exception is passed on.
                InsertedId = (int)dbCon.ExecuteScalar(selectCommand);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return InsertedId;
        }


        //Method To Delete Mail Id Before Inserting
        public void DeleteMailIDBeforeInserting(int ScheduleId)
        {
            try
            {

                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_TA_DeleteScheduleEmailIdsBeforeUpdating", ScheduleId);
                selectCommand.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(selectCommand);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //Inserting Updating Employee Group Names
        public void InsertAndUpdatEmployeeDetails(int InsertedId, string empDetails)
        {
            try
            {

                // empDetails is sent as a single string linked to InsertedId, so its format is
                // whatever the procedure parses.
                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_Ta_InsertAndUpdatEmployeeDetails_EmailScheduler", InsertedId, empDetails);
                selectCommand.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(selectCommand);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //Delete Employee Group Names
        public void DeleteEmployeeDetails(int InsertedId)
        {
            try
            {

                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_Ta_DeleteEmployeeDetails_EmailScheduler", InsertedId);
                selectCommand.CommandTimeout = 0;
                dbCon.ExecuteNonQuery(selectCommand);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// function to select report data based on filters and report name
        /// </summary>
        public DataSet SelectReportData(string Filters, string ReportName, string ReportType)
        {
            DataSet objDS = new DataSet();

            try
            {
                // Commas separate filters and '=' separates a name from its value, so a value that
                // needs a comma is written with '~' instead. Example: "EmpId=5,Dept=A~B" gives
                // EmpId → "5" and Dept → "A,B".
                char[] splitterForFilters = { ',' };
                string[] FiltersToPerform = Filters.Split(splitterForFilters);
                Hashtable htable = new Hashtable();
                foreach (string split in FiltersToPerform)
                {
                    char[] splitterForValues = { '=' };
                    // An entry without '=' makes strvalues[1] throw IndexOutOfRangeException. An
                    // empty Filters string splits into one empty entry, so it throws too. Text
                    // after a second '=' in an entry is dropped.
                    string[] strvalues = split.Split(splitterForValues);
                    if (strvalues[1].ToString().Contains("~"))
                    {
                        strvalues[1] = strvalues[1].ToString().Replace("~", ",");
                    }
                    // Keys and values are trimmed, and a repeated key makes Hashtable.Add throw
                    // ArgumentException. The keys become SqlParameter names in GetDataCommand, so
                    // they must match the chosen procedure's parameter names.
                    htable.Add(strvalues[0].ToString().Trim(), strvalues[1].ToString().Trim());
                }
                // ReportName must match a case label exactly, with the same letter case. Any other
                // name falls to default, and the empty DataSet created above is returned.
                switch (ReportName)
                {
                    case "Report_Absent":
                        objDS = GetDataSet("Proc_Ta_rptAbsent", htable);
                        break;
                    case "Report_EarltEntry":
                        objDS = GetDataSet("Proc_TA_RptEarlyEntry", htable);
                        break;
                    case "Report_Late_Entry":
                        objDS = GetDataSet("Proc_TA_RptLateIn", htable);
                        break;
                    case "Report_Early_Exit":
                        objDS = GetDataSet("proc_TA_EarlyExit", htable);
                        break;
                    case "Report_Late_Exit":
                        objDS = GetDataSet("proc_TA_RptLateExit", htable);
                        break;
                    case "Report_Leave":
                        objDS = GetDataSet("Proc_TA_RptLeave", htable);
                        break;
                    case "Report_All_Swipes":
                        objDS = GetDataSet("Proc_TA_RptMovementsEntry", htable);
                        break;
                    case "Report_Detailed_Attendance":
                        objDS = GetDataSet("Proc_TA_RptDetailAttendanceDynamicNew", htable);
                        break;
                    case "Report_Monthly_Attendance":
                        // ReportType "0" selects Proc_TA_RptMonthlyAttendance. Any other value,
                        // including null, selects the _Detail procedure.
                        if (ReportType == "0")
                            objDS = GetDataSet("Proc_TA_RptMonthlyAttendance", htable);
                        else
                            objDS = GetDataSet("Proc_TA_RptMonthlyAttendance_Detail", htable);
                        break;
                    case "Report_Punctuality":
                        objDS = GetDataSet("proc_ta_rptPunctuality", htable);
                        break;
                    case "Report_Permission":
                        objDS = GetDataSet("Proc_TA_RptPermission", htable);
                        break;
                    case "Report_Discrepancy":
                        objDS = GetDataSet("proc_ta_RptDiscrepancy", htable);
                        break;
                    case "Report_ManualTimeEntry":
                        objDS = GetDataSet("Proc_TA_RptManualTimeEntry", htable);
                        break;
                    case "MustoRollReport":
                        // Only the exact string "Summary" selects the summary procedure; every
                        // other ReportType gets the details procedure.
                        if (ReportType == "Summary")
                            objDS = GetDataSet("Proc_TA_RptEmployeeInOutSummary", htable);
                        else
                            objDS = GetDataSet("Proc_TA_RptEmployeeInOutDetails", htable);
                        break;
                    case "Report_SummaryReport":
                        objDS = GetDataSet("Proc_TA_RptHeadCountSummary", htable);
                        break;
                    case "Report_Overtime":
                        // Only the exact string "OverTime" selects proc_OtCalculation; any other
                        // ReportType runs the comp-off calculation.
                        if (ReportType == "OverTime")
                            objDS = GetDataSet("proc_OtCalculation", htable);
                        else
                            objDS = GetDataSet("Proc_TA_CompOffCalculation", htable);
                        break;
                    case "Report_LessHoursWorked":
                        objDS = GetDataSet("Proc_TA_RptLessHoursWorked", htable);
                        break;
                    default:
                        break;

                }
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return objDS;
        }
        #region database functions

        //Get conection
        public static string GetString()
        {
            try
            {
                // The static helpers read the connection string again on every call rather than
                // using dbCon.
                return Cryptographys.Cryptography.GetDecryptedConnectionString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static System.Data.SqlClient.SqlConnection GetConnection()
        {
            try
            {
                // A new SqlConnection always starts Closed, so the Open branch is the one that
                // runs. The caller receives an open connection and is responsible for closing it.
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(GetString());
                if (conn.State != System.Data.ConnectionState.Closed)
                {
                    conn.Close();
                }
                else if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                return conn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public static System.Data.SqlClient.SqlCommand GetDataCommand(string sql)
        {
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.StoredProcedure;
                // The returned command holds an open connection. Whoever uses it must close
                // cmd.Connection, as GetDataSet does for the overload that takes a Hashtable.
                cmd.Connection = GetConnection();
                return cmd;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static System.Data.SqlClient.SqlCommand GetDataCommand(string sql, Hashtable param)
        {
            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = GetConnection();
                if (param != null)
                {
                    if (param.Count > 0)
                    {
                        // Each key must be a string, or the foreach cast throws
                        // InvalidCastException, and it becomes the parameter name. Values are
                        // passed unchanged, and their SQL type is inferred from the .NET value. A
                        // null or empty table adds no parameters.
                        foreach (String key in param.Keys)
                        {
                            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter(key, param[key]));
                        }
                    }
                }
                return cmd;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static System.Data.DataSet GetDataSet(string sql, Hashtable param)
        {
            try
            {
                DataSet ds = new DataSet();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
                da.SelectCommand = GetDataCommand(sql, param);
                try
                {
                    // Fill leaves an already open connection open. The finally block therefore
                    // closes it explicitly and disposes the command and the adapter, whether Fill
                    // succeeds or throws.
                    da.Fill(ds);
                }
                finally
                {
                    da.SelectCommand.Connection.Close();
                    da.SelectCommand.Dispose();
                    da.Dispose();
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Function to get week days for weekly report
        /// </summary>
        public DataSet GetSampleWeekDays(int Frequency, string DayFrom, string DayTo, int DateFrom, int DateTo)
        {
            DataSet dsRpt = new DataSet();
            try
            {
                // Built as a DbCommand so that CommandTimeout 0 (no limit) can be set. The
                // ExecuteDataSet-by-name overload used elsewhere gives no way to set a timeout.
                System.Data.Common.DbCommand selectCommand = dbCon.GetStoredProcCommand("Proc_Ta_GetWeekDaysForEmailBasedOnConfiguration", Frequency, DayFrom, DayTo, DateFrom, DateTo);
                selectCommand.CommandTimeout = 0;
                dsRpt = dbCon.ExecuteDataSet(selectCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsRpt;
        }
        #endregion


    }




}
