/*
 * Handles SMS notification data and sending. Most methods pass their arguments by position to one
 * SQL Server stored procedure through the Enterprise Library Database held in DBCon, then return a
 * DataSet or nothing. SendSMSNotifications fills a gateway URL from a template, calls it with an
 * HTTP GET and writes the outcome through InsertLogDetails. DBCon is set once per instance: first
 * from the "DBConnection" configuration entry, then replaced in the constructor when a decrypted
 * connection string is available. Every database method passes its exceptions on to the caller;
 * only SendSMSNotifications turns a failure into a false result.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Net;
using System.IO;
using System.Data.SqlClient;

namespace BusinessAccessLayer
{
    /// <summary>
    /// This Class Use to Collect an information(Templatename,receiver,mobileno,other data tags) 
    /// and split the informations and send an sms to targarted persons
    /// </summary>
    public class SMSNotification
    {

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SMSNotification()
        {
            // Field initializers run before this body, so DBCon already points at the configured
            // "DBConnection" database here. It is replaced only when the decrypted string is
            // non-empty; otherwise the configured database stays in use.
            string strDecryptedString = string.Empty;
            strDecryptedString = Cryptographys.Cryptography.GetDecryptedConnectionString();
            if (strDecryptedString != string.Empty)
            {
                ResetDatabaseConnection(strDecryptedString);
            }
        }


        #region variable declaration
        /// <summary>
        /// Shared by every method of the instance. The ExecuteDataSet and GetStoredProcCommand
        /// overloads used below find the procedure's parameters and assign the given values by
        /// position. The order of the values must therefore follow the procedure's parameter order,
        /// not the C# signature.
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Data.Database DBCon = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase("DBConnection");
        DataAccessLayer.DataAccess objDataAccess = new DataAccessLayer.DataAccess();
        /// <summary>
        /// Used only by SendSMSNotifications, to read the whitelist suffix that is added to the
        /// gateway URL.
        /// </summary>
        LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
        #endregion


        /// <summary>
        /// Replaces DBCon with a SqlDatabase built straight from the given connection string. It
        /// can also be called after construction, and every later call on this instance then uses
        /// the new connection.
        /// </summary>
        public void ResetDatabaseConnection(string strDecryptedString)
        {
            DBCon = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(strDecryptedString);

        }

        #endregion


        #region Methods


        /// <summary>
        /// To select the templatedetails using templateID
        /// </summary>
        public DataSet SelectTemplateDetails(int TemplateID)
        {
            DataSet ds = new DataSet();
            try
            {
                // Calls made with just a procedure name run under the default command timeout. The
                // methods that build a DbCommand set CommandTimeout to 0 instead, which ADO.NET
                // treats as no time limit.
                ds = DBCon.ExecuteDataSet("Proc_Ta_SelectSMSTemplateDetails", TemplateID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// To select the template filter details using templateID
        /// </summary>
        public DataSet SelectTemplateFilterDetails(int TemplateID)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_SelectTemplateFilterDetails", TemplateID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// To Updation of  SMStemplate details like Active or Inactive
        /// </summary>
        public void UpdatingSMSTemplateStaus(string TemplateID, string status, int EmployeeID)
        {
            try
            {
                System.Data.Common.DbCommand selectCommand = DBCon.GetStoredProcCommand("Proc_Ta_UpdatingSMSTemplateStaus", TemplateID, status, EmployeeID);
                // A timeout of 0 lets this update wait as long as the database needs; no
                // client-side timeout ends it.
                selectCommand.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(selectCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// To select the option receivers like(admin),Role wise condition,Users
        /// </summary>
        public DataSet SelectReceiversDetails(int TemplateID)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_Ta_SelectReceiversForSMS", TemplateID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// To select the tag details using templatename
        /// </summary>
        public DataSet SelectTagDetailsUsingTemplate(string TemplateName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_Ta_SelectTagDetailsUsingTemplate", TemplateName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;

        }

        /// <summary>
        /// To Update The SMStemplate Details
        /// </summary>
        public void UpdatingSMSTemplateDetails(int TemplateID, string Receivers, string firstNotification, string secondNotification,
                                               string Message, string ModifiedBy, int ToEmployee, string LessHrsLimitation
                                               , int Continue_AbsentDays, string repofilters, string ReportType, string Tags)
        {
            try
            {
                // Twelve values are passed in the same order as the signature. Adding or
                // reordering a procedure parameter means changing this list to match, or values
                // land in the wrong parameters.
                System.Data.Common.DbCommand selectCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdateSMSTemplateDetails", TemplateID,
                    Receivers, firstNotification, secondNotification, Message, ModifiedBy, ToEmployee, LessHrsLimitation, Continue_AbsentDays, repofilters, ReportType, Tags);
                selectCommand.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(selectCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To select Usergroup and GradeLevelList
        /// </summary>
        public DataSet selectUserGroupForSMS(int TemplateID)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_SelectUsergroupDetailsForSMS", TemplateID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        

        /// <summary>
        /// To select The Gateway Details
        /// </summary>
        public DataSet SelectGatewayDetails()
        {
            DataSet ds = new DataSet();
            try
            {
                // Takes no arguments, so the gateway settings come entirely from the procedure's
                // result set.
                ds = DBCon.ExecuteDataSet("Proc_Ta_SelectSMSGateWayDetails");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// To update The SMSGateway Details
        /// </summary>
        public void UpdatingGatewayDetails(string serviceURL, string destinationKey, string messageKey, string phNo, int empID)
        {

            try
            {
                System.Data.Common.DbCommand selectCommand = DBCon.GetStoredProcCommand("Proc_TA_UpdatingSMSGatewayDetails", serviceURL, destinationKey, messageKey,
                                                            phNo, empID);
                selectCommand.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(selectCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Select The Log Details
        /// </summary>
        public DataSet SelectLogDetails(int parentId, string TemplateName, string receivers, string fromDate, string toDate
                                        , int status, string usergroup, string GradeLevel)
        {
            DataSet ds = new DataSet();
            try
            {
                // The values go in a different order from the signature: dates come before
                // receivers, and parentId and status come last. The procedure's parameter order
                // decides this, so keep this list, not the signature, in step with the procedure.
                ds = DBCon.ExecuteDataSet("Proc_TA_GetSMSLogDetails", TemplateName, fromDate, toDate, receivers, usergroup, GradeLevel
                                            , parentId, status);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// To Get The Active Template Status Details For Testing Message
        /// </summary>
        public DataSet GetTemplateStauts(string TemplateName)
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_GetSMSTemplateStatus", TemplateName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// To Get The Receivers Details based on configured usergroup,Gradelevel,And from the morescheduleconfig_notification table
        /// </summary>
        public DataSet GetReceiversDetails(string TemplateName, string Employee_ID, string EmployeeName, string LeaveFrom_LeaveTo,
                                           string LeaveType, string NoofDays)
        {
            DataSet dsRecvDetails = new DataSet();
            try
            {
                // The employee and leave details are passed as strings together with the template
                // name. The rows returned are whatever the procedure selects for that combination.
                dsRecvDetails = DBCon.ExecuteDataSet("Proc_TA_GettingReceiverDetails", TemplateName, Employee_ID, EmployeeName,
                                        LeaveFrom_LeaveTo, LeaveType, NoofDays);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsRecvDetails;
        }


        /// <summary>
        /// To Insert The Log Details
        /// </summary>
        public void InsertLogDetails(string TemplateName, string Receivers, string EmployeeId, Boolean status, string message
                                      , string StatusMessage)
        {
            try
            {
                // SendSMSNotifications writes status true with StatusMessage "Fine" after a
                // successful request. After a failure it writes status false with the exception's
                // message.
                System.Data.Common.DbCommand selectCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertSMSLogDetailsForNotification",
                    TemplateName, Receivers, EmployeeId, status, message, StatusMessage);
                selectCommand.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(selectCommand);
            }

            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Send the SMS notification to single/group of users having single/group of mobile numbers with/ qithout additional data tags details
        /// </summary>
        public bool SendSMSNotifications(string serviceUrl, string destinationKey, string messageKey, string receivers, string SMSTemplate,
                                string MobNo, string employeeID, string TemplateName, string ReceiversID)
        {
            // Returns true only after the gateway has answered and the success log row has been
            // written. Every other path ends in the catch, which logs a failure row and returns
            // false.
            bool isSent = false;
            try
            {
                // Placeholders are matched only right after an '='. Example: "?to=DEST&text=MSG"
                // with destinationKey "DEST" and MobNo "12345" becomes "?to=12345&text=MSG". If a
                // key is not found, the URL is left unchanged and the request is still sent.
                if (serviceUrl.Contains("=" + destinationKey))
                {
                    serviceUrl = serviceUrl.Replace("=" + destinationKey, "=" + MobNo);
                }

                // {User Name} is filled with the receivers text before the message goes into the
                // URL, so the gateway receives the substituted name. This unescaped SMSTemplate is
                // also the text that is logged.
                if (SMSTemplate.Contains("{User Name}"))
                {
                    SMSTemplate = SMSTemplate.Replace("{User Name}", receivers);
                }

                if (serviceUrl.Contains("=" + messageKey))
                {
                    // EscapeDataString percent-encodes spaces, '&', '=' and other reserved
                    // characters. For example, "Hi Ann & Bo" goes in as "Hi%20Ann%20%26%20Bo" and
                    // cannot split the query string.
                    serviceUrl = serviceUrl.Replace("=" + messageKey, "=" + Uri.EscapeDataString(SMSTemplate));
                }

                DataTable whiteListTable = new DataTable();
                whiteListTable = objLeaveApplicationEventData.GetWhiteListData();
                // Only the first row's whiteList value is used. It is added to the end of the URL
                // as it is, without escaping; an empty table or an empty value adds nothing.
                if (whiteListTable.Rows.Count > 0)
                {
                    if (Convert.ToString(whiteListTable.Rows[0]["whiteList"]) != "")
                    {
                        serviceUrl = serviceUrl + Convert.ToString(whiteListTable.Rows[0]["whiteList"]);
                    }
                }


                // GetResponse throws WebException for error HTTP statuses and for network
                // failures. That sends control to the catch, which records a failed send.
                HttpWebRequest requestInside = (HttpWebRequest)WebRequest.Create(serviceUrl.ToString());
                requestInside.Method = "GET";
                HttpWebResponse responsed = (HttpWebResponse)requestInside.GetResponse();
                StreamReader m_loReader = null;
                // The reader and the response are closed in finally, so the connection is released
                // even if reading the body throws.
                try
                {
                    m_loReader = new StreamReader(responsed.GetResponseStream());
                    string resultsed = m_loReader.ReadToEnd();
                    string statusDescription = responsed.StatusDescription;
                }
                finally
                {
                    if (m_loReader != null)
                    {
                        m_loReader.Close();
                    }
                    responsed.Close();
                }
                responsed = null;

                // If writing this success row throws, the catch runs and tries to log the same
                // message as failed. If that insert throws too, the exception leaves the method.
                InsertLogDetails(TemplateName, ReceiversID, employeeID, true, SMSTemplate, "Fine");
                isSent = true;
            }


            catch (Exception ex)
            {
                InsertLogDetails(TemplateName, ReceiversID, employeeID, false, SMSTemplate, ex.Message.ToString());
                isSent = false;
            }

            return isSent;

        }


        /// <summary>
        /// To Insert or Update The Policy configuration Details
        /// </summary>
        public void InsertUpdatingPolicyConfigDetails(int dailyRqrd, int dailyvalue, int dayRqrd,
                                                      int dayvalue, int weeklyRqrd,
                                                      int weeklyvalue, int quarterlyRqrd,
                                                      int quarterlyvalue, int ContAbsentRqrd,
                                                      int ContAbsentValue, int CreatedBy, string approFolderPath
                                                      , string empAPI1, string empAPI2, string empAPI3
                                                      , string blockingAPI, string logDownloadAPI, string userName, string pwd,string datapProcessDate)
        {

            try
            {
                // approFolderPath is placed before CreatedBy, unlike in the signature, to follow
                // the procedure's parameter order. The API addresses, userName and pwd are passed
                // as given.
                System.Data.Common.DbCommand selectCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertUpdatePolicyConfiguration",
                    dailyRqrd, dailyvalue, dayRqrd, dayvalue, weeklyRqrd, weeklyvalue, quarterlyRqrd, quarterlyvalue,
                    ContAbsentRqrd, ContAbsentValue, approFolderPath, CreatedBy, empAPI1, empAPI2, empAPI3
                    , blockingAPI, logDownloadAPI, userName, pwd,datapProcessDate);
                selectCommand.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(selectCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Select The Policy configuration Details 
        /// </summary>
        public DataSet GetPolicyConfigurationDetails()
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_Ta_GetPolicyConfigurationDetails");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }


        /// <summary>
        /// To Select The Oracel Database Details
        /// </summary>
        public DataSet GetOracleDbDetails()
        {
            DataSet ds = new DataSet();
            try
            {
                ds = DBCon.ExecuteDataSet("Proc_TA_GetOracelDBDetails");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// To Insert/Update the Oracel Database Details
        /// </summary>
        public void InsertOracleDatabaseDetails(string HostName, string Port, string ServiceName, string UserName, string Pwd)
        {
            try
            {
                System.Data.Common.DbCommand selectCommand = DBCon.GetStoredProcCommand("Proc_TA_InsertUpdateOracleDBDetails",
                                HostName, Port, ServiceName, UserName, Pwd);
                selectCommand.CommandTimeout = 0;
                DBCon.ExecuteNonQuery(selectCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Insert/Update the APIConfiguration Details
        /// </summary>
        public void InsertUpdatingAPIConfigDetails(Hashtable htable)
        {
            DataSet dsAPIConfig = new DataSet();
            try
            {
                // Goes through DataAccessLayer.DataAccess with the Hashtable instead of through
                // DBCon. Whatever that call returns is discarded here.
                objDataAccess.GetStoredProcCommand("Proc_TA_InsertUpdateAPIConfiguration", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Insert/Update the APIConfiguration Details
        /// </summary>
        public DataSet SelectApIConfiguration(Hashtable htable)
        {
            DataSet dsAPIConfig = new DataSet();
            try
            {
                // Runs the same procedure name as InsertUpdatingAPIConfigDetails, but keeps the
                // DataSet the data access layer produces and returns it.
                dsAPIConfig = objDataAccess.GetStoredProcCommand("Proc_TA_InsertUpdateAPIConfiguration", htable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsAPIConfig;
        }

        #endregion

    }
}
