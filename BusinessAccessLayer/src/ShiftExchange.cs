/*
 * Groups settings and maintenance calls built on the DataAccess helper from DataAccessLayer. They
 * clear and read temporary shift-allocation rows, reset a password, and read and save the
 * date/time format, domain and mail configuration. Methods that send parameters fill the
 * instance's shared Hashtable with @-named entries and hand it, with a procedure name, to
 * DataAccess.GetStoredProcCommand. Delete_EmployeeDetails, GetEmployeeCode and ResetPassword name
 * the same procedures as the ResetPwd class, but here ResetPassword returns nothing.
 */
using System;
using DataAccessLayer;
using System.Data;
using System.Collections;

public class ShiftExchange
    {
        DataAccess objDataAccess = new DataAccess();
        /// <summary>
        /// All the parameterised methods share this table; each clears it first because
        /// Hashtable.Add throws on a key already present, and calls on one instance must not
        /// overlap.
        /// </summary>
        Hashtable htable = new Hashtable();

     public void Delete_EmployeeDetails()
      {
          try
          {
              objDataAccess.ExecuteNonQuery("Proc_TA_DeleteTempShiftAllocation");
          }
          catch (Exception ex)
          {
              throw ex;
          }

      }
         public string GetEmployeeCode()
         {
             DataSet ds = new DataSet();
             string strcode=string.Empty;
             try
             {
                 ds = objDataAccess.ExecuteDataSet("Proc_Ta_GetEmployeeDetailFromTempShiftAllocation");
             }
             catch (Exception ex)
             {

                 throw ex;
             }
             if (ds.Tables[0].Rows.Count > 0)
             {
                 // This returns the first column of the first row, or an empty string when the
                 // procedure returns no rows.
                 strcode = Convert.ToString(ds.Tables[0].Rows[0][0]);
             }
             return strcode;
         }
         public void ResetPassword(string EmpId,string Password)
         {
             try
             {
                 htable.Clear();
                 htable.Add("@EmpId", EmpId);
                 htable.Add("@Password", Password);
                 objDataAccess.GetStoredProcCommand(htable, "Proc_TA_ResetPassword");
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public DataSet Select_DateandTimeFormat()
         {
             DataSet ds = new DataSet();
             try
             {
                 // The procedure takes no parameters, and its whole DataSet is returned to the
                 // caller.
                 ds = objDataAccess.ExecuteDataSet("Proc_TA_DateandTimeFormat");
             }
             catch (Exception ex) {
                 throw ex;
             }
             return ds;

         }

         public void InsertorUpdate_DateandTimeFormat(string DateFormat,string TimeFormat,int EmpId,int isdomain,string DomainName,string DomainadminUserName,string DomainadminPassword)
         {
             try
             {
                 htable.Clear();
                 htable.Add("@DateFormat", DateFormat);
                 htable.Add("@TimeFormat", TimeFormat);
                 // isdomain is an int flag passed through unchanged; the domain name and
                 // credentials are sent as given whatever its value.
                 htable.Add("@isDomain", isdomain);
                 htable.Add("@DomainName", DomainName);
                 htable.Add("@DomainAdminUserName", DomainadminUserName);
                 htable.Add("@DomainAdminPassword", DomainadminPassword);
                 htable.Add("@EmpId", EmpId);
                 // A Hashtable keeps no insertion order, so the entries are told apart only by
                 // their parameter-name keys.
                 objDataAccess.GetStoredProcCommand(htable, "Proc_TA_DateandTimeFormatUpdation");
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public void InsertMailConfiguration(string FromEmailId, string SMTPHost, string SMTPPort, int sslEnabled, int authenticationEnabled, string userName, string password, int isRequired)
         {
             try
             {
                 htable.Clear();
                 htable.Add("@FromEmailId", FromEmailId);
                 htable.Add("@SMTPClientHost", SMTPHost);
                 htable.Add("@SMTPPort", SMTPPort);
                 // The port goes in as a string and the SSL, authentication and required flags as
                 // ints, each unchanged.
                 htable.Add("@SSLEnable", sslEnabled);
                 htable.Add("@MailAuthentication", authenticationEnabled);
                 htable.Add("@MailAuthenticateUser", userName);
                 htable.Add("@MailAuthenticatePassword", password);
                 htable.Add("@isRequired", isRequired);
                 objDataAccess.GetStoredProcCommand(htable, "Proc_TA_InsertMailConfiguration");
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

    }
