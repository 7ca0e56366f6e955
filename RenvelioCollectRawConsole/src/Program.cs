/*
 * Collects swipe records from attendance devices into the application database. CollectMDBRawData
 * reads one terminal's device-database settings and queries that device database through
 * objDatafunction. It turns each row's card, reader, punch type, date and time into one
 * Proc_TA_InsertRawDataDetails call, and then runs the terminal's flag-update SQL for that row.
 * getIrisDeviceLogs goes through the terminal list again, connects to each device with a dotted
 * description through the UMX client, converts its log list to a table with ToDataTable and sends
 * the table as XML to InsertIrisLogsFromDevice. The fields m_selectedDevice and m_clients carry
 * the current device between getIrisDeviceLogs, connectUmx and initClient, so a device must be
 * selected before it is connected. Most other methods wrap one stored procedure; some log errors
 * and rethrow, others log and return normally.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using Npgsql;
using System.Security.Cryptography;
using CMITech.UMXClient;
using System.Collections.Generic;
using System.Reflection;

using ResultCollection_Console;
using System.IO;
using Microsoft.Win32;
using Cryptographys;

using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data.OleDb;


/**************************** COLLECTING RAW DATA FROM DEVICES ***************************/

namespace RenvelioCollectRawConsole
{
    partial class Program
    {
        /// <summary>
        /// The program's single data-access object. Every InitializeRDBMSConnection call replaces
        /// its device connection string, so each device query runs against the string that was set
        /// last.
        /// </summary>
        DataFunction objDatafunction = new DataFunction();

