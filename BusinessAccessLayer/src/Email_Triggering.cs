/*
 * Builds and sends HTML notification emails for the current web session: one path fills a stored
 * template for password-reset mail, the other fills a comp-off application template. The template
 * path runs PassingEmpDetailsAndModuleForEmailTriggering, which looks up the recipient and loads
 * the template by module name, then calls sendEmail. sendEmail loads SMTP settings through
 * GetmailServerDetails and builds the body through replaceBodyContent. These methods pass the
 * recipient, SMTP settings, subject and status code through instance fields, so they rely on
 * running in that order on one object. SendMailCompOff picks recipients by status, fills the
 * template from localized resources and hands the message to cls_Common.SendMail; both paths read
 * values from the current HttpContext session, so they need a live request.
 */
using System;
using System.Text;
using DataAccessLayer;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Web;
using System.Configuration;

public class Email_Triggering
{
    DataAccess objDAL = new DataAccess();
    ManualEntryEventData obj = new ManualEntryEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

    #region "ManualEntry / LeaveApp / ComoffApp/ ResetPassword"

    bool blnCheckEmail = true;
    string subject = "";
    string MailID = "";
    string EmpName = "";
    string emailFrom = "";
    string strSMTPPort = "";
    string strHost = "";
    string strSSLEnable = "";
    string strMailAuthentication = "";
    string strMailAuthenticateUser = "";
    string strMailAuthenticatePassword = "";
    DataTable dtTableScript = new DataTable();
    DataSet ds_EmpName = new DataSet();
    /// <summary>
    /// Status code returned by the template path: 0 when nothing failed, 1 when the reset user has
    /// no email address, -1 when no employee code was given, 2 on a configuration or send error. It
    /// is never reset at the start of a call, so a value set by one call carries into the next call
    /// on the same object.
    /// </summary>
    int isTriggered=0;
    private CultureInfo objCultureInfo;
    ResourceManager rm;
    string bodyContentFinal = "";

