using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using DataAccessLayer;

/// <summary>
/// Helpers that the business classes and pages share: dates from the user's format, mail through
/// the configured mail server, and the row counts of the master tables that the mandatory pages
/// check.
/// </summary>
public class cls_Common
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Turns a date typed in the user's date format (the MDateFormat of the session) into
    /// dd/MM/yyyy.
    /// </summary>
    public string DateConvertion(string strDateFormat, string strDate)
    {
        return DateTime.ParseExact(strDate, strDateFormat, CultureInfo.InvariantCulture).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Sends the mail through the mail server of the mail configuration; the password of an
    /// authenticating server is kept encrypted.
    /// </summary>
    public void SendMail(MailMessage mail)
    {
        DataRow drMail = objDataAccess.ExecuteDataSet("Proc_TA_GetMailConfiguration").Tables[0].Rows[0];
        using (SmtpClient smtp = new SmtpClient(Convert.ToString(drMail["SMTPClientHost"]), Convert.ToInt32(drMail["SMTPPort"])))
        {
            smtp.EnableSsl = Convert.ToString(drMail["SSLEnable"]).ToLower() == "true";
            if (Convert.ToString(drMail["MailAuthentication"]).ToLower() == "true")
            {
                string strPassword = Cryptographys.Cryptography.Decrypt(Convert.ToString(drMail["MailAuthenticatePassword"]), "<MAIL_PASSWORD_KEY>");
                smtp.Credentials = new NetworkCredential(Convert.ToString(drMail["MailAuthenticateUser"]), strPassword);
            }
            else
            {
                smtp.UseDefaultCredentials = true;
            }
            mail.IsBodyHtml = true;
            smtp.Send(mail);
        }
    }

    public void UpdateRowsCountAllTables()
    {
        objDataAccess.ExecuteNonQuery("Proc_TA_UpdateRowsCountAllTables");
    }

    /// <summary>The row count ("Rows") of the table behind a page.</summary>
    public DataSet GetRowsCountInTable(int iPageId)
    {
        Hashtable htParameters = new Hashtable();
        htParameters.Add("@PageId", iPageId);
        return objDataAccess.ExecuteDataSet("Proc_TA_GetRowsCountInTable", htParameters);
    }

    /// <summary>Every mandatory page with its Module, Page, PageFullPath, PageId and Rows.</summary>
    public DataSet GetRowsCountAllTables()
    {
        return objDataAccess.ExecuteDataSet("Proc_TA_GetRowsCountAllTables");
    }
}