        /// <summary>
        /// Maps a device description to its connected UMX client. getIrisDeviceLogs creates the map
        /// afresh for each run, and connectUmx adds to it.
        /// </summary>
        private Dictionary<String, Client> m_clients = null;
        private string gstrClockDate = string.Empty;
        private string gstrWeeklyOffDate = string.Empty;
        private string gstrNextDayIsWeeklyOff = string.Empty;
        private string gstrPreviousShiftStartTime = string.Empty;
        private string gstrPreviousShiftEndTime = string.Empty;
        private DateTime gdtmPreviousShiftStartTime = new DateTime();
        private DateTime gdtmPreviousShiftEndTime = new DateTime();
        private string strOldPunchTypeRemarksId = string.Empty;
        private string strPunchTypeRemarksId = string.Empty;
        int RecordFromClockdetails = 0;
        private string gstrCurrentShiftStartTime = string.Empty;
        private string gstrCurrentShiftEndTime = string.Empty;
        private DateTime gdtmCurrentShiftStartTime = new DateTime();
        private DateTime gdtmCurrentShiftEndTime = new DateTime();
        private string gstrNextShiftStartTime = string.Empty;
        private string gstrNextShiftEndTime = string.Empty;
        private DateTime gdtmNextShiftStartTime = new DateTime();
        private DateTime gdtmNextShiftEndTime = new DateTime();
        private string gstrPunchInterval = string.Empty;
        private int gintShiftId = 0;
        private int gintCompanyId = 0;
        private int gintNextDayShiftId = 0;
        private int gintWeeklyOffShiftCount = 0;
        private TimeSpan tsMaxHoursNextDayIsWeeklyOff = new TimeSpan();
        string strClk_Status = string.Empty;
        private TimeSpan tsWeeklyOffStartHours_24HrsShift = new TimeSpan();
        private bool IsPreviousShift_24Hours = false;
        private bool IsCurrentShift_24Hours = false;
        private bool IsNextShift_24Hours = false;
        private string PackageVersion = string.Empty;
        private string strIsAutoShiftEmployee = string.Empty;
        /// <summary>
        /// The device that initClient and connectUmx work on. getIrisDeviceLogs sets it for each
        /// terminal before calling connectUmx, and it is also the key under which the client is
        /// stored.
        /// </summary>
        private string m_selectedDevice = null;
        /// <summary>
        /// Reads one terminal's settings row, builds the device connection string and the column
        /// names from it, runs the terminal's strSQL on the device database and inserts each usable
        /// row as a raw swipe. A row error is logged with its card, reader, date and time and then
        /// rethrown, which ends the loop for this terminal. The outer catch logs it again with the
        /// terminal and rethrows, and CollectRawData then moves on to the next terminal.
        /// </summary>
        public void CollectMDBRawData(int intTerminalID, string inFileType, string strBrandName)
        {
            DataTable dtSetting = new DataTable();
            DataTable dtEmployee = new DataTable();
            DataTable dtEmp = new DataTable();
            DataTable dtTags = new DataTable();
            DateTime dtmSwipeDateTime;
            dtmSwipeDateTime = new DateTime();
            string strSql = string.Empty;
            string strConnectionString = string.Empty;
            string strTableName = string.Empty;
            string strColReaderNo = string.Empty;
            string strColCardNo = string.Empty;
            string strColDateTime = string.Empty;
            string strColDate = string.Empty;
            string strColTime = string.Empty;
            string strColDeviceParam = string.Empty;
            string strCollectAllLogs = string.Empty;
            string strColTransactionId = string.Empty;
            string strTransactionIdValue = string.Empty;
            string strSwipeDateTime = string.Empty;
            string strSwipeDate = string.Empty;
            string strSwipeTime = string.Empty;
            string strColRawDataFlag = string.Empty;
            try
            {
                // Only the first settings row is used. With no rows nothing is collected, and the
                // method returns normally.
                dtSetting = GettingDeviceDataBaseDetails(intTerminalID, inFileType);
                if (dtSetting.Rows.Count > 0)
                {
                    if (dtSetting.Rows[0]["ConnectionString"] != DBNull.Value)
                    {
                        char[] chrSplitChar = { ';' };
                        string[] strSplitWords;
                        String strExistingConnStr = "";
                        strExistingConnStr = Convert.ToString(dtSetting.Rows[0]["ConnectionString"]);
                        if (strExistingConnStr != "")
                        {
                            // Text that contains at least one ';' is taken as a plain connection
                            // string; for example, "Key1=a;Key2=b" splits into two parts. Text
                            // with no ';' is taken as encrypted and is decrypted first.
                            strSplitWords = strExistingConnStr.Split(chrSplitChar);
                            if (strSplitWords.Length > 1)
                                strConnectionString = Convert.ToString(dtSetting.Rows[0]["ConnectionString"]);
                            else
                                strConnectionString = Cryptography.Decrypt_BioStar(Convert.ToString(dtSetting.Rows[0]["ConnectionString"]), "");
                        }
                    }
                    if (dtSetting.Rows[0]["TableName"] != DBNull.Value)
                    {
                        strTableName = Convert.ToString(dtSetting.Rows[0]["TableName"]);
                    }
                    if (dtSetting.Rows[0]["MDB_ReaderNo"] != DBNull.Value)
                    {
                        strColReaderNo = Convert.ToString(dtSetting.Rows[0]["MDB_ReaderNo"]);
                    }
                    if (dtSetting.Rows[0]["MDB_CardNo"] != DBNull.Value)
                    {
                        strColCardNo = Convert.ToString(dtSetting.Rows[0]["MDB_CardNo"]);
                    }
                    // MDB_DateTimeBit chooses the layout. "True" means one combined date-time
                    // column, and "False" means separate date and time columns, in which case both
                    // names must be present. Any other value leaves all three column names empty.
                    if (dtSetting.Rows[0]["MDB_DateTimeBit"] != DBNull.Value)
                    {
                        if (Convert.ToString(dtSetting.Rows[0]["MDB_DateTimeBit"]) == "True")
                        {
                            if (dtSetting.Rows[0]["MDB_DateTime"] != DBNull.Value)
                            {
                                strColDateTime = Convert.ToString(dtSetting.Rows[0]["MDB_DateTime"]);
                            }
                        }
                        else if (Convert.ToString(dtSetting.Rows[0]["MDB_DateTimeBit"]) == "False")
                        {
                            if (dtSetting.Rows[0]["MDB_Date"] != DBNull.Value && dtSetting.Rows[0]["MDB_Time"] != DBNull.Value)
                            {
                                strColDate = Convert.ToString(dtSetting.Rows[0]["MDB_Date"]);
                                strColTime = Convert.ToString(dtSetting.Rows[0]["MDB_Time"]);
                            }
                        }
                    }
                    if (dtSetting.Rows[0]["MDB_Type"] != DBNull.Value)
                    {
                        strColDeviceParam = Convert.ToString(dtSetting.Rows[0]["MDB_Type"]);
                    }
                    if (dtSetting.Rows[0]["RDBMS_MDB_Flag"] != DBNull.Value)
                    {
                        strColRawDataFlag = Convert.ToString(dtSetting.Rows[0]["RDBMS_MDB_Flag"]);
                    }
                    if (dtSetting.Rows[0]["MDB_TransactionIdentifier"] != DBNull.Value)
                    {
                        strColTransactionId = Convert.ToString(dtSetting.Rows[0]["MDB_TransactionIdentifier"]);
                    }
                    if (dtSetting.Rows[0]["TransactionIdentifierValue"] != DBNull.Value)
                    {
                        strTransactionIdValue = Convert.ToString(dtSetting.Rows[0]["TransactionIdentifierValue"]);
                    }
                    // strSql is read only when a date-time layout is known. Without a layout,
                    // strSql stays empty, dtEmp stays a new empty table and the loop below does
                    // nothing.
                    if (strColDateTime != string.Empty || (strColDate != string.Empty && strColTime != string.Empty))
                    {
                        if (dtSetting.Rows[0]["strSQL"] != DBNull.Value)
                        {
                            strSql = Convert.ToString(dtSetting.Rows[0]["strSQL"]);
                        }
                    }
                    if (strSql != string.Empty)
                    {
                        // The device string must be set before rdbmsExecuteQuery, because the
                        // query runs on whatever string was set last.
                        objDatafunction.InitializeRDBMSConnection(strConnectionString);
                        //Collect Raw Date using SQl query
                        dtEmp = objDatafunction.rdbmsExecuteQuery(strSql, strTableName);
                    }

                    // Each row is handled on its own: it may be inserted, flagged, both or
                    // neither, depending on the checks below.
                    foreach (DataRow dr in dtEmp.Rows)
                    {
                        String strDevSql = String.Empty;
                        string strSql_UpdateFlag = string.Empty;
                        string strPunchTypes = string.Empty;
                        strSwipeDate = string.Empty;
                        strSwipeTime = string.Empty;
                        // Convert.ToString turns DBNull into an empty string, so a row with no
                        // reader, card or punch-type value is skipped entirely, including its flag
                        // update.
                        if (Convert.ToString(dr[strColReaderNo]) != string.Empty && Convert.ToString(dr[strColCardNo]) != string.Empty && Convert.ToString(dr[strColDeviceParam]) != string.Empty)
                        {
                            // Get date and time using Datetime...
                            if (dtSetting.Rows[0]["MDB_DateTimeBit"] != DBNull.Value)
                            {
                                if (Convert.ToString(dtSetting.Rows[0]["MDB_DateTimeBit"]) == "True")
                                {
                                    // An empty value or "0" counts as no date, which leaves
                                    // strSwipeDate empty, so the row is not inserted.
                                    if (dr[strColDateTime] != DBNull.Value && Convert.ToString(dr[strColDateTime]) != string.Empty && Convert.ToString(dr[strColDateTime]) != "0")
                                    {
                                        // The value is parsed with the en-US culture in CI and
                                        // then written out with ToShortDateString and
                                        // ToLongTimeString, which use the current culture.
                                        dtmSwipeDateTime = DateTime.Parse(Convert.ToString(dr[strColDateTime]), CI);
                                        strSwipeDate = dtmSwipeDateTime.ToShortDateString();
                                        strSwipeTime = dtmSwipeDateTime.ToLongTimeString();
                                    }

                                }

                                else if (Convert.ToString(dtSetting.Rows[0]["MDB_DateTimeBit"]) == "False")
                                {
                                    if (dr[strColDate] != DBNull.Value && dr[strColTime] != DBNull.Value && Convert.ToString(dr[strColDate]) != string.Empty && Convert.ToString(dr[strColTime]) != string.Empty && Convert.ToString(dr[strColDate]) != "0" && Convert.ToString(dr[strColTime]) != "0")
                                    {
                                        // When IsEncrypted is null neither branch runs, so the
                                        // date and time stay empty and the row is not inserted.
                                        if (dtSetting.Rows[0]["IsEncrypted"] != DBNull.Value)
                                        {
                                            if (Convert.ToString(dtSetting.Rows[0]["IsEncrypted"]) == "True")
                                            {
                                                // In Biometric Database date,time,dayoftheweek are based on Integer value..
                                                strSwipeDate = DecryptDateTime(int.Parse(Convert.ToString(dr[strColDate])), "D");
                                                // DecryptDateTime turns the integer columns into
                                                // text; for example, a time of 3661 seconds gives
                                                // 1:01:01 AM in en-US. int.Parse throws on a value
                                                // that is not an integer, and the exception
                                                // propagates up out of the method.
                                                strSwipeTime = DecryptDateTime(int.Parse(Convert.ToString(dr[strColTime])), "T");
                                            }
                                            else
                                            {
                                                strSwipeDate = DateTime.Parse(Convert.ToString(dr[strColDate]), CI).ToShortDateString();
                                                strSwipeTime = DateTime.Parse(Convert.ToString(dr[strColTime]), CI).ToLongTimeString();
                                            }

                                        }

                                    }
                                }
                            }
                            try
                            {
                                // Only rows that have a card, a reader, a punch-type value and
                                // both swipe parts reach the insert.
                                if (dr[strColCardNo] != DBNull.Value && dr[strColReaderNo] != DBNull.Value && dr[strColDeviceParam] != DBNull.Value && strSwipeDate != string.Empty && strSwipeDate != "0" && strSwipeTime != string.Empty && strSwipeTime != "0")
                                {
                                    // PunchType same as Terminal ReaderID; means devices is setup will all ins and outs with same ReaderID
                                    // PunchType is showing the corresponding ins and outs of terminal
                                    string strParam = string.Empty;
                                    strParam = dr[strColDeviceParam].ToString();
                                    // The values "0" to "15" are used as the punch type as they
                                    // are. Anything else, such as "16" or "IN", falls back to the
                                    // reader number, so every punch from that reader carries its
                                    // reader ID as the type.
                                    if (strParam == "0" || strParam == "1" || strParam == "2" || strParam == "3" || strParam == "4" || strParam == "5" || strParam == "6" || strParam == "7" || strParam == "8" || strParam == "9" || strParam == "10" || strParam == "11" || strParam == "12" || strParam == "13" || strParam == "14" || strParam == "15")
                                    {
                                        strPunchTypes = strParam;
                                    }
                                    else
                                    {
                                        strPunchTypes = dr[strColReaderNo].ToString();
                                    }
                                    // The date and time are parsed again with CI and sent as
                                    // long-date and long-time text. A parse failure here goes to
                                    // the catch below.
                                    InsertRawDataDetails(Convert.ToString(dr[strColCardNo]), Convert.ToString(dr[strColReaderNo]), DateTime.Parse(strSwipeDate, CI).ToLongDateString(), DateTime.Parse(strSwipeTime, CI).ToLongTimeString(), strPunchTypes);
                                }

                                // The flag update runs for each row that has an nIndex value,
                                // whether or not the row was inserted above. A result with no
                                // nIndex column makes the indexer throw, which reaches the catch.
                                // The else branch below runs only when the value is null or empty.
                                if (Convert.ToString(dr["nIndex"]) != "")
                                {
                                    if (dtSetting.Rows[0]["MDB_DateTimeBit"] != DBNull.Value)
                                    {
                                        if (dtSetting.Rows[0]["strSQLUpdate"] != DBNull.Value)
                                        {
                                            // The update text is completed by appending the index,
                                            // so strSQLUpdate must end where a row index belongs;
                                            // for example, "... WHERE nIndex=" plus 42 gives "...
                                            // WHERE nIndex=42".
                                            strSql_UpdateFlag = Convert.ToString(dtSetting.Rows[0]["strSQLUpdate"]);
                                            strSql_UpdateFlag += dr["nIndex"].ToString();

                                            if (strSql_UpdateFlag != "")
                                            {
                                                //Update the processflag while transfering the data  into raw data table.
                                                objDatafunction.InitializeRDBMSConnection(strConnectionString);
                                                // Setting the device string again makes the update
                                                // run on this terminal's device database.
                                                objDatafunction.rdbmsExecuteNonQuery(strSql_UpdateFlag);
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // Flag is not available in the database.Error.Need to inform client...
                                    WriteErrorToEventLog("CollectRawData", "function : CollectMDBRawData(); nIndex field is missing in reportstable.Please create it.");
                                }
                            }
                            catch (Exception ex)
                            {
                                WriteErrorToEventLog("CollectRawData", "function : CollectMDBRawData(); SwipeCardNo : " + dr[strColCardNo].ToString() + "; ReaderNo : " + dr[strColReaderNo].ToString() + "; Date : " + strSwipeDate + "; Time : " + strSwipeTime + "; Error : " + ex.ToString());
                                // Rethrowing stops the remaining rows of this terminal. Rows
                                // already inserted and flagged stay that way.
                                throw ex;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "function : CollectMDBRawData(); TerminalID : " + intTerminalID + "; FileType : " + inFileType + "; BrandName : " + strBrandName + "; Error : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Joins the Terminal_ReaderID values of all devices of a type into text meant to sit
        /// inside an outer pair of single quotes. For rows A, B and C it builds A', then A','B',
        /// and at the last row A','B','C, so wrapping the result as '...' gives 'A','B','C'. A
        /// single row gives just A. On error it logs and returns whatever it has built so far,
        /// which may be empty. inClk_DeviceId appears only in the log message.
        /// </summary>
        public string GetEquivalentDeviceId(String inClk_DeviceId, string inClk_Type)
        {
            DataTable dtSetting = new DataTable();
            string strEquivalentDeviceId = string.Empty;
            int rowsCount = 0;
            int tempcount = 1;
            try
            {
                //Executing procedure to get the equivalent device details for the type
                SqlParameter PType = new SqlParameter("@Type", inClk_Type);
                SqlParameter[] sqlParam = new SqlParameter[1] { PType };
                dtSetting = objDatafunction.GettingDatasetUsingParameter(sqlParam, "Proc_TA_GetEquivalentDeviceDetails");
                rowsCount = dtSetting.Rows.Count;
                foreach (DataRow dr in dtSetting.Rows)
                {
                    if (dr["Terminal_ReaderID"] != DBNull.Value)
                    {
                        if (strEquivalentDeviceId == string.Empty)
                        {
                            if (dtSetting.Rows.Count > 1)
                            {
                                strEquivalentDeviceId = Convert.ToString(dr["Terminal_ReaderID"]) + "'";
                            }
                            else
                            {
                                strEquivalentDeviceId = Convert.ToString(dr["Terminal_ReaderID"]);
                            }
                        }

                        else
                        {
                            // tempcount counts every row, including rows with a null reader ID, so
                            // the last value goes without a closing quote only when it comes from
                            // the table's last row.
                            if (tempcount == rowsCount)
                            {
                                strEquivalentDeviceId = strEquivalentDeviceId + ",'" + Convert.ToString(dr["Terminal_ReaderID"]);
                            }
                            else
                            {
                                strEquivalentDeviceId = strEquivalentDeviceId + ",'" + Convert.ToString(dr["Terminal_ReaderID"]) + "'";

                            }
                        }
                    }
                    tempcount = tempcount + 1;
                }
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "GetEquivalentDeviceId ; DeviceID : " + inClk_DeviceId + "; Type : " + inClk_Type + "; Error : " + ex.ToString());

            }
            return strEquivalentDeviceId;
        }

        /// <summary>
        /// Formats a span as total hours and minutes, folding whole days into hours. For example,
        /// 1.02:30:00 gives 26:30 and 08:05:00 gives 08:05; seconds are dropped.
        /// </summary>
        public string GetTotalHours(TimeSpan tsDayHoursMins)
        {
            char chrSplitChar = '.';
            String[] strSplitWords;
            string strTotalHours = string.Empty;
            try
            {
                strSplitWords = Convert.ToString(tsDayHoursMins).Split(chrSplitChar);
                int TotalHours = 0;

                // If days > 0; i.e calculating hours when shift starttime is greater than endtime...
                if (strSplitWords.Length > 1)
                {
                    // TimeSpan text contains a '.' when days are present, and also when there are
                    // fractional seconds such as 08:05:00.5000000. In that second case Days is 0,
                    // so the result does not change.
                    TotalHours = tsDayHoursMins.Days;
                    TotalHours = TotalHours * 24;
                }
                TotalHours = TotalHours + tsDayHoursMins.Hours;
                strTotalHours = TotalHours.ToString("00") + ":" + tsDayHoursMins.Minutes.ToString("00");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strTotalHours;
        }






        /// <summary>
        /// Returns the procedure's scalar as an int. No row gives 0, while a DBNull value throws,
        /// and that error is logged and rethrown.
        /// </summary>
        public int CheckForHoliday(DateTime dtmDate)
        {
            int isHoliday = 0;
            try
            {
                SqlParameter PDate = new SqlParameter("@dtmDate", dtmDate);
                SqlParameter[] sqlParam = new SqlParameter[1] { PDate };
                isHoliday = objDatafunction.GettingIntScalarValueUsingParameter(sqlParam, "Proc_TA_CheckForHolidayForCollect");

            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("collectRawData", "CheckForHoliday ; Date : " + dtmDate + "; Error : " + ex.ToString());
                throw ex;
            }
            return isHoliday;
        }

        /// <summary>
        /// Errors are logged and swallowed, so the caller cannot tell whether the flag was updated.
        /// </summary>
        public void UpdateProcessFlagFromPrevToNextDay(string inClk_EmpId, string inClockDate)
        {
            try
            {
                SqlParameter PclockEmpId = new SqlParameter("@inClk_EmpId", inClk_EmpId);
                SqlParameter PClkDte = new SqlParameter("@inClockDate", inClockDate);
                SqlParameter[] sqlParam = new SqlParameter[2] { PclockEmpId, PClkDte };
                objDatafunction.ExecuteQueryUsingParameter(sqlParam, "Proc_TA_UpdateProcessflag");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "UpdateProcessFlagFromPrevToNextDay(Clk_EmpId:" + inClk_EmpId + ";Date: " + inClockDate + ");Error : " + ex.ToString());
            }
        }


        /// <summary>
        /// Unlike UpdateProcessFlagFromPrevToNextDay, errors here are logged and then rethrown.
        /// </summary>
        public void UpdateManualNotation(string inSwipeCardNo, string Clockdate, string StrType, string strClk_Status)
        {
            try
            {
                SqlParameter SwipeCard = new SqlParameter("@inSwipeCardNo", inSwipeCardNo);
                SqlParameter PClkDte = new SqlParameter("@Clk_Date", Clockdate);
                SqlParameter Type = new SqlParameter("@StrType", StrType);
                SqlParameter Clk_Status = new SqlParameter("@strClk_Status", strClk_Status);
                SqlParameter[] sqlParam = new SqlParameter[4] { SwipeCard, PClkDte, Type, Clk_Status };
                objDatafunction.ExecuteQueryUsingParameter(sqlParam, "Proc_Ta_UpdateManualNotation");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("collectRawData", "UpdateManualNotation ; Date : " + Clockdate + "; Error : " + ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// Puts the caller's file and line, read from frame 1 of the stack, in front of the
        /// message. Without debug symbols the file part is blank and the line is 0. The line number
        /// also serves as the event ID, which Windows limits to the range 0 through 65535. A
        /// missing source is registered under the Application log, and creating a source needs
        /// administrative rights.
        /// </summary>
        public void WriteErrorToEventLog(string applicationName, string msg)
        {
            StackFrame CallStack = new StackFrame(1, true);

            int lineno = CallStack.GetFileLineNumber();
            string strSource = CallStack.GetFileName() + "\r\n";

            strSource += "Line: " + lineno.ToString() + "\r\n";
            strSource += msg;

            if (!EventLog.SourceExists(applicationName))
            {
                EventLog.CreateEventSource(applicationName, "Application");
            }

            EventLog.WriteEntry(applicationName, strSource, EventLogEntryType.Error, lineno);

        }




        /// <summary>
        /// Runs the procedure on the device database, not the application database, so
        /// InitializeRDBMSConnection must have set the device string first. The three values are
        /// sent by name as text, and errors go to the caller unchanged.
        /// </summary>
        public void UpdateFlagInDeviceDatabase(String strTableName, String strColFlag, string nIndex)
        {
            try
            {
                OleDbParameter TableName = new OleDbParameter("@TableName", System.Convert.ToString(strTableName));
                OleDbParameter Flagname = new OleDbParameter("@FlagName", System.Convert.ToString(strColFlag));
                OleDbParameter nIndex1 = new OleDbParameter("@nIndex", System.Convert.ToString(nIndex));
                OleDbParameter[] sqlParam = new OleDbParameter[3] { TableName, Flagname, nIndex1 };
                objDatafunction.ExecuteQueryUsingParameterRDBMS(sqlParam, "Proc_TA_UpdateFlagInDeviceDatabase");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends one swipe to the application database with all five values as text. Errors go to
        /// the caller.
        /// </summary>
        public void InsertRawDataDetails(string CLK_CARDID, string CLK_DEVICEID, string CLK_DATE, string CLK_TIME, string CLK_TYPE)
        {
            try
            {
                SqlParameter pCLK_CARDID = new SqlParameter("@CLK_CARDID", CLK_CARDID);
                SqlParameter pCLK_DEVICEID = new SqlParameter("@CLK_DEVICEID", CLK_DEVICEID);
                SqlParameter pCLK_DATE = new SqlParameter("@CLK_DATE", CLK_DATE);
                SqlParameter pCLK_TIME = new SqlParameter("@CLK_TIME", CLK_TIME);
                SqlParameter pCLK_TYPE = new SqlParameter("@CLK_TYPE", CLK_TYPE);
                SqlParameter[] sqlParam = new SqlParameter[5] { pCLK_CARDID, pCLK_DEVICEID, pCLK_DATE, pCLK_TIME, pCLK_TYPE };
                objDatafunction.ExecuteQueryUsingParameter(sqlParam, "Proc_TA_InsertRawDataDetails");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each value is sent as text under the procedure's own parameter name, and errors go to
        /// the caller.
        /// </summary>
        public void InsertMariaLogsInToReportsList(string DEVDT, string USRID, string TNAKEY, string DEVUID, string EVT)
        {
            try
            {
                SqlParameter pDEVDT = new SqlParameter("@cDate", DEVDT);
                SqlParameter pUSRID = new SqlParameter("@CLK_ID", USRID);
                SqlParameter pTNAKEY = new SqlParameter("@IO", TNAKEY);
                SqlParameter pDEVUID = new SqlParameter("@nReaderIdn", DEVUID);
                SqlParameter pEVT = new SqlParameter("@nEventIdn", EVT);
                SqlParameter[] sqlParam = new SqlParameter[5] { pDEVDT, pUSRID, pTNAKEY, pDEVUID, pEVT };
                objDatafunction.ExecuteQueryUsingParameter(sqlParam, "InsertMariaLogsInToReportsList");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A null or DBNull scalar gives an empty string. Errors are logged and rethrown.
        /// </summary>
        public string CheckLateEntryonLeave(int CompanyID)
        {
            string LateEntryStatusonLeave = string.Empty;
            try
            {
                SqlParameter companyid = new SqlParameter("@intCompanyId", CompanyID);
                SqlParameter[] sqlparam = new SqlParameter[1] { companyid };
                LateEntryStatusonLeave = objDatafunction.GettingScalarValueUsingParameter(sqlparam, "Proc_Ta_Config_LateEntry_Service");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "function : CheckLateEntryonLeave ; CompanyID : " + CompanyID + "; Error : " + ex.ToString());
                throw ex;
            }
            return LateEntryStatusonLeave;
        }
        /// <summary>
        /// Errors are logged and swallowed, so the caller continues either way.
        /// </summary>
        public void UpdateShiftInPermenent(string Employee_Code_Id, string Date, int Shift_Id)
        {
            try
            {
                SqlParameter pEmployeeCodeId = new SqlParameter("@EmployeeCodeId", Employee_Code_Id);
                SqlParameter pShiftDate = new SqlParameter("@ShiftDate", Date);
                SqlParameter pShift_Id = new SqlParameter("@Shift_Id", Shift_Id);
                SqlParameter[] sqlParam = new SqlParameter[3] { pEmployeeCodeId, pShiftDate, pShift_Id };
                objDatafunction.ExecuteQueryUsingParameter(sqlParam, "Proc_TA_UpdateShiftinPermenentShiftAllocation");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "UpdateShiftInPermenent(SwipeCardNo: " + Employee_Code_Id + ";Date: " + Date + ";Shift_Id: " + Shift_Id + ");Error: " + ex.ToString());
            }
        }
        /// <summary>
        /// Returns an empty string when the procedure gives no value or fails. A failure is logged
        /// and not thrown.
        /// </summary>
        public string GetClockDateForAutoShiftEmployee(string SwipeCardNo, string inClk_Date, string inClk_Time, int companyId)
        {
            string clockDate = string.Empty;
            try
            {
                //Executing procedure to get ClockDate for a AutoShift Employee
                SqlParameter pSwipeCardNo = new SqlParameter("@SwipeCardNo", SwipeCardNo);
                SqlParameter pClockdate = new SqlParameter("@inClk_Date", inClk_Date);
                SqlParameter pClocktime = new SqlParameter("@inClk_Time", inClk_Time);
                SqlParameter pCompanyId = new SqlParameter("@CompanyId", companyId);
                SqlParameter[] sqlParam = new SqlParameter[4] { pSwipeCardNo, pClockdate, pClocktime, pCompanyId };
                clockDate = Convert.ToString(objDatafunction.GettingScalarValueUsingParameter(sqlParam, "Proc_TA_GetClockDateForAutoShiftEmployee"));
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "Proc_TA_GetClockDateForAutoShiftEmployee(SwipeCardNo: " + SwipeCardNo + ";Date: " + inClk_Date + ";inClk_Time: " + inClk_Time + ");Error: " + ex.ToString());
            }
            return clockDate;
        }

        /// <summary>
        /// For each terminal whose description has at least three dot-separated parts, connects
        /// through the UMX client, reads the device's logs and sends them as XML together with the
        /// description and the reader ID. A DeviceNotFoundException from GetLogs is logged and the
        /// loop continues. Any other exception ends the whole loop at the outer catch.
        /// </summary>
        public void getIrisDeviceLogs()
        {
            DataTable dtSetting = new DataTable();
            try
            {
                // A fresh map for each run, so clients from an earlier run are not reused.
                m_clients = new Dictionary<String, Client>();
                m_selectedDevice = "";
                string terminalRearderID = "";

                SqlParameter Type = new SqlParameter("@Type", "A");
                SqlParameter TerminalID = new SqlParameter("@TerminalID", SqlDbType.BigInt);
                SqlParameter UserGroupName = new SqlParameter("@UserGroupName", "SuperAdmin");
                SqlParameter[] sqlParam = new SqlParameter[3] { Type, TerminalID, UserGroupName };
                dtSetting = objDatafunction.GettingDatasetUsingParameter(sqlParam, "Proc_TA_SelectTerminalDetails");

                foreach (DataRow dr in dtSetting.Rows)
                {

                    m_selectedDevice = Convert.ToString(dr["Terminal_Description"]);
                    terminalRearderID = Convert.ToString(dr["Terminal_ReaderID"]);
                    string[] split1 = m_selectedDevice.Split(new Char[] { '.' });
                    // Descriptions with fewer than three dot-separated parts are skipped: "a.b.c"
                    // splits into three parts and is read, while "Gate" gives one part and is not.
                    if (split1.Length < 3)
                        continue;

                    // Connects the device named by m_selectedDevice, so the assignment above must
                    // come first. On success the client is stored under that name.
                    connectUmx();
                    //get logs
                    if (!String.IsNullOrEmpty(m_selectedDevice))
                    {
                        // A failed connect leaves no entry for the device, and this check catches
                        // that case.
                        if (m_clients.ContainsKey(m_selectedDevice) && m_clients[m_selectedDevice] != null && m_clients[m_selectedDevice].IsConnected())
                        {
                            try
                            {
                                List<CMITech.UMXClient.Entities.Log> logs = m_clients[m_selectedDevice].GetLogs();
                                if (logs != null)
                                {
                                    DataTable dt = new DataTable();
                                    dt = ToDataTable(logs);
                                    StringWriter sw = new StringWriter();
                                    dt.WriteXml(sw);
                                    // WriteXml has written the table into the StringWriter, and
                                    // Convert.ToString returns all the text written to it.
                                    string deviceLogs = Convert.ToString(sw);
                                    // The device description is sent as @ipAddress.
                                    InsertIrisLogsToRenvelio(deviceLogs, m_selectedDevice, terminalRearderID);

                                }
                                else
                                    WriteErrorToEventLog("CollectRawData", "[Error] " + DateTime.Now + " Fail to get logs");

                            }
                            catch (CMITech.UMXClient.DeviceNotFoundException ex)
                            {
                                WriteErrorToEventLog("CollectRawData", "[Error] " + DateTime.Now + " " + ex.Message);
                            }

                        }
                        else
                            WriteErrorToEventLog("CollectRawData", "[Warning] " + DateTime.Now + " Not connected to a device.");
                    }

                }

            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "ToCheckTerminalAndPunchTypesExists()" + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Errors are logged with only the exception message and then swallowed, so the next device
        /// is still read.
        /// </summary>
        public void InsertIrisLogsToRenvelio(String deviceLogs, String ipAddress, String TerminalID)
        {
            try
            {
                SqlParameter LogData = new SqlParameter("@LogData", deviceLogs);
                SqlParameter IpAddress = new SqlParameter("@ipAddress", ipAddress);
                SqlParameter terminalID = new SqlParameter("@TerminalID", TerminalID);
                SqlParameter[] sqlparam = new SqlParameter[3] { LogData, IpAddress, terminalID };
                objDatafunction.ExecuteQueryUsingParameter(sqlparam, "InsertIrisLogsFromDevice");
            }
            catch (Exception ex)
            {
                WriteErrorToEventLog("CollectRawData", "UpdateRawDataFlag()" + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Creates a new client for m_selectedDevice through the ref argument, replacing whatever
        /// the caller passed in, and returns the key it was built with.
        /// </summary>
        String initClient(ref Client client)
        {
            String deviceId = m_selectedDevice;
            String key = "";
            bool isSN = false;
            client = new Client(deviceId, key, isSN);

            return key;
        }

        /// <summary>
        /// First tries a normal connect. If that fails or throws a device-not-found or
        /// invalid-serial exception, it calls itself once with forceConnect set to true, which uses
        /// StealConnect. If that also fails, an error is logged and the device is left out of
        /// m_clients. Other exceptions go to the caller. NFC and finger are requested; face is not.
        /// </summary>
        void connectUmx(bool forceConnect = false)
        {
            Client client = null;

            String key = initClient(ref client);
            bool successed = false;

            try
            {
                if (forceConnect)
                    successed = client.StealConnect(bNfc: true, bFinger: true, bFace: false, nNfcType: -1);
                else
                    successed = client.Connect(bNfc: true, bFinger: true, bFace: false, nNfcType: -1);
            }
            catch (CMITech.UMXClient.DeviceNotFoundException ex)
            {
                WriteErrorToEventLog("CollectRawData", "connectUmx()" + "\r\n" + ex.Message);
            }
            catch (CMITech.UMXClient.InvalidSerialNumberException ex)
            {
                WriteErrorToEventLog("CollectRawData", "connectUmx()" + "\r\n" + ex.Message);
            }

            // Dictionary.Add throws if the description is already a key, for example when the
            // terminal list names the same device twice; getIrisDeviceLogs then ends at its outer
            // catch.
            if (successed)
                m_clients.Add(m_selectedDevice, client);
            else
            {
                if (forceConnect)
                    WriteErrorToEventLog("CollectRawData", "[Error] " + DateTime.Now + " Error forcing connection to device.");
                else
                    connectUmx(true);
            }
        }

        /// <summary>
        /// Builds one column for each public instance property of T and one row for each item, in
        /// the order GetProperties returns them. The table is named after T because WriteXml cannot
        /// write a table that has no name.
        /// </summary>
        public static DataTable ToDataTable<T>(List<T> items)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);

            //Get all the properties
            PropertyInfo[] Props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in Props)
            {
                //Setting column names as Property names, nullable types by their underlying type
                Type columnType = (prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)) ? Nullable.GetUnderlyingType(prop.PropertyType) : prop.PropertyType;
                dataTable.Columns.Add(prop.Name, columnType);
            }
            // An empty list gives a table with columns but no rows.
            foreach (T item in items)
            {
                var values = new object[Props.Length];
                for (int i = 0; i < Props.Length; i++)
                {
                    //inserting property values to datatable rows
                    values[i] = Props[i].GetValue(item, null);
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }
    }
}