    /// <summary>
    /// Returns the isTriggered code. Only "ResetPassword" looks up a recipient here; for any other
    /// frm, EmpName and MailID hold whatever earlier calls on this instance left in them.
    /// </summary>
    public int PassingEmpDetailsAndModuleForEmailTriggering(string frm,string EmpCode)
    {
        string actLang = Convert.ToString(System.Web.HttpContext.Current.Session["Session_ActiveLanguage"]);
        // The session's active-language value is the resource base name, so it selects which
        // resource set supplies the localized strings; the culture comes from the thread.
        rm = new System.Resources.ResourceManager(actLang, System.Reflection.Assembly.Load("App_GlobalResources"));
       objCultureInfo = Thread.CurrentThread.CurrentCulture;
        if (frm == "ResetPassword")
        {
            if (EmpCode != null && EmpCode!="")
            {
                ds_EmpName = obj.SelectEmpName(Convert.ToInt32(System.Web.HttpContext.Current.Session["EmpAutoID"]), EmpCode,
                             Convert.ToString(System.Web.HttpContext.Current.Session["UserGroupName"]),
                            System.Web.HttpContext.Current.Session["GradeLevel"].ToString(), "",
                            Convert.ToInt32(System.Web.HttpContext.Current.Session["parentLevelId"]), ""
                            );
                if (ds_EmpName != null)
                {
                    // With zero rows, EmpName and MailID keep their previous values, which are
                    // empty on a new instance, so the check below then yields 1.
                    if (ds_EmpName.Tables[0].Rows.Count > 0)
                    {
                        EmpName = Convert.ToString(ds_EmpName.Tables[0].Rows[0]["Employee Name"]);
                        MailID = Convert.ToString(ds_EmpName.Tables[0].Rows[0]["Emailid"]);
                    }

                    if (MailID == null || MailID == "")
                    {
                        isTriggered = 1;
                    }
                }
                

            }
            else
            {
                isTriggered = -1;
            }
            
        }
        // An empty frm, or a code of 1 or -1, skips the template lookup and sending, and that code
        // is returned as is.
        if (frm != "" && isTriggered != 1 && isTriggered!=-1)
        {
            dtTableScript = objLeaveApplicationEventData.GetEmailScripts(frm);
            if (dtTableScript != null)
            {
                if (dtTableScript.Rows.Count > 0)
                {
                    // Only the first template row is used; with no rows nothing is sent and the
                    // code stays unchanged.
                    isTriggered = sendEmail(frm, EmpName, Convert.ToString(dtTableScript.Rows[0]["ScriptText"]));
                }
            }
        }
        return isTriggered;
    }
    /// <summary>
    /// Copies the first row of the mail configuration into the SMTP fields. With no rows the fields
    /// keep their previous values, empty on a new instance, and sendEmail then reports 2.
    /// </summary>
    private void GetmailServerDetails()
    {
        try
        {
            DataSet dsMailDetails=new DataSet();
            dsMailDetails = objDAL.ExecuteDataSet("Proc_TA_GetMailConfiguration");

            if (dsMailDetails != null && dsMailDetails.Tables.Count > 0 && dsMailDetails.Tables[0].Rows.Count > 0)
            {
                strSSLEnable = Convert.ToString(dsMailDetails.Tables[0].Rows[0]["SSLEnable"]);
                strMailAuthentication = Convert.ToString(dsMailDetails.Tables[0].Rows[0]["MailAuthentication"]);
                strMailAuthenticateUser = Convert.ToString(dsMailDetails.Tables[0].Rows[0]["MailAuthenticateUser"]);
                strMailAuthenticatePassword = Convert.ToString(dsMailDetails.Tables[0].Rows[0]["MailAuthenticatePassword"]);
                emailFrom = Convert.ToString(dsMailDetails.Tables[0].Rows[0]["FromEmailId"]);
                strHost = Convert.ToString(dsMailDetails.Tables[0].Rows[0]["SMTPClientHost"]);
                strSMTPPort = Convert.ToString(dsMailDetails.Tables[0].Rows[0]["SMTPPort"]);
                
            }
        }
        catch
        {
            isTriggered = 2;//Error
        }
        
    }
    public int sendEmail(string frm,string empname,string scriptText)
    {
        try
        {
            GetmailServerDetails();
            // The sender, host and port must all be non-empty before a message is built; otherwise
            // the result is 2 without an attempt to send.
            if (emailFrom != "" && strHost != "" && strSMTPPort != "")
            {
                using (MailMessage mail = new MailMessage())
                {
                System.Net.Mime.ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
                System.Net.Mime.ContentType mimeTypeHtml = new System.Net.Mime.ContentType("text/html");
                AlternateView htmlView = null;
                mail.From = new System.Net.Mail.MailAddress(emailFrom);
                // replaceBodyContent also sets the subject field, so it must run before the
                // Subject assignment below.
                mail.Body = replaceBodyContent(scriptText, frm, empname);

                mail.To.Add(MailID);
                mail.Subject = subject;
                // The same body is attached as a text/html alternate view, and IsBodyHtml is set
                // below, so mail clients render it as HTML.
                htmlView = System.Net.Mail.AlternateView.CreateAlternateViewFromString(mail.Body, mimeTypeHtml);
                mail.AlternateViews.Add(htmlView);
                // Host and Port are both assigned from the configuration fields right after
                // construction.
                using (SmtpClient smtp = new SmtpClient(strSMTPPort, Convert.ToInt32(strSMTPPort)))
                {
                smtp.Host = strHost;
                smtp.Port = Convert.ToInt32(strSMTPPort);
                if (Convert.ToString(strMailAuthentication).ToLower() == "true")
                {
                    // The decrypted value overwrites the field; GetmailServerDetails reloads the
                    // stored value at the start of every sendEmail call, so each send decrypts the
                    // value once.
                    strMailAuthenticatePassword = Cryptographys.Cryptography.Decrypt(strMailAuthenticatePassword, "<MAIL_PASSWORD_KEY>");
                }
                smtp.Port = Convert.ToInt32(strSMTPPort);
                // These flags are compared case-insensitively, and any value other than "true"
                // turns SSL off.
                if (Convert.ToString(strSSLEnable).ToLower() == "true")
                {
                    smtp.EnableSsl = true;
                }
                else
                {
                    smtp.EnableSsl = false;
                }
                // Only "false" selects default credentials, and only "true" supplies the explicit
                // user and password; a value such as an empty string leaves UseDefaultCredentials
                // false and sets no credentials.
                if (Convert.ToString(strMailAuthentication).ToLower() == "false")
                {
                    smtp.UseDefaultCredentials = true;
                }
                else
                {
                    smtp.UseDefaultCredentials = false;
                }
                mail.IsBodyHtml = true;
                if (Convert.ToString(strMailAuthentication).ToLower() == "true")
                {
                    smtp.Credentials = new System.Net.NetworkCredential(strMailAuthenticateUser, strMailAuthenticatePassword);
                    smtp.Send(mail);
                }
                else
                {
                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtp.Send(mail);
                }
                }
                }
            }
            else
            {
                isTriggered = 2;//Error
            }
        }
        catch(Exception es)
        {
            // Every exception from loading settings, building or sending the message ends here and
            // becomes code 2.
            es.ToString();
            isTriggered = 2;//Error
        }
        // On success this returns the existing field value, normally 0, because nothing here sets
        // a success code.
        return isTriggered;
    }
    /// <summary>
    /// Fills the template for the two known modules and sets the subject as a side effect. Any
    /// other frm, or an empty template, leaves subject and bodyContentFinal as they were, so the
    /// returned body is whatever an earlier call stored, or empty on a new instance.
    /// </summary>
    private string replaceBodyContent(string bodycontent, string frm,string empname)
    {
        if (bodycontent != "" & bodycontent != null)
        {
            switch (frm)
            {
            case "ResetPassword":
                bodycontent = bodycontent.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                // The name is upper-cased and HTML-encoded before insertion, so characters such as
                // < or & cannot alter the HTML template.
                bodycontent = bodycontent.Replace("<<lblusername>>", HttpUtility.HtmlEncode(EmpName.ToUpper()));
                bodyContentFinal = bodycontent;
                subject = "Renvelio Reset Password";
                break;
            case "Index":
                bodycontent = bodycontent.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                bodycontent = bodycontent.Replace("<<lblusername>>", HttpUtility.HtmlEncode(EmpName.ToUpper()));
                bodyContentFinal = bodycontent;
                subject = "Renvelio Reset Password";
                break;
            }
        }
        return bodyContentFinal;
    }
    
    #endregion

    #region "Compoff"
    /// <summary>
    /// Returns true when the message is handed to cls_Common.SendMail without an exception, and
    /// false otherwise. The result is the blnCheckEmail field, so after one failure on an instance,
    /// later successful calls on it still return false.
    /// </summary>
    public bool SendMailCompOff(string strEmployeeEmailId,string ToMailId,string SanctionMailId,string Employee_Code_Id,string EmployeeName, string ApplicationDate,string DutyDate,string InTime,string OutTime,string DayWorked,string WorkedHours,string Reason,string Status,string strlevelName,string strAddorModify)
    {
        string strMessage = string.Empty;
        string actLang = Convert.ToString(System.Web.HttpContext.Current.Session["Session_ActiveLanguage"]);

 
        rm = new System.Resources.ResourceManager(actLang, System.Reflection.Assembly.Load("App_GlobalResources"));
        objCultureInfo = Thread.CurrentThread.CurrentCulture;
        
        System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
        System.Net.Mime.ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
        System.Net.Mime.ContentType mimeTypeHtml1 = new System.Net.Mime.ContentType("text/html");
       
        string htmlBody1 = string.Empty;
        try
        {
            DataTable dtScript = new DataTable();
            // This local hides the subject field, and it serves as the template lookup key rather
            // than as the mail subject.
            string subject = "CompOff Application form";
            dtScript = objLeaveApplicationEventData.GetEmailScripts(subject);
            // An empty result table throws on Rows[0]; the catch below then returns false.
            string strBodyScript = Convert.ToString(dtScript.Rows[0]["ScriptText"]);

            // The sender is the logged-in user's address when the session holds a non-empty one,
            // otherwise the FromId application setting.
            if (System.Web.HttpContext.Current.Session["loginEmailId"] != null)
            {
                if (Convert.ToString(System.Web.HttpContext.Current.Session["loginEmailId"]) != string.Empty)
                {
                    mail.From = new System.Net.Mail.MailAddress(Convert.ToString(System.Web.HttpContext.Current.Session["loginEmailId"]));
                    string emailFrom = Convert.ToString(System.Web.HttpContext.Current.Session["loginEmailId"]);
                }
                else
                {
                    mail.From = new System.Net.Mail.MailAddress(ConfigurationManager.AppSettings.Get("FromId").ToString());
                    string emailFrom = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId").ToString());
                }
            }
            else
            {
                mail.From = new System.Net.Mail.MailAddress(ConfigurationManager.AppSettings.Get("FromId").ToString());
                string emailFrom = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId").ToString());
            }
            // Pending mail goes to ToMailId with the employee in copy; Delete, Approved and
            // Rejected reverse the two; Forwarded goes to SanctionMailId with the employee in
            // copy. Any other status adds no recipients, and empty addresses are skipped.
            if (Status == "Pending")
            {
                if (ToMailId != string.Empty)
                {
                    mail.To.Add(new System.Net.Mail.MailAddress(ToMailId));
                }
                if (strEmployeeEmailId != string.Empty)
                {
                    mail.CC.Add(new System.Net.Mail.MailAddress(strEmployeeEmailId));
                }
            }
            else if (Status == "Delete" || Status == "Approved" || Status == "Rejected")
            {
                if (strEmployeeEmailId != string.Empty)
                {
                    mail.To.Add(new System.Net.Mail.MailAddress(strEmployeeEmailId));
                }
                if (ToMailId != string.Empty)
                {
                    mail.CC.Add(new System.Net.Mail.MailAddress(ToMailId));
                }
            }
            else if (Status == "Forwarded")
            {
                if (SanctionMailId != string.Empty)
                {
                    mail.To.Add(new System.Net.Mail.MailAddress(SanctionMailId));
                }
                if (strEmployeeEmailId != string.Empty)
                {
                    mail.CC.Add(new System.Net.Mail.MailAddress(strEmployeeEmailId));
                }
            }

            // With strAddorModify "Edit" and Status "Pending", the subject ends with "strlevelName
            // - Modify", while the body still shows Pending; "Add" and "Sanction" end it with the
            // Status value.
            if (strAddorModify == "Add" || strAddorModify == "Sanction")
            {
                mail.Subject = rm.GetString("email_CompOffApplicationForm", objCultureInfo) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + Status;
            }
            else
            {
                mail.Subject = rm.GetString("email_CompOffApplicationForm", objCultureInfo) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + "Modify";
            }

            // Each label placeholder takes a localized resource string, and each value placeholder
            // takes the HTML-encoded argument, so user input cannot add markup.
            mail.Body = strBodyScript.Replace("<<lblCompform>>", rm.GetString("email_CompOffApplicationForm", objCultureInfo));
                mail.Body = mail.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                mail.Body = mail.Body.Replace("<<lblEmployeeID>>", rm.GetString("email_EmployeeId", objCultureInfo));
                mail.Body = mail.Body.Replace("<<EmployeeID>>", HttpUtility.HtmlEncode(Employee_Code_Id));
                mail.Body = mail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", objCultureInfo));
                mail.Body = mail.Body.Replace("<<EmployeeName>>", HttpUtility.HtmlEncode(EmployeeName));
                mail.Body = mail.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_CompOffApplicationDate", objCultureInfo));
                mail.Body = mail.Body.Replace("<<ApplicationDate>>", HttpUtility.HtmlEncode(ApplicationDate));

                mail.Body = mail.Body.Replace("<<lblDutyDate>>", rm.GetString("lbl_DutyDate", objCultureInfo));
                mail.Body = mail.Body.Replace("<<DutyDate>>", HttpUtility.HtmlEncode(DutyDate));

                mail.Body = mail.Body.Replace("<<lblInTime>>", rm.GetString("ManualTimeEntry_In_Time", objCultureInfo));
                mail.Body = mail.Body.Replace("<<Intime>>", HttpUtility.HtmlEncode(InTime));
                mail.Body = mail.Body.Replace("<<lblOutTime>>", rm.GetString("ManualTimeEntry_Out_Time", objCultureInfo));
                mail.Body = mail.Body.Replace("<<OutTime>>", HttpUtility.HtmlEncode(OutTime));

                mail.Body = mail.Body.Replace("<<lblDayWorked>>", rm.GetString("lbl_Dayworked", objCultureInfo));
                mail.Body = mail.Body.Replace("<<DayWorked>>", HttpUtility.HtmlEncode(DayWorked));
                mail.Body = mail.Body.Replace("<<lblWorkedHours>>", rm.GetString("lbl_ExtraWorkedHrs", objCultureInfo));
                mail.Body = mail.Body.Replace("<<WorkedHours>>", HttpUtility.HtmlEncode(WorkedHours));

                mail.Body = mail.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", objCultureInfo));
                mail.Body = mail.Body.Replace("<<Reason>>", HttpUtility.HtmlEncode(Reason));

                mail.Body = mail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", objCultureInfo));

                mail.Body = mail.Body.Replace("<<Status>>", HttpUtility.HtmlEncode(Status));
                cls_Common objcomm = new cls_Common();
                objcomm.SendMail(mail);
            return blnCheckEmail;
        }
        catch (Exception ex)
        {
            // Any failure, including template lookup, an invalid address or a send error, sets the
            // shared field to false and returns it.
            blnCheckEmail = false;
            return blnCheckEmail;
        }
    }
    #endregion
    }
